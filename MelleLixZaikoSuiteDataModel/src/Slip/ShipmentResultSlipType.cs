using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 出荷実績伝票種別
    /// </summary>
    public enum ShipmentResultSlipType
    {
        /// <summary>
        /// 出荷
        /// </summary>
        Pick = 0,
        /// <summary>
        /// 倉庫間移動出荷
        /// </summary>
        WarehouseTransfer = 1,
        /// <summary>
        /// 出荷返品
        /// </summary>
        Return = 2,
        /// <summary>
        /// 出荷指示の検品による出荷
        /// </summary>
        ShippingInstruction = 3
    }
}
