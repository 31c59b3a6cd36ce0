using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// アカウントID
    /// </summary>
    public class AccountID : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public AccountID() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public AccountID(string codeValue) : base(codeValue) { }
    }
}
