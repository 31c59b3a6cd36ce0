/*
 * Lets an operator register a warehouse arrival from an existing shipment result slip. The
 * operator types or scans a slip number, the code checks it and fetches the slip, and a confirm
 * step then posts the arrival. A two-state field, activityStatus, drives the screen: every text
 * event, button, scan and function key funnels into ActivityStatusUpdate, which dispatches to the
 * input or confirm handler for the current state. The input handler fetches the slip into
 * shipmentSlip and switches to the confirm layout, which displays it; confirming calls RegistHT,
 * which posts it and resets to input. Errors travel as exceptions whose message is an error-code
 * name, which ExceptionHandling turns into dialog text.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using GridLayout = AndroidX.GridLayout.Widget.GridLayout;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival
{
  [Activity(Label = "",
            Theme = "@style/MainTheme",
            ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
            WindowSoftInputMode = SoftInput.AdjustResize)]
  public class ArrivalWarehouseActivity : AbstractActivity
  {
    /// <summary>
    /// The two screen states; SaveInstanceState stores their numeric values in the bundle, so
    /// renumbering them changes which state a restored activity resumes into.
    /// </summary>
    private enum ActivityStatus
    {
      SlipNoInput = 0,
      SlipConfirm = 1,
    }
    /// <summary>
    /// Changed only by TargetSlipNoInputActivation and SlipConfirmActivation, which also refresh
    /// the controls through EnableControls.
    /// </summary>
    private ActivityStatus activityStatus;

    // 画面パーツ
    private GridLayout GridLayout1;
    private GridLayout GridLayout2;
    private ScrollView HeaderScrollView;
    private TextView TitleLabel;
    private TextView TargetTitleLabel;
    private TextView TargetNameLabel;
    private EditText TargetSlipNoEdit;
    private ImageButton TargetSlipNoScanButton;
    private TextView ShipmentSlipNoTitleLabel;
    private TextView ShipmentSlipNoDispLabel;
    private TextView SlipDateDisplayTextView;
    private TextView WarehouseDisplayTextView;
    private TextView OutlineDisplayTextView;
    private ImageView BackImageView;
    private TextView BackTextView;
    private ImageView ConfirmImageView;
    private TextView ConfirmTextView;

    //出荷確定用伝票情報
    private ShipmentResultSlip shipmentSlip;

    protected override void ActivityInit()
    {
      base.ActivityInit();

      try
      {
        //拠点情報取得
        var warehouses = ZSAPIAccess.Warehouse_GetList(helper.LoginStatus, false, false);
        if (warehouses.Count == 1)
        {
          throw new Exception(ErrInfo.ErrCode.ERR_CODE_WAREHOUSE_NOT_SELECTT.ToString());
        }

        TargetSlipNoInputActivation();
      }
      catch (Exception ex)
      {
        // Any failure during start-up, including the throw above, is shown and then closes the
        // activity because closePage is true.
        ExceptionHandling(ex, true);
      }
    }

    protected override void SetControls()
    {
      // レイアウトからViewを生成
      SetContentView(Resource.Layout.Arrival_CarryIn);

      GridLayout1 = FindViewById<GridLayout>(Resource.Id.grid1);
      GridLayout2 = FindViewById<GridLayout>(Resource.Id.grid2);
      HeaderScrollView = FindViewById<ScrollView>(Resource.Id.header_scrollView);
      TitleLabel = FindViewById<TextView>(Resource.Id.title_textView);
      TargetTitleLabel = FindViewById<TextView>(Resource.Id.arrival_slipno_title_textView);
      TargetNameLabel = FindViewById<TextView>(Resource.Id.arrival_slipno_textview);
      TargetSlipNoEdit = FindViewById<EditText>(Resource.Id.arrival_slipno_editText);
      TargetSlipNoScanButton = FindViewById<ImageButton>(Resource.Id.arrival_slipno_searchBtn);
      ShipmentSlipNoTitleLabel = FindViewById<TextView>(Resource.Id.arrival_shipment_slipno_title_textView);
      ShipmentSlipNoDispLabel = FindViewById<TextView>(Resource.Id.arrival_shipment_slipno_textView);
      SlipDateDisplayTextView = FindViewById<TextView>(Resource.Id.carryin_slipdate_disp_textview);
      WarehouseDisplayTextView = FindViewById<TextView>(Resource.Id.carryin_warehouse_disp_textview);
      OutlineDisplayTextView = FindViewById<TextView>(Resource.Id.carryin_outline_disp_textview);
      BackImageView = FindViewById<ImageView>(Resource.Id.footermenu1_icon);
      BackTextView = FindViewById<TextView>(Resource.Id.footermenu1_text);
      ConfirmImageView = FindViewById<ImageView>(Resource.Id.footermenu4_icon);
      ConfirmTextView = FindViewById<TextView>(Resource.Id.footermenu4_text);

      // イベント登録処理
      SetEventHandler();

      // フッターメニューの色設定
      SetFooterMenuBackColor(BackImageView, BackTextView, 1);
      SetFooterMenuBackColor(ConfirmImageView, ConfirmTextView, 4);
    }
    private void SetEventHandler()
    {
      int[] editControlIds = {
                Resource.Id.arrival_slipno_editText
            };

      // The loop attaches the same two handlers to every id listed; the array currently holds only
      // the slip-number field.
      foreach (int i in editControlIds)
      {
        (FindViewById<EditText>(i)).TextChanged += (sender, e) =>
        {
          // Code that writes the field while ActivityStatusUpdate is running, such as the scan
          // path, would otherwise re-enter the state machine; the flag suppresses that.
          if (!isActivityStatusUpdate) ActivityStatusUpdate(EL_TEXT_CHANGE);
        };

        (FindViewById<EditText>(i)).EditorAction += (sender, e) =>
        {
          if (e.ActionId == Android.Views.InputMethods.ImeAction.Done ||
              e.ActionId == Android.Views.InputMethods.ImeAction.Next ||
              BhtKey.IsENTKeyEvent(e.Event))
          {
            ActivityStatusUpdate(EL_INPUT_COMP);
          }
          else
          {
            // Other editor actions are left unhandled so the system's default behaviour still
            // applies.
            e.Handled = false;
          }
        };
      }

      (TargetSlipNoScanButton).Click += ScanButton_Clicked;
      (BackImageView).Click += BackButton_Clicked;
      (BackTextView).Click += BackButton_Clicked;
      (ConfirmImageView).Click += SkipButton_Clicked;
      (ConfirmTextView).Click += SkipButton_Clicked;
      (HeaderScrollView).Touch += HeaderScrollView_Touch;
    }
    /// <summary>
    /// Touching the header area dismisses the soft keyboard of the slip-number field.
    /// </summary>
    private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
    {
      HideKeyboard(TargetSlipNoEdit);
    }

    /// <summary>
    /// Validates one slip number and, if the slip is found, moves to the confirm state. barType is
    /// the scanner's code type, or empty for typed input, and CheckBarcodeType judges the number
    /// against it. Empty input changes nothing but still calls isEnabledNextEvent(true).
    /// </summary>
    private void TargetSlipNoInputProcess(string inputData, string barType)
    {
      try{
        // 入力値取得
        string outlineSlipno = inputData;

        if (!string.IsNullOrEmpty(outlineSlipno))
        {
          // The beep is skipped while scanned is set; LoadInstanceState sets it around its replay
          // so that restoring the screen does not beep.
          if (!this.scanned)
          {
            DeviceService.Instance.BeepOK();
          }

          ErrInfo.ErrCode errCode;
          if (!CheckBarcodeType(outlineSlipno, barType, out errCode))
          {
            throw new Exception(errCode.ToString());
          }

          // Throws when the slip cannot be found, so the confirm state below is reached only with
          // shipmentSlip filled in.
          getResultSlip();

          // ソフトキーボードを隠す
          if (this.CurrentFocus != null)
          {
            var inputMethodManager = (Android.Views.InputMethods.InputMethodManager)
                                  this.GetSystemService(Android.Content.Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
          }

          this.SlipConfirmActivation();
        }
        isEnabledNextEvent(true);
      }
      catch (Exception ex)
      {
        // On failure the field is cleared and refocused, and the state stays SlipNoInput so the
        // user can try again.
        IndicationDispClear();
        (TargetSlipNoEdit).RequestFocus();
        ExceptionHandling(ex,false);
      }
    }

    /// <summary>
    /// Both lookups use the number currently in the edit field, not the inputData passed to the
    /// caller. They match because every caller writes that field first or passes its text.
    /// </summary>
    private void getResultSlip()
    {
      // 出荷確定伝票
      var slipNo = new SlipNo(TargetSlipNoEdit.Text);
      // 入荷確定伝票情報取得
      var arrivalSlip = ZSAPIAccess.Arrival_CopyFromShipmentResult(helper.LoginStatus, slipNo);
      // The arrival copy is only checked for existence and for at least one detail line; it is not
      // kept.
      if (arrivalSlip == null || arrivalSlip.Details.Count == 0)
      {
        throw new Exception(ErrInfo.ErrCode.ERR_CODE_NO_SLIP_EXISTENCE.ToString());
      }
      // 出荷確定伝票情報取得
      var tmpSlip = ZSAPIAccess.Shipment_ResultSelect(helper.LoginStatus, slipNo);
      if (tmpSlip == null || tmpSlip.Details.Count == 0)
      {
        throw new Exception(ErrInfo.ErrCode.ERR_CODE_NO_SLIP_EXISTENCE.ToString());
      }
      // Assigned only after both checks pass, so a failed lookup leaves any earlier slip in place.
      this.shipmentSlip = tmpSlip;
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
      ActivityStatusUpdate(EL_BACK);
    }
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
      ActivityStatusUpdate(EL_INPUT_COMP);
    }
    /// <summary>
    /// Dispatches every EL_* event name to the handler for the current state. The flag stays set
    /// for the whole call and is cleared in finally, even when a handler throws.
    /// </summary>
    protected override void ActivityStatusUpdate(string element = "")
    {
      try
      {
        isActivityStatusUpdate = true;

        switch (this.activityStatus)
        {
          case ActivityStatus.SlipNoInput:
            TargetSlipNoInputOperation(element);
            break;

          case ActivityStatus.SlipConfirm:
            IndicationConfirmOperation(element);
            break;
        }
      }
      catch (Exception ex)
      {
        ExceptionHandling(ex,false);
      }
      finally{
        isActivityStatusUpdate = false;
      }
    }

    /// <summary>
    /// Returns to the first step: sets the state, focuses the slip-number field with the keyboard
    /// hidden, and shows the input layout.
    /// </summary>
    private void TargetSlipNoInputActivation()
    {
      this.activityStatus = ActivityStatus.SlipNoInput;
      
      // 初期フォーカスをセット　ソフトキーボード非表示
      this.SetFocusAndHydeKeyboard(TargetSlipNoEdit);
      this.EnableControls(this.activityStatus);
    }
    private void SlipConfirmActivation()
    {
      this.activityStatus = ActivityStatus.SlipConfirm;
      this.EnableControls(this.activityStatus);
    }
    private void TargetSlipNoInputOperation(string element)
    {
      try{
        // Completion and skip pass through the event gate first; when isEnabledNextEvent(false)
        // returns false, the event is dropped.
        if (element == EL_INPUT_COMP || element == EL_SKIP)
        {
          if (!isEnabledNextEvent(false))
            return;
        }

        switch (element)
        {
          case EL_TEXT_CHANGE:
    
            // On devices with a built-in scanner, the scan button stays as EnableControls left it,
            // which is Gone.
            if (DeviceHasScanner)
              break;
    
            TargetSlipNoScanButton.Visibility =
                    getVisibility(TargetSlipNoEdit.Text == "", false);
    
            break;
          case EL_INPUT_SCAN:
            // Writing the field first lets getResultSlip and EnableControls read the scanned
            // number from it. The TextChanged event this raises is ignored because
            // isActivityStatusUpdate is set.
            TargetSlipNoEdit.Text = this.scanData;
            TargetSlipNoInputProcess(this.scanData, this.barcordType);
            break;
          case EL_INPUT_COMP:
            TargetSlipNoInputProcess(TargetSlipNoEdit.Text, "");
            break;
          case EL_BACK:
            // Back in the first step leaves the screen.
            this.Finish();
            break;
        }
      }
      catch (Exception ex)
      {
        ExceptionHandling(ex,false);
      }
    }

    /// <summary>
    /// In the confirm step, Back discards the fetched slip and returns to input, and completion
    /// registers the slip.
    /// </summary>
    private void IndicationConfirmOperation(string element)
    {
      if (element == EL_INPUT_COMP)
      {
        if (!isEnabledNextEvent(false))
          return;
      }
      try{
        switch (element)
        {
          case EL_BACK:
            TargetSlipNoEdit.Text = "";
            TargetSlipNoInputActivation();
            break;
          case EL_INPUT_COMP:
            RegistHT();
            break;
        }
      }
      catch(Exception ex)
      {
        // A failed registration is reported, and the screen restarts from slip-number input
        // instead of staying on the confirm step.
        ExceptionHandling(ex, false);
        TargetSlipNoEdit.Text = "";
        TargetSlipNoInputActivation();
      }
    }
    /// <summary>
    /// Stores the scanner data in scanData and barcordType, which TargetSlipNoInputOperation reads
    /// during the EL_INPUT_SCAN dispatch.
    /// </summary>
    protected override void AfterScan(string inputData, string barType = "")
    {
      scanData = inputData;
      barcordType = barType;
      ActivityStatusUpdate(EL_INPUT_SCAN);
    }

    protected override void SaveInstanceState(Bundle savedInstanceState)
    {
      base.SaveInstanceState(savedInstanceState);
      // Only the state is added here, stored as the enum's int value.
      savedInstanceState.PutInt(STATE_ActivityStatus, (Int32)this.activityStatus);
    }
    protected override void LoadInstanceState(Bundle savedInstanceState)
    {
      base.LoadInstanceState(savedInstanceState);
      ActivityStatus status;
      // Falls back to the current state when the key is missing. Only SlipConfirm needs work: the
      // slip number is put back and the whole input process runs again, which fetches the slip
      // once more and re-enters the confirm layout.
      status = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (Int32)this.activityStatus);
      switch (status)
      {
        case ActivityStatus.SlipConfirm:
          scanned = true;
          TargetSlipNoEdit.Text = savedInstanceState.GetString(STATE_TargetSlipNo, "");
          TargetSlipNoInputProcess(TargetSlipNoEdit.Text, "");
          scanned = false;
          break;
      }
    }
    /// <summary>
    /// Turns an exception into a dialog. Errors thrown in this activity carry an ErrInfo.ErrCode
    /// name as their message; ErrInfo.Code maps that text back to a code, and a nonzero code
    /// replaces the message with its registered text. When GetErrorMessage supplies nothing, the
    /// inner exception's message is used in preference to the outer one.
    /// </summary>
    protected override void ExceptionHandling(Exception ex, bool closePage = false)
    {
      string title = "エラー";
      string errMessage = "";
      if (!GetErrorMessage(ex, ref title, ref errMessage))
        errMessage = ((ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage);

      var errInfo = new ErrInfo();
      ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
      if (errCode != 0)
        errMessage = errInfo.Message(errCode);

      // Runs after the dialog. A message saying multiple simultaneous logins are not allowed, or
      // that the user may have been logged out from another device, closes this screen and opens
      // the logout activity whatever closePage is.
      Action ptrAction = () => {
        // 複数端末ログインの場合、ログアウトする。
        if (errMessage.Contains("複数同時にログインすることはできません。") ||
            errMessage.Contains("他の端末からログアウトされた可能性があります。"))
        {
          this.Finish();

          Intent intent = new Intent(this, typeof(Login.LogoutActivity));
          this.StartActivity(intent);
        }
        else
        {
          if (closePage)
            this.Finish();
        }
      };
      //
      // エラーメッセージを表示する。
      //
      ShowErrorMessage(title, errMessage, ptrAction);
    }

    /// <summary>
    /// F1 and F4 act as the footer's back and confirm buttons, but only while the matching icon is
    /// visible. Both keys are consumed even when nothing happens, and other keys go to the base
    /// class.
    /// </summary>
    public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
    {
      switch (keyCode)
      {
        case Keycode.F1://戻るボタン
          if (this.BackImageView.Visibility == Android.Views.ViewStates.Visible)
            this.BackImageView.PerformClick();
          break;
        case Keycode.F4://確定ボタン
          if (this.ConfirmImageView.Visibility == Android.Views.ViewStates.Visible)
            this.ConfirmImageView.PerformClick();
          break;
        default:
          return base.OnKeyDown(keyCode, e);
      }
      return true;
    }
    private void IndicationDispClear()
    {
      this.TargetSlipNoEdit.Text = "";
    }
    /// <summary>
    /// Shows the layout for a state. SlipConfirm reads shipmentSlip, so it must be entered only
    /// after getResultSlip has succeeded.
    /// </summary>
    private void EnableControls(ActivityStatus status)
    {
      switch (status)
      {
        case ActivityStatus.SlipNoInput:
          this.TargetSlipNoEdit.InputType = Android.Text.InputTypes.ClassNumber;
          this.GridLayout2.Visibility = Android.Views.ViewStates.Gone;
          this.GridLayout1.Visibility = Android.Views.ViewStates.Visible;
          this.BackTextView.Text = "メニュー";
          // Invisible rather than Gone, so the confirm item keeps its space in the footer.
          this.ConfirmImageView.Visibility = this.ConfirmTextView.Visibility = Android.Views.ViewStates.Invisible;
          break;

        case ActivityStatus.SlipConfirm:
          // The slip number is parsed again from the field through SlipNo, and its CodeValue is
          // displayed.
          ShipmentSlipNoDispLabel.Text = new SlipNo(TargetSlipNoEdit.Text).CodeValue;
          SlipDateDisplayTextView.Text = shipmentSlip.SlipDate.ToString("yyyy/MM/dd");
          WarehouseDisplayTextView.Text = shipmentSlip.Warehouse.ToString();
          OutlineDisplayTextView.Text = shipmentSlip.Outline;
          this.BackTextView.Text = "戻る";
          ConfirmImageView.Visibility = ConfirmTextView.Visibility = Android.Views.ViewStates.Visible;
          GridLayout2.Background = GetDrawable(Resource.Color.primary_background_color);
          ShipmentSlipNoDispLabel.Background = GetDrawable(Resource.Drawable.bg_input_status_result_state);
          GridLayout1.Visibility = Android.Views.ViewStates.Gone;
          GridLayout2.Visibility = Android.Views.ViewStates.Visible;
          break;
      }

      // On scanner-equipped devices the scan button is always removed; otherwise its visibility
      // follows whether the state is SlipNoInput, through getVisibility.
      if (DeviceHasScanner)
      {
        this.TargetSlipNoScanButton.Visibility =  Android.Views.ViewStates.Gone;
        return;
      }

      TargetSlipNoScanButton.Visibility =
                  this.getVisibility(status == ActivityStatus.SlipNoInput, false);
    }

    /// <summary>
    /// Reports the scanner target item for the current state to the base class: 15 during
    /// slip-number input and 0 in any other state.
    /// </summary>
    protected override int getScannerTargetItem(){
      int targetItem = 0;

      switch (activityStatus)
      {
        case ActivityStatus.SlipNoInput:
          targetItem = 15;
          break;
      }
      return targetItem;
    }
    /// <summary>
    /// Stamps the fetched shipment slip with the server's current date (time dropped), the mobile
    /// input method and a clone of the logged-in account, then posts the arrival. It beeps, returns
    /// to slip-number input and reopens the event gate. Errors propagate to
    /// IndicationConfirmOperation, which reports them.
    /// </summary>
    protected override void RegistHT()
    {
      // 受許登録伝票オブジェクトを作成
      shipmentSlip.SlipDate = ZSAPIAccess.Helper_GetSystemDateTime(helper.LoginStatus).Date;
      shipmentSlip.InputMethod = ResultInputMethod.Mobile;
      shipmentSlip.Account = this.helper.LoginStatus.Account.Clone() as Account;

      // 入荷確定登録
      ZSAPIAccess.Arrival_ResultAddFromShipment(helper.LoginStatus, shipmentSlip);
      DeviceService.Instance.BeepRegist();
      
      TargetSlipNoEdit.Text = "";
      TargetSlipNoInputActivation();         // 初期化
      isEnabledNextEvent(true);
    }
  }
}
