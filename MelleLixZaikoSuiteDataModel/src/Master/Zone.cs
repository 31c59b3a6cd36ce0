using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// ゾーン
    /// </summary>
    public class Zone : Master
    {
    }
}
