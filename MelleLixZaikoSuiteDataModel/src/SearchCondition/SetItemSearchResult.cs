using System;
using System.Collections.Generic;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// セット品目検索結果
    /// </summary>
    public class SetItemSearchResult
    {
        /// <summary>
        /// 検索結果の一覧を取得、または設定します。
        /// </summary>
        public List<SetItem> Results { get; set; } = new List<SetItem>();

        /// <summary>
        /// 該当件数を取得、または設定します。
        /// </summary>
        public int ResultCount { get; set; }
    }
}
