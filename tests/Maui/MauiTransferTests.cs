// MAUI アプリの振替（移動・在庫状態変更・移動＆在庫状態変更）を、ライセンス確認の後ろから利用者と同じ操作
// （入力欄に打って確定する、ボタン・行を押す、問いに答える）で確かめ、サーバーの代役が持つ伝票と在庫を見る。
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.Maui.Views.Transfer;
using MelleLix.ZaikoSuite.Server;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiTransferTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>代役サーバーの倉庫 WH01 の、品目・ロケーション・在庫状態の在庫数。</summary>
        internal static decimal StockOf(string barcode, string location, string status = "00")
            => ZaikoSuiteServer.Data.Stocks.Where(s => s.Article.Barcode.CodeValue == barcode && s.Location.LocationCode.CodeValue == location
                && s.Location.Warehouse.WarehouseCode.CodeValue == "WH01" && s.Status.StockStatusCode.CodeValue == status).Sum(s => (decimal)s.ExistingQuantity);

        /// <summary>一覧の行（row 番目）を押して選ぶ。</summary>
        private static void SelectRow(Page list, int row)
        {
            // The pause lets the tapped row become the selection before Delete or Copy is pressed.
            MauiHost.TapItem(MauiHost.Control<CollectionView>(list, "DetailCollectionView"), row);
            MauiHost.RunFor(400);
        }

        /// <summary>
        /// 移動: 3行（品目・ロット・移動元・移動先・数量）を入れ、入力一覧で1行を削除し1行の数量を直して登録する。
        /// 登録されていない移動先は断られる。サーバーには2行の振替伝票ができ、在庫が移る。
        /// </summary>
        [Fact]
        public void LocationMove_LinesDeletedAndModified_Registered()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01");
            int slips = ZaikoSuiteServer.Data.Transfers.Count;
            // Only the source stocks are recorded, since the assertions check only that stock
            // leaves them.
            decimal pen = StockOf("4901234567894", "A-01-01"), eraser = StockOf("4901234567917", "B-01-01");
            var page = (LocationMovePage)MauiSession.Open(menu, "振替", "移動");

            // The helper enters one line in field order. The first line is typed by hand because
            // it exercises the rejected destination.
            void Line(string article, string from, string to, string quantity)
            {
                MauiSession.Type(page, "ArticleEntry", article);
                MauiSession.Type(page, "Lot1Entry", "");
                MauiSession.Type(page, "Lot2Entry", "");
                MauiSession.Type(page, "LocationEntry", from);
                MauiSession.Type(page, "DestLocationEntry", to);
                MauiSession.Type(page, "QuantityEntry", quantity);
            }
            MauiSession.Type(page, "ArticleEntry", "4901234567894");
            MauiSession.Type(page, "Lot1Entry", "");
            MauiSession.Type(page, "Lot2Entry", "");
            MauiSession.Type(page, "LocationEntry", "A-01-01");
            // An unregistered destination is refused with a message. The same field then takes
            // A-01-02.
            MauiSession.Type(page, "DestLocationEntry", "Z-99-99");
            Assert.Equal("このロケーションは登録されていません。", MauiSession.Answer("OK"));
            MauiSession.Type(page, "DestLocationEntry", "A-01-02");
            MauiSession.Type(page, "QuantityEntry", "5");
            Line("4901234567900", "A-01-02", "B-01-01", "3");
            Line("4901234567917", "B-01-01", "A-01-01", "2");

            // 入力一覧: 2行目を削除、1行目を修正（在庫状態・ロケーションはそのまま、数量 5 → 4）
            MauiSession.Press(page, "InputListImage");
            var list = MauiSession.WaitFor<InputSlipListPage>();
            // Row 1 is the second line, the 4901234567900 move, so it must be missing from the
            // slip.
            SelectRow(list, 1);
            MauiSession.Press(list, "DeleteButton");
            Assert.Equal("選択した明細を削除します。", MauiSession.Answer("はい"));
            SelectRow(list, 0);
            // Copying row 0 reopens the line on the move page. SkipButton passes the status, and
            // the locations are retyped unchanged before the quantity 4 is entered.
            MauiSession.Press(list, "CopyButton");
            Assert.Same(page, MauiSession.WaitFor<LocationMovePage>());
            MauiSession.Press(page, "SkipButton");
            MauiSession.Type(page, "LocationEntry", "A-01-01");
            MauiSession.Type(page, "DestLocationEntry", "A-01-02");
            MauiSession.Type(page, "QuantityEntry", "4");
            MauiSession.Press(MauiSession.WaitFor<InputSlipListPage>(), "BackButton");

            // 品目入力で「登録」
            MauiSession.WaitFor<LocationMovePage>();
            // The pause lets the page settle after coming back from the list before SkipButton
            // registers.
            MauiHost.RunFor(2000);
            MauiSession.Press(page, "SkipButton");
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.Transfers.Count == slips + 1), ScreenText.Dump(MauiHost.CurrentPage));

            var slip = ZaikoSuiteServer.Data.Transfers.Last();
            // The slip holds the first line with its changed quantity 4 and the third line, with
            // the deleted line gone.
            Assert.Equal(new[] { ("4901234567894", "A-01-01", "A-01-02", 4m), ("4901234567917", "B-01-01", "A-01-01", 2m) },
                slip.Details.Cast<TransferSlipDetail>().Select(d => (d.Article.Barcode.CodeValue, d.Location.LocationCode.CodeValue, d.ChangedLocation.LocationCode.CodeValue, (decimal)d.Quantity)));
            // The pen source drops by 4 rather than the 5 first typed, which shows the change from
            // the list was applied.
            Assert.Equal(pen - 4, StockOf("4901234567894", "A-01-01"));
            Assert.Equal(eraser - 2, StockOf("4901234567917", "B-01-01"));
        }
        /// <summary>
        /// 在庫状態変更: 2行（品目・ロット・ロケーション → 一覧から選んだ変更後の状態・数量）を登録する。変更前と同じ状態を選ぶと断られる。
        /// サーバーには 良品 → 不良品 の2行の振替伝票ができ、在庫はロケーションにとどまったまま状態が変わる。
        /// </summary>
        [Fact]
        public void StockStatusChange_LinesWithChosenStatus_Registered()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01");
            int slips = ZaikoSuiteServer.Data.Transfers.Count;
            // The baselines are read at status 01, where the changed stock is expected to land.
            decimal penBad = StockOf("4901234567894", "A-01-01", "01"), noteBad = StockOf("4901234567900", "A-01-02", "01");
            var page = (StockStatusChangePage)MauiSession.Open(menu, "振替", "在庫状態変更");

            // With sameStatusFirst, 良品 is chosen first. It matches the current status, so it is
            // refused before 不良品 is chosen.
            void Line(string article, string location, string quantity, bool sameStatusFirst = false)
            {
                MauiSession.Type(page, "ArticleEntry", article);
                MauiSession.Type(page, "Lot1Entry", "");
                MauiSession.Type(page, "Lot2Entry", "");
                MauiSession.Type(page, "LocationEntry", location);
                if (sameStatusFirst)
                {
                    MauiSession.Press(page, "DestStockStatusChangeImageButton");
                    MauiSession.Answer("良品");
                    Assert.Equal("変更前と変更後の在庫状態が同じです。", MauiSession.Answer("OK"));
                }
                MauiSession.Press(page, "DestStockStatusChangeImageButton");
                MauiSession.Answer("不良品");
                // The quantity is typed only after its entry becomes visible, which happens once
                // the status choice is applied.
                Assert.True(MauiHost.RunUntil(() => MauiHost.Control<Entry>(page, "QuantityEntry").IsVisible));
                MauiSession.Type(page, "QuantityEntry", quantity);
            }
            Line("4901234567894", "A-01-01", "5");
            Line("4901234567900", "A-01-02", "3", sameStatusFirst: true);

            // 品目入力で「登録」
            MauiHost.RunFor(2000);
            MauiSession.Press(page, "SkipButton");
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.Transfers.Count == slips + 1), ScreenText.Dump(MauiHost.CurrentPage));

            var slip = ZaikoSuiteServer.Data.Transfers.Last();
            // Each detail records a change from the before status "00" to the after status "01" at
            // the same location.
            Assert.Equal(new[] { ("4901234567894", "00", "01", 5m), ("4901234567900", "00", "01", 3m) },
                slip.Details.Cast<TransferSlipDetail>().Select(d => (d.Article.Barcode.CodeValue, d.StockStatus.StockStatusCode.CodeValue, d.ChangedStockStatus.StockStatusCode.CodeValue, (decimal)d.Quantity)));
            Assert.Equal(penBad + 5, StockOf("4901234567894", "A-01-01", "01"));
            Assert.Equal(noteBad + 3, StockOf("4901234567900", "A-01-02", "01"));
        }
        /// <summary>
        /// 移動＆在庫状態変更: 在庫検索（品目）→ 在庫参照（詳細）で在庫の行を選んで「決定」→ 移動先・変更後の状態・数量を入れて登録する。
        /// サーバーには変更前と変更後の2行の振替伝票ができ、選んだ在庫の一部が移動先へ変更後の状態で移る。
        /// </summary>
        [Fact]
        public void GeneralChange_ChosenStockRowMovedAndStatusChanged_Registered()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01");
            int slips = ZaikoSuiteServer.Data.Transfers.Count;
            // The source is read at A-01-01 with status 00 and the destination at B-01-01 with
            // status 01, matching the move and change being made.
            decimal from = StockOf("4901234567894", "A-01-01"), to = StockOf("4901234567894", "B-01-01", "01");
            var search = MauiSession.Open(menu, "振替", "移動＆在庫状態変更");
            // SkipButton is pressed until the page leaves the search, so the test does not depend
            // on how many fields follow the article.
            MauiSession.Type(search, "ArticleEntry", "4901234567894");
            while (MauiHost.CurrentPage == search) MauiSession.Press(search, "SkipButton");

            // 在庫の行を選んで「決定」（残数が転記される旨を確かめる）
            MauiSession.ChooseStock(i => i.Location == "A-01-01" && i.StockStatus == "00");
            MauiSession.Answer("OK");

            var page = MauiSession.WaitFor<GeneralChangePage>();
            // Pressing a display label chooses the field that the shared InputEntry then fills.
            MauiSession.Press(page, "LocationDisplayLabel");
            MauiSession.Type(page, "InputEntry", "B-01-01");
            MauiSession.Press(page, "StockStatusStartDisplayLabel");
            // InputEntry2 opens the status choice. The label must read 不良品 before the quantity is
            // entered.
            MauiSession.Press(page, "InputEntry2");
            MauiSession.Answer("不良品");
            Assert.True(MauiHost.RunUntil(() => MauiHost.Control<InputView>(page, "StockStatusEndDisplayLabel").Text == "不良品"));
            MauiSession.Press(page, "QuantityDisplayLabel");
            MauiSession.Type(page, "InputEntry", "7");
            MauiHost.RunFor(2000);
            MauiSession.Press(page, "SkipButton");
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.Transfers.Count == slips + 1), ScreenText.Dump(MauiHost.CurrentPage));

            var slip = ZaikoSuiteServer.Data.Transfers.Last();
            // The slip has two details: 7 leaving A-01-01 with status 00, and 7 arriving at
            // B-01-01 with status 01.
            Assert.Equal(new[] { ("A-01-01", "00", 7m), ("B-01-01", "01", 7m) },
                slip.Details.Select(d => (d.Location.LocationCode.CodeValue, d.StockStatus.StockStatusCode.CodeValue, (decimal)d.Quantity)));
            Assert.Equal(from - 7, StockOf("4901234567894", "A-01-01"));
            Assert.Equal(to + 7, StockOf("4901234567894", "B-01-01", "01"));
        }
    }
}
