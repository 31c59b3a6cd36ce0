using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// 仕入先コード
    /// </summary>
    public class SupplierCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public SupplierCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public SupplierCode(string codeValue) : base(codeValue) { }
    }
}
