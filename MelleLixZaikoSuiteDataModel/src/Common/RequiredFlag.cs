using System;

namespace MelleLix.ZaikoSuite.DataModel.Common
{
    /// <summary>
    /// ロット等の入力必須区分
    /// </summary>
    public enum RequiredFlag
    {
        /// <summary>
        /// 任意入力
        /// </summary>
        NotRequired = 0,
        /// <summary>
        /// 必須入力
        /// </summary>
        Required = 1,
        /// <summary>
        /// 使用しない（入力不可）
        /// </summary>
        NotUse = 2
    }
}
