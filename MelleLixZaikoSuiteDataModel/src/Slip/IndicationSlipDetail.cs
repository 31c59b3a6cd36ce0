using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Common;

    /// <summary>
    /// 指示伝票明細
    /// </summary>
    public class IndicationSlipDetail : SlipDetail
    {
        /// <summary>
        /// 未完了数量を取得、または設定します。
        /// </summary>
        public Quantity UndoneRealQuantity { get; set; }
    }
}
