using System;
using System.Collections.Generic;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Stock;

    /// <summary>
    /// 在庫集計検索結果
    /// </summary>
    public class StockSummarySearchResult
    {
        /// <summary>
        /// 検索結果の一覧を取得、または設定します。
        /// </summary>
        public List<StockSummary> Results { get; set; } = new List<StockSummary>();

        /// <summary>
        /// 該当件数を取得、または設定します。
        /// </summary>
        public int ResultCount { get; set; }
    }
}
