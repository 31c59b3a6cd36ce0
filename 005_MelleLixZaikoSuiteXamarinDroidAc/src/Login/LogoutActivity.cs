/*
 * Runs a timed logout screen. It flags the activity as logged out and shows an automatic-logout
 * notice when the intent sets "AutoLogout". After 1.5 seconds it logs the current
 * helper.LoginStatus out through ZSAPIAccess, clears helper.SystemSettings and closes itself,
 * while Back is swallowed.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login
{
    [Activity(Label = "ログアウト", Theme = "@style/MainTheme", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]

    public class LogoutActivity : AbstractActivity
    {
        /// <summary>
        /// Activity 作成時に呼ばれます
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Logout);

            // OnCreate is async void, so the awaited logout continues after OnCreate has returned;
            // logout catches its own exceptions.
            await logout();
        }

        /// <summary>
        /// ログアウトの実行
        /// </summary>
        /// <returns></returns>
        private async Task logout()
        {
            try
            {
                // Set before the delay and the server call, so the flag stays set even if a later
                // step throws.
                IsLoggedOut = true;

                //自動ログアウト時はログアウトの表示から始める
                if (Intent.GetBooleanExtra("AutoLogout", false))
                {
                    FindViewById<TextView>(Resource.Id.logoutResultTextView).Text = "自動ログアウトしています";
                }

                await Task.Delay(1500);

                // Only a login status with a non-empty subscription ID triggers the server logout
                // and the settings reset; otherwise the screen just closes.
                if (helper != null && helper.LoginStatus != null && helper.LoginStatus.Subscription.ID != "")
                {
                    ZSAPIAccess.Logout(helper.LoginStatus);
                    helper.SystemSettings = null;
                }

                Finish();

            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }

        public override bool OnKeyDown(Android.Views.Keycode keyCode, Android.Views.KeyEvent e)
        {
            //戻るキー無効化
            if (keyCode == Android.Views.Keycode.Back)
            {
                // Returning true consumes Back, so the user cannot leave before Finish runs.
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

    }
}
