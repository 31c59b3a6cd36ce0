/*
 * Describes a login user with its ID, code, role and warehouses, and supports display and copying.
 */
using System;
using System.Collections.Generic;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    using MelleLix.ZaikoSuite.DataModel.Code;

    /// <summary>
    /// アカウント（ログインする利用者）
    /// </summary>
    public class Account : ICloneable
    {
        /// <summary>
        /// アカウントIDを取得、または設定します。
        /// </summary>
        public AccountID ID { get; set; } = new AccountID();

        /// <summary>
        /// コード（ハンディコードなど）を取得、または設定します。
        /// </summary>
        public Code Code { get; set; } = new Code();

        /// <summary>
        /// パスワードを取得、または設定します。
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// ロールを取得、または設定します。
        /// </summary>
        public Role Role { get; set; } = new Role();

        /// <summary>
        /// 所属倉庫を取得、または設定します。
        /// </summary>
        public Warehouse Warehouse { get; set; } = new Warehouse();

        /// <summary>
        /// 作業できる倉庫の一覧を取得、または設定します。
        /// </summary>
        public List<Warehouse> MembershipWarehouse { get; set; } = new List<Warehouse>();

        /// <summary>
        /// 表示用にアカウントIDを返します。
        /// </summary>
        public override string ToString()
        {
            // A null ID gives an empty string.
            return ID?.CodeValue ?? "";
        }

        /// <summary>
        /// 複製を作成します。
        /// </summary>
        /// <returns>複製したアカウント</returns>
        public object Clone()
        {
            // MemberwiseClone is shallow, so ID, Code, Role and Warehouse remain the same objects
            // in both accounts.
            var clone = (Account)MemberwiseClone();
            // The membership list is copied, so adding or removing entries leaves the original
            // list unchanged, but the Warehouse objects inside are still shared; a null list stays
            // null.
            clone.MembershipWarehouse = MembershipWarehouse == null ? null : new List<Warehouse>(MembershipWarehouse);
            return clone;
        }
    }
}
