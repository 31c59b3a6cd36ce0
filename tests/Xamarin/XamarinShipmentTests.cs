// Xamarin 版アプリ(005)の試験: 出荷の仕事。ライセンス確認の後ろから始め、画面を利用者と同じく操作し、サーバーの代役の持つデータを確かめる。
using System.Linq;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using Xunit;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [FromSeed]
    [Collection("Server")]
    public class XamarinShipmentTests : IDisposable
    {
        public void Dispose() => AndroidHost.Reset();

        /// <summary>WH01 の品目・ロケーション(良品・ロットなし)の在庫数</summary>
        private static decimal Stock(string articleCode, string location) =>
            ZaikoSuiteServer.Data.Stocks.Where(s => s.Article.ArticleCode.CodeValue == articleCode && s.Location.Warehouse.Code.CodeValue == "WH01"
                && s.Location.Code.CodeValue == location && s.Lot == "" && s.Status.Code.CodeValue == "00").Sum(s => s.ExistingQuantity.Value);

        /// <summary>見本の伝票を写し、新しい伝票No で代役サーバーに置く(他の試験が見本の伝票を使っても、この試験の伝票は手つかず)</summary>
        private static T CopyOf<T>(System.Collections.Generic.List<T> slips, string slipNo) where T : Slip
        {
            var copy = (T)slips.First(s => s.SlipNo.CodeValue == slipNo).Clone();
            copy.SlipNo = ZaikoSuiteServer.Data.NewSlipNo();
            copy.Details.ForEach(d => d.SlipNo = copy.SlipNo);
            slips.Add(copy);
            return copy;
        }

        /// <summary>出荷メニューから出荷検品を開き、伝票No を入れて検品(ピッキング)画面を開く</summary>
        private static TActivity OpenInspection<TActivity>(string slipNo, bool openMenu = true) where TActivity : Android.App.Activity
        {
            if (openMenu)
            {
                XamarinSession.Open<SubMenuActivity>("出荷");
                XamarinSession.Open<ShipmentInspectionHeaderActivity>("出荷検品");
            }
            XamarinSession.Enter(Resource.Id.TargetSlipNoEdit, slipNo);
            Assert.Contains(slipNo, AndroidHost.ScreenText());
            return XamarinSession.Open<TActivity>("決定");
        }

        [Fact]
        public void ReservationPickingPicksStopsAndCompletesInCountUpScreen()
        {
            var slip = CopyOf(ZaikoSuiteServer.Data.ShipmentReservations, "0000000301");
            decimal pen = Stock("PEN-001", "A-01-01"), note = Stock("NOTE-A4", "A-01-02");
            XamarinSession.Begin(ApplicationEditionType.Enterprise);

            // 1 行目(PEN-001 ×6 @A-01-01)をロケーション・品目・在庫状態・数量の順にピッキングする
            OpenInspection<ShipmentReservationInspectionActivity>(slip.SlipNo.CodeValue);
            XamarinSession.Enter(Resource.Id.InspectionInputEdit, "A-01-01");
            XamarinSession.Enter(Resource.Id.InspectionInputEdit, "4901234567894");
            XamarinSession.Enter(Resource.Id.InspectionInputEdit, "");
            XamarinSession.Enter(Resource.Id.InspectionInputEdit, "6");
            Assert.Contains("NOTE-A4", AndroidHost.ScreenText());

            // 2 行目に別の品目は誤出荷として断られる
            XamarinSession.Enter(Resource.Id.InspectionInputEdit, "A-01-02");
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
            for (int i = 0; i < 4; i++)
                XamarinSession.Enter(Resource.Id.inputEdit, "4901234567900");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MessageNoticeActivity), AndroidHost.ScreenText());
            Assert.Contains("全て検品済です", AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.BackImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentInspectionHeaderActivity), AndroidHost.ScreenText());

            Assert.Equal(ResultWorkingStatus.Completed, slip.WorkingStatus);
            var result = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults, r => r.IndicationSlipNo.CodeValue == slip.SlipNo.CodeValue);
            Assert.Equal(new[] { "PEN-001/A-01-01/6", "NOTE-A4/A-01-02/4" },
                result.Details.Select(d => d.Article.ArticleCode.CodeValue + "/" + d.Location.Code.CodeValue + "/" + d.Quantity.Value.ToString("0")));
            Assert.Equal(pen - 6, Stock("PEN-001", "A-01-01"));
            Assert.Equal(note - 4, Stock("NOTE-A4", "A-01-02"));
        }

        [Fact]
        public void IndicationInspectionInspectsLinesAndFinishesInCountUpScreen()
        {
            // 2 行目は ERASER-01 @B-01-01 の代わりに、他の試験が在庫を空にしない PEN-001 @A-01-01 ×3 にする
            var slip = CopyOf(ZaikoSuiteServer.Data.ShipmentIndications, "0000000201");
            var penLine = ZaikoSuiteServer.Data.ShipmentReservations.First(s => s.SlipNo.CodeValue == "0000000301").Details[0];
            (slip.Details[1].Article, slip.Details[1].Location) = (penLine.Article, penLine.Location);
            decimal note = Stock("NOTE-A4", "A-01-02"), pen = Stock("PEN-001", "A-01-01");
            XamarinSession.Begin(ApplicationEditionType.Enterprise);
            // 引当を使わない設定では、出荷検品は出荷指示を検品する
            new UIHelper().SystemSettings.ShipmentReservationEnabled = false;

            // 1 行目(NOTE-A4 ×5 @A-01-02)を全数、2 行目(PEN-001 ×3 @A-01-01)を 2 個だけ検品して閉じる
            OpenInspection<ShipmentInspectionActivity>(slip.SlipNo.CodeValue);
            foreach (var (barcode, location, quantity) in new[] { ("4901234567900", "A-01-02", "5"), ("4901234567894", "A-01-01", "2") })
            {
                XamarinSession.Enter(Resource.Id.ArticleEdit, barcode);
                XamarinSession.Enter(Resource.Id.Lot1Edit, "");
                XamarinSession.Enter(Resource.Id.Lot2Edit, "");
                XamarinSession.Enter(Resource.Id.LocationEdit, location);
                XamarinSession.Enter(Resource.Id.StockStatusEdit, "");
                XamarinSession.Enter(Resource.Id.QuantityEdit, quantity);
            }
            Assert.Equal(new[] { 0m, 1m }, slip.Details.Cast<ShipmentIndicationSlipDetail>().Select(d => d.UndoneRealQuantity.Value));
            XamarinSession.Press("戻る");
            XamarinSession.Press("戻る");
            Assert.IsType<ShipmentInspectionHeaderActivity>(AndroidHost.CurrentActivity);

            // 数量カウントアップ検品の設定では、残りの 1 個をロケーションと品目の読み取りで終える
            var settings = new UIHelper().SystemSettings;
            settings.QuantityCountUpShipmentInspection = true;
            settings.HT_UseLot1 = settings.HT_UseLot2 = false;
            OpenInspection<ShipmentInspectionActivity2>(slip.SlipNo.CodeValue, openMenu: false);
            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-01");
            XamarinSession.Enter(Resource.Id.articleEdit, "4901234567894");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MessageNoticeActivity), AndroidHost.ScreenText());
            Assert.Contains("全て検品済です", AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.BackImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentInspectionHeaderActivity), AndroidHost.ScreenText());

            Assert.Equal(ResultWorkingStatus.Completed, slip.WorkingStatus);
            var result = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults, r => r.IndicationSlipNo.CodeValue == slip.SlipNo.CodeValue);
            Assert.Equal(new[] { "NOTE-A4/A-01-02/5", "PEN-001/A-01-01/2", "PEN-001/A-01-01/1" },
                result.Details.Select(d => d.Article.ArticleCode.CodeValue + "/" + d.Location.Code.CodeValue + "/" + d.Quantity.Value.ToString("0")));
            Assert.Equal(note - 5, Stock("NOTE-A4", "A-01-02"));
            Assert.Equal(pen - 3, Stock("PEN-001", "A-01-01"));
        }
    }
}
