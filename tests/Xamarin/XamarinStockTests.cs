// Xamarin 版アプリ(005)の試験: 在庫参照(品目別・詳細)。ライセンス確認の後ろからメニューを開いて画面を操作する。
using System.Linq;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock;
using Xunit;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    /// <summary>
    /// Joining the xUnit collection "Server" keeps these tests from running in parallel with other
    /// tests in that collection, which share ZaikoSuiteServer.Data.
    /// </summary>
    [FromSeed]
    [Collection("Server")]
    public class XamarinStockTests : IDisposable
    {
        /// <summary>
        /// Runs after each test, because xUnit disposes every test instance.
        /// </summary>
        public void Dispose() => AndroidHost.Reset();

        /// <summary>ログイン倉庫にある在庫(現品数が 0 でないもの)</summary>
        private static List<MelleLix.ZaikoSuite.DataModel.Stock.Stock> StocksOf(string warehouse, string barcode = null) =>
            ZaikoSuiteServer.Data.Stocks.Where(s => s.ExistingQuantity.Value != 0 && s.Location.Warehouse.Code.CodeValue == warehouse
                && (barcode == null || s.Article.Barcode.CodeValue == barcode)).ToList();

        [Fact]
        public void StockByArticleListsArticlesThenShowsOneArticlesQuantitiesAndDetailRows()
        {
            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("在庫参照");
            XamarinSession.Open<StockSummarySearchActivity>("品目別");
            // The warehouse spinner starts on the login warehouse. StocksOf("WH01") below is
            // compared against this same list.
            Assert.Equal("本社倉庫", AndroidHost.Find<TextView>(Resource.Id.WarehouseSpinner).Text);

            // 条件なしで検索: ログイン倉庫に在庫のある品目がすべて並ぶ
            AndroidHost.Tap(AndroidHost.Find<Android.Widget.Button>(Resource.Id.SearchButton));
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is StockSummaryListActivity, 10000), AndroidHost.ScreenText());
            // The expected list is built from server data: distinct barcodes that have nonzero
            // stock in WH01. StocksOf drops zero-quantity stock.
            var articles = StocksOf("WH01").Select(s => s.Article.Barcode.CodeValue).Distinct().ToList();
            // More than one article is required, so the list check proves that several rows are
            // shown.
            Assert.True(articles.Count > 1);
            Assert.Contains(articles.Count + "件", AndroidHost.ScreenText());
            foreach (var barcode in articles) Assert.Contains(barcode, AndroidHost.ScreenText());

            // 一品目を選ぶと数量の内訳、詳細で在庫の明細(ロケーションごと)
            var pen = StocksOf("WH01", "4901234567894");
            XamarinSession.Open<StockSummaryInfoActivity>("ボールペン 黒");
            // Splitting the screen text on '\n' makes Contains compare whole lines. The summed
            // quantity must therefore appear as a line of its own, not as part of a longer number.
            Assert.Contains(pen.Sum(s => s.ExistingQuantity.Value).ToString("0"), AndroidHost.ScreenText().Split('\n'));
            AndroidHost.PressKey(Keycode.F4);
            // The wait also requires "件" because the count appears only once the detail rows have
            // loaded.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is StockDetailActivity && AndroidHost.ScreenText().Contains("件"), 10000), AndroidHost.ScreenText());
            Assert.Contains(pen.Count + "件", AndroidHost.ScreenText());
            foreach (var stock in pen) Assert.Contains(stock.Location.Code.CodeValue, AndroidHost.ScreenText());
        }

        [Fact]
        public void StockByArticleListUnwrapsAnArticleNameWhenItsLabelWidens()
        {
            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("在庫参照");
            XamarinSession.Open<StockSummarySearchActivity>("品目別");
            AndroidHost.Tap(AndroidHost.Find<Android.Widget.Button>(Resource.Id.SearchButton));
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is StockSummaryListActivity, 10000), AndroidHost.ScreenText());

            // 品名の欄が狭い幅で並べられて折り返した後、画面の回転などで広がると、一行に戻る
            var name = XamarinSession.FindText("ボールペン 黒");
            // Laying the label out at half its measured text width forces the name to wrap, and
            // the wrap shows up as a "\n" inside Text itself.
            name.Layout(0, 0, (int)name.Paint.MeasureText(name.Text) / 2, 100);
            Assert.Contains("\n", name.Text);
            // Laying it out again at 1000 wide must put the original text back exactly, with no
            // newline left in it.
            name.Layout(0, 0, 1000, 100);
            Assert.Equal("ボールペン 黒", name.Text);
        }

        [Fact]
        public void StockDetailSearchAppliesArticleNameAndRefusesAnUnknownArticle()
        {
            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("在庫参照");
            XamarinSession.Open<StockDetailSearchActivity>("詳細");
            AndroidHost.RunFor(700);

            // 登録の無い品目は断られ、検索画面に留まる
            AndroidHost.Type(AndroidHost.Find<EditText>(Resource.Id.ArticleEdit), "4909999999999");
            AndroidHost.Tap(AndroidHost.Find<Android.Widget.Button>(Resource.Id.SearchButton));
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains("この品目は登録されていません。"), 5000), AndroidHost.ScreenText());
            AndroidHost.PressDialogButton(Android.Content.DialogButtonType.Positive);
            Assert.IsType<StockDetailSearchActivity>(AndroidHost.CurrentActivity);

            // 品名の一部で検索: その品名の在庫の行だけ
            AndroidHost.Type(AndroidHost.Find<EditText>(Resource.Id.ArticleEdit), "");
            AndroidHost.Type(AndroidHost.Find<EditText>(Resource.Id.ArticleNameEdit), "ノート");
            AndroidHost.Tap(AndroidHost.Find<Android.Widget.Button>(Resource.Id.SearchButton));
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is StockDetailActivity && AndroidHost.ScreenText().Contains("件"), 10000), AndroidHost.ScreenText());
            // The row count must equal WH01's nonzero stock rows for the notebook barcode, and no
            // pen row may appear among the results.
            Assert.Contains(StocksOf("WH01", "4901234567900").Count + "件", AndroidHost.ScreenText());
            Assert.DoesNotContain("PEN-001", AndroidHost.ScreenText());
        }
    }
}
