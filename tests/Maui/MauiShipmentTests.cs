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

        /// <summary>
        /// 出荷検品（INV 版、引当を使わない設定では出荷指示で検品）: ShipmentInspectionPage で1行目を指示数どおり、2行目を不足のまま検品済にする。
        /// 数量カウントアップの設定では ShipmentInspectionPage2 でロケーションごとに品目を読んで数え、不足は強制登録する。
        /// </summary>
        [Fact]
        public void ShipmentInspection_IndicationLinesInspected_ShortageRegistered()
        {
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            settings.ShipmentReservationEnabled = false;
            try
            {
                var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "出荷", "出荷検品");
                MauiSession.Type(header, "TargetSlipNoEntry", "0000000201");
                MauiSession.Press(header, "ConfirmButton");
                var page = MauiSession.WaitFor<ShipmentInspectionPage>();
                EnterLine(page, "4901234567900", "A-01-02", "5");
                EnterLine(page, "4901234567917", "B-01-01", "1");
                MauiSession.Press(page, "StdLocationButton");   // 検品済（不足）
                Assert.Contains("残数:2", MauiSession.Answer("はい"));
                Assert.Equal("全て検品済です", MauiSession.Answer("戻る"));
                var result = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults, r => r.IndicationSlipNo.CodeValue == "0000000201");
                Assert.Equal(ShipmentResultSlipType.ShippingInstruction, result.SlipType);
                Assert.Equal(new[] { ("4901234567900", 5m), ("4901234567917", 1m) }, result.Details.Select(d => (d.Article.Barcode.CodeValue, d.Quantity.Value)));
                Assert.Equal(new[] { (true, false), (false, true) }, Indication("0000000201"));

                settings.QuantityCountUpShipmentInspection = true;
                settings.HT_UseLot1 = settings.HT_UseLot2 = false;
                header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "出荷", "出荷検品");
                MauiSession.Type(header, "TargetSlipNoEntry", "0000000203");
                MauiSession.Press(header, "ConfirmButton");
                var page2 = MauiSession.WaitFor<ShipmentInspectionPage2>();
                MauiSession.Type(page2, "LocationEntry", "A-01-02");
                MauiSession.Type(page2, "ArticleEntry", "4901234567900");
                MauiSession.Type(page2, "ArticleEntry", "4901234567900");
                MauiSession.Press(page2, "SkipButton");          // 強制登録
                Assert.Contains("合計数:2", MauiSession.Answer("はい"));
                MauiSession.Press(page2, "SkipButton");          // 完了
                MauiSession.Type(page2, "LocationEntry", "B-01-01");
                for (int i = 0; i < 3; i++) MauiSession.Type(page2, "ArticleEntry", "4901234567917");
                Assert.Equal("全て検品済です", MauiSession.Answer("戻る"));
                Assert.Equal(new[] { (false, true), (true, false) }, Indication("0000000203"));
            }
            finally
            {
                settings.ShipmentReservationEnabled = true;
                settings.QuantityCountUpShipmentInspection = false;
                settings.HT_UseLot1 = settings.HT_UseLot2 = true;
            }
        }

        private static IEnumerable<(bool, bool)> Indication(string slipNo)
            => ZaikoSuiteServer.Data.ShipmentIndications.Single(i => i.SlipNo.CodeValue == slipNo).Details.Select(d => (d.IsDone, d.IsShortageDone)).ToList();
    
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
        /// 引当（出荷検品、引当を使う設定）: 引当No.で引当伝票を出してピッキングを始め、案内される明細ごとにロケーション・品目・数量を入れると、
        /// 2明細とも済になり出荷の実績が残る。
        /// </summary>
        [Fact]
        public void ReservationPicking_DetailByDetail_Completed()
        {
            var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "出荷", "出荷検品");
            MauiSession.Type(header, "TargetSlipNoEntry", "0000000301");
            MauiSession.Press(header, "ConfirmButton");
            var page = MauiSession.WaitFor<ShipmentReservationInspectionPage>();
            foreach (var (location, article, quantity) in new[] { ("A-01-01", "4901234567894", "6"), ("A-01-02", "4901234567900", "4") })
            {
                MauiSession.Type(page, "InputEntry", location);
                MauiSession.Type(page, "InputEntry", article);
                if (!MauiSession.IsShown(page, "InputEntry")) MauiSession.Press(page, "SkipButton");  // 在庫状態（引当のまま）
                MauiSession.Type(page, "InputEntry", quantity);
            }
            Assert.Equal("全て検品済です", MauiSession.Answer("戻る"));
            var result = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults, r => r.IndicationSlipNo.CodeValue == "0000000301");
            Assert.Equal(new[] { ("4901234567894", 6m), ("4901234567900", 4m) }, result.Details.Select(d => (d.Article.Barcode.CodeValue, d.Quantity.Value)));
            Assert.All(ZaikoSuiteServer.Data.ShipmentReservations.Single(r => r.SlipNo.CodeValue == "0000000301").Details, d => Assert.True(d.IsDone));
        }

        /// <summary>
        /// 出荷検品の始めの決まり: 無い指示No.は知らせて入れ直し、ロットを使わない設定ではロットのある指示を検品させない。
        /// </summary>
        [Fact]
        public void ShipmentInspectionHeader_RefusesUnknownSlipAndLotSlipWithoutLots()
        {
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            settings.ShipmentReservationEnabled = settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            try
            {
                var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "出荷", "出荷検品");
                MauiSession.Type(header, "TargetSlipNoEntry", "0000009999");
                Assert.Equal("該当する出荷指示伝票がありません。", MauiSession.Answer("OK"));
                MauiSession.Type(header, "TargetSlipNoEntry", "0000000202");
                MauiSession.Press(header, "ConfirmButton");
                Assert.Equal("ロットを使用しない設定です。", MauiSession.Answer("OK"));
                Assert.Same(header, MauiHost.CurrentPage);
                Assert.Equal(new[] { (false, false), (false, false) }, Indication("0000000202"));
            }
            finally
            {
                settings.ShipmentReservationEnabled = settings.HT_UseLot1 = settings.HT_UseLot2 = true;
            }
        }
    }
}
