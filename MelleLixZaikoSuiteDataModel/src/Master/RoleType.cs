using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// ロール種別
    /// </summary>
    public enum RoleType
    {
        /// <summary>
        /// 未設定
        /// </summary>
        未設定 = -1,
        /// <summary>
        /// 荷主
        /// </summary>
        Ninushi = 1,
        /// <summary>
        /// 参照者
        /// </summary>
        参照者 = 2
    }
}
