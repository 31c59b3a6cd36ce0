// MAUI アプリの振替・棚卸の仕事が拠る決まり（移動元と移動先の照合、在庫マイナスの確認、作業中の棚卸と品目の入力）を、ライセンス確認の後ろから
// 利用者と同じ操作で確かめる。断られた入力のあとに正しい入力が通って登録されるところまで見る。
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Inventory;
using MelleLix.ZaikoSuite.Maui.Views.Menu;
using MelleLix.ZaikoSuite.Maui.Views.Transfer;
using MelleLix.ZaikoSuite.Server;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    /// <summary>
    /// These tests read and change the shared server data, so they compare counts taken at the
    /// start instead of fixed totals.
    /// </summary>
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiTransferRuleTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>代役サーバーが入力途中として持つ振替の明細の数。</summary>
        private static int StagedLines()
            => ZaikoSuiteServer.Data.StagedSlips.Values.OfType<TransferSlip>().Sum(s => s.Details.Count);

        /// <summary>
        /// 移動の明細の決まり: 移動先に移動元と同じロケーションを入れると断られて移動元の入力へ戻り、
        /// 移動元の在庫を超える数量は在庫マイナスの確認に止まって［戻る］で数量の入れ直しになる。それまで何も登録されず、
        /// 入れ直した数量の1行が登録されて在庫が移る。
        /// </summary>
        [Fact]
        public void LocationMove_RefusesSameLocation_StockMinusBackReentersQuantity()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01");
            // Slip and staged-line counts are taken first, so the test can see that nothing is
            // added while refused and exactly one of each is added later.
            int slips = ZaikoSuiteServer.Data.Transfers.Count, staged = StagedLines();
            // Stock at the source and destination before the move; the final check expects each to
            // shift by exactly the registered quantity.
            decimal pen = MauiTransferTests.StockOf("4901234567894", "A-01-01"), dest = MauiTransferTests.StockOf("4901234567894", "A-01-02");
            var page = (LocationMovePage)MauiSession.Open(menu, "振替", "移動");

            MauiSession.Type(page, "ArticleEntry", "4901234567894");
            // Empty lot entries confirm the line without a lot.
            MauiSession.Type(page, "Lot1Entry", "");
            MauiSession.Type(page, "Lot2Entry", "");
            MauiSession.Type(page, "LocationEntry", "A-01-01");
            // The same location as source and destination is refused right after the destination
            // is confirmed.
            MauiSession.Type(page, "DestLocationEntry", "A-01-01");
            Assert.Equal("移動元と移動先のロケーションが同じです。", MauiSession.Answer("OK"));
            // After the refusal the page returns to source input and hides destination input.
            Assert.True(MauiHost.RunUntil(() => MauiSession.IsShown(page, "LocationEntry") && !MauiSession.IsShown(page, "DestLocationEntry")), ScreenText.Dump(page));

            MauiSession.Type(page, "LocationEntry", "A-01-01");
            MauiSession.Type(page, "DestLocationEntry", "A-01-02");
            // pen + 1 exceeds the source stock by exactly one, for example 11 when A-01-01 holds
            // 10.
            MauiSession.Type(page, "QuantityEntry", (pen + 1).ToString());
            Assert.True(MauiHost.RunUntil(() => MauiHost.Control<Label>(page, "StockMinusLabel").IsVisible), ScreenText.Dump(page));
            MauiSession.Press(page, "BackButton");     // 確認から数量へ戻る
            // After BackButton the quantity input is shown again and the warning is gone.
            Assert.True(MauiHost.RunUntil(() => MauiSession.IsShown(page, "QuantityEntry") && !MauiHost.Control<Label>(page, "StockMinusLabel").IsVisible), ScreenText.Dump(page));
            // Neither a slip nor a staged line exists yet; both counts must be unchanged.
            Assert.Equal((slips, staged), (ZaikoSuiteServer.Data.Transfers.Count, StagedLines()));

            MauiSession.Type(page, "QuantityEntry", "6");
            // Confirming the quantity stages the line on the server before any registration.
            Assert.True(MauiHost.RunUntil(() => StagedLines() == staged + 1), ScreenText.Dump(page));
            // The host runs for 2 s so the page finishes moving on after staging before Skip is
            // pressed.
            MauiHost.RunFor(2000);
            MauiSession.Press(page, "SkipButton");     // 品目入力で［登録］
            // Registration creates exactly one slip; the dump shows whatever page is current if it
            // does not.
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.Transfers.Count == slips + 1), ScreenText.Dump(MauiHost.CurrentPage));

            // Assert.Single fails if the slip holds anything other than the one re-entered line.
            var line = Assert.Single(ZaikoSuiteServer.Data.Transfers.Last().Details.Cast<TransferSlipDetail>());
            Assert.Equal(("A-01-01", "A-01-02", 6m), (line.Location.LocationCode.CodeValue, line.ChangedLocation.LocationCode.CodeValue, (decimal)line.Quantity));
            // Stock moves by 6, so if A-01-01 held 10 and A-01-02 held 4 they now hold 4 and 10.
            Assert.Equal((pen - 6, dest + 6), (MauiTransferTests.StockOf("4901234567894", "A-01-01"), MauiTransferTests.StockOf("4901234567894", "A-01-02")));
        }

        /// <summary>
        /// 在庫状態変更の在庫マイナスの確認: 在庫を超える数量（B-01-01 の消しゴム 999）は在庫マイナスの確認に止まり、［戻る］で数量の入れ直しになる。
        /// それまで何も登録されず、入れ直した数量の1行が 不良品 への変更として登録される。
        /// </summary>
        [Fact]
        public void StockStatusChange_StockMinusBackReentersQuantity()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01");
            // The same before-counts as the move test serve to detect accidental registration.
            int slips = ZaikoSuiteServer.Data.Transfers.Count, staged = StagedLines();
            var page = (StockStatusChangePage)MauiSession.Open(menu, "振替", "在庫状態変更");

            MauiSession.Type(page, "ArticleEntry", "4901234567917");
            MauiSession.Type(page, "Lot1Entry", "");
            MauiSession.Type(page, "Lot2Entry", "");
            MauiSession.Type(page, "LocationEntry", "B-01-01");
            MauiSession.Press(page, "DestStockStatusChangeImageButton");
            // The destination status is chosen by the name 不良品, which the final assertion expects
            // to be stored as code "01".
            MauiSession.Answer("不良品");
            // The quantity input appears only after the status has been chosen.
            Assert.True(MauiHost.RunUntil(() => MauiHost.Control<Entry>(page, "QuantityEntry").IsVisible), ScreenText.Dump(page));
            // 999 is taken to exceed the eraser's stock at B-01-01, so the stock-minus warning
            // appears.
            MauiSession.Type(page, "QuantityEntry", "999");
            Assert.True(MauiHost.RunUntil(() => MauiHost.Control<Label>(page, "StockMinusLabel").IsVisible), ScreenText.Dump(page));
            MauiSession.Press(page, "BackButton");     // 確認から数量へ戻る
            Assert.True(MauiHost.RunUntil(() => MauiSession.IsShown(page, "QuantityEntry") && !MauiHost.Control<Label>(page, "StockMinusLabel").IsVisible), ScreenText.Dump(page));
            // The warning and the Back press leave both the slip count and the staged lines
            // unchanged.
            Assert.Equal((slips, staged), (ZaikoSuiteServer.Data.Transfers.Count, StagedLines()));

            MauiSession.Type(page, "QuantityEntry", "3");
            Assert.True(MauiHost.RunUntil(() => StagedLines() == staged + 1), ScreenText.Dump(page));
            MauiHost.RunFor(2000);
            MauiSession.Press(page, "SkipButton");     // 品目入力で［登録］
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.Transfers.Count == slips + 1), ScreenText.Dump(MauiHost.CurrentPage));
            var line = Assert.Single(ZaikoSuiteServer.Data.Transfers.Last().Details.Cast<TransferSlipDetail>());
            // The line keeps the article and source location, and carries code "01" and the
            // re-entered quantity of 3.
            Assert.Equal(("4901234567917", "B-01-01", "01", 3m), (line.Article.Barcode.CodeValue, line.Location.LocationCode.CodeValue, line.ChangedStockStatus.StockStatusCode.CodeValue, (decimal)line.Quantity));
        }

        /// <summary>
        /// 棚卸の入力の決まり: 作業中の棚卸のない倉庫（第二倉庫）では棚卸の画面が知らせて閉じ、メニューへ戻る。
        /// 作業中の棚卸のある倉庫では、品目を空で確定すると断られて数えた数は何も入らず、入れ直した品目の実棚数が入る。
        /// </summary>
        [Fact]
        public void Inventory_RefusesWarehouseWithoutCountAndEmptyArticle()
        {
            // WH02 has no inventory in progress, so opening 棚卸 shows a notice instead of the input
            // page.
            var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH02");
            MauiSession.Open(menu, "棚卸");
            Assert.Equal("対象データなし。作業中の棚卸がありません。", MauiSession.Answer("OK"));
            // The notice closes the page and returns to the same menu instance.
            Assert.Same(menu, MauiSession.WaitFor<MenuPage>());

            // These barcodes already have a handheld count before the test, which is the baseline
            // for the final sequence check.
            var counted = ZaikoSuiteServer.Data.Inventories.SelectMany(s => s.Details).OfType<InventorySlipDetail>()
                .Where(d => !d.InventoryHTQuantityisNull).Select(d => d.Article.Barcode.CodeValue).ToList();
            // WH01 has an inventory in progress, so this Open yields an InventoryPage for a fresh
            // session.
            var page = (InventoryPage)MauiSession.Open(MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01"), "棚卸");
            MauiSession.Type(page, "LocationEntry", "A-01-02");
            // An empty article is refused with a message, and the page stays on article input.
            MauiSession.Type(page, "ArticleEntry", "");
            Assert.Equal("品目を入力してください", MauiSession.Answer("OK"));
            MauiSession.Type(page, "ArticleEntry", "4901234567900");
            MauiSession.Type(page, "Lot1Entry", "");
            MauiSession.Type(page, "Lot2Entry", "");
            // Skip moves past the remaining inputs so the quantity can be typed.
            MauiSession.Press(page, "SkipButton");
            MauiSession.Type(page, "QuantityEntry", "50");
            // Single throws unless exactly one detail exists for this article, location and
            // warehouse.
            var note = ZaikoSuiteServer.Data.Inventories.SelectMany(s => s.Details).OfType<InventorySlipDetail>()
                .Single(d => d.Article.Barcode.CodeValue == "4901234567900" && d.Location.LocationCode.CodeValue == "A-01-02" && d.Warehouse.WarehouseCode.CodeValue == "WH01");
            // The count is written to the server detail asynchronously, so the test polls until it
            // reads 50.
            Assert.True(MauiHost.RunUntil(() => note.InventoryHTQuantity == 50), ScreenText.Dump(page));
            // The sequence must equal the baseline plus this barcode, in order. So the refused
            // empty entry counted nothing, and no other detail gained a count.
            Assert.Equal(counted.Append("4901234567900"), ZaikoSuiteServer.Data.Inventories.SelectMany(s => s.Details).OfType<InventorySlipDetail>()
                .Where(d => !d.InventoryHTQuantityisNull).Select(d => d.Article.Barcode.CodeValue));
        }
    }
}
