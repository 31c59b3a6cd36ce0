using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 出荷指示伝票種別
    /// </summary>
    public enum ShipmentIndicationSlipType
    {
        /// <summary>
        /// 通常
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 倉庫間移動（入庫指示）
        /// </summary>
        Logi = 1
    }
}
