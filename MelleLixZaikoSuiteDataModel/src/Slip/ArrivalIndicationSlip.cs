using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 入荷指示伝票
    /// </summary>
    public class ArrivalIndicationSlip : Slip
    {
        /// <summary>
        /// 入荷指示伝票種別を取得、または設定します。
        /// </summary>
        public ArrivalIndicationSlipType SlipType { get; set; }

        /// <summary>
        /// 仕入先を取得、または設定します。
        /// </summary>
        public Supplier Supplier { get; set; } = new Supplier();

        /// <summary>
        /// 作業状態を取得、または設定します。
        /// </summary>
        public ResultWorkingStatus WorkingStatus { get; set; }
    }
}
