using System;
using System.Collections.Generic;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Slip;

    /// <summary>
    /// 出荷引当伝票検索結果
    /// </summary>
    public class ShipmentReservationSearchResult
    {
        /// <summary>
        /// 検索結果の一覧を取得、または設定します。
        /// </summary>
        public List<ShipmentReservationSlip> Results { get; set; } = new List<ShipmentReservationSlip>();

        /// <summary>
        /// 該当件数を取得、または設定します。
        /// </summary>
        public int ResultCount { get; set; }
    }
}
