/*
 * Holds what a product label prints and reads scanned barcode data. QRCodeContent_Small joins the
 * article and lot fields into one comma-separated string, and the Matches methods classify a scan
 * by pattern and GS1 check digit. ParseOriginalLabel reads a site-defined label using the static
 * SystemSettings.Received, slicing fields by fixed positions or by delimiter, and builds a tag
 * that carries only the barcode, lots and quantity. Until settings have been received it returns
 * null.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace MelleLix.ZaikoSuite.DataModel.LabelPublication
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Common;
    using MelleLix.ZaikoSuite.DataModel.Master;
    using MelleLix.ZaikoSuite.DataModel.Setting;

    /// <summary>
    /// 商品ラベル（品目・ロット・入数を印字するラベル）<br />
    /// 読み取ったバーコードの種類の判定と、独自ラベルの解析も行います。
    /// </summary>
    public class ProductTag
    {
        /// <summary>
        /// 品目を取得、または設定します。
        /// </summary>
        public Article Article { get; set; } = new Article();

        /// <summary>
        /// ロット1を取得、または設定します。
        /// </summary>
        public string Lot { get; set; } = "";

        /// <summary>
        /// ロット2を取得、または設定します。
        /// </summary>
        public string Lot2 { get; set; } = "";

        /// <summary>
        /// 数量を取得、または設定します。
        /// </summary>
        public Quantity Quantity { get; set; }

        /// <summary>
        /// 発行枚数を取得、または設定します。
        /// </summary>
        public int Number { get; set; } = 1;

        /// <summary>
        /// 商品ラベルのQRコードの内容（S,キーコード,品番,品名,ロット1,ロット2,単位,入数）を取得します。
        /// </summary>
        public string QRCodeContent_Small
        {
            get
            {
                // A null Article or null fields become empty strings, so missing data gives empty
                // fields.
                var article = Article ?? new Article();
                // Commas are stripped from the name because the fields are separated by commas;
                // the other text fields are not stripped.
                string name = (article.ShortNameOrCombinedName ?? "").Replace(",", "");
                // The packaged quantity uses ToStringHT, so no thousands separator adds a stray
                // comma; under the default formats 1,200 is written as 1200.
                return string.Join(",", "S", article.Barcode?.CodeValue ?? "", article.ArticleCode?.CodeValue ?? "", name,
                    Lot ?? "", Lot2 ?? "", article.Unit ?? "", article.PackagedQuantity.ToStringHT());
            }
        }

        /// <summary>
        /// GS1-128（アプリケーション識別子 01 の商品コードから始まる）のデータかどうかを返します。
        /// </summary>
        /// <param name="data">読み取ったデータ</param>
        public static bool MatchesGS1_128(string data)
        {
            // Data may continue after the 14 digits; only the 14 digits after 01 are check-digit
            // tested.
            return data != null && Regex.IsMatch(data, @"^01\d{14}") && checkDigitIsValid(data.Substring(2, 14));
        }

        /// <summary>
        /// 括弧付きのアプリケーション識別子で書かれた GS1-128 のデータ（(01)から始まる）かどうかを返します。
        /// </summary>
        /// <param name="data">読み取ったデータ</param>
        public static bool MatchesGS1_128_2(string data)
        {
            // Offset 4 skips the four characters of "(01)".
            return data != null && Regex.IsMatch(data, @"^\(01\)\d{14}") && checkDigitIsValid(data.Substring(4, 14));
        }

        /// <summary>
        /// JAN（EAN-8・EAN-13）コードかどうかを返します。
        /// </summary>
        /// <param name="data">読み取ったデータ</param>
        public static bool MatchesJAN(string data)
        {
            // Exactly 8 or 13 digits with nothing else, and the check digit is tested over the
            // whole string.
            return data != null && Regex.IsMatch(data, @"^(\d{8}|\d{13})$") && checkDigitIsValid(data);
        }

        /// <summary>
        /// ITF（ITF-14・ITF-16）コードかどうかを返します。
        /// </summary>
        /// <param name="data">読み取ったデータ</param>
        public static bool MatchesITF(string data)
        {
            // Exactly 14 or 16 digits, tested the same way as JAN.
            return data != null && Regex.IsMatch(data, @"^(\d{14}|\d{16})$") && checkDigitIsValid(data);
        }

        /// <summary>
        /// 独自ラベル（システム設定で書式を定めたラベル）を解析します。
        /// 書式は最後に受信したシステム設定に従います。
        /// </summary>
        /// <param name="data">読み取ったデータ</param>
        /// <returns>品目バーコード・ロット・数量を設定した商品ラベル。書式に合わない場合は null</returns>
        /// <exception cref="FormatException">数量に小数点を自動挿入できない場合（InnerException に理由を持ちます）</exception>
        public static ProductTag ParseOriginalLabel(string data)
        {
            // The last received settings are read on each call, so new settings affect the next
            // parse.
            SystemSettings settings = SystemSettings.Received;
            if (settings == null || !settings.EnabledOriginalLabel || string.IsNullOrEmpty(data)) return null;

            string keyCode, lot1, lot2, quantity;
            int decimalDigits = 0;
            if (settings.OriginalLabelIsFixedLength)
            {
                // A maximum of 0 means no upper limit; the minimum always applies.
                if (data.Length < settings.OriginalLabelFixLenMinLength || settings.OriginalLabelFixLenMaxLength > 0 && data.Length > settings.OriginalLabelFixLenMaxLength)
                    return null;
                keyCode = fixedItem(data, settings.OriginalLabelFixLenKeyCodeHeadPos, settings.OriginalLabelFixLenKeyCodeTailPos);
                // Only the key code loses leading zeros, so "000123" becomes "123"; a key code
                // made only of zeros becomes empty and is rejected below.
                if (settings.OriginalLabelFixLenKeycodeTrimHead0) keyCode = keyCode.TrimStart('0');
                lot1 = fixedItem(data, settings.OriginalLabelFixLenLot1HeadPos, settings.OriginalLabelFixLenLot1TailPos);
                lot2 = fixedItem(data, settings.OriginalLabelFixLenLot2HeadPos, settings.OriginalLabelFixLenLot2TailPos);
                quantity = fixedItem(data, settings.OriginalLabelFixLenQuantityHeadPos, settings.OriginalLabelFixLenQuantityTailPos);
                // Decimal point insertion exists only for fixed-length labels; variable-length
                // quantities keep decimalDigits at 0.
                decimalDigits = settings.OriginalLabelFixLenQuantityDecimalDigits;
            }
            else
            {
                if (string.IsNullOrEmpty(settings.OriginalLabelVarLenDelimiterChar)) return null;
                // Only the first character of the delimiter setting is used.
                string[] items = data.Split(settings.OriginalLabelVarLenDelimiterChar[0]);
                // As with fixed length, a maximum of 0 means no upper limit.
                if (items.Length < settings.OriginalLabelVarLenItemMinCount || settings.OriginalLabelVarLenItemMaxCount > 0 && items.Length > settings.OriginalLabelVarLenItemMaxCount)
                    return null;
                keyCode = variableItem(items, settings.OriginalLabelVarLenKeyCodeItemPos);
                lot1 = variableItem(items, settings.OriginalLabelVarLenLot1ItemPos);
                lot2 = variableItem(items, settings.OriginalLabelVarLenLot2ItemPos);
                quantity = variableItem(items, settings.OriginalLabelVarLenQuantityItemPos);
            }
            // A label without a key code is rejected, but empty lots and an empty quantity are
            // allowed.
            if (string.IsNullOrEmpty(keyCode)) return null;

            // Only the barcode is set on the new Article; its name, unit and other fields keep
            // their defaults.
            var tag = new ProductTag { Article = new Article(), Lot = lot1, Lot2 = lot2 };
            tag.Article.Barcode = new ArticleBarcode(keyCode);
            // Quantity parsing runs last and may throw FormatException; an empty quantity gives 0.
            tag.Quantity = parseQuantity(quantity, decimalDigits);
            return tag;
        }

        /// <summary>
        /// 固定長ラベルの項目（1始まりの開始位置〜終了位置）を取り出します。位置が0なら空文字です。
        /// </summary>
        private static string fixedItem(string data, int headPos, int tailPos)
        {
            // Positions are 1-based and inclusive; a head of 0 or less, a tail before the head, or
            // a head past the end gives an empty string.
            if (headPos <= 0 || tailPos < headPos || headPos > data.Length) return "";
            // The tail is clipped to the data length: "ABCDEFG" with 3 to 5 gives "CDE", and with
            // 3 to 20 gives "CDEFG".
            return data.Substring(headPos - 1, Math.Min(tailPos, data.Length) - headPos + 1).Trim();
        }

        /// <summary>
        /// 可変長ラベルの項目（1始まりの項目位置）を取り出します。位置が0なら空文字です。
        /// </summary>
        private static string variableItem(string[] items, int itemPos)
        {
            // Positions are 1-based; 0 or a position beyond the item count gives an empty string.
            return itemPos > 0 && itemPos <= items.Length ? items[itemPos - 1].Trim() : "";
        }

        /// <summary>
        /// 数量を読み取ります。小数桁数が指定されていれば、小数点のない数字の末尾からその桁数を小数部とします。
        /// </summary>
        private static Quantity parseQuantity(string text, int decimalDigits)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            try
            {
                // With 2 digits, "1250" becomes "12.50", that is 12.5; text that already has a
                // point is parsed as written.
                if (decimalDigits > 0 && !text.Contains("."))
                {
                    // Signs, spaces or other characters, or too few digits such as "50" with 2,
                    // leave no place to insert a point.
                    if (!text.All(char.IsDigit) || text.Length <= decimalDigits)
                        throw new FormatException($"数量に小数点を自動挿入できません。：{text}");
                    text = text.Substring(0, text.Length - decimalDigits) + "." + text.Substring(text.Length - decimalDigits);
                }
                return Quantity.Parse(text);
            }
            catch (FormatException ex)
            {
                // Both the insertion failure and Quantity.Parse failures are wrapped, so the cause
                // is in InnerException.
                throw new FormatException("独自ラベルの数量を読み取れません。", ex);
            }
        }

        /// <summary>
        /// GS1のチェックデジット（モジュラス10・ウェイト3-1）が正しいかどうかを返します。
        /// </summary>
        private static bool checkDigitIsValid(string digits)
        {
            int sum = 0;
            // All digits except the last are summed, because the last one is the check digit.
            for (int i = 0; i < digits.Length - 1; i++)
            {
                // Weights count from the right: the digit next to the check digit gets 3 and the
                // weights then alternate, so one rule serves 8, 13, 14 and 16 digits.
                int weight = (digits.Length - 1 - i) % 2 == 1 ? 3 : 1;
                sum += (digits[i] - '0') * weight;
            }
            // For 1234567 the weighted sum is 3+2+9+4+15+6+21 = 60, so the check digit must be 0
            // and 12345670 is valid.
            return (10 - sum % 10) % 10 == digits[digits.Length - 1] - '0';
        }
    }
}
