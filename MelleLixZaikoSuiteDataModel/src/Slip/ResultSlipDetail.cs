using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 実績伝票明細
    /// </summary>
    public class ResultSlipDetail : SlipDetail
    {
        /// <summary>
        /// 関連伝票番号を取得、または設定します。
        /// </summary>
        public SlipNo RelatedSlipNo { get; set; }

        /// <summary>
        /// 関連明細番号を取得、または設定します。
        /// </summary>
        public int RelatedDetailNo { get; set; }

        /// <summary>
        /// ロット3を取得、または設定します。
        /// </summary>
        public string Lot3 { get; set; }

        /// <summary>
        /// ロット4を取得、または設定します。
        /// </summary>
        public string Lot4 { get; set; }

        /// <summary>
        /// ロット5を取得、または設定します。
        /// </summary>
        public string Lot5 { get; set; }

        /// <summary>
        /// 理由を取得、または設定します。
        /// </summary>
        public Reason Reason { get; set; }

        /// <summary>
        /// 備考を取得、または設定します。
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 売上明細パラメータを取得、または設定します。
        /// </summary>
        public string SalesDetailParams { get; set; }
    }
}
