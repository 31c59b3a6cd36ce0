using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 入荷実績伝票検索条件
    /// </summary>
    public class ArrivalResultSlipSearchCondition
    {
        /// <summary>
        /// 選択用の検索かどうかを取得、または設定します。
        /// </summary>
        public bool IsSelectMode { get; set; }

        /// <summary>
        /// 指示伝票番号（開始）を取得、または設定します。
        /// </summary>
        public SlipNo IndicationSlipNoStart { get; set; }

        /// <summary>
        /// 指示伝票番号（終了）を取得、または設定します。
        /// </summary>
        public SlipNo IndicationSlipNoEnd { get; set; }

        /// <summary>
        /// 作業倉庫を取得、または設定します。
        /// </summary>
        public Warehouse WorkWarehouse { get; set; }
    }
}
