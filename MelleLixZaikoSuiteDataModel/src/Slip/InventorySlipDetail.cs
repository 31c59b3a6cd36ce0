using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Common;

    /// <summary>
    /// 棚卸伝票明細
    /// </summary>
    public class InventorySlipDetail : SlipDetail
    {
        /// <summary>
        /// ハンディで入力した棚卸数量を取得、または設定します。
        /// </summary>
        public Quantity InventoryHTQuantity { get; set; }

        /// <summary>
        /// ハンディの棚卸数量が未入力かどうかを取得、または設定します。
        /// </summary>
        public bool InventoryHTQuantityisNull { get; set; }

        /// <summary>
        /// 棚卸対象外かどうかを取得、または設定します。
        /// </summary>
        public bool IsExclude { get; set; }
    }
}
