using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 入荷実績伝票明細
    /// </summary>
    public class ArrivalResultSlipDetail : ResultSlipDetail
    {
    }
}
