// MAUI アプリのメニュー（MenuPage → SubMenuPage、SettingMenuPage → SettingSubMenuPage）を、ライセンス確認の後ろから
// 利用者と同じ操作（行を押す、ボタンを押す）で確かめる。
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui;
using MelleLix.ZaikoSuite.Maui.Views.Inventory;
using MelleLix.ZaikoSuite.Maui.Views.Menu;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiMenuTests : IClassFixture<MauiAppFixture>
    {
        private static List<string> MenuTexts(Page page, string list)
            => MauiHost.Items(MauiHost.Control<CollectionView>(page, list)).Select(v => ((MenuItem)v.BindingContext).Text).ToList();

        /// <summary>
        /// 倉庫会社のアカウントのメニューには入荷・出荷・振替・棚卸・在庫参照・ツールが並び、各サブメニューに業務が並ぶ（INV 版は検品も）。
        /// 歯車から設定・確認 → 実績ヘッダ初期値。開いた画面は自動ログアウトの確認（5秒ごと）の後も開いたまま。
        /// </summary>
        [Fact]
        public void Menus_OfferJobsForWarehouseAccount_AndStayPastAutoLogoutPoll()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.INV);
            Assert.Equal(new[] { "入荷", "出荷", "振替", "棚卸", "在庫参照", "ツール" }, MenuTexts(menu, "MenuListView"));

            var expected = new Dictionary<string, string[]>
            {
                ["入荷"] = ["入荷実績", "入荷検品", "入荷返品", "倉庫間入荷"],
                ["出荷"] = ["出荷実績", "出荷検品", "出荷返品", "倉庫間出荷"],
                ["振替"] = ["移動", "移動＆在庫状態変更", "在庫状態変更"],
                ["在庫参照"] = ["品目別", "詳細"],
                ["ツール"] = ["現品票発行", "バーコード検証"],
            };
            foreach (var (name, jobs) in expected)
            {
                var sub = MauiSession.Open(menu, name);
                Assert.IsType<SubMenuPage>(sub);
                Assert.Equal(jobs, MenuTexts(sub, "SubMenuListView"));
                MauiSession.Press(sub, "BackButton");
                Assert.Same(menu, MauiSession.WaitFor<MenuPage>());
            }
            Assert.IsType<InventoryPage>(MauiSession.Open(menu, "棚卸"));
            MauiHost.Window.Dispatcher.Dispatch(() => MauiHost.CurrentPage.Navigation.PopAsync(false));
            MauiSession.WaitFor<MenuPage>();

            MauiSession.Press(menu, "SettingsImage");
            var settings = MauiSession.WaitFor<SettingMenuPage>();
            var header = MauiSession.TapText(settings, "SettigMenuListView", "実績ヘッダ初期値");
            Assert.IsType<SettingSubMenuPage>(header);
            Assert.Equal(new[] { "仕入先", "出荷先" }, MenuTexts(header, "SubMenuListView"));

            MauiHost.RunFor(6000);
            Assert.Same(header, MauiHost.CurrentPage);
            Assert.False(AutoLogoutManager.IsAutoLogOut);
        }
    }
}
