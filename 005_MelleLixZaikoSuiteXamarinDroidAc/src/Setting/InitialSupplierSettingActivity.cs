/*
 * Lets the user view, replace or clear one default supplier code, kept in the app's private shared
 * preferences under the key "InitialSupplierCode". ActivityInit reads the stored code, shows it
 * with its name, and opens the screen in the input status. Footer buttons, F1–F4 keys, editor
 * actions, text changes and scan results all go through ActivityStatusUpdate, which sends them to
 * the input or the confirm operation according to activityStatus. A typed or scanned code is
 * resolved by SupplierInputProcess, and a selection screen's result is taken by OnActivityResult;
 * a single match or a returned selection moves the screen to the confirm status, where confirming
 * saves and closes. EnableControls rebuilds the visible controls on each status change, and the
 * status and both codes are put into the Bundle so the screen survives being recreated.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using Color = Android.Graphics.Color;
using Application = MelleLix.ZaikoSuite.Framework.Application;
using DeviceService = MelleLix.ZaikoSuite.Xamarin.Droid.Services.DeviceService;
using SAbstractActivity = MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls.AbstractActivity;
using ItemName = MelleLix.ZaikoSuite.Framework.Definition.ItemName;
using BhtKey = MelleLix.ZaikoSuite.Xamarin.Droid.Services.BhtKey;
using Item = MelleLix.ZaikoSuite.Framework.Definition.Items;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Framework.Definition;
using static MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting {
    /// <summary>
    /// 初期設定取引先設定画面
    /// </summary>
    [Activity (Label = "", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/MainTheme")]
    public class InitialSupplierSettingActivity : SAbstractActivity {
        //画面ステータス
        private enum ActivityStatus {
            SupplierInput = 0,         //取引先入力
            SupplierConfirm = 1        //取引先確認
        }
        /// <summary>
        /// Current screen status. It decides which operation ActivityStatusUpdate runs and which
        /// controls EnableControls shows. It is saved to the Bundle as its int value, so the
        /// numeric values of the enum members must stay stable.
        /// </summary>
        private ActivityStatus activityStatus;
         //初期値で設定する取引先コード
        private string supplierCode = "";
        //入力した取引先情報
        private Supplier supplier = new Supplier();
        //入力モード
        private PartnerInputMode supplierInputMode;

        #region コントロールの定義
        //ヘッダー
        private ScrollView HeaderScrollView;
        private TextView TitleTextView;
        //本文
        private TextView SettingPartnerTitleTextView;
        private TextView PartnerInputModeTextView;
        /// <summary>
        /// Code and name of the default already stored in preferences. They are shown in both
        /// statuses and change only on load or clear.
        /// </summary>
        private MultilineTextView PartnerCodeSettingText;
        private MultilineTextView PartnerNameSettingText;
        /// <summary>
        /// Code and name of the candidate supplier. The code copy stands in for the edit box in the
        /// confirm status, and the name line is visible only in that status.
        /// </summary>
        private MultilineTextView InitialPartnerCodeDispText;
        private MultilineTextView InitialPartnerNameDispText;
        /// <summary>
        /// Edit box for the candidate code or name. Its text is copied into
        /// InitialPartnerCodeDispText each time EnableControls runs.
        /// </summary>
        private EditText InitialPartnerEditText;
        private ImageButton InitialPartnerScanButton;
        private ImageView BackImageView;
        private ImageView SwitchImageView;
        private ImageView ClearImageView;
        private ImageView ConfirmImageView;
        private TextView BackTextView;
        private TextView SwitchTextView;
        private TextView ClearTextView;
        private TextView ConfirmTextView;
        //備考
        private MultilineTextView RemarkTextView;
        #endregion  //コントロールの定義

        /// <summary>
        /// 子Activityの戻り値を受け取る
        /// </summary>
        /// <param name="requestCode">要求コード</param>
        /// <param name="resultCode">結果コード</param>
        /// <param name="data">結果</param>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) {
            try {
                // The base handler runs first, even for results this screen ignores.
                base.OnActivityResult(requestCode, resultCode, data);

                // While helper.SystemSettings is still null, the result is dropped and the screen
                // stays as it was.
                if(helper.SystemSettings == null) {
                    return;
                }

                //図り終えてないとnullとなるので図り終えてからにする
                RequestCode code = (RequestCode)System.Enum.ToObject(typeof(RequestCode), requestCode);    //コードの生成

                // Only an OK result from the supplier selection screen that carries
                // Intent_PartnerCode is applied. A cancelled result or any other request leaves
                // the input status untouched.
                if (code == RequestCode.SupplierSelect) {
                    if(resultCode == Result.Ok) {
                        if(data.HasExtra(Intent_PartnerCode)) {
                            // The returned code is resolved to a full supplier, and its code and
                            // name are shown. The confirm status then takes over, and
                            // EnableControls copies this edit box text into the code display.
                            supplier = SetSupplierSelectFix(data.GetStringExtra(Intent_PartnerCode));
                            InitialPartnerEditText.Text = supplier.Code.CodeValue;
                            InitialPartnerNameDispText.Text = supplier.ShortNameOrCombinedName;

                            SupplierConfirmActivation();
                        }
                    }
                }
            }
            catch (Exception ex) {
                // Errors here go to ExceptionHandling with false, like every event path in this
                // class; only ActivityInit passes true.
                ExceptionHandling(ex, false);
            }
        }


        /// <summary>
        /// 画面初期化処理
        /// </summary>
        protected override void ActivityInit() {
            //初期値取得
            loadDefaultValues();

            // An empty stored code means no default yet and is shown as なし. Otherwise the code is
            // shown even if it no longer resolves to a supplier.
            if (supplierCode != "") {
                //初期設定値の取引先を作成
                Supplier wkSupplier = SetSupplierSelectFix(supplierCode);
                PartnerCodeSettingText.Text = supplierCode;

                // When SetSupplierSelectFix returns null, the stored code is not in the ledger.
                // The name line is then turned red and asks the user to change the supplier.
                if (wkSupplier != null) {
                    PartnerNameSettingText.Text = wkSupplier.ShortNameOrCombinedName;
                }
                else {
                    PartnerNameSettingText.SetTextColor(Color.Red); //取引先名を赤色
                    PartnerNameSettingText.Text = $"台帳に登録されていない{ItemName.Instance[Item.Partner]}です。{ItemName.Instance[Item.Partner]}を変更してください。";
                }
            }
            else {
                PartnerCodeSettingText.Text = "なし";
            }

            //初期画面を取引先入力設定にする
            try {
                // The move to the input status has its own try block, so a failure here is
                // reported with true, unlike the other handlers.
                SupplierInputActivation();
            }
            catch (Exception ex) {
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// コントロールの初期化処理
        /// </summary>
        protected override void SetControls() {
            //デザインの設定
            SetContentView(Resource.Layout.InitialPartnerSettingView);
            //Header
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.headerScrollView);

            TitleTextView = FindViewById<TextView>(Resource.Id.titleTextView);
            //Body
            SettingPartnerTitleTextView = FindViewById<TextView>(Resource.Id.settingPartnerTitleTextView);

            PartnerCodeSettingText = FindViewById<MultilineTextView>(Resource.Id.partnerCodeSettingText);
            PartnerNameSettingText = FindViewById<MultilineTextView>(Resource.Id.partnerNameSettingText);

            InitialPartnerEditText = FindViewById<EditText>(Resource.Id.InitialPartnerEditText);
            InitialPartnerScanButton = FindViewById<ImageButton>(Resource.Id.InitialPartnerScanButton);
            InitialPartnerCodeDispText = FindViewById<MultilineTextView>(Resource.Id.InitialPartnerCodeDispText);
            InitialPartnerNameDispText = FindViewById<MultilineTextView>(Resource.Id.InitialPartnerNameDispText);

            PartnerInputModeTextView = FindViewById<TextView>(Resource.Id.partnerInputModeTextView);

            RemarkTextView = FindViewById<MultilineTextView>(Resource.Id.remarkTextView);

            //Footer
            BackImageView = FindViewById<ImageView>(Resource.Id.backImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.backTextView);

            SwitchImageView = FindViewById<ImageView>(Resource.Id.switchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.switchTextView);

            ClearImageView = FindViewById<ImageView>(Resource.Id.clearImageView);
            ClearTextView = FindViewById<TextView>(Resource.Id.clearTextView);

            ConfirmImageView = FindViewById<ImageView>(Resource.Id.confirmImageView);
            ConfirmTextView = FindViewById<TextView>(Resource.Id.confirmTextView);

            //データ設定
            TitleTextView.Text = ItemName.Instance[Item.Partner] + "初期値";
            // Labels are built from ItemName, so the configured term for the partner item appears
            // in the title, the section heading and the hint.
            SettingPartnerTitleTextView.Text = "設定済" + ItemName.Instance[Item.Partner];
            InitialPartnerEditText.Hint = ItemName.Instance[Item.Partner] + "を入力";   //ヒントテキスト
            // The remark area starts empty, and nothing else in this class writes to it.
            RemarkTextView.Text = "";

            //内部イベントの設定
            SetEventHandler();

            // Footer slots are numbered 1 to 4 in the same order as the F1–F4 keys that OnKeyDown
            // maps to these buttons.
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(ClearImageView, ClearTextView, 3);
            SetFooterMenuBackColor(ConfirmImageView, ConfirmTextView, 4);
        }

        /// <summary>
        /// 内部イベント設定
        /// </summary>
        private void SetEventHandler() {
            //テキストを変更した時、エンターキーを押した時
            int[] editTextControls = new int[]{
                Resource.Id.InitialPartnerEditText,
            };

            // The array holds one id, but the loop lets any further edit box listed there share
            // the same two handlers.
            foreach (int id in editTextControls) {
                FindViewById<EditText>(id).TextChanged += (object sender, Android.Text.TextChangedEventArgs e) => {
                    // TextChanged is skipped while isActivityStatusUpdate is set. Text written by
                    // code inside ActivityStatusUpdate therefore does not re-enter it.
                    if(!isActivityStatusUpdate) {
                        ActivityStatusUpdate(EL_TEXT_CHANGE);
                    }
                };

                FindViewById<EditText>(id).EditorAction += (object sender, TextView.EditorActionEventArgs e) => {
                    // Done, Next and the handheld's enter key all count as input complete, the
                    // same event the confirm button and F4 raise.
                    if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || BhtKey.IsENTKeyEvent(e.Event)) {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else {
                        // Other editor actions are left unhandled so the default IME behaviour
                        // still runs.
                        e.Handled = false;
                    }
                };
            }

            //スキャンボタンを押下した時
            InitialPartnerScanButton.Click += ScanButton_Clicked;

            //戻るを押下した時
            BackImageView.Click += BackButton_Clicked;
            // Each footer action is wired to both its icon and its label, so a tap on either area
            // triggers the same handler.
            BackTextView.Click += BackButton_Clicked;

            //取引先入力モード-切替
            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;

            //クリアを押下した時
            ClearImageView.Click += ClearButton_Clicked;
            ClearTextView.Click += ClearButton_Clicked;

            //確定を押下した時
            ConfirmImageView.Click += ConfirmButton_Clicked;
            ConfirmTextView.Click += ConfirmButton_Clicked;

            // ヘッダー部をタッチした時、キーボードを閉じる
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }

        /// <summary>
        /// ヘッダー部をタッチした時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">引数</param>
        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e) {
            // キーボードを閉じる
            HideKeyboard(InitialPartnerEditText);
        }

        /// <summary>
        /// 取引先入力処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <param name="barType">バーコードタイプ</param>
        private async void SupplierInputProcess(string inputData, string barType) {

            // Because this method is async void, no caller can catch its errors. Exceptions,
            // including those after the await, are handled in this catch.
            try {
                string wkInputdata = inputData;

                // Null or empty input returns at once, with no lookup, beep or status change.
                if (!String.IsNullOrEmpty(wkInputdata)) {
                    // The callback gets the lookup result. On false, the candidate display is
                    // cleared and focus goes back to the edit box for a new entry.
                    await SupplierInputAsync(inputData, supplierInputMode, barType, (result) => {
                        if (!result) {
                            SupplierDispClear();
                            InitialPartnerEditText.RequestFocus();
                        }
                        else {
                            // The OK beep plays only when scanned is false.
                            if (!scanned) {
                                DeviceService.Instance.BeepOK();    //入力していればOKBEEP
                            }

                            //取引先選択画面遷移チェック
                            if (!TransitionSupplierInput(supplierInputMode)) {

                                //単一取引先なら取引先確認
                                if (Framework.Application.Instance.DataStore["Q_List"] != null) {
                                    //単一取引先なら取引先確認
                                    List<Supplier> supplierlist = Framework.Application.Instance.DataStore["Q_List"] as List<Supplier>;
                                    // Only a Q_List with exactly one supplier moves straight to
                                    // the confirm status. With zero or several entries the screen
                                    // stays in the input status. When TransitionSupplierInput
                                    // returns true, this callback does nothing more.
                                    if (supplierlist.Count == 1) {
                                        supplier = supplierlist[0];
                                        InitialPartnerEditText.Text = supplier.Code.CodeValue;
                                        InitialPartnerNameDispText.Text = supplier.ShortNameOrCombinedName;

                                        // CurrentFocus supplies the window token for hiding the
                                        // keyboard, so the keyboard is hidden only when some view
                                        // has focus.
                                        if (CurrentFocus != null) {
                                            InputMethodManager manager = (InputMethodManager)GetSystemService(InputMethodService);
                                            manager.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
                                        }

                                        SupplierConfirmActivation();
                                    }
                                    // Called with true whenever Q_List is present.
                                    // SupplierInputOperation calls it with false before handling
                                    // input-complete and delete events.
                                    isEnabledNextEvent(true);
                                }
                            }
                        }
                    });
                }
            }
            catch (Exception ex) {
                // On any error the candidate fields are cleared and focus returns to the edit box,
                // and then the error is reported.
                SupplierDispClear();
                InitialPartnerEditText.RequestFocus();
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// クリア確認
        /// </summary>
        /// <param name="okAction">OKアクション</param>
        private void ShowConfirmClear(System.Action okAction) {
            // The NG beep plays as the clear dialog opens.
            DeviceService.Instance.BeepNG();    //エラーBEEP

            AndroidX.AppCompat.App.AlertDialog.Builder builder = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.MessageBoxTheme);
            builder.SetTitle("確認");
            builder.SetMessage("設定済" + ItemName.Instance[Item.Partner] + "をクリアしますか？");
            // okAction runs only when はい is chosen. いいえ closes the dialog and changes nothing.
            builder.SetPositiveButton("はい", (EventHandler<DialogClickEventArgs>)((s, a) => {
                okAction();
            }));
            builder.SetNegativeButton("いいえ", (EventHandler<DialogClickEventArgs>)((s, a) => { }));
            // The dialog cannot be cancelled, so the back key or an outside tap cannot dismiss it
            // without a choice.
            builder.SetCancelable(false);
            builder.Show();
        }

        /// <summary>
        /// 明細用スキャンボタンを押下時
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">引数</param>
        protected override void ScanButton_Clicked(object sender, EventArgs e) {
            // The keyboard is hidden before the base scan handler runs. The scan result later
            // comes back through AfterScan.
            HideKeyboard(InitialPartnerEditText);
            base.ScanButton_Clicked(sender, e);
        }

        /// <summary>
        /// 戻るが押下された場合の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">引数</param>
        private void BackButton_Clicked(object sender, object e) {
            // Back means return to the menu in the input status and return to the input status in
            // the confirm status; the operation methods decide which.
            ActivityStatusUpdate(EL_BACK);
        }

        /// <summary>
        /// 取引先入力モードを切り替える、名称切り替えの場合のみ
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">引数</param>
        private void SwitchButton_Clicked(object sender, EventArgs e) {
            // The mode switch is honoured only in the input status. In the confirm status, the
            // button and F2 do nothing.
            if (activityStatus == ActivityStatus.SupplierInput) {
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
        }

        /// <summary>
        /// クリアならば設定済取引先をクリア、削除する
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">引数</param>
        private void ClearButton_Clicked(object sender, EventArgs e) {
            // Clear is handled only by SupplierInputOperation, and the confirm operation has no
            // case for it.
            ActivityStatusUpdate(EL_DELETE);
        }

        /// <summary>
        /// 取引先入力コンプなら、取引先選択もしくわ取引先確認に移動
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">引数</param>
        private void ConfirmButton_Clicked(object sender, object e) {
            // Confirm raises the same input-complete event as the editor's Done, Next or enter
            // key. Its effect depends on the current status.
            ActivityStatusUpdate(EL_INPUT_COMP);
        }

        /// <summary>
        /// 表示状態を更新し、各ステータスに応じて対象イベントを切り替える
        /// </summary>
        /// <param name="element">イベント発火要素</param>
        protected override void ActivityStatusUpdate(string element = "") {
            // The suppress flag is set before dispatch and cleared in finally, so it is reset even
            // when an operation throws.
            try {
                //setTextでのイベント発火抑止
                isActivityStatusUpdate = true;
                // A status with no case here ignores the event.
                switch (activityStatus) {
                    case ActivityStatus.SupplierInput:   //取引先入力
                        SupplierInputOperation(element);
                        break;
                    case ActivityStatus.SupplierConfirm: //取引先確認
                        SupplierConfirmOperation(element);
                        break;
                }
            }
            catch (Exception ex) {
                ExceptionHandling(ex, false);
            }
            finally {
                isActivityStatusUpdate = false;
            }
        }

        /// <summary>
        /// 取引先入力モードでの表示処理
        /// </summary>
        private void SupplierInputActivation() {
            // The status is set before EnableControls so that it lays out the input controls. The
            // edit box gets focus and the keyboard is hidden.
            activityStatus = ActivityStatus.SupplierInput;
            SetFocusAndHydeKeyboard(InitialPartnerEditText);
            EnableControls(activityStatus);
            // Refreshes the mode label and the edit box for the current code or name input mode.
            DisplayPartnerInputMode(supplierInputMode, PartnerInputModeTextView, InitialPartnerEditText);
        }

        /// <summary>
        /// 取引先確認モードでの表示処理
        /// </summary>
        private void SupplierConfirmActivation() {
            // Unlike the input activation, this leaves focus and the mode label alone and only
            // sets the status and the controls.
            activityStatus = ActivityStatus.SupplierConfirm;
            EnableControls(activityStatus);
        }

        /// <summary>
        /// 取引先入力モードの操作
        /// </summary>
        /// <param name="element">イベント発火要素</param>
        private void SupplierInputOperation(string element) {
            try {
                // Input-complete and delete pass the isEnabledNextEvent(false) check first. When
                // it returns false the event is dropped, and other events skip the check.
                if (element == EL_INPUT_COMP || element == EL_DELETE) {
                    if (!isEnabledNextEvent(false)) {
                        return;
                    }
                }

                switch (element) {
                    case EL_TEXT_CHANGE:
                        // Without a hardware scanner, the scan button's visibility follows whether
                        // the edit box is empty. Typing hides it, and clearing the text shows it
                        // again.
                        if (DeviceHasScanner == false) {
                            //スキャンボタンのVisibilityを取得する
                            InitialPartnerScanButton.Visibility = getVisibility(InitialPartnerEditText.Text == "");
                        }
                        break;
                    case EL_INPUT_SCAN:
                        // Scan data and barcode type come from the fields that AfterScan fills
                        // just before raising this event.
                        SupplierInputProcess(scanData, barcordType);
                        break;
                    case EL_INPUT_COMP:
                        // Typed text is processed with an empty barcode type.
                        SupplierInputProcess(InitialPartnerEditText.Text, "");
                        break;
                    case EL_INPUT_CHANGE:
                        // Toggles the mode: Code becomes Name, and any other mode becomes Code.
                        supplierInputMode = (supplierInputMode == PartnerInputMode.Code) ? PartnerInputMode.Name : PartnerInputMode.Code;
                        DisplayPartnerInputMode(supplierInputMode, PartnerInputModeTextView, InitialPartnerEditText);
                        break;
                    case EL_DELETE:
                        // The clear runs only after the dialog's はい. supplierCode and supplier are
                        // reset before saving, so the stored value becomes the code of a fresh
                        // Supplier.
                        ShowConfirmClear(() => {
                            DeviceService.Instance.BeepRegist();   //登録BEEP
                            supplierCode = "";
                            supplier = new Supplier();
                            saveDefaultValues();
                            PartnerCodeSettingText.Text = "なし";
                            PartnerNameSettingText.Text = "";

                            // Re-entering the input status after the clear hides the Clear button,
                            // because supplierCode is now empty.
                            SupplierInputActivation();
                        });
                        break;
                    case EL_BACK:
                        // Back in the input status closes the screen without saving anything.
                        Finish();
                        break;
                }
            }
            catch (Exception ex) {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// 取引先確認モードの操作
        /// </summary>
        /// <param name="element">イベント発火要素</param>
        private void SupplierConfirmOperation(string element) {
            // Only input-complete is gated here, and the check runs outside the try block.
            if (element == EL_INPUT_COMP && !isEnabledNextEvent(false)) {
                return;
            }
            try {
                switch (element) {
                    case EL_BACK:
                        // Back returns to the input status with the candidate display cleared. The
                        // supplier field keeps its value until new input replaces it.
                        SupplierDispClear();
                        SupplierInputActivation();
                        break;
                    case EL_INPUT_COMP:
                        DeviceService.Instance.BeepRegist();   //登録BEEP
                        // The candidate's code is written to preferences and the screen closes, so
                        // supplierCode is not refreshed here.
                        saveDefaultValues();
                        Finish();
                        break;
                }
            }
            catch (Exception ex) {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// スキャン後処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <param name="barType">バーコードタイプ</param>
        protected override void AfterScan(string inputData, string barType = "") {
            // The scan data and type are stored in fields for SupplierInputOperation to read. In
            // the confirm status the scan event has no case and is ignored.
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// アクティビティ再作成前の状態保存
        /// </summary>
        /// <param name="savedInstanceState">Activityの状態</param>
        protected override void SaveInstanceState(Bundle savedInstanceState) {
            //ステー設定
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            //初期設定取引先コード
            savedInstanceState.PutString(STATE_InitialSettingPartnerCode, supplierCode);
            //初期設定入力取引先コード
            savedInstanceState.PutString(STATE_InitialSettingInputPartnerCode, supplier.Code.CodeValue);
        }

        /// <summary>
        /// アクティビティの再作成後の状態読込
        /// </summary>
        /// <param name="savedInstanceState">Activityの状態</param>
        protected override void LoadInstanceState(Bundle savedInstanceState) {
            //ステータス取得
            ActivityStatus wkActivityStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            //初期設定取引先情報取得
            supplierCode = savedInstanceState.GetString(STATE_InitialSettingPartnerCode, supplierCode);

            // Reshows the stored default from the restored code the same way ActivityInit does,
            // except that nothing is shown when the code does not resolve.
            if (supplierCode != "") {
                //初期設定値の取引先を作成
                Supplier wkSupplier = SetSupplierSelectFix(supplierCode);
                PartnerCodeSettingText.Text = supplierCode;

                if (wkSupplier != null) {
                    PartnerNameSettingText.Text = wkSupplier.ShortNameOrCombinedName;
                }
            }

            // The saved status is restored by running the matching activation instead of only
            // setting the field, so the controls are laid out again.
            switch (wkActivityStatus) {
                case ActivityStatus.SupplierInput:
                    SupplierInputActivation();
                    break;
                case ActivityStatus.SupplierConfirm:
                    // The saved input code falls back to supplierCode when the key is missing. It
                    // is then resolved again into a full supplier before the confirm status is
                    // shown.
                    supplier.Code.CodeValue = savedInstanceState.GetString(STATE_InitialSettingInputPartnerCode, supplierCode); //取引先コード
                    supplier = SetSupplierSelectFix(supplier.Code.CodeValue);
                    InitialPartnerEditText.Text = supplier.Code.CodeValue;
                    InitialPartnerNameDispText.Text = supplier.ShortNameOrCombinedName;
                    SupplierConfirmActivation();
                    break;
            }
        }

        /// <summary>
        /// ハードキーの処理
        /// </summary>
        /// <param name="keyCode">キーコード</param>
        /// <param name="e">キーイベント情報</param>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e) {
            // F1–F4 click the footer icons, so the keys go through the same handlers and status
            // checks as taps. Each handled key returns true.
            if (keyCode == Keycode.F1) {    // 戻る
                BackImageView.PerformClick();
                return true;
            }
            if (keyCode == Keycode.F2) {    // 切替
                SwitchImageView.PerformClick();
                return true;
            }
            if (keyCode == Keycode.F3) {    // クリア
                ClearImageView.PerformClick();
                return true;
            }
            if (keyCode == Keycode.F4) {    // 確定
                ConfirmImageView.PerformClick();
                return true;
            }

            // Any other key goes to the base handler.
            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// スキャン対象項目の取得
        /// </summary>
        /// <returns></returns>
        protected override int getScannerTargetItem() {
            // 0 is the result in the confirm status and in any status not listed below.
            int wkscan = 0;
            // In the input status the result is ScannerTargetItem.Suppier, and neither input mode
            // changes that value.
            switch (activityStatus) {
                case ActivityStatus.SupplierInput:   //取引先入力
                    wkscan = (int)ScannerTargetItem.Suppier;
                    // Name mode scans into the name search. Any other mode falls back to code
                    // input. The scanner keeps one reading frame for the supplier, so both modes
                    // use it.
                    switch (supplierInputMode) {
                        case PartnerInputMode.Code:   //取引先入力
                            wkscan = (int)ScannerTargetItem.Suppier;
                            break;
                        case PartnerInputMode.Name:   //取引先名入力
                            wkscan = (int)ScannerTargetItem.Suppier;
                            break;
                    }
                    break;
            }

            return wkscan;
        }


        /// <summary>
        /// 取引先の表示内容クリア
        /// </summary>
        private void SupplierDispClear() {
            // Only the visible candidate fields are reset. The code display gets a full-width
            // space instead of an empty string.
            InitialPartnerEditText.Text = "";
            InitialPartnerCodeDispText.Text = "　";
            InitialPartnerNameDispText.Text = "";
        }

        /// <summary>
        /// コントロールの表示と非表示を切り替えるための処理
        /// </summary>
        /// <param name="status">アクティビティステータス</param>
        private void EnableControls(ActivityStatus status) {
            // The edit box text is copied first, so the confirm status shows the code being
            // confirmed. In the input status this line is hidden anyway.
            InitialPartnerCodeDispText.Text = InitialPartnerEditText.Text;

            //編集エリア
            InitialPartnerEditText.Visibility = getVisibility(status == ActivityStatus.SupplierInput);
            PartnerInputModeTextView.Visibility = getVisibility(status == ActivityStatus.SupplierInput);

            InitialPartnerCodeDispText.Visibility = getVisibility(status != ActivityStatus.SupplierInput);
            if (status == ActivityStatus.SupplierConfirm) {
                //確認状態にしてコードを変更された時用にコードは表示
                InitialPartnerNameDispText.Visibility = ViewStates.Visible;
                InitialPartnerNameDispText.Text = supplier.ShortNameOrCombinedName;

                BackTextView.Text = "戻る";
                ClearImageView.Visibility = ViewStates.Invisible;
                ClearTextView.Visibility = ViewStates.Invisible;
            }
            else {
                InitialPartnerNameDispText.Visibility = ViewStates.Gone;

                BackTextView.Text = "メニュー";
                // Clear appears only in the input status and only when a default is stored;
                // otherwise there is nothing to clear.
                if (supplierCode != "") {
                    //Editの時のみクリアがあるので変更内容ある場合のみ表示する
                    ClearImageView.Visibility = ViewStates.Visible;
                    ClearTextView.Visibility = ViewStates.Visible;
                }
                else {
                    ClearImageView.Visibility = ViewStates.Invisible;
                    ClearTextView.Visibility = ViewStates.Invisible;
                }
            }

            //スキャンボタンのVisibilityを設定する
            if (DeviceHasScanner) {
                // Devices with a hardware scanner never show the on-screen scan button, in either
                // status.
                InitialPartnerScanButton.Visibility = ViewStates.Gone;
            }
            else {
                InitialPartnerScanButton.Visibility = getVisibility(status == ActivityStatus.SupplierInput);
            }
            // Switch is offered only in the input status, and Confirm only in the confirm status,
            // through getVisibility's two-argument form.
            SwitchImageView.Visibility = getVisibility(status == ActivityStatus.SupplierInput, true);
            SwitchTextView.Visibility = getVisibility(status == ActivityStatus.SupplierInput, true);

            //フッターメニュー
            ConfirmImageView.Visibility = getVisibility(status == ActivityStatus.SupplierConfirm, true);
            ConfirmTextView.Visibility = getVisibility(status == ActivityStatus.SupplierConfirm, true);
        }

        /// <summary>
        /// 初期値設定を読み取る
        /// </summary>
        private void loadDefaultValues() {
            // Reads the private preferences file "pref". A missing key gives "", which the rest of
            // the class treats as no default.
            ISharedPreferences pref = GetSharedPreferences("pref", FileCreationMode.Private);
            supplierCode = pref.GetString("InitialSupplierCode", "");
        }

        /// <summary>
        /// 初期値設定を保存する
        /// </summary>
        private void saveDefaultValues() {
            ISharedPreferences pref = GetSharedPreferences("pref", FileCreationMode.Private);
            ISharedPreferencesEditor edit = pref.Edit();

            // Writes the candidate's code, not supplierCode. Confirm and clear both go through
            // here after setting supplier.
            edit.PutString("InitialSupplierCode", supplier.Code.CodeValue);

            // Commit writes the preferences synchronously before Finish or the clear's
            // reactivation runs.
            edit.Commit();
        }
    }
}
