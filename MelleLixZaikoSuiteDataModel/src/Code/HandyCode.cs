using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// ハンディコード
    /// </summary>
    public class HandyCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public HandyCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public HandyCode(string codeValue) : base(codeValue) { }
    }
}
