// Xamarin 版アプリ(005)の試験: 設定。ログイン画面の隠れたサーバー設定で接続先を直し、設定メニューのデバイス情報で機種を見る。
using Android.Content;
using Android.Views.InputMethods;
using Android.Widget;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting;
using Xunit;
using static ZaikoSuite.Tests.Xamarin.XamarinSession;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    [FromSeed]
    [Collection("Server")]
    public class XamarinSettingTests : IDisposable
    {
        public void Dispose() => AndroidHost.Reset();

        [Fact]
        public void ServerSettingFromTheVersionLabelFixesTheServerAndDeviceInfoShowsTheModel()
        {
            // 接続先が違っている端末: ログインはサーバーに届かない
            XamarinSession.ResetDevice();
            var pref = new ContextWrapper(null).GetSharedPreferences("pref", FileCreationMode.Private);
            pref.Edit().PutString("ServerAddress", "127.0.0.1:1").Commit();
            AndroidHost.Start(typeof(MainActivity));
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is LoginActivity, 15000), AndroidHost.ScreenText());
            AndroidHost.RunFor(700);

            // 版の表示を7回押すとサーバー設定が開く。接続先を打って設定する
            var version = AndroidHost.Find<TextView>(Resource.Id.VersionLabel);
            for (int i = 0; i < 7; i++) AndroidHost.Tap(version);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is ServerSettingActivity, 5000), AndroidHost.ScreenText());
            AndroidHost.RunFor(700);
            AndroidHost.Type(AndroidHost.Find<EditText>(Resource.Id.serverAddrssEdit), ZaikoSuiteServer.Address);
            AndroidHost.Tap(AndroidHost.Find<Android.Widget.Button>(Resource.Id.okButton));
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentDialog != null, 5000), AndroidHost.ScreenText());
            AndroidHost.PressDialogButton(DialogButtonType.Positive);   // 設定します。よろしいですか？
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is LoginActivity, 5000), AndroidHost.ScreenText());
            Assert.Equal(ZaikoSuiteServer.Address, pref.GetString("ServerAddress", ""));

            // 直した接続先でログインするとサーバーに届き、ライセンス確認まで進む
            AndroidHost.RunFor(700);
            AndroidHost.TypeAndSubmit(AndroidHost.Find<EditText>(Resource.Id.GroupIdEdit), "ZS0001", ImeAction.Next);
            AndroidHost.TypeAndSubmit(AndroidHost.Find<EditText>(Resource.Id.AccountIdEdit), "user01", ImeAction.Next);
            AndroidHost.TypeAndSubmit(AndroidHost.Find<EditText>(Resource.Id.PasswordEdit), "pass01", ImeAction.Done);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains("ライセンス"), 20000), AndroidHost.ScreenText());
            AndroidHost.Reset();

            // 設定・確認のデバイス情報は端末の機種を示す
            XamarinSession.Begin(ApplicationEditionType.INV);
            AndroidHost.RunFor(700);
            AndroidHost.Tap(AndroidHost.Find<ImageView>(Resource.Id.titleSettingsButtonImage));
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentActivity is SettingMenuActivity, 5000), AndroidHost.ScreenText());
            AndroidHost.RunFor(700);
            XamarinSession.Open<DeviceInfoActivity>("デバイス情報");
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.ScreenText().Contains(Android.OS.Build.Model), 5000), AndroidHost.ScreenText());
        }
    }
}
