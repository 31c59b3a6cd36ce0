/*
 * Shows the splash layout with the logo inset from both screen edges, then starts two independent
 * background tasks. One loads proxy credentials from the "pref" shared preferences into
 * ZSAPIAccess and writes a start-up access log. The other closes the splash after 1.5 seconds and
 * opens LoginActivity with no transition animation. Each resume starts the Bht17001800Scanner
 * singleton on a worker thread, and Back is swallowed throughout.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login
{
    [Activity(Theme = "@style/MainTheme.Splash", ScreenOrientation = ScreenOrientation.Portrait)]

    public class SplashActivity : global::Android.App.Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Splash);

            //スプラッシュ画面縦横比無視して歪む問題対応
            //中央位置並びに80%を考慮した設定
            var logoImageView = FindViewById<ImageView>(Resource.Id.logoImageView);
            var param = logoImageView.LayoutParameters;
            // The cast requires the logo's parent layout to supply MarginLayoutParams.
            var logoMargin = (ViewGroup.MarginLayoutParams)param;
            // Each side margin is a quarter of the display width split in two: on a
            // 1080-pixel-wide display that is 1080 × 0.25 / 2 = 135 pixels per side, leaving 810
            // pixels between them.
            var margin  = (int)(WindowManager.DefaultDisplay.Width * 0.25 / 2);
            logoMargin.SetMargins(margin, 0, margin, 0);

            //最初にWCFとの接続を試みッておく。失敗しても2回目ログインで突破するので問題ない
            Task.Run(() => { ConnectWCF(); });

            // Runs alongside ConnectWCF, so the login screen can open before the proxy and log
            // calls finish.
            Task.Run(async () =>
            {
                //スプラッシュ画像の表示をちょっと遅らせる
                await Task.Delay(1500);
                // Finishing before starting LoginActivity keeps the splash off the back stack.
                Finish();
                var intent = new Android.Content.Intent(Application, typeof(LoginActivity));
                StartActivity(intent);
                OverridePendingTransition(0, 0);
            });
        }

        /// <summary>
        /// WCFに繋ぐ
        /// </summary>
        private void ConnectWCF()
        {
            // Any exception here is dropped, so a failed proxy setup or log write does not stop
            // start-up.
            try
            {
                //プロキシパスワード認証情報をセット
                var sp = this.GetSharedPreferences("pref", 0);
                // Missing preference keys come back as empty strings.
                var userName = sp.GetString("NetworkCredentialUserName", "");
                var passwordString = sp.GetString("NetworkCredentialPassword", "");
                var domainName = sp.GetString("NetworkCredentialDomainName", "");
                ZSAPIAccess.SetWebProxyCredential(userName, passwordString, domainName);

                //デバイス起動記録
                var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                var log = $"Android V{version}起動 ({Android.OS.Build.Manufacturer} {Android.OS.Build.Model} / OS {Android.OS.Build.VERSION.Release})";
                ZSAPIAccess.AccessLog_Write(log);
            }
            catch
            {
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            //BarcodeReaderを開始(BHT17専用機以外でも読み込んでクラスを初期化)
            Task.Run(() =>
            {
                Bht17001800Scanner.Instance.Start();
            });

        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            //戻るキー無効化
            if (keyCode == Keycode.Back)
            {
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }
    }
}
