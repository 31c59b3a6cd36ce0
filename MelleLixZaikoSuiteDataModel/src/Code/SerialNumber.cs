using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// シリアル番号
    /// </summary>
    public class SerialNumber : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public SerialNumber() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public SerialNumber(string codeValue) : base(codeValue) { }
    }
}
