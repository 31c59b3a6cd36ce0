/*
 * Builds label printer commands as UTF-8 byte arrays: one command sets up the paper, and one per
 * layout prints a product tag. Each print command opens with ^XA and ^CI28, which selects UTF-8 to
 * match the encoding used for the bytes, adds fields through Text, and ends with the copy count
 * and ^XZ. Free text passes through Escape, and empty values drop their field entirely, so a
 * missing lot prints nothing rather than an empty field. GetProductTagLayoutType turns a name from
 * GetProductTagLayoutList into the layout number.
 */
using System.Collections.Generic;
using System.Text;
using MelleLix.ZaikoSuite.DataModel.LabelPublication;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MauiCommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;

namespace MelleLix.ZaikoSuite.Xamarin.Common
{
    /// <summary>
    /// 現品票発行(Bluetoothラベルプリンター)の印刷コマンド作成
    /// 画面共通の処理・サーバー呼出しは MAUI 版の CommonFunc / ZSAPIAccess を使う。
    /// コマンドはラベル記述言語 ZPL II (UTF-8) で組み立てる。
    /// </summary>
    public static class CommonFunc
    {
        /// <summary>バーコード現品票のレイアウト名</summary>
        private const string LAYOUT_BARCODE = "バーコード現品票 55x40mm";
        /// <summary>QRコード現品票のレイアウト名</summary>
        private const string LAYOUT_QR = "QRコード現品票 55x40mm";

        /// <summary>ラベル幅(dot, 203dpi 55mm)</summary>
        private const int LABEL_WIDTH = 440;
        /// <summary>ラベル長(dot, 203dpi 40mm)</summary>
        private const int LABEL_LENGTH = 320;

        /// <summary>
        /// 選択できる現品票レイアウトの一覧
        /// </summary>
        public static List<string> GetProductTagLayoutList()
        {
            return new List<string> { LAYOUT_BARCODE, LAYOUT_QR };
        }

        /// <summary>
        /// レイアウト名からレイアウト種別を返す(0:バーコード 1:QRコード)
        /// </summary>
        public static int GetProductTagLayoutType(string layoutName)
        {
            // Any name other than the QR layout, including null or an unknown name, gives 0, the
            // barcode layout.
            return layoutName == LAYOUT_QR ? 1 : 0;
        }

        /// <summary>
        /// 用紙設定コマンド
        /// 2インチ機(機種名に2150)は印字幅を2インチに、3150Ai は感熱紙の連続用紙にする。
        /// </summary>
        public static byte[] GetPaperSettingCommand(bool is2150, bool is3150Ai)
        {
            var sb = new StringBuilder();
            sb.Append("^XA");
            // ^PW sets the print width in dots, 384 when is2150 and otherwise LABEL_WIDTH 440, and
            // ^LL sets the 320-dot label length.
            sb.Append("^PW").Append(is2150 ? 384 : LABEL_WIDTH);
            sb.Append("^LL").Append(LABEL_LENGTH);
            // 3150Ai は台紙なしの連続紙、その他はギャップ付きラベル
            sb.Append(is3150Ai ? "^MNN" : "^MNY");
            // ^JUS saves the current settings on the printer, so they remain after this format
            // ends.
            sb.Append("^JUS^XZ");
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        /// <summary>
        /// バーコード現品票の印刷コマンド(キーコードを Code128 で印字)
        /// </summary>
        public static byte[] GetBacodeTagPrintCommand(ProductTag tag)
        {
            var article = tag.Article;
            var sb = new StringBuilder();
            sb.Append("^XA^CI28");
            sb.Append(Text(20, 20, 28, article.ArticleCode.CodeValue));
            sb.Append(Text(20, 55, 28, article.ShortNameOrCombinedName));
            // Code 128 bar code at y 95 with module width 2, a height of 100 dots and the readable
            // line printed below it; the lot fields start at y 235 to leave room underneath.
            sb.Append("^FO20,95^BY2^BCN,100,Y,N,N^FD").Append(Escape(article.Barcode.CodeValue)).Append("^FS");
            sb.Append(Text(20, 235, 24, tag.Lot));
            sb.Append(Text(20, 265, 24, tag.Lot2));
            sb.Append(Text(300, 265, 24, PackagedQuantityText(article)));
            // A Number of 0 or below still prints one copy; for example, Number 3 gives ^PQ3.
            sb.Append("^PQ").Append(tag.Number < 1 ? 1 : tag.Number);
            sb.Append("^XZ");
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        /// <summary>
        /// QRコード現品票の印刷コマンド
        /// QRの内容は読取り側(GetQrData)と同じ "S,キーコード,品目コード,品目名,ロット1,ロット2,単位,入数"。
        /// 倉庫で使わないロットは空にし、入数は設定で印字するときだけ入れる。
        /// </summary>
        public static byte[] GetQRcodeTagPrintCommand(ProductTag tag, Warehouse warehouse, SystemSettings settings, bool printPackagedQuantity)
        {
            var article = tag.Article;
            string lot1 = MauiCommonFunc.UseLot1(warehouse, settings) ? tag.Lot ?? "" : "";
            string lot2 = MauiCommonFunc.UseLot2(warehouse, settings) ? tag.Lot2 ?? "" : "";
            string quantity = printPackagedQuantity ? PackagedQuantityText(article) : "";
            // 品目名のカンマは項目の区切りと紛れるので全角にする
            string name = (article.ShortNameOrCombinedName ?? "").Replace(",", "，");
            // Example payload: S,4901234567890,A001,Bolt， M5,L1,,pcs,10 when lot 2 is unused and
            // the packaged quantity is printed.
            string qrData = string.Join(",", new[]
            {
                "S", article.Barcode.CodeValue, article.ArticleCode.CodeValue, name, lot1, lot2, article.Unit ?? "", quantity,
            });

            var sb = new StringBuilder();
            sb.Append("^XA^CI28");
            // The QR symbol sits at the top left with magnification 5, the text fields start at x
            // 200 to its right, and the payload also passes through Escape.
            sb.Append("^FO20,20^BQN,2,5^FDMA,").Append(Escape(qrData)).Append("^FS");
            sb.Append(Text(200, 25, 26, article.ArticleCode.CodeValue));
            sb.Append(Text(200, 60, 26, article.ShortNameOrCombinedName));
            sb.Append(Text(200, 130, 24, lot1));
            sb.Append(Text(200, 165, 24, lot2));
            sb.Append(Text(200, 200, 24, quantity));
            sb.Append(Text(20, 265, 24, article.Barcode.CodeValue));
            sb.Append("^PQ").Append(tag.Number < 1 ? 1 : tag.Number);
            sb.Append("^XZ");
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        /// <summary>
        /// 入数の印字文字列(入数がなければ空)
        /// </summary>
        private static string PackagedQuantityText(Article article)
        {
            decimal quantity = article.PackagedQuantity;
            // Prints up to three decimals with no trailing zeros, so 12.50 prints 12.5 and 3
            // prints 3; zero or a negative value gives an empty string, which Text then omits.
            return quantity > 0 ? quantity.ToString("0.###") : "";
        }

        /// <summary>
        /// 文字列フィールド
        /// </summary>
        private static string Text(int x, int y, int height, string text)
        {
            // Null or empty text returns no command at all, so an absent value leaves no field on
            // the label.
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            // Uses font 0 with equal height and width; for example, Text(20, 235, 24, "L1") gives
            // ^FO20,235^A0N,24,24^FDL1^FS.
            return "^FO" + x + "," + y + "^A0N," + height + "," + height + "^FD" + Escape(text) + "^FS";
        }

        /// <summary>
        /// フィールドデータ中の制御文字(^ ~)を空白に置き換える
        /// </summary>
        private static string Escape(string text)
        {
            // Caret and tilde start printer commands, so left in the data they would be read as
            // commands; null becomes an empty string.
            return (text ?? "").Replace('^', ' ').Replace('~', ' ');
        }
    }
}
