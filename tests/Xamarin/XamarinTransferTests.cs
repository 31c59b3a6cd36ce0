// Xamarin 版アプリ(005)の試験: 振替(移動、移動＆在庫状態変更)。ライセンス確認の後ろからメニューを開いて画面を操作し、
// サーバーの代役に残った振替伝票と在庫を確かめる。
using System.Linq;
using Android.Views;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Transfer;
using EditText = Android.Widget.EditText;
using Xunit;
using static ZaikoSuite.Tests.Xamarin.XamarinSession;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [FromSeed]
    [Collection("Server")]
    public class XamarinTransferTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test and calls Dispose after it, so
        /// AndroidHost.Reset runs after each test and the next test must start its own session with
        /// Begin.
        /// </summary>
        public void Dispose() => AndroidHost.Reset();

        /// <summary>倉庫 WH01 のロケーションにある品目の現品数</summary>
        internal static decimal Quantity(string articleCode, string location) =>
            ZaikoSuiteServer.Data.Stocks.Where(s => s.Article.ArticleCode.CodeValue == articleCode
                && s.Location.Warehouse.Code.CodeValue == "WH01" && s.Location.Code.CodeValue == location).Sum(s => s.ExistingQuantity.Value);

        /// <summary>
        /// One slip with two lines: the first line is typed in full, and the second takes its
        /// source from the stock detail screen. The test expects exactly one new slip whose details
        /// keep entry order, and stock moved by 5 and 3.
        /// </summary>
        [Fact]
        public void LocationMoveRegistersTwoLinesOneSourcePickedFromStockDetail()
        {
            // Quantities are read before any input, so the final checks compare changes rather
            // than seed values; for example, a source of 40 must end at 35.
            decimal penFrom = Quantity("PEN-001", "A-01-01"), penTo = Quantity("PEN-001", "A-01-02");
            decimal noteFrom = Quantity("NOTE-A4", "A-01-02"), noteTo = Quantity("NOTE-A4", "B-01-01");
            // The current slip count lets the test wait for exactly one new slip after
            // registering.
            int slips = ZaikoSuiteServer.Data.Transfers.Count;

            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("振替");
            XamarinSession.Open<LocationMoveActivity>("移動");

            // 1行目: 品目、ロットはスキップ、移動元・移動先・数量を打つ
            Enter(Resource.Id.ArticleEdit, "4901234567894");
            // The two F4 presses pass the lot input with no value, which leaves focus on the
            // source location.
            Key(Keycode.F4);
            Key(Keycode.F4);
            Enter(Resource.Id.LocationEdit, "A-01-01");
            Enter(Resource.Id.DestLocationEdit, "A-01-02");
            Enter(Resource.Id.QuantityEdit, "5");
            // The counter showing 001 proves the first line was committed before the second is
            // started.
            Assert.Contains("001", AndroidHost.ScreenText());

            // 2行目: 移動元は在庫参照（詳細）から選んで転記する
            Enter(Resource.Id.ArticleEdit, "4901234567900");
            // The screen is expected to list an A-01-02 row, the source used for NOTE-A4 in the
            // baseline.
            XamarinSession.Open<StockDetailActivity>("在庫");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains("A-01-02"), 10000), AndroidHost.ScreenText());
            Key(Keycode.F4);
            if (AndroidHost.CurrentDialog != null) AndroidHost.PressDialogButton(Android.Content.DialogButtonType.Positive);   // 数量には残数が転記されます
            // After the pick, control must come back to the move screen before the destination can
            // be typed.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is LocationMoveActivity, 5000), AndroidHost.ScreenText());
            // The pause lets the returned screen finish filling the transferred source before
            // input continues.
            AndroidHost.RunFor(700);
            Enter(Resource.Id.DestLocationEdit, "B-01-01");
            // Typing 3 replaces the remaining quantity that the pick transferred.
            Enter(Resource.Id.QuantityEdit, "3");
            Assert.Contains("002", AndroidHost.ScreenText());

            Press("登録");
            // The screen text is the failure message, so a timeout shows what the app displayed.
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.Transfers.Count == slips + 1, 10000), AndroidHost.ScreenText());
            // The newest slip is the one just registered; the cast exposes ChangedLocation, the
            // destination of each line.
            var details = ZaikoSuiteServer.Data.Transfers.Last().Details.Cast<TransferSlipDetail>().ToList();
            Assert.Equal(new[] { "PEN-001>A-01-02:5", "NOTE-A4>B-01-01:3" },
                details.Select(d => d.Article.ArticleCode.CodeValue + ">" + d.ChangedLocation.Code.CodeValue + ":" + d.Quantity.Value.ToString("0")));
            // Both ends of both moves are checked; each source loses exactly what its destination
            // gains.
            Assert.Equal(new[] { penFrom - 5, penTo + 5, noteFrom - 3, noteTo + 3 },
                new[] { Quantity("PEN-001", "A-01-01"), Quantity("PEN-001", "A-01-02"), Quantity("NOTE-A4", "A-01-02"), Quantity("NOTE-A4", "B-01-01") });
        }
        /// <summary>
        /// Each registration from the general change screen makes its own slip, so two slips are
        /// expected, each holding a source detail and a destination detail.
        /// </summary>
        [Fact]
        public void MoveAndStatusChangeRegistersTwoStocksChosenFromStockDetail()
        {
            decimal penFrom = Quantity("PEN-001", "A-01-01"), penTo = Quantity("PEN-001", "B-01-01");
            int slips = ZaikoSuiteServer.Data.Transfers.Count;

            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("振替");
            XamarinSession.Open<StockDetailSearchActivity>("移動＆在庫状態変更");
            Enter(Resource.Id.ArticleEdit, "");   // 品目の指定なし: 倉庫の在庫すべて
            // Waiting for ERASER-01 as well as the screen type confirms that the list has loaded
            // before rows are chosen.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is StockDetailActivity && AndroidHost.ScreenText().Contains("ERASER-01"), 10000), AndroidHost.ScreenText());

            // ボールペン: ロケーション・状態・数量を変えて登録
            ChooseStock("PEN-001");
            Tap(Resource.Id.tvLocationDisp);
            Enter("B-01-01");
            Tap(Resource.Id.tvStockStatusStartDisp);
            ChooseFromFocused(1);                 // 不良品
            Tap(Resource.Id.tvQuantityDisp);
            Enter("30");
            Press("登録");
            // Returning to the stock detail list is required before the second stock can be
            // chosen.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is StockDetailActivity, 10000), AndroidHost.ScreenText());

            // 消しゴム: 状態だけ変えて登録(数量は在庫の残数のまま)
            decimal eraser = Quantity("ERASER-01", "B-01-01");
            // Location and quantity are left as shown, so only the state changes.
            ChooseStock("ERASER-01");
            Tap(Resource.Id.tvStockStatusStartDisp);
            ChooseFromFocused(1);
            Press("登録");
            // Two new slips, one per registration.
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.Transfers.Count == slips + 2, 10000), AndroidHost.ScreenText());

            // Skip(slips) keeps only the new slips. Ordering by DetailNo puts the source before
            // the destination, giving strings such as PEN-001@A-01-01/00:30 >
            // PEN-001@B-01-01/01:30.
            var changes = ZaikoSuiteServer.Data.Transfers.Skip(slips).Select(t => string.Join(" > ", t.Details.OrderBy(d => d.DetailNo)
                .Select(d => d.Article.ArticleCode.CodeValue + "@" + d.Location.Code.CodeValue + "/" + d.StockStatus.Code.CodeValue + ":" + d.Quantity.Value.ToString("0"))));
            // The eraser keeps its location and full quantity; only the state code changes.
            Assert.Equal(new[] { "PEN-001@A-01-01/00:30 > PEN-001@B-01-01/01:30", "ERASER-01@B-01-01/00:" + eraser.ToString("0") + " > ERASER-01@B-01-01/01:" + eraser.ToString("0") }, changes);
            // Quantity sums across states, so only the pen's location move changes these totals.
            Assert.Equal(new[] { penFrom - 30, penTo + 30 }, new[] { Quantity("PEN-001", "A-01-01"), Quantity("PEN-001", "B-01-01") });
        }

        /// <summary>
        /// The quantity helper works out cases times pack size plus loose units and writes the
        /// result back to the move line.
        /// </summary>
        [Fact]
        public void QuantityInputHelperTotalsCasesAndLooseForTheLocationMoveLine()
        {
            int slips = ZaikoSuiteServer.Data.Transfers.Count;
            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("振替");
            XamarinSession.Open<LocationMoveActivity>("移動");
            Enter(Resource.Id.ArticleEdit, "4901234567894");
            Key(Keycode.F4);
            Key(Keycode.F4);
            Enter(Resource.Id.LocationEdit, "A-01-01");
            Enter(Resource.Id.DestLocationEdit, "A-01-02");

            // 数量の補助: 入数 12 のケース 2 とバラ 3 で 27
            XamarinSession.Open<MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp.QuantityInputActivity>("補助");
            AndroidHost.RunFor(700);
            // The pack size comes prefilled as 12 for this article before anything is typed.
            Assert.Equal("12", AndroidHost.Find<EditText>(Resource.Id.packagedQuantityEdit).Text);
            Enter(Resource.Id.boxQuantityEdit, "2");
            // 2 cases × 12 + 3 loose = 27.
            Enter(Resource.Id.unBoundQuantityEdit, "3");
            Key(Keycode.F4);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is LocationMoveActivity, 5000), AndroidHost.ScreenText());
            AndroidHost.RunFor(700);
            // F4 confirmed the helper and returned to the move screen with the total filled in.
            Assert.Equal("27", AndroidHost.Find<EditText>(Resource.Id.QuantityEdit).Text);
            // The shown value is entered again so that the quantity field's own entry step runs,
            // just as if it had been typed.
            Enter(Resource.Id.QuantityEdit, AndroidHost.Find<EditText>(Resource.Id.QuantityEdit).Text);
            Press("登録");
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.Transfers.Count == slips + 1, 10000), AndroidHost.ScreenText());
            // Only one line was entered, so Single holds, and it carries the helper's 27.
            Assert.Equal(27m, ZaikoSuiteServer.Data.Transfers.Last().Details.Single().Quantity.Value);
        }

        /// <summary>
        /// Same-location rejection and the negative-stock warning are both checked, and no line may
        /// be added.
        /// </summary>
        [Fact]
        public void LocationMoveRefusesTheSameLocationAndHoldsALineThatWouldMakeStockMinus()
        {
            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("振替");
            XamarinSession.Open<LocationMoveActivity>("移動");
            Enter(Resource.Id.ArticleEdit, "4901234567894");
            Key(Keycode.F4);
            Key(Keycode.F4);

            // 移動先が移動元と同じなら断られ、移動元の入力へ戻る
            Enter(Resource.Id.LocationEdit, "A-01-01");
            Enter(Resource.Id.DestLocationEdit, "A-01-01");
            // Answer dismisses the message, and focus is then expected back on the source field.
            Answer("移動元と移動先のロケーションが同じです。");
            Assert.Equal(Resource.Id.LocationEdit, Focused.Id);

            // 移動元の在庫より多い数量は「在庫マイナス！」で止まり、戻ると数量を打ち直す(明細は増えない)
            Enter(Resource.Id.LocationEdit, "A-01-01");
            Enter(Resource.Id.DestLocationEdit, "A-01-02");
            // One more than the stock on hand, for example 41 when 40 exist, forces the
            // negative-stock warning.
            Enter(Resource.Id.QuantityEdit, (Quantity("PEN-001", "A-01-01") + 1).ToString("0"));
            Assert.Contains("在庫マイナス！", AndroidHost.ScreenText());
            Assert.Contains("続行", AndroidHost.ScreenText());
            // F1 backs out of the warning instead of choosing to continue.
            Key(Keycode.F1);
            Assert.Equal(Resource.Id.QuantityEdit, Focused.Id);
            Assert.Equal("", AndroidHost.Find<EditText>(Resource.Id.QuantityEdit).Text);
            Assert.DoesNotContain("在庫マイナス！", AndroidHost.ScreenText());
            // A counter other than 001 shows that the refused line was not committed.
            Assert.NotEqual("001", AndroidHost.Find<Android.Widget.TextView>(Resource.Id.CounterLabel).Text);
        }

        /// <summary>在庫参照（詳細）で品目の行を選んで決定し、移動＆在庫状態変更画面を開く。</summary>
        private static void ChooseStock(string articleCode)
        {
            // The row is picked by pressing the item that shows the article code.
            XamarinSession.Press(articleCode);
            Key(Keycode.F4);
            if (AndroidHost.CurrentDialog != null) AndroidHost.PressDialogButton(Android.Content.DialogButtonType.Positive);   // 数量には残数が転記されます
            // Waiting for the article on the change screen confirms that the chosen row was
            // carried over.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is GeneralChangeActivity && AndroidHost.ScreenText().Contains(articleCode), 10000), AndroidHost.ScreenText());
            // The pause lets the change screen settle before its fields are tapped.
            AndroidHost.RunFor(700);
        }
    }
}
