using System;

namespace MelleLix.ZaikoSuite.DataModel.Common
{
    /// <summary>
    /// 使用区分
    /// </summary>
    public enum UseFlag
    {
        /// <summary>
        /// 使用しない
        /// </summary>
        NotUse = 1
    }
}
