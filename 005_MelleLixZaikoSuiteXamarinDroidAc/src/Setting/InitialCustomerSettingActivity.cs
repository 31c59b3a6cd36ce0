/*
 * Lets the user view, replace or clear a default customer code kept in the private "pref" shared
 * preferences under "InitialCustomerCode". The activity has two states, input and confirm. Every
 * button, function key, text change and scan is routed through ActivityStatusUpdate, which passes
 * it to CustomerInputOperation or CustomerConfirmOperation according to activityStatus. A
 * candidate customer arrives either from typed or scanned input through CustomerInputAsync or from
 * a selection screen through OnActivityResult; once one customer is settled the screen moves to
 * confirm, where confirming writes that customer's code to preferences and finishes.
 * EnableControls redraws the visible views for each state, and SaveInstanceState/LoadInstanceState
 * carry the state, the saved code and the candidate across recreation.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Master;
using static MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using Application = MelleLix.ZaikoSuite.Framework.Application;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting
{
    /// <summary>
    /// Locked to portrait, with an empty label; the title text is set at run time in SetControls
    /// instead.
    /// </summary>
    [Activity(Label = "",Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class InitialCustomerSettingActivity : UIControls.AbstractActivity
    {
        /// <summary>
        /// The two screen states; activityStatus picks which operation handler receives events, and
        /// EnableControls uses it to decide which views are shown.
        /// </summary>
        private enum ActivityStatus
        {
            CustomerInput,
            CustomerConfirm
        }

        /// <summary>
        /// Code currently stored as the default, read by loadDefaultValues; an empty string means
        /// none is set, which shows "なし" and hides the Clear footer item in input state.
        /// </summary>
        private string customerCode = "";

        /// <summary>
        /// Candidate customer chosen in this session; saveDefaultValues persists this object's
        /// Code.CodeValue, not customerCode. It is replaced by lookups and reset to a new Customer
        /// when the default is cleared.
        /// </summary>
        private Customer? customer = new Customer();
        private ActivityStatus activityStatus;
        /// <summary>
        /// Current input mode, starting at the enum's default value; the Switch item toggles it,
        /// and it is passed to CustomerInputAsync and decides what getScannerTargetItem returns.
        /// </summary>
        private PartnerInputMode customerInputMode;

        ScrollView HeaderScrollView;

        TextView TitleTextView;
        TextView SettingPartnerTitleTextView;
        TextView PartnerInputModeTextView;

        MultilineTextView PartnerCodeSettingText;
        MultilineTextView PartnerNameSettingText;
        MultilineTextView InitialPartnerCodeDispText;
        MultilineTextView InitialPartnerNameDispText;

        EditText InitialPartnerEditText;
        ImageButton InitialPartnerScanButton;

        ImageView BackImageView;
        ImageView SwitchImageView;
        ImageView ClearImageView;
        ImageView ConfirmImageView;

        TextView BackTextView;
        TextView SwitchTextView;
        TextView ClearTextView;
        TextView ConfirmTextView;

        MultilineTextView RemarkTextView;

        /// <summary>
        ///     結果受取処理:選択画面
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent? data)
        {
            try
            {
                // The base handler runs first, and nothing further happens when
                // helper.SystemSettings is null.
                base.OnActivityResult(requestCode, resultCode, data);
                if (helper.SystemSettings == null)
                    return;

                // Enum.ToObject does not validate the value, so an unknown request code simply
                // matches no case in the switch below.
                AbstractActivity.RequestCode requestCd = (AbstractActivity.RequestCode)Enum.ToObject(typeof(AbstractActivity.RequestCode), requestCode);

                switch (requestCd)
                {
                    case AbstractActivity.RequestCode.CustomerSelect:
                        if (resultCode == Result.Ok)
                        {
                            // Only an Ok result that carries a partner code extra changes the
                            // screen; cancellation leaves the current state as it is.
                            if (data.HasExtra(AbstractActivity.Intent_PartnerCode))
                            {
                                // Looks the returned code up, shows its code and name, then
                                // switches to confirm; EnableControls copies the edit text into
                                // the code display there.
                                this.customer = SetCustomerSelectFix(data.GetStringExtra(AbstractActivity.Intent_PartnerCode));
                                this.InitialPartnerEditText.Text = this.customer.Code.CodeValue;
                                this.InitialPartnerNameDispText.Text = this.customer.ShortNameOrCombinedName;
                                CustomerConfirmActivation();
                            }
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        protected override void ActivityInit()
        {
			
            // Reads the stored default before anything is shown, so customerCode is set for the
            // display below and for the Clear visibility in CustomerInputActivation.
            loadDefaultValues();
            if (customerCode != "")
            {
                // Re-reads the stored code from the customer master so that the name shown is
                // current.
                var customerDB = this.SetCustomerSelectFix(customerCode);

                this.PartnerCodeSettingText.Text = this.customerCode;
                if (customerDB != null)
                {
                    this.PartnerNameSettingText.Text = customerDB.ShortNameOrCombinedName;
                }
                else
                {
                    // When the stored code no longer resolves, the name area turns red and asks
                    // the user to change the customer instead of showing a name.
                    this.PartnerNameSettingText.SetTextColor(Color.Red);
                    this.PartnerNameSettingText.Text = "台帳に登録されていない" + ItemName.Instance[Items.Customer] + "です。" + ItemName.Instance[Items.Customer] + "を変更してください。";
                }
            }
            else
            {
                this.PartnerCodeSettingText.Text = "なし";
            }
            try
            {
                // Always starts in the input state; a failure here goes to ExceptionHandling with
                // its second argument set to true.
                CustomerInputActivation();
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex,true);
            }

        }
        protected override void SetControls()
        {
            // The layout must be inflated before any FindViewById call below, or the lookups
            // return nothing.
            SetContentView(Resource.Layout.InitialCustomerSetting);
            #region variable
            this.HeaderScrollView = this.FindViewById<ScrollView>(Resource.Id.headerScrollView);
            this.TitleTextView = this.FindViewById<TextView>(Resource.Id.titleTextView);
            this.SettingPartnerTitleTextView = this.FindViewById<TextView>(Resource.Id.settingPartnerTitleTextView);
            this.PartnerCodeSettingText = this.FindViewById<MultilineTextView>(Resource.Id.partnerCodeSettingText);
            this.PartnerNameSettingText = this.FindViewById<MultilineTextView>(Resource.Id.partnerNameSettingText);
            this.InitialPartnerEditText = this.FindViewById<EditText>(Resource.Id.InitialPartnerEditText);
            this.InitialPartnerScanButton = this.FindViewById<ImageButton>(Resource.Id.InitialPartnerScanButton);
            this.InitialPartnerCodeDispText = this.FindViewById<MultilineTextView>(Resource.Id.InitialPartnerCodeDispText);
            this.InitialPartnerNameDispText = this.FindViewById<MultilineTextView>(Resource.Id.InitialPartnerNameDispText);
            this.PartnerInputModeTextView = this.FindViewById<TextView>(Resource.Id.partnerInputModeTextView);
            this.RemarkTextView = this.FindViewById<MultilineTextView>(Resource.Id.remarkTextView);

            this.BackImageView = this.FindViewById<ImageView>(Resource.Id.BackImageView);
            this.BackTextView = this.FindViewById<TextView>(Resource.Id.BackTextView);
            this.SwitchImageView = this.FindViewById<ImageView>(Resource.Id.SwitchImageView);
            this.SwitchTextView = this.FindViewById<TextView>(Resource.Id.SwitchTextView);
            this.ClearImageView = this.FindViewById<ImageView>(Resource.Id.ClearImageView);
            this.ClearTextView = this.FindViewById<TextView>(Resource.Id.ClearTextView);
            this.ConfirmImageView = this.FindViewById<ImageView>(Resource.Id.ConfirmImageView);
            this.ConfirmTextView = this.FindViewById<TextView>(Resource.Id.ConfirmTextView);
            #endregion variable

            // Titles and the hint are built from the configured item name for the customer item,
            // so they follow whatever label ItemName holds.
            this.TitleTextView.Text = ItemName.Instance[Items.Customer] + "初期値";
            this.SettingPartnerTitleTextView.Text = "設定済" + ItemName.Instance[Items.Customer];
            this.InitialPartnerEditText.Hint = ItemName.Instance[Items.Customer] + "を入力";
            this.RemarkTextView.Text = "";

            //イベントハンドラをセットする
            this.SetEventHandler();

            //フッターのフラグを立てる
            SetFooterMenuBackColor(this.BackImageView, this.BackTextView, 1);
            // Footer positions 2 to 4 line up with Switch, Clear and Confirm, the same order that
            // OnKeyDown maps to F2 to F4.
            SetFooterMenuBackColor(this.SwitchImageView, this.SwitchTextView, 2);
            SetFooterMenuBackColor(this.ClearImageView, this.ClearTextView, 3);
            SetFooterMenuBackColor(this.ConfirmImageView, this.ConfirmTextView, 4);
        }

        private void SetEventHandler()
        {
            //イベントハンドラをセットする
            var txtList = new int[]
            {
                Resource.Id.InitialPartnerEditText
            };
            // The array holds a single edit text, so the handlers below are attached once, to the
            // customer entry field.
            foreach (int item in txtList)
            {
                this.FindViewById<EditText>(item).TextChanged += (sender, e) =>
                {
                    // Text set by code while a status update is already running, for example by
                    // CustomerDispClear, is ignored here, so the update does not re-enter itself.
                    if (this.isActivityStatusUpdate == false)
                        this.ActivityStatusUpdate(AbstractActivity.EL_TEXT_CHANGE);
                };
                this.FindViewById<EditText>(item).EditorAction += (sender, e) =>
                {
                    // Done, Next or the handheld's enter key count as input completion; any other
                    // editor action stays unhandled so the default behaviour runs.
                    if (e.ActionId == Android.Views.InputMethods.ImeAction.Done ||
                        e.ActionId == Android.Views.InputMethods.ImeAction.Next ||
                        BhtKey.IsENTKeyEvent(e.Event))
                        this.ActivityStatusUpdate(AbstractActivity.EL_INPUT_COMP);
                    else
                        e.Handled = false;
                };
            }
            //得意先スキャンボタン
            this.InitialPartnerScanButton.Click += new EventHandler(ScanButton_Clicked);

            //戻る
            this.BackImageView.Click += new EventHandler(BackButton_Clicked);
            this.BackTextView.Click += new EventHandler(BackButton_Clicked);

            //入力区分変更
            this.SwitchImageView.Click += new EventHandler(SwitchButton_Clicked);
            this.SwitchTextView.Click += new EventHandler(SwitchButton_Clicked);

            //クリア
            this.ClearImageView.Click += new EventHandler(ClearButton_Clicked);
            this.ClearTextView.Click += new EventHandler(ClearButton_Clicked);

            //確定
            this.ConfirmImageView.Click += new EventHandler(ConfirmButton_Clicked);
            this.ConfirmTextView.Click += new EventHandler(ConfirmButton_Clicked);


            //ヘッダースクロールビュー
            this.HeaderScrollView.Touch += HeaderScrollView_Touch;

        }

        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            HideKeyboard(this.InitialPartnerEditText);
        }

        /// <summary>
        /// async void, so exceptions cannot reach the caller; they are caught below, which clears
        /// the entry and refocuses it.
        /// </summary>
        private async void CustomerInputProcess(string inputData, string barType)
        {
            try
            {
                var inputCode = inputData;

                // Empty input is dropped without any beep or message.
                if (!(string.IsNullOrEmpty(inputCode)))
                {
                    await CustomerInputAsync(inputData, this.customerInputMode, barType, (result) =>
                    {
                        // On failure the entry is cleared and refocused; the existing note says
                        // the error and the beep have already been given.
                        if (result == false)
                        {
                            // Errorは表示かつ Beepは既に鳴ってるので失敗終了処理のみ。
                            CustomerDispClear();
                            this.InitialPartnerEditText.RequestFocus();
                            return;
                        }

                        //値の設定ナド
                        if (this.scanned == false)
                            DeviceService.Instance.BeepOK();

                        // When TransitionCustomerInput reports the input as not complete, the
                        // candidate list is read from the shared DataStore under "Q_List".
                        var isComplete = TransitionCustomerInput(this.customerInputMode);

                        if (!isComplete)
                        {
                            if (Framework.Application.Instance.DataStore["Q_List"] != null)
                            {
                                var list = Framework.Application.Instance.DataStore["Q_List"] as List<Customer>;

                                // Exactly one match is adopted and moves the screen to confirm;
                                // zero or several matches leave the screen in the input state.
                                if (list.Count == 1)
                                {
                                    this.customer = list[0];
                                    this.InitialPartnerEditText.Text = this.customer.Code.CodeValue;
                                    this.InitialPartnerNameDispText.Text = this.customer.ShortNameOrCombinedName;
                                    // Hides the soft keyboard only when some view has focus, since
                                    // the window token comes from CurrentFocus.
                                    if (this.CurrentFocus != null)
                                    {
                                        var inputMethodManager = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
                                        inputMethodManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                                    }
                                    CustomerConfirmActivation();
                                }
                                //このままの場合は項目間移動無効なので移動イベント無視させる
                                this.isEnabledNextEvent(true);
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Resets the entry before reporting the error, so no partly entered customer is
                // left on screen.
                CustomerDispClear();
                this.InitialPartnerEditText.RequestFocus();
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Plays the NG beep, then shows a modal yes/no dialog; okAction runs only on "はい", and
        /// "いいえ" closes the dialog without changing anything.
        /// </summary>
        private void ShowConfirmClear(Action okAction)
        {
            DeviceService.Instance.BeepNG();

            AlertDialog.Builder builder = new AlertDialog.Builder(this, Resource.Style.ThemeOverlay_AppCompat_Dialog_Alert);
            builder.SetTitle("確認");
            builder.SetMessage("設定済" + ItemName.Instance[Items.Customer] + "をクリアしますか？");
            builder.SetPositiveButton(
                "はい",
                new EventHandler<DialogClickEventArgs>((s, a) =>
            {
                okAction();
            }));
            builder.SetNegativeButton(
                "いいえ",
                new EventHandler<DialogClickEventArgs>((s, a) =>
            {
            }));
            // Not cancelable, so the back key or an outside tap cannot dismiss the dialog; only
            // one of its two buttons can.
            builder.SetCancelable(false);
            builder.Show();
        }
        #region event of label
        protected override void ScanButton_Clicked(object? sender, EventArgs e)
        {
            // Hides the keyboard before the base class starts the scan.
            HideKeyboard(this.InitialPartnerEditText);
            base.ScanButton_Clicked(sender, e);
        }
        private void BackButton_Clicked(Object? sender, Object e)
        {
            this.ActivityStatusUpdate(AbstractActivity.EL_BACK);
        }
        private void SwitchButton_Clicked(object? sender, EventArgs e)
        {
            // Switching is handled only in the input state; EnableControls also hides the Switch
            // item while confirming.
            if (this.activityStatus == ActivityStatus.CustomerInput)
                this.ActivityStatusUpdate(AbstractActivity.EL_INPUT_CHANGE);
        }
        private void ClearButton_Clicked(object? sender, EventArgs e)
        {
            this.ActivityStatusUpdate(AbstractActivity.EL_DELETE);
        }

        private void ConfirmButton_Clicked(Object? sender, Object e)
        {
            this.ActivityStatusUpdate(AbstractActivity.EL_INPUT_COMP);
        }
        #endregion event of label
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag stays set for the whole dispatch and is cleared in finally, even on an
                // exception, so the TextChanged handler works again afterwards.
                this.isActivityStatusUpdate = true;
                switch (this.activityStatus)
                {
                    case ActivityStatus.CustomerInput:
                        CustomerInputOperation(element);
                        break;
                    case ActivityStatus.CustomerConfirm:
                        CustomerConfirmOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                this.isActivityStatusUpdate = false;
            }
        }

        /// <summary>
        /// 得意先入力画面に遷移
        /// </summary>
        private void CustomerInputActivation()
        {
            // The state must be set before EnableControls, which reads it to choose which views to
            // show.
            this.activityStatus = ActivityStatus.CustomerInput;
            SetFocusAndHydeKeyboard(this.InitialPartnerEditText);
            EnableControls(this.activityStatus);

            // Refreshes the input mode label and the entry field for the current
            // customerInputMode.
            DisplayPartnerInputMode(this.customerInputMode, this.PartnerInputModeTextView, this.InitialPartnerEditText);
        }

        /// <summary>
        /// 得意先確認画面に遷移
        /// </summary>
        private void CustomerConfirmActivation()
        {
            // Switches to confirm; EnableControls then shows the code and name of this.customer in
            // read-only form.
            this.activityStatus = ActivityStatus.CustomerConfirm;
            EnableControls(this.activityStatus);
        }
        #region operation
        /// <summary>
        /// 得意先入力画面の操作処理
        /// </summary>
        private void CustomerInputOperation(string element)
        {
            try
            {
                // Only completion and delete are gated by isEnabledNextEvent(); text changes,
                // scans, mode switches and back run without that check.
                if (element == EL_INPUT_COMP || element == EL_DELETE)
                {
                    //項目移動可能か確認処理
                    if (this.isEnabledNextEvent() == false)
                        return;
                }

                switch (element)
                {
                    // 文字変更イベント
                    case EL_TEXT_CHANGE:
                        // With no built-in scanner, the scan button's visibility follows whether
                        // the entry field is empty, and is recomputed on every text change.
                        if (!this.DeviceHasScanner)
                            this.InitialPartnerScanButton.Visibility = getVisibility((this.InitialPartnerEditText.Text == "" ? true : false));
                        break;
                    // スキャンイベント
                    case EL_INPUT_SCAN:
                        // Uses the data and barcode type that AfterScan stored just before
                        // dispatching.
                        this.CustomerInputProcess(this.scanData, this.barcordType);
                        break;
                    // 入力完了
                    case EL_INPUT_COMP:
                        // Typed input is passed with an empty barcode type.
                        CustomerInputProcess(this.InitialPartnerEditText.Text, "");
                        break;
                    // 入力切り替え
                    case EL_INPUT_CHANGE:
                        // Switching toggles between exactly two modes. Any other mode value
                        // switches to Code.
                        this.customerInputMode = (customerInputMode == PartnerInputMode.Code) ? PartnerInputMode.Name : PartnerInputMode.Code;
                        // Refreshes the mode label and entry field right after the toggle so the
                        // display matches the new mode.
                        DisplayPartnerInputMode(this.customerInputMode, this.PartnerInputModeTextView, this.InitialPartnerEditText);
                        break;
                    // 削除
                    case EL_DELETE:
                        // Clearing needs the user's confirmation; on yes it empties both fields,
                        // saves the fresh Customer's code value, and redraws the input state,
                        // which hides Clear because customerCode is now empty.
                        ShowConfirmClear(() =>
                        {
                            DeviceService.Instance.BeepRegist();
                            this.customerCode = "";
                            this.customer = new Customer();
                            saveDefaultValues();
                            this.PartnerCodeSettingText.Text = "なし";
                            // The name display is set to a single space rather than to an empty
                            // string.
                            this.PartnerNameSettingText.Text = " ";
                            CustomerInputActivation();
                        });
                        break;
                    // 戻る
                    case EL_BACK:
                        // Back in the input state finishes the activity without saving anything.
                        this.Finish();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }


        /// <summary>
        /// 得意先入力確認画面の操作処理
        /// </summary>
        private void CustomerConfirmOperation(string element)
        {
            // Only completion is gated by isEnabledNextEvent() in this state.
            if (element == EL_INPUT_COMP)
            {
                //項目移動可能か確認処理
                if (this.isEnabledNextEvent() == false)
                    return;
            }

            try
            {
                switch (element)
                {
                    // 戻る
                    case EL_BACK:
                        // Back from confirm discards the shown entry and returns to input; nothing
                        // is saved, though this.customer still holds the candidate.
                        CustomerDispClear();
                        CustomerInputActivation();
                        break;
                    // 入力完了
                    case EL_INPUT_COMP:
                        // Confirming persists the candidate's code as the new default and
                        // finishes; customerCode itself is not updated before the activity closes.
                        DeviceService.Instance.BeepRegist();
                        saveDefaultValues();
                        this.Finish();

                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// スキャン後処理
        /// </summary>
        protected override void AfterScan(string inputData, string barType = "")
        {
            // Keeps the scan result in fields that CustomerInputOperation reads;
            // CustomerConfirmOperation has no scan case, so a scan in confirm state does nothing.
            this.scanData = inputData;
            this.barcordType = barType;
            this.ActivityStatusUpdate(AbstractActivity.EL_INPUT_SCAN);
        }
        #endregion operation
        #region State Save & Load
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            // Stores the state as an int together with the saved default code and the candidate's
            // code, which LoadInstanceState reads back.
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)this.activityStatus);
            savedInstanceState.PutString(STATE_InitialSettingPartnerCode, this.customerCode);
            savedInstanceState.PutString(STATE_InitialSettingInputPartnerCode, this.customer.Code.CodeValue);
        }
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            // Falls back to the current status when the key is missing.
            ActivityStatus actSt = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)this.activityStatus);

            this.customerCode = savedInstanceState.GetString(STATE_InitialSettingPartnerCode, this.customerCode);
            // Looks up and displays the saved default again; unlike ActivityInit, no red message
            // is shown when the lookup finds nothing.
            if (this.customerCode != "")
            {
                var dbCustomer = this.SetCustomerSelectFix(this.customerCode);

                this.PartnerCodeSettingText.Text = this.customerCode;

                if (dbCustomer != null)
                {
                    this.PartnerNameSettingText.Text = dbCustomer.ShortNameOrCombinedName;
                }
            }
            // Restores the saved state; confirm also rebuilds the candidate from its saved code.
            switch (actSt)
            {
                case ActivityStatus.CustomerInput:
                    CustomerInputActivation();
                    break;
                case ActivityStatus.CustomerConfirm:
                    string customerCd = savedInstanceState.GetString(STATE_InitialSettingInputPartnerCode, this.customerCode);
                    // The code is written into the current customer and then used for the lookup,
                    // which replaces this.customer with the record it finds.
                    this.customer.Code.CodeValue = customerCd;
                    this.customer = SetCustomerSelectFix(this.customer.Code.CodeValue);
                    this.InitialPartnerEditText.Text = this.customer.Code.CodeValue;
                    this.InitialPartnerNameDispText.Text = this.customer.ShortNameOrCombinedName;
                    CustomerConfirmActivation();
                    break;
            }
        }
        #endregion State Save & Load
        #region key process
        /// <summary>
        /// F1 to F4 trigger the footer items through PerformClick, so keys and taps share the same
        /// handlers; true marks the key as consumed.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent? e)
        {
            // 戻るキー
            if (keyCode == Keycode.F1)
            {
                this.BackImageView.PerformClick();
                return true;
                // 入力区分キー
            }
            else if (keyCode == Keycode.F2)
            {
                this.SwitchImageView.PerformClick();
                return true;
                //　クリアキー
            }
            else if (keyCode == Keycode.F3)
            {
                this.ClearImageView.PerformClick();
                return true;
                //　確定キー
            }
            else if (keyCode == Keycode.F4)
            {
                this.ConfirmImageView.PerformClick();
                return true;
            }

            // Any other key goes to the base handling.
            return base.OnKeyDown(keyCode, e);
        }
        /// <summary>
        ///     スキャン対象取得
        /// </summary>
        /// <remarks>
        ///     各画面での「/iOL」スキャン時の 対象項目名を返却
        /// </remarks>
        protected override int getScannerTargetItem()
        {
            // Returns 0 outside the input state; in input, the value depends only on
            // customerInputMode.
            int TargetNum = 0;

            switch (this.activityStatus)
            {
                // 得意先入力
                case ActivityStatus.CustomerInput:
                    if (this.customerInputMode == PartnerInputMode.Code)
                    {
                        TargetNum = 11;
                    }
                    else
                    {
                        TargetNum = 12;
                    }
                    break;
            }
            return TargetNum;
        }
        #endregion
        #region control
        private void CustomerDispClear()
        {
            // Clears the entry and the name, and sets the code display to U+3000, the ideographic
            // space, rather than to an empty string.
            this.InitialPartnerEditText.Text = "";
            this.InitialPartnerCodeDispText.Text = "\u3000";
            this.InitialPartnerNameDispText.Text = "";
        }
        /// <summary>
        ///     画面初期化
        /// </summary>
        private void EnableControls(ActivityStatus status)
        {
            /// テキストが含まれているかどうかでスキャンボタンの表示有効を切り返るため事前に取得
            this.InitialPartnerCodeDispText.Text = this.InitialPartnerEditText.Text;

            // The edit text and mode label appear only in input; the read-only code display
            // appears only in confirm.
            this.InitialPartnerEditText.Visibility = getVisibility((status == ActivityStatus.CustomerInput ? true : false));
            this.PartnerInputModeTextView.Visibility = getVisibility((status == ActivityStatus.CustomerInput ? true : false));
            this.InitialPartnerCodeDispText.Visibility = getVisibility((status != ActivityStatus.CustomerInput ? true : false));

            // In confirm the name is shown, the back label changes and Clear is made Invisible, so
            // it keeps its layout space.
            if (status == ActivityStatus.CustomerConfirm)
            {
                this.InitialPartnerNameDispText.Visibility = ViewStates.Visible;
                this.InitialPartnerNameDispText.Text = this.customer.ShortNameOrCombinedName;

                this.BackTextView.Text = "戻る";
                this.ClearImageView.Visibility = ViewStates.Invisible;
                this.ClearTextView.Visibility = ViewStates.Invisible;
            }
            else
            {
                this.InitialPartnerNameDispText.Visibility = ViewStates.Gone;

                this.BackTextView.Text = "メニュー";
                // In input, Clear appears only when a stored default exists.
                if (this.customerCode != "")
                {
                    this.ClearImageView.Visibility = ViewStates.Visible;
                    this.ClearTextView.Visibility = ViewStates.Visible;
                }
                else
                {
                    this.ClearImageView.Visibility = ViewStates.Invisible;
                    this.ClearTextView.Visibility = ViewStates.Invisible;
                }
            }

            // Devices with a built-in scanner never show the on-screen scan button.
            if (DeviceHasScanner)
            {
                this.InitialPartnerScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                this.InitialPartnerScanButton.Visibility = getVisibility((status == ActivityStatus.CustomerInput ? true : false));
            }
            // Switch belongs to input and Confirm to confirm; both pass true as the second
            // argument of getVisibility.
            this.SwitchImageView.Visibility = getVisibility((status == ActivityStatus.CustomerInput ? true : false), true);
            this.SwitchTextView.Visibility = getVisibility((status == ActivityStatus.CustomerInput ? true : false), true);

            this.ConfirmImageView.Visibility = getVisibility((status == ActivityStatus.CustomerConfirm ? true : false), true);
            this.ConfirmTextView.Visibility = getVisibility((status == ActivityStatus.CustomerConfirm ? true : false), true);
        }

        private void loadDefaultValues()
        {
            // Reads the private "pref" file; an empty string comes back when no default has been
            // stored.
            var cpref = this.GetSharedPreferences("pref", FileCreationMode.Private);
            this.customerCode = cpref.GetString("InitialCustomerCode", "");
        }

        private void saveDefaultValues()
        {
            // Writes this.customer's code rather than customerCode; Commit writes synchronously
            // before the caller goes on.
            var cpref = this.GetSharedPreferences("pref", FileCreationMode.Private);
            var editer = cpref.Edit();
            editer.PutString("InitialCustomerCode", this.customer.Code.CodeValue);
            editer.Commit();
        }
        #endregion
    }
}
