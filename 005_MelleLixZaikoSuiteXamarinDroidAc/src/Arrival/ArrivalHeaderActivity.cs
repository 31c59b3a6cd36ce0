/*
 * Runs the first step of arrival slip entry: the user types or scans a supplier code, the code is
 * looked up and confirmed, and then the slip detail screen opens. The screen has two states,
 * SupplierInput and SupplierConfirm. Text edits, Enter, the footer buttons, hardware keys and
 * scans all go through ActivityStatusUpdate, which passes the event to the handler for the current
 * state. EnableControls then redraws the fields and footer for the new state. The slip type from
 * the Intent sets the title and which detail activity opens. When that activity returns, the
 * screen resets to input, and saved state is restored by looking the saved code up again.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using static MelleLix.ZaikoSuite.Xamarin.Common.ErrInfo;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival
{
    /// <summary>
    /// Portrait only; AdjustPan pans the window when the soft keyboard appears instead of resizing
    /// the layout.
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ArrivalHeaderActivity : AbstractActivity
    {
        #region フィールド
        /// <summary>
        /// Read from the Int_SlipType extra, defaulting to 0, and compared against
        /// SlipType.ArrivalResult and SlipType.ArrivalReturn by DispLabel and
        /// TransitionDetailActivity.
        /// </summary>
        private int slipType;
        /// <summary>
        /// SupplierInput shows the editable code field; SupplierConfirm shows the looked-up code
        /// and supplier name and waits for 決定 or 戻る.
        /// </summary>
        enum ActivityStatus { SupplierInput, SupplierConfirm };
        private ActivityStatus activityStatus;
        /// <summary>
        /// Result of the last lookup, read by EnableControls for the name and by
        /// TransitionDetailActivity for the code; replaced by an empty Supplier on SKIP, and left
        /// null when a lookup finds nothing.
        /// </summary>
        private Supplier supplier = new Supplier();
        private ScrollView HeaderScrollView;
        private TextView TitleLabel;
        private TextView SupplierTitleLabel;
        private EditText SupplierEdit;
        private TextView SupplierDispLabel;
        private MultilineTextView SupplierNameLabel;
        private ImageButton SupplierScanButton;
        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SkipImageView;
        private TextView SkipTextView;
        /// <summary>
        /// Used only as a focus target on devices with a hardware keyboard, so Enter can confirm
        /// while no edit field holds focus; it is focusable only in SupplierConfirm.
        /// </summary>
        private TextView SkipTextView2;
        #endregion
        #region 画面起動初期処理サブルーチン

        /// <summary>
        /// アクティビティ初期化
        /// </summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();
            try
            {
                // The screen always starts in input state; closePage=true in the catch makes the
                // error dialog close this activity.
                SupplierInputActivation();
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// コントロールの初期化と紐づけ
        /// </summary>
        protected override void SetControls()
        {

            SetContentView(Resource.Layout.SlipHeaderActivity);
            //コントロールオブジェクトを取得
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.HederScrollView);
            TitleLabel = FindViewById<TextView>(Resource.Id.titleLabel);
            SupplierTitleLabel = FindViewById<TextView>(Resource.Id.supplierTitleLabel);
            SupplierEdit = FindViewById<EditText>(Resource.Id.supplierEdit);
            SupplierDispLabel = FindViewById<TextView>(Resource.Id.supplierDispLabel);
            SupplierNameLabel = FindViewById<MultilineTextView>(Resource.Id.supplierNameLabel);
            SupplierScanButton = FindViewById<ImageButton>(Resource.Id.supplierScanButton);
            BackImageView = FindViewById<ImageView>(Resource.Id.backImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.backTextView);
            SkipImageView = FindViewById<ImageView>(Resource.Id.skipImageView);
            SkipTextView = FindViewById<TextView>(Resource.Id.skipTextView);
            SkipTextView2 = FindViewById<TextView>(Resource.Id.skipTextView2);
            SupplierEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
            //イベントハンドラを設定
            SetEventHandler();

            // フッターのボタン色を設定
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            // With a hardware keyboard, Enter on SkipTextView2 confirms, but only in
            // SupplierConfirm; other keys are marked unhandled so default processing still runs.
            if (DeviceHasHardwareKeyboard)
            {
                //Enterキーのハンドラを登録
                SkipTextView2.EditorAction += (s, e) =>
                {
                    if (BhtKey.IsENTKeyEvent(e.Event))
                    {
                        if (activityStatus == ActivityStatus.SupplierConfirm)
                        {
                            SkipButton_Clicked(s, e);
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }
                };
            }
            // Read after the controls are wired; DispLabel sets the title only for the two arrival
            // slip types and leaves the layout's title otherwise.
            slipType = Intent.GetIntExtra(Intent_SlipType, 0);
            DispLabel();
        }

        private void DispLabel()
        {
            if(slipType == (int)SlipType.ArrivalResult)
            {
                TitleLabel.Text = "入荷実績";
            }else if(slipType == (int)SlipType.ArrivalReturn)
            {
                TitleLabel.Text = "入荷返品";
            }

        }

        /// <summary>
        /// イベントハンドラの設定
        /// </summary>
        private void SetEventHandler()
        {
            // The handlers are attached per id in a loop, so adding an id here gives another field
            // the same text-change and Enter behaviour.
            int[] CtrIds = new int[]
            {
                Resource.Id.supplierEdit
            };
            foreach (var CtrId in CtrIds)
            {
                //テキスト変更イベントの登録
                FindViewById<EditText>(CtrId).TextChanged += (sender, e) =>
                {
                    // isActivityStatusUpdate is true while ActivityStatusUpdate runs, so text that
                    // the state handlers set themselves (for example clearing SupplierEdit) does
                    // not re-enter the state machine.
                    if (!isActivityStatusUpdate)
                        ActivityStatusUpdate(EL_TEXT_CHANGE);
                };
                //入力補助動作のイベントハンドラの登録
                FindViewById<EditText>(CtrId).EditorAction += (sender, e) =>
                {
                    // Done, Next or the device Enter key all count as input completion; any other
                    // action is left unhandled.
                    if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || BhtKey.IsENTKeyEvent(e.Event))
                    {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }
                };
            }
            //タッチイベントハンドラを登録
            SupplierScanButton.Click += ScanButton_Clicked;
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SkipImageView.Click += SkipButton_Clicked;
            SkipTextView.Click += SkipButton_Clicked;
            // Touching the scroll area hides the soft keyboard for the supplier field.
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }

        /// <summary>
        /// 画面タッチイベント（キーボード非表示）
        /// </summary>
        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            HideKeyboard(SupplierEdit);
        }

        #endregion
        #region 仕入先入力部分サブルーチン
        /// <summary>
        /// 仕入先入力処理
        /// </summary>
        private void SupplierInputProcess(string inputData, string barType)
        {
            // Empty input goes straight to the detail screen with no supplier. Non-empty input is
            // checked for barcode type, reduced to its QR item if it is a QR code, and looked up;
            // on success the code is shown and the state becomes SupplierConfirm. Any failure
            // clears the display, refocuses the field and shows the error.
            try
            {
                var code = inputData;
                if (!string.IsNullOrEmpty(code))
                {

                    // The exception message is the ErrCode name, which ExceptionHandling maps back
                    // to its ErrInfo message text.
                    if (!CheckBarcodeType(code, barType, out ErrCode error))
                    {
                        //バーコードチェック判定
                        throw new Exception(error.ToString());
                    }

                    // 2次元コードのタブと項目種別からコードバーを切り出す処理
                    if (CommonFunc.GetBarcordType(code) == (int)CommonInfo.BarcordFlg.QR)
                    {
                        // For QR data, the item tagged "P" is extracted and validated as a
                        // SupplierCode; a null result falls back to the whole raw input.
                        string resultCode = CommonFunc.GetQrDataMaster(code, "P", (string masterCode) =>
                        {
                            new SupplierCode(masterCode).Validate();
                        });
                        code = resultCode ?? inputData;
                    }

                    //テキストボックスに入力された場合
                    supplier = ZSAPIAccess.Supplier_Select(helper.LoginStatus, new SupplierCode(code));
                    if (supplier == null)
                    {
                        //マスタ未登録エラー
                        throw new Exception(ErrCode.E014.ToString());
                    }

                    // scanned is true only while LoadInstanceState restores, so restoring does not
                    // beep.
                    if (!scanned) DeviceService.Instance.BeepOK();

                    // The field is overwritten with the master's code value, which EnableControls
                    // then copies into SupplierDispLabel.
                    SupplierEdit.Text = supplier.Code.CodeValue;
                    if (CurrentFocus != null)
                    {
                        InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
                        imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);
                    }
                    SupplierConfirmActivation();
                }
                else
                {
                    //未入力でEnterが押された場合
                    TransitionDetailActivity();
                    isEnabledNextEvent(true);
                }
            }
            catch(Exception ex)
            {
                // Clears the code field and both display labels so no stale supplier stays visible
                // after a failed lookup.
                SupplierDispClear();
                SupplierEdit.RequestFocus();
                ExceptionHandling(ex);
            }
        }
        #endregion
        #region 各ボタンのイベントハンドラ
        /// <summary>
        /// 「戻る」がクリックされたときの処理
        /// </summary>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }

        /// <summary>
        /// 決定がクリックされたときの処理
        /// </summary>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // One button serves both states: in SupplierConfirm it acts as 決定 (completion), in
            // SupplierInput as SKIP.
            ActivityStatusUpdate(activityStatus == ActivityStatus.SupplierConfirm ? EL_INPUT_COMP : EL_SKIP);
        }
        #endregion
        #region 画面アクティビティサブルーチン
        /// <summary>
        /// 画面遷移状態更新指示
        /// </summary>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag stays set for the whole dispatch, and the finally block clears it even
                // when a handler throws.
                isActivityStatusUpdate = true;
                switch (activityStatus)
                {
                    case ActivityStatus.SupplierInput:
                        SupplierInputOperation(element);
                        break;
                    case ActivityStatus.SupplierConfirm:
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
        /// 【仕入先コード入力】ステータス指示
        /// </summary>
        private void SupplierInputActivation()
        {
            activityStatus = ActivityStatus.SupplierInput;

            SetFocusAndHydeKeyboard(SupplierEdit);
            EnableControls(activityStatus);
        }

        /// <summary>
        /// 【仕入先コード確認】ステータス指示
        /// </summary>
        private void SupplierConfirmActivation()
        {
            activityStatus = ActivityStatus.SupplierConfirm;

            EnableControls(activityStatus);
            if (DeviceHasHardwareKeyboard)
            {
                SkipTextView2.RequestFocusFromTouch();
            }
        }

        /// <summary>
        /// 仕入先コード入力処理
        /// </summary>
        private void SupplierInputOperation(string element)
        {
            try
            {
                //スキップ以外の決定処理時はスキップ押下不可
                if ((element == EL_INPUT_COMP || element == EL_SKIP) && !isEnabledNextEvent(false)) return;

                switch (element)
                {
                    case EL_TEXT_CHANGE:

                        // With a built-in scanner the scan button stays hidden; otherwise it is
                        // visible only while the field is empty.
                        if (DeviceHasScanner) break;//スキャナーが有るとき処理終了
                        SupplierScanButton.Visibility = getVisibility(SupplierEdit.Text == "");

                        break;

                    case EL_INPUT_SCAN:
                        //スキャンした時
                        SupplierInputProcess(scanData, barcordType);
                        break;

                    case EL_INPUT_COMP://入力補助完了
                        // Typed input has no barcode type, so an empty string is passed.
                        SupplierInputProcess(SupplierEdit.Text, "");
                        break;

                    case EL_SKIP:
                        //「なし」ボタン押下時
                        SupplierEdit.Text = "";
                        // Discards any earlier lookup so that a previous supplier is not passed on
                        // to the detail screen.
                        supplier = new Supplier();
                        TransitionDetailActivity();
                        break;

                    case EL_BACK:
                        // In input state, Back (labelled メニュー) closes this activity.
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
        /// 仕入先コード確認処理
        /// </summary>
        private void SupplierConfirmOperation(string element)
        {
            //決定処理時はスキップ押下不可
            if (element == EL_INPUT_COMP && !isEnabledNextEvent(false)) return;

            try
            {
                switch (element)
                {
                    case EL_BACK:
                        // Back from confirmation clears the code and returns to input state;
                        // EnableControls then copies the empty text into the display label.
                        SupplierEdit.Text = "";
                        SupplierInputActivation();
                        break;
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
        #endregion
        #region 規定のアクティビティライフサイクル

        /// <summary>
        /// バーコードスキャンイベント
        /// </summary>
        protected override void AfterScan(string inputData, string barType = "")
        {
            // The scan is stored in fields and then dispatched like any other event, so the
            // current state decides what happens to it.
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// アクティビティ保管処理
        /// </summary>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);
            // SupplierDispLabel holds the looked-up code in SupplierConfirm, so that code is what
            // gets saved.
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            savedInstanceState.PutString(STATE_SupplierCode, SupplierDispLabel.Text);
        }

        /// <summary>
        /// アクティビティ退避判定
        /// </summary>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);
            // A missing key falls back to the current status.
            ActivityStatus state = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            string supplierCode = savedInstanceState.GetString(STATE_SupplierCode, "");
            //退避した画面状態に合わせて画面制御
            switch (state)
            {
                case ActivityStatus.SupplierInput:
                    SupplierInputActivation();
                    break;
                case ActivityStatus.SupplierConfirm:
                    // Confirm state is rebuilt by looking the saved code up again, so the screen
                    // returns to confirmation only if that lookup still succeeds; scanned
                    // suppresses the beep and is reset right after.
                    scanned = true;//退避データ取得用
                    SupplierInputProcess(supplierCode, "");
                    scanned = false;
                    break;
            }
        }
        #endregion
        #region 部品制御

        /// <summary>
        /// 例外ハンドリング
        /// </summary>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            var errTitle = "エラー";
            var errMessage = "";

            // When GetErrorMessage finds nothing, the inner exception's message is used if
            // present, otherwise the exception's own message, followed by whatever errMessage
            // already holds.
            if (!GetErrorMessage(ex, ref errTitle, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }


            // 取得出来るメッセージがErrInfoに定義されているならそちらを優先的に表示するようにする
            ErrInfo _errInfo = new ErrInfo();
            // Messages that are ErrCode names, such as the "E014" thrown in SupplierInputProcess,
            // are replaced with the ErrInfo text for that code.
            ErrCode resultErrCode = ErrInfo.Code(errMessage);
            if (resultErrCode != ErrCode.None) errMessage = _errInfo.Message(resultErrCode);

            ShowErrorMessage(errTitle, errMessage, () =>
            {
                // These two session messages close this screen and open the logout screen; for
                // other errors, closePage decides whether the screen closes.
                if (errMessage.Contains("複数同時にログインすることはできません。")
                || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    this.Finish();
                    Intent intent = new Intent(this, typeof(Activity.Login.LogoutActivity));
                    this.StartActivity(intent);
                }
                else
                {
                    if (closePage) Finish();//保留可能な画面の場合は画面クローズ
                }
            });

        }

        #region 部品制御
        private void SupplierDispClear()
        {
            SupplierEdit.Text = "";
            SupplierDispLabel.Text = "　";
            SupplierNameLabel.Text = "";
        }

        /// <summary>
        /// 部品制御
        /// </summary>
        private void EnableControls(ActivityStatus status)
        {
            // The display label is refreshed from the edit field on every state change, so it
            // always shows the current code.
            SupplierDispLabel.Text = SupplierEdit.Text;
            SupplierEdit.Visibility = getVisibility(status == ActivityStatus.SupplierInput);//入力部品
            SupplierDispLabel.Visibility = getVisibility(status != ActivityStatus.SupplierInput);//コード表示部品

            if (status == ActivityStatus.SupplierConfirm)
            {
                SupplierNameLabel.Visibility = ViewStates.Visible;
                // The name is shown only in SupplierConfirm and comes from the supplier found by
                // the last lookup.
                SupplierNameLabel.Text = supplier.ShortNameOrCombinedName;
            }
            else
            {
                SupplierNameLabel.Visibility = ViewStates.Gone;
            }

            if (DeviceHasScanner)
            {
                SupplierScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                SupplierScanButton.Visibility = getVisibility(status == ActivityStatus.SupplierInput);
            }

            // The footer changes with state: input shows メニュー and SKIP on green, confirmation
            // shows 戻る and 決定.
            if (status == ActivityStatus.SupplierInput)
            {
                BackTextView.Text = "メニュー";
                SkipTextView.Text = "SKIP";
                SkipImageView.SetImageResource(Resource.Drawable.button_material3_green);
            }
            else
            {
                BackTextView.Text = "戻る";
                SkipTextView.Text = "決定";
                SkipImageView.SetImageResource(Resource.Drawable.button_material_delete);
            }

            if (DeviceHasHardwareKeyboard)
            {
                //キータッチのみで移動するための回避策
                //フォーカスを持てるのは「決定」ボタン押下の時のみにする
                SkipTextView2.Focusable = SkipTextView2.FocusableInTouchMode = (status == ActivityStatus.SupplierConfirm);
            }
        }

        #endregion
        #region ボタン押下処理
        /// <summary>
        /// スキャンしたターゲット情報を返却する
        /// </summary>
        protected override int getScannerTargetItem()
        {
            // A scan target is reported only in input state; in SupplierConfirm the method returns
            // NONE.
            int target = (int)CommonInfo.ScannerTargetItem.NONE;
            switch (activityStatus)
            {
                case ActivityStatus.SupplierInput:
                    target = (int)CommonInfo.ScannerTargetItem.Suppier;
                    break;
            }
            return target;
        }

        /// <summary>
        /// 伝票明細画面に遷移
        /// </summary>
        private void TransitionDetailActivity()
        {
            DeviceService.Instance.BeepOK();
            var supplierCode = "";
            // A missing supplier or an empty code value sends an empty supplier code.
            if (supplier != null && supplier.Code.CodeValue != "")
            {
                supplierCode = supplier.Code.CodeValue;
            }
            Intent intent;
            // Returns go to ArrivalReturnActivity. Other slips go to ArrivalResultActivity2 when
            // quantity count-up is on for arrival results and enabled for the login warehouse, and
            // to ArrivalResultActivity otherwise. Each gets the code as Intent_SupplierCode and
            // the SlipInput request code.
            if (slipType == (int)SlipType.ArrivalReturn)
            {
                intent = new Intent(this, typeof(ArrivalReturnActivity)).PutExtra(Intent_SupplierCode, supplierCode);
            }
            //入荷実績で数量AUの場合は手入力画面遷移
            else if (helper.SystemSettings.QuantityCountUpArrivalResult && CommonFunc.IsEnabledQuantityCountUp(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                intent = new Intent(this, typeof(ArrivalResultActivity2)).PutExtra(Intent_SupplierCode, supplierCode);
            }
            else
            {
                intent = new Intent(this, typeof(ArrivalResultActivity)).PutExtra(Intent_SupplierCode, supplierCode);
            }
            StartActivityForResult(intent, (int)RequestCode.SlipInput);
            // Passing 0 for both animations turns off the transition animation.
            OverridePendingTransition(0, 0);

            isEnabledNextEvent(true);
        }
        #endregion
        #endregion

        #region アクティビティのライフイベント
        /// <summary>
        /// アクティビティ終了時に行う処理
        /// </summary>
        /// <param name="requestCode">リクエストコード</param>
        /// <param name="resultCode">リザルトコード</param>
        /// <param name="data">返却データ</param>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // Without system settings the result is ignored and the screen is not reset.
                if (helper.SystemSettings == null) return;

                switch ((RequestCode)Enum.ToObject(typeof(RequestCode), requestCode))
                {
                    // Whatever the result code, returning from the slip detail clears the field
                    // and goes back to input state for the next slip.
                    case RequestCode.SlipInput:
                        SupplierEdit.Text = "";
                        SupplierInputActivation();
                        break;

                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        #endregion

        /// <summary>
        /// KeyDownイベント
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 and F4 act as footer clicks, so the hardware keys run the same Back and SKIP/決定
            // handlers as a tap.
            switch (keyCode)
            {
                case Keycode.F1:
                    BackImageView.PerformClick();
                    return true;
                case Keycode.F4:
                    SkipImageView.PerformClick();//skip
                    return true;
                default:
                    return base.OnKeyDown(keyCode, e);
            }
        }
    }
}
