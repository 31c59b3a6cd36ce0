using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// 文字列検索の一致方法
    /// </summary>
    public enum InputWordType
    {
        /// <summary>
        /// 部分一致
        /// </summary>
        PartialMatch = 0
    }
}
