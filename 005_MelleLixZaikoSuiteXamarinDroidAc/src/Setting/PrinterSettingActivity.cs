/*
 * Lets the user pick which paired Bluetooth printer to use, or none, and stores the choice as a
 * name and address pair in the "pref" shared preferences. SetControls must run before
 * ActivityInit, because ActivityInit writes to views that SetControls looks up. ActivityInit loads
 * the saved pair and gathers the paired devices whose major class is Imaging into
 * pairedPrinterList. The selection dialog lists "none" first and then each device in list order. A
 * pick is held in the changed fields until Confirm writes it. The saved fields stay the baseline
 * that decides whether Confirm is shown.
 */
using Android.App;
using Android.Bluetooth;
using Android.Content;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content.PM;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting
{
    /// <summary>設定 - プリンター設定画面　</summary>
    [Activity(Label = "@string/ActivityPrinterSettingTitle", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PrinterSettingActivity : AbstractActivity
    {
        /// <summary>
        /// Shows the saved printer as name and address on two lines, or "none" when no name is
        /// saved.
        /// </summary>
        private MultilineTextView PrinterDisplayText;
        /// <summary>
        /// Shows the pending choice and also opens the selection dialog when tapped.
        /// </summary>
        private MultilineTextView PrinterInputText;
        private ImageButton changeButton;
        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SwitchImageView;
        private TextView SwitchTextView;
        private ImageView ConfirmImageView;
        private TextView ConfirmTextView;
        private MultilineTextView RemarkTextView;

        /// <summary>
        /// Saved printer name read from preferences. An empty string means no printer is set.
        /// </summary>
        private string printerName = "";
        /// <summary>
        /// Pending choice, written to preferences only by ConfirmButton_Clicked. It is empty when
        /// "none" is picked.
        /// </summary>
        private string changedPrinterName = "";
        private string printerMacAddress = "";
        private string changedPrinterMacAddress = "";

        /// <summary>
        /// Holds the paired Imaging-class devices in bonded-set order. Dialog row k maps to element
        /// k-1, because row 0 is the "none" entry.
        /// </summary>
        private List<BluetoothDevice> pairedPrinterList = new List<BluetoothDevice>();
        protected override void ActivityInit()
        {
            //前回入力値をセットする
            loadDefaultValues();

            // Only the name decides whether a printer is set, so a saved address with an empty
            // name still shows "none".
            if (printerName != "")
            {
                PrinterDisplayText.Text = printerName + "\r\n" + printerMacAddress;
            }
            else
            {
                PrinterDisplayText.Text = "なし";
            }
            PrinterInputText.Text = "プリンターを選択";
            #region bluetoothで接続可能なプリンター取得
            // BluetoothAdapterを取得
            BluetoothAdapter btAdapter = BluetoothAdapter.DefaultAdapter;
            // 端末がBluetoothをサポートしていない時は終了
            if (btAdapter == null)
            {
                // Each of these three checks stops initialisation with an exception: no adapter,
                // Bluetooth switched off, or no paired Imaging device.
                throw new Exception("このデバイスはBluetoothがサポートされていません。");
            }
            // Bluetoothが無効化されている時は終了
            if (!btAdapter.IsEnabled)
            {
                throw new Exception("BluetoothがOFFになっています。デバイスのBluetoothをONにしてください。");
            }

            // Reads the same default adapter a second time. Its bonded set is filtered below.
            BluetoothAdapter devices = BluetoothAdapter.DefaultAdapter;
            var bondedDevice = devices.BondedDevices;
            if (bondedDevice.Count > 0)
            {
                foreach (BluetoothDevice foundDevice in bondedDevice)
                {
                    // Keeps only devices whose major class is Imaging. Any other paired device,
                    // such as a headset, never reaches the list.
                    if (foundDevice.BluetoothClass.MajorDeviceClass == MajorDeviceClass.Imaging)
                    {//画像関連機器
                        pairedPrinterList.Add(foundDevice);
                    }
                }

            }

            // ペアリング済プリンターがない場合は終了
            if (pairedPrinterList.Count == 0)
            {
                // Fires even when devices are paired, if none of them is an Imaging-class device.
                throw new Exception("ペアリングされたプリンターがありません。Bluetoothでプリンターとのペアリングを行って下さい。");
            }
            #endregion bluetoothで接続可能なプリンター取得
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.linerFrame_PrinterSetting);

            //コントロール取得
            PrinterDisplayText = FindViewById<MultilineTextView>(Resource.Id.printerDisplayText);
            PrinterInputText = FindViewById<MultilineTextView>(Resource.Id.printerInputText);
            RemarkTextView = FindViewById<MultilineTextView>(Resource.Id.remarkTextView);

            BackImageView = FindViewById<ImageView>(Resource.Id.footerFrame_backImage);
            BackTextView = FindViewById<TextView>(Resource.Id.footerFrame_backTitle);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.footerFrame_functionChangeImage);
            SwitchTextView = FindViewById<TextView>(Resource.Id.footerFrame_functionChangeTitle);
            ConfirmImageView = FindViewById<ImageView>(Resource.Id.footerFrame_changeReadShowImage);
            ConfirmTextView = FindViewById<TextView>(Resource.Id.footerFrame_changeReadShowTitle);

            changeButton = FindViewById<ImageButton>(Resource.Id.changeButton);

            RemarkTextView.Text = "現品票発行時に使用するプリンターを設定します。\r\n" +
                "プリンターがリストに表示されない場合は、Bluetoothでプリンターとのペアリングを行って下さい。";
            PrinterDisplayText.SetMinLines(2);
            PrinterInputText.SetMinLines(2);

            // Confirm stays hidden until a pick differs from the saved pair, so the footer offers
            // no save action at first.
            ConfirmImageView.Visibility = ViewStates.Invisible;
            ConfirmTextView.Visibility = ViewStates.Invisible;

            SetEventHandler();

            //フッターメニューの背景色セット
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(ConfirmImageView, ConfirmTextView, 4);

            if (DeviceHasHardwareKeyboard)
            {//ハード検索キーボード有（BHT）
                // On devices with a hardware keyboard, focus moves to the change button once it is
                // attached to the window, so keys can act without a touch first.
                changeButton.ViewAttachedToWindow += (s, e) =>
                {
                    changeButton.FocusableInTouchMode = true;
                    changeButton.RequestFocusFromTouch();
                };
            }
        }

        private void SetEventHandler()
        {

            // The input text, the Switch footer item and the change button all open the same
            // selection dialog.
            PrinterInputText.Click += PrinterList_Show;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += PrinterList_Show;
            SwitchTextView.Click += PrinterList_Show;
            ConfirmImageView.Click += ConfirmButton_Clicked;
            ConfirmTextView.Click += ConfirmButton_Clicked;
            changeButton.Click += PrinterList_Show;
        }
        private void PrinterList_Show(object sender, EventArgs e)
        {
            // Rebuilds the row labels from pairedPrinterList on every open. With two printers the
            // rows are "none", printer 1 and printer 2.
            List<string> printerNameList = new List<string>();
            //リスト
            printerNameList.Add("なし");
            pairedPrinterList.ForEach(p => { printerNameList.Add(p.Name + "\r\n" + p.Address); });
            string[] items = printerNameList.ToArray();
            AlertDialog.Builder builder1 = new AlertDialog.Builder(this, Resource.Style.AppCompatDialogStyle);
            builder1.SetTitle("プリンターを選択");
            // Tapping a row closes the dialog and passes the row index to Printer_Selected as
            // e.Which.
            builder1.SetItems(items, (send, ee) =>
            {
                Printer_Selected(send, ee);
            });

            // Cancel only closes the dialog and leaves the pending choice as it was.
            builder1.SetNegativeButton("キャンセル", (s, a) =>
            {
                return;
            });

            AlertDialog listDialog = builder1.Create();
            listDialog.ListView.Divider = GetDrawable(Resource.Color.gray);
            listDialog.ListView.DividerHeight = 1;

            // Row backgrounds are applied in ShowEvent, because the ListView rows exist as child
            // views only once the dialog is shown.
            listDialog.ShowEvent += (ds, de) =>
            {
                for (int i = 0; i < listDialog.ListView.ChildCount; i++)
                {
                    listDialog.ListView.GetChildAt(i).Background = GetDrawable(Resource.Drawable._2BoxButtonDesign);
                }
            };
            listDialog.Show();
        }

        /// <summary>
        /// Copies the picked row into the pending fields and the input text, then shows Confirm if
        /// the pick differs from the saved pair.
        /// </summary>
        private void Printer_Selected(object sender, DialogClickEventArgs e)
        {
            //選択中は画面操作が変更されないように選択を終わる少し前にスリープ
            Thread.Sleep(400);

            // Row 0 is the "none" entry, which clears both pending fields.
            if (e.Which == 0)
            {
                PrinterInputText.Text = "なし";
                changedPrinterName = "";
                changedPrinterMacAddress = "";
            }
            else
            {
                // Shifts by one to skip the "none" row. For example, with two printers, tapping
                // row 2 selects pairedPrinterList[1].
                int i = e.Which - 1;
                PrinterInputText.Text = pairedPrinterList[i].Name + "\r\n" + pairedPrinterList[i].Address;
                changedPrinterName = pairedPrinterList[i].Name;
                changedPrinterMacAddress = pairedPrinterList[i].Address;
            }
            // Confirm appears when the name or address differs from the saved choice. Once Confirm
            // is shown, it never hides again.
            if (printerName != changedPrinterName || printerMacAddress != changedPrinterMacAddress)
            {
                ConfirmImageView.Visibility = ViewStates.Visible;
                ConfirmTextView.Visibility = ViewStates.Visible;
            }
        }
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            Finish();
        }
        private void ConfirmButton_Clicked(object sender, EventArgs e)
        {
            // Beeps, then saves the pending pair, which may be empty to clear the printer, and
            // closes the screen.
            DeviceService.Instance.BeepRegist();

            //値を保存
            saveDefaultValues();

            Finish();
        }


        /// <summary>
        /// Maps function keys to footer actions: F1 goes back, F2 opens the list and F4 confirms.
        /// Each mapped key is consumed, and F4 does nothing while Confirm is hidden.
        /// </summary>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.F1)
            {//仕様上キーコードが取得できないと思われる
                BackImageView.PerformClick();
                return true;
            }
            else if (keyCode == Keycode.F2)
            {//仕様上キーコードが取得できないと思われる
                SwitchImageView.PerformClick();
                return true;
            }
            else if (keyCode == Keycode.F4)
            {//仕様上キーコードが取得できないと思われる
                if (ConfirmImageView.Visibility == ViewStates.Visible)
                {
                    ConfirmImageView.PerformClick();
                }
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>現在のアクティビティの状態を保存する時に呼ばれる</summary>
        /// <param name="savedInstanceState">状態保存時に使用するデータ</param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);

            // Keeps the pending choice and Confirm visibility, so an unconfirmed pick survives the
            // activity being recreated.
            savedInstanceState.PutString(STATE_ChangedPrinterName, changedPrinterName);
            savedInstanceState.PutString(STATE_ChangedPrinterMacAddress, changedPrinterMacAddress);
            savedInstanceState.PutBoolean(STATE_ConfirmButtonVisible, ConfirmTextView.Visibility == ViewStates.Visible);
        }

        /// <summary>アクティビティの状態が読み込まれる時に呼ばれる</summary>
        /// <param name="savedInstanceState">状態保存時に使用するデータ</param>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);

            changedPrinterName = savedInstanceState.GetString(STATE_ChangedPrinterName, changedPrinterName);
            changedPrinterMacAddress = savedInstanceState.GetString(STATE_ChangedPrinterMacAddress, changedPrinterMacAddress);
            // An empty restored name, whether nothing was picked or "none" was picked, leaves the
            // input text and Confirm as they are.
            if (changedPrinterName != "")
            {
                PrinterInputText.Text = changedPrinterName + "\r\n" + changedPrinterMacAddress;
                if (savedInstanceState.GetBoolean(STATE_ConfirmButtonVisible, false))
                {
                    ConfirmImageView.Visibility = ViewStates.Visible;
                    ConfirmTextView.Visibility = ViewStates.Visible;
                }
            }
        }

        private void loadDefaultValues()
        {
            // Keys "printerName" and "PrinterMacAddress" must be spelled identically here and in
            // saveDefaultValues. A missing key yields an empty string.
            ISharedPreferences pref = GetSharedPreferences("pref", FileCreationMode.Private);
            printerName = pref.GetString("printerName", "");
            printerMacAddress = pref.GetString("PrinterMacAddress", "");
        }
        private void saveDefaultValues()
        {
            ISharedPreferences pref = GetSharedPreferences("pref", FileCreationMode.Private);
            ISharedPreferencesEditor editor = pref.Edit();
            editor.PutString("printerName", changedPrinterName);
            editor.PutString("PrinterMacAddress", changedPrinterMacAddress);
            // Commit writes synchronously before Finish closes the screen.
            editor.Commit();
        }
    }
}
