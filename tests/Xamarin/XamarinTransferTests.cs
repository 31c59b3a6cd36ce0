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
using Xunit;
using static ZaikoSuite.Tests.Xamarin.XamarinInput;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [Collection("Server")]
    public class XamarinTransferTests : IDisposable
    {
        public void Dispose() => AndroidHost.Reset();

        /// <summary>倉庫 WH01 のロケーションにある品目の現品数</summary>
        internal static decimal Quantity(string articleCode, string location) =>
            ZaikoSuiteServer.Data.Stocks.Where(s => s.Article.ArticleCode.CodeValue == articleCode
                && s.Location.Warehouse.Code.CodeValue == "WH01" && s.Location.Code.CodeValue == location).Sum(s => s.ExistingQuantity.Value);

        [Fact]
        public void LocationMoveRegistersTwoLinesOneSourcePickedFromStockDetail()
        {
            decimal penFrom = Quantity("PEN-001", "A-01-01"), penTo = Quantity("PEN-001", "A-01-02");
            decimal noteFrom = Quantity("NOTE-A4", "A-01-02"), noteTo = Quantity("NOTE-A4", "B-01-01");
            int slips = ZaikoSuiteServer.Data.Transfers.Count;

            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("振替");
            XamarinSession.Open<LocationMoveActivity>("移動");

            // 1行目: 品目、ロットはスキップ、移動元・移動先・数量を打つ
            Enter(Resource.Id.ArticleEdit, "PEN-001");
            Key(Keycode.F4);
            Key(Keycode.F4);
            Enter(Resource.Id.LocationEdit, "A-01-01");
            Enter(Resource.Id.DestLocationEdit, "A-01-02");
            Enter(Resource.Id.QuantityEdit, "5");
            Assert.Contains("001", AndroidHost.ScreenText());

            // 2行目: 移動元は在庫参照（詳細）から選んで転記する
            Enter(Resource.Id.ArticleEdit, "NOTE-A4");
            XamarinSession.Open<StockDetailActivity>("在庫");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains("A-01-02"), 10000), AndroidHost.ScreenText());
            Key(Keycode.F4);
            Assert.IsType<LocationMoveActivity>(AndroidHost.CurrentActivity);
            Enter(Resource.Id.DestLocationEdit, "B-01-01");
            Enter(Resource.Id.QuantityEdit, "3");
            Assert.Contains("002", AndroidHost.ScreenText());

            Press("登録");
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.Transfers.Count == slips + 1, 10000), AndroidHost.ScreenText());
            var details = ZaikoSuiteServer.Data.Transfers.Last().Details.Cast<TransferSlipDetail>().ToList();
            Assert.Equal(new[] { "PEN-001>A-01-02:5", "NOTE-A4>B-01-01:3" },
                details.Select(d => d.Article.ArticleCode.CodeValue + ">" + d.ChangedLocation.Code.CodeValue + ":" + d.Quantity.Value.ToString("0")));
            Assert.Equal(new[] { penFrom - 5, penTo + 5, noteFrom - 3, noteTo + 3 },
                new[] { Quantity("PEN-001", "A-01-01"), Quantity("PEN-001", "A-01-02"), Quantity("NOTE-A4", "A-01-02"), Quantity("NOTE-A4", "B-01-01") });
        }
    }
}
