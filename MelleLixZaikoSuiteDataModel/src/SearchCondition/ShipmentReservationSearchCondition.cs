using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Master;
    using MelleLix.ZaikoSuite.DataModel.Slip;

    /// <summary>
    /// 出荷引当伝票検索条件
    /// </summary>
    public class ShipmentReservationSearchCondition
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
        /// 伝票番号（開始）を取得、または設定します。
        /// </summary>
        public SlipNo SlipNoStart { get; set; }

        /// <summary>
        /// 伝票番号（終了）を取得、または設定します。
        /// </summary>
        public SlipNo SlipNoEnd { get; set; }

        /// <summary>
        /// 元伝票番号（開始）を取得、または設定します。
        /// </summary>
        public string OriginalNoStart { get; set; }

        /// <summary>
        /// 元伝票番号（終了）を取得、または設定します。
        /// </summary>
        public string OriginalNoEnd { get; set; }

        /// <summary>
        /// 並び順を取得、または設定します。
        /// </summary>
        public string SearchOrder { get; set; }

        /// <summary>
        /// 作業状態を取得、または設定します。
        /// </summary>
        public ResultWorkingStatus? WorkingStatus { get; set; }

        /// <summary>
        /// 作業倉庫を取得、または設定します。
        /// </summary>
        public Warehouse WorkWarehouse { get; set; }
    }
}
