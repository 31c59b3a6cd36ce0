using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// 理由コード
    /// </summary>
    public class ReasonCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public ReasonCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public ReasonCode(string codeValue) : base(codeValue) { }
    }
}
