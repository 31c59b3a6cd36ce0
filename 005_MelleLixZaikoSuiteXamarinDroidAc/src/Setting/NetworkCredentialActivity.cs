/*
 * Edits a network user name and password and stores them in the private "pref" shared preferences.
 * SetControls binds the views, attaches the input and button handlers, hides the scan buttons on
 * devices with a built-in scanner and shows the server URI passed in the "Uri" extra. ActivityInit
 * then loads the saved values into the fields. Confirming a field with Done, Next or ENT moves
 * focus from user name to password and then presses OK. OK splits the user name into user and
 * domain, saves all three keys, returns Result.Ok and finishes, while Back and F1 finish without
 * saving.
 */
using System;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Text;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using MelleLix.ZaikoSuite.Xamarin.Common;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting
{
    [Activity(Label = "", Theme = "@style/MainTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class NetworkCredentialActivity : AbstractActivity
    {
        #region 各種コントロール

        /// <summary>ユーザー名テキスト</summary>
        private EditText UserNameEdit;
        /// <summary>
        /// This stays attached to ScanButton_Clicked even when it is hidden on scanner-equipped
        /// devices.
        /// </summary>
        private ImageButton UserNameScanButton = null;

        /// <summary>パスワード入力テキスト</summary>
        private EditText PasswordEdit;
        private ImageButton PasswordScanButton = null;

        ImageView BackImageView;
        TextView BackTextView;

        /// <summary>決定ボタン</summary>
        private Button OKButton;

        #endregion

        protected override void ActivityInit()
        {
            loadSettingValues();
            // The caret moves to the end of the loaded user name so that typing appends to it.
            UserNameEdit.SetSelection(UserNameEdit.Text.Length);
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.NetworkCredential);
            UserNameEdit = FindViewById<EditText>(Resource.Id.UserNameEdit);
            UserNameScanButton = FindViewById<ImageButton>(Resource.Id.UserNameScanButton);

            PasswordEdit = FindViewById<EditText>(Resource.Id.PasswordEdit);
            PasswordScanButton = FindViewById<ImageButton>(Resource.Id.PasswordScanButton);

            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            OKButton = FindViewById<Button>(Resource.Id.OKButton);

            SetEventHandler();

            // Devices with a built-in scanner hide both scan buttons, while their click handlers
            // stay registered.
            if (DeviceHasScanner)
            {
                UserNameScanButton.Visibility = ViewStates.Gone;
                PasswordScanButton.Visibility = ViewStates.Gone;
            }

            SetFooterMenuBackColor(BackImageView, BackTextView, 1);

            string uri = Intent.GetStringExtra("Uri");
            FindViewById<TextView>(Resource.Id.UrlLabel).Text = string.IsNullOrEmpty(uri) ? "" : "(サーバー:" + uri + ")";
        }

        #region プライベートメソッド

        #region UI制御

        /// <summary>
        /// イベントハンドラの登録
        /// </summary>
        private void SetEventHandler()
        {
            int[] ids = new int[] {
                Resource.Id.UserNameEdit, Resource.Id.PasswordEdit
            };

            foreach (int id in ids)
            {
                FindViewById<EditText>(id).EditorAction += (sender, e) =>
                {
                    // Done, Next and the ENT key all count as finishing a field. Any other editor
                    // action is marked unhandled, so the platform's default behaviour still runs.
                    if (e.ActionId == Android.Views.InputMethods.ImeAction.Done || e.ActionId == Android.Views.InputMethods.ImeAction.Next || BhtKey.IsENTKeyEvent(e.Event))
                    {
                        // The text of the field that raised the action is stored in scanData
                        // before the status update runs.
                        scanData = (sender as EditText).Text;
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else e.Handled = false;
                };
            }

            OKButton.Click += OKButton_Clicked;
            UserNameScanButton.Click += ScanButton_Clicked;
            PasswordScanButton.Click += ScanButton_Clicked;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
        }

        #endregion

        #endregion

        #region メニューイベント制御

        /// <summary>
        /// 戻るボタン押下時操作
        /// </summary>
        private void BackButton_Clicked(object sender, object e)
        {
            this.Finish();
        }

        /// <summary>
        /// OK Button Clikcked.
        /// </summary>
        private void OKButton_Clicked(object sender, object e)
        {
            try
            {
                OKButton.Enabled = false;
                // The button is disabled and re-enabled 1000 ms later, so repeated taps within
                // that second do not save twice.
                new Handler().PostDelayed(() => OKButton.Enabled = true, 1000);
                DeviceService.Instance.BeepRegist();

                // The values are saved before SetResult and Finish. An exception during saving
                // skips both and leaves the screen open.
                saveSettingValues();
                Thread.Sleep(400);

                // Only this path sets Result.Ok. The back handlers finish without setting a
                // result.
                SetResult(Result.Ok);
                this.Finish();
            }
            catch (Exception exc)
            {
                ExceptionHandling(exc);
            }
        }

        #endregion

        /// <summary>
        /// キーイベント
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.F1)
            {
                BackImageView.PerformClick();
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// ScanButton_Clicked Event
        /// </summary>
        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The matching field gets focus before the base scan starts, because AfterScan decides
            // where the data goes from the focused view.
            if (sender == UserNameScanButton)
            {
                UserNameEdit.RequestFocus();
            }
            else if (sender == PasswordScanButton)
            {
                PasswordEdit.RequestFocus();
            }
            base.ScanButton_Clicked(sender, e);
        }

        /// <summary>
        /// AfterScan
        /// </summary>
        protected override void AfterScan(string inputData, string barType = "")
        {
            // A scanned user name fills its field and moves focus to the password. A scanned
            // password stays in place. If neither field nor button has focus, the scan is ignored.
            if (UserNameEdit.IsFocused || UserNameScanButton.IsFocused)
            {
                UserNameEdit.Text = inputData;
                PasswordEdit.RequestFocus();
            }
            else if (PasswordEdit.IsFocused || PasswordScanButton.IsFocused)
            {
                PasswordEdit.Text = inputData;
            }
        }

        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);
        }

        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);
        }

        /// <summary>
        /// イベント処理。
        /// </summary>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag stays set for the whole update and is cleared in finally, even when an
                // exception is handled.
                isActivityStatusUpdate = true;

                // Focus decides the next step: user name then password, and password then a
                // programmatic OK click, which saves and closes the screen.
                if (UserNameEdit.IsFocused && element == EL_INPUT_COMP)
                {
                    PasswordEdit.RequestFocus();
                }
                else if (PasswordEdit.IsFocused && element == EL_INPUT_COMP)
                {
                    OKButton.PerformClick();
                }
            }
            catch (Exception exc)
            {
                ExceptionHandling(exc);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }


        #region Private Methods
        private void loadSettingValues()
        {
            // 保存用パフォーマンスの取得.
            var sp = GetSharedPreferences("pref", Android.Content.FileCreationMode.Private);

            // Setting param.
            string userName = sp.GetString("NetworkCredentialUserName", "");
            // Missing keys read as empty strings, so on the first run both fields start empty.
            string domainName = sp.GetString("NetworkCredentialDomainName", "");
            // The stored parts are joined back as user@domain. A user "u" with domain "d" shows
            // "u@d", and an empty domain shows just "u".
            UserNameEdit.Text = userName + (domainName == "" ? "" : "@" + domainName);
            PasswordEdit.Text = sp.GetString("NetworkCredentialPassword", "");
        }

        /// <summary>
        /// 設定情報を保存する。
        /// </summary>
        private void saveSettingValues()
        {
            // Whitespace is trimmed before splitting, and the password is trimmed the same way.
            string userName = UserNameEdit.Text.Trim();
            string domainName = "";
            if (userName.Contains('\\'))
            {
                // Only the first two pieces are used, so "A\b\c" stores domain "A" and user "b".
                string[] splitId = userName.Split('\\');
                domainName = splitId[0];
                userName = splitId[1];
            }
            else if (userName.Contains('@'))
            {
                string[] splitId = userName.Split('@');
                userName = splitId[0];
                // With no "\" or "@", the whole trimmed text becomes the user name and the domain
                // is stored as empty.
                domainName = splitId[1];
            }
            string password = PasswordEdit.Text.Trim();

            // 保存用パフォーマンスの取得.
            Android.Content.ISharedPreferences sp = GetSharedPreferences("pref", Android.Content.FileCreationMode.Private);
            Android.Content.ISharedPreferencesEditor editor = sp.Edit();

            editor.PutString("NetworkCredentialUserName", userName);
            editor.PutString("NetworkCredentialDomainName", domainName);
            editor.PutString("NetworkCredentialPassword", password);
            // Commit writes the three keys together in one synchronous edit.
            editor.Commit();
        }

        #endregion
    }
}
