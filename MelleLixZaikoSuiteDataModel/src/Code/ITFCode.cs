using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// ITFコード
    /// </summary>
    public class ITFCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public ITFCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public ITFCode(string codeValue) : base(codeValue) { }
    }
}
