using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 移動伝票
    /// </summary>
    public class TransferSlip : ResultSlip
    {
        /// <summary>
        /// 移動伝票種別を取得、または設定します。
        /// </summary>
        public TransferSlipType SlipType { get; set; }
    }
}
