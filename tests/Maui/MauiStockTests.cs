// MAUI アプリの在庫参照（品目別・詳細）を、ライセンス確認の後ろから利用者と同じ操作で確かめ、画面が示す在庫をサーバーの代役の在庫と比べる。
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using MelleLix.ZaikoSuite.Server;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    /// <summary>
    /// Both tests share one MauiAppFixture and run serially with the other "AndroidHost" classes.
    /// </summary>
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiStockTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>代役サーバーの倉庫 WH01 の、品目の在庫数の合計。</summary>
        private static decimal Existing(string barcode)
            => ZaikoSuiteServer.Data.Stocks.Where(s => s.Article.Barcode.CodeValue == barcode && s.Location.Warehouse.WarehouseCode.CodeValue == "WH01").Sum(s => (decimal)s.ExistingQuantity);

        /// <summary>
        /// 在庫参照（品目別）: 登録されていない品目は断られる。品目を指定せずに検索すると倉庫の品目ごとの在庫数が並び、
        /// 行を押すとその品目の在庫の内訳（StockSummaryInfoPage）が開く。
        /// </summary>
        [Fact]
        public void StockByArticle_ListsArticlesAndOpensInfo()
        {
            // The session starts in the PRO edition on warehouse WH01, matching the warehouse that
            // Existing sums over.
            var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01");
            var search = MauiSession.Open(menu, "在庫参照", "品目別");
            // A barcode that no article has makes the page show a refusal; Answer presses OK and
            // returns the message text for the assertion.
            MauiSession.Type(search, "ArticleEntry", "9999999999999");
            Assert.Equal("この品目は登録されていません。", MauiSession.Answer("OK"));

            // After the refusal the article entry is left unset, so the search lists every article
            // in the warehouse.
            MauiSession.Press(search, "SearchButton");
            var list = MauiSession.WaitFor<StockSummaryListPage>();
            var rows = MauiHost.Control<CollectionView>(list, "DetailCollectionView");
            // Each row's BindingContext is read as a StockSummaryItem, which carries the key code
            // and the displayed quantity text.
            var items = MauiHost.Items(rows).Select(v => (StockSummaryItem)v.BindingContext).ToList();
            // Assert.Equal compares sequences in order, so the rows must appear in this barcode
            // order.
            Assert.Equal(new[] { "4901234567894", "4901234567900", "4901234567917" }, items.Select(i => i.KeyCode));
            // Each row's quantity text must parse as a decimal equal to the server's WH01 total
            // for that barcode. For example, two locations holding 30 and 20 must show "50".
            Assert.Equal(items.Select(i => Existing(i.KeyCode)), items.Select(i => decimal.Parse(i.ExistingQuantity)));

            // Index 1 is the second row, barcode 4901234567900, so the info page should show
            // NOTE-A4.
            MauiHost.TapItem(rows, 1);
            var info = MauiSession.WaitFor<StockSummaryInfoPage>();
            Assert.Equal("NOTE-A4", MauiHost.Control<Label>(info, "ArticleCodeLabel").Text);
            // The info page shows the same warehouse total as the list row for that article.
            Assert.Equal(Existing("4901234567900"), decimal.Parse(MauiHost.Control<Label>(info, "ExistingQuantityLabel").Text));
        }
        /// <summary>
        /// 在庫参照（詳細）: 品名の一部と在庫状態（一覧から選ぶ）で検索すると、その条件に合う在庫の行だけが StockDetailPage に並ぶ。
        /// </summary>
        [Fact]
        public void StockDetail_SearchByNameAndStatus_ListsMatchingRows()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01");
            // The cast throws if the menu path opens any other page type.
            var search = (StockDetailSearchPage)MauiSession.Open(menu, "在庫参照", "詳細");
            // An empty article entry leaves the article condition out, so only the name and status
            // filter the search.
            MauiSession.Type(search, "ArticleEntry", "");
            MauiSession.Type(search, "ArticleNameEntry", "ボールペン");
            while (!MauiHost.Control<Entry>(search, "StockStatusSpinner").IsVisible) MauiSession.Press(search, "SkipButton");
            MauiSession.Press(search, "StockStatusChangeButton");
            // The status is picked from the list by answering with code "01".
            MauiSession.Answer("01");
            // This last Skip runs the search and opens StockDetailPage.
            MauiSession.Press(search, "SkipButton");

            var list = MauiSession.WaitFor<StockDetailPage>();
            var rows = MauiHost.Items(MauiHost.Control<CollectionView>(list, "DetailCollectionView")).Select(v => (StockDetailItem)v.BindingContext).ToList();
            // The expected locations apply the page's three conditions to the server data
            // directly. Because Assert.Equal checks order, the page must list rows in the server's
            // stock order.
            var expected = ZaikoSuiteServer.Data.Stocks.Where(s => s.Article.CombinedName.Contains("ボールペン") && s.Status.StockStatusCode.CodeValue == "01"
                && s.Location.Warehouse.WarehouseCode.CodeValue == "WH01").Select(s => s.Location.LocationCode.CodeValue).ToList();
            // This guard stops the test from passing when both the page and the server list are
            // empty.
            Assert.NotEmpty(expected);
            Assert.Equal(expected, rows.Select(r => r.Location));
        }

        /// <summary>
        /// 在庫参照（詳細）の行のロット: ロットを使うとき、ロットを持つ在庫（A-01-02 のボールペン）の行にそのロットが出る。
        /// ロットを使わない設定では、その行にロットは出ない。
        /// </summary>
        [Fact]
        public void StockDetail_RowShowsLotOnlyWhenLotsUsed()
        {
            // 品目で検索し、A-01-02 の行のロット１・ロット２の欄
            Label[] LotsOfRow()
            {
                // Every call starts a new session and search, so the second call reads a page
                // built after the lot settings change.
                var search = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01"), "在庫参照", "詳細");
                MauiSession.Type(search, "ArticleEntry", "4901234567894");
                while (MauiHost.CurrentPage == search) MauiSession.Press(search, "SkipButton");
                var list = MauiSession.WaitFor<StockDetailPage>();
                // Single throws unless exactly one A-01-02 row is listed.
                var row = MauiHost.Items(MauiHost.Control<CollectionView>(list, "DetailCollectionView")).Single(v => ((StockDetailItem)v.BindingContext).Location == "A-01-02");
                return new[] { MauiHost.Control<Label>(row, "Lot1LabelTemplete"), MauiHost.Control<Label>(row, "Lot2LabelTemplete") };
            }
            var lot1 = LotsOfRow()[0];
            // Visibility and text are compared as one tuple, so a hidden label holding L2501 also
            // fails.
            Assert.Equal((true, "L2501"), (lot1.IsVisible, lot1.Text));

            var settings = ZaikoSuiteServer.Data.SystemSettings;
            // Both flags live in the server's shared settings and are read by every later session.
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            try
            {
                Assert.All(LotsOfRow(), l => Assert.False(l.IsVisible));
            }
            finally
            {
                // Both flags are set back to true whatever they held before, so later tests in the
                // collection see lots in use.
                settings.HT_UseLot1 = settings.HT_UseLot2 = true;
            }
        }

        /// <summary>
        /// 移動の「在庫」: ロット入力から在庫参照（詳細）を開いて在庫の行を選ぶと、その行のロット・在庫状態・移動元ロケーションが移動の画面に入り、移動先の入力へ進む。
        /// </summary>
        [Fact]
        public void StockDetail_AsPicker_FillsLocationMoveLine()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01");
            // The move page is cast so it can be compared by reference when the picker returns.
            var page = (MelleLix.ZaikoSuite.Maui.Views.Transfer.LocationMovePage)MauiSession.Open(menu, "振替", "移動");
            MauiSession.Type(page, "ArticleEntry", "4901234567894");
            // SwitchButton, pressed after the article, opens StockDetailPage as a stock picker for
            // this article.
            MauiSession.Press(page, "SwitchButton");

            var list = MauiSession.WaitFor<StockDetailPage>();
            var rowsView = MauiHost.Control<CollectionView>(list, "DetailCollectionView");
            var rows = MauiHost.Items(rowsView).Select(v => (StockDetailItem)v.BindingContext).ToList();
            // FindIndex gives -1 when no A-01-02 row exists, which the next assertion reports
            // along with the screen text.
            int row = rows.FindIndex(r => r.Location == "A-01-02");
            Assert.True(row >= 0, ScreenText.Dump(list));
            MauiHost.TapItem(rowsView, row);
            // CopyButton sends the tapped row back to the move page.
            MauiSession.Press(list, "CopyButton");
            // A confirmation may or may not appear after copying; OK is answered only when a
            // dialog or popup is actually open.
            if (MauiHostPlatform.Dialogs.Any() || CommunityToolkit.Maui.Views.PopupExtensions.OpenPopups.Any()) MauiSession.Answer("OK");

            // The picker must return to the same move page instance, not to a new one.
            Assert.Same(page, MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Transfer.LocationMovePage>());
            // The destination entry becomes visible only once the copied row has moved the page on
            // to destination input.
            Assert.True(MauiHost.RunUntil(() => MauiHost.Control<Entry>(page, "DestLocationEntry").IsVisible), ScreenText.Dump(page));
            Assert.Equal("A-01-02", MauiHost.Control<Entry>(page, "LocationEntry").Text);
            // The lot comes from the row that was tapped, so the test does not rely on a fixed lot
            // value.
            Assert.Equal(rows[row].Lot1, MauiHost.Control<Entry>(page, "Lot1Entry").Text);
        }
    }
}
