// MAUI アプリの出荷の業務（出荷実績・出荷検品・引当・出荷返品・倉庫間出荷）を、ライセンス確認の後ろから利用者と同じ操作で行い、
// サーバーの代役に残ったものを確かめる。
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
    }
}
