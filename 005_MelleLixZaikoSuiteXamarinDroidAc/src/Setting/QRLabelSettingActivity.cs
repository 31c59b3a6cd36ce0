/*
 * Edits one Boolean setting, whether the quantity on the print slip is printed as a packaged
 * quantity, stored as "QRLabelPrintPackagedQuantity" in the "pref" shared preferences. SetControls
 * looks up the views and attaches the switch handler. ActivityInit then loads the stored value.
 * Any change to the switch shows Confirm, and Confirm saves the current switch state and closes
 * the screen. Back closes the screen without saving.
 */
using Android.App;
using Android.Content;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using Android.Content.PM;
using Android.Content.Res;
using System;
using static Android.Widget.EditText;
using Android.Bluetooth;
using System.ComponentModel.Design;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting
{
    /// <summary>設定 - QRラベル設定画面　</summary>
    [Activity(Label = "@string/ActivityQRLabelSettingTitle", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class QRLabelSettingActivity : AbstractActivity
    {
        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView ConfirmImageView;
        private TextView ConfirmTextView;
        private MultilineTextView RemarkTextView;

        /// <summary>
        /// The switch value is the only state saved to preferences and to the instance bundle.
        /// </summary>
        private Switch PrintPackagedQuantitySwitch;
        protected override void ActivityInit()
        {
            //前回入力値をセットする
            loadDefaultValues();

            // Loading sets Checked, which raises CheckedChange when the stored value differs from
            // the switch's current value. Hiding Confirm afterwards makes the screen open with
            // Confirm hidden.
            ConfirmImageView.Visibility = ViewStates.Invisible;
            ConfirmTextView.Visibility = ViewStates.Invisible;
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.linerFrame_QRLabelSetting);

            //コントロール取得
            PrintPackagedQuantitySwitch = FindViewById<Switch>(Resource.Id.printPackagedQuantitySwitch);
            RemarkTextView = FindViewById<MultilineTextView>(Resource.Id.remarkTextView);

            BackImageView = FindViewById<ImageView>(Resource.Id.footerFrame_backImage);
            BackTextView = FindViewById<TextView>(Resource.Id.footerFrame_backTitle);
            ConfirmImageView = FindViewById<ImageView>(Resource.Id.footerFrame_changeReadShowImage);
            ConfirmTextView = FindViewById<TextView>(Resource.Id.footerFrame_changeReadShowTitle);
            // Clears the remark text, so no explanation is shown on this screen.
            RemarkTextView.Text = "";

            SetEventHandler();

            //フッターメニューの背景色セット
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(ConfirmImageView, ConfirmTextView, 4);
        }

        private void SetEventHandler()
        {

            PrintPackagedQuantitySwitch.CheckedChange += PrintPackagedQuantitySwitch_CheckedChange;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            ConfirmImageView.Click += ConfirmButton_Clicked;
            ConfirmTextView.Click += ConfirmButton_Clicked;
        }
        /// <summary>
        /// Shows Confirm on any toggle, even one that returns the switch to its stored value.
        /// </summary>
        private void PrintPackagedQuantitySwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            ConfirmImageView.Visibility = ViewStates.Visible;
            ConfirmTextView.Visibility = ViewStates.Visible;
        }
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            Finish();
        }
        /// <summary>
        /// Beeps, writes the current switch state and closes the screen. Nothing else is checked
        /// before saving.
        /// </summary>
        private void ConfirmButton_Clicked(object sender, EventArgs e)
        {
            DeviceService.Instance.BeepRegist();
            //値を保存
            saveDefaultValues();

            Finish();
        }


        /// <summary>
        /// F1 triggers Back and F4 triggers Confirm, and both keys are consumed. Other keys go to
        /// the base class.
        /// </summary>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.F1)
            {
                BackImageView.PerformClick();
                return true;
            }
            //実際には取得できない。AbstractActivityで取得し、UIが来た場合、変換してForms側で送る
            else if (keyCode == Keycode.F4)
            {
                ConfirmImageView.PerformClick();
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>現在のアクティビティの状態を保存する時に呼ばれる</summary>
        /// <param name="savedInstanceState">状態保存時に使用するデータ</param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);

            // Keeps the unsaved switch state, so recreation does not reset it to the stored value.
            savedInstanceState.PutBoolean(STATE_PrintPackagedQuantity, PrintPackagedQuantitySwitch.Checked);
        }

        /// <summary>アクティビティの状態が読み込まれる時に呼ばれる</summary>
        /// <param name="savedInstanceState">状態保存時に使用するデータ</param>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);

            // Setting Checked here also raises CheckedChange when the value changes, which shows
            // Confirm. A missing entry gives false.
            PrintPackagedQuantitySwitch.Checked = savedInstanceState.GetBoolean(STATE_PrintPackagedQuantity, false);
        }

        private void loadDefaultValues()
        {
            ISharedPreferences pref = GetSharedPreferences("pref", FileCreationMode.Private);
            // プリント票で入力された数量が梱包数であるか
            PrintPackagedQuantitySwitch.Checked = pref.GetBoolean("QRLabelPrintPackagedQuantity", false);
        }
        private void saveDefaultValues()
        {
            ISharedPreferences pref = GetSharedPreferences("pref", FileCreationMode.Private);
            ISharedPreferencesEditor editor = pref.Edit();
            editor.PutBoolean("QRLabelPrintPackagedQuantity", PrintPackagedQuantitySwitch.Checked);
            editor.Commit();
        }
    }
}
