// MAUI アプリの在庫参照（品目別・詳細）を、ライセンス確認の後ろから利用者と同じ操作で確かめ、画面が示す在庫をサーバーの代役の在庫と比べる。
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using MelleLix.ZaikoSuite.Server;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiStockTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>代役サーバーの倉庫 WH01 の、品目の在庫数の合計。</summary>
        private static decimal Existing(string barcode)
            => ZaikoSuiteServer.Data.Stocks.Where(s => s.Article.Barcode.CodeValue == barcode && s.Location.Warehouse.WarehouseCode.CodeValue == "WH01").Sum(s => (decimal)s.ExistingQuantity);

        /// <summary>
        /// 在庫参照（品目別）: 登録されていない品目は断られる。品目を指定せずに検索すると倉庫の品目ごとの在庫数が並び、
        /// 行を押すとその品目の在庫の内訳（StockSummaryInfoPage）が開く。
        /// </summary>
        [Fact]
        public void StockByArticle_ListsArticlesAndOpensInfo()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.PRO, warehouseCode: "WH01");
            var search = MauiSession.Open(menu, "在庫参照", "品目別");
            MauiSession.Type(search, "ArticleEntry", "9999999999999");
            Assert.Equal("この品目は登録されていません。", MauiSession.Answer("OK"));

            MauiSession.Press(search, "SearchButton");
            var list = MauiSession.WaitFor<StockSummaryListPage>();
            var rows = MauiHost.Control<CollectionView>(list, "DetailCollectionView");
            var items = MauiHost.Items(rows).Select(v => (StockSummaryItem)v.BindingContext).ToList();
            Assert.Equal(new[] { "4901234567894", "4901234567900", "4901234567917" }, items.Select(i => i.KeyCode));
            Assert.Equal(items.Select(i => Existing(i.KeyCode)), items.Select(i => decimal.Parse(i.ExistingQuantity)));

            MauiHost.TapItem(rows, 1);
            var info = MauiSession.WaitFor<StockSummaryInfoPage>();
            Assert.Equal("NOTE-A4", MauiHost.Control<Label>(info, "ArticleCodeLabel").Text);
            Assert.Equal(Existing("4901234567900"), decimal.Parse(MauiHost.Control<Label>(info, "ExistingQuantityLabel").Text));
        }
    }
}
