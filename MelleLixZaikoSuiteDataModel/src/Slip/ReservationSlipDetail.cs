using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 引当伝票明細
    /// </summary>
    public class ReservationSlipDetail : SlipDetail
    {
    }
}
