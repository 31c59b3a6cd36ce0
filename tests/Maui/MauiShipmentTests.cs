// MAUI アプリの出荷の仕事（倉庫間出荷・出荷返品・引当・出荷検品・出荷実績）を、ライセンス確認の後ろから
// 利用者と同じ操作（入力欄に打つ、ボタンを押す、ポップアップに答える）で確かめ、サーバーの代役に残ったものを見る。
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Menu;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using MelleLix.ZaikoSuite.Server;
using Xunit;
using Xunit.Abstractions;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiShipmentTests : IClassFixture<MauiAppFixture>
    {
        private static ITestOutputHelper log;
        public MauiShipmentTests(ITestOutputHelper output) { log = output; }

        /// <summary>倉庫・品目コード・ロケーション・在庫状態・ロットの在庫数（サーバーの代役の）。</summary>
        private static decimal Stock(string warehouse, string article, string location, string status = "00", string lot = "")
            => ZaikoSuiteServer.Data.Stocks.Where(s => s.Location?.Warehouse?.Code?.CodeValue == warehouse && s.Article?.ArticleCode?.CodeValue == article
                && s.Location?.Code?.CodeValue == location && s.Status?.Code?.CodeValue == status && (s.Lot ?? "") == lot)
                .Sum(s => s.ExistingQuantity.Value);

        /// <summary>続けての入力を受けるよう間を置いてから、入力欄に打って確定する。</summary>
        private static void Enter(Page page, string name, string text)
        {
            MauiHost.RunFor(600);
            MauiSession.Type(page, name, text);
            log?.WriteLine("== " + name + " " + text + "\n" + ScreenText.Dump(MauiHost.CurrentPage));
        }

        /// <summary>続けての操作を受けるよう間を置いてから、部品を押す。</summary>
        private static void Push(Page page, string name)
        {
            MauiHost.RunFor(600);
            MauiSession.Press(page, name);
            log?.WriteLine("== " + name + "\n" + ScreenText.Dump(MauiHost.CurrentPage));
        }

        /// <summary>
        /// 倉庫間出荷: 出荷先に第二倉庫を選んで決定し、品目・ロット・ロケーション・数量を二行打って登録すると、
        /// 第二倉庫あての倉庫間出荷の実績が二行で登録され、本社倉庫の在庫がその数だけ減る。
        /// </summary>
        [Fact]
        public void ShipmentWarehouse_TwoLinesToSecondWarehouse_RegistersTransferShipment()
        {
            decimal pen = Stock("WH01", "PEN-001", "A-01-01"), note = Stock("WH01", "NOTE-A4", "A-01-02");
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            var menu = MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01");
            var header = MauiSession.Open(menu, "出荷", "倉庫間出荷");
            Assert.IsType<ShipmentWarehouseHeaderPage>(header);
            MauiSession.Answer("第二倉庫");
            Push(header, "FixButton");
            var page = MauiSession.WaitFor<ShipmentWarehousePage>();
            Enter(page, "ArticleEntry", "4900000000000"); // 登録のない品目は知らせて、品目の入力に戻る
            Assert.Equal("この品目は登録されていません。", MauiSession.Answer("OK"));

            foreach (var (barcode, location, quantity) in new[] { ("4901234567894", "A-01-01", "7"), ("4901234567900", "A-01-02", "3") })
            {
                Enter(page, "ArticleEntry", barcode);
                Enter(page, "Lot1Entry", "");
                Enter(page, "Lot2Entry", "");
                Enter(page, "LocationEntry", location);
                Enter(page, "QuantityEntry", quantity);
            }
            Assert.Equal("2行", MauiHost.Control<Label>(page, "CounterLabel").Text);
            Push(page, "SkipButton"); // 品目入力で［登録］
            Assert.IsType<ShipmentWarehouseHeaderPage>(MauiHost.CurrentPage);

            var slip = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(before));
            Assert.Equal(ShipmentResultSlipType.WarehouseTransfer, slip.SlipType);
            Assert.Equal("WH02", slip.TargetWarehouse.Code.CodeValue);
            Assert.Equal(new[] { ("PEN-001", "A-01-01", 7m), ("NOTE-A4", "A-01-02", 3m) },
                slip.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.Location.Code.CodeValue, d.Quantity.Value)));
            Assert.Equal(pen - 7, Stock("WH01", "PEN-001", "A-01-01"));
            Assert.Equal(note - 3, Stock("WH01", "NOTE-A4", "A-01-02"));
        }
    
        /// <summary>
        /// 出荷返品: 品目・ロット・ロケーションを打ち、在庫状態は一行目を既定（良品）のまま飛ばし、二行目を選択で不良品にして、
        /// 数量を打って登録すると、返品の出荷実績が二行で登録され、その在庫状態の在庫が数だけ増える。
        /// </summary>
        [Fact]
        public void ShipmentReturn_TwoLinesWithStockStatus_RegistersReturnAndAddsStock()
        {
            decimal eraser = Stock("WH01", "ERASER-01", "B-01-01"), pen = Stock("WH01", "PEN-001", "B-01-01", "01");
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            var menu = MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01");
            var page = MauiSession.Open(menu, "出荷", "出荷返品");
            Assert.IsType<ShipmentReturnPage>(page);

            foreach (var (barcode, status, quantity) in new[] { ("4901234567917", null, "2"), ("4901234567894", "不良品", "5") })
            {
                Enter(page, "ArticleEntry", barcode);
                Enter(page, "Lot1Entry", "");
                Enter(page, "Lot2Entry", "");
                Enter(page, "LocationEntry", "B-01-01");
                if (status == null) Push(page, "SkipButton");
                else
                {
                    Push(page, "StockStatusChangeButton");
                    MauiSession.Answer(status);
                }
                Enter(page, "QuantityEntry", quantity);
            }
            Assert.Equal("2行", MauiHost.Control<Label>(page, "CounterLabel").Text);
            Push(page, "SkipButton"); // 品目入力で［登録］
            MauiSession.WaitFor<SubMenuPage>();

            var slip = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(before));
            Assert.Equal(ShipmentResultSlipType.Return, slip.SlipType);
            Assert.Equal(new[] { ("ERASER-01", "00", 2m), ("PEN-001", "01", 5m) },
                slip.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.StockStatus.Code.CodeValue, d.Quantity.Value)));
            Assert.Equal(eraser + 2, Stock("WH01", "ERASER-01", "B-01-01"));
            Assert.Equal(pen + 5, Stock("WH01", "PEN-001", "B-01-01", "01"));
        }
    
        /// <summary>
        /// 引当（出荷検品・引当モード）: 引当No.で伝票を開き、未検品一覧から二行目（NOTE-A4）へ飛んで、ロケーション・品目・在庫状態・数量で
        /// ピッキングし、次の明細（PEN-001）のロケーションで［戻る］を押してピッキングを止める。二行目だけが済みで、その数の出荷実績が登録され、
        /// 在庫が減り、伝票はほかの人がピッキングできるよう放される。
        /// </summary>
        [Fact]
        public void ShipmentReservation_JumpFromUndoneListPickOneDetailThenStop()
        {
            var reservation = ZaikoSuiteServer.Data.ShipmentReservations.Single(s => s.SlipNo.CodeValue == "0000000301");
            decimal note = Stock("WH01", "NOTE-A4", "A-01-02");
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            var menu = MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01");
            var header = MauiSession.Open(menu, "出荷", "出荷検品");
            Assert.IsType<ShipmentInspectionHeaderPage>(header);
            Enter(header, "TargetSlipNoEntry", "0000000301");
            Push(header, "ConfirmButton");
            var page = MauiSession.WaitFor<ShipmentReservationInspectionPage>();
            Assert.Equal("000/002", MauiHost.Control<Label>(page, "CounterLabel").Text);

            MauiHost.RunFor(600);
            MauiHost.Tap(MauiHost.Control<Image>(page, "InputListImage"));
            var list = MauiSession.WaitFor<ShipmentInspectionUndoneListPage>();
            MauiHost.TapItem(MauiHost.Control<CollectionView>(list, "DetailCollectionView"), 1);
            Push(list, "FixButton");
            MauiSession.WaitFor<ShipmentReservationInspectionPage>();
            Assert.Equal("NOTE-A4", MauiHost.Control<Label>(page, "ArticleCodeLabel").Text);

            Enter(page, "InputEntry", "A-01-02");
            Enter(page, "InputEntry", "4901234567900");
            Push(page, "SkipButton"); // 在庫状態はそのまま
            Enter(page, "InputEntry", "4");
            Assert.Equal("PEN-001", MauiHost.Control<Label>(page, "ArticleCodeLabel").Text);
            Push(page, "BackButton"); // ピッキングをやめる
            MauiSession.WaitFor<ShipmentInspectionHeaderPage>();

            Assert.Equal(new[] { false, true }, reservation.Details.OrderBy(d => d.DetailNo).Select(d => d.IsDone));
            Assert.Null(reservation.Inspection1StartAccount);
            var result = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(before));
            Assert.Equal(new[] { ("NOTE-A4", 4m) }, result.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.Quantity.Value)));
            Assert.Equal(note - 4, Stock("WH01", "NOTE-A4", "A-01-02"));
        }
    
        /// <summary>
        /// 出荷検品（引当なし）: 出荷指示No.で伝票を開き、一行目（NOTE-A4 ×5）を品目・ロット・ロケーション・在庫状態・数量で全数検品し、
        /// 二行目（ERASER-01 ×3）を2だけ検品して［完了］で欠品として検品済にする。指示は二行とも済み（二行目は欠品）、
        /// 出荷実績はその数で二行、在庫はその数だけ減る。
        /// </summary>
        [Fact]
        public void ShipmentInspection_IndicationLinesInspected_ShortageRegistered()
        {
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            settings.ShipmentReservationEnabled = false; // 引当を使わない契約では、指示伝票で検品する
            try
            {
                var indication = ZaikoSuiteServer.Data.ShipmentIndications.Single(s => s.SlipNo.CodeValue == "0000000201");
                decimal note = Stock("WH01", "NOTE-A4", "A-01-02"), eraser = Stock("WH01", "ERASER-01", "B-01-01");
                var menu = MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01");
                var header = MauiSession.Open(menu, "出荷", "出荷検品");
                Assert.IsType<ShipmentInspectionHeaderPage>(header);
                Enter(header, "TargetSlipNoEntry", "0000000201");
                Push(header, "ConfirmButton");
                var page = MauiSession.WaitFor<ShipmentInspectionPage>();

                foreach (var (barcode, location, quantity) in new[] { ("4901234567900", "A-01-02", "5"), ("4901234567917", "B-01-01", "2") })
                {
                    Enter(page, "ArticleEntry", barcode);
                    Enter(page, "Lot1Entry", "");
                    Enter(page, "Lot2Entry", "");
                    Enter(page, "LocationEntry", location);
                    Push(page, "SkipButton"); // 在庫状態はそのまま
                    Enter(page, "QuantityEntry", quantity);
                }
                Assert.Equal("001/002", MauiHost.Control<Label>(page, "CounterLabel").Text);
                Push(page, "StdLocationButton"); // ［完了］: 残り1を欠品にする
                Assert.Contains("残数:1", MauiSession.Answer("はい"));

                var details = indication.Details.OfType<ShipmentIndicationSlipDetail>().OrderBy(d => d.DetailNo).ToList();
                Assert.Equal(new[] { (true, false), (false, true) }, details.Select(d => (d.IsDone, d.IsShortageDone)));
                var result = ZaikoSuiteServer.Data.ShipmentResults.Single(s => s.IndicationSlipNo?.CodeValue == "0000000201");
                Assert.Equal(new[] { ("NOTE-A4", 5m), ("ERASER-01", 2m) }, result.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.Quantity.Value)));
                Assert.Equal(note - 5, Stock("WH01", "NOTE-A4", "A-01-02"));
                Assert.Equal(eraser - 2, Stock("WH01", "ERASER-01", "B-01-01"));
            }
            finally { settings.ShipmentReservationEnabled = true; }
        }

        /// <summary>出荷などの明細画面で一行を入れる（品目、出ればロット、ロケーション、出れば在庫状態、数量）。</summary>
        private static void EnterLine(Page page, string article, string location, string quantity, string lot1 = null)
        {
            MauiSession.Type(page, "ArticleEntry", article);
            if (lot1 != null) MauiSession.Type(page, "Lot1Entry", lot1);
            else if (MauiSession.IsShown(page, "Lot1Entry")) MauiSession.Press(page, "SkipButton");
            if (MauiSession.IsShown(page, "Lot2Entry")) MauiSession.Press(page, "SkipButton");
            MauiSession.Type(page, "LocationEntry", location);
            if (!MauiSession.IsShown(page, "QuantityEntry")) MauiSession.Press(page, "SkipButton");
            MauiSession.Type(page, "QuantityEntry", quantity);
        }

        /// <summary>
        /// 出荷実績: 出荷先と納品先を入れて明細を2行、在庫を超える数量は在庫マイナスの確認で戻って直し、登録する。
        /// 数量カウントアップの設定では ShipmentResultPage2 でロケーションごとに品目を読み、検証の後に伝票ごと登録される。
        /// </summary>
        [Fact]
        public void ShipmentResult_HeaderStockCheckLines_Registered()
        {
            var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "出荷", "出荷実績");
            MauiSession.Type(header, "CustomerEntry", "C001");
            MauiSession.Type(header, "ReceiverEntry", "R003");
            MauiSession.Press(header, "FixButton");
            var page = MauiSession.WaitFor<ShipmentResultPage>();
            EnterLine(page, "4901234567894", "A-01-02", "30", "L2501");
            Assert.True(MauiHost.Control<Label>(page, "StockMinusLabel").IsVisible);   // 在庫 24
            MauiSession.Press(page, "BackButton");
            MauiSession.Type(page, "QuantityEntry", "20");
            EnterLine(page, "4901234567900", "A-01-02", "10");
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            MauiSession.Press(page, "SkipButton");       // 登録
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.ShipmentResults.Count == before + 1), ScreenText.Dump(MauiHost.CurrentPage));
            var slip = ZaikoSuiteServer.Data.ShipmentResults.Last();
            Assert.Equal((MelleLix.ZaikoSuite.DataModel.Slip.ShipmentResultSlipType.Pick, "C001", "R003"), (slip.SlipType, slip.Customer.Code.CodeValue, slip.Receiver.Code.CodeValue));
            Assert.Equal(new[] { ("4901234567894", "L2501", 20m), ("4901234567900", "", 10m) }, slip.Details.Select(d => (d.Article.Barcode.CodeValue, d.Lot, d.Quantity.Value)));

            var settings = ZaikoSuiteServer.Data.SystemSettings;
            settings.QuantityCountUpShipmentResult = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            try
            {
                header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "出荷", "出荷実績");
                MauiSession.Type(header, "CustomerEntry", "C002");
                MauiSession.Type(header, "ReceiverEntry", "R002");
                MauiSession.Press(header, "FixButton");
                var page2 = MauiSession.WaitFor<ShipmentResultPage2>();
                MauiSession.Type(page2, "LocationEntry", "A-01-02");
                MauiSession.Type(page2, "ArticleEntry", "4901234567900");
                MauiSession.Type(page2, "ArticleEntry", "4901234567900");
                MauiSession.Press(page2, "BackButton");   // ロケーションを替える
                MauiSession.Type(page2, "LocationEntry", "A-01-01");
                MauiSession.Type(page2, "ArticleEntry", "4901234567894");
                before = ZaikoSuiteServer.Data.ShipmentResults.Count;
                MauiSession.Press(page2, "SkipButton");   // 検証して登録
                Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.ShipmentResults.Count == before + 1), ScreenText.Dump(MauiHost.CurrentPage));
                slip = ZaikoSuiteServer.Data.ShipmentResults.Last();
                Assert.Equal("C002", slip.Customer.Code.CodeValue);
                Assert.Equal(new[] { ("4901234567900", "A-01-02", 2m), ("4901234567894", "A-01-01", 1m) }, slip.Details.Select(d => (d.Article.Barcode.CodeValue, d.Location.Code.CodeValue, d.Quantity.Value)));
            }
            finally
            {
                settings.QuantityCountUpShipmentResult = false;
                settings.HT_UseLot1 = settings.HT_UseLot2 = true;
            }
        }
    }
}
