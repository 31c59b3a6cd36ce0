using System;

namespace MelleLix.ZaikoSuite.DataModel.Setting
{
    /// <summary>
    /// ロット日付の用途
    /// </summary>
    public enum DatePurposeType
    {
        /// <summary>
        /// 賞味期限
        /// </summary>
        BestBeforeDate = 1,
        /// <summary>
        /// 入荷予定日
        /// </summary>
        ArrivalPlanDate = 2,
        /// <summary>
        /// 入荷日
        /// </summary>
        ArrivalDate = 3
    }
}
