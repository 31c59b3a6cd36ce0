// MAUI アプリの棚卸（InventoryPage）を、ライセンス確認の後ろから利用者と同じ操作で確かめ、サーバーの代役の棚卸伝票を見る。
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Inventory;
using MelleLix.ZaikoSuite.Server;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    /// <summary>
    /// FromSeed restores server data before each test, and the AndroidHost collection keeps these
    /// UI tests from running at the same time.
    /// </summary>
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiInventoryTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>
        /// Looks through every inventory slip for the one WH01 detail with this barcode and
        /// location; Single fails if there is none or more than one.
        /// </summary>
        private static InventorySlipDetail Counted(string barcode, string location)
            => ZaikoSuiteServer.Data.Inventories.SelectMany(s => s.Details).OfType<InventorySlipDetail>()
                .Single(d => d.Article.Barcode.CodeValue == barcode && d.Location.LocationCode.CodeValue == location && d.Warehouse.WarehouseCode.CodeValue == "WH01");

        /// <summary>
        /// 棚卸: ロケーション・品目・ロット・在庫状態・数量を入れて実棚数を登録する。論理数と合わない数は確かめてから登録し、
        /// 棚卸の対象外にした在庫は断られる。サーバーの棚卸伝票の明細に実棚数が入る。
        /// </summary>
        [Fact]
        public void Inventory_CountedQuantitiesRegistered_MismatchConfirmed_ExcludedRefused()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01");
            var page = (InventoryPage)MauiSession.Open(menu, "棚卸");

            // 次のロケーションへは「戻る」でロケーション入力に戻る
            void Location(string location)
            {
                // After a count the location field is hidden, and Back brings it back.
                if (!MauiHost.Control<Entry>(page, "LocationEntry").IsVisible) MauiSession.Press(page, "BackButton");
                MauiSession.Type(page, "LocationEntry", location);
            }
            void Count(string location, string article, string quantity)
            {
                Location(location);
                MauiSession.Type(page, "ArticleEntry", article);
                // Both lots are left empty, and Skip passes the stock-status step without changing
                // it.
                MauiSession.Type(page, "Lot1Entry", "");
                MauiSession.Type(page, "Lot2Entry", "");
                MauiSession.Press(page, "SkipButton");
                MauiSession.Type(page, "QuantityEntry", quantity);
            }

            // 論理数 100 に対して 98: 合わない旨を確かめて登録する
            Count("A-01-01", "4901234567894", "98");
            // Answer presses "はい" and returns the dialog text; a count of 98 against the logical
            // 100 needs this confirmation before it registers.
            Assert.Contains("合計数が論理(現品)数と一致していません。", MauiSession.Answer("はい"));
            // Waits for the server data to change; on timeout the screen text is shown in the
            // failure message.
            Assert.True(MauiHost.RunUntil(() => Counted("4901234567894", "A-01-01").InventoryHTQuantity == 98), ScreenText.Dump(page));

            // 論理数どおりの 50 はそのまま登録される
            Count("A-01-02", "4901234567900", "50");
            Assert.True(MauiHost.RunUntil(() => Counted("4901234567900", "A-01-02").InventoryHTQuantity == 50), ScreenText.Dump(page));

            // 棚卸の対象外にした在庫は数えられない
            Count("B-01-01", "4901234567917", "5");
            // The first prompt is accepted, and the refusal naming the exclusion is then dismissed
            // with OK.
            MauiSession.Answer("はい");
            Assert.Contains("棚卸対象外", MauiSession.Answer("OK"));
            // The excluded stock's counted quantity stays null.
            Assert.True(Counted("4901234567917", "B-01-01").InventoryHTQuantityisNull);
        }
    }
}
