using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// 権限種別
    /// </summary>
    public enum AuthorityType
    {
        /// <summary>
        /// 全倉庫の参照・登録
        /// </summary>
        ALLWH = 1
    }
}
