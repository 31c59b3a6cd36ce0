/*
 * Runs a step-by-step quantity entry screen that returns a total of packaged quantity times box
 * count plus a loose (unbound) quantity. The screen moves through four states: packaged-quantity
 * input, box-count input, unbound-quantity input, then total confirmation. Keyboard completion,
 * scans, footer buttons and F-keys all feed ActivityStatusUpdate, which sends each event to the
 * handler for the current activityStatus. Each input step validates the value and copies it to its
 * display label, then moves on to the next state; the first two steps wait 500 ms before doing so.
 * The confirm step writes the total into the Intent and finishes with Result.Ok.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using Android.Text;
using Android.Views.InputMethods;
using static Android.Widget.TextView;
using System.Threading.Tasks;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp
{
    /// <summary>
    /// Portrait-only activity that pans the window instead of resizing it when the soft keyboard
    /// opens.
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme",
            WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class QuantityInputActivity : AbstractActivity
    {
        /// <summary>
        /// Input steps in the order the user passes through them; the int values are also what
        /// SaveInstanceState stores.
        /// </summary>
        private enum ActivityStatus
        {
            PackagedQuantityInput = 0,
            BoxQuantityInput,
            UnBoundQuantityInput,
            TotalQuantityConfirm,
        }

        /// <summary>
        /// Overwritten in ActivityInit and LoadInstanceState, so this starting value only matters
        /// before either has run.
        /// </summary>
        private ActivityStatus activityStatus = ActivityStatus.BoxQuantityInput;

        private TextView PackagedQuantityTitleLabel;
        private EditText PackagedQuantityEdit;
        private TextView PackagedQuantityDispLabel;
        private TextView BoxQuantityTitleLabel;
        private EditText BoxQuantityEdit;
        private TextView BoxQuantityDispLabel;
        private TextView UnBoundQuantityTitleLabel;
        private EditText UnBoundQuantityEdit;
        private TextView UnBoundQuantityDispLabel;
        private TextView TotalQuantityTitleLabel;
        private TextView TotalQuantityDispLabel;
        private ImageButton PackagedQuantityScanButton;
        private ImageButton BoxQuantityScanButton;
        private ImageButton UnBoundQuantityScanButton;
        private ImageView BackImageView;
        private ImageView ConfirmImageView;
        private ImageView PackagedQuantityChangeImageView;

        private TextView BackTextView;
        private TextView PackagedQuantityChangeTextView;
        private TextView ConfirmTextView;
        private TextView ConfirmTextView2;
        private ScrollView HeaderScrollView;

        /// <summary>
        /// Packaged quantity passed in by the caller; greater than 0 means the caller fixed it, so
        /// the screen starts at box input and offers the change button instead.
        /// </summary>
        private Quantity unitQuantity = 0;

        /// <summary>
        /// Bundle keys for the four display values kept across recreation; LoadInstanceState reads
        /// them back under the same keys.
        /// </summary>
        private const string STATE_PackagedQuantityDispLabel = "PackagedQuantityDispLabel";
        private const string STATE_BoxQuantityDispLabel = "BoxQuantityDispLabel";
        private const string STATE_UnBoundQuantityDispLabel = "UnBoundQuantityDispLabel";
        private const string STATE_TotalQuantityDispLabel = "TotalQuantityDispLabel";

        protected override void ActivityInit()
        {
            base.ActivityInit();

            // Without a hardware keyboard, the soft keyboard is asked to show at once so the first
            // edit can be typed into.
            if (!DeviceHasHardwareKeyboard)
            { // BHT 端末の表示を調整する。
                this.Window.SetSoftInputMode(SoftInput.StateVisible);
            }

            // With no packaged quantity from the caller the user must enter one first; otherwise
            // that step is skipped.
            if (unitQuantity == 0)
            {
                PackagedQuantityInputActivation();
            }
            else
            {
                BoxQuantityInputActivation();
            }

        }

        //
        // コントロールの初期化
        //
        protected override void SetControls()
        {
            SetContentView(Resource.Layout.activity_quantity_input);

            // スクロールビュー
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.headerScrollView);


            // TextView
            PackagedQuantityTitleLabel = FindViewById<TextView>(Resource.Id.packagedQuantityTitleLabel);
            PackagedQuantityEdit = FindViewById<EditText>(Resource.Id.packagedQuantityEdit);
            PackagedQuantityDispLabel = FindViewById<TextView>(Resource.Id.packagedQuantityDispLabel);

            BoxQuantityTitleLabel = FindViewById<TextView>(Resource.Id.boxQuantityTitleLabel);
            BoxQuantityEdit = FindViewById<EditText>(Resource.Id.boxQuantityEdit);
            BoxQuantityDispLabel = FindViewById<TextView>(Resource.Id.boxQuantityDispLabel);

            UnBoundQuantityTitleLabel = FindViewById<TextView>(Resource.Id.unBoundQuantityTitleLabel);
            UnBoundQuantityEdit = FindViewById<EditText>(Resource.Id.unBoundQuantityEdit);
            UnBoundQuantityDispLabel = FindViewById<TextView>(Resource.Id.unBoundQuantityDispLabel);

            TotalQuantityTitleLabel = FindViewById<TextView>(Resource.Id.totalQuantityTitleLabel);
            TotalQuantityDispLabel = FindViewById<TextView>(Resource.Id.totalQuantityDispLabel);

            // スキャンボタン
            PackagedQuantityScanButton = FindViewById<ImageButton>(Resource.Id.packagedQuantityScanButton);
            BoxQuantityScanButton = FindViewById<ImageButton>(Resource.Id.boxQuantityScanButton);
            UnBoundQuantityScanButton = FindViewById<ImageButton>(Resource.Id.unBoundQuantityScanButton);

            // フッター
            BackImageView = FindViewById<ImageView>(Resource.Id.backImageView);
            PackagedQuantityChangeImageView = FindViewById<ImageView>(Resource.Id.packagedQuantityChangeImageView);
            ConfirmImageView = FindViewById<ImageView>(Resource.Id.confirmImageView);

            BackTextView = FindViewById<TextView>(Resource.Id.backTextView);
            PackagedQuantityChangeTextView = FindViewById<TextView>(Resource.Id.packagedQuantityChangeTextView);
            ConfirmTextView = FindViewById<TextView>(Resource.Id.confirmTextView);
            ConfirmTextView2 = FindViewById<TextView>(Resource.Id.confirmTextView2);

            // 起動パラメータから入力情報を取得
            unitQuantity = DecimalParse(this.Intent.GetStringExtra(Intent_PackagedQuantity));
            // Only a positive value is copied into the edit and the label; the raw extra string is
            // shown rather than the parsed value, so the caller's formatting is kept.
            if (unitQuantity > 0)
            {
                PackagedQuantityEdit.Text = PackagedQuantityDispLabel.Text = this.Intent.GetStringExtra(Intent_PackagedQuantity);
            }

            SetEventHandler();

            // フッタメニュー
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(PackagedQuantityChangeImageView, PackagedQuantityChangeTextView, 2);
            SetFooterMenuBackColor(ConfirmImageView, ConfirmTextView, 4);

            // Only devices with a hardware keyboard get the Enter handling on ConfirmTextView2;
            // TotalQuantityConfirmActivation gives that view focus so Enter reaches it.
            if (DeviceHasHardwareKeyboard)
            { // キーボードハードが存在するならENTERキーも処理する
                ConfirmTextView2.EditorAction += (s, e) =>
                {
                    // Enter confirms only in the confirm state; in any other state it is consumed
                    // and does nothing, while other keys are passed on by leaving Handled false.
                    if (BhtKey.IsENTKeyEvent(e.Event))
                    {
                        if (activityStatus == ActivityStatus.TotalQuantityConfirm)
                            this.ConfirmButton_Clicked(s, e);
                    }
                    else
                    { e.Handled = false; }
                };
                ConfirmTextView2.Focusable = true;
                ConfirmTextView2.FocusableInTouchMode = true;
            }
        }

        //
        // イベント
        //
        private void SetEventHandler()
        {
            // 入力
            int[] ids = {Resource.Id.packagedQuantityEdit, Resource.Id.boxQuantityEdit, Resource.Id.unBoundQuantityEdit};

            // The same two handlers are attached to all three quantity edits, so the state
            // machine, not the sender, decides which field an event applies to.
            foreach(int id in ids)
            {
                FindViewById<EditText>(id).TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
                {
                    // The isActivityStatusUpdate guard stops Text assignments made inside
                    // ActivityStatusUpdate from firing a nested update through this handler.
                    if (!isActivityStatusUpdate) ActivityStatusUpdate(EL_TEXT_CHANGE);
                };
                FindViewById<EditText>(id).EditorAction += (object sender, EditorActionEventArgs e) =>
                {
                    // Done, Next or the terminal's Enter key all count as finishing the current
                    // field; any other action is left unhandled for the default behaviour.
                    if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next ||
                        BhtKey.IsENTKeyEvent(e.Event))
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    else
                        e.Handled = false;
                };
            }

            // スキャンボタン
            PackagedQuantityScanButton.Click += ScanButton_Clicked;
            BoxQuantityScanButton.Click += ScanButton_Clicked;
            UnBoundQuantityScanButton.Click += ScanButton_Clicked;

            // フッターメニュー
            BackImageView.Click += this.BackButton_Clicked;
            PackagedQuantityChangeImageView.Click += this.PackagedQuantityChangeButton_Clicked;
            ConfirmImageView.Click += this.ConfirmButton_Clicked;

            BackTextView.Click += BackButton_Clicked;
            PackagedQuantityChangeTextView.Click += this.PackagedQuantityChangeButton_Clicked;
            ConfirmTextView.Click += this.ConfirmButton_Clicked;

            // Touching the header scroll area hides the soft keyboard.
            HeaderScrollView.Touch += this.HeaderScrollView_Touch;
        }

        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            HideKeyboard(BoxQuantityEdit);
        }

        //
        // アクティベーション
        //
        protected override void AfterScan(string inputData, string barType = "")
        {
            // Scanned data goes to the processing method of the current input state; a scan in the
            // confirm state is ignored.
            if (activityStatus == ActivityStatus.PackagedQuantityInput)
            {
                PackagedQuantityInputProcess(inputData, barType);
            }
            else if(activityStatus == ActivityStatus.BoxQuantityInput)
            {
                BoxQuantityInputProcess(inputData, barType);
            }
            else if(activityStatus == ActivityStatus.UnBoundQuantityInput)
            {
                UnBoundQuantityInputProcess(inputData, barType);
            }
        }
        /// <summary>
        /// Enters packaged-quantity input; focus is set before EnableControls changes which views
        /// are visible.
        /// </summary>
        private void PackagedQuantityInputActivation()
        {
            activityStatus = ActivityStatus.PackagedQuantityInput;

            QuantitySetFocus(PackagedQuantityEdit);

            EnableControls(activityStatus);

            // The select-all is posted back to the UI thread's handler from a pool task, so it
            // runs after the current UI work finishes and selects the whole existing value for
            // overwriting.
            Handler handler = new Handler();
            Task.Run(()=> {
                handler.Post(new Java.Lang.Runnable(() =>
                {
                    PackagedQuantityEdit.SetSelection(0, PackagedQuantityEdit.Text.Length);
                }));
            });
        }
        /// <summary>
        /// Enters box-count input; EnableControls then shows only this edit and copies the edits'
        /// texts into the box and unbound display labels.
        /// </summary>
        private void BoxQuantityInputActivation()
        {
            activityStatus = ActivityStatus.BoxQuantityInput;

            QuantitySetFocus(BoxQuantityEdit);

            EnableControls(activityStatus);
        }
        /// <summary>
        /// Enters unbound-quantity input, the last typed step before the total is shown.
        /// </summary>
        private void UnboundQuantityInputActivation()
        {
            activityStatus = ActivityStatus.UnBoundQuantityInput;

            QuantitySetFocus(UnBoundQuantityEdit);

            EnableControls(activityStatus);
        }
        /// <summary>
        /// Enters the confirm state; no edit is visible here, so the keyboard is closed first
        /// through whichever view currently has focus.
        /// </summary>
        private void TotalQuantityConfirmActivation()
        {

            // CurrentFocus can be null when nothing has focus, and its window token is needed to
            // hide the keyboard.
            if (CurrentFocus != null)
            {
                InputMethodManager idm = (InputMethodManager)GetSystemService(Context.InputMethodService);
                idm.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
            }

            activityStatus = ActivityStatus.TotalQuantityConfirm;

            EnableControls(activityStatus);

            if(DeviceHasHardwareKeyboard)
            {
                ConfirmTextView2.RequestFocusFromTouch();
            }
        }

        /// <summary>
        /// Sets visibility for every control from the given state: only the active field shows its
        /// edit, and the other fields show their read-only display labels.
        /// </summary>
        private void EnableControls(ActivityStatus status)
        {

            // スキャンボタン

            if (DeviceHasScanner)
            {
                // Devices with a built-in scanner never show the on-screen scan buttons; other
                // devices show only the button for the active field.
                PackagedQuantityScanButton.Visibility =
                    BoxQuantityScanButton.Visibility =
                    UnBoundQuantityScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                PackagedQuantityScanButton.Visibility = getVisibility(status == ActivityStatus.PackagedQuantityInput);
                BoxQuantityScanButton.Visibility = getVisibility(status == ActivityStatus.BoxQuantityInput);
                UnBoundQuantityScanButton.Visibility = getVisibility(status == ActivityStatus.UnBoundQuantityInput);
            }

            // 梱包入数
            PackagedQuantityEdit.Visibility = getVisibility(status == ActivityStatus.PackagedQuantityInput);
            PackagedQuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.PackagedQuantityInput);

            // 箱数
            BoxQuantityEdit.Visibility = getVisibility(status == ActivityStatus.BoxQuantityInput);
            BoxQuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.BoxQuantityInput);

            // 梱包外数量
            UnBoundQuantityEdit.Visibility = getVisibility(status == ActivityStatus.UnBoundQuantityInput);
            UnBoundQuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.UnBoundQuantityInput);

            // Display labels for box and unbound quantities are refreshed from the edits on each
            // state change; the packaged label is set separately by PackagedQuantityInputProcess
            // and SetControls.
            BoxQuantityDispLabel.Text = BoxQuantityEdit.Text;
            UnBoundQuantityDispLabel.Text = UnBoundQuantityEdit.Text;

            // 入数変更
            if (unitQuantity > 0)
            {
                // The change-packaged-quantity footer item can only appear during box input, and
                // only when the caller supplied a packaged quantity.
                PackagedQuantityChangeImageView.Visibility = getVisibility(status == ActivityStatus.BoxQuantityInput, true);
                PackagedQuantityChangeTextView.Visibility = getVisibility(status == ActivityStatus.BoxQuantityInput, true);
            }
            else
            {
                PackagedQuantityChangeImageView.Visibility = getVisibility(false, true);
                PackagedQuantityChangeTextView.Visibility = getVisibility(false, true);
            }

            // 確定
            ConfirmImageView.Visibility = getVisibility(status == ActivityStatus.TotalQuantityConfirm, true);
            // The confirm footer item is shown only in the confirm state, which also limits the F4
            // key to that state.
            ConfirmTextView.Visibility = getVisibility(status == ActivityStatus.TotalQuantityConfirm, true);
        }

        /// <summary>
        /// Gives the base class one scan target value for all three input states and 0 for the
        /// confirm state.
        /// </summary>
        protected override int getScannerTargetItem()
        {
            int scanItem = 0;
            switch (activityStatus)
            {
                case ActivityStatus.PackagedQuantityInput:
                    scanItem = 8;
                    break;
                case ActivityStatus.BoxQuantityInput:
                    scanItem = 8;
                    break;
                case ActivityStatus.UnBoundQuantityInput:
                    scanItem = 8;
                    break;
                case ActivityStatus.TotalQuantityConfirm:
                    scanItem = 0;
                    break;
            }
            return scanItem;
        }

        private void PackagedQuantity_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // ボタンの表示状態を更新する
            if (!DeviceHasScanner && activityStatus == ActivityStatus.PackagedQuantityInput)
            {
                PackagedQuantityScanButton.Visibility = getVisibility(PackagedQuantityEdit.Text == "");
            }
        }

        private void BoxQuantity_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // ボタンの表示状態を更新する
            if (!DeviceHasScanner && activityStatus == ActivityStatus.BoxQuantityInput)
            {
                BoxQuantityScanButton.Visibility = getVisibility(BoxQuantityEdit.Text == "");
            }
        }

        private void UnBoundQuantity_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // ボタンの表示状態を更新する
            if (!DeviceHasScanner && activityStatus == ActivityStatus.UnBoundQuantityInput)
            {
                UnBoundQuantityScanButton.Visibility = getVisibility(UnBoundQuantityEdit.Text == "");
            }
        }

        //
        // バーコード読取後処理
        //

        //
        // <入力情報取得>
        private void PackagedQuantityInputProcess(string inputData, string bartype)
        {
            try
            {
                // An empty packaged quantity is rejected before parsing; the catch below clears
                // the edit and refocuses it.
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("入数を入力して下さい");
                }

                // inQty stays 0 unless the QuantityInput callback sets it, and a zero result is
                // rejected just like empty input.
                Quantity inQty = 0;

                QuantityInput(inputData, bartype, qty => {
                    inQty = (Quantity)qty;
                });

                if (inQty==0)
                {
                    throw new Exception("入数を入力して下さい");
                }

                // The accepted value is written back in its formatted form to both the edit and
                // the label, so typed input such as "012" shows as the parsed quantity.
                PackagedQuantityDispLabel.Text = PackagedQuantityEdit.Text = inQty.ToString();

                // Beeps only when scanned is false, that is, for input that did not come from a
                // scan.
                if (scanned == false)
                {
                    DeviceService.Instance.BeepOK();
                }

                // The Handler is created on the UI thread, so the delayed state change runs back
                // on it after 500 ms, leaving the accepted value on screen briefly.
                Handler handler = new Handler();
                Task.Run(async () => {
                    await Task.Delay(500);
                    handler.Post(new Java.Lang.Runnable(() =>
                    {
                        BoxQuantityInputActivation();
                    }));
                });
            }
            catch(Exception e)
            {
                // On any failure the field is cleared and refocused, then the exception is
                // rethrown; when the call came through ActivityStatusUpdate, its catch passes it
                // to ExceptionHandling.
                PackagedQuantityEdit.Text = "";
                QuantitySetFocus(PackagedQuantityEdit);
                throw e;
            }
        }

        /// <summary>
        /// Same pattern as the packaged step: empty or zero box counts are rejected, and a valid
        /// one moves on to unbound input after 500 ms.
        /// </summary>
        private void BoxQuantityInputProcess(string inputData, string bartype)
        {
            try
            {
                if (String.IsNullOrEmpty(inputData))
                {
                    throw new Exception("箱数を入力して下さい");
                }

                Quantity inQty = 0;

                QuantityInput(inputData, bartype, qty => {
                    inQty = (Quantity)qty;
                });

                if (inQty == 0)
                {
                    throw new Exception("箱数を入力して下さい");
                }

                BoxQuantityDispLabel.Text= BoxQuantityEdit.Text = inQty.ToString();

                if (scanned == false)
                {
                    DeviceService.Instance.BeepOK();
                }

                Handler handler = new Handler();
                Task.Run(async () => {
                    await Task.Delay(500);
                    handler.Post(new Java.Lang.Runnable(() =>
                    {
                        UnboundQuantityInputActivation();
                    }));
                });
            }
            catch (Exception e)
            {
                BoxQuantityEdit.Text = "";
                QuantitySetFocus(BoxQuantityEdit);
                throw e;
            }

        }

        private void UnBoundQuantityInputProcess(string inputData, string bartype)
        {
            try
            {
                Quantity inQty = 0;
                // Unbound quantity is optional; empty input leaves it at 0 instead of throwing.
                if (!String.IsNullOrEmpty(inputData))
                {
                    QuantityInput(inputData, bartype, qty => {
                        inQty = (Quantity)qty;
                    });
                }

                UnBoundQuantityDispLabel.Text = UnBoundQuantityEdit.Text = inQty.ToString();

                // Total = packaged × boxes + unbound, read from the label and edits; for example
                // 12 per pack, 3 boxes and 5 loose gives 12 × 3 + 5 = 41.
                Quantity totalQty = DecimalParse(PackagedQuantityDispLabel.Text) * DecimalParse(BoxQuantityEdit.Text)
                                    + DecimalParse(UnBoundQuantityEdit.Text);
                TotalQuantityDispLabel.Text = totalQty.ToString();


                if (scanned == false)
                {
                    DeviceService.Instance.BeepOK();
                }

                // Unlike the earlier steps, this moves to the confirm state at once, with no
                // delay.
                TotalQuantityConfirmActivation();
            }
            catch (Exception e)
            {
                UnBoundQuantityEdit.Text = "";
                QuantitySetFocus(UnBoundQuantityEdit);
                throw e;
            }
        }

        //
        // 状態更新
        //
        protected override void ActivityStatusUpdate(string element = "")
        {
            // Central dispatcher for all UI events; the element string says what happened, and the
            // current state picks the handler.
            try
            {
                // Set for the whole dispatch and cleared in finally, so text changes made by the
                // handlers, even when they throw, are not fed back in as new events.
                isActivityStatusUpdate = true;

                switch (activityStatus)
                {
                    case ActivityStatus.PackagedQuantityInput:
                        PackagedQuantityInputOperation(element);
                        break;
                    case ActivityStatus.BoxQuantityInput:
                        BoxQuantityInputOperation(element);
                        break;
                    case ActivityStatus.UnBoundQuantityInput:
                        UnBoundQuantityInputOperation(element);
                        break;
                    case ActivityStatus.TotalQuantityConfirm:
                        QuantityConfirmOperation(element);
                        break;
                }
            }
            catch (Exception e)
            {
                // Validation errors thrown by the processing methods end up here.
                ExceptionHandling(e, false);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        //
        // <梱包入数入力状態>
        private void PackagedQuantityInputOperation(string element)
        {
            // While typing on a device without a scanner, the scan button is visible only while
            // the edit is empty.
            if (element == EL_TEXT_CHANGE)
            {
                // 端末スキャン利用で、スキャンしていない場合メソッドを抜ける
                if (DeviceHasScanner == false)
                {
                    PackagedQuantityScanButton.Visibility = getVisibility(PackagedQuantityEdit.Text == "");
                }
            }
            else if (element == EL_INPUT_SCAN)
            {
                PackagedQuantityInputProcess(scanData, barcordType);
            }
            else if (element == EL_INPUT_COMP)
            {
                PackagedQuantityInputProcess(PackagedQuantityEdit.Text, "");
            }
            else if (element == EL_BACK)
            {
                // Back leaves the screen when packaged input is the first step; when the change
                // button brought the user here, Back returns to box input and keeps the caller's
                // value.
                if (unitQuantity == 0)
                {
                    this.Finish();
                }
                else
                {
                    BoxQuantityInputActivation();
                }
            }

        }

        //
        // <箱数入力状態>
        private void BoxQuantityInputOperation(string element)
        {
            // 箱数判定前に処理制限を行う。
            if (element == EL_INPUT_COMP)
            {
                // Completion events go through isEnabledNextEvent(false) first, and the event is
                // dropped when it returns false.
                if (!isEnabledNextEvent(false))
                {
                    return;
                }
            }

            if (element == EL_TEXT_CHANGE)
            {
                // 端末スキャン利用で、スキャンしていない場合メソッドを抜ける
                if (DeviceHasScanner == false)
                {
                    BoxQuantityScanButton.Visibility = getVisibility(BoxQuantityEdit.Text == "");
                }
            }
            else if (element == EL_INPUT_SCAN)
            {
                BoxQuantityInputProcess(scanData, barcordType);
            }
            else if (element == EL_ASSIST)
            {
                // The change button clears the box count, since it depends on the packaged
                // quantity about to be re-entered, and then puts the cursor at the end of the
                // packaged value.
                BoxQuantityEdit.Text = "";

                PackagedQuantityInputActivation();
                PackagedQuantityEdit.SetSelection(PackagedQuantityEdit.Text.Length);
            }
            else if (element == EL_INPUT_COMP)
            {
                BoxQuantityInputProcess(BoxQuantityEdit.Text, "");
            }
            else if (element == EL_BACK)
            {
                // Back undoes one step: when the user entered the packaged quantity, both fields
                // are cleared and entry restarts there; when the caller fixed it, box input is the
                // first step and Back leaves the screen.
                if (unitQuantity == 0)
                {
                    BoxQuantityEdit.Text = "";
                    PackagedQuantityEdit.Text = "";
                    PackagedQuantityInputActivation();
                }
                else
                {

                    this.Finish();
                }
            }
        }

        //
        // <梱包外数入力状態>
        // <確定入力状態>
        private void UnBoundQuantityInputOperation(string element)
        {

            // 箱数判定前に処理制限を行う。
            if (element == EL_INPUT_COMP)
            {
                // The same completion gate as in box input applies before the unbound value is
                // processed.
                if (!isEnabledNextEvent(false))
                {
                    return;
                }
            }

            if (element == EL_TEXT_CHANGE)
            {
                // 端末スキャン利用で、スキャンしていない場合メソッドを抜ける
                if (DeviceHasScanner == false)
                {
                    UnBoundQuantityScanButton.Visibility = getVisibility(UnBoundQuantityEdit.Text == "");
                }
            }
            else if (element == EL_INPUT_SCAN)
            {
                UnBoundQuantityInputProcess(scanData, barcordType);
            }
            else if (element == EL_INPUT_COMP)
            {
                UnBoundQuantityInputProcess(UnBoundQuantityEdit.Text, "");
            }
            else if (element == EL_BACK)
            {
                // Back clears the unbound quantity and the box count together and returns to box
                // input, so both are entered again.
                UnBoundQuantityEdit.Text = "";
                BoxQuantityEdit.Text = "";
                BoxQuantityInputActivation();
            }

        }

        /// <summary>
        /// Handles the confirm state: Back steps back to unbound input, and Register returns the
        /// total.
        /// </summary>
        private void QuantityConfirmOperation(string element)
        {
            // 登録出力判定前に処理制限を行う。
            if (element == EL_REGIST)
            {
                // Registration passes the same isEnabledNextEvent gate used by the input steps
                // before anything is returned.
                if (!isEnabledNextEvent(false))
                {
                    return;
                }
            }

            // Clearing the total as well as the unbound value keeps a stale total from showing
            // once unbound input is active again.
            if (element == EL_BACK)
            {
                UnBoundQuantityEdit.Text = "";
                TotalQuantityDispLabel.Text = "";
                UnboundQuantityInputActivation();
            }
            else if (element == EL_REGIST)
            {
                DeviceService.Instance.BeepOK();

                // The total is parsed and re-formatted as a decimal, then returned in the incoming
                // Intent; text that does not parse throws into ActivityStatusUpdate's catch.
                Intent.PutExtra(Intent_TotalQuantity, Decimal.Parse(TotalQuantityDispLabel.Text).ToString());
                SetResult(Android.App.Result.Ok, Intent);

                this.Finish();
            }
        }

        //
        // ステータス保持
        //
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            // Saves the state number and the display texts so LoadInstanceState can rebuild the
            // same step after the activity is recreated.
            base.SaveInstanceState(savedInstanceState);

            // アクティビティ識別
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);

            // 入力値
            savedInstanceState.PutString(STATE_PackagedQuantityDispLabel, PackagedQuantityDispLabel.Text);
            // Box and unbound values are saved from their display labels, which EnableControls
            // last synced from the edits.
            savedInstanceState.PutString(STATE_BoxQuantityDispLabel, BoxQuantityDispLabel.Text);
            savedInstanceState.PutString(STATE_UnBoundQuantityDispLabel, UnBoundQuantityDispLabel.Text);
            savedInstanceState.PutString(STATE_TotalQuantityDispLabel, TotalQuantityDispLabel.Text);
        }

        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            // Each value falls back to the control's current text when its key is missing from the
            // bundle.
            base.LoadInstanceState(savedInstanceState);

            // アクティビティ識別
            activityStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);

            // 入力値
            PackagedQuantityDispLabel.Text = savedInstanceState.GetString(STATE_PackagedQuantityDispLabel, PackagedQuantityDispLabel.Text);
            // Box and unbound values are restored into the edits rather than the labels, because
            // the activation below copies the edits into the labels.
            BoxQuantityEdit.Text = savedInstanceState.GetString(STATE_BoxQuantityDispLabel, BoxQuantityDispLabel.Text);
            UnBoundQuantityEdit.Text = savedInstanceState.GetString(STATE_UnBoundQuantityDispLabel, UnBoundQuantityDispLabel.Text);
            TotalQuantityDispLabel.Text = savedInstanceState.GetString(STATE_TotalQuantityDispLabel, TotalQuantityDispLabel.Text);

            // Re-running the matching activation restores focus and visibility for the saved step.
            switch (activityStatus)
            {
                case ActivityStatus.PackagedQuantityInput:
                    PackagedQuantityInputActivation();
                    break;
                case ActivityStatus.BoxQuantityInput:
                    BoxQuantityInputActivation();
                    break;
                case ActivityStatus.UnBoundQuantityInput:
                    UnboundQuantityInputActivation();
                    break;
                case ActivityStatus.TotalQuantityConfirm:
                    TotalQuantityConfirmActivation();

                    // After 100 ms the keyboard is hidden again from the UI thread, in case it
                    // reappeared while the restored screen was being set up.
                    Handler handler = new Handler();
                    Task.Run(async () => {
                        await Task.Delay(100);
                        handler.Post(new Java.Lang.Runnable(() =>
                        {
                            HideKeyboard(UnBoundQuantityEdit);
                        }));
                    });
                    break;
            }

        }

        /////////////////////////

        //
        // <スキャンボタン押下>
        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            // Closes the soft keyboard before the base class starts the camera-style scan.
            HideKeyboard(UnBoundQuantityEdit);

            base.ScanButton_Clicked(sender, e);
        }

        //
        // <戻るボタン押下>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }

        //
        // <入数変更ボタン押下>
        private void PackagedQuantityChangeButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_ASSIST);
        }

        //
        // <確定ボタン押下>
        private void ConfirmButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_REGIST);
        }

        //
        // BHT色ボタンによる操作
        //
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // The F1, F2 and F4 keys act as the Back, change and Confirm footer items, but only
            // while that item is visible, so each key follows the same state rules as tapping.
            switch (keyCode)
            {
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible) BackImageView.PerformClick();
                    break;
                case Keycode.F2:
                    if (PackagedQuantityChangeImageView.Visibility == ViewStates.Visible) PackagedQuantityChangeImageView.PerformClick();
                    break;
                case Keycode.F4:
                    if (ConfirmImageView.Visibility == ViewStates.Visible) ConfirmImageView.PerformClick();
                    break;
                default:
                    return base.OnKeyDown(keyCode, e);
            }
            // F1, F2 and F4 are always reported as handled, even when the item is hidden; all
            // other keys go to the base class.
            return true;

        }
    }
}
