// Xamarin 版アプリ(005)の試験: ライセンス確認の後ろから始めた倉庫のアカウントのメニュー。
using Android.Views;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting;
using Xunit;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [FromSeed]
    [Collection("Server")]
    public class XamarinMenuTests : IDisposable
    {
        public void Dispose() => AndroidHost.Reset();

        [Fact]
        public void WarehouseAccountMenusOfferEveryJobAndScreenOutlastsAutoLogoutPoll()
        {
            XamarinSession.Begin(ApplicationEditionType.Enterprise);
            // The entries each submenu must show for a warehouse account in the Enterprise
            // edition.
            var subMenus = new Dictionary<string, string[]>
            {
                ["入荷"] = new[] { "入荷実績", "入荷検品", "入荷返品", "倉庫間入荷" },
                ["出荷"] = new[] { "出荷実績", "出荷検品", "出荷返品", "倉庫間出荷" },
                ["振替"] = new[] { "移動", "移動＆在庫状態変更" },
                ["在庫参照"] = new[] { "品目別", "詳細" },
                ["ツール"] = new[] { "現品票発行" },
            };
            // Inventory sits directly on the main menu, with no submenu.
            Assert.NotNull(XamarinSession.FindText("棚卸"));
            foreach (var menu in subMenus)
            {
                XamarinSession.Open<SubMenuActivity>(menu.Key);
                foreach (var entry in menu.Value)
                {
                    // On failure, the message names the menu and entry and dumps the screen.
                    Assert.True(XamarinSession.FindText(entry) != null, menu.Key + ": " + entry + " missing:\n" + AndroidHost.ScreenText());
                }
                // F1 leaves the submenu; waiting for MainMenuActivity makes sure the next Open
                // presses an item on the main menu.
                AndroidHost.PressKey(Keycode.F1);
                Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MainMenuActivity, 5000), AndroidHost.ScreenText());
            }

            // 設定・確認(メニューの歯車)
            XamarinSession.Tap(Resource.Id.titleSettingsButtonImage);
            Assert.IsType<SettingMenuActivity>(AndroidHost.CurrentActivity);
            Assert.NotNull(XamarinSession.FindText("プリンター"));
            Assert.NotNull(XamarinSession.FindText("QRコード現品票"));
            XamarinSession.Open<DeviceInfoActivity>("デバイス情報");
            // The device info screen shows the model string reported by Android.OS.Build.Model.
            Assert.Contains(Android.OS.Build.Model, AndroidHost.ScreenText());

            // 自動ログアウトの見回り(5秒ごと)を越えても、開いた画面はそのまま
            AndroidHost.RunFor(6000);
            Assert.IsType<DeviceInfoActivity>(AndroidHost.CurrentActivity);
        }
    }
}
