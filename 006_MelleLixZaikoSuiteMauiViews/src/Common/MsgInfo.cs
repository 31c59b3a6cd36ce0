/*
 * Builds the confirmation text shown when another account has already started work on a slip. Each
 * slip type has its own public method, and all of them pass the slip number and the starting
 * account to one shared formatter.
 */
using MelleLix.ZaikoSuite.DataModel.Slip;

namespace MelleLix.ZaikoSuite.Maui.Common
{
    /// <summary>
    /// 検品ヘッダ画面で出す「作業開始済」の確認メッセージを作る
    /// （他のアカウントが同じ伝票の検品を始めているときに出す）
    /// </summary>
    public static class MsgInfo
    {
        /// <summary>
        /// 入荷検品：入荷実績伝票の検品を始めたアカウントを示すメッセージ
        /// </summary>
        /// <param name="slip">検品中の入荷実績伝票</param>
        public static string MakeArrivalInspectionMessage(ArrivalResultSlip slip)
        {
            return MakeMessage(slip.SlipNo?.CodeValue, slip.InspectionStartAccount?.ToString());
        }

        /// <summary>
        /// 出荷検品（指示）：出荷実績伝票の検品を始めたアカウントを示すメッセージ
        /// </summary>
        /// <param name="slip">検品中の出荷実績伝票</param>
        public static string MakeShipmentIndicationMessage(ShipmentResultSlip slip)
        {
            return MakeMessage(slip.SlipNo?.CodeValue, slip.Inspection1StartAccount?.ToString());
        }

        /// <summary>
        /// 出荷検品（引当）：引当伝票のピッキングを始めたアカウントを示すメッセージ。
        /// 続行するとこの端末で作業を引き継ぐ（強制開始する）ため force を立てる。
        /// </summary>
        /// <param name="slip">ピッキング中の引当伝票</param>
        /// <param name="force">続行時に強制開始するか</param>
        public static string MakeShipmentReservationMessage(ShipmentReservationSlip slip, ref bool force)
        {
            // Only the reservation variant sets force, and it always sets it to true; the other
            // two leave the caller's flag untouched.
            force = true;
            return MakeMessage(slip.SlipNo?.CodeValue, slip.Inspection1StartAccount?.ToString());
        }

        /// <summary>
        /// 伝票No と作業中のアカウントからメッセージを組み立てる
        /// </summary>
        private static string MakeMessage(string slipNo, string account)
        {
            // A null slip number or account, from the null-conditional reads above, concatenates
            // as an empty string, so the message still has all three lines.
            return "伝票No：" + slipNo + "\n" + "アカウント「" + account + "」が作業を開始しています。\n作業を続行しますか？";
        }
    }
}
