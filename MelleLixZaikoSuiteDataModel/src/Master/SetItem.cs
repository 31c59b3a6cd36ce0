using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// セット品目
    /// </summary>
    public class SetItem : Master
    {
    }
}
