using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 出荷引当伝票
    /// </summary>
    public class ShipmentReservationSlip : ReservationSlip
    {
        /// <summary>
        /// 出荷引当伝票種別を取得、または設定します。
        /// </summary>
        public ShipmentReservationSlipType SlipType { get; set; }

        /// <summary>
        /// 届け先を取得、または設定します。
        /// </summary>
        public Receiver Receiver { get; set; } = new Receiver();

        /// <summary>
        /// 検品を開始したアカウントを取得、または設定します。
        /// </summary>
        public Account Inspection1StartAccount { get; set; } = new Account();

        /// <summary>
        /// 作業状態を取得、または設定します。
        /// </summary>
        public ResultWorkingStatus WorkingStatus { get; set; }
    }
}
