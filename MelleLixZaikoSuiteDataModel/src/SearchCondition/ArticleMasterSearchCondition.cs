using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Code;

    /// <summary>
    /// 品目マスタ検索条件
    /// </summary>
    public class ArticleMasterSearchCondition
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
        /// 品番（開始）を取得、または設定します。
        /// </summary>
        public ArticleCode ArticleCodeStart { get; set; }

        /// <summary>
        /// 品番（終了）を取得、または設定します。
        /// </summary>
        public ArticleCode ArticleCodeEnd { get; set; }

        /// <summary>
        /// 品名を取得、または設定します。
        /// </summary>
        public string ArticleName { get; set; }

        /// <summary>
        /// 品名の一致方法を取得、または設定します。
        /// </summary>
        public InputWordType ArticleNameWordType { get; set; }

        /// <summary>
        /// バーコード（一致）を取得、または設定します。
        /// </summary>
        public ArticleBarcode BarcodeEqual { get; set; }

        /// <summary>
        /// ITFコード1（一致）を取得、または設定します。
        /// </summary>
        public ITFCode ITFcode1Equal { get; set; }

        /// <summary>
        /// ITFコード2（一致）を取得、または設定します。
        /// </summary>
        public ITFCode ITFcode2Equal { get; set; }

        /// <summary>
        /// ITFコード3（一致）を取得、または設定します。
        /// </summary>
        public ITFCode ITFcode3Equal { get; set; }

        /// <summary>
        /// JANボールコード1（一致）を取得、または設定します。
        /// </summary>
        public JANbowlCode JANbowlcode1Equal { get; set; }

        /// <summary>
        /// JANボールコード2（一致）を取得、または設定します。
        /// </summary>
        public JANbowlCode JANbowlcode2Equal { get; set; }

        /// <summary>
        /// JANボールコード3（一致）を取得、または設定します。
        /// </summary>
        public JANbowlCode JANbowlcode3Equal { get; set; }

        /// <summary>
        /// JANボールコードと品番をOR条件で検索するかどうかを取得、または設定します。
        /// </summary>
        public bool JANbowlArticleCodeOrSearchFlag { get; set; }

        /// <summary>
        /// JANボールコードとキーコードをOR条件で検索するかどうかを取得、または設定します。
        /// </summary>
        public bool JANbowlKeyCodeOrSearchFlag { get; set; }
    }
}
