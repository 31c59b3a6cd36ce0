using System;

namespace MelleLix.ZaikoSuite.DataModel.Common
{
    /// <summary>
    /// 標準値の補助
    /// </summary>
    public static class StandardValueHelper
    {
    }
}
