// Xamarin 版アプリ(005)の試験: ライセンス確認の後ろから始めた倉庫のアカウントのメニュー。
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using Xunit;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [Collection("Server")]
    public class XamarinMenuTests : IDisposable
    {
        public void Dispose() => AndroidHost.Reset();

        [Fact]
        public void WarehouseAccountMenuOffersEveryJobAndScreenOutlastsAutoLogoutPoll()
        {
            XamarinSession.Begin(ApplicationEditionType.INV);
            foreach (var label in new[] { "入荷", "出荷", "振替", "棚卸", "在庫参照", "ツール" })
            {
                Assert.True(XamarinSession.FindText(label) != null, label + " missing:\n" + AndroidHost.ScreenText());
            }

            // 自動ログアウトの見回り(5秒ごと)を越えても、開いた画面はそのまま
            XamarinSession.Open<SubMenuActivity>("入荷");
            AndroidHost.RunFor(6000);
            Assert.IsType<SubMenuActivity>(AndroidHost.CurrentActivity);
            Assert.NotNull(XamarinSession.FindText("入荷実績"));
        }
    }
}
