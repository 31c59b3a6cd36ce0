/*
 * Runs the shipment header screen, where the user enters or scans an optional customer code before
 * moving on to shipment entry. The screen has two states, customer input and customer confirm.
 * Text edits, editor actions, scans, footer taps and the F1/F4 keys all go through
 * ActivityStatusUpdate, which sends each event to the handler for the current state. A typed or
 * scanned code is checked, converted from QR if needed and looked up with
 * ZSAPIAccess.Customer_Select; a hit switches the screen to confirm. Confirming or skipping opens
 * a return or result screen, chosen by slipType and the system settings, with the customer code
 * attached; when that screen returns, the form goes back to input.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
    /// <summary>
    /// 出荷ヘッダメニュー画面
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ShipmentHeaderActivity : AbstractActivity
    {
        /// <summary>
        /// 伝票区分。
        /// </summary>
        private int slipType;

        /// <summary>
        /// 画面の状態を示す列挙型
        /// </summary>
        private enum ActivityStatus
        {
            /// <summary>
            /// Input state: the editable code field and, without an external scanner, the scan
            /// button are shown, and the footer reads メニュー/SKIP.
            /// </summary>
            CustomerInput,
            /// <summary>
            /// Confirm state: the resolved code is shown read-only with the customer name, and the
            /// footer reads 戻る/決定.
            /// </summary>
            CustomerConfirm
        }

        /// <summary>
        /// 画面の状態
        /// </summary>
        private ActivityStatus activityStatus;

        /// <summary>
        /// ヘッダーデータを保持する
        /// </summary>
        Customer customer = new Customer();

        /// <summary>
        /// コントロール
        /// </summary>
        private ScrollView HeaderScrollView = default!;
        private TextView TitleLabel = default!;
        private TextView CustomerTitleLabel = default!;
        private EditText CustomerEdit = default!;
        private TextView CustomerDispLabel = default!;
        private MultilineTextView CustomerNameLabel = default!;
        private ImageButton CustomerScanButton = default!;
        private ImageView BackImageView = default!;
        private TextView BackTextView = default!;
        private ImageView SkipImageView = default!;
        private TextView SkipTextView = default!;
        /// <summary>
        /// Used only on devices with a hardware keyboard, as the focus target that lets Enter
        /// confirm the customer in the confirm state.
        /// </summary>
        private TextView SkipTextView2 = default!;

        /// <summary>
        /// 画面の初期化処理を行う
        /// </summary>
        protected override void ActivityInit()
        {
            // The base initialisation runs first. A failure while entering the input state is
            // shown with closePage true, so the activity closes after the dialog.
            base.ActivityInit();

            try
            {
                CustomerInputActivation();
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// コントロールの入力を制御する
        /// </summary>
        protected override void SetControls()
        {
            // レイアウトで使用する、コントロールを設定する
            SetContentView(Resource.Layout.shipment_header_v2);
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.header_scrollView);
            TitleLabel = FindViewById<TextView>(Resource.Id.title_label);
            CustomerTitleLabel = FindViewById<TextView>(Resource.Id.cust_title_label);
            CustomerEdit = FindViewById<EditText>(Resource.Id.cust_edit);
            CustomerDispLabel = FindViewById<TextView>(Resource.Id.cust_disp_label);
            CustomerNameLabel = FindViewById<MultilineTextView>(Resource.Id.cust_name_label);
            CustomerScanButton = FindViewById<ImageButton>(Resource.Id.cust_scan_button);
            BackImageView = FindViewById<ImageView>(Resource.Id.back_imgvw);
            BackTextView = FindViewById<TextView>(Resource.Id.back_text);
            SkipImageView = FindViewById<ImageView>(Resource.Id.skip_imgvw);
            SkipTextView = FindViewById<TextView>(Resource.Id.skip_text);
            SkipTextView2 = FindViewById<TextView>(Resource.Id.skip_text_2);

            CustomerEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;

            SetEventHandler();
            SetFooterMenuBackColor(BackImageView,BackTextView, 1);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            //キーボード付BHT対応
            //Enterキーでイベント発生
            if (DeviceHasHardwareKeyboard)
            {
                // Enter only acts while in the confirm state, and then behaves like the 決定 button.
                // Any other key is marked unhandled so normal key processing goes on.
                SkipTextView2.EditorAction += (s, e) => {
                    if (BhtKey.IsENTKeyEvent(e.Event))
                    {
                        if (activityStatus == ActivityStatus.CustomerConfirm)
                            SkipButton_Clicked(s, e);
                    }
                    else
                    {
                        e.Handled = false;
                    }
                };
            }

            //伝票区分を取得
            slipType = Intent.GetIntExtra(Intent_SlipType, 0);
            // slipType must be read before DispLabel runs. If the extra is missing it is 0, and
            // the title keeps its layout text.
            DispLabel();
        }

        /// <summary>
        /// ラベルなどの表示形向上処理
        /// </summary>
        private void DispLabel()
        {
            // 1 shows 出荷実績 and 2 shows 出荷返品; any other value leaves the title unchanged. Only the
            // value 2 changes the next screen, which is chosen in TransitionDetailActivity.
            switch (slipType)
            {
                // 出荷実績
                case 1:
                    this.TitleLabel.Text = "出荷実績";
                    break;
                // 出荷返品
                case 2:
                    this.TitleLabel.Text = "出荷返品";
                    break;
            }
        }

        /// <summary>
        /// コントロールのイベントハンドラを設定する
        /// </summary>
        private void SetEventHandler()
        {
            // Each id in this array gets the same text-changed and editor-action handlers. At
            // present it holds only the customer code field.
            var controlIds = new[] {
                Resource.Id.cust_edit,
            };

            foreach (var id in controlIds)
            {
                FindViewById<EditText>(id).TextChanged += (sender, e) =>
                {
                    // Text set by code while ActivityStatusUpdate is running, such as the clears
                    // on skip or back, is ignored here, so the state machine is not re-entered.
                    if (!isActivityStatusUpdate)
                    {
                        ActivityStatusUpdate(EL_TEXT_CHANGE);
                    }
                };

                FindViewById<EditText>(id).EditorAction += (sender, e) =>
                {
                    // Done, Next or the device's ENT key completes the input. Other actions are
                    // left unhandled so the keyboard's default behaviour applies.
                    if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next
                        || BhtKey.IsENTKeyEvent(e.Event))
                    {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }
                };
            }

            CustomerScanButton.Click += ScanButton_Clicked;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;

            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;

            // Touching anywhere in the scroll area hides the soft keyboard.
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }

        /// <summary>
        /// ヘッダスクロールビューがタッチされた時の動作
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            HideKeyboard(CustomerEdit);
        }

        /// <summary>
        /// 得意先入力後の処理
        /// </summary>
        private void CustomerInputProcess(string inputData, string barType)
        {
            // An empty input skips the lookup and goes straight to the next screen, with whatever
            // customer is currently held. A non-empty input must pass the barcode check and the
            // lookup before the confirm state is entered.
            try
            {
                var strData = inputData;
                if (!string.IsNullOrEmpty(strData))
                {
                    //バーコード種類をチェック
                    ErrInfo.ErrCode errCode;
                    // A rejected barcode throws with the error code's name as its message;
                    // ExceptionHandling later turns that name back into the ErrInfo text.
                    if (!CheckBarcodeType(strData, barType, out errCode))
                    {
                        throw new Exception(errCode.ToString());
                    }

                    //QRなら、マスタのものに変換する
                    if (CommonFunc.GetBarcordType(strData, false) == CommonFunc.BARCORD_TYPE_QR)
                    {
                        var code = CommonFunc.GetQrDataMaster(strData, "C", c => new CustomerCode(c).Validate());
                        strData = code != null ? code : inputData;
                    }

                    // The field is overwritten even when the lookup finds nothing. After a miss
                    // customer stays null until the next successful lookup or skip, and
                    // TransitionDetailActivity allows for that.
                    customer = ZSAPIAccess.Customer_Select(helper.LoginStatus, new CustomerCode(strData));
                    if (customer == null)
                    {
                        throw new Exception(ErrInfo.ErrCode.ERR_CODE00009.ToString());
                    }

                    // LoadInstanceState sets scanned to true around its call, so re-running the
                    // lookup after the screen is recreated does not beep.
                    if (scanned == false)
                    {
                        DeviceService.Instance.BeepOK();
                    }
                    // The field is replaced with the master's code value. This must happen before
                    // CustomerConfirmActivation, because EnableControls copies this text into the
                    // read-only label.
                    CustomerEdit.Text = customer.Code.CodeValue;

                    if (this.CurrentFocus != null)
                    {
                        //// キーボードを隠す
                        InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(InputMethodService);
                        inputMethodManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                    }

                    CustomerConfirmActivation();
                }
                else
                {
                    TransitionDetailActivity();
                }
            }
            catch (Exception ex)
            {
                // On any failure the code, label and name are cleared and focus returns to the
                // field. The state is not changed here.
                CustomerDispClear();
                CustomerEdit.RequestFocus();
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 戻るボタンが押下された時の動作
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        void BackButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }

        /// <summary>
        /// スキップ/決定ボタンが押下された時の動作
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        void SkipButton_Clicked(object sender, EventArgs e)
        {
            // The same footer button sends EL_INPUT_COMP in the confirm state (決定) and EL_SKIP in
            // the input state (SKIP).
            ActivityStatusUpdate(activityStatus == ActivityStatus.CustomerConfirm ? EL_INPUT_COMP : EL_SKIP);
        }

        /// <summary>
        /// 画面の状態を更新する
        /// </summary>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag is raised for the whole dispatch and cleared in finally, even when a
                // handler throws, so later text edits are not blocked for good.
                isActivityStatusUpdate = true;

                switch (activityStatus)
                {
                    // 得意先入力中
                    case ActivityStatus.CustomerInput:
                        CustomerInputOperation(element);
                        break;

                    // 得意先確認中
                    case ActivityStatus.CustomerConfirm:
                        // Events in the customer confirm state are handled by
                        // SupplierConfirmOperation.
                        SupplierConfirmOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }

        }

        /// <summary>
        /// 状態を得意先入力中に設定する
        /// </summary>
        private void CustomerInputActivation()
        {
            activityStatus = ActivityStatus.CustomerInput;

            // The state is set before EnableControls because that method lays out the controls
            // from the status it is given.
            SetFocusAndHydeKeyboard(CustomerEdit);

            EnableControls(activityStatus);
        }

        /// <summary>
        /// 状態を得意先確認中に設定する
        /// </summary>
        private void CustomerConfirmActivation()
        {
            activityStatus = ActivityStatus.CustomerConfirm;

            EnableControls(activityStatus);

            if (DeviceHasHardwareKeyboard)//キーボード付BHT対応
            {
                //Enterキーで確定する場合、支点をスキップボタンに移動しないと、イベントが起こらない様子。
                SkipTextView2.RequestFocusFromTouch();
            }
        }

        /// <summary>
        /// 得意先入力中の操作を制御する
        /// </summary>
        /// <param name="element">処理中の要素</param>
        private void CustomerInputOperation(string element)
        {
            try
            {
                //入力完了、SkipButtonを押下された？
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    // Completion and skip are dropped when isEnabledNextEvent(false) returns
                    // false. TransitionDetailActivity calls isEnabledNextEvent(true) after it
                    // starts the next screen.
                    if (!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    // テキストが変更された
                    case EL_TEXT_CHANGE:
                        //外部スキャナは非表示
                        if (DeviceHasScanner) break;

                        // The scan button shows only while the field is empty. With an external
                        // scanner the earlier break leaves it hidden, as EnableControls set it.
                        CustomerScanButton.Visibility = getVisibility(CustomerEdit.Text == "", false);
                        break;

                    // バーコードスキャン
                    case EL_INPUT_SCAN:
                        // AfterScan stores scanData and barcordType just before it raises
                        // EL_INPUT_SCAN, so both hold the latest scan here.
                        CustomerInputProcess(scanData, barcordType);
                        break;

                    // 入力完了
                    case EL_INPUT_COMP:
                        // Typed input has no barcode type, so an empty string is passed for the
                        // check.
                        CustomerInputProcess(CustomerEdit.Text, "");
                        break;

                    // スキップ
                    case EL_SKIP:
                        // Skipping clears the field and replaces customer with an empty Customer,
                        // so the next screen gets an empty customer code.
                        CustomerEdit.Text = "";
                        customer = new Customer();
                        TransitionDetailActivity();
                        break;

                    // 戻るボタン
                    case EL_BACK:
                        // In the input state the back button, labelled メニュー, closes this screen.
                        Finish();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 得意先確認中の操作を制御する
        /// </summary>
        /// <param name="element">処理中の要素</param>
        private void SupplierConfirmOperation(string element)
        {
            //決定ボタンを押された場合？
            if (element == EL_INPUT_COMP)
            {
                if (!isEnabledNextEvent(false))
                {
                    return;
                }
            }

            try
            {
                switch (element)
                {
                    // 戻るボタン
                    case EL_BACK:
                        // In the confirm state back does not close the screen; it clears the code
                        // and returns to the input state.
                        CustomerEdit.Text = "";
                        CustomerInputActivation();
                        break;

                    // 決定ボタン
                    case EL_INPUT_COMP:
                        TransitionDetailActivity();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// スキャン後に呼ばれます。
        /// </summary>
        /// <param name="inputData">入力データ</param>
        protected override void AfterScan(string inputData, string barType = "")
        {
            //ｽｷｬﾝﾃﾞｰﾀﾌﾗｸﾞ
            scanData = inputData;
            // The scan's data and barcode type are stored in fields because ActivityStatusUpdate
            // takes only the event name; CustomerInputOperation reads them again.
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// 画面情報保持処理を実行する
        /// </summary>
        /// <param name="savedInstanceState">考置形式に変換可能な オブジェクト</param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);

            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            // EnableControls mirrors CustomerEdit into CustomerDispLabel, so in the confirm state
            // this holds the resolved code. The restore step uses it only for that state.
            savedInstanceState.PutString(STATE_CustomerCode, CustomerDispLabel.Text);
        }

        /// <summary>
        /// 画面情報復元処理を実行する
        /// </summary>
        /// <param name="savedInstanceState">考置形式に変換可能な オブジェクト</param>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);

            // If the key is missing, the current field value is kept as the default. A confirmed
            // customer is rebuilt by running the lookup again with the saved code, not from cached
            // customer data.
            var activityStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)this.activityStatus);
            var customerCode = savedInstanceState.GetString(STATE_CustomerCode, "");

            switch (activityStatus)
            {
                case ActivityStatus.CustomerInput:
                    CustomerInputActivation();
                    break;

                // 得意先確認中
                case ActivityStatus.CustomerConfirm:
                    // scanned suppresses the OK beep during the restore lookup.
                    // CustomerInputProcess catches its own exceptions, so the reset on the next
                    // line always runs.
                    scanned = true;
                    CustomerInputProcess(customerCode, "");
                    scanned = false;
                    break;
            }
        }

        /// <summary>
        /// 例外処理を行う
        /// </summary>
        /// <param name="ex"> 例外 </param>
        /// <param name="closePage"> エラーダイアログ表示後ページ( Activity )を閉じる場合は true </param>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            var title = "エラー";

            string errMessage = "";
            // If GetErrorMessage does not supply the text, the inner exception's message is used,
            // or the exception's own message when there is none. The empty errMessage is then
            // appended to it.
            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = ((ex.InnerException == null) ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            var errInfo = new ErrInfo();
            var code = ErrInfo.Code(errMessage);
            // A message that is an ErrInfo code name is replaced by that code's text. For example,
            // the ERR_CODE00009 thrown after a failed lookup becomes its readable message.
            if (code != ErrInfo.ErrCode.None)
            {
                errMessage = errInfo.Message(code);
            }

            // エラーダイアログを表示
            ShowErrorMessage(title, errMessage, () =>
            {
                // Messages about logging in from several places at once, or being logged out from
                // another device, close this screen and open LogoutActivity whatever closePage
                // says.
                if (errMessage.Contains("複数同時にログインすることはできません。")
                    || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    Finish();

                    // ログアウト画面へ遷移
                    var intent = new Android.Content.Intent(this, typeof(Login.LogoutActivity));
                    StartActivity(intent);
                }

                // Activity 有効フラグがtrueの場合、ページを閉じる
                else if (closePage)
                {
                    Finish();
                }
            });
        }

        /// <summary>
        /// キーが押された時の動作
        /// </summary>
        /// <param name="keyCode">押されたキーのコード</param>
        /// <param name="e">押されたキー</param>.
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                // F1キー
                case Keycode.F1:
                    // F1 acts like the back button and F4 like the skip/決定 button, but only while
                    // that button is visible. Both keys are reported as handled in any case.
                    if (this.BackImageView.Visibility == ViewStates.Visible)
                    {
                        this.BackImageView.PerformClick();
                    }
                    return true;

                // F4キー
                case Keycode.F4:

                    if (this.SkipImageView.Visibility == ViewStates.Visible)
                    {
                        this.SkipImageView.PerformClick();
                    }
                    return true;
            }

            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// 得意先表示を初期化する
        /// </summary>
        private void CustomerDispClear()
        {
            this.CustomerEdit.Text = "";
            this.CustomerDispLabel.Text = "　";
            this.CustomerNameLabel.Text = "";
        }

        /// <summary>
        /// 画面に対応したコントロールを有効にします。
        /// </summary>
        /// <param name="status"> 画面の状態 </param>
        private void EnableControls(ActivityStatus status)
        {
            // The label copies whatever is in the field at the moment the state switches. This is
            // why CustomerInputProcess writes the master code to the field first.
            this.CustomerDispLabel.Text = this.CustomerEdit.Text;

            //区分
            this.CustomerEdit.Visibility = getVisibility(status == ActivityStatus.CustomerInput, false);
            this.CustomerDispLabel.Visibility = getVisibility(status != ActivityStatus.CustomerInput, false);
            if (status == ActivityStatus.CustomerConfirm)
            {
                this.CustomerNameLabel.Visibility = ViewStates.Visible;
                // The name comes from the customer returned by the last successful lookup.
                this.CustomerNameLabel.Text = this.customer.ShortNameOrCombinedName;
            }
            else
            {
                this.CustomerNameLabel.Visibility = ViewStates.Gone;
            }

            //外部スキャナの場合は常時非表示
            if (DeviceHasScanner)
            {
                // With an external scanner the on-screen scan button is hidden in every state.
                this.CustomerScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                // スキャンボタン制御
                this.CustomerScanButton.Visibility = getVisibility(status == ActivityStatus.CustomerInput, false);
            }

            switch (status)
            {
                // 得意先入力中
                case ActivityStatus.CustomerInput:

                    // フッター(戻る/スキップ ボタン)表示制御
                    this.BackTextView.Text = "メニュー";
                    this.SkipTextView.Text = "SKIP";
                    this.SkipImageView.SetImageResource(Resource.Drawable.baseline_arrow_right_alt_white_36);
                    break;

                // 得意先確認中
                case ActivityStatus.CustomerConfirm:

                    // フッター(戻る/決定ボタン)表示制御
                    this.BackTextView.Text = "戻る";
                    this.SkipTextView.Text = "決定";
                    this.SkipImageView.SetImageResource(Resource.Drawable.baseline_arrow_forward_white_36);
                    break;
            }
            if (DeviceHasHardwareKeyboard)//キーボード付BHT対応
            {
                // Enterキーでイベント発生
                this.SkipTextView2.Focusable = this.SkipTextView2.FocusableInTouchMode = (status == ActivityStatus.CustomerConfirm);
            }
        }

        /// <summary>
        /// スキャナjsonのターゲットアイテムを取得する。
        /// </summary>
        /// <returns>スキャナjsonのターゲットアイテム</returns>
        protected override int getScannerTargetItem()
        {
            // The scanner target item is 10 in the input state and 0 in any other state.
            var targetItem = 0;
            switch (activityStatus)
            {
                // 得意先入力中
                case ActivityStatus.CustomerInput:
                    targetItem = 10;
                    break;
            }

            return targetItem;
        }

        /// <summary>
        /// 次画面に遷移する
        /// </summary>
        private void TransitionDetailActivity()
        {
            DeviceService.Instance.BeepOK();

            //得意先コードを渡す
            var custCd = "";
            // If customer is null after a failed lookup, or its code value is empty, an empty
            // customer code is passed on.
            if (customer != null && customer.Code.CodeValue != "")
            {
                custCd = customer.Code.CodeValue;
            }

            Android.Content.Intent intent = null;
            // slipType 2 opens ShipmentReturnActivity. For other values, ShipmentResultActivity2
            // opens when the shipment-result count-up setting is on and IsEnabledQuantityCountUp
            // allows it for the login warehouse; otherwise ShipmentResultActivity opens.
            if (slipType == 2)
            {
                //返品
                intent = new Android.Content.Intent(this, typeof(ShipmentReturnActivity)).
                PutExtra(Intent_CustomerCode, custCd);
            }
            else
            {
                // クイックカウントアップ設定判定
                if (((helper.SystemSettings.QuantityCountUpShipmentResult))
                    && (CommonFunc.IsEnabledQuantityCountUp(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    )
                {
                    intent = new Android.Content.Intent(this, typeof(ShipmentResultActivity2)).
                    PutExtra(Intent_CustomerCode, custCd);
                }
                else
                {
                    intent = new Android.Content.Intent(this, typeof(ShipmentResultActivity)).
                    PutExtra(Intent_CustomerCode, custCd);
                }
                
            }
            // The screen is started for a result with RequestCode.SlipInput, so OnActivityResult
            // can reset this form when it closes. OverridePendingTransition(0, 0) turns off the
            // transition animation.
            StartActivityForResult(intent, (int)RequestCode.SlipInput);
            OverridePendingTransition(0, 0);

            isEnabledNextEvent(true);
        }


        /// <summary>
        /// 一度FinishしてStartしたページに遷移したときの処理。
        /// </summary>
        /// <param name="requestCode">リクエストコード</param>
        /// <param name="resultCode">結果コード</param>
        /// <param name="data">インテントデータ</param>
        protected override void OnActivityResult(int requestCode, Result resultCode, Android.Content.Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // When SystemSettings is null the method returns early, and the form is not reset.
                if (helper.SystemSettings == null)
                {
                    return;
                }

                // A return from slip entry always clears the code and goes back to the input
                // state, whatever the result code.
                RequestCode req = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);

                //出荷入力画面から、戻ってきた場合は、再度、得意先を入力するようにする
                if (req == RequestCode.SlipInput)
                {
                    CustomerEdit.Text = "";
                    CustomerInputActivation();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
    }
}
