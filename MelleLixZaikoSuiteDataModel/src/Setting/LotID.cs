using System;

namespace MelleLix.ZaikoSuite.DataModel.Setting
{
    /// <summary>
    /// ロット番号の識別
    /// </summary>
    public enum LotID
    {
        /// <summary>
        /// ロット1
        /// </summary>
        Lot1 = 1,
        /// <summary>
        /// ロット2
        /// </summary>
        Lot2 = 2
    }
}
