// Xamarin 版アプリ(005)の試験: 出荷返品と倉庫間出荷。ライセンス確認の後ろからメニューを開いて明細を打ち、
// サーバーの代役に残った出荷実績伝票と在庫を確かめる。
using System.Linq;
using Android.Views;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment;
using Xunit;
using static ZaikoSuite.Tests.Xamarin.XamarinSession;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    /// <summary>
    /// Runs two shipment flows on the INV edition from the shipment submenu, a return and a
    /// transfer to another warehouse, and checks the slip each adds to
    /// ZaikoSuiteServer.Data.ShipmentResults and the stock it moves. Each test records stock and
    /// the slip count first, and waits for the count to grow by one after 登録. It then compares the
    /// last slip's lines, flattened by Lines, and the new stock against the recorded values.
    /// ArticleAt covers the article-to-location part common to every line. The tests add the status
    /// and quantity steps themselves.
    /// </summary>
    [FromSeed]
    [Collection("Server")]
    public class XamarinShipmentReturnAndWarehouseTests : IDisposable
    {
        public void Dispose() => AndroidHost.Reset();

        /// <summary>
        /// Orders details by DetailNo and writes each as article@location/status:quantity, joined
        /// by ", ". For example, 3 PEN-001 at A-01-01 in status 00 gives "PEN-001@A-01-01/00:3".
        /// The format "0" rounds away any fraction in the quantity.
        /// </summary>
        private static string Lines(ShipmentResultSlip slip) => string.Join(", ", slip.Details.OrderBy(d => d.DetailNo)
            .Select(d => d.Article.ArticleCode.CodeValue + "@" + d.Location.Code.CodeValue + "/" + d.StockStatus.Code.CodeValue + ":" + d.Quantity.Value.ToString("0")));

        /// <summary>品目を読み、ロットはスキップしてロケーションを打つ。</summary>
        private static void ArticleAt(string barcode, string location)
        {
            Enter(Resource.Id.ArticleEdit, barcode);
            // One F4 press for each lot field between article and location.
            Key(Keycode.F4);
            Key(Keycode.F4);
            Enter(Resource.Id.LocationEdit, location);
        }

        [Fact]
        public void ShipmentReturnRegistersTwoLinesAndRefusesAnUnknownArticle()
        {
            // Stock is read before the session starts, so the expected values are this test's
            // change on top of whatever earlier tests left. The third argument "01" reads the
            // status the second line is returned into.
            decimal pen = Stock("PEN-001", "A-01-01"), note = Stock("NOTE-A4", "A-01-02", "01");
            // slips is the count to wait past; the new slip is then taken as the last one in the
            // list.
            int slips = ZaikoSuiteServer.Data.ShipmentResults.Count;

            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("出荷");
            XamarinSession.Open<ShipmentReturnActivity>("出荷返品");

            // 登録の無い品目は断られ、品目の入力に留まる
            Enter(Resource.Id.ArticleEdit, "4909999999999");
            Assert.Contains("この品目は登録されていません。", AndroidHost.ScreenText());
            // The not-registered dialog has to be dismissed with Positive before the next article
            // can be entered.
            AndroidHost.PressDialogButton(Android.Content.DialogButtonType.Positive);
            AndroidHost.RunFor(700);

            // 1行目: 良品のまま 3、2行目: 在庫状態を不良品にして 2
            ArticleAt("4901234567894", "A-01-01");
            // On the first line, F4 passes the stock status field as it stands, and it ends as 00
            // on the slip. On the second line, ChooseFromFocused(1) picks the second entry of the
            // focused status list, which ends as 01.
            Key(Keycode.F4);
            Enter(Resource.Id.QuantityEdit, "3");
            ArticleAt("4901234567900", "A-01-02");
            ChooseFromFocused(1);
            Enter(Resource.Id.QuantityEdit, "2");
            // 002 on screen shows a second detail line has been entered before registering.
            Assert.Contains("002", AndroidHost.ScreenText());

            Press("登録");
            // The slip reaches the server after the UI acts, so the test polls the list, for up to
            // 10000, for exactly one more entry.
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.ShipmentResults.Count == slips + 1, 10000), AndroidHost.ScreenText());
            var slip = ZaikoSuiteServer.Data.ShipmentResults.Last();
            Assert.Equal(ShipmentResultSlipType.Return, slip.SlipType);
            Assert.Equal("PEN-001@A-01-01/00:3, NOTE-A4@A-01-02/01:2", Lines(slip));
            // A return adds stock: each location gains its returned quantity, read in the matching
            // status.
            Assert.Equal(new[] { pen + 3, note + 2 }, new[] { Stock("PEN-001", "A-01-01"), Stock("NOTE-A4", "A-01-02", "01") });
        }

        [Fact]
        public void WarehouseShipmentToTheOtherWarehouseStopsOnMinusStockThenRegistersTwoLines()
        {
            // Both stock values are read without a status argument, matching the 00 status the
            // transfer lines carry.
            decimal pen = Stock("PEN-001", "A-01-01"), note = Stock("NOTE-A4", "A-01-02");
            int slips = ZaikoSuiteServer.Data.ShipmentResults.Count;

            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("出荷");
            XamarinSession.Open<ShipmentWarehouseHeaderActivity>("倉庫間出荷");
            // 出荷先はログイン倉庫以外から選ぶ
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentDialog != null, 5000), AndroidHost.ScreenText());
            // The destination dialog must not offer the login warehouse. The first entry is then
            // chosen, which the slip later shows to be WH02.
            Assert.DoesNotContain("本社倉庫", AndroidHost.ScreenText());
            AndroidHost.ChooseDialogItem(0);
            AndroidHost.RunFor(700);
            // F4 leaves the header for the detail screen.
            Key(Keycode.F4);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentWarehouseActivity, 5000), AndroidHost.ScreenText());
            AndroidHost.RunFor(700);

            // 在庫より多い数量は在庫マイナスで止まり、戻って打ち直す
            ArticleAt("4901234567894", "A-01-01");
            // Types one more than the stock at A-01-01; with stock 10 it types 11, and the screen
            // shows 在庫マイナス.
            Enter(Resource.Id.QuantityEdit, (pen + 1).ToString("0"));
            Assert.Contains("在庫マイナス", AndroidHost.ScreenText());
            // F1 returns to the quantity field, where 4 is typed over the refused value.
            Key(Keycode.F1);
            Enter(Resource.Id.QuantityEdit, "4");
            ArticleAt("4901234567900", "A-01-02");
            Enter(Resource.Id.QuantityEdit, "6");
            Assert.Contains("002", AndroidHost.ScreenText());

            Press("登録");
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.ShipmentResults.Count == slips + 1, 10000), AndroidHost.ScreenText());
            var slip = ZaikoSuiteServer.Data.ShipmentResults.Last();
            Assert.Equal(ShipmentResultSlipType.WarehouseTransfer, slip.SlipType);
            Assert.Equal("WH02", slip.TargetWarehouse.Code.CodeValue);
            Assert.Equal("PEN-001@A-01-01/00:4, NOTE-A4@A-01-02/00:6", Lines(slip));
            // A transfer lowers stock at the source locations by the shipped quantities, 4 and 6.
            Assert.Equal(new[] { pen - 4, note - 6 }, new[] { Stock("PEN-001", "A-01-01"), Stock("NOTE-A4", "A-01-02") });
        }
    }
}
