using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// 在庫状態コード
    /// </summary>
    public class StockStatusCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public StockStatusCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public StockStatusCode(string codeValue) : base(codeValue) { }
    }
}
