using System;
using System.Collections.Generic;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Slip;

    /// <summary>
    /// トレーサビリティ検索結果
    /// </summary>
    public class TraceabilitySearchResult
    {
        /// <summary>
        /// 検索結果の一覧を取得、または設定します。
        /// </summary>
        public List<ResultSlipDetail> Results { get; set; } = new List<ResultSlipDetail>();

        /// <summary>
        /// 該当件数を取得、または設定します。
        /// </summary>
        public int ResultCount { get; set; }
    }
}
