// Xamarin 版アプリ(005)の試験: 棚卸。ライセンス確認の後ろからメニューの棚卸を開いて数え、サーバーの代役の棚卸伝票に残った棚卸数を確かめる。
using System.Linq;
using Android.Views;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Inventory;
using Xunit;
using static ZaikoSuite.Tests.Xamarin.XamarinSession;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [FromSeed]
    [Collection("Server")]
    public class XamarinInventoryTests : IDisposable
    {
        public void Dispose() => AndroidHost.Reset();

        /// <summary>
        /// Looks through the details of every inventory slip for the WH01 line of one article at
        /// one location. Single fails when none or several match. Results are read live from the
        /// server data, so a count shows up right after it is entered.
        /// </summary>
        private static InventorySlipDetail Line(string articleCode, string location) =>
            ZaikoSuiteServer.Data.Inventories.SelectMany(s => s.Details).OfType<InventorySlipDetail>()
                .Single(d => d.Article.ArticleCode.CodeValue == articleCode && d.Location.Code.CodeValue == location && d.Warehouse.Code.CodeValue == "WH01");

        /// <summary>ロケーション・品目を読み、ロット・在庫状態はそのまま、数量を打つ。</summary>
        private static void Count(string location, string barcode, string quantity)
        {
            // Location first, then article, because the screen asks in that order.
            Enter(Resource.Id.LocationEdit, location);
            Enter(Resource.Id.ArticleEdit, barcode);
            // Three F4 presses pass lot 1, lot 2 and stock status unchanged, which leaves the
            // quantity field next.
            Key(Keycode.F4);
            Key(Keycode.F4);
            Key(Keycode.F4);
            Enter(Resource.Id.QuantityEdit, quantity);
        }

        [Fact]
        public void InventoryCountsTwoStocksAndRefusesAnExcludedOne()
        {
            // Precondition: the seeded ERASER-01 stock at B-01-01 is marked as excluded from the
            // inventory.
            var eraser = Line("ERASER-01", "B-01-01");
            Assert.True(eraser.IsExclude);

            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<InventoryActivity>("棚卸");

            Count("A-01-01", "4901234567894", "97");
            Key(Keycode.F1);   // 品目からロケーションへ戻る
            Count("A-01-02", "4901234567900", "48");
            Assert.Contains("002", AndroidHost.ScreenText());
            // Both counts are already stored on their lines in the order entered, without any
            // registration step.
            Assert.Equal(new[] { 97m, 48m }, new[] { Line("PEN-001", "A-01-01"), Line("NOTE-A4", "A-01-02") }.Select(d => d.InventoryHTQuantity.Value));

            // 棚卸の対象外にした在庫は数えられない
            Key(Keycode.F1);
            Count("B-01-01", "4901234567917", "5");
            // The refusal comes after a server lookup, so the text is polled instead of read once.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains("棚卸対象外"), 5000), AndroidHost.ScreenText());
            // The excluded line still has no count, which shows the 5 was not stored.
            Assert.True(Line("ERASER-01", "B-01-01").InventoryHTQuantityisNull);
        }

        [Fact]
        public void InventoryRefusesAnUnknownLocationAndClosesWithoutACountInProgress()
        {
            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<InventoryActivity>("棚卸");
            // An unregistered location is refused. Answer presses OK and focus stays on the
            // location field, as the next line checks.
            Enter(Resource.Id.LocationEdit, "Z-99-99");
            Answer("このロケーションは登録されていません。");
            Assert.Equal(Resource.Id.LocationEdit, Focused.Id);
            // F1 on an empty location leaves the inventory screen.
            Key(Keycode.F1);
            Assert.True(AndroidHost.RunUntil(() => !(AndroidHost.CurrentActivity is InventoryActivity), 5000), AndroidHost.ScreenText());

            // 作業中の棚卸が無ければ、開いた棚卸の画面はそう知らせて閉じる
            ZaikoSuiteServer.Data.Inventories.Clear();
            XamarinSession.Open<InventoryActivity>("棚卸");
            Answer("作業中の棚卸がありません。");
            Assert.True(AndroidHost.RunUntil(() => !(AndroidHost.CurrentActivity is InventoryActivity), 5000), AndroidHost.ScreenText());
        }
    }
}
