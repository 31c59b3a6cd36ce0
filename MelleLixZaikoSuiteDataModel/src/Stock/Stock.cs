/*
 * Holds one stock record: its article, location, status, two lots, and its existing and unreserved
 * quantities. GetSKU derives the record's SKU key from these fields, so it can be set against the
 * SKU of a slip detail.
 */
using System;

namespace MelleLix.ZaikoSuite.DataModel.Stock
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Common;
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 在庫
    /// </summary>
    public class Stock
    {
        /// <summary>
        /// 品目を取得、または設定します。
        /// </summary>
        public Article Article { get; set; } = new Article();

        /// <summary>
        /// ロケーションを取得、または設定します。
        /// </summary>
        public Location Location { get; set; } = new Location();

        /// <summary>
        /// 在庫状態を取得、または設定します。
        /// </summary>
        public StockStatus Status { get; set; } = new StockStatus();

        /// <summary>
        /// ロット1を取得、または設定します。
        /// </summary>
        public string Lot { get; set; } = "";

        /// <summary>
        /// ロット2を取得、または設定します。
        /// </summary>
        public string Lot2 { get; set; } = "";

        /// <summary>
        /// 現在庫数を取得、または設定します。
        /// </summary>
        public Quantity ExistingQuantity { get; set; }

        /// <summary>
        /// 未引当数を取得、または設定します。
        /// </summary>
        public Quantity UnreservedQuantity { get; set; }

        /// <summary>
        /// この在庫の単位（SKU）を返します。
        /// </summary>
        /// <returns>ロケーションの倉庫・品目・ロケーション・在庫状態・ロットを写したSKU</returns>
        public SKU GetSKU()
        {
            // The warehouse code is taken from Location.Warehouse, so a null Location, or a
            // location without a warehouse, leaves WarehouseCode null. Any other null reference
            // likewise gives a null field rather than an exception. The lots are copied as they
            // are and default to empty strings.
            return new SKU
            {
                WarehouseCode = Location?.Warehouse?.WarehouseCode,
                ArticleBarcode = Article?.Barcode,
                LocationCode = Location?.LocationCode,
                StockStatusCode = Status?.StockStatusCode,
                Lot = Lot,
                Lot2 = Lot2,
            };
        }
    }
}
