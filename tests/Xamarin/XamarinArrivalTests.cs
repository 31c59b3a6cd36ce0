// Xamarin 版アプリ(005)の試験: 入荷の仕事。ライセンス確認の後ろから始め、画面を利用者と同じく操作し、サーバーの代役の持つデータを確かめる。
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using Xunit;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [FromSeed]
    [Collection("Server")]
    public class XamarinArrivalTests : IDisposable
    {
        public void Dispose() => AndroidHost.Reset();

        [Fact]
        public void ArrivalResultWithSupplierRegistersTwoLines()
        {
            XamarinSession.Begin(ApplicationEditionType.INV);
            // システム設定: 入荷実績は仕入先を入力する
            new UIHelper().SystemSettings.HT_ArrivalResult_UseSupplier = true;
            XamarinSession.Open<SubMenuActivity>("入荷");
            XamarinSession.Open<ArrivalHeaderActivity>("入荷実績");
            XamarinSession.Enter(Resource.Id.supplierEdit, "S001");
            XamarinSession.Open<ArrivalResultActivity>("決定");

            // 登録されていない品目は断られ、入力し直せる
            XamarinSession.Enter(Resource.Id.ArticleEdit, "4900000000000");
            XamarinSession.Answer("この品目は登録されていません");

            XamarinSession.Enter(Resource.Id.ArticleEdit, "4901234567894");
            XamarinSession.Enter(Resource.Id.Lot1Edit, "LOTA");
            XamarinSession.Enter(Resource.Id.Lot2Edit, "");
            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-01");
            XamarinSession.Press("SKIP");
            XamarinSession.Enter(Resource.Id.QuantityEdit, "5");
            XamarinSession.Enter(Resource.Id.ArticleEdit, "4901234567900");
            XamarinSession.Enter(Resource.Id.Lot1Edit, "");
            XamarinSession.Enter(Resource.Id.Lot2Edit, "");
            XamarinSession.Enter(Resource.Id.LocationEdit, "A-01-02");
            XamarinSession.Press("SKIP");
            XamarinSession.Enter(Resource.Id.QuantityEdit, "3");
            int before = ZaikoSuiteServer.Data.ArrivalResults.Count;
            XamarinSession.Open<ArrivalHeaderActivity>("登録");

            var slip = Assert.Single(ZaikoSuiteServer.Data.ArrivalResults.Skip(before));
            Assert.Equal("S001", slip.Supplier.SupplierCode.CodeValue);
            Assert.Equal(new[] { "PEN-001/LOTA/A-01-01/5", "NOTE-A4//A-01-02/3" },
                slip.Details.Select(d => d.Article.ArticleCode.CodeValue + "/" + d.Lot + "/" + d.Location.LocationCode.CodeValue + "/" + d.Quantity.Value.ToString("0")));
        }
    }
}
