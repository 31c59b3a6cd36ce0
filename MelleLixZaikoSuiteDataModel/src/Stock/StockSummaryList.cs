using System;

namespace MelleLix.ZaikoSuite.DataModel.Stock
{
    /// <summary>
    /// 在庫集計一覧の行
    /// </summary>
    public class StockSummaryList
    {
        /// <summary>
        /// 発注予定数を取得、または設定します。
        /// </summary>
        public decimal OrderPlanQuantity { get; set; }
    }
}
