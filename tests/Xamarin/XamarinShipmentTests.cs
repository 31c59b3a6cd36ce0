// Xamarin 版アプリ(005)の試験: 出荷の仕事。ライセンス確認の後ろから始め、画面を利用者と同じく操作し、サーバーの代役の持つデータを確かめる。
using System.Linq;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Common;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using Xunit;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    /// <summary>
    /// Exercises shipment inspection, reservation picking and shipment-result entry on the
    /// Enterprise edition, checking slip state, result slips and stock in ZaikoSuiteServer.Data.
    /// Tests that change a sample slip first copy it with CopyOf, which gives the copy a new number
    /// and queues its removal in cleanup; Dispose resets AndroidHost and then runs those removals.
    /// Several tests change SystemSettings, taken from a new UIHelper after Begin, to send the
    /// inspection and result screens to their count-up variants (the Activity2 types).
    /// OpenInspection and AssertMisShipment hold the navigation and mis-shipment steps the tests
    /// repeat.
    /// </summary>
    [FromSeed]
    [Collection("Server")]
    public class XamarinShipmentTests : IDisposable
    {
        /// <summary>この試験が代役サーバーに置いた伝票を片付ける手順</summary>
        private readonly System.Collections.Generic.List<System.Action> cleanup = new System.Collections.Generic.List<System.Action>();

        public void Dispose()
        {
            AndroidHost.Reset();
            cleanup.ForEach(remove => remove());
        }

        /// <summary>
        /// 見本の伝票を写し、新しい伝票No・元伝票No で代役サーバーに置く(他の試験が見本の伝票を使っても、この試験の伝票は手つかず)。
        /// 試験の終わりに取り除く。
        /// </summary>
        private T CopyOf<T>(System.Collections.Generic.List<T> slips, string slipNo) where T : Slip
        {
            // First throws InvalidOperationException when no slip in the list has slipNo.
            var copy = (T)slips.First(s => s.SlipNo.CodeValue == slipNo).Clone();
            // NewSlipNo gives the copy its number, and OriginalNo is "T" plus that number; a new
            // number 0000000999 would give T0000000999.
            copy.SlipNo = ZaikoSuiteServer.Data.NewSlipNo();
            copy.OriginalNo = "T" + copy.SlipNo.CodeValue;
            // Each detail carries the new number too, so the copy's lines belong to the copy and
            // not to the sample.
            copy.Details.ForEach(d => d.SlipNo = copy.SlipNo);
            // The copy joins the very list the app's lookups search. Tests later read the returned
            // object for the status, done flags and accounts the app writes to it.
            slips.Add(copy);
            cleanup.Add(() => slips.Remove(copy));
            return copy;
        }

        /// <summary>出荷メニューから出荷検品を開き、伝票No を入れて検品(ピッキング)画面を開く</summary>
        private static TActivity OpenInspection<TActivity>(string slipNo, bool openMenu = true) where TActivity : Android.App.Activity
        {
            // openMenu false is for a second pass from the inspection header, where the app
            // already is after an inspection screen is closed.
            if (openMenu)
            {
                XamarinSession.Open<SubMenuActivity>("出荷");
                XamarinSession.Open<ShipmentInspectionHeaderActivity>("出荷検品");
            }
            XamarinSession.Enter(Resource.Id.TargetSlipNoEdit, slipNo);
            // The header echoes the entered slip number. 決定 then opens TActivity, whose type has
            // to match the settings in force.
            Assert.Contains(slipNo, AndroidHost.ScreenText());
            return XamarinSession.Open<TActivity>("決定");
        }

        [Fact]
        public void ReservationPickingPicksStopsAndCompletesInCountUpScreen()
        {
            // Works on a copy, because this test leaves the slip picked and completed.
            var slip = CopyOf(ZaikoSuiteServer.Data.ShipmentReservations, "0000000301");
            decimal pen = XamarinSession.Stock("PEN-001", "A-01-01"), note = XamarinSession.Stock("NOTE-A4", "A-01-02");
            XamarinSession.Begin(ApplicationEditionType.Enterprise);

            // 1 行目(PEN-001 ×6 @A-01-01)をロケーション・品目・在庫状態・数量の順にピッキングする
            OpenInspection<ShipmentReservationInspectionActivity>(slip.SlipNo.CodeValue);
            // Entry order is location, article barcode, an empty entry for the stock status, then
            // 6, the line's full quantity. After that the screen moves on to the NOTE-A4 line.
            XamarinSession.Enter(Resource.Id.InspectionInputEdit, "A-01-01");
            XamarinSession.Enter(Resource.Id.InspectionInputEdit, "4901234567894");
            XamarinSession.Enter(Resource.Id.InspectionInputEdit, "");
            XamarinSession.Enter(Resource.Id.InspectionInputEdit, "6");
            Assert.Contains("NOTE-A4", AndroidHost.ScreenText());

            // 2 行目に別の品目は誤出荷として断られる
            XamarinSession.Enter(Resource.Id.InspectionInputEdit, "A-01-02");
            // This barcode is not the NOTE-A4 the second line asks for, so a MessageNoticeActivity
            // reporting 誤品 appears. BackImageView returns to picking.
            XamarinSession.Enter(Resource.Id.InspectionInputEdit, "4901234567917");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MessageNoticeActivity), AndroidHost.ScreenText());
            Assert.Contains("誤品", AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.BackImageView);

            // ピッキングを中断する(品目 → ロケーション → 画面を閉じる)
            XamarinSession.Press("戻る");
            XamarinSession.Press("戻る");
            Assert.IsType<ShipmentInspectionHeaderActivity>(AndroidHost.CurrentActivity);
            Assert.Null(slip.Inspection1StartAccount);
            Assert.Equal(new[] { true, false }, slip.Details.Select(d => d.IsDone));

            // 数量カウントアップ検品の設定では、残りの行を品目の読み取りごとに 1 ずつ数える画面で終える
            var settings = new UIHelper().SystemSettings;
            settings.QuantityCountUpShipmentInspection = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            OpenInspection<ShipmentReservationInspectionActivity2>(slip.SlipNo.CodeValue, openMenu: false);
            XamarinSession.Enter(Resource.Id.inputEdit, "A-01-02");
            // Four scans of the NOTE-A4 barcode count up to 4, the quantity recorded for the
            // second line, after which every line is inspected.
            for (int i = 0; i < 4; i++)
                XamarinSession.Enter(Resource.Id.inputEdit, "4901234567900");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MessageNoticeActivity), AndroidHost.ScreenText());
            Assert.Contains("全て検品済です", AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.BackImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentInspectionHeaderActivity), AndroidHost.ScreenText());

            Assert.Equal(ResultWorkingStatus.Completed, slip.WorkingStatus);
            // Exactly one result slip is linked through IndicationSlipNo, holding both lines with
            // 6 and 4. Stock at each location drops by the same amounts.
            var result = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults, r => r.IndicationSlipNo.CodeValue == slip.SlipNo.CodeValue);
            Assert.Equal(new[] { "PEN-001/A-01-01/6", "NOTE-A4/A-01-02/4" },
                result.Details.Select(d => d.Article.ArticleCode.CodeValue + "/" + d.Location.Code.CodeValue + "/" + d.Quantity.Value.ToString("0")));
            Assert.Equal(pen - 6, XamarinSession.Stock("PEN-001", "A-01-01"));
            Assert.Equal(note - 4, XamarinSession.Stock("NOTE-A4", "A-01-02"));
        }

        [Fact]
        public void IndicationInspectionInspectsLinesAndFinishesInCountUpScreen()
        {
            // 2 行目は ERASER-01 @B-01-01 の代わりに、他の試験が在庫を空にしない PEN-001 @A-01-01 ×3 にする
            var slip = CopyOf(ZaikoSuiteServer.Data.ShipmentIndications, "0000000201");
            // The copy's second line takes article and location from the first line of reservation
            // 0000000301. Only those two fields change, so its quantity of 3 stays.
            var penLine = ZaikoSuiteServer.Data.ShipmentReservations.First(s => s.SlipNo.CodeValue == "0000000301").Details[0];
            (slip.Details[1].Article, slip.Details[1].Location) = (penLine.Article, penLine.Location);
            decimal note = XamarinSession.Stock("NOTE-A4", "A-01-02"), pen = XamarinSession.Stock("PEN-001", "A-01-01");
            XamarinSession.Begin(ApplicationEditionType.Enterprise);
            // 引当を使わない設定では、出荷検品は出荷指示を検品する
            new UIHelper().SystemSettings.ShipmentReservationEnabled = false;

            // 1 行目(NOTE-A4 ×5 @A-01-02)を全数、2 行目(PEN-001 ×3 @A-01-01)を 2 個だけ検品して閉じる
            OpenInspection<ShipmentInspectionActivity>(slip.SlipNo.CodeValue);
            // Each tuple is barcode, location and quantity. Both lot entries and the stock status
            // entry are left empty; the second line gets 2 of its 3.
            foreach (var (barcode, location, quantity) in new[] { ("4901234567900", "A-01-02", "5"), ("4901234567894", "A-01-01", "2") })
            {
                XamarinSession.Enter(Resource.Id.ArticleEdit, barcode);
                XamarinSession.Enter(Resource.Id.Lot1Edit, "");
                XamarinSession.Enter(Resource.Id.Lot2Edit, "");
                XamarinSession.Enter(Resource.Id.LocationEdit, location);
                XamarinSession.Enter(Resource.Id.StockStatusEdit, "");
                XamarinSession.Enter(Resource.Id.QuantityEdit, quantity);
            }
            // UndoneRealQuantity is what remains on each line: 5−5=0 on the first and 3−2=1 on the
            // second.
            Assert.Equal(new[] { 0m, 1m }, slip.Details.Cast<ShipmentIndicationSlipDetail>().Select(d => d.UndoneRealQuantity.Value));
            XamarinSession.Press("戻る");
            XamarinSession.Press("戻る");
            Assert.IsType<ShipmentInspectionHeaderActivity>(AndroidHost.CurrentActivity);

            // 数量カウントアップ検品の設定では、残りの 1 個をロケーションと品目の読み取りで終える
            var settings = new UIHelper().SystemSettings;
            settings.QuantityCountUpShipmentInspection = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            OpenInspection<ShipmentInspectionActivity2>(slip.SlipNo.CodeValue, openMenu: false);
            // The count-up screen takes a location and then an article. One PEN-001 scan covers
            // the 1 still open.
            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-01");
            XamarinSession.Enter(Resource.Id.articleEdit, "4901234567894");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MessageNoticeActivity), AndroidHost.ScreenText());
            Assert.Contains("全て検品済です", AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.BackImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentInspectionHeaderActivity), AndroidHost.ScreenText());

            Assert.Equal(ResultWorkingStatus.Completed, slip.WorkingStatus);
            var result = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults, r => r.IndicationSlipNo.CodeValue == slip.SlipNo.CodeValue);
            // The partial inspection and the count-up scan stay separate result lines, 2 and then
            // 1, so PEN-001 appears twice. Stock falls by 5 and 3 in total.
            Assert.Equal(new[] { "NOTE-A4/A-01-02/5", "PEN-001/A-01-01/2", "PEN-001/A-01-01/1" },
                result.Details.Select(d => d.Article.ArticleCode.CodeValue + "/" + d.Location.Code.CodeValue + "/" + d.Quantity.Value.ToString("0")));
            Assert.Equal(note - 5, XamarinSession.Stock("NOTE-A4", "A-01-02"));
            Assert.Equal(pen - 3, XamarinSession.Stock("PEN-001", "A-01-01"));
        }

        /// <summary>誤出荷のお知らせが出て message を示すのを確かめ、戻るで検品画面に帰る</summary>
        private static void AssertMisShipment<TActivity>(string message) where TActivity : Android.App.Activity
        {
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MessageNoticeActivity), AndroidHost.ScreenText());
            // The notice title is matched in its spaced form 誤 出 荷, as it appears on screen.
            Assert.Contains("誤 出 荷", AndroidHost.ScreenText());
            Assert.Contains(message, AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.BackImageView);
            // Waiting for TActivity confirms the inspection screen is back before the caller
            // enters more.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is TActivity), AndroidHost.ScreenText());
        }

        [Fact]
        public void CountUpIndicationInspectionShowsMisShipmentForWrongArticleOrLocation()
        {
            XamarinSession.Begin(ApplicationEditionType.Enterprise);
            var settings = new UIHelper().SystemSettings;
            settings.ShipmentReservationEnabled = false;
            settings.QuantityCountUpShipmentInspection = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;

            // 指示(NOTE-A4 @A-01-02、ERASER-01 @B-01-01)にない品目(PEN-001)も、指示にないロケーションのノートも誤出荷として断られる
            OpenInspection<ShipmentInspectionActivity2>("0000000203");
            // Each pair is (location, barcode). The first pair is an article not on the indication
            // at a listed location; the second is a listed article at an unlisted location.
            foreach (var (location, barcode) in new[] { ("A-01-02", "4901234567894"), ("A-01-01", "4901234567900") })
            {
                XamarinSession.Enter(Resource.Id.LocationEdit, location);
                XamarinSession.Enter(Resource.Id.articleEdit, barcode);
                AssertMisShipment<ShipmentInspectionActivity2>("指示にない明細です。");
                XamarinSession.Press("戻る");
            }
            // The sample slip is used without CopyOf. This check confirms the refused scans
            // produced no result slip for it.
            Assert.DoesNotContain(ZaikoSuiteServer.Data.ShipmentResults, r => r.IndicationSlipNo.CodeValue == "0000000203");
        }

        [Fact]
        public void CountUpReservationPickingShowsMisShipmentForWrongLocationOrArticle()
        {
            XamarinSession.Begin(ApplicationEditionType.Enterprise);
            var settings = new UIHelper().SystemSettings;
            settings.QuantityCountUpShipmentInspection = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;

            // 1 行目(PEN-001 @A-01-01)に別のロケーションも、別の品目(NOTE-A4)も誤出荷として断られる
            OpenInspection<ShipmentReservationInspectionActivity2>("0000000301");
            // A wrong location is refused at once, before any article is read.
            XamarinSession.Enter(Resource.Id.inputEdit, "B-01-01");
            AssertMisShipment<ShipmentReservationInspectionActivity2>("誤ロケーションです。");
            XamarinSession.Enter(Resource.Id.inputEdit, "A-01-01");
            // After the correct location, scanning the NOTE-A4 barcode instead of PEN-001 gives
            // 誤品です。
            XamarinSession.Enter(Resource.Id.inputEdit, "4901234567900");
            AssertMisShipment<ShipmentReservationInspectionActivity2>("誤品です。");
            Assert.DoesNotContain(ZaikoSuiteServer.Data.ShipmentResults, r => r.IndicationSlipNo.CodeValue == "0000000301");
        }

        [Fact]
        public void ShipmentResultWithCustomerThenCountUpScreenWithSlipList()
        {
            decimal pen = XamarinSession.Stock("PEN-001", "A-01-01");
            // results is the baseline; Skip(results) and the final count both measure from it.
            int results = ZaikoSuiteServer.Data.ShipmentResults.Count;
            XamarinSession.Begin(ApplicationEditionType.Enterprise);
            XamarinSession.Open<SubMenuActivity>("出荷");
            XamarinSession.Open<ShipmentHeaderActivity>("出荷実績");
            // The customer code shows the customer's name on the header before 決定.
            XamarinSession.Enter(Resource.Id.cust_edit, "C001");
            Assert.Contains("サンプル商店", AndroidHost.ScreenText());
            XamarinSession.Open<ShipmentResultActivity>("決定");

            // 1 行目 PEN-001 ×5 @A-01-01。2 行目 NOTE-A4 @B-01-01(不良品 4 冊)に 9 冊は在庫マイナスの確認を経て続ける
            foreach (var (barcode, location, quantity) in new[] { ("4901234567894", "A-01-01", "5"), ("4901234567900", "B-01-01", "9") })
            {
                XamarinSession.Enter(Resource.Id.ShipmentResult_ArticleEdit, barcode);
                XamarinSession.Enter(Resource.Id.ShipmentResult_Lot1Edit, "");
                XamarinSession.Enter(Resource.Id.ShipmentResult_Lot2Edit, "");
                XamarinSession.Enter(Resource.Id.ShipmentResult_LocationEdit, location);
                XamarinSession.Enter(Resource.Id.ShipmentResult_QuantityEdit, quantity);
            }
            Assert.Contains("在庫マイナス！", AndroidHost.ScreenText());
            XamarinSession.Press("続行");
            Assert.Contains("002", AndroidHost.ScreenText());
            XamarinSession.Press("登録");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentHeaderActivity), AndroidHost.ScreenText());

            // Single fails if registration added no slip or more than one.
            var slip = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(results));
            Assert.Equal("C001", slip.Customer.Code.CodeValue);
            // Lines are written as article/location/status/quantity, in Details order.
            Assert.Equal(new[] { "PEN-001/A-01-01/00/5", "NOTE-A4/B-01-01/01/9" },
                slip.Details.Select(d => d.Article.ArticleCode.CodeValue + "/" + d.Location.Code.CodeValue + "/" + d.StockStatus.Code.CodeValue + "/" + d.Quantity.Value.ToString("0")));
            Assert.Equal(pen - 5, XamarinSession.Stock("PEN-001", "A-01-01"));

            // 数量カウントアップの設定では、得意先の後の画面は品目の読み取りごとに 1 ずつ数え、伝票を端末の中で組み立てる
            var settings = new UIHelper().SystemSettings;
            settings.QuantityCountUpShipmentResult = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            // pen is read again because the first slip already took 5, so the last check measures
            // only the count-up slip.
            pen = XamarinSession.Stock("PEN-001", "A-01-01");
            // Registration left the app on ShipmentHeaderActivity, so the next customer is typed
            // there without going back through the menus.
            XamarinSession.Enter(Resource.Id.cust_edit, "C002");
            XamarinSession.Open<ShipmentResultActivity2>("決定");
            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-01");
            // Four scans at A-01-01: PEN-001 twice, then ERASER-01 and NOTE-A4 once each, making 4
            // items on 3 lines.
            foreach (var barcode in new[] { "4901234567894", "4901234567894", "4901234567917", "4901234567900" })
                XamarinSession.Enter(Resource.Id.ArticleEdit, barcode);
            Assert.Contains("合計　4点", AndroidHost.ScreenText());

            // 入力中の明細の一覧で、消しゴムの行を選んで消す
            XamarinSession.Tap(Resource.Id.CounterImage);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is InputSlipListActivity && AndroidHost.ScreenText().Contains("3行 / 4点")), AndroidHost.ScreenText());
            XamarinSession.Press("ERASER-01");
            XamarinSession.Press("削除");
            XamarinSession.Answer("削除します");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains("2行 / 3点")), AndroidHost.ScreenText());
            AndroidHost.PressKey(Android.Views.Keycode.F1);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentResultActivity2), AndroidHost.ScreenText());

            // A-01-01 にノートの在庫はないので、登録は在庫マイナスのお知らせを経る
            XamarinSession.Press("登録");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MessageNoticeActivity2), AndroidHost.ScreenText());
            Assert.Contains("在庫がマイナスになります。", AndroidHost.ScreenText());
            Assert.Contains("ノート A4", AndroidHost.ScreenText());
            XamarinSession.Press("登録");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentHeaderActivity), AndroidHost.ScreenText());

            slip = ZaikoSuiteServer.Data.ShipmentResults.Last();
            // Two slips in total since the baseline; Last() is the count-up slip, holding 2
            // PEN-001 and 1 NOTE-A4 at A-01-01.
            Assert.Equal(results + 2, ZaikoSuiteServer.Data.ShipmentResults.Count);
            Assert.Equal("C002", slip.Customer.Code.CodeValue);
            Assert.Equal(new[] { "PEN-001/A-01-01/2", "NOTE-A4/A-01-01/1" },
                slip.Details.Select(d => d.Article.ArticleCode.CodeValue + "/" + d.Location.Code.CodeValue + "/" + d.Quantity.Value.ToString("0")));
            Assert.Equal(pen - 2, XamarinSession.Stock("PEN-001", "A-01-01"));
        }

        [Fact]
        public void InspectionHeaderRefusesUnknownOrUnreadySlipAndWarnsOfAnotherWorkersPicking()
        {
            // unready is set to Incomplete so the header will refuse it. taken gets admin as its
            // first inspection account and Inspecting status, which is the state the header
            // reports.
            var unready = CopyOf(ZaikoSuiteServer.Data.ShipmentIndications, "0000000201");
            unready.WorkingStatus = ResultWorkingStatus.Incomplete;
            var taken = CopyOf(ZaikoSuiteServer.Data.ShipmentReservations, "0000000301");
            // Accounts is keyed by group; this takes the account with ID admin in ZS0001.
            taken.Inspection1StartAccount = ZaikoSuiteServer.Data.Accounts["ZS0001"].First(a => a.ID.CodeValue == "admin");
            taken.WorkingStatus = ResultWorkingStatus.Inspecting;
            XamarinSession.Begin(ApplicationEditionType.Enterprise);
            var settings = new UIHelper().SystemSettings;

            // 出荷指示: ない伝票No と、まだ指示のままの伝票は検品に進まない
            settings.ShipmentReservationEnabled = false;
            XamarinSession.Open<SubMenuActivity>("出荷");
            XamarinSession.Open<ShipmentInspectionHeaderActivity>("出荷検品");
            XamarinSession.Enter(Resource.Id.TargetSlipNoEdit, "0000009999");
            XamarinSession.Answer("該当する出荷指示伝票がありません");
            // An existing but Incomplete slip passes the number lookup, and is refused only when
            // 決定 is pressed.
            XamarinSession.Enter(Resource.Id.TargetSlipNoEdit, unready.SlipNo.CodeValue);
            XamarinSession.Press("決定");
            XamarinSession.Answer("検品を開始できる状態ではありません");
            Assert.IsType<ShipmentInspectionHeaderActivity>(AndroidHost.CurrentActivity);
            Assert.DoesNotContain(ZaikoSuiteServer.Data.ShipmentResults, r => r.IndicationSlipNo.CodeValue == unready.SlipNo.CodeValue);

            // 出荷引当: 他のアカウントがピッキング中の伝票は作業開始済を知らせ、続けると引き継ぐ
            XamarinSession.Open<MainMenuActivity>("メニュー");
            settings.ShipmentReservationEnabled = true;
            XamarinSession.Open<SubMenuActivity>("出荷");
            XamarinSession.Open<ShipmentInspectionHeaderActivity>("出荷検品");
            XamarinSession.Enter(Resource.Id.TargetSlipNoEdit, taken.SlipNo.CodeValue);
            XamarinSession.Press("決定");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MessageNoticeActivity), AndroidHost.ScreenText());
            Assert.Contains("アカウント「admin」が作業を開始しています。", AndroidHost.ScreenText());
            // Answering yes takes the slip over: the picking screen opens and the start account
            // changes from admin to user01.
            XamarinSession.Tap(Resource.Id.AnswerYesImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentReservationInspectionActivity), AndroidHost.ScreenText());
            Assert.Equal("user01", taken.Inspection1StartAccount.ID.CodeValue);
        }
    }
}
