// MAUI アプリの出荷の仕事（倉庫間出荷・出荷返品・引当・出荷検品・出荷実績）を、ライセンス確認の後ろから
// 利用者と同じ操作（入力欄に打つ、ボタンを押す、ポップアップに答える）で確かめ、サーバーの代役に残ったものを見る。
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using MelleLix.ZaikoSuite.Server;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    [Collection("AndroidHost")]
    public class MauiShipmentTests : IClassFixture<MauiAppFixture>
    {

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
        }

        /// <summary>続けての操作を受けるよう間を置いてから、部品を押す。</summary>
        private static void Push(Page page, string name)
        {
            MauiHost.RunFor(600);
            MauiSession.Press(page, name);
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
    }
}
