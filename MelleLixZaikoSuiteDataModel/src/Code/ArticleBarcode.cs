/*
 * Article barcode type that adds a CODE128 character check on top of the base Code rules.
 */
using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// 品目バーコード
    /// </summary>
    public class ArticleBarcode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public ArticleBarcode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public ArticleBarcode(string codeValue) : base(codeValue) { }

        /// <summary>
        /// コード値がCODE128で表せるか検証します。表せない場合は例外を送出します。
        /// </summary>
        /// <exception cref="ArgumentException">空、またはCODE128で表せない文字を含む場合</exception>
        public void ValidateCode128()
        {
            // Validate runs first, so empty, over-long or control-character values fail with the
            // base message before the range test.
            Validate();
            foreach (char c in CodeValue)
            {
                // Only printable ASCII, 0x20 to 0x7E, passes; a full-width character such as '１'
                // fails here.
                if (c < 0x20 || c > 0x7E)
                    throw new ArgumentException($"CODE128で使用できない文字が含まれています。：{CodeValue}");
            }
        }
    }
}
