using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Master;
    using MelleLix.ZaikoSuite.DataModel.Slip;

    /// <summary>
    /// 出荷実績伝票検索条件
    /// </summary>
    public class ShipmentResultSlipSearchCondition
    {
        /// <summary>
        /// 選択用の検索かどうかを取得、または設定します。
        /// </summary>
        public bool IsSelectMode { get; set; }

        /// <summary>
        /// 伝票番号（開始）を取得、または設定します。
        /// </summary>
        public SlipNo SlipNoStart { get; set; }

        /// <summary>
        /// 伝票番号（終了）を取得、または設定します。
        /// </summary>
        public SlipNo SlipNoEnd { get; set; }

        /// <summary>
        /// 指示伝票番号（開始）を取得、または設定します。
        /// </summary>
        public SlipNo IndicationSlipNoStart { get; set; }

        /// <summary>
        /// 指示伝票番号（終了）を取得、または設定します。
        /// </summary>
        public SlipNo IndicationSlipNoEnd { get; set; }

        /// <summary>
        /// 元伝票番号（開始）を取得、または設定します。
        /// </summary>
        public string OriginalNoStart { get; set; }

        /// <summary>
        /// 元伝票番号（終了）を取得、または設定します。
        /// </summary>
        public string OriginalNoEnd { get; set; }

        /// <summary>
        /// 出荷実績伝票種別を取得、または設定します。
        /// </summary>
        public ShipmentResultSlipType? SlipType { get; set; }

        /// <summary>
        /// 作業倉庫を取得、または設定します。
        /// </summary>
        public Warehouse WorkWarehouse { get; set; }
    }
}
