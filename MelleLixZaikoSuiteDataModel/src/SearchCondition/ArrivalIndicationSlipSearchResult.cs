using System;
using System.Collections.Generic;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Slip;

    /// <summary>
    /// 入荷指示伝票検索結果
    /// </summary>
    public class ArrivalIndicationSlipSearchResult
    {
        /// <summary>
        /// 検索結果の一覧を取得、または設定します。
        /// </summary>
        public List<ArrivalIndicationSlip> Results { get; set; } = new List<ArrivalIndicationSlip>();

        /// <summary>
        /// 該当件数を取得、または設定します。
        /// </summary>
        public int ResultCount { get; set; }
    }
}
