using System;
using System.Collections.Generic;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// アカウントのロール（役割と権限）
    /// </summary>
    public class Role
    {
        /// <summary>
        /// ロール種別を取得、または設定します。
        /// </summary>
        public RoleType RoleType { get; set; } = RoleType.未設定;

        /// <summary>
        /// 商業倉庫の作業者（荷主を切り替えて作業する者）かどうかを取得、または設定します。
        /// </summary>
        public bool CommercialWarehouseman { get; set; }

        /// <summary>
        /// 付与されている権限の一覧を取得、または設定します。
        /// </summary>
        public List<AuthorityType> Authorities { get; set; } = new List<AuthorityType>();

        /// <summary>
        /// 指定した権限を持つかどうかを返します。
        /// </summary>
        /// <param name="authority">権限種別</param>
        /// <returns>権限を持つ場合は true</returns>
        public bool HasAuthority(AuthorityType authority)
        {
            return Authorities != null && Authorities.Contains(authority);
        }
    }
}
