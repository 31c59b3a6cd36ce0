using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 入荷実績
    /// </summary>
    public class ArrivalResult
    {
    }
}
