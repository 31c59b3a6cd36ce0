using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 在庫検索条件
    /// </summary>
    public class StockSearchCondition
    {
        /// <summary>
        /// 倉庫を取得、または設定します。
        /// </summary>
        public Warehouse Warehouse { get; set; } = new Warehouse();

        /// <summary>
        /// 最大取得件数を取得、または設定します。
        /// </summary>
        public int MaxRecordCount { get; set; }

        /// <summary>
        /// 品目バーコード（一致）を取得、または設定します。
        /// </summary>
        public ArticleBarcode ArticleBarcodeEqual { get; set; }

        /// <summary>
        /// 品目バーコード（開始）を取得、または設定します。
        /// </summary>
        public ArticleBarcode ArticleBarcodeStart { get; set; }

        /// <summary>
        /// 品目バーコード（終了）を取得、または設定します。
        /// </summary>
        public ArticleBarcode ArticleBarcodeEnd { get; set; }

        /// <summary>
        /// ロケーションコード（一致）を取得、または設定します。
        /// </summary>
        public LocationCode LocationCodeEqual { get; set; }

        /// <summary>
        /// ロット1（一致）を取得、または設定します。
        /// </summary>
        public string Lot1Equal { get; set; }

        /// <summary>
        /// ロット2（一致）を取得、または設定します。
        /// </summary>
        public string Lot2Equal { get; set; }
    }
}
