using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// 得意先コード
    /// </summary>
    public class CustomerCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public CustomerCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public CustomerCode(string codeValue) : base(codeValue) { }
    }
}
