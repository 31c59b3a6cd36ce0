using System;
using System.Linq;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Authorization;
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Master;
    using MelleLix.ZaikoSuite.DataModel.Setting;

    /// <summary>
    /// 出荷実績伝票
    /// </summary>
    public class ShipmentResultSlip : ResultSlip
    {
        /// <summary>
        /// 出荷実績伝票種別を取得、または設定します。
        /// </summary>
        public ShipmentResultSlipType SlipType { get; set; }

        /// <summary>
        /// 伝票日付を取得、または設定します。
        /// </summary>
        public DateTime SlipDate { get; set; }

        /// <summary>
        /// 出荷元の倉庫を取得、または設定します。
        /// </summary>
        public Warehouse Warehouse { get; set; }

        /// <summary>
        /// 相手倉庫（倉庫間移動の移動先）を取得、または設定します。
        /// </summary>
        public Warehouse TargetWarehouse { get; set; } = new Warehouse();

        /// <summary>
        /// 届け先を取得、または設定します。
        /// </summary>
        public Receiver Receiver { get; set; } = new Receiver();

        /// <summary>
        /// 出荷指示伝票番号を取得、または設定します。
        /// </summary>
        public SlipNo IndicationSlipNo { get; set; } = new SlipNo();

        /// <summary>
        /// 登録したアカウントを取得、または設定します。
        /// </summary>
        public Account Account { get; set; }

        /// <summary>
        /// 検品を開始したアカウントを取得、または設定します。
        /// </summary>
        public Account Inspection1StartAccount { get; set; } = new Account();

        /// <summary>
        /// 実績の入力方法を取得、または設定します。
        /// </summary>
        public ResultInputMethod InputMethod { get; set; }

        /// <summary>
        /// 作業状態を取得、または設定します。
        /// </summary>
        public ResultWorkingStatus WorkingStatus { get; set; }

        /// <summary>
        /// 出荷元の倉庫が、相手倉庫への入荷を同時に計上する設定かどうかを返します。
        /// </summary>
        /// <param name="settings">システム設定</param>
        /// <param name="warehouse">出荷元の倉庫</param>
        /// <param name="targetWarehouse">相手倉庫</param>
        /// <returns>出荷元の同時計上先が相手倉庫なら true</returns>
        public static bool EnabledConcurrentRegisterWarehouse(SystemSettings settings, Warehouse warehouse, Warehouse targetWarehouse)
        {
            if (warehouse?.ConcurrentRegisterWarehouse == null || targetWarehouse == null)
                return false;
            string code = warehouse.ConcurrentRegisterWarehouse.Code?.CodeValue;
            return !string.IsNullOrEmpty(code) && code == targetWarehouse.Code?.CodeValue;
        }

        /// <summary>
        /// 出荷と同時に相手倉庫へ入荷を計上できる（アカウントが相手倉庫で作業できる）かどうかを返します。
        /// </summary>
        /// <param name="login">ログイン状態</param>
        /// <param name="settings">システム設定</param>
        /// <param name="warehouse">出荷元の倉庫</param>
        /// <param name="targetWarehouse">相手倉庫</param>
        /// <param name="account">対象のアカウント。null ならログイン中のアカウント</param>
        /// <returns>相手倉庫で作業できれば true</returns>
        public static bool CanRegisterWithArrival(LoginStatus login, SystemSettings settings, Warehouse warehouse, Warehouse targetWarehouse, Account account)
        {
            account = account ?? login?.Account;
            if (account == null || targetWarehouse == null)
                return false;
            if (account.Role != null && account.Role.HasAuthority(AuthorityType.ALLWH))
                return true;
            // 所属倉庫の指定がないアカウントは全倉庫で作業できる
            if (account.MembershipWarehouse == null || account.MembershipWarehouse.Count == 0)
                return true;
            return account.MembershipWarehouse.Any(w => w?.Code?.CodeValue == targetWarehouse.Code?.CodeValue);
        }
    }
}
