using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 出荷指示伝票
    /// </summary>
    public class ShipmentIndicationSlip : Slip
    {
        /// <summary>
        /// 出荷指示伝票種別を取得、または設定します。
        /// </summary>
        public ShipmentIndicationSlipType SlipType { get; set; }

        /// <summary>
        /// 届け先を取得、または設定します。
        /// </summary>
        public Receiver Receiver { get; set; } = new Receiver();

        /// <summary>
        /// 相手倉庫を取得、または設定します。
        /// </summary>
        public Warehouse TargetWarehouse { get; set; }

        /// <summary>
        /// 作業状態を取得、または設定します。
        /// </summary>
        public ResultWorkingStatus WorkingStatus { get; set; }
    }
}
