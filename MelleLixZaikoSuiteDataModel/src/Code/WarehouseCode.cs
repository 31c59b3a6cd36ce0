using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// 倉庫コード
    /// </summary>
    public class WarehouseCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public WarehouseCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public WarehouseCode(string codeValue) : base(codeValue) { }
    }
}
