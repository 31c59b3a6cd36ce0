// MAUI アプリのメニュー（MenuPage → SubMenuPage、SettingMenuPage → SettingSubMenuPage）を、ライセンス確認の後ろから
// 利用者と同じ操作（行を押す、ボタンを押す）で確かめる。
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui;
using MelleLix.ZaikoSuite.Maui.Views.Menu;
using Xunit;
using ZaikoSuiteHost;

namespace ZaikoSuite.Tests.Maui
{
    [Collection("AndroidHost")]
    public class MauiMenuTests : IClassFixture<MauiAppFixture>
    {
        private static List<string> MenuTexts(Page page, string list)
            => MauiHost.Items(MauiHost.Control<CollectionView>(page, list)).Select(v => ((MenuItem)v.BindingContext).Text).ToList();

        /// <summary>
        /// 倉庫会社のアカウントのメニューには入荷・出荷・振替・棚卸・在庫参照・ツールが並び、開いた画面は自動ログアウトの確認（5秒ごと）の後も開いたまま。
        /// </summary>
        [Fact]
        public void Menu_OffersAllJobsForWarehouseAccount_AndStaysPastAutoLogoutPoll()
        {
            var menu = MauiSession.Begin(ApplicationEditionType.INV);
            Assert.Equal(new[] { "入荷", "出荷", "振替", "棚卸", "在庫参照", "ツール" }, MenuTexts(menu, "MenuListView"));

            var sub = MauiSession.Open(menu, "入荷");
            Assert.IsType<SubMenuPage>(sub);
            Assert.Equal(new[] { "入荷実績", "入荷検品", "入荷返品", "倉庫間入荷" }, MenuTexts(sub, "SubMenuListView"));

            MauiHost.RunFor(6000);
            Assert.Same(sub, MauiHost.CurrentPage);
            Assert.False(AutoLogoutManager.IsAutoLogOut);
        }
    }
}
