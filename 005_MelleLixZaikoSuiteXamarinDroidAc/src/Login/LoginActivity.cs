/*
 * Drives a three-step sign-in screen where the group ID, user ID and password are entered one at a
 * time, by keyboard or by barcode scan, and then logs in through the server API. An ActivityStatus
 * value records the current step. Focus, touch, completion and scan handlers move it, and
 * EnableControls redraws the screen from it, showing the edit box for the active step and
 * read-only labels for the others. Pressing login runs RegistHT on a worker thread; it builds a
 * LoginStatus, calls Login3, loads warehouses and system settings into the shared helper, and
 * saves the remembered IDs. transferMenu then picks the next activity from the login result.
 * Remembered IDs, proxy credentials and the server address live in the "pref" shared preferences,
 * and a value of the form "group,user" typed or scanned into either ID field fills both.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using static AndroidX.AppCompat.App.AlertDialog;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Menu;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.Framework.Definition;
using static MelleLix.ZaikoSuite.Xamarin.Common.ErrInfo;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.DataModel.Master;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.DataModel.Code;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login
{
    /// <summary>
    /// Locks the screen to portrait, and AdjustPan pans the window instead of resizing it when the
    /// soft keyboard opens.
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class LoginActivity : AbstractActivity
    {
        #region "内部変数"

        /// <summary>
        /// The input steps in screen order. LoginConfirm marks that a login request is running, and
        /// it is also the state ExceptionHandling checks to choose login-failure messages.
        /// </summary>
        private enum ActivityStatus
        {
            GroupIdInput,
            AccountIdInput,
            PasswordInput,
            LoginConfirm,
        }

        /// <summary>
        /// The current step. GetCurrentStatus exposes it as an int, and it is saved to and restored
        /// from the instance-state bundle.
        /// </summary>
        private ActivityStatus activityStatus;

        /// <summary>
        /// Counts taps on the version label. The seventh tap opens server settings, and every login
        /// press resets the count to zero.
        /// </summary>
        private int serverAddressSettingCounter;
        /// <summary>
        /// Refilled by RegistHT only when the account has a blank warehouse code. transferMenu
        /// reads it to pick the warehouse automatically when it holds exactly one entry.
        /// </summary>
        private List<Warehouse> warehouseList = new List<Warehouse>();

        #endregion

        #region "制御変数"

        private TextView CustomLabel;
        private TextView VersionLabel;
        private EditText GroupIdEdit;
        private TextView GroupIdDisplayLabel;
        private EditText AccountIdEdit;
        private TextView AccountIdDisplayLabel;
        private EditText PasswordEdit;
        private EditText PasswordDisplayLabel;
        private Switch SaveGroupIdSwitch;
        private Switch SaveAccountIdSwitch;
        private ImageButton GroupIdScanButton;
        private ImageButton AccountIdScanButton;
        private ImageButton PasswordScanButton;
        private Button LoginButton;
        private TextView BackTextView;
        private ImageView BackImageView;

        #endregion

        #region "状態保存変数"

        /// <summary>
        /// Keys for the instance-state bundle. The activity-status key used alongside them comes
        /// from the base class.
        /// </summary>
        private const string STATE_GroupIdDisplayLabel = "GroupIdDisplayLabel";
        private const string STATE_AccountIdDisplayLabel = "AccountIdDisplayLabel";
        private const string STATE_PasswordDisplayLabel = "STATE_PasswordDisplayLabel";
        private const string STATE_SaveGroupIdSwitch = "SaveGroupIdSwitch";
        private const string STATE_SaveAccountIdSwitch = "SaveAccountIdSwitch";

        #endregion

        #region "イベントハンドラ"
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // Enum.ToObject accepts any int, so a request code that is not a RequestCode
                // member falls through to default.
                switch ((RequestCode)Enum.ToObject(typeof(RequestCode), requestCode))
                {
                    case RequestCode.ServerSetting:
                        // The server address is reloaded only on an Ok result, so a cancelled
                        // settings screen leaves the current URL in place.
                        if (resultCode == Result.Ok)
                        {
                            loadServerAddress();
                        }
                        break;

                    case RequestCode.Login:
                        // Coming back from the screen opened by transferMenu resets the form:
                        // saved IDs are reloaded, the password is cleared and the starting step is
                        // chosen again.
                        ActivityInit();
                        AbstractActivity.IsLoggedOut = false;
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void ActivityInit()
        {
            // Resets the form to its saved defaults, chooses the first step that still needs
            // input, reloads the server address and checks the device type.
            loadDefaultValues();
            CustomLabel.Visibility = getVisibility(false);
            CustomLabel.Text = "";
            var version = DeviceService.Instance.GetAssembly().GetName().Version;
            // Minor is padded to two digits, so version 3.5 shows as "Ver.3.05".
            VersionLabel.Text = "Ver." + version.Major + "." + version.Minor.ToString("00");

            // The starting step is the first field not remembered. With group and user saved it is
            // the password; with only the group saved it is the user ID. If only the user ID was
            // saved, the group step is used, because the outer check looks at the group switch
            // first.
            if (SaveGroupIdSwitch.Checked)
            {
                if (SaveAccountIdSwitch.Checked)
                {
                    // The focus handlers are called directly with a null sender, so activityStatus
                    // and the controls are updated before focus moves.
                    Password_Focused(null, new EventArgs());
                    SetFocusAndHydeKeyboard(PasswordEdit);
                }
                else
                {
                    AccountID_Focused(null, new EventArgs());
                    SetFocusAndHydeKeyboard(AccountIdEdit);
                }
            }
            else
            {
                GroupID_Focused(null, new EventArgs());
                SetFocusAndHydeKeyboard(GroupIdEdit);
            }

            loadServerAddress();

            // BHT設定とデバイスが合致しない場合にエラー
            if ((AppIsBHT && !DeviceIsBHT) ||
                (!AppIsBHT && DeviceIsBHT))
            {
                // The error dialog is posted to the UI thread from a background task instead of
                // being shown during init itself.
                Task.Run(() => RunOnUiThread(() =>
                {
                    DeviceService.Instance.BeepNG();

                    Builder confirmbuilder = new Builder(this, Resource.Style.DialogTheme);

                    confirmbuilder.SetTitle("エラー");
                    confirmbuilder.SetMessage("本アプリの対象デバイスではありません。");
                    // The dialog cannot be cancelled. Its single button finishes the task, moves
                    // it to the back and kills the process, so the app cannot be used on a
                    // mismatched device.
                    confirmbuilder.SetPositiveButton("終了", (object sender, DialogClickEventArgs e) => {
                        FinishAndRemoveTask();
                        MoveTaskToBack(true);
                        Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                        return;
                    });
                    confirmbuilder.SetCancelable(false);

                    confirmbuilder.Create().Show();
                }));
            }
        }
        #endregion

        #region "Android内部処理"
        /// <summary>
        /// デバイスの画面など構成が変更されたときに呼ばれます
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);

            // Saves the display-label texts rather than the edit boxes; LoadInstanceState writes
            // these texts back into the edit boxes.
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            savedInstanceState.PutString(STATE_GroupIdDisplayLabel, GroupIdDisplayLabel.Text);
            savedInstanceState.PutString(STATE_AccountIdDisplayLabel, AccountIdDisplayLabel.Text);
            savedInstanceState.PutString(STATE_PasswordDisplayLabel, PasswordDisplayLabel.Text);
            savedInstanceState.PutBoolean(STATE_SaveGroupIdSwitch, SaveGroupIdSwitch.Checked);
            savedInstanceState.PutBoolean(STATE_SaveAccountIdSwitch, SaveAccountIdSwitch.Checked);
        }

        /// <summary>
        /// SaveInstanceState で保存したインスタンスがあれば復元する
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);

            // Each read falls back to the current value when its key is missing from the bundle.
            activityStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            GroupIdEdit.Text = savedInstanceState.GetString(STATE_GroupIdDisplayLabel, GroupIdDisplayLabel.Text);
            AccountIdEdit.Text = savedInstanceState.GetString(STATE_AccountIdDisplayLabel, AccountIdDisplayLabel.Text);
            PasswordEdit.Text = savedInstanceState.GetString(STATE_PasswordDisplayLabel, PasswordDisplayLabel.Text);
            SaveGroupIdSwitch.Checked = savedInstanceState.GetBoolean(STATE_SaveGroupIdSwitch, SaveGroupIdSwitch.Checked);
            SaveAccountIdSwitch.Checked = savedInstanceState.GetBoolean(STATE_SaveAccountIdSwitch, SaveAccountIdSwitch.Checked);

            // ボタン押下後の復元はパスワード入力状態からやり直し
            if (activityStatus == ActivityStatus.LoginConfirm)
            {
                activityStatus = ActivityStatus.PasswordInput;
            }

            // Redraws for the restored step, then focuses that step's edit box. After the
            // downgrade above, only the three input steps can remain, and the switch covers each
            // of them.
            EnableControls(activityStatus);

            switch (activityStatus)
            {
                case ActivityStatus.GroupIdInput:
                    SetFocusAndHydeKeyboard(GroupIdEdit);
                    break;

                case ActivityStatus.AccountIdInput:
                    SetFocusAndHydeKeyboard(AccountIdEdit);
                    break;

                case ActivityStatus.PasswordInput:
                    SetFocusAndHydeKeyboard(PasswordEdit);
                    break;
            }
        }

        private void GroupID_Focused(object sender, EventArgs e)
        {
            // The focus handlers only set the step and redraw. Init, the label-touch handlers and
            // FocusChange all route through them.
            activityStatus = ActivityStatus.GroupIdInput;
            EnableControls(activityStatus);
        }

        private void AccountID_Focused(object sender, EventArgs e)
        {
            activityStatus = ActivityStatus.AccountIdInput;
            EnableControls(activityStatus);
        }

        private void Password_Focused(object sender, EventArgs e)
        {
            activityStatus = ActivityStatus.PasswordInput;
            EnableControls(activityStatus);
        }

        private void GroupID_TextChanged()
        {
            // On non-BHT devices, the active field's scan button shows only while that field is
            // empty. Typing hides it and clearing the field shows it again.
            if ((!DeviceIsBHT) && (activityStatus == ActivityStatus.GroupIdInput))
            {
                GroupIdScanButton.Visibility = getVisibility(GroupIdEdit.Text == "");
            }

            // Login needs a group ID and a user ID; an empty password still enables the button.
            LoginButton.Enabled = isLoginInfoEntry();
        }

        private void AccountID_TextChanged()
        {
            if ((!DeviceIsBHT) && (activityStatus == ActivityStatus.AccountIdInput))
            {
                AccountIdScanButton.Visibility = getVisibility(AccountIdEdit.Text == "");
            }

            LoginButton.Enabled = isLoginInfoEntry();
        }

        private void Password_TextChanged()
        {
            if ((!DeviceIsBHT) && (activityStatus == ActivityStatus.PasswordInput))
            {
                PasswordScanButton.Visibility = getVisibility(PasswordEdit.Text == "");
            }
            LoginButton.Enabled = isLoginInfoEntry();
        }

        private bool isLoginInfoEntry()
        {
            return (!string.IsNullOrEmpty(GroupIdEdit.Text)) && (!string.IsNullOrEmpty(AccountIdEdit.Text));
        }

        private void GroupID_Completed()
        {
            try
            {
                // The text is trimmed before the empty check, so input of only spaces is rejected
                // like empty input.
                GroupIdEdit.Text = GroupIdEdit.Text.Trim();

                if (string.IsNullOrEmpty(GroupIdEdit.Text))
                {
                    // The message is shown through ExceptionHandling in the catch below, and focus
                    // then returns to the group ID box.
                    throw new ApplicationException("グループIDを入力して下さい。");
                }

                // The OK beep sounds only when scanned is false. The same check guards the beep in
                // AccountID_Completed and LoginButton_Click.
                if (!scanned)
                {
                    DeviceService.Instance.BeepOK();
                }

                string strGroupId = "";
                string strAccountId = "";
                // A combined "ABC,user1" fills both IDs and skips to the password. A plain "ABC"
                // keeps the group ID and moves to the user ID.
                if (chkGroupID(GroupIdEdit.Text, ref strGroupId, ref strAccountId))
                {
                    SetFocusAndHydeKeyboard(PasswordEdit);
                    GroupIdDisplayLabel.Text = GroupIdEdit.Text = strGroupId;
                    AccountIdDisplayLabel.Text = AccountIdEdit.Text = strAccountId;
                }
                else
                {
                    SetFocusAndHydeKeyboard(AccountIdEdit);
                    // Places the cursor after any user ID already present, so it can be extended
                    // or corrected.
                    AccountIdEdit.SetSelection(AccountIdEdit.Text.Length);
                    GroupIdDisplayLabel.Text = GroupIdEdit.Text = strGroupId;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
                GroupIdEdit.RequestFocus();
            }
        }

        private void AccountID_Completed()
        {
            try
            {
                AccountIdEdit.Text = AccountIdEdit.Text.Trim();

                // As in the group step, whitespace-only input is rejected. Focus is requested
                // before the throw and again in the catch.
                if (string.IsNullOrEmpty(AccountIdEdit.Text))
                {
                    AccountIdEdit.RequestFocus();
                    throw new ApplicationException("ユーザーIDを入力して下さい。");
                }

                if (!scanned)
                {
                    DeviceService.Instance.BeepOK();
                }

                string strGroupId = "";
                string strAccountId = "";
                // A combined "group,user" typed here also overwrites the group ID. Otherwise the
                // trimmed user ID stays, and focus goes to the password either way.
                if (chkGroupID(AccountIdEdit.Text, ref strGroupId, ref strAccountId))
                {
                    GroupIdDisplayLabel.Text = GroupIdEdit.Text = strGroupId;
                    AccountIdDisplayLabel.Text = AccountIdEdit.Text = strAccountId;
                }
                SetFocusAndHydeKeyboard(PasswordEdit);
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
                AccountIdEdit.RequestFocus();
            }
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Steps back one field. On the group step there is nothing to go back to.
            switch (activityStatus)
            {
                case ActivityStatus.AccountIdInput:
                    SetFocusAndHydeKeyboard(GroupIdEdit);
                    GroupIdEdit.SetSelection(GroupIdEdit.Text.Length);
                    break;
                case ActivityStatus.PasswordInput:
                case ActivityStatus.LoginConfirm:
                    // Going back from the password step clears it, so the password must be typed
                    // again after the user ID is revisited.
                    PasswordEdit.Text = "";
                    SetFocusAndHydeKeyboard(AccountIdEdit);
                    AccountIdEdit.SetSelection(AccountIdEdit.Text.Length);
                    break;
                default:
                    break;
            }
        }

        private async void LoginButton_Click(object sender, EventArgs e)
        {
            // Also called directly from AfterScan and from the password box's editor action, not
            // only from the button.
            ActivityStatus currentActivityStatus = ActivityStatus.GroupIdInput;
            ProgressDialog progressDialog = null;

            try
            {
                // Because this resets the counter, the seven version-label taps only count when no
                // login attempt comes between them.
                serverAddressSettingCounter = 0;

                // 現在のアクティビティ状態を保持
                currentActivityStatus = this.activityStatus;

                if (!scanned)
                {
                    DeviceService.Instance.BeepOK();
                }

                // LoginConfirm holds while the request runs. The catch block runs before finally,
                // so ExceptionHandling sees LoginConfirm and picks login-failure messages.
                activityStatus = ActivityStatus.LoginConfirm;
                LoginButton.Enabled = false;
                // The button is disabled for one second to absorb repeated taps. The posted
                // callback re-enables it whether or not the login has finished.
                new Handler().PostDelayed(() => LoginButton.Enabled = true ,1000);

                // 処理中ダイアログを生成
                progressDialog = new ProgressDialog(this, Resource.Style.DialogTheme);
                progressDialog.SetTitle("ログイン処理中");
                progressDialog.SetMessage("しばらくお待ちください。");
                progressDialog.Indeterminate = false;
                progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
                progressDialog.IncrementProgressBy(0);
                progressDialog.SetCancelable(false);
                progressDialog.Show();

                // RegistHT runs on a worker thread so the network calls do not block the UI.
                // Execution continues here after it completes.
                await Task.Run(() =>
                {
                    RegistHT();
                });

                // transferMenu is passed to AppVersionCheck as a delegate rather than called
                // directly here.
                AppVersionCheck(transferMenu);
            }
            catch (Exception ex)
            {
                // A WebException wrapped one level deep is unwrapped, so the type checks below see
                // it.
                ex = ex.InnerException is System.Net.WebException ? ex.InnerException : ex;

                if(ex is System.Net.WebException || ex is System.Net.Http.HttpRequestException)
                {
                    // Proxy authentication is detected by "407" appearing in the message text.
                    // RegistHT reads network credentials from the "pref" preferences on every
                    // login attempt.
                    if (ex.Message.Contains("407"))
                    {
                        // HttpClient's HttpRequestException carries no response; its proxy is the one the
                        // http.proxyHost system property names.
                        var host = (ex as System.Net.WebException)?.Response.ResponseUri.Host
                            ?? Java.Lang.JavaSystem.GetProperty("http.proxyHost");
                        Intent intent = new Intent(this, typeof(NetworkCredentialActivity));
                        StartActivity(intent.PutExtra("Uri", host));                        
                    } 
                    else
                    {
                        ExceptionHandling(ex);
                    }
                }
                else
                {
                    ExceptionHandling(ex);
                }
            }
            finally
            {
                if (progressDialog != null)
                {
                    progressDialog.Dismiss();
                }
                // Restores the step saved at the start, so after success or failure the screen
                // returns to the step where login was pressed.
                this.activityStatus = currentActivityStatus;
            }
        }

        private void VersionLabel_Click(object sender, EventArgs e)
        {
            // Every tap counts. On the seventh, the counter resets and the server settings screen
            // opens; an Ok result from it reloads the address in OnActivityResult.
            serverAddressSettingCounter++;
            if (serverAddressSettingCounter >= 7)
            {
                try
                {
                    serverAddressSettingCounter = 0;

                    Intent intent = new Intent(this, typeof(ServerSettingActivity));
                    StartActivityForResult(intent, (int)RequestCode.ServerSetting);
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex);
                }
            }
        }

        /// <summary>
        /// メニュー画面へ遷移
        /// </summary>
        private void transferMenu()
        {
            // The destination is decided in this order. A common Ninushi-option login goes to
            // NinushiSelectActivity. A Ninushi role uses the account's own warehouse. A blank
            // warehouse code uses the list fetched in RegistHT. Otherwise, any membership
            // warehouses force a choice.
            Type targetType = null;

            if (helper.LoginStatus.IsNinushiOptionCommonLogin)
            {
                targetType = typeof(NinushiSelectActivity);
            }
            else if (helper.LoginStatus.Account.Role.RoleType == RoleType.Ninushi)
            {
                helper.LoginStatus.Warehouse = helper.LoginStatus.Account.Warehouse;
                targetType = typeof(MainMenuActivity);
            }
            else if (helper.LoginStatus.Account.Warehouse.Code == "")
            {
                // With one warehouse fetched, it is stored as both the session and account
                // warehouse and the main menu opens; with two or more, the user picks one.
                // RegistHT throws WarehouseDoseNotExist on an empty list under this same
                // condition, so this branch always has at least one entry.
                if (warehouseList.Count == 1)
                {
                    helper.LoginStatus.Warehouse = warehouseList[0];
                    helper.LoginStatus.Account.Warehouse = warehouseList[0];
                    targetType = typeof(MainMenuActivity);
                }
                else
                {
                    targetType = typeof(WarehouseSelectActivity);
                }
            }
            else
            {
                // An account with a fixed warehouse still goes to selection when it belongs to any
                // other warehouses.
                if (helper.LoginStatus.Account.MembershipWarehouse.Count > 0)
                {
                    targetType = typeof(WarehouseSelectActivity);
                }
                else
                {
                    helper.LoginStatus.Warehouse = helper.LoginStatus.Account.Warehouse;
                    targetType = typeof(MainMenuActivity);
                }
            }

            Intent intent = new Intent(this, targetType);
            // RequestCode.Login makes coming back here reset the screen.
            StartActivityForResult(intent, (int)RequestCode.Login);
        }

        #endregion

        #region "独自関数"

        protected override int GetCurrentStatus()
        {
            // The base class reads the current step as an int through this method.
            return (int)activityStatus;
        }

        protected override void AfterScan(string inputData, string barType = "")
        {
            // Applies a scanned value to the active step. A scan during LoginConfirm matches no
            // branch and is ignored.
            if (activityStatus == ActivityStatus.GroupIdInput)
            {
                string strGroupId = "";
                string strAccountId = "";

                // Uses the same split as typed input: "ABC,user1" fills both IDs and jumps to the
                // password; any other value becomes the group ID.
                if (chkGroupID(inputData, ref strGroupId, ref strAccountId))
                {
                    SetFocusAndHydeKeyboard(PasswordEdit);
                    GroupIdDisplayLabel.Text = GroupIdEdit.Text = strGroupId;
                    AccountIdDisplayLabel.Text = AccountIdEdit.Text = strAccountId;
                }
                else
                {
                    SetFocusAndHydeKeyboard(AccountIdEdit);
                    GroupIdDisplayLabel.Text = GroupIdEdit.Text = strGroupId;
                }
            }
            else if (activityStatus == ActivityStatus.AccountIdInput)
            {
                string strGroupId = "";
                string strAccountId = "";

                // Focus moves to the password before the IDs are written. A value without exactly
                // one comma is used untrimmed as the user ID.
                SetFocusAndHydeKeyboard(PasswordEdit);
                if (chkGroupID(inputData, ref strGroupId, ref strAccountId))
                {
                    GroupIdDisplayLabel.Text = GroupIdEdit.Text = strGroupId;
                    AccountIdDisplayLabel.Text = AccountIdEdit.Text = strAccountId;
                }
                else
                {
                    AccountIdDisplayLabel.Text = AccountIdEdit.Text = inputData;
                }
            }
            else if (activityStatus == ActivityStatus.PasswordInput)
            {
                // A scanned password starts login at once, without waiting for a button press.
                PasswordEdit.Text = inputData;
                LoginButton_Click(null, new EventArgs());
            }
        }

        /// <summary>
        /// ステータスによって画面の制御を行う
        /// </summary>
        /// <param name="status"></param>
        private void EnableControls(ActivityStatus status)
        {
            // バーコードリーダーが使用可能な場合は全ての読取ボタンを非表示とする
            if (DeviceHasScanner)
            {
                GroupIdScanButton.Visibility = ViewStates.Gone;
                AccountIdScanButton.Visibility = ViewStates.Gone;
                PasswordScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                // Without a scanner, only the active step's scan button is visible. The password
                // button also stays visible while login is in progress.
                GroupIdScanButton.Visibility = getVisibility(status == ActivityStatus.GroupIdInput);
                AccountIdScanButton.Visibility = getVisibility(status == ActivityStatus.AccountIdInput);
                PasswordScanButton.Visibility = getVisibility(status == ActivityStatus.PasswordInput || status == ActivityStatus.LoginConfirm);
            }

            // An empty field shows its hint on the label, so the label is never blank.
            GroupIdDisplayLabel.Text = GroupIdEdit.Text != "" ? GroupIdEdit.Text : GroupIdEdit.Hint;
            AccountIdDisplayLabel.Text = AccountIdEdit.Text != "" ? AccountIdEdit.Text : AccountIdEdit.Hint;
            PasswordDisplayLabel.Text = PasswordEdit.Text;

            // The back controls are hidden only on the first step.
            BackImageView.Visibility = getVisibility(status != ActivityStatus.GroupIdInput, true);
            BackTextView.Visibility = getVisibility(status != ActivityStatus.GroupIdInput, true);

            // Each field shows either its edit box, for the active step, or its label, for every
            // other step. During LoginConfirm all three fields show labels.
            GroupIdEdit.Visibility = getVisibility(status == ActivityStatus.GroupIdInput);
            GroupIdDisplayLabel.Visibility = getVisibility(status != ActivityStatus.GroupIdInput);

            AccountIdEdit.Visibility = getVisibility(status == ActivityStatus.AccountIdInput);
            AccountIdDisplayLabel.Visibility = getVisibility(status != ActivityStatus.AccountIdInput);

            PasswordEdit.Visibility = getVisibility(status == ActivityStatus.PasswordInput);
            PasswordDisplayLabel.Visibility = getVisibility(status != ActivityStatus.PasswordInput);
        }

        /// <summary>
        /// グループIDと利用者IDが結合している場合に分解して利用者が直接
        /// 入力したか、スキャンしたかを判定する
        /// </summary>
        /// <param name="strGroupID"></param>
        /// <param name="groupId"></param>
        /// <param name="accountId"></param>
        /// <returns></returns>
        private bool chkGroupID(string strGroupID, ref string groupId, ref string accountId)
        {
            // Returns true only when the input has exactly one comma. "ABC,user1" gives groupId
            // "ABC" and accountId "user1". "ABC" or "A,B,C" returns false, with groupId set to the
            // whole input and accountId set to "". Null or empty input returns false and leaves
            // both refs as the caller passed them.
            var result = false;

            if (!string.IsNullOrEmpty(strGroupID))
            {
                var split = strGroupID.Split(',');

                if (split.Length == 2)
                {
                    groupId = split[0];
                    accountId = split[1];
                    result = true;
                }
                else
                {
                    groupId = strGroupID;
                    accountId = "";
                }
            }

            return result;
        }

        /// <summary>
        /// HTへ問合せを行いログインを行う
        /// </summary>
        protected override void RegistHT()
        {
            // キーボードが残ることがあるため明示的に消す
            HideKeyboard(PasswordEdit);

            // ネットワークの認証情報を取得
            ISharedPreferences preferences = GetSharedPreferences("pref", FileCreationMode.Private);
            // Each value is "" when nothing was stored. The values are applied as proxy
            // credentials on every login.
            string networkCredentialUserName = preferences.GetString("NetworkCredentialUserName", "");
            string networkCredentialPassword = preferences.GetString("NetworkCredentialPassword", "");
            string networkCredentialDomainName = preferences.GetString("NetworkCredentialDomainName", "");

            // ネットワークのデフォルトプロキシ設定
            ZSAPIAccess.SetWebProxyCredential(
                userName: networkCredentialUserName,
                password: networkCredentialPassword,
                domainName: networkCredentialDomainName
                );

            // Starts from an empty LoginStatus and fills only the subscription ID, user ID and
            // password from the form. The IsNullOrEmpty checks turn a null text into "".
            LoginStatus loginStatus = LoginStatus.GetEmpty();

            loginStatus.Subscription.ID = string.IsNullOrEmpty(GroupIdEdit.Text) ? "" : GroupIdEdit.Text;
            loginStatus.Account.ID.CodeValue = string.IsNullOrEmpty(AccountIdEdit.Text) ? "" : AccountIdEdit.Text;
            loginStatus.Account.Password = string.IsNullOrEmpty(PasswordEdit.Text) ? "" : PasswordEdit.Text;

            // アプリケーションのバージョン
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // Uses the same two-digit minor format as the version label, so 2.3 becomes "2.03".
            var Ver = version.Major + "." + version.Minor.ToString("00");

            var packageManager = PackageManager;
            string packageName = "";

            var packageInfo = packageManager.GetPackageInfo(PackageName, 0);
            packageName = packageInfo.PackageName;

            // A package whose name ends with "BHT" reports e.g. "Android.BHT_Ver.2.03"; any other
            // package reports "Android_Ver.2.03".
            if (packageName.EndsWith("BHT"))
            {
                loginStatus.ClientProgramVersion = "Android.BHT_Ver." + Ver;
            }
            else
            {
                loginStatus.ClientProgramVersion = "Android_Ver." + Ver;
            }

            // ログイン情報からHT用のキーを作成してAPを作りに行く
            loginStatus = ZSAPIAccess.Login3(loginStatus);
            // Failures are thrown as exceptions whose message is an ErrCode name.
            // ExceptionHandling compares ex.Message with ErrCode.X.ToString(), which yields the
            // same name as nameof.
            if (loginStatus == null)
            {
                throw new Exception(nameof(ErrCode.InvalidLoginInformation));
            }

            // From here on, transferMenu and the later steps read the session through
            // helper.LoginStatus.
            helper.LoginStatus = loginStatus;

            // A common Ninushi-option login skips the licence, edition, warehouse and settings
            // steps and goes straight to saving the IDs.
            if (!loginStatus.IsNinushiOptionCommonLogin)
            {
                // A subscription with zero multi-device licences stops login with LackOfLicence.
                if (loginStatus.Subscription.MultiDeviceLicenseCount == 0)
                {
                    throw new Exception(nameof(ErrCode.LackOfLicence));
                }

                ApplicationDefinition.Edition.IdentifyEditionType(
                    helper.LoginStatus.Subscription.ServiceProduct
                );

                if (helper.LoginStatus.Account.Warehouse.Code == "")
                {
                    // Fetched only for accounts with a blank warehouse code. An empty result stops
                    // login.
                    warehouseList = ZSAPIAccess.Warehouse_GetList(helper.LoginStatus, false, false);

                    if (warehouseList.Count == 0)
                    {
                        throw new Exception(nameof(ErrCode.WarehouseDoseNotExist));
                    }
                }

                // システム設定を取得
                SystemSettings settings = ZSAPIAccess.Setting_GetSystemSettings(loginStatus, CommonFunc.SystemSettingKeys());
                helper.SystemSettings = settings;

                // 数量の小数点を有効化する
                if (helper.SystemSettings.DecimalEnabled)
                {
                    // For example, DecimalDigits 2 gives quantities two decimal places. With
                    // decimals disabled, the format is set to 0.
                    Quantity.SetDefaultFormat(helper.SystemSettings.DecimalDigits);
                }
                else
                {
                    Quantity.SetDefaultFormat(0);
                }

                // 項目名からクエリ文字列を設定
                CommonFunc.SetQueryStringFromItemName(helper.LoginStatus);

                if (loginStatus.Subscription.IsNinushiOptionValid)
                {
                    helper.LoginStatus.Subscription.NinushiName = helper.SystemSettings.SubscriptionName;
                }
            }

            // Runs only after every check above passes, so the remembered IDs change only on a
            // successful login.
            saveDefaultValues();
        }

        protected override void SetControls()
        {
            // Inflates the layout, binds every view field and wires all handlers. The control
            // fields stay null until this runs.
            SetContentView(Resource.Layout.activity_login);

            // 画面の構成要素を取得
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            VersionLabel = FindViewById<TextView>(Resource.Id.VersionLabel);
            CustomLabel = FindViewById<TextView>(Resource.Id.CustomLabel);
            GroupIdEdit = FindViewById<EditText>(Resource.Id.GroupIdEdit);
            GroupIdDisplayLabel = FindViewById<TextView>(Resource.Id.GroupIdDisplayLabel);
            AccountIdEdit = FindViewById<EditText>(Resource.Id.AccountIdEdit);
            AccountIdDisplayLabel = FindViewById<TextView>(Resource.Id.AccountIdDisplayLabel);
            PasswordEdit = FindViewById<EditText>(Resource.Id.PasswordEdit);
            PasswordDisplayLabel = FindViewById<EditText>(Resource.Id.PasswordDisplayLabel);
            SaveGroupIdSwitch = FindViewById<Switch>(Resource.Id.SaveGroupIdSwitch);
            SaveAccountIdSwitch = FindViewById<Switch>(Resource.Id.SaveAccountIdSwitch);
            GroupIdScanButton = FindViewById<ImageButton>(Resource.Id.GroupIdScanButton);
            AccountIdScanButton = FindViewById<ImageButton>(Resource.Id.AccountIdScanButton);
            PasswordScanButton = FindViewById<ImageButton>(Resource.Id.PasswordScanButton);
            LoginButton = FindViewById<Button>(Resource.Id.LoginButton);
            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);

            GroupIdDisplayLabel.Touch += GroupIdDisplayLabel_Touch;
            AccountIdDisplayLabel.Touch += AccountIdDisplayLabel_Touch;
            PasswordDisplayLabel.Touch += PasswordDisplayLabel_Touch;

            GroupIdScanButton.Click += ScanButton_Clicked;
            AccountIdScanButton.Click += ScanButton_Clicked;
            PasswordScanButton.Click += ScanButton_Clicked;
            LoginButton.Click += LoginButton_Click;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            VersionLabel.Click += VersionLabel_Click;

            // Only gaining focus changes the step; losing focus does nothing.
            GroupIdEdit.FocusChange += (s, e) => { if (e.HasFocus) GroupID_Focused(s, e); };
            AccountIdEdit.FocusChange += (s, e) => { if (e.HasFocus) AccountID_Focused(s, e); };
            PasswordEdit.FocusChange += (s, e) => { if (e.HasFocus) Password_Focused(s, e); };

            // TextChanged also fires when code writes the text, so filling fields from a scan or a
            // combined ID updates the login button too.
            GroupIdEdit.TextChanged += (s, e) => GroupID_TextChanged();
            AccountIdEdit.TextChanged += (s, e) => AccountID_TextChanged();
            PasswordEdit.TextChanged += (s, e) => Password_TextChanged();

            GroupIdEdit.EditorAction += (s, e) =>
            {
                // Done, Next or the BHT ENT key completes the step. Any other action is marked
                // unhandled so the default processing continues.
                if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || BhtKey.IsENTKeyEvent(e.Event))
                {
                    GroupID_Completed();
                }
                else
                {
                    e.Handled = false;
                }
            };
            AccountIdEdit.EditorAction += (s, e) =>
            {
                if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || BhtKey.IsENTKeyEvent(e.Event))
                {
                    AccountID_Completed();
                }
                else
                {
                    e.Handled = false;
                }
            };
            PasswordEdit.EditorAction += (s, e) =>
            {
                if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || BhtKey.IsENTKeyEvent(e.Event))
                {
                    // Completing the password box logs in exactly as the button does.
                    LoginButton_Click(s, e);
                }
                else
                {
                    e.Handled = false;
                }
            };

            // BHTのHWキーボードではEdit.FormButtonのForegroundが描画されないため、
            // 抜本的に修正できるまで、BackButtonはBackgroundを利用する
            if (DeviceIsBHT && DeviceHasHardwareKeyboard)
            {
                BackImageView.Background = GetDrawable(Resource.Drawable.form_button_back_bitmap);
                BackTextView.Background = GetDrawable(Resource.Drawable.form_button_back_bitmap);
            }
        }

        protected override int getScannerTargetItem()
        {
            return 1;
        }

        private void GroupIdDisplayLabel_Touch(object sender, View.TouchEventArgs e)
        {
            // Tapping a field's label makes that field the active step. The check skips the work
            // when its edit box already has focus.
            if (!GroupIdEdit.HasFocus)
            {
                GroupID_Focused(null, new EventArgs());
                SetFocusAndHydeKeyboard(GroupIdEdit);
            }
        }

        private void AccountIdDisplayLabel_Touch(object sender, View.TouchEventArgs e)
        {
            if (!AccountIdEdit.HasFocus)
            {
                AccountID_Focused(null, new EventArgs());
                SetFocusAndHydeKeyboard(AccountIdEdit);
            }
        }

        private void PasswordDisplayLabel_Touch(object sender, View.TouchEventArgs e)
        {
            if (!PasswordEdit.HasFocus)
            {
                Password_Focused(null, new EventArgs());
                SetFocusAndHydeKeyboard(PasswordEdit);
            }
        }

        protected override void ActivityStatusUpdate(string element = "")
        {
        }

        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            // Shows one error dialog. GetErrorMessage gets the first chance, and the text is built
            // here only when it returns false.
            string _title = "エラー";
            string _message = "";

            if (!GetErrorMessage(ex, ref _title, ref _message))
            {
                // ログイン処理中の理由
                if (activityStatus == ActivityStatus.LoginConfirm)
                {
                    ErrInfo info = new ErrInfo();
                    _title = "ログインできません";
                    // The checks below run in order, and later ones override earlier ones.
                    // Warehouse and licence errors replace the text, a communication filter
                    // prepends its message, and a RestApiException that is not an authorization
                    // failure replaces everything with the server's messages. For example, an
                    // exception whose message is "LackOfLicence" ends with only the licence
                    // message.
                    _message = info.Message(ErrInfo.ErrCode.InvalidLoginInformation) + _message;
                    if (ex.Message == ErrCode.WarehouseDoseNotExist.ToString())
                    {
                        _message = info.Message(ErrCode.WarehouseDoseNotExist);
                    }
                    // リクエストがサブスクリプションの通信制限を受けた場合のメッセージを表示
                    if (ex is CommunicationFilteredException)
                    {
                        _message = info.Message(ErrInfo.ErrCode.ProhibitCommunicate) + _message;
                    }

                    // サーバーの登録マスタ数超過時のメッセージを表示
                    if (ex.Message == ErrCode.LackOfLicence.ToString())
                    {
                        _message = info.Message(ErrCode.LackOfLicence);
                    }

                    // サーバーエラー内容を表示
                    if (ex is RestApiException ex_ && ex_.OriginalTypeName != typeof(AuthorizationException).Name)
                    {
                        _message = ExceptionUtil.JoinExceptionMessages(ex_);
                    }
                }
                else
                {
                    // Outside login, the inner exception's message is used when one exists.
                    _message = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + _message;
                }
            }
            // The dialog is given an empty callback, so closing it does nothing further.
            ShowErrorMessage(_title, _message,
                () => {
                }
            );
        }

        /// <summary>
        /// F1キーが押されたら戻る
        /// </summary>
        /// <param name="keyCode"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // F1 acts as Back only while the back button is visible, but the key is consumed in
            // every case.
            switch (keyCode)
            {
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible)
                    {
                        BackImageView.PerformClick();
                    }
                    return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// デフォルト値を読み込む
        /// </summary>
        private void loadDefaultValues()
        {
            ISharedPreferences preferences = GetSharedPreferences("pref", FileCreationMode.Private);
            // Each switch is on exactly when a value was saved for its field, and the password is
            // always cleared.
            GroupIdDisplayLabel.Text = GroupIdEdit.Text = preferences.GetString("GroupIdEdit", "");
            SaveGroupIdSwitch.Checked = !string.IsNullOrEmpty(GroupIdEdit.Text);
            AccountIdDisplayLabel.Text = AccountIdEdit.Text = preferences.GetString("AccountIdEdit", "");
            SaveAccountIdSwitch.Checked = !string.IsNullOrEmpty(AccountIdEdit.Text);
            PasswordEdit.Text = "";
        }

        /// <summary>
        /// デフォルト値を保存する
        /// </summary>
        private void saveDefaultValues()
        {
            ISharedPreferences preferences = GetSharedPreferences("pref", FileCreationMode.Private);
            ISharedPreferencesEditor editor = preferences.Edit();
            // A field whose switch is off saves "", so next time it loads empty with its switch
            // off.
            editor.PutString("GroupIdEdit", (SaveGroupIdSwitch.Checked ? GroupIdEdit.Text : ""));
            editor.PutString("AccountIdEdit", (SaveAccountIdSwitch.Checked ? AccountIdEdit.Text : ""));
            // Commit writes synchronously, so the values are stored before RegistHT returns.
            editor.Commit();
        }

        /// <summary>
        /// サーバーアドレスを読み込む
        /// </summary>
        private void loadServerAddress()
        {
            ISharedPreferences preferences = GetSharedPreferences("pref", FileCreationMode.Private);
            // Returns "" when no address has been set yet; the value is passed to SetWcfUrl either
            // way.
            string serverAddress = preferences.GetString("ServerAddress", "");
            ZSAPIAccess.SetWcfUrl(serverAddress);
        }

        #endregion
    }
}
