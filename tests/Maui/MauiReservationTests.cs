// MAUI アプリの引当（出荷検品・引当モード）の数量カウントアップ画面と、倉庫間の引当を検品し終えたときの入荷同時登録の知らせを、
// ライセンス確認の後ろから利用者と同じ操作で行い、サーバーの代役に残ったものを確かめる。
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using MelleLix.ZaikoSuite.Maui.Views.UIControls;
using MelleLix.ZaikoSuite.Server;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    /// <summary>
    /// Each test changes the shared server data, such as settings, the warehouse link or a cloned
    /// article, and reads its results back from it.
    /// </summary>
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiReservationTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>倉庫・品目コード・ロケーションの良品・ロットなしの在庫数（サーバーの代役の）。</summary>
        private static decimal Stock(string warehouse, string article, string location)
            => ZaikoSuiteServer.Data.Stocks.Where(s => s.Location?.Warehouse?.Code?.CodeValue == warehouse && s.Article?.ArticleCode?.CodeValue == article
                && s.Location?.Code?.CodeValue == location && s.Status?.Code?.CodeValue == "00" && (s.Lot ?? "") == "")
                .Sum(s => s.ExistingQuantity.Value);

        /// <summary>入力欄が出るのを待ち、続けての入力を受けるよう間を置いてから打って確定する。</summary>
        private static void Enter(Page page, string text)
        {
            // The wait has a limit of 5 and its result is ignored, so a field that never shows
            // fails later, in Type.
            MauiHost.RunUntil(() => MauiSession.IsShown(page, "InputEntry"), 5);
            // Without this pause, an entry typed right after the previous one, as in the repeated
            // barcode scans, may not be accepted.
            MauiHost.RunFor(600);
            MauiSession.Type(page, "InputEntry", text);
        }

        /// <summary>
        /// 引当（数量カウントアップの設定、ロットを使わない）: ShipmentReservationInspectionPage2 で明細ごとにロケーションを読み、品目を読むたびに数え、
        /// 残りは［数量］で打って引当数に達するとピッキング済になる。二明細を終えると完了の知らせが出て、二行の出荷実績が登録され在庫が減る。
        /// </summary>
        [Fact]
        public void ReservationCountUp_PicksEachDetailToCompletion()
        {
            // The settings object is shared server data, so the changes take effect for the page
            // opened next.
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            settings.QuantityCountUpShipmentInspection = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            // Stock is read before picking, so the decreases can be checked exactly at the end.
            decimal pen = Stock("WH01", "PEN-001", "A-01-01"), note = Stock("WH01", "NOTE-A4", "A-01-02");
            // The count before lets Skip(before) pick out only the results this test adds.
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            var page = MauiSession.OpenShipmentInspection<ShipmentReservationInspectionPage2>("0000000301", "WH01");
            // The counter reads done details over all details: none of the two are done at the
            // start.
            Assert.Equal("000/002", MauiHost.Control<Label>(page, "CounterLabel").Text);

            // Each tuple is location, barcode, number of scans and the rest typed in [quantity].
            // PEN-001 is scanned 2 times and 4 is typed, for 6; NOTE-A4 is scanned once and 3 is
            // typed, for 4. These match the expected result lines and stock decreases.
            foreach (var (location, barcode, scans, rest) in new[] { ("A-01-01", "4901234567894", 2, "4"), ("A-01-02", "4901234567900", 1, "3") })
            {
                Enter(page, location);
                for (int i = 0; i < scans; i++) Enter(page, barcode);
                // The total label equals the number of scans, so each scan counted one.
                Assert.Equal(scans.ToString(), MauiHost.Control<InputView>(page, "TotalQuantityDisplayLabel").Text);
                MauiSession.Press(page, "PrevButton");     // ［数量］で残りを打つ
                Enter(page, rest);
            }
            // The completion notice is answered with 戻る, and the page then returns to the shipment
            // inspection header.
            Assert.Equal("全て検品済です", MauiSession.Answer("戻る"));
            MauiSession.WaitFor<ShipmentInspectionHeaderPage>();

            var reservation = ZaikoSuiteServer.Data.ShipmentReservations.Single(s => s.SlipNo.CodeValue == "0000000301");
            Assert.All(reservation.Details, d => Assert.True(d.IsDone));
            // Single shows that both details went into one shipment result, with one line each.
            var result = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(before));
            Assert.Equal(new[] { ("PEN-001", 6m), ("NOTE-A4", 4m) }, result.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.Quantity.Value)));
            // Each location's stock falls by exactly the amount picked there: 6 and 4.
            Assert.Equal((pen - 6, note - 4), (Stock("WH01", "PEN-001", "A-01-01"), Stock("WH01", "NOTE-A4", "A-01-02")));
        }

        /// <summary>
        /// 倉庫間の引当（第二倉庫あて）を、本社倉庫が第二倉庫への入荷を同時に計上する設定で ShipmentReservationInspectionPage により二明細ピッキングし終えると、
        /// 入荷の同時登録を知らせる MessageNoticePage が出る。［OK］で、出荷した明細が第二倉庫の入荷実績として登録され、第二倉庫の在庫が増える。
        /// </summary>
        [Fact]
        public void TransferReservationPicked_CompleteWithArrivalRegistersTargetArrival()
        {
            var wh01 = ZaikoSuiteServer.Data.Warehouses.Single(w => w.Code.CodeValue == "WH01");
            // Linking WH02 to WH01 as its concurrent register warehouse makes completion of this
            // transfer reservation offer to register the WH02 arrival too.
            wh01.ConcurrentRegisterWarehouse = ZaikoSuiteServer.Data.Warehouses.Single(w => w.Code.CodeValue == "WH02");
            decimal pen = Stock("WH02", "PEN-001", "A-01-01");
            // The arrival count before lets Skip(arrivals) find the one new arrival result.
            int arrivals = ZaikoSuiteServer.Data.ArrivalResults.Count;
            var page = MauiSession.OpenShipmentInspection<ShipmentReservationInspectionPage>("0000000302", "WH01");

            // Each tuple is location, barcode and the quantity typed after the stock status step
            // is skipped.
            foreach (var (location, barcode, quantity) in new[] { ("A-01-01", "4901234567894", "3"), ("B-01-01", "4901234567917", "2") })
            {
                Enter(page, location);
                Enter(page, barcode);
                MauiSession.Press(page, "SkipButton");     // 在庫状態はそのまま
                Enter(page, quantity);
            }
            // Only part of the notice text is checked; pressing OK is what registers the arrival.
            Assert.Contains("対応する倉庫間入荷伝票も", MauiSession.Answer("OK"));
            MauiSession.WaitFor<ShipmentInspectionHeaderPage>();

            // The shipment is found by its indication slip number 0000000302, and its own slip
            // number is then used to check the arrival lines.
            var shipment = ZaikoSuiteServer.Data.ShipmentResults.Single(r => r.IndicationSlipNo?.CodeValue == "0000000302");
            Assert.Equal(ShipmentResultSlipType.WarehouseTransfer, shipment.SlipType);
            var arrival = Assert.Single(ZaikoSuiteServer.Data.ArrivalResults.Skip(arrivals));
            Assert.Equal(new[] { ("PEN-001", 3m), ("ERASER-01", 2m) }, arrival.Details.Select(d => (d.Article.ArticleCode.CodeValue, d.Quantity.Value)));
            // The cast gives each line's warehouse and related slip number: every arrival line
            // must belong to WH02 and point back to the shipment.
            Assert.All(arrival.Details.Cast<ResultSlipDetail>(), d => Assert.Equal(("WH02", shipment.SlipNo.CodeValue), (d.Warehouse.Code.CodeValue, d.RelatedSlipNo.CodeValue)));
            // Only PEN-001 at A-01-01 is checked, and it rises by the 3 picked.
            Assert.Equal(pen + 3, Stock("WH02", "PEN-001", "A-01-01"));
        }

        /// <summary>
        /// 引当（数量カウントアップ）: ピッキングの間にほかの端末がこの引当の明細をみな済ませていた（removeSlip: 知らせの間に伝票も消された）とき、
        /// ShipmentReservationInspectionPage2 の登録は「ピッキング済み」を知らせ、［OK］で画面を閉じて出荷検品のヘッダに戻る。
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ReservationCountUp_PickedElsewhere_ClosesToHeader(bool removeSlip)
        {
            var settings = ZaikoSuiteServer.Data.SystemSettings;
            settings.QuantityCountUpShipmentInspection = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            var reservation = ZaikoSuiteServer.Data.ShipmentReservations.Single(s => s.SlipNo.CodeValue == "0000000301");
            var page = MauiSession.OpenShipmentInspection<ShipmentReservationInspectionPage2>("0000000301", "WH01");
            Enter(page, "A-01-01");
            Enter(page, "4901234567894");
            // PrevButton opens the quantity input, as in the count-up test.
            MauiSession.Press(page, "PrevButton");
            // The details are marked done on the server after the scan but before the quantity is
            // sent, so the registration finds them already picked.
            foreach (var detail in reservation.Details) detail.IsDone = true;
            // Typing 5 sends the quantity and starts the registration.
            Enter(page, "5");

            // The test waits for the notice before deleting the slip, so that with removeSlip the
            // slip disappears while the notice is open.
            Assert.True(MauiHost.RunUntil(() => PopupExtensions.OpenPopups.OfType<MessagePopup>().Any()), ScreenText.Dump(MauiHost.CurrentPage));
            if (removeSlip) ZaikoSuiteServer.Data.ShipmentReservations.Remove(reservation);
            Assert.Contains("ピッキング済み", MauiSession.Answer("OK"));
            MauiSession.WaitFor<ShipmentInspectionHeaderPage>();
            // The extra second checks that the header stays current and the app does not move on
            // after closing.
            MauiHost.RunFor(1000);
            Assert.IsType<ShipmentInspectionHeaderPage>(MauiHost.CurrentPage);
        }

        /// <summary>
        /// 引当（ShipmentReservationInspectionPage）: 品目コード PEN-001 の品目が二つ（バーコード違い）あるとき、品目コードで入れると品目選択が開く。
        /// 選んだ品目の取り直しがサーバーに届かなければ、知らせて品目の入力に戻る。
        /// </summary>
        [Fact]
        public void Reservation_ArticleChosenWhileServerDown_ReportedBackToArticle()
        {
            var pen = ZaikoSuiteServer.Data.Articles.Single(a => a.ArticleCode.CodeValue == "PEN-001");
            // The clone differs only by barcode, so two articles share the code PEN-001 and
            // entering that code opens article selection.
            var twin = (MelleLix.ZaikoSuite.DataModel.Master.Article)pen.Clone();
            twin.Barcode = new MelleLix.ZaikoSuite.DataModel.Code.ArticleBarcode("4901234567993");
            ZaikoSuiteServer.Data.Articles.Add(twin);
            var page = MauiSession.OpenShipmentInspection<ShipmentReservationInspectionPage>("0000000301", "WH01");
            Enter(page, "A-01-01");
            MauiSession.Press(page, "SwitchButton");   // Keyコード → 品目コード
            Enter(page, "PEN-001");
            var select = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.InputHelp.ArticleSelectPage>();
            // The address is switched only after the selection page is open, so that only the
            // fetch for the chosen article fails.
            MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess.SetWcfUrl("127.0.0.1:1");   // 接続先に届かない
            try
            {
                // Choosing the first row starts the fetch for that article.
                MauiHost.TapItem(MauiHost.Control<CollectionView>(select, "ArticleCollectionView"), 0);
                // Only the presence of a message is checked, not its wording.
                Assert.NotNull(MauiSession.Answer("OK"));
            }
            finally
            {
                // The address is restored even on failure, since later tests use the same access
                // settings.
                MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess.SetWcfUrl(ZaikoSuiteServer.Address);
            }
            // After the error the inspection page is still current, with an empty article input
            // ready for retyping.
            Assert.Same(page, MauiHost.CurrentPage);
            Assert.True(MauiSession.IsShown(page, "InputEntry"), ScreenText.Dump(page));
            Assert.Equal("", MauiHost.Control<Entry>(page, "InputEntry").Text);
        }
    }
}
