using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 引当伝票
    /// </summary>
    public class ReservationSlip : Slip
    {
        /// <summary>
        /// 相手倉庫を取得、または設定します。
        /// </summary>
        public Warehouse TargetWarehouse { get; set; }
    }
}
