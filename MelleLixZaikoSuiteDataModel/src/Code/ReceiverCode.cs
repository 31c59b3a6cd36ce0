using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// 届け先コード
    /// </summary>
    public class ReceiverCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public ReceiverCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public ReceiverCode(string codeValue) : base(codeValue) { }
    }
}
