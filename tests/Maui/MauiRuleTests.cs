// MAUI アプリの入荷・出荷の仕事が拠る決まり（引当の照合、在庫マイナスの確認、数量の入力）を、ライセンス確認の後ろから
// 利用者と同じ操作で確かめる。近い場合は一つの試験にまとめ、断られた入力のあとに正しい入力が通って登録されるところまで見る。
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Arrival;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using MelleLix.ZaikoSuite.Server;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    /// <summary>
    /// FromSeed restores server data before each test, so the settings and article changes below do
    /// not leak into other tests.
    /// </summary>
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiRuleTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>入力欄が出るのを待ち、続けての入力を受けるよう間を置いてから打って確定する。</summary>
        private static void Enter(Page page, string name, string text)
        {
            // Waits until the named field is shown before pausing and typing.
            MauiHost.RunUntil(() => MauiSession.IsShown(page, name), 5);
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
        /// 引当の照合: 明細と違うロケーション、違う品目、引当数を超える数量は誤出荷、足りない数量は欠品として知らされて入れ直しになり、
        /// 何も登録されない。引当どおりに入れると、その明細だけがピッキング済になる。
        /// </summary>
        [Fact]
        public void ReservationPicking_RefusesWrongLocationArticleAndQuantity()
        {
            // Counting shipment results first lets the test check that refused input registers
            // nothing and that exactly one result follows.
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV, warehouseCode: "WH01"), "出荷", "出荷検品");
            // Slip 0000000301 reserves 6 PEN-001 at A-01-01 as its first detail.
            MauiSession.Type(header, "TargetSlipNoEntry", "0000000301");
            MauiSession.Press(header, "ConfirmButton");
            var page = MauiSession.WaitFor<ShipmentReservationInspectionPage>();
            Assert.Equal("PEN-001", MauiHost.Control<Label>(page, "ArticleCodeLabel").Text);   // 引当 6 本 @A-01-01

            // A location other than the detail's is refused, and "戻る" returns to the same input.
            Enter(page, "InputEntry", "B-01-01");
            Assert.Equal("誤ロケーションです。", MauiSession.Answer("戻る"));
            Enter(page, "InputEntry", "A-01-01");
            Enter(page, "InputEntry", "4901234567917");
            Assert.Equal("品目が指示にありません。", MauiSession.Answer("戻る"));
            Enter(page, "InputEntry", "4901234567894");
            Push(page, "SkipButton");                  // 在庫状態はそのまま
            // 7 is above the reserved 6 and counts as over-shipping; 5 below it counts as short.
            Enter(page, "InputEntry", "7");
            Assert.Equal("引当数を超えています。", MauiSession.Answer("戻る"));
            Enter(page, "InputEntry", "5");
            Assert.Equal("引当数に足りません。", MauiSession.Answer("戻る"));
            Assert.Equal(before, ZaikoSuiteServer.Data.ShipmentResults.Count);

            Enter(page, "InputEntry", "6");
            // After the matching 6, the page moves to the next detail, NOTE-A4.
            Assert.True(MauiHost.RunUntil(() => MauiHost.Control<Label>(page, "ArticleCodeLabel").Text == "NOTE-A4"), ScreenText.Dump(MauiHost.CurrentPage));
            var reservation = ZaikoSuiteServer.Data.ShipmentReservations.Single(s => s.SlipNo.CodeValue == "0000000301");
            // Ordered by DetailNo, only the first detail is done.
            Assert.Equal(new[] { true, false }, reservation.Details.OrderBy(d => d.DetailNo).Select(d => d.IsDone));
            // Skip(before) leaves only results added during this test.
            var result = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(before));
            Assert.Equal(new[] { ("PEN-001", 6m) }, result.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.Quantity.Value)));
        }

        /// <summary>倉庫間出荷の明細を一行打つ（品目、ロットなし、ロケーション、数量）。</summary>
        private static void ShipLine(Page page, string barcode, string location, string quantity)
        {
            Enter(page, "ArticleEntry", barcode);
            Enter(page, "Lot1Entry", "");
            Enter(page, "Lot2Entry", "");
            Enter(page, "LocationEntry", location);
            Enter(page, "QuantityEntry", quantity);
        }

        /// <summary>倉庫間出荷を第二倉庫あてで始める。</summary>
        private static Page StartShipmentWarehouse(ApplicationEditionType edition)
        {
            var header = MauiSession.Open(MauiSession.Begin(edition, warehouseCode: "WH01"), "出荷", "倉庫間出荷");
            // Picks 第二倉庫 as the destination, then confirms the header.
            MauiSession.Answer("第二倉庫");
            Push(header, "FixButton");
            return MauiSession.WaitFor<ShipmentWarehousePage>();
        }

        /// <summary>
        /// 在庫マイナスの確認: INV 版では在庫数（PEN-001 @A-01-01 の 100、うち 6 は引当済）だけを見るので 97 はそのまま入る。
        /// 引当を使う Enterprise 版では引当可能数（94）も見るので 97 は確認に止まり、［戻る］で数量の入れ直しになる。入れ直した 90 が登録される。
        /// </summary>
        [Fact]
        public void StockMinusCheck_EnterpriseAlsoChecksUnreservedStock_BackReentersQuantity()
        {
            // INV checks only the existing 100, so 97 passes with no stock-minus label and one
            // line counted.
            var page = StartShipmentWarehouse(ApplicationEditionType.INV);
            ShipLine(page, "4901234567894", "A-01-01", "97");
            Assert.False(MauiHost.Control<Label>(page, "StockMinusLabel").IsVisible);
            Assert.Equal("1行", MauiHost.Control<Label>(page, "CounterLabel").Text);

            // Reads the current existing quantity so the decrease can be checked after
            // registering.
            decimal pen = ZaikoSuiteServer.Data.Stocks.Single(s => s.Location.Warehouse.Code.CodeValue == "WH01" && s.Article.ArticleCode.CodeValue == "PEN-001"
                && s.Location.Code.CodeValue == "A-01-01").ExistingQuantity.Value;
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            page = StartShipmentWarehouse(ApplicationEditionType.Enterprise);
            ShipLine(page, "4901234567894", "A-01-01", "97");
            // Enterprise also checks the unreserved quantity, 100 − 6 = 94, so 97 raises the
            // stock-minus label.
            Assert.True(MauiHost.Control<Label>(page, "StockMinusLabel").IsVisible);
            Push(page, "BackButton");                  // 確認から数量へ戻る
            // 90 is within the unreserved 94, so the line is accepted.
            Enter(page, "QuantityEntry", "90");
            Assert.Equal("1行", MauiHost.Control<Label>(page, "CounterLabel").Text);
            Push(page, "SkipButton");                  // 品目入力で［登録］
            // After registering, the page returns to the header.
            MauiSession.WaitFor<ShipmentWarehouseHeaderPage>();

            var slip = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(before));
            Assert.Equal(new[] { ("PEN-001", 90m) }, slip.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.Quantity.Value)));
            // Registering 90 lowers the existing quantity by 90; with the seed's 100, it becomes
            // 10.
            Assert.Equal(pen - 90, ZaikoSuiteServer.Data.Stocks.Single(s => s.Location.Warehouse.Code.CodeValue == "WH01" && s.Article.ArticleCode.CodeValue == "PEN-001"
                && s.Location.Code.CodeValue == "A-01-01").ExistingQuantity.Value);
        }

        /// <summary>入荷実績を仕入先 S001 で始め、品目・ロケーションを打って数量の入力まで進める（ロットを使わない設定）。</summary>
        private static Page ArrivalToQuantity()
        {
            var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "入荷", "入荷実績");
            MauiSession.Type(header, "SupplierEntry", "S001");
            MauiSession.Press(header, "FixButton");
            var page = MauiSession.WaitFor<ArrivalResultPage>();
            // This barcode is ERASER-01, as the registered line below shows.
            Enter(page, "ArticleEntry", "4901234567917");
            Enter(page, "LocationEntry", "B-01-01");
            Push(page, "SkipButton");                  // 在庫状態はそのまま
            return page;
        }

        /// <summary>
        /// 数量の入力: 小数を使わない設定では小数を断り、小数 1 桁の設定では 2 桁を断り、どちらでもマイナスを断る。断られた後の 2.5 が登録される。
        /// </summary>
        [Fact]
        public void QuantityInput_RefusesFractionsPastTheSettingAndNegatives()
        {
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            // The settings are changed in server data directly. Turning lots off lets
            // ArrivalToQuantity, which types no lot, reach the quantity field.
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            var page = ArrivalToQuantity();
            // With decimals off, 1.5 is refused.
            Enter(page, "QuantityEntry", "1.5");
            Assert.Equal("数量が小数を含んでいます。整数値を指定してください。", MauiSession.Answer("OK"));

            // After the settings change, a fresh session and page are started by
            // ArrivalToQuantity.
            settings.DecimalEnabled = true;
            settings.DecimalDigits = 1;
            page = ArrivalToQuantity();
            // 2.55 has two fraction digits, more than the one allowed.
            Enter(page, "QuantityEntry", "2.55");
            Assert.Equal("数量に小数2桁以上を指定することはできません。", MauiSession.Answer("OK"));
            Enter(page, "QuantityEntry", "-1");
            Assert.Equal("数量にマイナスは指定できません。有効な値を入力してください。", MauiSession.Answer("OK"));
            Enter(page, "QuantityEntry", "2.5");
            // Counted after typing the quantity and before Skip, which is what registers the slip.
            int before = ZaikoSuiteServer.Data.ArrivalResults.Count;
            Push(page, "SkipButton");                  // 品目入力で［登録］
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == before + 1), ScreenText.Dump(MauiHost.CurrentPage));
            // Last() is the newly added slip, and it must hold exactly one line.
            var line = Assert.Single(ZaikoSuiteServer.Data.ArrivalResults.Last().Details);
            Assert.Equal(("ERASER-01", 2.5m), (line.Article.ArticleCode.CodeValue, line.Quantity.Value));
        }

        /// <summary>
        /// 入荷の明細の決まり: ロット必須の品目（消しゴムをロット１・２とも必須にした）ではロットを空で確定すると断られ、
        /// 登録のないロケーションも断られる。入れ直したロットとロケーションで明細が登録される。
        /// </summary>
        [Fact]
        public void ArrivalLine_RefusesEmptyRequiredLotsAndUnknownLocation()
        {
            var eraser = ZaikoSuiteServer.Data.Articles.Single(a => a.ArticleCode.CodeValue == "ERASER-01");
            // Makes both lots required on the seeded article; FromSeed restores it before the next
            // test.
            eraser.Lot1Required = eraser.Lot2Required = MelleLix.ZaikoSuite.DataModel.Common.RequiredFlag.Required;
            var header = MauiSession.Open(MauiSession.Begin(ApplicationEditionType.INV), "入荷", "入荷実績");
            MauiSession.Type(header, "SupplierEntry", "S001");
            MauiSession.Press(header, "FixButton");
            var page = MauiSession.WaitFor<ArrivalResultPage>();

            Enter(page, "ArticleEntry", "4901234567917");
            Enter(page, "Lot1Entry", "");
            // An empty required lot 1 is refused, and the same holds for lot 2 below.
            Assert.Equal("ロット１に対する入力がありません。", MauiSession.Answer("OK"));
            Enter(page, "Lot1Entry", "L9");
            Enter(page, "Lot2Entry", "");
            Assert.Equal("ロット２に対する入力がありません。", MauiSession.Answer("OK"));
            Enter(page, "Lot2Entry", "M2");
            Enter(page, "LocationEntry", "Z-99-99");
            // A location not in the master data is refused.
            Assert.Equal("このロケーションは登録されていません。", MauiSession.Answer("OK"));
            Enter(page, "LocationEntry", "B-01-01");
            Push(page, "SkipButton");                  // 在庫状態はそのまま
            Enter(page, "QuantityEntry", "2");
            int before = ZaikoSuiteServer.Data.ArrivalResults.Count;
            Push(page, "SkipButton");                  // 品目入力で［登録］
            Assert.True(MauiHost.RunUntil(() => ZaikoSuiteServer.Data.ArrivalResults.Count == before + 1), ScreenText.Dump(MauiHost.CurrentPage));
            var line = Assert.Single(ZaikoSuiteServer.Data.ArrivalResults.Last().Details);
            // The registered line carries the re-entered lots, the known location and quantity 2.
            Assert.Equal(("ERASER-01", "L9", "M2", "B-01-01", 2m), (line.Article.ArticleCode.CodeValue, line.Lot, line.Lot2, line.Location.Code.CodeValue, line.Quantity.Value));
        }
    }
}
