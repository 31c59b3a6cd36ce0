// MAUI アプリの現品票発行（ProductTagPage）を、ライセンス確認の後ろから利用者と同じ操作で確かめ、プリンターの代役が印刷したものを見る。
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.LabelPublication;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    /// <summary>
    /// The class runs on seeded data in the "AndroidHost" collection, so xUnit never runs its tests
    /// in parallel with other tests of that collection, and the fixture gives every test the same
    /// app.
    /// </summary>
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiLabelTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>
        /// 現品票発行: 品目・ロット・枚数を入れて「発行」すると、設定済みのプリンター（ペアリングした2台のうち選んだ方）に
        /// 品目のキーコードと品目コードを載せた現品票が枚数分印刷される。品目ごとに続けて発行できる（発行の後の品目欄は品目コードで引く）。
        /// </summary>
        [Fact]
        public void ProductTag_PrintsArticleTagsOnChosenPrinter()
        {
            // Clearing first removes printers paired by an earlier test, so only the two pairings
            // below exist and both print lists start empty.
            Vendor.LabelPrinters.Clear();
            var other = Vendor.LabelPrinters.Pair("RJ-3150Ai", "00:11:22:33:44:55");
            var chosen = Vendor.LabelPrinters.Pair("RJ-4250WB", "66:77:88:99:AA:BB");
            // These two preferences name the second pairing, so every expected print goes to it
            // and the first printer must get none.
            Preferences.Set("PrinterName", "RJ-4250WB");
            Preferences.Set("PrinterMacAddress", "66:77:88:99:AA:BB");
            try
            {
                var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01");
                var page = (ProductTagPage)MauiSession.Open(menu, "ツール", "現品票発行");
                // Each pair is the text typed into the article field and the number of copies; the
                // first is a barcode and the second an article code.
                foreach (var (article, number) in new[] { ("4901234567894", "2"), ("NOTE-A4", "3") })
                {
                    MauiSession.Type(page, "ArticleEntry", article);
                    // The lot fields are submitted empty so the page moves on to the number field.
                    MauiSession.Type(page, "Lot1Entry", "");
                    MauiSession.Type(page, "Lot2Entry", "");
                    MauiSession.Type(page, "NumberEntry", number);
                    MauiSession.Press(page, "SkipButton");
                    // The article field showing again means the issue finished and the page is
                    // ready for the next article; on timeout the screen text becomes the failure
                    // message.
                    Assert.True(MauiHost.RunUntil(() => MauiHost.Control<Entry>(page, "ArticleEntry").IsVisible), ScreenText.Dump(page));
                }

                Assert.Empty(other.Prints);
                // The order follows the loop: 2 copies for the barcode 4901234567894, which
                // resolves to PEN-001, then 3 copies for NOTE-A4, with its keycode taken from the
                // article.
                Assert.Equal(new[] { ("4901234567894", "PEN-001", 2), ("4901234567900", "NOTE-A4", 3) },
                    chosen.Prints.Select(j => (j["keycode"], j["articleCode"], j.Copies)));
            }
            finally
            {
                // Printers and preferences are shared with other tests, so they are reset even
                // when an assertion fails.
                Vendor.LabelPrinters.Clear();
                Preferences.Remove("PrinterName");
                Preferences.Remove("PrinterMacAddress");
            }
        }

        /// <summary>
        /// 現品票発行: 確認の画面で「発行」を素早く2度押しても、現品票は1度だけ印刷される。
        /// </summary>
        [Fact]
        public void ProductTag_PrintTappedTwiceQuickly_PrintedOnce()
        {
            Vendor.LabelPrinters.Clear();
            var chosen = Vendor.LabelPrinters.Pair("RJ-4250WB", "66:77:88:99:AA:BB");
            Preferences.Set("PrinterName", "RJ-4250WB");
            Preferences.Set("PrinterMacAddress", "66:77:88:99:AA:BB");
            try
            {
                var page = (ProductTagPage)MauiSession.Open(MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01"), "ツール", "現品票発行");
                MauiSession.Type(page, "ArticleEntry", "4901234567894");
                MauiSession.Type(page, "Lot1Entry", "");
                MauiSession.Type(page, "Lot2Entry", "");
                MauiSession.Type(page, "NumberEntry", "2");
                // The pause lets the page settle after the last entry, so both taps reach a ready
                // button.
                MauiHost.RunFor(600);
                // Tapping the native view directly, twice with no wait between, gives a fast
                // double tap that MauiSession.Press cannot give, because it pauses before and
                // after each tap.
                var print = (Android.Views.View)MauiHost.Control<View>(page, "SkipButton").Handler.PlatformView;
                Android.App.AndroidHost.Tap(print);
                Android.App.AndroidHost.Tap(print);
                Assert.True(MauiHost.RunUntil(() => MauiHost.Control<Entry>(page, "ArticleEntry").IsVisible), ScreenText.Dump(page));
                // The extra second gives a second print, if one was queued, time to arrive before
                // the prints are counted.
                MauiHost.RunFor(1000);

                Assert.Equal(new[] { ("4901234567894", "PEN-001", 2) }, chosen.Prints.Select(j => (j["keycode"], j["articleCode"], j.Copies)));
            }
            finally
            {
                Vendor.LabelPrinters.Clear();
                Preferences.Remove("PrinterName");
                Preferences.Remove("PrinterMacAddress");
            }
        }
    }
}
