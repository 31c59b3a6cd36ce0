using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// 作業者
    /// </summary>
    public class Worker : Master
    {
    }
}
