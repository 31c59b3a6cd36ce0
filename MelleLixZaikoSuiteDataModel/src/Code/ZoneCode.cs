using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// ゾーンコード
    /// </summary>
    public class ZoneCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public ZoneCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public ZoneCode(string codeValue) : base(codeValue) { }
    }
}
