// Xamarin 版アプリ(005)の試験: 入力の補助。仕事の画面から利用者と同じく品目選択・日付入力・確認の知らせを開き、
// 選んだ値が呼んだ画面に入って登録されたことをサーバーの代役で確かめる。
using System.Linq;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using Xunit;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [FromSeed]
    [Collection("Server")]
    public class XamarinInputHelperTests : IDisposable
    {
        /// <summary>
        /// Resets the host after each test, since each test's Begin drives the app from a new
        /// start.
        /// </summary>
        public void Dispose() => AndroidHost.Reset();

        [Fact]
        public void ShipmentReturnTakesTheArticleChosenByNameAndTheLotDatePicked()
        {
            // サーバーの設定: ロット1は日付(年月日)で、日付入力の補助を使う
            ZaikoSuiteServer.Data.SystemSettings.DateFormatingLot1 = DateFormatingType.YearMonthDay1;
            ZaikoSuiteServer.Data.SystemSettings.UseDateInputHelperForLot1 = true;
            // Captured before the screen opens, so the later wait detects exactly one new shipment
            // result.
            int slips = ZaikoSuiteServer.Data.ShipmentResults.Count;
            XamarinSession.Begin(ApplicationEditionType.INV);
            XamarinSession.Open<SubMenuActivity>("出荷");
            XamarinSession.Open<ShipmentReturnActivity>("出荷返品");

            // 入力方法を品名に切り替え(キーコード → 品目コード → 品名)、名前の一語で引くと二品目の選択画面が開く
            XamarinSession.Tap(Resource.Id.SwitchImageView);
            XamarinSession.Tap(Resource.Id.SwitchImageView);
            // One word of the name is typed. It matches two articles, so instead of filling the
            // field the app opens the selection screen.
            XamarinSession.Enter(Resource.Id.ArticleEdit, "消しゴム");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ArticleSelectActivity, 5000), AndroidHost.ScreenText());
            // Extra time for the selection screen to settle before its 2件 count and codes are
            // read.
            AndroidHost.RunFor(700);
            Assert.Contains("2件", AndroidHost.ScreenText());
            Assert.Contains("ERASER-01", AndroidHost.ScreenText());
            // Pressing the row returns to the return screen with ERASER-02 filled in, which the
            // next wait checks.
            XamarinSession.Press("消しゴム 白");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentReturnActivity && AndroidHost.ScreenText().Contains("ERASER-02"), 5000), AndroidHost.ScreenText());

            // ロット1は日付入力で 2027年6月30日 を選ぶ
            XamarinSession.Press("日付入力");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentDialog != null, 5000), AndroidHost.ScreenText());
            // The DatePicker month is zero-based, so 5 means June. Together with the Lot1
            // YearMonthDay1 format set above, the field reads "2027/06/30".
            AndroidHost.CurrentDialog.Window.FindViewById<Android.Widget.DatePicker>(Resource.Id.DatePicker).UpdateDate(2027, 5, 30);
            XamarinSession.Answer("日付を選択");
            Assert.Equal("2027/06/30", AndroidHost.Find<Android.Widget.EditText>(Resource.Id.Lot1Edit).Text);

            // ロット2はスキップ、ロケーション、在庫状態はそのまま、数量を打って登録する
            XamarinSession.Tap(Resource.Id.SkipImageView);
            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-01");
            XamarinSession.Tap(Resource.Id.SkipImageView);
            XamarinSession.Enter(Resource.Id.QuantityEdit, "5");
            XamarinSession.Press("登録");
            Assert.True(AndroidHost.RunUntil(() => ZaikoSuiteServer.Data.ShipmentResults.Count == slips + 1, 10000), AndroidHost.ScreenText());
            // Assert.Single also fails if the return produced more than one line; it returns the
            // only detail.
            var returned = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Last().Details);
            Assert.Equal("ERASER-02@A-01-01 2027/06/30:5", returned.Article.ArticleCode.CodeValue + "@" + returned.Location.Code.CodeValue + " " + returned.Lot + ":" + returned.Quantity.Value.ToString("0"));
        }

        [Fact]
        public void ShipmentInspectionOverQuantityNoticeAnsweredNoThenYes()
        {
            // サーバーの設定: 出荷指示を検品し、指示数の超過を(確かめた上で)認める
            ZaikoSuiteServer.Data.SystemSettings.ShipmentReservationEnabled = false;
            ZaikoSuiteServer.Data.SystemSettings.ShipmentInspectionAllowExcessQuantity = true;
            var slip = ZaikoSuiteServer.Data.ShipmentIndications.First(s => s.SlipNo.CodeValue == "0000000201");
            // The first detail is cast so its UndoneRealQuantity and IsDone can be read while the
            // screen works.
            var line = (IndicationSlipDetail)slip.Details[0];
            XamarinSession.Begin(ApplicationEditionType.Enterprise);
            XamarinSession.Open<SubMenuActivity>("出荷");
            XamarinSession.Open<ShipmentInspectionHeaderActivity>("出荷検品");
            XamarinSession.Enter(Resource.Id.TargetSlipNoEdit, slip.SlipNo.CodeValue);
            XamarinSession.Open<ShipmentInspectionActivity>("決定");

            // 1 行目(NOTE-A4 ×5 @A-01-02)に 7: 超過の知らせに「いいえ」で数量の入力へ戻り、打ち直して「はい」で検品する
            XamarinSession.Enter(Resource.Id.ArticleEdit, "4901234567900");
            XamarinSession.Enter(Resource.Id.Lot1Edit, "");
            XamarinSession.Enter(Resource.Id.Lot2Edit, "");
            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-02");
            XamarinSession.Enter(Resource.Id.StockStatusEdit, "");
            // 7 is 2 more than the instructed 5 for this line, which brings up the excess notice.
            XamarinSession.Enter(Resource.Id.QuantityEdit, "7");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MessageNoticeActivity, 5000), AndroidHost.ScreenText());
            Assert.Contains("数量が指示数を超過しています。", AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.AnswerNoImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentInspectionActivity, 5000), AndroidHost.ScreenText());
            // Answering No records nothing: the line's undone quantity is still the full 5.
            Assert.Equal(5m, line.UndoneRealQuantity.Value);
            XamarinSession.Enter(Resource.Id.QuantityEdit, "7");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MessageNoticeActivity, 5000), AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.AnswerYesImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentInspectionActivity, 5000), AndroidHost.ScreenText());
            // IsDone is polled because the inspection is saved after the screen returns.
            Assert.True(AndroidHost.RunUntil(() => line.IsDone, 5000), AndroidHost.ScreenText());
            // Single fails if no shipment result, or more than one, refers to this indication.
            var result = ZaikoSuiteServer.Data.ShipmentResults.Single(r => r.IndicationSlipNo.CodeValue == slip.SlipNo.CodeValue);
            Assert.Equal("NOTE-A4@A-01-02:7", string.Join(", ", result.Details.Select(d => d.Article.ArticleCode.CodeValue + "@" + d.Location.Code.CodeValue + ":" + d.Quantity.Value.ToString("0"))));
        }
    }
}
