using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 入荷実績伝票種別
    /// </summary>
    public enum ArrivalResultSlipType
    {
        /// <summary>
        /// 入荷
        /// </summary>
        Result = 0,
        /// <summary>
        /// 返品
        /// </summary>
        Return = 1
    }
}
