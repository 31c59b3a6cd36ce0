using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 棚卸伝票
    /// </summary>
    public class InventorySlip : Slip
    {
        /// <summary>
        /// 全ゾーンが対象かどうかを取得、または設定します。
        /// </summary>
        public bool IsTargetZonesAll { get; set; }
    }
}
