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
    }
}
