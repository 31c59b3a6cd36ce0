using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 入荷指示伝票明細
    /// </summary>
    public class ArrivalIndicationSlipDetail : IndicationSlipDetail
    {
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
