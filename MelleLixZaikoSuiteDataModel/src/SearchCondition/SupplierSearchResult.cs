using System;
using System.Collections.Generic;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 仕入先検索結果
    /// </summary>
    public class SupplierSearchResult
    {
        /// <summary>
        /// 検索結果の一覧を取得、または設定します。
        /// </summary>
        public List<Supplier> Results { get; set; } = new List<Supplier>();

        /// <summary>
        /// 該当件数を取得、または設定します。
        /// </summary>
        public int ResultCount { get; set; }
    }
}
