// Xamarin 版アプリ(005)の試験: 入荷返品と倉庫間入荷。ライセンス確認の後ろからメニューを開いて画面を利用者と同じく操作し、
// サーバーの代役に残った入荷実績伝票と在庫を確かめる。
using System.Linq;
using Android.Views;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using Xunit;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [FromSeed]
    [Collection("Server")]
    public class XamarinArrivalReturnAndWarehouseTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so AndroidHost is
        /// reset after every test and the next test's Begin starts from a fresh host.
        /// </summary>
        public void Dispose() => AndroidHost.Reset();

        /// <summary>
        /// Builds an order-sensitive summary of a slip: lines sorted by DetailNo and written as
        /// article@location/status:quantity. "0" drops the decimals, so a quantity of 4.00 gives
        /// "PEN-001@A-01-01/00:4", and two slips can be compared as plain strings.
        /// </summary>
        private static string Lines(Slip slip) => string.Join(", ", slip.Details.OrderBy(d => d.DetailNo)
            .Select(d => d.Article.ArticleCode.CodeValue + "@" + d.Location.Code.CodeValue + "/" + d.StockStatus.Code.CodeValue + ":" + d.Quantity.Value.ToString("0")));

        /// <summary>品目を読み、ロット1・ロット2は空のまま確定してロケーションを打つ。</summary>
        private static void ArticleAt(string barcode, string location)
        {
            // Each Enter waits for the screen to accept input and then submits with Done, so the
            // calls must follow the order the screen asks for: article, lot 1, lot 2, then
            // location.
            XamarinSession.Enter(Resource.Id.article_edit, barcode);
            // Submitting an empty lot confirms "no lot", which matches the lot-less stock that
            // XamarinSession.Stock sums.
            XamarinSession.Enter(Resource.Id.lot_no_1_edit, "");
            XamarinSession.Enter(Resource.Id.lot_no_2_edit, "");
            XamarinSession.Enter(Resource.Id.location_edit, location);
        }

        /// <summary>
        /// The starting stock is read before any input because the expected result is relative to
        /// it. With pen = 10 and note = 20, the end stock must be 6 and 14.
        /// </summary>
        [Fact]
        public void ArrivalReturnWarnsOfMinusStockThenRegistersTwoLines()
        {
            decimal pen = XamarinSession.Stock("PEN-001", "A-01-01"), note = XamarinSession.Stock("NOTE-A4", "A-01-02");
            // The slip count is captured first so the wait below can detect exactly one new
            // arrival result.
            int slips = ZaikoSuiteServer.Data.ArrivalResults.Count;

            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("入荷");
            XamarinSession.Open<ArrivalReturnActivity>("入荷返品");

            // 在庫より多く返すと在庫マイナスの確かめで止まり、戻って打ち直す
            ArticleAt("4901234567894", "A-01-01");
            // Asks to return one more than is in stock. With pen = 10 it types "11", which must
            // stop at the minus-stock check.
            XamarinSession.Enter(Resource.Id.quantity_edit, (pen + 1).ToString("0"));
            Assert.Contains("在庫マイナス", AndroidHost.ScreenText());
            // F1 leaves the warning and goes back to the quantity field, which is why the next
            // Enter retypes the quantity there.
            AndroidHost.PressKey(Keycode.F1);
            XamarinSession.Enter(Resource.Id.quantity_edit, "4");
            ArticleAt("4901234567900", "A-01-02");
            XamarinSession.Enter(Resource.Id.quantity_edit, "6");
            // After the second line, the screen text is expected to contain 002.
            Assert.Contains("002", AndroidHost.ScreenText());

            XamarinSession.Press("登録");
            // Registration reaches the server asynchronously, so the test polls for up to 10
            // seconds. On a timeout the screen text becomes the failure message.
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == slips + 1, 10000), AndroidHost.ScreenText());
            var slip = ZaikoSuiteServer.Data.ArrivalResults.Last();
            // The new slip is the last one and must be typed as a return. Both lines use status 00
            // because that stock exists at each location.
            Assert.Equal(ArrivalResultSlipType.Return, slip.SlipType);
            Assert.Equal("PEN-001@A-01-01/00:4, NOTE-A4@A-01-02/00:6", Lines(slip));
            // A return lowers WH01 stock by each returned quantity.
            Assert.Equal(new[] { pen - 4, note - 6 }, new[] { XamarinSession.Stock("PEN-001", "A-01-01"), XamarinSession.Stock("NOTE-A4", "A-01-02") });
        }

        [Fact]
        public void ArrivalReturnRulesTakeTheStockStatusFromStockOrTheChoiceAndMayContinuePastMinusStock()
        {
            // The seeded B-01-01 stock for NOTE-A4 is in status 01. The screen then shows this as
            // 不良品, and the slip records "/01".
            decimal note = XamarinSession.Stock("NOTE-A4", "B-01-01", "01");
            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("入荷");
            XamarinSession.Open<ArrivalReturnActivity>("入荷返品");

            // 在庫のある品目・ロケーションは、その在庫の状態(不良品)で数量の入力に進む
            ArticleAt("4901234567900", "B-01-01");
            Assert.Contains("不良品", AndroidHost.ScreenText());
            XamarinSession.Enter(Resource.Id.quantity_edit, "2");

            // 在庫の無いロケーションでは在庫状態を一覧から選び、在庫マイナスを告げられても続行できる
            ArticleAt("4901234567917", "A-01-01");
            // The stock status list opens as a dialog. Position 1, the second item, is the one the
            // slip later records as status 01.
            XamarinSession.Tap(Resource.Id.stock_status_spinner);
            Assert.True(AndroidHost.ChooseDialogItem(1), AndroidHost.ScreenText());
            // Waits out the screen's input guard after the dialog choice so the quantity submit is
            // not ignored.
            XamarinSession.Pause();
            XamarinSession.Enter(Resource.Id.quantity_edit, "1");
            Assert.Contains("在庫マイナス", AndroidHost.ScreenText());
            // 続行 accepts the minus stock and keeps the line instead of returning to the quantity
            // field.
            XamarinSession.Press("続行");
            Assert.Contains("002", AndroidHost.ScreenText());

            // Counted only now, just before registering, so the wait below sees exactly the one
            // new slip.
            int slips = ZaikoSuiteServer.Data.ArrivalResults.Count;
            XamarinSession.Press("登録");
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == slips + 1, 10000), AndroidHost.ScreenText());
            Assert.Equal("NOTE-A4@B-01-01/01:2, ERASER-01@A-01-01/01:1", Lines(ZaikoSuiteServer.Data.ArrivalResults.Last()));
            // ERASER-01 had no status-01 stock at A-01-01. Stock sums an empty set to 0, so
            // returning 1 leaves -1.
            Assert.Equal(new[] { note - 2, -1m }, new[] { XamarinSession.Stock("NOTE-A4", "B-01-01", "01"), XamarinSession.Stock("ERASER-01", "A-01-01", "01") });
        }

        [Fact]
        public void WarehouseArrivalReceivesTheInterWarehouseShipmentSlipOnce()
        {
            // Single fails the test unless the seeded data holds exactly one shipment result
            // numbered 0000000501.
            var shipment = ZaikoSuiteServer.Data.ShipmentResults.Single(s => s.SlipNo.CodeValue == "0000000501");
            int slips = ZaikoSuiteServer.Data.ArrivalResults.Count;
            // Reads the current WH01 stock for each shipment line, in the shipment's own line
            // order, so before and after arrays line up index by index with shipment.Details.
            decimal[] Stocks() => shipment.Details.Select(d => XamarinSession.Stock(d.Article.ArticleCode.CodeValue, d.Location.Code.CodeValue, d.StockStatus.Code.CodeValue)).ToArray();
            var before = Stocks();

            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("入荷");
            XamarinSession.Open<ArrivalWarehouseActivity>("倉庫間入荷");

            // ない伝票No は断られ、伝票No の入力に留まる
            XamarinSession.Enter(Resource.Id.arrival_slipno_editText, "0000009999");
            // An unknown slip number is refused. Answer presses OK and the screen stays on
            // slip-number entry, so the real number can be typed into the same field.
            XamarinSession.Answer("この伝票は存在しません。");
            XamarinSession.Enter(Resource.Id.arrival_slipno_editText, "0000000501");
            Assert.Contains("0000000501", AndroidHost.ScreenText());
            Assert.Contains("第二倉庫", AndroidHost.ScreenText());
            // In this screen F4 registers the arrival; the server count is then polled.
            AndroidHost.PressKey(Keycode.F4);
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == slips + 1, 10000), AndroidHost.ScreenText());

            var slip = ZaikoSuiteServer.Data.ArrivalResults.Last();
            // Every arrival line lands in WH01, so the Stock reads filtered to WH01 see the
            // receipt.
            Assert.All(slip.Details, d => Assert.Equal("WH01", d.Location.Warehouse.Code.CodeValue));
            // The arrival mirrors the shipment line for line: same article, location code, status
            // and quantity in DetailNo order.
            Assert.Equal(Lines(shipment), Lines(slip));
            var received = Stocks();
            // Each stock must rise by its shipped quantity. With before = {10, 3} and quantities
            // {5, 2}, received must be {15, 5}.
            Assert.Equal(before.Zip(shipment.Details, (q, d) => q + d.Quantity.Value), received);

            // 入荷済みの伝票No をもう一度入れると断られ、在庫は動かない
            XamarinSession.Enter(Resource.Id.arrival_slipno_editText, "0000000501");
            // A slip already received is refused with the same message as an unknown number. No
            // second slip is created and stock stays at received.
            XamarinSession.Answer("この伝票は存在しません。");
            Assert.Equal(slips + 1, ZaikoSuiteServer.Data.ArrivalResults.Count);
            Assert.Equal(received, Stocks());
        }
        [Fact]
        public void InspectingAShipmentToTheConcurrentWarehouseCompletesWithItsArrival()
        {
            // 本社倉庫は第二倉庫へ同時に入荷を計上する。見本の出荷指示を第二倉庫への倉庫間移動(入庫指示)にして置く
            var warehouses = ZaikoSuiteServer.Data.Warehouses;
            // Setting WH02 as WH01's ConcurrentRegisterWarehouse is what makes completing the
            // inspection offer the matching warehouse arrival.
            var target = warehouses.First(w => w.Code.CodeValue == "WH02");
            warehouses.First(w => w.Code.CodeValue == "WH01").ConcurrentRegisterWarehouse = target;
            // A clone is used, with a fresh slip number on the header and every detail. The seeded
            // 0000000201 indication stays as it was, and the Single lookup by IndicationSlipNo
            // below finds only this copy.
            var indication = (ShipmentIndicationSlip)ZaikoSuiteServer.Data.ShipmentIndications.First(s => s.SlipNo.CodeValue == "0000000201").Clone();
            indication.SlipNo = ZaikoSuiteServer.Data.NewSlipNo();
            indication.Details.ForEach(d => d.SlipNo = indication.SlipNo);
            // Logi with a TargetWarehouse turns the copy into an inter-warehouse move to WH02; the
            // result is later checked as WarehouseTransfer.
            indication.SlipType = ShipmentIndicationSlipType.Logi;
            indication.TargetWarehouse = target;
            ZaikoSuiteServer.Data.ShipmentIndications.Add(indication);
            int arrivals = ZaikoSuiteServer.Data.ArrivalResults.Count;

            XamarinSession.Begin(ApplicationEditionType.Enterprise);
            // Made after Begin, which itself assigns SystemSettings through a UIHelper during
            // login.
            new UIHelper().SystemSettings.ShipmentReservationEnabled = false;
            XamarinSession.Open<SubMenuActivity>("出荷");
            XamarinSession.Open<ShipmentInspectionHeaderActivity>("出荷検品");
            XamarinSession.Enter(Resource.Id.TargetSlipNoEdit, indication.SlipNo.CodeValue);
            XamarinSession.Open<ShipmentInspectionActivity>("決定");
            // The barcodes resolve to NOTE-A4 and ERASER-01, as the arrival check below shows.
            // Each pass fills every field in screen order, with empty lots and an empty stock
            // status.
            foreach (var (barcode, location, quantity) in new[] { ("4901234567900", "A-01-02", "5"), ("4901234567917", "B-01-01", "3") })
            {
                XamarinSession.Enter(Resource.Id.ArticleEdit, barcode);
                XamarinSession.Enter(Resource.Id.Lot1Edit, "");
                XamarinSession.Enter(Resource.Id.Lot2Edit, "");
                XamarinSession.Enter(Resource.Id.LocationEdit, location);
                XamarinSession.Enter(Resource.Id.StockStatusEdit, "");
                XamarinSession.Enter(Resource.Id.QuantityEdit, quantity);
            }

            // 検品完了のお知らせは対応する倉庫間入荷も登録すると告げ、OK で第二倉庫の入荷実績を登録する
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MessageNoticeActivity), AndroidHost.ScreenText());
            Assert.Contains("対応する倉庫間入荷伝票も", AndroidHost.ScreenText());
            // While the notice is open, nothing has been registered for the arrival yet; only the
            // Yes answer triggers it.
            Assert.Equal(arrivals, ZaikoSuiteServer.Data.ArrivalResults.Count);
            XamarinSession.Tap(Resource.Id.AnswerYesImageView);
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == arrivals + 1, 10000), AndroidHost.ScreenText());

            var shipment = ZaikoSuiteServer.Data.ShipmentResults.Single(r => r.IndicationSlipNo.CodeValue == indication.SlipNo.CodeValue);
            Assert.Equal(ShipmentResultSlipType.WarehouseTransfer, shipment.SlipType);
            var arrival = ZaikoSuiteServer.Data.ArrivalResults.Last();
            Assert.Equal(new[] { "NOTE-A4:5", "ERASER-01:3" }, arrival.Details.Select(d => d.Article.ArticleCode.CodeValue + ":" + d.Quantity.Value.ToString("0")));
            // Unlike the WH01 receipt test, these lines must be in the target warehouse WH02.
            Assert.All(arrival.Details, d => Assert.Equal("WH02", d.Warehouse.Code.CodeValue));
        }
    }
}
