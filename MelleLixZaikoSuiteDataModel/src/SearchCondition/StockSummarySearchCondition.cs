using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 在庫集計検索条件
    /// </summary>
    public class StockSummarySearchCondition
    {
        /// <summary>
        /// 選択用の検索かどうかを取得、または設定します。
        /// </summary>
        public bool IsSelectMode { get; set; }

        /// <summary>
        /// 最大取得件数を取得、または設定します。
        /// </summary>
        public int MaxRecordCount { get; set; }

        /// <summary>
        /// 倉庫を取得、または設定します。
        /// </summary>
        public Warehouse Warehouse { get; set; } = new Warehouse();

        /// <summary>
        /// 品目バーコード（一致）を取得、または設定します。
        /// </summary>
        public ArticleBarcode ArticleBarcodeEqual { get; set; } = new ArticleBarcode();

        /// <summary>
        /// バーコードを取得、または設定します。
        /// </summary>
        public ArticleBarcode Barcode { get; set; } = new ArticleBarcode();

        /// <summary>
        /// 品目分類を取得、または設定します。
        /// </summary>
        public ArticleCategory ArticleCategory { get; set; }

        /// <summary>
        /// 品目分類未指定の品目に絞るかどうかを取得、または設定します。
        /// </summary>
        public bool ArticleCategoryNotSpecified { get; set; }

        /// <summary>
        /// 品名を取得、または設定します。
        /// </summary>
        public string ArticleName { get; set; }

        /// <summary>
        /// 品名の一致方法を取得、または設定します。
        /// </summary>
        public InputWordType ArticleNameWordType { get; set; }
    }
}
