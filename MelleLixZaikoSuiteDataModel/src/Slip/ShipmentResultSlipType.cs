using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 出荷実績伝票種別（ヘッダ画面は画面の種別 1: 出荷、2: 返品 をそのまま伝票種別にする）
    /// </summary>
    public enum ShipmentResultSlipType
    {
        /// <summary>
        /// 出荷
        /// </summary>
        Pick = 1,
        /// <summary>
        /// 倉庫間移動出荷
        /// </summary>
        WarehouseTransfer = 3,
        /// <summary>
        /// 出荷返品
        /// </summary>
        Return = 2,
        /// <summary>
        /// 出荷指示の検品による出荷
        /// </summary>
        ShippingInstruction = 4
    }
}
