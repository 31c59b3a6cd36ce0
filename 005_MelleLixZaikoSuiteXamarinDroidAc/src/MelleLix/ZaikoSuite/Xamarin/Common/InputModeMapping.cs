/*
 * Translates the item input modes of the Xamarin screens to the smaller set of MAUI input modes,
 * and back again. ToMaui folds each screen-specific mode into the MAUI mode with the same meaning.
 * ToXamarin reverses that: it keeps the caller's current mode when that mode already folds to the
 * given MAUI value, and otherwise returns one fixed representative per MAUI mode. For each of the
 * seven MAUI values named here, the representative maps back through ToMaui to the same value, so
 * ToMaui(ToXamarin(m)) returns m.
 */
using MauiInputMode = MelleLix.ZaikoSuite.Maui.Common.InputMode;
using static MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo;

namespace MelleLix.ZaikoSuite.Xamarin.Common
{
    /// <summary>
    /// Xamarin版の品目入力モード(CommonInfo.InputMode)と MAUI 版の品目入力モードの対応.ToMaui()
    /// 画面ごとに名前の違う入力モード(バーコード・キーコード／品目コード／品目名 …)を、その画面での意味で MAUI 版の値に対応させる。
    /// 品目検索(CommonFunc.GetArticle など)・入力モード切替(CommonFunc.NextInputMode)に渡す時と、受け取った値を画面へ戻す時に使う。
    /// </summary>
    public static class InputModeMapping
    {
        /// <summary>
        /// Xamarin版の入力モードを、同じ意味の MAUI 版の入力モードにします。
        /// </summary>
        /// <param name="mode">Xamarin版の入力モード</param>
        /// <returns>MAUI 版の入力モード</returns>
        public static MauiInputMode ToMaui(this InputMode mode)
        {
            // Several Xamarin modes share one MAUI mode, so the mapping is many-to-one. Any mode
            // not named in a case, such as ArticleKeyCode, reaches the default and becomes
            // KeyCode.
            switch (mode)
            {
                // 品目コード
                case InputMode.ArticleCode:
                case InputMode.Code:
                case InputMode.Keyin:
                case InputMode.BarcodePlural:
                case InputMode.ItbBarcode:
                    return MauiInputMode.ArticleCode;

                // 品目名
                case InputMode.ArticleName:
                case InputMode.Name:
                case InputMode.NamePlural:
                case InputMode.Search:
                case InputMode.Keyword:
                case InputMode.Inquiry:
                case InputMode.QR:
                case InputMode.OtherCode:
                case InputMode.ContpackBarcode:
                case InputMode.ManualArticleId:
                case InputMode.CodeInputAlloweBarcode:
                case InputMode.JANITF:
                case InputMode.ProductsLists:
                case InputMode.SupplierJan:
                case InputMode.ArticleCodeName:
                    return MauiInputMode.ArticleName;

                // GS1
                case InputMode.GS1:
                    return MauiInputMode.GS1;

                // ITFコード
                case InputMode.ITF:
                case InputMode.ITFCode:
                case InputMode.ITFcodeInput:
                case InputMode.ITFplural:
                case InputMode.ITFNoAndPackagedQty:
                case InputMode.ITFJAN_BarCord:
                case InputMode.ITFJANbow:
                case InputMode.QrGs1ITFCode:
                case InputMode.WarehouseLabelCode:
                    return MauiInputMode.ITF;

                // JANボール(品目コードで照合)
                case InputMode.JANbowlcodeInput:
                    // Only JANbowlcodeInput takes the article-code variant of the JAN bowl mode;
                    // every JAN bowl mode listed below takes the key-code variant.
                    return MauiInputMode.JANbowl_ArticleCode;

                // JANボール(キーコードで照合)
                case InputMode.JANbowl:
                case InputMode.JANbowlCode:
                case InputMode.JANbowlPlural:
                case InputMode.ITFJANbowlNo1:
                case InputMode.ITFJANbowlNo2:
                case InputMode.JANbowl_JANCode:
                case InputMode.JANbowl_ITFCode:
                case InputMode.CompleteJANCode:
                    return MauiInputMode.JANbowl_KeyCode;

                // キーコード(バーコード): ArticleKeyCode, Keycode, Barcode, ArticleBarcode, Scan, Standard, Upsert, Article, ArticleScan …
                default:
                    return MauiInputMode.KeyCode;
            }
        }

        /// <summary>
        /// MAUI 版の入力モードを Xamarin版の入力モードに戻します。
        /// 画面の入力モード(current)が同じ意味なら、画面の入力モードのままにします。
        /// </summary>
        /// <param name="mode">MAUI 版の入力モード</param>
        /// <param name="current">画面の入力モード</param>
        /// <returns>Xamarin版の入力モード</returns>
        public static InputMode ToXamarin(this MauiInputMode mode, InputMode? current = null)
        {
            // Keeps the screen's own mode when it folds to the same MAUI value, so a round trip
            // does not replace Search with ArticleName. ToXamarin(ArticleName, Search) returns
            // Search, while ToXamarin(ITF, ArticleName) falls through and returns ITFCode.
            if (current.HasValue && current.Value.ToMaui() == mode)
            {
                return current.Value;
            }
            // Without a matching current mode, each MAUI value gets one fixed Xamarin
            // representative. ITF returns ITFCode rather than ITF, and the default returns
            // ArticleKeyCode, which ToMaui maps back to KeyCode.
            switch (mode)
            {
                case MauiInputMode.ArticleCode:
                    return InputMode.ArticleCode;
                case MauiInputMode.ArticleName:
                    return InputMode.ArticleName;
                case MauiInputMode.GS1:
                    return InputMode.GS1;
                case MauiInputMode.ITF:
                    return InputMode.ITFCode;
                case MauiInputMode.JANbowl_KeyCode:
                    return InputMode.JANbowlCode;
                case MauiInputMode.JANbowl_ArticleCode:
                    return InputMode.JANbowlcodeInput;
                default:
                    return InputMode.ArticleKeyCode;
            }
        }
    }
}
