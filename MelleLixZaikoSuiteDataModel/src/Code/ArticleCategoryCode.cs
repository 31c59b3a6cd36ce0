using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// 品目分類コード
    /// </summary>
    public class ArticleCategoryCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public ArticleCategoryCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public ArticleCategoryCode(string codeValue) : base(codeValue) { }
    }
}
