// MAUI アプリのログイン画面（LoginPage）を、ホストの代役（stubs/AndroidHost）で Android と同じ順に起動したアプリで、
// 利用者と同じ操作（入力欄に打つ、ボタンを押す、選択肢を選ぶ）で確かめる。サーバーはプロセス内の代役。
using ZaikoSuiteHost;
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.Maui.Views.Menu;
using MelleLix.ZaikoSuite.Maui.Views.Setting;
using Microsoft.Maui.Storage;
using MelleLix.ZaikoSuite.Maui.Views.UIControls;
using MelleLix.ZaikoSuite.Server;
using Xunit;

namespace ZaikoSuite.Tests.Maui
{
    /// <summary>
    /// サーバーの代役とアプリを一度だけ起動する（MAUI のアプリはプロセスに一つ）。サーバーはプロセスの終わりまで動かしておく。
    /// ほかの試験が Android の代役を初めに戻していたら、アプリを起動し直す。
    /// </summary>
    public sealed class MauiAppFixture : IDisposable
    {
        /// <summary>
        /// xUnit builds this fixture once per test class and shares it. The server starts only
        /// while MauiHost.Window is null, meaning the app has never been started in this process,
        /// so later classes reuse the running server. The app reads the server's location back from
        /// ZaikoSuiteServer.Address instead of it being fixed here.
        /// </summary>
        public MauiAppFixture()
        {
            if (MauiHost.Window == null) ZaikoSuiteServer.Start(0);
            if (Android.App.AndroidHost.CurrentActivity is not MelleLix.ZaikoSuite.Maui.Platforms.MainActivity)
                MauiHost.Start(Path.Combine(Path.GetTempPath(), "zaikosuite-maui-test-" + Guid.NewGuid().ToString("N") + ".json"), ZaikoSuiteServer.Address);
        }

        /// <summary>
        /// Dispose is empty so the server and the app outlive this class and the next class using
        /// the fixture reuses them.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>
    /// Every class in the "AndroidHost" collection runs one after another rather than in parallel,
    /// because they all drive the single app window and its shared navigation stack.
    /// </summary>
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiLoginTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>ログイン画面に戻し、見えている欄（グループID・ユーザーID）に打って確定する。パスワード欄を返す。</summary>
        private static Entry EnterGroupAndAccount(LoginPage login)
        {
            // The group and account fields are filled only when shown, so the helper works in both
            // page states. The password field must be visible; otherwise the test fails here
            // instead of later.
            var groupEntry = MauiHost.Control<Entry>(login, "GroupIDEntry");
            if (groupEntry.IsVisible) MauiHost.TypeAndSubmit(groupEntry, "ZS0001");
            var accountEntry = MauiHost.Control<Entry>(login, "AccountIDEntry");
            if (accountEntry.IsVisible) MauiHost.TypeAndSubmit(accountEntry, "user01");
            var passwordEntry = MauiHost.Control<Entry>(login, "PasswordEntry");
            Assert.True(passwordEntry.IsVisible);
            return passwordEntry;
        }

        /// <summary>
        /// Any open message is closed with its OK button first, so no popup survives into the next
        /// test. Then the stack is popped to its root, which the wait below expects to be the
        /// LoginPage.
        /// </summary>
        private static LoginPage BackToLogin()
        {
            foreach (var popup in PopupExtensions.OpenPopups.OfType<MessagePopup>()) MauiHost.Tap(MauiHost.Control<Button>(popup, "OkButton"));
            if (MauiHost.CurrentPage is not LoginPage)
            {
                // Navigation is dispatched to the UI thread with animation turned off. The
                // assertion that follows pumps the host until the pop has taken effect.
                MauiHost.Window.Dispatcher.Dispatch(() => MauiHost.Window.Page.Navigation.PopToRootAsync(false));
                Assert.True(MauiHost.RunUntil(() => MauiHost.CurrentPage is LoginPage));
            }
            // Both paths end with a LoginPage current, so this cast matches what the wait just
            // checked.
            return (LoginPage)MauiHost.CurrentPage;
        }

        [Fact]
        public void Login_StopsAtLicenceCheckWithoutDeviceLicence()
        {
            var login = BackToLogin();
            var passwordEntry = EnterGroupAndAccount(login);
            // The password is typed straight into the native EditText without submitting, so only
            // the button tap below starts the login. WrongPassword_ShowsLoginError starts its
            // login by submitting instead.
            Android.App.AndroidHost.Type((Android.Widget.EditText)passwordEntry.Handler.PlatformView, "pass01");
            MauiHost.Tap(MauiHost.Control<Button>(login, "LoginButton"));

            // 代役サーバーの契約には端末ライセンスがないので、ログインはライセンス確認で止まる
            Assert.True(MauiHost.RunUntil(() => PopupExtensions.OpenPopups.OfType<MessagePopup>().Any()), ScreenText.Dump(MauiHost.CurrentPage));
            // Single also fails if more than one message opened, which would happen if the login
            // were started twice.
            var popup = PopupExtensions.OpenPopups.OfType<MessagePopup>().Single();
            Assert.Contains("ライセンス", MauiHost.Control<Label>(popup, "MessageLabel").Text);
            // The same LoginPage instance is still current, so a refused login never navigates
            // away.
            Assert.Same(login, MauiHost.CurrentPage);
        }

        [Fact]
        public void WrongPassword_ShowsLoginError()
        {
            var login = BackToLogin();
            var passwordEntry = EnterGroupAndAccount(login);
            // Submitting the password field is enough to start the login here; the button is not
            // tapped.
            MauiHost.TypeAndSubmit(passwordEntry, "wrong");

            Assert.True(MauiHost.RunUntil(() => PopupExtensions.OpenPopups.OfType<MessagePopup>().Any()), ScreenText.Dump(MauiHost.CurrentPage));
            var popup = PopupExtensions.OpenPopups.OfType<MessagePopup>().Single();
            Assert.Equal("ログインできません", MauiHost.Control<Label>(popup, "TitleLabel").Text);
            Assert.Same(login, MauiHost.CurrentPage);

            // 閉じれば、もう一度ログインボタンを押せる
            MauiHost.Tap(MauiHost.Control<Button>(popup, "OkButton"));
            // After OK, no message stays open. The login button is enabled again, so a failed
            // attempt leaves the page usable.
            Assert.Empty(PopupExtensions.OpenPopups.OfType<MessagePopup>());
            Assert.True(MauiHost.Control<Button>(login, "LoginButton").IsEnabled);
        }

        /// <summary>
        /// ログインの道筋: 版ラベルを7回押すと出るサーバー設定画面でアドレスを保存し、（ライセンス確認の後ろで）荷主選択・倉庫選択からメニューへ、
        /// メニューの倉庫ボタンで倉庫を替え、ログアウトでログイン画面へ戻る。
        /// </summary>
        [Fact]
        public void LoginPath_ServerSetting_NinushiAndWarehouseSelect_Menu_Logout()
        {
            // This uses the shared MauiSession helper rather than this class's private
            // BackToLogin.
            var login = MauiSession.BackToLogin();
            for (int i = 0; i < 7; i++) MauiHost.Tap(MauiHost.Control<Label>(login, "VersionLabel"));
            var setting = MauiSession.WaitFor<ServerSettingPage>();
            // The address is the in-process server's port on localhost, so the sign-in below can
            // only succeed if the saved address is actually used.
            string address = "localhost:" + ZaikoSuiteServer.Port;
            Android.App.AndroidHost.Type((Android.Widget.EditText)MauiHost.Control<Entry>(setting, "ServerSettingEntry").Handler.PlatformView, address);
            MauiSession.Press(setting, "OKButton");
            MauiSession.Answer("はい");
            Assert.Same(login, MauiSession.WaitFor<LoginPage>());
            // The default "" makes this fail if the key was never saved.
            Assert.Equal(address, Preferences.Get("ServerAddress", ""));

            // ログイン画面の transferMenu と同じく、荷主選択画面を積む（サインインは保存したアドレスのサーバーへ）
            MauiSession.SignIn(ApplicationEditionType.INV, account: "multi", password: "multi01");
            // The selection page is pushed on the UI thread onto the login page's stack, with no
            // animation.
            MauiHost.Window.Dispatcher.Dispatch(() => login.Navigation.PushAsync(new NinushiSelectPage(), false));
            MauiSession.WaitFor<NinushiSelectPage>();
            MauiSession.Answer("本社");
            MauiSession.WaitFor<WarehouseSelectPage>();
            MauiSession.Answer("第二倉庫");
            var menu = MauiSession.WaitFor<MenuPage>();
            // After the warehouse is chosen, its selection page is removed from the stack rather
            // than left under the menu.
            Assert.DoesNotContain(MauiHost.Window.Page.Navigation.NavigationStack, p => p is WarehouseSelectPage);
            Assert.Contains("第二倉庫", ScreenText.Dump(menu));

            MauiSession.Press(menu, "WarehouseButton");
            MauiSession.WaitFor<WarehouseSelectPage>();
            MauiSession.Answer("本社倉庫");
            Assert.Same(menu, MauiSession.WaitFor<MenuPage>());
            // Choosing 本社倉庫 sets the logged-in warehouse to code WH01. The menu text is checked as
            // well, so both the state and the screen follow the choice.
            Assert.Equal("WH01", CommonViewModel.Instance.LoginStatus.Warehouse.Code.CodeValue);
            Assert.Contains("本社倉庫", ScreenText.Dump(menu));

            MauiSession.Press(menu, "LogoutButton");
            // Logout must bring the LoginPage back and mark the AutoLogoutManager as logged out.
            Assert.True(MauiHost.RunUntil(() => MauiHost.CurrentPage is LoginPage, 5));
            Assert.True(AutoLogoutManager.IsLoggedOut);
        }

        /// <summary>
        /// 荷主の切り替え: 切り替え先の荷主でログインが通らない（端末ライセンスがない）ときは、知らせて荷主選択に留まり、いまの荷主のままにする。
        /// </summary>
        [Fact]
        public void NinushiSwitch_Refused_KeepsCurrentNinushi()
        {
            // SignIn returns the LoginPage that the selection page is then pushed onto.
            var login = MauiSession.SignIn(ApplicationEditionType.INV);
            MauiHost.Window.Dispatcher.Dispatch(() => login.Navigation.PushAsync(new NinushiSelectPage(), false));
            var page = MauiSession.WaitFor<NinushiSelectPage>();
            // Choosing 第二 triggers the refused login for that subscription. Answering "OK"
            // dismisses the notice about it.
            MauiSession.Answer("第二");
            MauiSession.Answer("OK");
            // The page is unchanged and the subscription ID is still ZS0001, the group used by the
            // other tests, so the refusal left the current login in place.
            Assert.Same(page, MauiHost.CurrentPage);
            Assert.Equal("ZS0001", CommonViewModel.Instance.LoginStatus.Subscription.ID);
        }

        [Fact]
        public void ProductLabel_PrintsTagOnPairedPrinter()
        {
            // 現品票の発行: PlatformService が部品001を通して、ペアリングされたプリンターの代役に印刷する
            Vendor.LabelPrinters.Clear();
            var printer = Vendor.LabelPrinters.Pair("RJ-3150Ai", "00:11:22:33:44:55");
            var tag = new MelleLix.ZaikoSuite.DataModel.LabelPublication.ProductTag { Article = new MelleLix.ZaikoSuite.DataModel.Master.Article() };
            tag.Article.Barcode.CodeValue = "4901234567894";
            tag.Article.ArticleCode.CodeValue = "A-001";
            tag.Article.CombinedName = "ボルト";
            // KeyAssignment 3 reappears below as the job's TemplateKey.
            var template = new MelleLix.ZaikoSuite.DataModel.Setting.ProductLabelTemplateSetting { KeyAssignment = 3, DisplayItemType = 0 };
            try
            {
                // The MAC address passed here is the one just paired, which is how the service
                // finds the printer.
                new MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods.PlatformService().ProductLabel(tag, template, "00:11:22:33:44:55");

                var job = Assert.Single(printer.Prints);
                Assert.Equal(3, job.TemplateKey);
                Assert.Equal("4901234567894", job["keycode"]);
                // The article code is set on the tag, yet the job carries no articleCode value
                // with DisplayItemType 0, while keycode carries the barcode.
                Assert.Null(job["articleCode"]);
            }
            finally
            {
                // Pairings are cleared even on failure, so later tests start with no printer.
                Vendor.LabelPrinters.Clear();
            }
        }
    }
}
