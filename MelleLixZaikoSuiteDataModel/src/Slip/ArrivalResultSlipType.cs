using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 入荷実績伝票種別（ヘッダ画面は画面の種別 1: 入荷、2: 返品 をそのまま伝票種別にする）
    /// </summary>
    public enum ArrivalResultSlipType
    {
        /// <summary>
        /// 入荷
        /// </summary>
        Result = 1,
        /// <summary>
        /// 返品
        /// </summary>
        Return = 2
    }
}
