using System;

namespace MelleLix.ZaikoSuite.DataModel.Setting
{
    /// <summary>
    /// ロットの日付書式
    /// </summary>
    public enum DateFormatingType
    {
        /// <summary>
        /// 日付として扱わない
        /// </summary>
        None = 0,
        /// <summary>
        /// 年月日（yyyy/MM/dd）
        /// </summary>
        YearMonthDay1 = 1,
        /// <summary>
        /// 年月（yyyy/MM）
        /// </summary>
        YearMonth1 = 2,
        /// <summary>
        /// 年月日または年月
        /// </summary>
        YearMonth2 = 3,
        /// <summary>
        /// 年月日（最初に読み取った日付を使う）
        /// </summary>
        UsingFirstReadDate = 4
    }
}
