// Xamarin 版アプリ(005)の試験: 設定。ログイン画面の隠れたサーバー設定で接続先を直し、設定メニューのデバイス情報で機種を見る。
// 実績ヘッダ初期値で仕入先・出荷先の初期値をコードと名前の一語で決める。
using Android.Content;
using Android.Views.InputMethods;
using Android.Widget;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting;
using Xunit;
using static ZaikoSuite.Tests.Xamarin.XamarinSession;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    /// <summary>
    /// Drives the Android app through AndroidHost to check three kinds of settings screens: a
    /// hidden server-address screen reached from the login screen's version label, the device-info
    /// screen under the settings menu, and the default supplier and customer screens of the
    /// result-header defaults submenu. Saved values are checked by reading the same "pref" shared
    /// preferences the screens write to, using the same key names. Collection("Server") keeps these
    /// tests from running in parallel with other classes in that xUnit collection. This matters
    /// because they all share the static AndroidHost and the server data.
    /// </summary>
    [FromSeed]
    [Collection("Server")]
    public class XamarinSettingTests : IDisposable
    {
        /// <summary>
        /// xUnit disposes the class after every test, so each test leaves AndroidHost reset and the
        /// next one starts with no running activity.
        /// </summary>
        public void Dispose() => AndroidHost.Reset();

        /// <summary>
        /// Runs three phases in one test: repair the address, prove login now reaches the server,
        /// then open device info in a fresh session. The Reset in the middle is what separates the
        /// login session from the session Begin starts.
        /// </summary>
        [Fact]
        public void ServerSettingFromTheVersionLabelFixesTheServerAndDeviceInfoShowsTheModel()
        {
            // 接続先が違っている端末: ログインはサーバーに届かない
            XamarinSession.ResetDevice();
            // Commit writes synchronously, so the bad address is already stored when
            // AndroidHost.Start launches MainActivity and the login screen reads it.
            var pref = new ContextWrapper(null).GetSharedPreferences("pref", FileCreationMode.Private);
            pref.Edit().PutString("ServerAddress", "127.0.0.1:1").Commit();
            AndroidHost.Start(typeof(MainActivity));
            // RunUntil returns false when the limit runs out, here 15000 to allow for app
            // start-up. ScreenText becomes the failure message, so a stuck screen shows up in the
            // test output.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is LoginActivity, 15000), AndroidHost.ScreenText());
            // Lets queued work on the newly shown screen run before its views are searched. The
            // same 700 pause follows most screen changes below.
            AndroidHost.RunFor(700);

            // 版の表示を7回押すとサーバー設定が開く。接続先を打って設定する
            var version = AndroidHost.Find<TextView>(Resource.Id.VersionLabel);
            for (int i = 0; i < 7; i++) AndroidHost.Tap(version);
            // The seven taps are issued back to back. The host only runs afterwards, inside this
            // RunUntil.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ServerSettingActivity, 5000), AndroidHost.ScreenText());
            AndroidHost.RunFor(700);
            // ZaikoSuiteServer.Address is the address the test server answers on. Typing it here
            // is what later lets login get through.
            AndroidHost.Type(AndroidHost.Find<EditText>(Resource.Id.serverAddrssEdit), ZaikoSuiteServer.Address);
            AndroidHost.Tap(AndroidHost.Find<Android.Widget.Button>(Resource.Id.okButton));
            // OK does not return to login directly. A confirmation dialog comes first, and only
            // its positive button leads back to LoginActivity.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentDialog != null, 5000), AndroidHost.ScreenText());
            AndroidHost.PressDialogButton(DialogButtonType.Positive);   // 設定します。よろしいですか？
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is LoginActivity, 5000), AndroidHost.ScreenText());
            // Reads the same key that was seeded with the bad address, so this passes only if the
            // screen overwrote the stored value.
            Assert.Equal(ZaikoSuiteServer.Address, pref.GetString("ServerAddress", ""));

            // 直した接続先でログインするとサーバーに届き、ライセンス確認まで進む
            AndroidHost.RunFor(700);
            // Each field is submitted with the IME action its keyboard would send: Next moves on
            // from group and account, and Done on the password starts login.
            AndroidHost.TypeAndSubmit(AndroidHost.Find<EditText>(Resource.Id.GroupIdEdit), "ZS0001", ImeAction.Next);
            AndroidHost.TypeAndSubmit(AndroidHost.Find<EditText>(Resource.Id.AccountIdEdit), "user01", ImeAction.Next);
            AndroidHost.TypeAndSubmit(AndroidHost.Find<EditText>(Resource.Id.PasswordEdit), "pass01", ImeAction.Done);
            // Reaching the license text proves the server was contacted, so it gets the longer
            // 20000 limit. The license step itself is not completed; Reset drops the session
            // instead.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains("ライセンス"), 20000), AndroidHost.ScreenText());
            AndroidHost.Reset();

            // 設定・確認のデバイス情報は端末の機種を示す
            XamarinSession.Begin(ApplicationEditionType.INV);
            AndroidHost.RunFor(700);
            // Taps the settings icon in the title bar of the session Begin opened.
            AndroidHost.Tap(AndroidHost.Find<ImageView>(Resource.Id.titleSettingsButtonImage));
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is SettingMenuActivity, 5000), AndroidHost.ScreenText());
            AndroidHost.RunFor(700);
            // Open<T> picks the menu row by its caption. The check compares against Build.Model as
            // the host reports it, not a fixed string, so it holds on any device model.
            XamarinSession.Open<DeviceInfoActivity>("デバイス情報");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains(Android.OS.Build.Model), 5000), AndroidHost.ScreenText());
        }

        /// <summary>
        /// 実績ヘッダ初期値の仕入先: 登録されていないコードは断られ、コードで引いた仕入先を確定し、次に名前の一語で引いた
        /// 二件から選んだ仕入先を確定すると、初期値(InitialSupplierCode)は後のものになる。
        /// </summary>
        [Fact]
        public void DefaultSupplierTakesACodeThenANameChosenAmongTwoHits()
        {
            XamarinSession.Begin(ApplicationEditionType.PRO);
            OpenDefaultHeaderRow<InitialSupplierSettingActivity>("仕入先");
            // S999 is not registered. Enter raises the not-registered message and Answer dismisses
            // it, so the same field can take the next code.
            XamarinSession.Enter(Resource.Id.InitialPartnerEditText, "S999");
            XamarinSession.Answer("この仕入先は登録されていません。");
            XamarinSession.Enter(Resource.Id.InitialPartnerEditText, "S001");
            // The supplier's name must be on screen after the code lookup, before anything is
            // confirmed.
            Assert.Contains("文具商事", AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.confirmImageView);
            // The preference is read only after the return to the main menu, once confirm has
            // finished.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MainMenuActivity, 5000), AndroidHost.ScreenText());
            // pref is kept and read again after the second confirm. The "" default makes an absent
            // key fail the Equal rather than throw.
            var pref = new ContextWrapper(null).GetSharedPreferences("pref", FileCreationMode.Private);
            Assert.Equal("S001", pref.GetString("InitialSupplierCode", ""));

            // 名称検索に切り替え、「株式会社」で引いた二件から東京紙工を選ぶ
            OpenDefaultHeaderRow<InitialSupplierSettingActivity>("仕入先");
            // The switch icon changes the lookup from code to name, and the screen shows (名称検索)
            // when it has switched.
            XamarinSession.Tap(Resource.Id.switchImageView);
            Assert.Contains("(名称検索)", AndroidHost.ScreenText());
            XamarinSession.Enter(Resource.Id.InitialPartnerEditText, "株式会社");
            // A name word matching more than one supplier opens PartnerSelectActivity instead of
            // filling the field. The 2件 check pins the hit count at two.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is PartnerSelectActivity, 5000), AndroidHost.ScreenText());
            AndroidHost.RunFor(700);
            Assert.Contains("2件", AndroidHost.ScreenText());
            XamarinSession.Press("東京紙工");
            // Waits on both the activity and the code S002. Checking the activity alone could
            // match before the chosen partner is shown.
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is InitialSupplierSettingActivity && AndroidHost.ScreenText().Contains("S002"), 5000), AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.confirmImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MainMenuActivity, 5000), AndroidHost.ScreenText());
            // The second confirm replaces S001, so the stored default is the later choice.
            Assert.Equal("S002", pref.GetString("InitialSupplierCode", ""));
        }

        /// <summary>
        /// 実績ヘッダ初期値の出荷先: 仕入先と同じく、登録されていないコードは断られ、コードで引いた出荷先の後に名前の一語で引いた
        /// 二件から選んだ出荷先が初期値(InitialCustomerCode)になる。
        /// </summary>
        [Fact]
        public void DefaultCustomerTakesACodeThenANameChosenAmongTwoHits()
        {
            XamarinSession.Begin(ApplicationEditionType.PRO);
            // Same flow as the supplier test. Here the ids are capitalised (ConfirmImageView,
            // SwitchImageView), and the not-registered message speaks of 納品先.
            OpenDefaultHeaderRow<InitialCustomerSettingActivity>("出荷先");
            XamarinSession.Enter(Resource.Id.InitialPartnerEditText, "C999");
            XamarinSession.Answer("この納品先は登録されていません。");
            XamarinSession.Enter(Resource.Id.InitialPartnerEditText, "C001");
            Assert.Contains("サンプル商店", AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.ConfirmImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MainMenuActivity, 5000), AndroidHost.ScreenText());
            var pref = new ContextWrapper(null).GetSharedPreferences("pref", FileCreationMode.Private);
            Assert.Equal("C001", pref.GetString("InitialCustomerCode", ""));

            // 名称検索に切り替え、「会社」で引いた二件からオフィス堂を選ぶ
            OpenDefaultHeaderRow<InitialCustomerSettingActivity>("出荷先");
            XamarinSession.Tap(Resource.Id.SwitchImageView);
            Assert.Contains("(名称検索)", AndroidHost.ScreenText());
            // The word 会社 matches two customers, which opens the selection list rather than the
            // field.
            XamarinSession.Enter(Resource.Id.InitialPartnerEditText, "会社");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is PartnerSelectActivity, 5000), AndroidHost.ScreenText());
            AndroidHost.RunFor(700);
            Assert.Contains("2件", AndroidHost.ScreenText());
            XamarinSession.Press("オフィス堂");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is InitialCustomerSettingActivity && AndroidHost.ScreenText().Contains("C002"), 5000), AndroidHost.ScreenText());
            XamarinSession.Tap(Resource.Id.ConfirmImageView);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is MainMenuActivity, 5000), AndroidHost.ScreenText());
            // C002 replaces C001 in InitialCustomerCode, the key separate from the supplier
            // default.
            Assert.Equal("C002", pref.GetString("InitialCustomerCode", ""));
        }

        /// <summary>
        /// 設定メニューに実績ヘッダ初期値の行はないので、Android が登録された画面を開くのと同じく、画面の読む MenuName を付けて
        /// メインメニューから開き、その行を押す。
        /// </summary>
        private static T OpenDefaultHeaderRow<T>(string row) where T : Android.App.Activity
        {
            // The current activity, the main menu after Begin or after a confirm, is both the
            // intent's context and the one that starts it.
            var menu = AndroidHost.CurrentActivity;
            // SettingSubMenuActivity reads its rows from the MenuName extra, so this string
            // decides which rows, including row, are offered.
            var intent = new Intent(menu, typeof(SettingSubMenuActivity)).PutExtra("MenuName", "実績ヘッダ初期値");
            // StartActivity is posted to the main looper instead of being called on the test
            // thread. It runs when the RunUntil below lets the host work.
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => menu.StartActivity(intent));
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is SettingSubMenuActivity, 5000), AndroidHost.ScreenText());
            // Returns what Open<T> returns for the tapped row; both callers ignore it.
            return XamarinSession.Open<T>(row);
        }
    }
}
