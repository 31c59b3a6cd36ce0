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
        /// 作業者（倉庫で入出荷・振替・棚卸を行う者。荷主・参照者以外）
        /// </summary>
        作業者 = 0,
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
