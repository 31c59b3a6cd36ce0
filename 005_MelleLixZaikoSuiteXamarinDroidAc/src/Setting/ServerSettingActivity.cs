/*
 * Edits the server address kept under "ServerAddress" in the "pref" shared preferences. The text
 * can be typed or added by scans through AfterScan. Pressing Done, Next or the terminal's Enter
 * key stores the text in scanData and routes through ActivityStatusUpdate, which closes the soft
 * keyboard. OK first asks for confirmation. Only a yes saves the trimmed text, sets the result to
 * Ok and finishes, so the caller can tell a save from a plain Back.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using System;
using System.Text;
using System.Threading;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using Keycode = Android.Views.Keycode;
using Button = Android.Widget.Button;
using EditText = Android.Widget.EditText;
using ImageView = Android.Widget.ImageView;
using TextView = Android.Widget.TextView;
using Android.Content.PM;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting
{
    /// <summary>設定 - サーバ設定画面　</summary>
    [Activity(Label = "@string/ActivityServerSettingTitle", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ServerSettingActivity : AbstractActivity
    {
        private EditText ServerAddrssEdit;
        private ImageButton ServerAddrssScanButton;
        private ImageView BackImageView;
        private TextView BackTextView;
        private Button OKButton;


        protected override void ActivityInit()
        {
            //前回入力値をセットする
            loadDefaultValues();
            // Puts the caret after the loaded address, so typing or scanning continues at the end.
            ServerAddrssEdit.SetSelection(ServerAddrssEdit.Text.Length);
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.linerFrame_ServerSetting);

            //コントロール取得
            ServerAddrssEdit = FindViewById<EditText>(Resource.Id.serverAddrssEdit);
            ServerAddrssScanButton = FindViewById<ImageButton>(Resource.Id.serverAddrssScanButton);

            BackImageView = FindViewById<ImageView>(Resource.Id.footerFrame_backImage);
            BackTextView = FindViewById<TextView>(Resource.Id.footerFrame_backTitle);
            OKButton = FindViewById<Button>(Resource.Id.okButton);
            SetEventHandler();

            // Hides the on-screen scan button when the device reports its own scanner.
            if (DeviceHasScanner)
            {//スキャナ有
                ServerAddrssScanButton.Visibility = ViewStates.Gone;
            }

            //フッターメニューの背景色セット
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
        }

        private void SetEventHandler()
        {
            // Lists the edit fields that get the Enter handling below. There is only the address
            // field for now, so adding a field here adds the same behaviour to it.
            int[] editTextIds = {
                Resource.Id.serverAddrssEdit
                };

            //フォーカスを可視化
            foreach (int ids in editTextIds)
            {
                EditText et = FindViewById<EditText>(ids);
                et.EditorAction += (sender, e) =>
                {
                    // Done, Next and the terminal's Enter key all count as finishing input.
                    if (e.ActionId == Android.Views.InputMethods.ImeAction.Done ||
                        e.ActionId == Android.Views.InputMethods.ImeAction.Next ||
                        BhtKey.IsENTKeyEvent(e.Event))
                    {//改行が入力されたら

                        // scanData and ActivityStatusUpdate come from the base class. Passing
                        // EL_INPUT_COMP is what lets the override close the keyboard.
                        scanData = (sender as EditText).Text;
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {//再び入力できるように
                        // Leaves any other editor action to default handling.
                        e.Handled = false;
                    }
                };
            }

            OKButton.Click += ConfirmButton_Clicked;
            ServerAddrssScanButton.Click += ScanButton_Clicked;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
        }
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            Finish();
        }
        private void ConfirmButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Disables OK for 1000 ms, so a double tap cannot open two confirmation popups.
                // The delayed post re-enables it whatever the user answers.
                OKButton.Enabled = false;
                // Stop effect terminated in 1 seconds
                new Handler().PostDelayed(() => { OKButton.Enabled = true; }, 1000);

                //警告ポップアップ
                ShowWarningMessagePopup("確認", "設定します。よろしいですか？",
                () =>
                {
                    // Runs only on the yes answer. It beeps, waits 400 ms, saves, sets Result.Ok
                    // and finishes.
                    DeviceService.Instance.BeepRegist();
                    //ちらつきが無いのを確認
                    Thread.Sleep(400);
                    //値を保存
                    saveDefaultValues();

                    // 設定画面から送信データを受け取る
                    SetResult(Result.Ok);
                    Finish();
                },
                () =>
                {//処理なし
                });
            }
            catch (Exception ex)
            {
                // Only exceptions raised while setting up the popup land here. Code in the answer
                // callbacks runs later, outside this try.
                ExceptionHandling(ex, false);
            }
        }


        /// <summary>
        /// Only F1 is mapped, to Back. OK has no key here, and every other key goes to the base
        /// class.
        /// </summary>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.F1)
            {
                BackImageView.PerformClick();
                return true;
            }
            //実際には取得できない。AbstractActivityで取得し、UIが来た場合、変換してForms側で送る
            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>スキャン後の処理</summary>
        /// <param name="inputData">読取りデータ</param>
        /// <param name="barType">バーコードの種類　デフォルトは空文字</param>
        protected override void AfterScan(string inputData, string barType = "")
        {

            //読取った文字を項目にセットする
            ServerAddrssEdit.Text += inputData;
            ServerAddrssEdit.SetSelection(ServerAddrssEdit.Text.Length);
        }
        /// <summary>現在のアクティビティの状態を保存する時に呼ばれる</summary>
        /// <param name="savedInstanceState">状態保存時に使用するデータ</param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);

            // Keeps the unsaved text, including untrimmed spaces, across recreation.
            savedInstanceState.PutString(STATE_ServerAddrss, ServerAddrssEdit.Text);
        }

        /// <summary>アクティビティの状態が読み込まれる時に呼ばれる</summary>
        /// <param name="savedInstanceState">状態保存時に使用するデータ</param>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);

            // Falls back to the current field text when the bundle has no entry.
            ServerAddrssEdit.Text = savedInstanceState.GetString(STATE_ServerAddrss, ServerAddrssEdit.Text);
        }

        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // Marks an update in progress. The finally block clears it even if hiding the
                // keyboard throws.
                isActivityStatusUpdate = true;

                // フォーカスを持っている関数の場合はソフトウェアキーボードを閉じる
                if (ServerAddrssEdit.IsFocused && element == EL_INPUT_COMP)
                {//キーボード閉じる
                    HideKeyboard(ServerAddrssEdit);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        private void loadDefaultValues()
        {
            ISharedPreferences pref = GetSharedPreferences("pref", FileCreationMode.Private);
            // Loads the text as stored, with an empty field when nothing has been saved.
            ServerAddrssEdit.Text = pref.GetString("ServerAddress", "");
        }
        private void saveDefaultValues()
        {
            ISharedPreferences pref = GetSharedPreferences("pref", FileCreationMode.Private);
            ISharedPreferencesEditor editor = pref.Edit();
            // Trims leading and trailing whitespace, so " abc " is stored as "abc".
            editor.PutString("ServerAddress", ServerAddrssEdit.Text.Trim());
            editor.Commit();
        }


    }
}
