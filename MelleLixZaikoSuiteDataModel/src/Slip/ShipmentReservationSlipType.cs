using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 出荷引当伝票種別
    /// </summary>
    public enum ShipmentReservationSlipType
    {
        /// <summary>
        /// 通常出荷
        /// </summary>
        NormalShipment = 0,
        /// <summary>
        /// 倉庫間移動
        /// </summary>
        Logi = 1
    }
}
