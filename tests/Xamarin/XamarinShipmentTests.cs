// Xamarin 版アプリ(005)の試験: 出荷の仕事。ライセンス確認の後ろから始め、画面を利用者と同じく操作し、サーバーの代役の持つデータを確かめる。
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment;
using Xunit;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [Collection("Server")]
    public class XamarinShipmentTests : IDisposable
    {
        public void Dispose() => AndroidHost.Reset();

        private static string Lines(IEnumerable<SlipDetail> details)
            => string.Join(" ", details.Select(d => d.Article.ArticleCode.CodeValue + "/" + d.Lot + "/" + d.Location.LocationCode.CodeValue + "/" + d.Quantity.Value.ToString("0")));

        [Fact]
        public void ShipmentInspectionInspectsEveryLineOfIndication()
        {
            XamarinSession.Begin(ApplicationEditionType.Enterprise);
            // システム設定: 出荷引当を使わない(出荷検品は出荷指示を検品する)
            new UIHelper().SystemSettings.ShipmentReservationEnabled = false;
            XamarinSession.Open<SubMenuActivity>("出荷");
            XamarinSession.Open<ShipmentInspectionHeaderActivity>("出荷検品");
            XamarinSession.Enter("0000000202");
            Assert.Contains("オフィス堂", AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.ConfirmImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentInspectionActivity, 5000), AndroidHost.ScreenText());

            // 品目・ロット1・ロット2・ロケーション・在庫状態(そのまま)・数量
            foreach (var input in new[] { "4901234567894", "L2501", "", "A-01-02", "", "4", "4901234567917", "L2502", "2027-03", "A-01-02", "", "10" })
            {
                XamarinSession.Enter(input);
            }
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains("全て検品済です"), 5000), AndroidHost.ScreenText());

            var result = ZaikoSuiteServer.Data.ShipmentResults.Single(r => r.IndicationSlipNo.CodeValue == "0000000202");
            Assert.Equal("PEN-001/L2501/A-01-02/4 ERASER-01/L2502/A-01-02/10", Lines(result.Details));
            Assert.Equal(ResultWorkingStatus.Completed, ZaikoSuiteServer.Data.ShipmentIndications.Single(i => i.SlipNo.CodeValue == "0000000202").WorkingStatus);
        }

        [Fact]
        public void ReservationPickingPicksEveryLineOfReservation()
        {
            XamarinSession.Begin(ApplicationEditionType.Enterprise);
            XamarinSession.Open<SubMenuActivity>("出荷");
            XamarinSession.Open<ShipmentInspectionHeaderActivity>("出荷検品");
            XamarinSession.Enter("0000000301");
            Assert.Contains("引当出荷", AndroidHost.ScreenText());
            int before = ZaikoSuiteServer.Data.ShipmentResults.Count;
            XamarinSession.Tap(Resource.Id.ConfirmImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ShipmentReservationInspectionActivity, 5000), AndroidHost.ScreenText());

            // 引当の行ごとに: ロケーション・品目・在庫状態(そのまま)・数量
            foreach (var input in new[] { "A-01-01", "4901234567894", "", "6", "A-01-02", "4901234567900", "", "4" })
            {
                XamarinSession.Enter(input);
            }
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains("全て検品済です"), 5000), AndroidHost.ScreenText());

            var result = Assert.Single(ZaikoSuiteServer.Data.ShipmentResults.Skip(before));
            Assert.Equal("PEN-001//A-01-01/6 NOTE-A4//A-01-02/4", Lines(result.Details));
            Assert.Equal(ResultWorkingStatus.Completed, ZaikoSuiteServer.Data.ShipmentReservations.Single(r => r.SlipNo.CodeValue == "0000000301").WorkingStatus);
        }
    }
}
