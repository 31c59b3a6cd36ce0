// Xamarin 版アプリ(005)の試験: 入荷返品と倉庫間入荷。ライセンス確認の後ろからメニューを開いて画面を利用者と同じく操作し、
// サーバーの代役に残った入荷実績伝票と在庫を確かめる。
using System.Linq;
using Android.Views;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using Xunit;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [FromSeed]
    [Collection("Server")]
    public class XamarinArrivalReturnAndWarehouseTests : IDisposable
    {
        public void Dispose() => AndroidHost.Reset();

        /// <summary>倉庫・ロケーションの品目の在庫数(ロットなし)</summary>
        private static decimal Stock(string warehouse, string articleCode, string location, string status = "00") =>
            ZaikoSuiteServer.Data.Stocks.Where(s => s.Article.ArticleCode.CodeValue == articleCode && s.Location.Warehouse.Code.CodeValue == warehouse
                && s.Location.Code.CodeValue == location && s.Status.Code.CodeValue == status && (s.Lot ?? "") == "").Sum(s => s.ExistingQuantity.Value);

        private static string Lines(Slip slip) => string.Join(", ", slip.Details.OrderBy(d => d.DetailNo)
            .Select(d => d.Article.ArticleCode.CodeValue + "@" + d.Location.Code.CodeValue + "/" + d.StockStatus.Code.CodeValue + ":" + d.Quantity.Value.ToString("0")));

        /// <summary>品目を読み、ロット1・ロット2は空のまま確定してロケーションを打つ。</summary>
        private static void ArticleAt(string barcode, string location)
        {
            XamarinSession.Enter(Resource.Id.article_edit, barcode);
            XamarinSession.Enter(Resource.Id.lot_no_1_edit, "");
            XamarinSession.Enter(Resource.Id.lot_no_2_edit, "");
            XamarinSession.Enter(Resource.Id.location_edit, location);
        }

        [Fact]
        public void ArrivalReturnWarnsOfMinusStockThenRegistersTwoLines()
        {
            decimal pen = Stock("WH01", "PEN-001", "A-01-01"), note = Stock("WH01", "NOTE-A4", "A-01-02");
            int slips = ZaikoSuiteServer.Data.ArrivalResults.Count;

            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("入荷");
            XamarinSession.Open<ArrivalReturnActivity>("入荷返品");

            // 在庫より多く返すと在庫マイナスの確かめで止まり、戻って打ち直す
            ArticleAt("4901234567894", "A-01-01");
            XamarinSession.Enter(Resource.Id.quantity_edit, (pen + 1).ToString("0"));
            Assert.Contains("在庫マイナス", AndroidHost.ScreenText());
            AndroidHost.PressKey(Keycode.F1);
            XamarinSession.Enter(Resource.Id.quantity_edit, "4");
            ArticleAt("4901234567900", "A-01-02");
            XamarinSession.Enter(Resource.Id.quantity_edit, "6");
            Assert.Contains("002", AndroidHost.ScreenText());

            XamarinSession.Press("登録");
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == slips + 1, 10000), AndroidHost.ScreenText());
            var slip = ZaikoSuiteServer.Data.ArrivalResults.Last();
            Assert.Equal(ArrivalResultSlipType.Return, slip.SlipType);
            Assert.Equal("PEN-001@A-01-01/00:4, NOTE-A4@A-01-02/00:6", Lines(slip));
            Assert.Equal(new[] { pen - 4, note - 6 }, new[] { Stock("WH01", "PEN-001", "A-01-01"), Stock("WH01", "NOTE-A4", "A-01-02") });
        }

        [Fact]
        public void WarehouseArrivalReceivesTheInterWarehouseShipmentSlip()
        {
            var shipment = ZaikoSuiteServer.Data.ShipmentResults.Single(s => s.SlipNo.CodeValue == "0000000501");
            int slips = ZaikoSuiteServer.Data.ArrivalResults.Count;
            var before = shipment.Details.Select(d => Stock("WH01", d.Article.ArticleCode.CodeValue, d.Location.Code.CodeValue, d.StockStatus.Code.CodeValue)).ToArray();

            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("入荷");
            XamarinSession.Open<ArrivalWarehouseActivity>("倉庫間入荷");

            // ない伝票No は断られ、伝票No の入力に留まる
            XamarinSession.Enter(Resource.Id.arrival_slipno_editText, "0000009999");
            XamarinSession.Answer("この伝票は存在しません。");
            XamarinSession.Enter(Resource.Id.arrival_slipno_editText, "0000000501");
            Assert.Contains("0000000501", AndroidHost.ScreenText());
            Assert.Contains("第二倉庫", AndroidHost.ScreenText());
            AndroidHost.PressKey(Keycode.F4);
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == slips + 1, 10000), AndroidHost.ScreenText());

            var slip = ZaikoSuiteServer.Data.ArrivalResults.Last();
            Assert.All(slip.Details, d => Assert.Equal("WH01", d.Location.Warehouse.Code.CodeValue));
            Assert.Equal(Lines(shipment), Lines(slip));
            Assert.Equal(before.Zip(shipment.Details, (q, d) => q + d.Quantity.Value),
                shipment.Details.Select(d => Stock("WH01", d.Article.ArticleCode.CodeValue, d.Location.Code.CodeValue, d.StockStatus.Code.CodeValue)));
        }
    }
}
