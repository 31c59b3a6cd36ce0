using System;

namespace MelleLix.ZaikoSuite.DataModel.Stock
{
    using MelleLix.ZaikoSuite.DataModel.Code;

    /// <summary>
    /// 在庫の単位（SKU）
    /// </summary>
    public class SKU
    {
        /// <summary>
        /// 倉庫コードを取得、または設定します。
        /// </summary>
        public WarehouseCode WarehouseCode { get; set; }

        /// <summary>
        /// 品目バーコードを取得、または設定します。
        /// </summary>
        public ArticleBarcode ArticleBarcode { get; set; }

        /// <summary>
        /// ロケーションコードを取得、または設定します。
        /// </summary>
        public LocationCode LocationCode { get; set; }

        /// <summary>
        /// 在庫状態コードを取得、または設定します。
        /// </summary>
        public StockStatusCode StockStatusCode { get; set; }

        /// <summary>
        /// ロット1を取得、または設定します。
        /// </summary>
        public string Lot { get; set; }

        /// <summary>
        /// ロット2を取得、または設定します。
        /// </summary>
        public string Lot2 { get; set; }
    }
}
