using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 入荷指示伝票種別
    /// </summary>
    public enum ArrivalIndicationSlipType
    {
        /// <summary>
        /// 明細型
        /// </summary>
        明細型 = 1
    }
}
