using System;

namespace MelleLix.ZaikoSuite.DataModel.Stock
{
    using MelleLix.ZaikoSuite.DataModel.Common;
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 在庫集計
    /// </summary>
    public class StockSummary
    {
        /// <summary>
        /// 品目を取得、または設定します。
        /// </summary>
        public Article Article { get; set; } = new Article();

        /// <summary>
        /// 倉庫を取得、または設定します。
        /// </summary>
        public Warehouse Warehouse { get; set; } = new Warehouse();

        /// <summary>
        /// 現在庫数を取得、または設定します。
        /// </summary>
        public Quantity ExistingQuantity { get; set; }

        /// <summary>
        /// 有効在庫数を取得、または設定します。
        /// </summary>
        public Quantity AvailableQuantity { get; set; }

        /// <summary>
        /// 出荷可能数を取得、または設定します。
        /// </summary>
        public Quantity ShippableQuantity { get; set; }

        /// <summary>
        /// 出荷不可数を取得、または設定します。
        /// </summary>
        public Quantity UnshippableQuantity { get; set; }

        /// <summary>
        /// 入荷予定数を取得、または設定します。
        /// </summary>
        public Quantity ArrivalScheduledQuantity { get; set; }

        /// <summary>
        /// 出荷指示数を取得、または設定します。
        /// </summary>
        public Quantity ShipmentIndicatedQuantity { get; set; }

        /// <summary>
        /// 出荷引当数を取得、または設定します。
        /// </summary>
        public Quantity ShipmentReservedQuantity { get; set; }
    }
}
