using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Master;

    /// <summary>
    /// 入荷実績伝票
    /// </summary>
    public class ArrivalResultSlip : ResultSlip
    {
        /// <summary>
        /// 入荷実績伝票種別を取得、または設定します。
        /// </summary>
        public ArrivalResultSlipType SlipType { get; set; }

        /// <summary>
        /// 仕入先を取得、または設定します。
        /// </summary>
        public Supplier Supplier { get; set; } = new Supplier();

        /// <summary>
        /// 入荷指示伝票番号を取得、または設定します。
        /// </summary>
        public SlipNo IndicationSlipNo { get; set; } = new SlipNo();

        /// <summary>
        /// 検品を開始したアカウントを取得、または設定します。
        /// </summary>
        public Account InspectionStartAccount { get; set; } = new Account();

        /// <summary>
        /// 作業状態を取得、または設定します。
        /// </summary>
        public ResultWorkingStatus WorkingStatus { get; set; }
    }
}
