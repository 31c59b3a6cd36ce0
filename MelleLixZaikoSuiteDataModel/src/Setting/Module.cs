using System;

namespace MelleLix.ZaikoSuite.DataModel.Setting
{
    /// <summary>
    /// モジュール
    /// </summary>
    public class Module
    {
    }
}
