using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// 在庫マイナス警告種別
    /// </summary>
    public enum StockMinusWarningType
    {
        /// <summary>
        /// 警告せず許可する
        /// </summary>
        Approve = 1
    }
}
