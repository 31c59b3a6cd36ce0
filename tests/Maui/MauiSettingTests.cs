// MAUI アプリの設定の仕事（サーバー設定・プロキシ認証・出荷先/仕入先初期値・デバイス情報・プリンター設定）を、
// 利用者と同じ操作で確かめる。プロキシは、認証を求める小さなプロキシ（試験の手助け AuthenticatingProxy）を端末のプロキシ設定に置く。
using ZaikoSuiteHost;
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.Maui.Views.Setting;
using MelleLix.ZaikoSuite.Maui.Views.UIControls;
using Xunit;

namespace ZaikoSuite.Tests.Maui
{
    /// <summary>
    /// The tests change device preferences, secure storage and the Java proxy settings, and reset
    /// them in finally blocks.
    /// </summary>
    [FromSeed]
    [Collection("AndroidHost")]
    public class MauiSettingTests : IClassFixture<MauiAppFixture>
    {
        /// <summary>
        /// Unlike MauiSession.BackToLogin, this one leaves platform dialogs open, checks for
        /// LoginPage by type and returns it typed.
        /// </summary>
        private static LoginPage BackToLogin()
        {
            foreach (var popup in PopupExtensions.OpenPopups.OfType<MessagePopup>()) MauiHost.Tap(MauiHost.Control<Button>(popup, "OkButton"));
            // Popping happens only when another page is current, so a login page already on top is
            // returned as is.
            if (MauiHost.CurrentPage is not LoginPage)
            {
                MauiHost.Window.Dispatcher.Dispatch(() => MauiHost.Window.Page.Navigation.PopToRootAsync(false));
                Assert.True(MauiHost.RunUntil(() => MauiHost.CurrentPage is LoginPage));
            }
            return (LoginPage)MauiHost.CurrentPage;
        }

        /// <summary>
        /// The group and account fields are typed only when visible, so this works whether the
        /// login page shows them or not. The password is always typed.
        /// </summary>
        private static void Login(LoginPage login)
        {
            var groupEntry = MauiHost.Control<Entry>(login, "GroupIDEntry");
            if (groupEntry.IsVisible) MauiHost.TypeAndSubmit(groupEntry, "ZS0001");
            var accountEntry = MauiHost.Control<Entry>(login, "AccountIDEntry");
            if (accountEntry.IsVisible) MauiHost.TypeAndSubmit(accountEntry, "user01");
            MauiHost.TypeAndSubmit(MauiHost.Control<Entry>(login, "PasswordEntry"), "pass01");
        }

        /// <summary>
        /// 端末のプロキシが認証を求める（407）と、ログインはプロキシのアドレスを示してプロキシ認証画面を開く。
        /// そこで保存した資格情報（ドメイン付き）を次のログインが使い、プロキシを通ってサーバーに届く（ライセンス確認まで進む）。
        /// パスワードは平文の Preferences には残らず（前の版が残したものも消え）、SecureStorage に保存される。
        /// </summary>
        [Fact]
        public void NetworkCredential_OnProxy407_SavedCredentialIsUsedAtNextLogin()
        {
            // The proxy accepts only the domain form corp\proxyuser; using disposes it when the
            // test ends.
            using var proxy = new AuthenticatingProxy(@"corp\proxyuser", "proxypass");
            // These Java system properties send the app's HTTP traffic through the local proxy
            // until finally clears them.
            Java.Lang.JavaSystem.SetProperty("http.proxyHost", "127.0.0.1");
            Java.Lang.JavaSystem.SetProperty("http.proxyPort", proxy.Port.ToString());
            // A plain-text password stored in Preferences is planted first, to check that saving
            // the credential removes it.
            Preferences.Set("NetworkCredentialPassword", "oldpass");    // 前の版が平文で保存したパスワード
            try
            {
                var login = BackToLogin();
                Login(login);
                Assert.True(MauiHost.RunUntil(() => MauiHost.CurrentPage is NetworkCredentialPage), ScreenText.Dump(MauiHost.CurrentPage));
                // Refused counts requests the proxy turned away, so above 0 shows the 407 came
                // from it.
                Assert.True(proxy.Refused > 0);
                var page = (NetworkCredentialPage)MauiHost.CurrentPage;
                MauiHost.RunFor(500);
                Assert.Equal("(サーバー:127.0.0.1)", MauiHost.Control<Label>(page, "Guidance2Label").Text);

                // The user name is given as user@domain; the asserts below expect it saved split
                // into "proxyuser" and "corp", which together make the corp\proxyuser the proxy
                // accepts.
                MauiHost.TypeAndSubmit(MauiHost.Control<Entry>(page, "UserNameEntry"), "proxyuser@corp");
                MauiHost.TypeAndSubmit(MauiHost.Control<Entry>(page, "PasswordEntry"), "proxypass");
                MauiHost.Tap(MauiHost.Control<Button>(page, "OKButton"));
                Assert.True(MauiHost.RunUntil(() => MauiHost.CurrentPage is LoginPage));
                Assert.Equal("proxyuser", Preferences.Get("NetworkCredentialUserName", ""));
                Assert.Equal("corp", Preferences.Get("NetworkCredentialDomainName", ""));
                // Checking both places shows the password moved: it is gone from Preferences and
                // found in SecureStorage.
                Assert.False(Preferences.ContainsKey("NetworkCredentialPassword"));
                Assert.Equal("proxypass", SecureStorage.GetAsync("NetworkCredentialPassword").Result);

                // 次のログインはプロキシを通ってサーバーに届き、ライセンス確認で止まる
                Login(login);
                // A license message means the request passed the proxy and reached the server.
                Assert.True(MauiHost.RunUntil(() => PopupExtensions.OpenPopups.OfType<MessagePopup>().Any()), ScreenText.Dump(MauiHost.CurrentPage));
                Assert.Contains("ライセンス", MauiHost.Control<Label>(PopupExtensions.OpenPopups.OfType<MessagePopup>().Single(), "MessageLabel").Text);
            }
            finally
            {
                // Setting the properties to null puts back the direct connection for later tests.
                Java.Lang.JavaSystem.SetProperty("http.proxyHost", null);
                Java.Lang.JavaSystem.SetProperty("http.proxyPort", null);
                // Both stores are cleared, and BackToLogin leaves the login page open for the next
                // test.
                foreach (var key in new[] { "NetworkCredentialUserName", "NetworkCredentialDomainName", "NetworkCredentialPassword" }) Preferences.Remove(key);
                SecureStorage.Remove("NetworkCredentialPassword");
                BackToLogin();
            }
        }
        /// <summary>
        /// プリンター設定: 設定・確認 → プリンター で、ペアリングしたプリンターの一覧から選んで「設定」すると、
        /// 現品票発行が使うプリンター（名前と MAC アドレス）が保存される。
        /// </summary>
        [Fact]
        public void PrinterSetting_ChosenPairedPrinterSaved()
        {
            // Two pairings give the printer screen a list to choose from.
            Vendor.LabelPrinters.Clear();
            Vendor.LabelPrinters.Pair("RJ-3150Ai", "00:11:22:33:44:55");
            Vendor.LabelPrinters.Pair("RJ-4250WB", "66:77:88:99:AA:BB");
            try
            {
                var menu = MauiSession.Begin(MelleLix.ZaikoSuite.Framework.Definition.ApplicationEditionType.PRO);
                MauiSession.Press(menu, "SettingsImage");
                var settings = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Menu.SettingMenuPage>();
                var page = MauiSession.TapText(settings, "SettigMenuListView", "プリンター");
                // "なし" shows that no printer is saved yet.
                Assert.Equal("なし", MauiHost.Control<InputView>(page, "SettingPrinterDisplayLabel").Text);

                MauiSession.Press(page, "PrinterChangeImageButton");
                // An action sheet item's text is the printer name, a CRLF, then the MAC address,
                // and Answer matches that whole text.
                MauiSession.Answer("RJ-4250WB\r\n66:77:88:99:AA:BB");
                // The confirm button becomes visible only after a printer is chosen.
                Assert.True(MauiHost.RunUntil(() => MauiHost.Control<View>(page, "ConfirmButton").IsVisible));
                MauiSession.Press(page, "ConfirmButton");
                // Pressing the confirm button saves the printer and returns to the menu.
                MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Menu.MenuPage>();
                Assert.Equal("RJ-4250WB", Preferences.Get("PrinterName", ""));
                Assert.Equal("66:77:88:99:AA:BB", Preferences.Get("PrinterMacAddress", ""));

                // 同じ名前でアドレスの違うプリンターに替えても「設定」できる
                Vendor.LabelPrinters.Pair("RJ-4250WB", "CC:DD:EE:FF:00:11");
                // A third pairing with the same name and a new address was added; the menu is
                // current again after the first save.
                menu = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Menu.MenuPage>();
                MauiSession.Press(menu, "SettingsImage");
                settings = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Menu.SettingMenuPage>();
                page = MauiSession.TapText(settings, "SettigMenuListView", "プリンター");
                MauiSession.Press(page, "PrinterChangeImageButton");
                MauiSession.Answer("RJ-4250WB\r\nCC:DD:EE:FF:00:11");
                Assert.True(MauiHost.RunUntil(() => MauiHost.Control<View>(page, "ConfirmButton").IsVisible));
                MauiSession.Press(page, "ConfirmButton");
                MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Menu.MenuPage>();
                // Only the address is checked, since the name is the same as before.
                Assert.Equal("CC:DD:EE:FF:00:11", Preferences.Get("PrinterMacAddress", ""));
            }
            finally
            {
                // The pairings and the saved printer are reset even when an assertion fails.
                Vendor.LabelPrinters.Clear();
                Preferences.Remove("PrinterName");
                Preferences.Remove("PrinterMacAddress");
            }
        }
        /// <summary>
        /// 実績ヘッダ初期値: 仕入先・出荷先の初期値をコードで引いて「設定」すると保存される（登録されていない仕入先は断られる）。
        /// デバイス情報は端末の機種名を示す。
        /// </summary>
        [Fact]
        public void DefaultSupplierAndCustomer_Saved_DeviceInfoShowsModel()
        {
            // No setup is needed; the finally block removes the two saved codes.
            try
            {
                var menu = MauiSession.Begin(MelleLix.ZaikoSuite.Framework.Definition.ApplicationEditionType.PRO);
                MauiSession.Press(menu, "SettingsImage");
                var settings = MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Menu.SettingMenuPage>();
                // The defaults screen is a sub-menu that holds the supplier and customer entries.
                var header = MauiSession.TapText(settings, "SettigMenuListView", "実績ヘッダ初期値");

                var supplier = MauiSession.TapText(header, "SubMenuListView", "仕入先");
                // S999 is not a registered supplier, so it is refused with the message checked
                // below; the field then takes a new code.
                MauiSession.Type(supplier, "InitialPartnerEntry", "S999");
                Assert.Equal("この仕入先は登録されていません。", MauiSession.Answer("OK"));
                MauiSession.Type(supplier, "InitialPartnerEntry", "S002");
                MauiSession.Press(supplier, "ConfirmButton");
                // Same shows that confirming returns to the very sub-menu page that opened the
                // supplier screen.
                Assert.Same(header, MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Menu.SettingSubMenuPage>());

                var customer = MauiSession.TapText(header, "SubMenuListView", "出荷先");
                MauiSession.Type(customer, "InitialPartnerEntry", "C002");
                MauiSession.Press(customer, "ConfirmButton");
                MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Menu.SettingSubMenuPage>();
                // Each code is saved under its own preference key.
                Assert.Equal("S002", Preferences.Get("InitialSupplierCode", ""));
                Assert.Equal("C002", Preferences.Get("InitialCustomerCode", ""));

                // Going back to the menu and opening settings again reaches the device info
                // screen.
                MauiSession.Press(header, "BackButton");
                MauiSession.Press(MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Menu.MenuPage>(), "SettingsImage");
                var device = MauiSession.TapText(MauiSession.WaitFor<MelleLix.ZaikoSuite.Maui.Views.Menu.SettingMenuPage>(), "SettigMenuListView", "デバイス情報");
                // The displayed model is compared with the MAUI DeviceInfo model.
                Assert.Equal(Microsoft.Maui.Devices.DeviceInfo.Current.Model, MauiHost.Control<InputView>(device, "ModelNameDisplayLabel").Text);
            }
            finally
            {
                // Removing the keys keeps the saved defaults from reaching later tests.
                Preferences.Remove("InitialSupplierCode");
                Preferences.Remove("InitialCustomerCode");
            }
        }
    }
}
