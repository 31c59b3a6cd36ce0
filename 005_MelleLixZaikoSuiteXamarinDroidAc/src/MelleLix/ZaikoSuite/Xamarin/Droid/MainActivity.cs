/*
 * Serves as the launcher activity. On creation it enables the API client's certificate validator,
 * initializes Xamarin.Forms, and then immediately opens the splash activity with no transition
 * animation.
 */
using System.Net.Http;

using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;

using Xamarin.Forms;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using static Android.Views.View;

namespace MelleLix.ZaikoSuite.Xamarin.Droid
{
    /// <summary>
    /// メイン アクティビティ
    /// </summary>
    [Activity(
        Label = "在庫スイート"
        , Icon = "@drawable/icon"
        , Theme = "@style/MainTheme"
        , MainLauncher = true
        , ScreenOrientation = ScreenOrientation.Portrait
        , ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation
        , WindowSoftInputMode = Android.Views.SoftInput.AdjustNothing
    )]
    public class MainActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        /// <summary>
        /// アクティビティ生成時イベント
        /// </summary>
        /// <param name="bundle">バンドル</param>
        protected override void OnCreate(Bundle bundle)
        {
            // 自己証明式の認証設定を有効化する
            ZSAPIAccess.EnableSelfCertificateValidator();

            base.OnCreate(bundle);
            // Forms.Init receives this activity as its context, so it runs after the base activity
            // has been created.
            global::Xamarin.Forms.Forms.Init(this, bundle);

            // The intent is built from the Application context and targets the splash activity,
            // where the visible startup flow begins.
            var intent = new Android.Content.Intent(Application, typeof(MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login.SplashActivity));
            StartActivity(intent);
            // Passing zero for both animations suppresses the enter and exit transition for the
            // splash launch; it takes effect because it follows StartActivity.
            OverridePendingTransition(0, 0);
        }
    }
}
