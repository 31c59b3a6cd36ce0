using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// 品番
    /// </summary>
    public class ArticleCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public ArticleCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public ArticleCode(string codeValue) : base(codeValue) { }

        /// <summary>
        /// 品番を品目の検索キー（品目バーコード）として扱えるように変換します。
        /// </summary>
        /// <param name="code">品番</param>
        public static implicit operator ArticleBarcode(ArticleCode code) => code == null ? null : new ArticleBarcode(code.CodeValue);
    }
}
