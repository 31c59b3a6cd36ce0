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
        public ArticleBarcode ArticleBarcodeEqual { get; set; } = new ArticleBarcode();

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

        /// <summary>
        /// 品名を取得、または設定します。
        /// </summary>
        public string ArticleName { get; set; }

        /// <summary>
        /// 品名の一致方法を取得、または設定します。
        /// </summary>
        public InputWordType ArticleNameWordType { get; set; }

        /// <summary>
        /// 品目分類を取得、または設定します。
        /// </summary>
        public ArticleCategory ArticleCategory { get; set; } = new ArticleCategory();

        /// <summary>
        /// ロット1（開始）を取得、または設定します。
        /// </summary>
        public string Lot1Start { get; set; }

        /// <summary>
        /// ロット1（終了）を取得、または設定します。
        /// </summary>
        public string Lot1End { get; set; }

        /// <summary>
        /// ロット2（開始）を取得、または設定します。
        /// </summary>
        public string Lot2Start { get; set; }

        /// <summary>
        /// ロット2（終了）を取得、または設定します。
        /// </summary>
        public string Lot2End { get; set; }

        /// <summary>
        /// 在庫状態を取得、または設定します。
        /// </summary>
        public StockStatus StockStatus { get; set; } = new StockStatus();
    }
}
