using System;

namespace MelleLix.ZaikoSuite.DataModel.Setting
{
    /// <summary>
    /// 日付として読み取った候補の絞り込み方法
    /// </summary>
    public enum AddDateType
    {
        /// <summary>
        /// 絞り込まない
        /// </summary>
        None = 0,
        /// <summary>
        /// 入力日以降の日付に限る
        /// </summary>
        Before = 1
    }
}
