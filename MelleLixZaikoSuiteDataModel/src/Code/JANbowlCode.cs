using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// JANボールコード
    /// </summary>
    public class JANbowlCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public JANbowlCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public JANbowlCode(string codeValue) : base(codeValue) { }
    }
}
