/*
 * Provides the shared base for the app's Android screens. Static counters track how many screens
 * are started and alive; they are used to resume, suspend and finish the built-in scanner, to poll
 * for idle auto-logout, and to run an app version check when the app comes to the foreground.
 * Scans from the hardware scanner (SendScanResult) and from the camera scanner screen
 * (GetScanData) both go through the Code 39 and UPC-A adjustments into AfterScan, whose base
 * version stores the data and calls ActivityStatusUpdate. Subclasses fill in the SetControls,
 * ActivityInit, AfterScan and ActivityStatusUpdate hooks. The input helpers for article, supplier,
 * customer, lot, location and quantity validate data, look it up through CommonFunc and
 * ZSAPIAccess, and write results into resultDetail or the DataStore "Q_List" slot. They signal
 * failure by throwing exceptions whose message is an ErrCode name, which ExceptionHandling turns
 * into dialog text.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MauiPartnerInputMode = MelleLix.ZaikoSuite.Maui.Common.PartnerInputMode;
using UIHelper = MelleLix.ZaikoSuite.Maui.Common.UIHelper;
using MelleLix.ZaikoSuite.DataModel.Master;
using AndroidX.AppCompat.App;
using MelleLix.ZaikoSuite.Framework;
using Com.Ralraria.Bhtsdk.Barcode;
using static MelleLix.ZaikoSuite.Xamarin.Common.CommonInfo;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using System.Reflection;
using System.Linq;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Management;
using static MelleLix.ZaikoSuite.Xamarin.Common.ErrInfo;
using MelleLix.ZaikoSuite.Framework.Definition;
using AndroidX.Core.App;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using Android.App;
using System.Threading;
using Android;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.LabelPublication;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using AndroidX.Core.Content;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls
{
    /// <summary>
    /// AdjustPan makes the window pan rather than resize when the soft keyboard opens, so the
    /// focused field stays in view.
    /// </summary>
    [Android.App.Activity(Label = "AbstractActivity", Theme = "@style/MainTheme", WindowSoftInputMode = SoftInput.AdjustPan)]
    public abstract class AbstractActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        /// <summary>
        /// A new one is created in each OnCreate. Most helpers below read SystemSettings and
        /// LoginStatus from it, and some check SystemSettings for null before they use it.
        /// </summary>
        protected UIHelper helper;
        /// <summary>
        /// The detail being built by the screen. The article, lot and quantity helpers write into
        /// it, but this class never assigns the object itself, so a subclass has to create it
        /// before calling them.
        /// </summary>
        protected SlipDetail resultDetail;
        /// <summary>
        /// This class only reads this field, in TransitionKeyCodeInput and DisplayInputMode.
        /// Subclasses are the ones that set it.
        /// </summary>
        protected InputMode articleInputMode;
        /// <summary>
        /// Cache behind the ModelName property, filled from DeviceService on the first read.
        /// </summary>
        protected string _ModelName;
        /// <summary>
        /// StockStatus_ShowList lists the Name of each entry in list order. The row index the user
        /// taps is passed unchanged to StockStatusPicker_Completed, so that index refers to a
        /// position in this list.
        /// </summary>
        protected List<StockStatus> stockStatusList = new List<StockStatus>();
        protected List<string> stockStatusCodeList = new List<string>();
        protected List<string> stockStatusNameList = new List<string>();
        /// <summary>
        /// Last scanned text, stored by the base AfterScan just before
        /// ActivityStatusUpdate(EL_INPUT_SCAN) runs.
        /// </summary>
        protected string scanData = "";
        /// <summary>
        /// Barcode type of the last scan, as the source reported it. The built-in scanner path
        /// compares one-letter names such as "M" and "A", while the camera path compares names such
        /// as "Code 39" and "UPC-A".
        /// </summary>
        protected string barcordType = "";
        /// <summary>
        /// Holds the ITF, JANbowl, complete JAN or warehouse-label code that found the article, or
        /// is empty when the article was found another way. GetArticleCode prefers this value over
        /// the article code, SetArticleSelectFix matches it to restore the packaged quantity, and
        /// it is saved across activity recreation.
        /// </summary>
        protected string ArticleInputITFJANbowlData = "";

        /// <summary>
        /// Created during construction, so it is bound to the looper of the thread that builds the
        /// activity. SendScanResult posts its scan work through it.
        /// </summary>
        Handler handler = new Handler();

        #region Activity共通処理

        protected AbstractActivity() { }

        /// <summary>
        /// Static across all screens. OnStart increments it and OnStop decrements it, so it counts
        /// screens that are started but not yet stopped. It drives ApplicationIsActive and the
        /// scanner resume and suspend calls.
        /// </summary>
        protected static int RunningActivityCount = 0;
        /// <summary>
        /// Static count of screens that are created but not yet destroyed. OnCreate increments it,
        /// and when OnDestroy brings it to zero or below, the built-in scanner is finished.
        /// </summary>
        protected static int ExistingActivityCount = 0;
        /// <summary>
        /// Once set, updateAutoLogoutTimer stops recording user activity, CheckAutoLogoutTimer
        /// returns at once, and any non-login screen that restarts finishes itself. In this class,
        /// only a restarting LoginActivity clears it.
        /// </summary>
        protected static bool IsLoggedOut = false;
        /// <summary>
        /// Time of the last user operation, shared by all screens. DateTime.MaxValue is a marker
        /// meaning auto-logout has already fired (see IsAutoLogOut).
        /// </summary>
        protected static DateTime LastOperatedTime = AzureEnv.Now;

        /// <summary>
        /// True while at least one screen is between OnStart and OnStop.
        /// </summary>
        public static bool ApplicationIsActive
        {
            get { return RunningActivityCount > 0; }
        }

        #region バージョンチェック関連
        /// <summary>
        /// Set while a version check is running, so a later foregrounding does not start a second
        /// one. It is cleared through the postProcess callback and is kept in the saved instance
        /// state.
        /// </summary>
        private bool versionCheckFlg = false;
        private const string STATE_VersionCheckFlg = "STATE_VersionCheckFlg";
        #endregion バージョンチェック関連

        #region 読取ITFデータ関連
        /// <summary>
        /// Guards the one-time setup in OnCreate. It is set only after setup finishes without an
        /// exception, so a failed setup leaves it false.
        /// </summary>
        protected bool isLoad = false;
        /// <summary>
        /// True only while AfterScan runs from a scan. Code called from AfterScan can read it to
        /// tell scanned input apart from typed input.
        /// </summary>
        protected bool scanned = false;
        /// <summary>
        /// BarcordFlg value of the last article input, set by ArticleInputAsync.
        /// SetArticleSelectFix uses it to choose between ITF and JANbowl matching, getGs1LotData
        /// uses it to allow GS1 lot parsing, and TransitionKeyCodeInput uses it to skip QR/GS1
        /// input.
        /// </summary>
        protected int ArticleBarType = 0;
        /// <summary>
        /// Number of articles the last lookup returned. A value above one makes
        /// TransitionKeyCodeInput open the selection screen.
        /// </summary>
        protected int ArticleSearchCount = 0;
        /// <summary>
        /// Barcode type of the last lot 1 input. Lot1Input replaces it with BarcordFlg.Lot when the
        /// input carried GS1 lot data.
        /// </summary>
        protected int Lot1BarType = 0;

        /// <summary>
        /// Bundle keys for the fields written by the base SaveInstanceState.
        /// </summary>
        private const string STATE_ArticleBarType = "STATE_ArticleBarType";
        private const string STATE_ArticleSearchCount = "STATE_ArticleSearchCount";
        private const string STATE_ArticleInputITFData = "STATE_ArticleInputITFData";
        #endregion 読取ITFデータ関連

        /// <summary>
        /// Bundle keys offered to subclasses for their own saved state. The base SaveInstanceState
        /// writes none of them.
        /// </summary>
        protected const string STATE_ActivityStatus = "STATE_ActivityStatus";
        protected const string STATE_ArticleKeycode = "STATE_ArticleKeycode";
        protected const string STATE_LocationDispLabel = "STATE_Location";
        protected const string STATE_Lot1DispLabel = "STATE_Lot1";
        protected const string STATE_Lot1EndDispLabel = "STATE_Lot1End";
        protected const string STATE_Lot2DispLabel = "STATE_Lot2";
        protected const string STATE_Lot2EndDispLabel = "STATE_Lot2End";
        protected const string STATE_StockStatusDispLabel = "STATE_StockStatusName";
        protected const string STATE_StockStatusCode = "STATE_StockStatusCode";
        protected const string STATE_StockStatusCodeList = "STATE_StockStatusCodeList";
        protected const string STATE_StockStatusNameList = "STATE_StockStatusNameList";
        protected const string STATE_LabelPackageQuantity = "STATE_LabelPackageQuantity";
        protected const string STATE_LabelPackageQuantityLotInput = "STATE_LabelPackageQuantityLotInput";
        protected const string STATE_StockQuantityString = "STATE_StockQuantityString";
        protected const string STATE_Quantity = "STATE_Quantity";
        protected const string STATE_TotalQuantity = "STATE_TotalQuantity";
        protected const string STATE_LocationCodeDefault = "STATE_LocationCodeDefault";
        protected const string STATE_Token = "STATE_Token";
        protected const string STATE_Count = "STATE_Count";
        protected const string STATE_SupplierCode = "STATE_SupplierCode";
        protected const string STATE_CustomerCode = "STATE_CustomerCode";
        protected const string STATE_TargetInputMode = "STATE_TargetInputMode";
        protected const string STATE_TargetSlipNo = "STATE_TargetSlipNo";
        protected const string STATE_TargetIndicationDetailNo = "STATE_TargetIndicationDetailNo";
        protected const string STATE_StartTime = "STATE_StartTime";
        protected const string STATE_IsInspectionWorking = "STATE_IsInspectionWorking";
        protected const string STATE_TargetIndicationDetail = "STATE_TargetIndicationDetail";
        protected const string STATE_WorkingStatus = "STATE_WorkingStatus";
        protected const string STATE_InputQuantity = "STATE_InputQuantity";
        protected const string STATE_InputTotalQuantity = "STATE_InputTotalQuantity";
        protected const string STATE_DetailIndex = "STATE_DetailIndex";
        protected const string STATE_DetailIndex_bak = "STATE_DetailIndex_bak";
        protected const string STATE_TargetReservationDetail = "STATE_TargetReservationDetail";
        protected const string STATE_TargetReservationDetail_bak = "STATE_TargetReservationDetail_bak";
        protected const string STATE_IsInspectionCompleted = "STATE_IsInspectionCompleted";
        protected const string STATE_DestLocationCodeDefault = "STATE_DestLocationCodeDefault";
        protected const string STATE_DestLocationDispLabel = "STATE_DestLocation";
        protected const string STATE_AllStockStatusCodeList = "STATE_AllStockStatusCodeList";
        protected const string STATE_AllStockStatusNameList = "STATE_AllStockStatusNameList";
        protected const string STATE_ArticleDispLabel = "STATE_ArticleDispLabel";
        protected const string STATE_ArticleNameDispLabel = "STATE_ArticleNameDispLabel";
        protected const string STATE_SelectedCategoryIndex = "STATE_SelectedCategoryIndex";
        protected const string STATE_ChangedPrinterName = "STATE_ChangedPrinterName";
        protected const string STATE_ChangedPrinterMacAddress = "STATE_ChangedPrinterMacAddress";
        protected const string STATE_ConfirmButtonVisible = "STATE_ConfirmButtonVisible";
        protected const string STATE_PrintPackagedQuantity = "STATE_PrintPackagedQuantity";
        protected const string STATE_ServerAddrss = "STATE_ServerAddrss";
        protected const string STATE_InitialSettingPartnerCode = "STATE_InitialSettingPartnerCode";
        protected const string STATE_InitialSettingInputPartnerCode = "STATE_InitialSettingInputPartnerCode";

        /// <summary>
        /// Intent extra names for passing values between screens. In this class only Intent_Mode is
        /// written, by TransitionPartnerInput.
        /// </summary>
        protected const string Intent_SlipType = "Intent_SlipType";
        protected const string Intent_Keycode = "Intent_Keycode";
        protected const string Intent_PackagedQuantity = "Intent_PackagedQuantity";
        protected const string Intent_TotalQuantity = "Intent_TotalQuantity";
        protected const string Intent_SupplierCode = "Intent_SupplierCode";
        protected const string Intent_CustomerCode = "Intent_CustomerCode";
        protected const string Intent_SlipNo = "Intent_SlipNo";
        protected const string Intent_OnlyDetailInput = "Intent_OnlyDetailInput";
        protected const string Intent_Mode = "Intent_Mode";
        protected const string Intent_PartnerCode = "Intent_PartnerCode";

        #region 連打対策関連
        /// <summary>
        /// Base debounce window for isEnabledNextEvent, in milliseconds. It is static, so one
        /// window applies across all screens.
        /// </summary>
        private static long EVENT_DELAY_ms = 500;
        /// <summary>
        /// Tick stamp of the previous isEnabledNextEvent call on any screen, whether that call was
        /// accepted or rejected.
        /// </summary>
        private static long mOldEventTime = 0;
        /// <summary>
        /// Start time of the most recent main-thread API call already taken into account, so the
        /// wait extension for that call is applied only once.
        /// </summary>
        private static DateTime lastApiStartTime = DateTime.MinValue;
        #endregion 連打対策関連

        /// <summary>
        /// Per-model settings, matched to ModelName in OnCreate. It stays null when nothing
        /// matches, and then the keyboard, scanner and footer-colour overrides that depend on it
        /// are skipped.
        /// </summary>
        private AndroidDeviceSetting androidDeviceSetting = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Counted before any setup runs, so the decrement in OnDestroy stays balanced even if
            // setup throws.
            ExistingActivityCount++;

            helper = new UIHelper();

            // 周辺装置を準備しておく
            DeviceService.Instance.BeepReady();

            // A new instance always starts with isLoad false, so this block runs once per created
            // activity. The saved state is loaded after it, at the end of OnCreate, so restored
            // values overwrite whatever ActivityInit set.
            if (isLoad == false)
            {
                try
                {
                    // Keeps the soft keyboard hidden when a field takes focus. The note above
                    // SetFocusAndHydeKeyboard explains how this interacts with text-changed
                    // events.
                    this.Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);

                    if (helper.SystemSettings != null
                        && helper.SystemSettings.AndroidDeviceSettingList.Count > 0)
                    {
                        // string.Compare with ignoreCase true makes the model match
                        // case-insensitive, and FirstOrDefault takes the first entry when several
                        // share the model name.
                        androidDeviceSetting = helper.SystemSettings.AndroidDeviceSettingList.FirstOrDefault(d => string.Compare(d.ModelName, ModelName, true) == 0);
                    }
                    // Devices with this model prefix, or configured with QuantitySoftwareKeyOff,
                    // count as having a hardware keyboard. QuantitySetFocus and
                    // StockStatus_Selected then behave differently.
                    if (ModelName.StartsWith("BHT-1700")
                        || (androidDeviceSetting != null && androidDeviceSetting.QuantitySoftwareKeyOff))
                    {
                        DeviceHasHardwareKeyboard = true;
                    }
                    // Set for the built-in scanner models or when ScanButtonOff is configured.
                    // This class only sets the flag and never reads it.
                    if (DeviceIsBHT
                        || (androidDeviceSetting != null && androidDeviceSetting.ScanButtonOff))
                    {
                        DeviceHasScanner = true;
                    }

                    // The order matters. Controls are built first, then ActivityInit runs, and
                    // only after both does SetAutoLogoutTimer hook the view tree, so it reaches
                    // the views that exist and are visible at that point.
                    SetControls();

                    ActivityInit();

                    SetAutoLogoutTimer();

                    isLoad = true;
                }
                catch (Exception e)
                {
                    // With closePage true, a setup failure shows the error and finishes the screen
                    // when OK is pressed.
                    ExceptionHandling(e, true);
                }
            }

            // Counts creating the screen as user activity, so every new screen starts a fresh idle
            // period.
            updateAutoLogoutTimer(this, null);

            // Runs outside the isLoad block, so the overlay exists even when setup failed. A
            // second call does nothing once the spinner exists.
            InitProgressIndicator();

            if (savedInstanceState != null)
            {
                LoadInstanceState(savedInstanceState);
            }
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // Lets a screen that comes back into view after a logout close itself.
            checkLoggedOutOnRestart();
        }

        protected override void OnStart()
        {
            try
            {
                base.OnStart();

                // Only the first screen to start, which means the app coming to the foreground,
                // resumes the scanner, starts a version check and reschedules the timer. Moving
                // between screens inside the app starts the next screen before the previous one
                // stops, so the count goes 1 → 2 → 1 and never returns to 1 from 0.
                if (++RunningActivityCount == 1) // a.k.a. applicationIsActive = true
                {
                    if (DeviceIsBHT1700or1800)
                    {
                        Bht17001800Scanner.Instance.Resume();
                    }

                    // Skipped on the login and logout screens and while a check is already
                    // running. The check runs on a worker thread because AppVersionCheck calls the
                    // server.
                    if (!(this is LoginActivity) && !(this is LogoutActivity) && !versionCheckFlg)
                    {
                        Task.Run(() =>
                        {
                            versionCheckFlg = true;
                            AppVersionCheck(() =>
                            {
                                // Runs only through postProcess. When the version result is 2,
                                // AppVersionCheck logs out instead of calling postProcess.
                                versionCheckFlg = false;
                            });
                        });
                    }

                    // The first check comes after 5000 / 25 = 200 ms, then every 5000 ms, so idle
                    // time built up while the app was in the background is checked almost at once.
                    // The timer is null on the login and logout screens, hence the
                    // null-conditional call.
                    AutoLogoutTimer?.Change(AUTO_LOGOUT_POLLING_INTERVAL / 25, AUTO_LOGOUT_POLLING_INTERVAL);
                }
            }
            catch (Exception e)
            {
                ExceptionHandling(e);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Only the built-in scanner models deliver scans here. Every screen that resumes takes
            // over ScannedDataHandler, so scans go to the screen in front.
            if (DeviceIsBHT)
            {
                try
                {
                    if (DeviceIsBHT1700or1800)
                    {
                        Bht17001800Scanner.Instance.ScannedDataHandler = SendScanResult;
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandling(e);
                }
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnStop()
        {
            base.OnStop();

            try
            {
                // Decremented on every stop, pairing with the increment in OnStart.
                RunningActivityCount--;
                // The <= test also treats a count below zero as the app being inactive.
                if (RunningActivityCount <= 0) // a.k.a. applicationIsActive = false
                {
                    if (DeviceIsBHT1700or1800)
                    {
                        Bht17001800Scanner.Instance.Suspend();
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandling(e);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            try
            {
                // The last living screen finishes the scanner. This instance's timer is stopped in
                // every case: a due time of -1 is Timeout.Infinite, which disables further
                // callbacks.
                if (--ExistingActivityCount <= 0)
                {
                    if (DeviceIsBHT1700or1800)
                    {
                        Bht17001800Scanner.Instance.Finish();
                    }
                }
                AutoLogoutTimer?.Change(-1, 0);
            }
            catch (Exception e)
            {
                ExceptionHandling(e);
            }
        }

        protected override void OnSaveInstanceState(Bundle savedInstanceState)
        {
            // Forwards to the virtual SaveInstanceState, so subclasses extend saving by overriding
            // that method and calling base.
            SaveInstanceState(savedInstanceState);
        }

        protected virtual void SaveInstanceState(Bundle savedInstanceState)
        {
            // Only the version-check flag and the ITF article fields are saved here. Subclasses
            // store their own fields under the protected STATE_ keys.
            savedInstanceState.PutBoolean(STATE_VersionCheckFlg, versionCheckFlg);
            savedInstanceState.PutInt(STATE_ArticleBarType, ArticleBarType);
            savedInstanceState.PutInt(STATE_ArticleSearchCount, ArticleSearchCount);
            savedInstanceState.PutString(STATE_ArticleInputITFData, ArticleInputITFJANbowlData);
        }

        protected virtual void LoadInstanceState(Bundle savedInstanceState)
        {
            // Each Get falls back to the field's current value when the key is missing from the
            // bundle.
            versionCheckFlg = savedInstanceState.GetBoolean(STATE_VersionCheckFlg, versionCheckFlg);
            ArticleBarType = savedInstanceState.GetInt(STATE_ArticleBarType, ArticleBarType);
            ArticleSearchCount = savedInstanceState.GetInt(STATE_ArticleSearchCount, ArticleSearchCount);
            ArticleInputITFJANbowlData = savedInstanceState.GetString(STATE_ArticleInputITFData, ArticleInputITFJANbowlData);
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // Every key press counts as activity, including the Back key that is swallowed below.
            updateAutoLogoutTimer(e, null);

            //デバイスの戻るボタンを無効化
            if (keyCode == Keycode.Back)
            {
                // Returning true consumes the hardware Back key, so it never closes a screen.
                // Screens leave only through their own controls calling Finish.
                return true;
            }

            return base.OnKeyDown(keyCode, e);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            //ボタンやEditText以外をタップした場合, キーボード消す
            if (CurrentFocus != null)
            {
                // Touches reach the activity only when no child view handled them, so tapping
                // empty space hides the keyboard.
                InputMethodManager IMM = (InputMethodManager)GetSystemService(Context.InputMethodService);
                IMM.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
            }

            return base.OnTouchEvent(e);
        }

        //【TextWatcherの代わり】文字を入力したら即時イベント発火させる
        //SoftInputModeに「StateAlwaysHidden」設定する必要あり(targetに「.」最後に文字列入力後、.をタップしたらText_Changedが発火する
        //Resources → Enter value →list
        //<item>stateVisible|adjustResize</item>  ハードウェアにキーボードがある場合
        //<item>adjustPan</item>                  ハードウェアにキーボードが無い場合
        //<item>stateAlwaysHidden</item>            Android.Views.SoftInput.StateAlwaysHiddenを指定する
        //ハードウェアのソフトウェアキーボードが非表示にならない場合にはstateAlwaysHiddenを追記して下さい。
        //(入力コンポーネントにフォーカスがあるとき、ソフトキーボードを常に非表示状態にする。)
        protected void SetFocusAndHydeKeyboard(EditText edit)
        {
            // The field is enabled and made visible first, because a disabled or hidden view
            // cannot take focus.
            edit.Enabled = true;
            edit.Visibility = ViewStates.Visible;
            edit.RequestFocus();
            var IMM = (InputMethodManager)GetSystemService(Context.InputMethodService);
            IMM.HideSoftInputFromWindow(edit.WindowToken, 0);
        }

        protected void HideKeyboard(EditText edit)
        {
            var IMM = (InputMethodManager)GetSystemService(Context.InputMethodService);
            IMM.HideSoftInputFromWindow(edit.WindowToken, 0);
        }

        protected ViewStates getVisibility(bool isVisible, bool invisibleFlg = false)
        {
            // invisibleFlg chooses Invisible, which keeps the layout space, over Gone, which
            // removes it. For example, getVisibility(false, true) gives Invisible and
            // getVisibility(false) gives Gone.
            return isVisible ? ViewStates.Visible : (invisibleFlg ? ViewStates.Invisible : ViewStates.Gone);
        }

        /// <summary>
        /// Set as the built-in scanner's data handler in OnResume. It may be called outside the UI
        /// thread, which is why the screen work is posted through handler.
        /// </summary>
        public void SendScanResult(string scannedData, string barcodeType)
        {
            // Check-digit handling for type "M" applies only when Code39EnableCheckDigit is on. A
            // wrong check digit gives a long error beep, and the scan never reaches AfterScan.
            if (barcodeType == "M" && helper.SystemSettings != null && helper.SystemSettings.Code39EnableCheckDigit)
            {
                if (!CommonFunc.ValidateCode39CheckDigit(scannedData))
                {
                    DeviceService.Instance.BeepNGLong();
                    return;
                }
                if (helper.SystemSettings.Code39SuppressCheckDigit)
                {
                    // Drops the last character, the check digit: a 6-character scan leaves 5
                    // characters.
                    scannedData = scannedData.Substring(0, scannedData.Length - 1);
                }
            }

            // Task.Run followed by handler.Post returns control to the scanner callback at once.
            // AfterScan then runs later on the handler's thread.
            Task.Run(() =>
            {
                handler.Post(() =>
                {
                    scanned = true;
                    // With UPCAAddLeadingZero on, a 12-digit UPC-A code gets a leading "0", which
                    // makes it 13 digits long in EAN-13 form.
                    if (barcodeType == "A" && scannedData.Length == 12
                        && helper.SystemSettings != null && helper.SystemSettings.UPCAAddLeadingZero)
                    {
                        scannedData = "0" + scannedData;
                    }
                    AfterScan(scannedData, barcodeType);
                    // The scanned flag brackets only this AfterScan call.
                    scanned = false;
                });
            });
            //スキャン直後はActivityのタッチイベントに拾われないようなのでここで更新
            updateAutoLogoutTimer(this, null);
        }

        /// <summary>
        /// These three SetContentView overrides only forward to the base class.
        /// </summary>
        public override void SetContentView(int layoutResID)
        {
            base.SetContentView(layoutResID);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            base.SetContentView(view, @params);
        }

        public override void SetContentView(View view)
        {
            base.SetContentView(view);
        }

        /// <summary>
        /// Hooks called once from OnCreate, in this order: SetControls, then ActivityInit.
        /// </summary>
        protected virtual void SetControls() { }
        protected virtual void ActivityInit() { }

        /// <summary>
        /// Base reaction to any scan: store it, then let ActivityStatusUpdate handle it as
        /// EL_INPUT_SCAN. An override that does not call base skips both steps.
        /// </summary>
        protected virtual void AfterScan(string inputData, string barType = "")
        {
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// Empty hook that this class never calls.
        /// </summary>
        protected virtual void RegistHT() { }

        /// <summary>
        /// Shows a blocking error dialog built from the exception. On OK, the two session-conflict
        /// messages lead to LogoutActivity; otherwise closePage decides whether the screen
        /// finishes.
        /// </summary>
        protected virtual void ExceptionHandling(Exception ex, bool closePage = false)
        {
            string errTitle = "エラー";
            string errMessage = "";

            // For errors other than connection errors, the text becomes the inner exception's
            // message if there is one, otherwise the exception's own message. Anything
            // GetErrorMessage appended, such as the scanner error code, follows it.
            if (!GetErrorMessage(ex, ref errTitle, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            // 共通の入力処理はエラーコード名を投げるので、そのコードの文言にする
            ErrCode code = ErrInfo.Code(errMessage);
            // ErrCode.None means the text is not a code name, so it is shown exactly as built
            // above.
            if (code != ErrCode.None)
            {
                errMessage = new ErrInfo().Message(code);
            }

            ShowErrorMessage(errTitle, errMessage, () =>
            {
                // Matched by message text. These two fragments cover the multiple-login message
                // and the logged-out-from-another-device message, which end the session through
                // LogoutActivity instead of just closing the screen.
                if (errMessage.Contains("複数同時にログインすることはできません。")
                       || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    this.Finish();
                    Intent intent = new Intent(this, typeof(LogoutActivity));
                    StartActivity(intent);
                }
                else if (closePage)
                {
                    this.Finish();
                }
            });
        }

        /// <summary>
        /// Returns true only for connection problems, in which case it replaces both title and
        /// message. For scanner BarcodeException_ it appends the device error code and returns
        /// false, so the caller puts the exception text in front of it.
        /// </summary>
        protected bool GetErrorMessage(Exception ex, ref string errTitle, ref string errMessage)
        {
            bool connectionError = false;
            // && binds tighter than ||. This matches an HttpRequestException wrapping an
            // InvalidOperationException, or any exception whose inner exception is an
            // HttpRequestException.
            if (ex is System.Net.Http.HttpRequestException
                    && ex.InnerException is InvalidOperationException
                    || ex.InnerException is System.Net.Http.HttpRequestException)
            {
                errTitle = "通信エラー";
                errMessage = "インターネット接続に問題がないか確認してください。";
                connectionError = true;
            }
            else if (ex is OperationCanceledException || ex.InnerException is OperationCanceledException)
            {
                // Cancellation, which is how HttpClient reports a timeout, is shown as a
                // communication timeout with advice to contact the administrator if it repeats.
                errTitle = "通信タイムアウト";
                errMessage = "インターネット接続に問題がないか確認してください。\r\n接続に問題ない状況で、繰り返しタイムアウトが発生する場合は、システム管理者へ問合せてください。";
                connectionError = true;
            }
            else if (ex is BarcodeException_)
            {
                errMessage += " (BHT Error Code: " + (ex as BarcodeException_).ErrorCode + ")";
            }
            return connectionError;
        }

        /// <summary>
        /// Stored by GetScanData under the DataStore key "Q_ScannerTargetItem" before the scanner
        /// screen starts. The base returns 0.
        /// </summary>
        protected virtual int getScannerTargetItem()
        {
            return 0;
        }

        /// <summary>
        /// Camera-scan counterpart of SendScanResult. It applies the same check-digit and UPC-A
        /// rules, but compares the camera screen's type names "Code 39" and "UPC-A" instead of
        /// one-letter names.
        /// </summary>
        protected void GetScanData()
        {
            MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_ScannerTargetItem"] = getScannerTargetItem();
            // The callback runs from OnActivityResult once the scanner screen returns Ok. If
            // camera permission is missing, StartScanBarcode requests it, and
            // OnRequestPermissionsResult calls GetScanData again when it is granted.
            StartScanBarcode((data, bctype) => {
                if (bctype == "Code 39" && helper.SystemSettings != null && helper.SystemSettings.Code39EnableCheckDigit)
                {
                    if (!CommonFunc.ValidateCode39CheckDigit(data))
                    {
                        DeviceService.Instance.BeepNGLong();
                        return;
                    }
                    if (helper.SystemSettings.Code39SuppressCheckDigit)
                    {
                        data = data.Substring(0, data.Length - 1);
                    }
                }
                // A new Handler bound to the calling thread, which is the UI thread when this runs
                // from OnActivityResult.
                var handler = new Handler();
                Task.Run(async () =>
                {
                    // AfterScan runs at least 100 ms after the scanner result arrives, once
                    // OnActivityResult has finished.
                    await Task.Delay(100);
                    handler.Post(() =>
                    {
                        scanned = true;
                        if (bctype == "UPC-A" && data.Length == 12 && helper.SystemSettings != null && helper.SystemSettings.UPCAAddLeadingZero)
                        {
                            data = "0" + data;
                        }
                        AfterScan(data, bctype);
                        scanned = false;
                    });
                });
            });
        }

        /// <summary>
        /// The base returns 0, and this class never calls it.
        /// </summary>
        protected virtual int GetCurrentStatus()
        {
            return 0;
        }

        /// <summary>
        /// Looks the method up by name through reflection, searching non-public instance members of
        /// the concrete type.
        /// </summary>
        protected virtual bool IsScannableActivity()
        {
            MethodInfo mi = this.GetType().GetMethod("ScanButton_Clicked",
                BindingFlags.NonPublic | BindingFlags.Instance);
            return mi != null;
        }

        /// <summary>
        /// Stores the callback just before the scanner screen starts, so only the latest request's
        /// callback receives the result.
        /// </summary>
        protected void StartScanBarcode(ScanResultDelegateAndroid onScanResult)
        {

            var result = AndroidX.Core.Content.ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera);
            if (result != Android.Content.PM.Permission.Granted)
            {
                // On this path the callback is not stored. Once permission is granted,
                // OnRequestPermissionsResult restarts scanning through GetScanData.
                AndroidX.Core.App.ActivityCompat.RequestPermissions(this, new string[] { Android.Manifest.Permission.Camera },
                        CAMERA_PERMISSION_REQUEST);
                return;
            }

            OnScanResultHandler = onScanResult;
            StartActivityForResult(typeof(BarcodeScannerActivity), (int)RequestCode.BarcodeScan);
        }

        /// <summary>
        /// Signature shared by scan callbacks: the decoded text and the barcode type name.
        /// </summary>
        protected delegate void ScanResultDelegateAndroid(string scannedData, string barcodeType);
        /// <summary>
        /// Kept until OnActivityResult handles BarcodeScan, and replaced by each StartScanBarcode
        /// call.
        /// </summary>
        private ScanResultDelegateAndroid OnScanResultHandler;

        /// <summary>
        /// Text that is null or does not parse gives 0 instead of an error. For example, "abc"
        /// gives 0, while "1.5" gives 1.5 under a culture that uses "." for decimals.
        /// </summary>
        protected decimal DecimalParse(string s)
        {
            if (!decimal.TryParse(s, out decimal d))
            {
                d = 0;
            }
            return d;
        }

        /// <summary>
        /// Throws if the value has more fractional digits than the settings allow. With decimals
        /// disabled, 2.5 fails and 2.0 passes. With DecimalDigits 2, 1.234 × 100 = 123.4 is not a
        /// whole number, so it throws with 2 + 1 = 3 in the message, while 1.23 × 100 = 123 passes.
        /// </summary>
        protected void DecimalCheck(decimal value)
        {
            if (!helper.SystemSettings.DecimalEnabled && value != decimal.Truncate(value))
            {
                throw new Exception("数量が小数を含んでいます。整数値を指定してください。");
            }
            if (helper.SystemSettings.DecimalEnabled)
            {
                int decimalDigits = helper.SystemSettings.DecimalDigits;
                decimal baseValue = (decimal)Math.Pow(10, decimalDigits);
                if (value * baseValue != decimal.Truncate(value * baseValue))
                {
                    throw new Exception("数量に小数" + (decimalDigits + 1) + "桁以上を指定することはできません。");
                }
            }
        }

        /// <summary>
        /// General input runs the check with GS1 enforcement on. The lot variant below turns it
        /// off.
        /// </summary>
        protected bool CheckBarcodeType(string query, string barType, out ErrCode errCode)
        {
            return CheckBarcodeTypeWithGS1(query, barType, true, out errCode);
        }

        protected bool CheckBarcodeTypeForLot(string query, string barType, out ErrCode errCode)
        {
            return CheckBarcodeTypeWithGS1(query, barType, false, out errCode);
        }

        /// <summary>
        /// When no type name is given, the barcode type is judged from the content. Otherwise it
        /// comes from the scanner's type name, which may also shorten query. The possibly shortened
        /// query is then checked, and CheckGS1orQrCode's code is converted to an ErrCode by its
        /// name.
        /// </summary>
        private bool CheckBarcodeTypeWithGS1(string query, string barType, bool checkGS1, out ErrCode errCode)
        {
            int BarcordType;
            if (barType == "")
            {
                BarcordType = CommonFunc.GetBarcordType(query);
            }
            else
            {
                BarcordType = GetBarcordTypeAndroid(barType, ref query);
            }
            bool result = CommonFunc.CheckGS1orQrCode(query, BarcordType, checkGS1, out var code);
            errCode = ErrInfo.Code(code.ToString());
            return result;
        }

        /// <summary>
        /// Maps a scanner type name to a BarcordFlg value; unknown names give BarcordFlg.None. For
        /// Code 128, query may be rewritten, which is why it is passed by ref.
        /// </summary>
        public int GetBarcordTypeAndroid(string barType, ref string query)
        {
            int BarcordType = (int)BarcordFlg.None;  //0x00

            switch (barType)
            {
                case BarType.Jan8:
                    BarcordType = (int)BarcordFlg.JAN8;  //0x20
                    break;
                case BarType.UpcA:
                    BarcordType = (int)BarcordFlg.UPC_A;  //0x04
                    break;
                case BarType.UpcE:
                case BarType.UpcE1:
                    BarcordType = (int)BarcordFlg.UPC_E;  //0x08
                    break;
                case BarType.Jan:
                    BarcordType = (int)BarcordFlg.EAN13;  //0x10
                    break;
                case BarType.Code39:
                    BarcordType = (int)BarcordFlg.CODE39;  //0x02
                    break;
                case BarType.Code128:
                    BarcordType = (int)BarcordFlg.CODE128;  //0x100
                    // Bht ITF 1700対応：ここから
                    if (!DeviceIsBHT && helper.SystemSettings.DisplayITF)
                    {
                        // "]C1" is the AIM symbology identifier for GS1-128. When what follows it
                        // matches a GS1-128 pattern, the prefix is removed from query and the type
                        // becomes GS1_128. The Length > 3 test makes sure something follows the
                        // prefix.
                        if (query.StartsWith(@"]C1") && query.Length > 3)
                        {
                            string query2 = query.Substring(3);
                            if (ProductTag.MatchesGS1_128(query2) || ProductTag.MatchesGS1_128_2(query2))
                            {
                                query = query2;
                                BarcordType = (int)BarcordFlg.GS1_128;
                            }
                        }
                    }
                    // Bht ITF 1700対応：ここまで
                    break;
                case BarType.Interleaved25:
                    BarcordType = (int)BarcordFlg.ITF;  //0x40
                    break;
                case BarType.Gs1128:
                case BarType.GS1DataBarExpanded:
                case BarType.GS1DataBarLimited:
                case BarType.GS1DataBarOmnidirectional:
                    BarcordType = (int)BarcordFlg.GS1_128;  //0x4000
                    break;
                case BarType.QrCode:
                    BarcordType = (int)BarcordFlg.QR;  //0x1000
                    break;
            }
            return BarcordType;
        }

        /// <summary>
        /// Entry point for article input. GetArticleInputData chooses the effective mode and splits
        /// QR/GS1 content. Name searches run behind a progress dialog, label-quantity barcodes go
        /// through setQrGs1Data, which reports through afterInput itself, and all other input goes
        /// straight to ArticleKeyCodeInputProcessSub.
        /// </summary>
        protected async Task ArticleInputAsync(string data, InputMode inputMode, string barType, Action<bool> afterInput)
        {
            // Stays 0 for typed input, which has no scanner type name.
            var BarcordType = 0;
            if (barType != "")
            {
                BarcordType = GetBarcordTypeAndroid(barType, ref data);
            }

            CommonFunc.ArticleInputData articleInputData = CommonFunc.GetArticleInputData(data, inputMode.ToMaui(), BarcordType, helper.SystemSettings);
            // Stored for the later steps: getGs1LotData, SetArticleSelectFix and
            // TransitionKeyCodeInput all read it.
            ArticleBarType = articleInputData.BarcodeType;

            if (articleInputData.ArticleInputMode.ToXamarin(inputMode) == InputMode.ArticleName)
            {
                // If the lookup throws, the exception comes out of NameSearchAsync to this
                // method's caller, and afterInput is not reached.
                await NameSearchAsync(() => ArticleKeyCodeInputProcessSub(articleInputData.InputData.barcode, InputMode.ArticleName));
                afterInput(true);
            }
            else if (CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType))
            {
                // afterInput receives false when the lot or quantity step fails. Failures in the
                // lot-enable check or the article lookup are thrown out of this method instead.
                setQrGs1Data(articleInputData.InputData, articleInputData.ArticleInputMode.ToXamarin(inputMode), articleInputData.UseLot, (result) => { afterInput(result); });
            }
            else
            {
                ArticleKeyCodeInputProcessSub(articleInputData.InputData.barcode, articleInputData.ArticleInputMode.ToXamarin(inputMode));
                afterInput(true);
            }
        }

        /// <summary>
        /// Runs the search on a worker thread behind a spinner that cannot be cancelled. The
        /// spinner is dismissed in finally whether the search succeeds or throws.
        /// </summary>
        private async Task NameSearchAsync(Action search)
        {
            ProgressDialog _dlg = new ProgressDialog(this, Resource.Style.MyTheme_Dialog);
            try
            {
                _dlg.SetTitle("検索処理中");
                _dlg.SetMessage("しばらくお待ちください。");
                _dlg.Indeterminate = false;
                _dlg.SetProgressStyle(ProgressDialogStyle.Spinner);
                _dlg.IncrementProgressBy(0);
                _dlg.SetCancelable(false);
                _dlg.Show();

                await Task.Run(() =>
                {
                    search();
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _dlg.Dismiss();
            }
        }

        /// <summary>
        /// Fills resultDetail from decoded label data. It first checks that any lots present are
        /// enabled, then looks up the article, then passes lot 1 and lot 2 through LotInputSub date
        /// handling before setting the quantity. Because the lot steps may wait for a date-format
        /// choice dialog, completion is reported through afterSetData rather than by returning.
        /// </summary>
        protected virtual void setQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, InputMode inputMode, bool checkLot, Action<bool> afterSetData)
        {
            // A lot value in the label is rejected when the warehouse settings do not use that
            // lot.
            if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings)
                        && qrGs1Data.lot1 != "")
            {
                ErrCode errCode = ErrCode.NotUseLot1;
                throw new Exception(errCode.ToString());
            }
            if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings)
                        && qrGs1Data.lot2 != "")
            {
                ErrCode errCode = ErrCode.NotUseLot2;
                throw new Exception(errCode.ToString());
            }

            List<Article> list = CommonFunc.GetArticle(helper.LoginStatus, qrGs1Data.barcode, inputMode.ToMaui(), helper.SystemSettings);

            if (list.Count == 0)
            {
                // The article is reset before throwing, so an earlier article does not stay on the
                // detail.
                resultDetail.Article = new Article();

                ErrCode errCode = ErrCode.AlreadyExistenceArticle;
                throw new Exception(errCode.ToString());
            }
            else
            {
                ArticleSearchCount = list.Count;
                if (list.Count == 1)
                {
                    resultDetail.Article = list[0];

                    // For warehouse-label input, the packaged quantity comes from whichever of the
                    // three ITF codes equals the label barcode. If none equals it, the article
                    // keeps its own value.
                    if (inputMode == InputMode.WarehouseLabelCode)
                    {
                        if (resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                        }
                        else if (resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                        }
                        else if (resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
                        {
                            resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                        }
                    }
                }
                else
                {
                    // Several matches leave an empty article. ArticleSearchCount above one later
                    // sends TransitionKeyCodeInput to the selection screen.
                    resultDetail.Article = new Article();
                }
            }

            // Null lots become empty strings, and RemoveGS strips group separators before date
            // parsing.
            string lot1 = qrGs1Data.lot1 == null ? "" : qrGs1Data.lot1;
            string chkLot2 = qrGs1Data.lot2 == null ? "" : qrGs1Data.lot2;

            lot1 = CommonFunc.RemoveGS(lot1);
            chkLot2 = CommonFunc.RemoveGS(chkLot2);

            LotInputSub(LotID.Lot1, lot1, "",
                (string chkLot1) =>
                {
                    try
                    {
                        LotInputSub(LotID.Lot2, chkLot2, "",
                            (string chkLot_2) =>
                            {
                                try
                                {
                                    resultDetail.Lot = chkLot1;
                                    resultDetail.Lot2 = chkLot_2;
                                    decimal val = 0;
                                    // A missing or non-numeric quantity becomes 0 instead of an
                                    // error, but DecimalCheck still applies to it.
                                    if (!decimal.TryParse(qrGs1Data.quantity == null ? "" : qrGs1Data.quantity, out val))
                                    {
                                        val = 0;
                                    }

                                    DecimalCheck(val);

                                    resultDetail.Quantity = val;

                                    if (inputMode == InputMode.WarehouseLabelCode)
                                    {
                                        // Only warehouse-label input keeps the barcode for
                                        // GetArticleCode. Every other label type clears it.
                                        ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                    }
                                    else
                                    {
                                        ArticleInputITFJANbowlData = "";
                                    }

                                    afterSetData(true);
                                }
                                catch (Exception ex)
                                {
                                    // afterSetData(false) runs before the error dialog is shown.
                                    afterSetData(false);
                                    ExceptionHandling(ex);
                                }
                            });
                    }
                    catch (Exception ex)
                    {
                        afterSetData(false);
                        ExceptionHandling(ex);
                    }
                });
        }

        /// <summary>
        /// Checks the input length, looks the code up, and records the match count and the
        /// ITF/JANbowl code used. For a single match it also sets the article and its packaged
        /// quantity. It throws when the input is too long or nothing matches.
        /// </summary>
        protected virtual void ArticleKeyCodeInputProcessSub(string inputData, InputMode inputMode)
        {
            // Length limits by mode: 50 for article code, JANbowl and complete JAN; the article
            // name maximum for names; 32 for every other mode, key code included. For example, a
            // 40-character input passes as ArticleCode but fails as ArticleKeyCode.
            int maxLength = 32;
            if (inputMode == InputMode.ArticleCode)
            {
                maxLength = 50;
            }
            else if (inputMode == InputMode.ArticleName)
            {
                maxLength = Article.MAX_LENGTH_NAME1;
            }
            else if (inputMode == InputMode.JANbowlCode || inputMode == InputMode.CompleteJANCode)
            {
                maxLength = 50;
            }

            if (inputData.Length > maxLength)
            {
                //入力された品目情報が不正です
                throw new Exception(ErrCode.FormatErrorArticle.ToString());
            }

            List<Article> list = CommonFunc.GetArticle(helper.LoginStatus, inputData, inputMode.ToMaui(), helper.SystemSettings);

            if (list.Count == 0)
            {
                ErrCode errCode = ErrCode.AlreadyExistenceArticle;
                throw new Exception(errCode.ToString());
            }
            ArticleSearchCount = list.Count;

            // These modes keep the input for GetArticleCode even when several articles match.
            if (inputMode == InputMode.ITFCode
                || inputMode == InputMode.JANbowlCode
                || inputMode == InputMode.CompleteJANCode
                || inputMode == InputMode.WarehouseLabelCode)
            {
                ArticleInputITFJANbowlData = inputData;
            }
            else
            {
                ArticleInputITFJANbowlData = "";
            }
            if (list.Count == 1)
            {
                resultDetail.Article = list[0];

                // For ITF input, the packaged quantity comes from the ITF slot that equals the
                // input. If no slot matches, the article's value and the kept code are both left
                // as they are.
                if (inputMode == InputMode.ITFCode)
                {
                    if (resultDetail.Article.ITFCode1 == inputData)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                    }
                    else if (resultDetail.Article.ITFCode2 == inputData)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                    }
                    else if (resultDetail.Article.ITFCode3 == inputData)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                    }
                }
                // JANbowl modes clear the kept code when it equals none of the three JANbowl
                // codes, so GetArticleCode then falls back to the article code.
                if (inputMode == InputMode.JANbowlCode
                    || inputMode == InputMode.CompleteJANCode)
                {
                    if (resultDetail.Article.JANbowlCode1 == inputData)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity1;
                    }
                    else if (resultDetail.Article.JANbowlCode2 == inputData)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity2;
                    }
                    else if (resultDetail.Article.JANbowlCode3 == inputData)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity3;
                    }
                    else
                    {
                        ArticleInputITFJANbowlData = "";
                    }
                }
            }
        }

        /// <summary>
        /// Returns the kept ITF/JANbowl code if there is one, otherwise the article code. The
        /// second case needs resultDetail.Article to be set.
        /// </summary>
        protected string GetArticleCode()
        {
            if (ArticleInputITFJANbowlData != "")
            {
                return ArticleInputITFJANbowlData;
            }
            return resultDetail.Article.ArticleCode.CodeValue;
        }

        /// <summary>
        /// Reloads the chosen article from the server by key code, then restores the packaged
        /// quantity from the kept code, with ArticleBarType selecting the ITF or JANbowl slots. It
        /// returns at the first slot that matches.
        /// </summary>
        protected void SetArticleSelectFix(string keyCode)
        {
            resultDetail.Article = ZSAPIAccess.Article_Select(helper.LoginStatus, new ArticleBarcode(keyCode), helper.SystemSettings);

            if (helper.SystemSettings.DisplayITF)
            {
                if (ArticleBarType == (int)BarcordFlg.ITF
                        || ArticleBarType == (int)BarcordFlg.GS1_128
                        || ArticleBarType == (int)BarcordFlg.GS1_DataBar)
                {
                    if (resultDetail.Article.ITFCode1 == ArticleInputITFJANbowlData)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                        return;
                    }
                    else if (resultDetail.Article.ITFCode2 == ArticleInputITFJANbowlData)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                        return;
                    }
                    else if (resultDetail.Article.ITFCode3 == ArticleInputITFJANbowlData)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                        return;
                    }
                }
            }
            if (helper.SystemSettings.DisplayJANbowl)
            {
                if (ArticleBarType == (int)BarcordFlg.EAN13
                        || ArticleBarType == (int)BarcordFlg.UPC_E
                        || ArticleBarType == (int)BarcordFlg.UPC_A
                        || ArticleBarType == (int)BarcordFlg.JAN8)
                {
                    if (resultDetail.Article.JANbowlCode1 == ArticleInputITFJANbowlData)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity1;
                        return;
                    }
                    else if (resultDetail.Article.JANbowlCode2 == ArticleInputITFJANbowlData)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity2;
                        return;
                    }
                    else if (resultDetail.Article.JANbowlCode3 == ArticleInputITFJANbowlData)
                    {
                        resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity3;
                        return;
                    }
                    // Reached only when no JANbowl slot matched. The ITF branch leaves the kept
                    // code untouched when nothing matches.
                    ArticleInputITFJANbowlData = "";
                }
            }
        }

        /// <summary>
        /// Opens the article selection screen and returns true when the result is ambiguous:
        /// several matches, or a name search with exactly one match. QR/GS1 input that already
        /// carries a barcode value never goes there.
        /// </summary>
        protected bool TransitionKeyCodeInput()
        {
            bool result = false;
            if (!CommonFunc.IsQRorGS1Input(ArticleBarType)
                || string.IsNullOrEmpty(resultDetail.Article.Barcode.CodeValue))
            {
                if (ArticleSearchCount > 1 || (ArticleSearchCount == 1 && articleInputMode == InputMode.ArticleName))
                {
                    // 選択画面は "Q_List" の品目を並べる。品目の検索(CommonFunc.GetArticle)は複数件を "Q_Article" に残す
                    MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_List"] = MelleLix.ZaikoSuite.Maui.CommonViewModel.Instance.MasterListOfDict["Q_Article"].Cast<Article>().ToList();
                    Intent intent = new Intent(this, typeof(InputHelp.ArticleSelectActivity));
                    // The choice comes back to OnActivityResult as ArticleSelect. The base switch
                    // ignores that code, so subclasses handle it.
                    StartActivityForResult(intent, (int)AbstractActivity.RequestCode.ArticleSelect);
                    // Passing (0, 0) turns off the screen transition animation.
                    OverridePendingTransition(0, 0);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Cycles the article input mode: key code → article code (or name when article code
        /// display is off) → name → key code. During inspection, article code goes back to key code
        /// and skips name. Any other mode gives key code.
        /// </summary>
        protected InputMode NextInputMode(InputMode inputMode, bool isInspection = false)
        {
            InputMode mode = InputMode.ArticleKeyCode;

            switch (inputMode)
            {
                case InputMode.ArticleKeyCode:
                    if (helper.SystemSettings.DisplayArticleCode)
                    {
                        mode = InputMode.ArticleCode;
                    }
                    else
                    {
                        mode = InputMode.ArticleName;
                    }
                    break;
                case InputMode.ArticleCode:
                    if (isInspection)
                    {
                        mode = InputMode.ArticleKeyCode;	// 照合時はキーコードから
                    }
                    else
                    {
                        mode = InputMode.ArticleName;
                    }
                    break;
                case InputMode.ArticleName:
                    mode = InputMode.ArticleKeyCode;
                    break;
            }
            return mode;
        }

        protected void DisplayInputMode(InputMode inputMode, TextView inputModeTextView, EditText inputEditText)
        {
            // The label and input type are chosen from the articleInputMode field.
            if (articleInputMode == InputMode.ArticleKeyCode)
            {
                inputModeTextView.Text = "(" + ItemName.Instance[Items.BarCode] + ")";
            }
            else if (articleInputMode == InputMode.ArticleCode)
            {
                inputModeTextView.Text = "(" + ItemName.Instance[Items.ArticleCode] + ")";
            }
            else if (articleInputMode == InputMode.ArticleName)
            {
                inputModeTextView.Text = "(品目名)";
            }
            if (articleInputMode == InputMode.ArticleName)
            {
                inputEditText.InputType = Android.Text.InputTypes.ClassText;
            }
            else
            {
                // Code modes use the email-address variation of text input, while names use plain
                // text.
                inputEditText.InputType = (Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress);
            }
        }

        /// <summary>
        /// 仕入先入力。コードはサーバーで引き、名称は一語で引く。引けた仕入先は "Q_List" に残す
        /// (コード入力の一件は画面が確認へ進め、名称入力は TransitionSupplierInput が選択画面へ渡す)
        /// </summary>
        protected async Task SupplierInputAsync(string inputData, PartnerInputMode inputMode, string barType, Action<bool> afterInput)
        {
            // In code mode the search runs on the calling thread without a dialog. A miss throws
            // E014 out to the caller, and afterInput is not called.
            await PartnerSearchAsync(inputMode, (mode) =>
            {
                //仕入先検索
                List<Supplier> list = CommonFunc.GetSupplier(helper.LoginStatus, inputData, mode, helper.SystemSettings);
                if (list.Count == 0)
                {
                    throw new Exception(ErrCode.E014.ToString());
                }
                MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_List"] = list;
            });
            afterInput(true);
        }

        /// <summary>
        /// 出荷先入力。SupplierInputAsync と同じく、引けた出荷先は "Q_List" に残す
        /// </summary>
        protected async Task CustomerInputAsync(string inputData, PartnerInputMode inputMode, string barType, Action<bool> afterInput)
        {
            await PartnerSearchAsync(inputMode, (mode) =>
            {
                //出荷先検索
                List<Customer> list = CommonFunc.GetCustomer(helper.LoginStatus, inputData, mode, helper.SystemSettings);
                if (list.Count == 0)
                {
                    // A miss throws ERR_CODE00009 out to the caller, and afterInput is not called.
                    throw new Exception(ErrCode.ERR_CODE00009.ToString());
                }
                MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_List"] = list;
            });
            afterInput(true);
        }

        /// <summary>
        /// 名称検索は検索中の表示を出して引き、コード検索はその場で引く
        /// </summary>
        private async Task PartnerSearchAsync(PartnerInputMode inputMode, Action<MauiPartnerInputMode> search)
        {
            if (inputMode == PartnerInputMode.Name)
            {
                await NameSearchAsync(() => search(MauiPartnerInputMode.Name));
            }
            else
            {
                search(MauiPartnerInputMode.Code);
            }
        }

        /// <summary>
        /// Selects a single supplier by code through ZSAPIAccess and returns the result without any
        /// check.
        /// </summary>
        protected Supplier SetSupplierSelectFix(string code)
        {
            return ZSAPIAccess.Supplier_Select(helper.LoginStatus, new SupplierCode(code));
        }

        protected Customer SetCustomerSelectFix(string code)
        {
            return ZSAPIAccess.Customer_Select(helper.LoginStatus, new CustomerCode(code));
        }

        /// <summary>名称で検索した場合は "Q_List" の仕入先を選択画面に並べる</summary>
        /// <returns>true:選択画面へ遷移(選んだコードは OnActivityResult の SupplierSelect で返る)</returns>
        protected bool TransitionSupplierInput(PartnerInputMode inputMode)
        {
            return TransitionPartnerInput(inputMode, InputHelp.PartnerSelectActivity.Mode.Supplier, RequestCode.SupplierSelect);
        }

        /// <summary>名称で検索した場合は "Q_List" の出荷先を選択画面に並べる</summary>
        /// <returns>true:選択画面へ遷移(選んだコードは OnActivityResult の CustomerSelect で返る)</returns>
        protected bool TransitionCustomerInput(PartnerInputMode inputMode)
        {
            return TransitionPartnerInput(inputMode, InputHelp.PartnerSelectActivity.Mode.Customer, RequestCode.CustomerSelect);
        }

        private bool TransitionPartnerInput(PartnerInputMode inputMode, InputHelp.PartnerSelectActivity.Mode selectMode, RequestCode requestCode)
        {
            // 名称検索は一件でも選択画面で確かめる(一件もなければ検索が例外にしている)
            if (inputMode != PartnerInputMode.Name)
            {
                return false;
            }
            Intent intent = new Intent(this, typeof(InputHelp.PartnerSelectActivity));
            // Tells PartnerSelectActivity which kind of partner list "Q_List" holds, as the int
            // value of its Mode enum.
            intent.PutExtra(Intent_Mode, (int)selectMode);
            StartActivityForResult(intent, (int)requestCode);
            OverridePendingTransition(0, 0);
            return true;
        }

        protected void DisplayPartnerInputMode(PartnerInputMode inputMode, TextView inputModeTextView, EditText inputEditText)
        {
            // Name mode uses plain text input, and code mode uses the same email-address variation
            // as the article code modes.
            if (inputMode == PartnerInputMode.Name)
            {
                inputModeTextView.Text = "(名称検索)";
                inputEditText.InputType = Android.Text.InputTypes.ClassText;
            }
            else
            {
                inputModeTextView.Text = "(コード検索)";
                inputEditText.InputType = (Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress);
            }
        }

        /// <summary>
        /// Hook run on the UI thread just before each article image, or its no_image placeholder,
        /// is set.
        /// </summary>
        protected virtual void SetArticleName() { }

        protected string GetArticleImageURL(Article article)
        {
            return CommonFunc.GetArticleImageURL(article);
        }

        /// <summary>
        /// Downloads the image on a worker thread without memory or network caching, resizing it to
        /// the view when the view already has a size. It then posts either the bitmap or the
        /// no_image placeholder to the handler, and SetArticleName runs in both cases.
        /// </summary>
        protected void SetArticleImage(ImageView itemImageView, string itemImageUrl, Android.OS.Handler argHandler = null)
        {
            Android.OS.Handler handler = argHandler ?? new Android.OS.Handler();

            Task.Run(() =>
            {
                try
                {
                    Bitmap bmp = null;

                    // With a proxy user configured and a plain http URL, the shared image loader
                    // instance is cleared before loading.
                    if (ZSAPIAccess.WebProxyCredential != null
                        && !string.IsNullOrEmpty(ZSAPIAccess.WebProxyCredential.UserName)
                        && itemImageUrl.StartsWith("http://"))
                    {
                        DeviceService.Instance.ClearImageInstance();
                    }
                    // A view that has not been laid out yet reports 0 × 0, so the image is loaded
                    // at full size instead of being resized.
                    if (itemImageView.Width > 0 && itemImageView.Height > 0)
                    {
                        bmp = DeviceService.ImageInstance(this).Load(itemImageUrl)
                            .MemoryPolicy(Square.Picasso.MemoryPolicy.NoCache, Square.Picasso.MemoryPolicy.NoStore)
                            .NetworkPolicy(Square.Picasso.NetworkPolicy.NoCache)
                            .Resize(itemImageView.Width, itemImageView.Height).CenterInside().Get();
                    }
                    else
                    {
                        bmp = DeviceService.ImageInstance(this).Load(itemImageUrl)
                                .MemoryPolicy(Square.Picasso.MemoryPolicy.NoCache, Square.Picasso.MemoryPolicy.NoStore)
                                .NetworkPolicy(Square.Picasso.NetworkPolicy.NoCache)
                            .Get();
                    }

                    handler.Post(() =>
                    {
                        SetArticleName();
                        itemImageView.SetImageBitmap(bmp);
                    });
                }
                catch
                {
                    handler.Post(() =>
                    {
                        SetArticleName();
                        itemImageView.SetImageResource(Resource.Drawable.no_image);
                    });
                }
            });
        }

        /// <summary>
        /// Variant that hands the view to the loader with Fit, so the loader sizes the image to the
        /// view itself. Errors from the loader's error callback or from the call itself show
        /// no_image.
        /// </summary>
        protected void SetArticleImage2(ImageView itemImageView, string itemImageUrl, Android.OS.Handler argHandler = null)
        {
            Android.OS.Handler handler = argHandler ?? new Android.OS.Handler();

            Task.Run(() =>
            {
                handler.Post(() =>
                {
                    try
                    {
                        SetArticleName();
                        if (ZSAPIAccess.WebProxyCredential != null
                            && !string.IsNullOrEmpty(ZSAPIAccess.WebProxyCredential.UserName)
                            && itemImageUrl.StartsWith("http://"))
                        {
                            DeviceService.Instance.ClearImageInstance();
                        }
                        DeviceService.ImageInstance(this).Load(itemImageUrl)
                            .MemoryPolicy(Square.Picasso.MemoryPolicy.NoCache, Square.Picasso.MemoryPolicy.NoStore)
                            .NetworkPolicy(Square.Picasso.NetworkPolicy.NoCache)
                            .Fit().CenterInside().Into(itemImageView, () => { }, (exception) =>
                            {
                                itemImageView.SetImageResource(Resource.Drawable.no_image);
                            });
                    }
                    catch
                    {
                        itemImageView.SetImageResource(Resource.Drawable.no_image);
                    }
                });
            });
        }

        /// <summary>
        /// Returns a bitmap instead of setting a view. Any load failure gives the decoded no_image
        /// resource, so a failed load returns the placeholder rather than throwing.
        /// </summary>
        protected async Task<Bitmap> GetArticleImage(string itemImageUrl)
        {
            var handler = new Android.OS.Handler();
            Bitmap bmp = null;
            try
            {
                var job = Task.Run(() =>
                {
                    Bitmap bp = null;
                    try
                    {
                        if (ZSAPIAccess.WebProxyCredential != null
                            && !string.IsNullOrEmpty(ZSAPIAccess.WebProxyCredential.UserName)
                            && itemImageUrl.StartsWith("http://"))
                        {
                            DeviceService.Instance.ClearImageInstance();
                        }
                        bp = DeviceService.ImageInstance(this).Load(itemImageUrl)
                                .MemoryPolicy(Square.Picasso.MemoryPolicy.NoCache, Square.Picasso.MemoryPolicy.NoStore)
                                .NetworkPolicy(Square.Picasso.NetworkPolicy.NoCache)
                                .Get();
                    }
                    catch
                    {
                        bp = BitmapFactory.DecodeResource(Resources, Resource.Drawable.no_image);
                    }
                    return bp;
                });
                bmp = await job;
            }
            catch
            {
                bmp = BitmapFactory.DecodeResource(Resources, Resource.Drawable.no_image);
            }
            return bmp;
        }

        /// <summary>
        /// Lists the stock status names in stockStatusList order. Tapping one calls
        /// StockStatus_Selected, and Cancel does nothing.
        /// </summary>
        protected void StockStatus_ShowList(object sender, EventArgs e)
        {
            var lst = new List<string>();
            stockStatusList.ForEach(s =>
            {
                lst.Add(s.Name);
            });
            string[] items = lst.ToArray();

            AlertDialog.Builder alert = new AlertDialog.Builder(this, Resource.Style.MyTheme_Dialog);
            alert.SetTitle("在庫状態を選択");
            alert.SetItems(items, (send, ee) => { StockStatus_Selected(send, ee); });
            alert.SetNegativeButton("キャンセル", (s, a) => { });
            var dialog = alert.Create();
            // Divider and row background are applied by hand. Rows exist only once the dialog is
            // shown, which is why the background loop runs in ShowEvent, and it covers only the
            // rows laid out at that moment.
            dialog.ListView.Divider = GetDrawable(Resource.Color.divider);
            dialog.ListView.DividerHeight = 1;
            dialog.ShowEvent += (ds, de) =>
            {
                for (int i = 0; i < dialog.ListView.ChildCount; i++)
                    dialog.ListView.GetChildAt(i).Background = GetDrawable(Resource.Drawable.list_background);
            };
            dialog.Show();
        }

        protected void StockStatus_Selected(object send, DialogClickEventArgs e)
        {
            // Hardware-keyboard devices handle the choice at once. Other devices pass the same
            // index to StockStatusPicker_Completed 100 ms later on the UI thread.
            if (DeviceHasHardwareKeyboard)
            {
                StockStatusPicker_Completed(e.Which);
            }
            else
            {
                var handler = new Handler();

                try
                {
                    Task.Run(async () =>
                    {
                        await Task.Delay(100);
                        handler.Post(() =>
                        {
                            StockStatusPicker_Completed(e.Which);
                        });
                    });

                }
                catch (Java.IO.IOException ex)
                {
                    ex.PrintStackTrace();
                }
            }
        }

        /// <summary>
        /// Receives the tapped row, which is an index into stockStatusList.
        /// </summary>
        protected virtual void StockStatusPicker_Completed(int stockStatusIndex) { }

        /// <summary>
        /// Handles lot 1 input. It checks the barcode type without GS1 enforcement. If the data
        /// parses as GS1 lot data, it fills lot 1, lot 2 and, when present, the quantity from it;
        /// otherwise the whole input is lot 1. setData receives (lot1, lot2, fromGs1). Errors
        /// inside the GS1 callbacks call afterError and show a dialog instead of throwing.
        /// </summary>
        protected void Lot1Input(string inputData, string bartype, Action<string, string, bool> setData, Action afterError)
        {
            inputData = string.IsNullOrEmpty(inputData) ? "" : inputData;

            ErrCode errCode;
            if (inputData != null && !CheckBarcodeTypeForLot(inputData, bartype, out errCode))
            {
                throw new Exception(errCode.ToString());
            }

            string q = inputData;
            int BarcordType = 0;
            if (bartype != "")
            {
                BarcordType = GetBarcordTypeAndroid(bartype, ref q);
            }
            else
            {
                // Typed input has its type judged from the content, taking
                // AutoBarcodeTypeJudgement into account.
                BarcordType = CommonFunc.GetBarcordType(q, helper.SystemSettings.AutoBarcodeTypeJudgement);
            }

            Lot1BarType = BarcordType;

            CommonFunc.QrGs1Data qrGs1Data = getGs1LotData(q, BarcordType);

            if (qrGs1Data.lot1 != "")
            {
                // Marks that lot 1 came from GS1 data. Lot 2 is then checked against the lot
                // settings, the same way setQrGs1Data checks both lots.
                Lot1BarType = (int)BarcordFlg.Lot;

                if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings)
                            && qrGs1Data.lot2 != "")
                {
                    ErrCode errCode2 = ErrCode.NotUseLot2;
                    throw new Exception(errCode2.ToString());
                }

                LotInputSub(LotID.Lot1, qrGs1Data.lot1, "",
                    (string chkLot1) =>
                    {
                        try
                        {
                            LotInputSub(LotID.Lot2, qrGs1Data.lot2, "",
                                (string chkLot2) =>
                                {
                                    try
                                    {
                                        // The quantity is overwritten only when the label carried
                                        // one.
                                        if (qrGs1Data.quantity != "")
                                        {
                                            decimal val = 0;
                                            if (!decimal.TryParse(qrGs1Data.quantity == null ? "" : qrGs1Data.quantity, out val))
                                            {
                                                val = 0;
                                            }
                                            this.DecimalCheck(val);
                                            resultDetail.Quantity = val;
                                        }
                                        setData(chkLot1, chkLot2, true);
                                    }
                                    catch (Exception ex)
                                    {
                                        afterError();
                                        ExceptionHandling(ex);
                                    }
                                });
                        }
                        catch (Exception ex)
                        {
                            afterError();
                            ExceptionHandling(ex);
                        }
                    });
            }
            else
            {
                LotInputSub(LotID.Lot1, inputData, bartype, (chkLot) =>
                {
                    // For plain input, setData receives the checked lot 1, an empty lot 2 and
                    // false.
                    setData(chkLot, "", false);
                });
            }
        }

        /// <summary>
        /// Parses GS1 lot data only when all of these hold: the input is not blank, ITF display is
        /// on, the last article input was typed as BarcordFlg.Lot, the lot input is GS1-128 or GS1
        /// DataBar, and it starts with "17". Otherwise it returns a new, unfilled QrGs1Data.
        /// </summary>
        protected virtual CommonFunc.QrGs1Data getGs1LotData(string inputData, int barcodeType)
        {
            CommonFunc.QrGs1Data data = new CommonFunc.QrGs1Data();
            if (inputData.Trim() != "" && helper.SystemSettings.DisplayITF && ArticleBarType == (int)BarcordFlg.Lot)
            {
                if (barcodeType == (int)BarcordFlg.GS1_128 || barcodeType == (int)BarcordFlg.GS1_DataBar)
                {
                    if (inputData.StartsWith("17"))
                    {
                        data = CommonFunc.GetEAN128Data(inputData);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Runs the same type check as lot 1 but skips GS1 parsing. The input goes straight to
        /// LotInputSub.
        /// </summary>
        protected void Lot2Input(string inputData, string bartype, Action<string> setData)
        {
            inputData = string.IsNullOrEmpty(inputData) ? "" : inputData;

            ErrCode errCode;
            if (inputData != null && !CheckBarcodeTypeForLot(inputData, bartype, out errCode))
            {
                throw new Exception(errCode.ToString());
            }

            LotInputSub(LotID.Lot2, inputData, bartype, (chkLot2) =>
            {
                setData(chkLot2);
            });
        }

        /// <summary>
        /// Normalizes a lot through the date format configured for that lot. One parse result is
        /// passed on directly. Several results make the user pick in a dialog, and setData runs
        /// only on a pick, not on Cancel. No results throws DateErrorFormat. Blank input, or a lot
        /// without date formatting, is passed on after removing GS characters.
        /// </summary>
        protected void LotInputSub(LotID lotID, string inputData, string bartype, Action<string> setData)
        {
            List<string> resultList;
            DateFormatingType type = lotID == LotID.Lot1 ? helper.SystemSettings.DateFormatingLot1 : helper.SystemSettings.DateFormatingLot2;
            DatePurposeType purpose = lotID == LotID.Lot1 ? helper.SystemSettings.DatePurposeLot1 : helper.SystemSettings.DatePurposeLot2;
            // Lots whose purpose is ArrivalPlanDate pass AddDateType.Before to the parser; all
            // others pass None.
            AddDateType addType = purpose == DatePurposeType.ArrivalPlanDate ? AddDateType.Before : AddDateType.None;
            string chklot = CommonFunc.RemoveGS(inputData);
            if (chklot.Trim() != "" && DateTimeParser.Instance.IsDateFormating(type))
            {
                resultList = DateTimeParser.Instance.DateFormating(chklot, type, addType);
                if (resultList.Count == 1)
                {
                    chklot = resultList[0];
                    setData(chklot);
                }
                else if (resultList.Count > 1)
                {
                    // The beep marks an ambiguous date. The caller's continuation waits until the
                    // user picks from the dialog.
                    DeviceService.Instance.BeepNG();
                    string[] items = resultList.ToArray();

                    AlertDialog.Builder alert = new AlertDialog.Builder(this, Resource.Style.MyTheme_Dialog);
                    alert.SetTitle("日付形式を選択して下さい");
                    alert.SetItems(items, (send, e) =>
                    {
                        chklot = resultList[e.Which];
                        setData(chklot);
                    });
                    alert.SetNegativeButton("キャンセル", (s, a) => { });
                    var dialog = alert.Create();
                    dialog.ListView.Divider = GetDrawable(Resource.Color.divider);
                    dialog.ListView.DividerHeight = 1;
                    dialog.ShowEvent += (ds, de) =>
                    {
                        for (int i = 0; i < dialog.ListView.ChildCount; i++)
                            dialog.ListView.GetChildAt(i).Background = GetDrawable(Resource.Drawable.list_background);
                    };
                    dialog.Show();
                }
                else
                {
                    throw new ApplicationException(ErrCode.DateErrorFormat.ToString());
                }
            }
            else
            {
                setData(chklot);
            }
        }

        /// <summary>
        /// Opens a date picker, starting from the field's date when that text parses. The chosen
        /// text is written to the field before afterInput runs.
        /// </summary>
        protected void LotDateSelect(EditText edit, DateFormatingType dateType, Action afterInput)
        {
            var newFragment = InputHelp.DatePickerFragment.NewInstance(date => { edit.Text = date; afterInput(); });

            DateTime initDate = DateTime.MinValue;
            if (DateTime.TryParse(edit.Text.Trim(), out initDate))
            {
                newFragment.InitialDate = initDate;
            }
            newFragment.DateType = dateType;
            newFragment.Show(global::Xamarin.Forms.Platform.Android.ContextExtensions.GetFragmentManager(this), InputHelp.DatePickerFragment.TAG);
        }

        /// <summary>
        /// Fills a lot with today's date when that lot is in use and its purpose is ArrivalDate,
        /// and returns true if it did. Lot IDs other than 1 and 2 return false.
        /// </summary>
        protected virtual bool LotArrivalDateAutoInput(int lotID, TextView view = null)
        {
            if (lotID != 1 && lotID != 2)
            {
                return false;
            }
            var useLot = lotID == 1 ? CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) : CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings);
            var dateType = lotID == 1 ? helper.SystemSettings.DateFormatingLot1 : helper.SystemSettings.DateFormatingLot2;
            var datePurpose = lotID == 1 ? helper.SystemSettings.DatePurposeLot1 : helper.SystemSettings.DatePurposeLot2;
            if (useLot && datePurpose == DatePurposeType.ArrivalDate)
            {
                if (dateType == DateFormatingType.YearMonth2)
                {
                    dateType = DateFormatingType.YearMonthDay1;
                    // The ExtraValues index is lotID - 1. A null array, or one shorter than lotID,
                    // gives empty text, and the day format is kept.
                    string orgLot = resultDetail.Article.ExtraValues?.Length >= lotID ? resultDetail.Article.ExtraValues[lotID - 1] : "";
                    // If the stored value does not parse as year-month-day, the month-only format
                    // is used. Today is then written as yyyy/MM instead of yyyy/MM/dd.
                    if (!string.IsNullOrEmpty(orgLot) && DateTimeParser.Instance.DateFormating(orgLot, dateType, AddDateType.None).Count == 0)
                    {
                        dateType = DateFormatingType.YearMonth1;
                    }
                }
                DateTime dt = AzureEnv.Today;
                // Every format other than YearMonth1 writes the full yyyy/MM/dd date.
                string lotDate = dt.ToString(dateType == DateFormatingType.YearMonth1 ? "yyyy/MM" : "yyyy/MM/dd");
                if (view != null)
                {
                    view.Text = lotDate;
                }
                switch (lotID)
                {
                    case 1:
                        resultDetail.Lot = lotDate;
                        break;
                    case 2:
                        resultDetail.Lot2 = lotDate;
                        break;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks the barcode type, takes the location code out of QR data, then looks the location
        /// up in the given warehouse, or the login warehouse when none is given. With checkMaster
        /// false, a new Location carrying only the code is passed on.
        /// </summary>
        protected void LocationInput(string inputData, string barType, Action<Location> setData, bool checkMaster = true, WarehouseCode warehouseCode = null)
        {
            inputData = string.IsNullOrEmpty(inputData) ? "" : inputData;

            string inputDataWork = inputData;

            ErrCode errCode;
            if (!CheckBarcodeType(inputDataWork, barType, out errCode))
            {
                throw new Exception(errCode.ToString());
            }
            else if (CommonFunc.GetBarcordType(inputData) == (int)BarcordFlg.QR)
            {
                // The callback validates the extracted part as a LocationCode. A null result falls
                // back to the raw input.
                string query = CommonFunc.GetQrDataMaster(inputData, "L", (code) =>
                {
                    new LocationCode(code).Validate();
                });
                inputDataWork = query == null ? inputData : query;
            }

            var location = new Location();
            if (checkMaster)
            {
                location = ZSAPIAccess.Location_Select(helper.LoginStatus, warehouseCode ?? (helper.LoginStatus.Warehouse.Code as WarehouseCode), new LocationCode(inputDataWork));
                if (location == null)
                {
                    // A null lookup result means the location was not found and raises this error
                    // code.
                    throw new Exception(ErrCode.AlreadyExistenceLocation.ToString());
                }
            }
            else
            {
                location.LocationCode.CodeValue = inputDataWork;
            }
            setData(location);
        }

        /// <summary>
        /// Parses a quantity and rejects, in this order, a barcode of the wrong type, non-numeric
        /// text, too many decimals and negative values. Zero is accepted.
        /// </summary>
        protected void QuantityInput(string inputData, string barType, Action<decimal> setData)
        {
            ErrCode errCode;
            if (inputData != null && !CheckBarcodeType(inputData, barType, out errCode))
            {
                throw new Exception(errCode.ToString());
            }

            decimal val;
            // Null or blank text fails TryParse and produces the enter-a-quantity message.
            if (!decimal.TryParse(inputData, out val))
            {
                throw new Exception("数量を入力して下さい。");
            }

            DecimalCheck(val);

            if (val < 0)
            {
                throw new Exception(ErrCode.StockMinusError.ToString());
            }
            setData(val);
        }

        /// <summary>
        /// With a hardware keyboard, the soft keyboard is hidden. Otherwise it is forced open on
        /// the field.
        /// </summary>
        protected void QuantitySetFocus(EditText edit)
        {
            if (DeviceHasHardwareKeyboard)
            {
                SetFocusAndHydeKeyboard(edit);
            }
            else
            {
                edit.Visibility = ViewStates.Visible;
                edit.RequestFocus();
                var IMM = (InputMethodManager)GetSystemService(Context.InputMethodService);
                IMM.ShowSoftInput(edit, ShowFlags.Forced);
            }
        }

        /// <summary>
        /// Same dialog as ShowErrorMessage, but shown without checking whether the screen is
        /// finishing.
        /// </summary>
        protected void ShowComfirmMessagePopup(string title, string message, Action okAction)
        {
            DeviceService.Instance.BeepNG();
            AlertDialog.Builder alert = new AlertDialog.Builder(this, Resource.Style.MyTheme_Dialog);
            alert.SetTitle(title);
            alert.SetMessage(message);
            alert.SetPositiveButton("OK", (s, a) => { okAction?.Invoke(); });
            alert.SetCancelable(false);
            alert.Show();
        }

        protected void ShowErrorMessage(string title, string message, Action okAction)
        {
            // Skips the dialog on a screen that is destroyed or finishing, and okAction then never
            // runs.
            if (this == null || this.IsDestroyed || this.IsFinishing)
            {
                return;
            }

            DeviceService.Instance.BeepNG();
            AlertDialog.Builder alert = new AlertDialog.Builder(this, Resource.Style.MyTheme_Dialog);
            alert.SetTitle(title);
            alert.SetMessage(message);
            alert.SetPositiveButton("OK", (s, a) => { okAction?.Invoke(); });
            alert.SetCancelable(false);
            alert.Show();
        }

        /// <summary>
        /// "Yes" finishes the screen and throws away its input; "No" runs cancelAction.
        /// </summary>
        protected void ShowWarningDispose(Action cancelAction)
        {
            DeviceService.Instance.BeepNG();
            AlertDialog.Builder alert = new AlertDialog.Builder(this, Resource.Style.MyTheme_Dialog);
            alert.SetTitle("警告");
            alert.SetMessage("入力中のデータがあります。\r\n破棄しますか？");
            alert.SetPositiveButton("はい", (s, a) => { this.Finish(); });
            alert.SetNegativeButton("いいえ", (s, a) => { cancelAction?.Invoke(); });
            alert.SetCancelable(false);
            alert.Show();
        }

        protected void ShowWarningMessagePopup(string title, string message, Action okAction, Action cancelAction)
        {
            DeviceService.Instance.BeepNG();
            AlertDialog.Builder alert = new AlertDialog.Builder(this, Resource.Style.MyTheme_Dialog);
            alert.SetTitle(title);
            alert.SetMessage(message);
            alert.SetPositiveButton("はい", (s, a) => { okAction?.Invoke(); });
            alert.SetNegativeButton("いいえ", (s, a) => { cancelAction?.Invoke(); });
            alert.SetCancelable(false);
            alert.Show();
        }

        /// <summary>
        /// Uses a separate notice screen instead of a dialog. OnActivityResult runs okAction for an
        /// Ok result and cancelAction for any other result.
        /// </summary>
        protected void ShowWarningMessage(string title, string message, Action okAction, Action cancelAction)
        {
            DeviceService.Instance.BeepNG();
            Intent intent = new Intent(this, typeof(MessageNoticeActivity))
                .PutExtra("NoticeType", (int)MessageNoticeActivity.MessageNoticeType.Warning)
                .PutExtra("Title", title)
                .PutExtra("Content", message)
                .PutExtra("ToConfirm", true);
            StartActivityForResult(intent, (int)AbstractActivity.RequestCode.MessageNotice);
            // The result can only be delivered after this method returns, so storing the handlers
            // after starting the screen still catches it.
            OnNoticeOkHandler = okAction;
            OnNoticeCancelHandler = cancelAction;

        }

        protected void ShowCompleteMessage(string title, string message, Action okAction, bool isComfirm = false)
        {
            DeviceService.Instance.BeepComplete();
            Intent intent = new Intent(this, typeof(MessageNoticeActivity))
                .PutExtra("NoticeType", (int)MessageNoticeActivity.MessageNoticeType.Complete)
                .PutExtra("Title", title)
                .PutExtra("Content", message)
                .PutExtra("ToConfirm", isComfirm);
            StartActivityForResult(intent, (int)AbstractActivity.RequestCode.MessageNotice);
            // Only the OK handler is replaced. OnNoticeCancelHandler keeps whatever an earlier
            // notice stored.
            OnNoticeOkHandler = okAction;
        }

        protected void ShowCompleteMessage2(string title, string message, SlipNo slipNo, Action okAction)
        {
            DeviceService.Instance.BeepComplete();
            Intent intent = new Intent(this, typeof(MessageNoticeActivity))
                .PutExtra("NoticeType", (int)MessageNoticeActivity.MessageNoticeType.CompleteWithArrival)
                .PutExtra("Title", title)
                .PutExtra("Content", message)
                .PutExtra("ToConfirm", false)
                .PutExtra("SlipNo2", slipNo.ToString());
            StartActivityForResult(intent, (int)AbstractActivity.RequestCode.MessageNotice);
            OnNoticeOkHandler = okAction;
        }

        protected void ShowInspectionErrorMessage(string title, string message, Action okAction)
        {
            // Uses the inspection-error beep and sends no ToConfirm extra.
            DeviceService.Instance.BeepInspectionError();
            Intent intent = new Intent(this, typeof(MessageNoticeActivity))
                .PutExtra("NoticeType", (int)MessageNoticeActivity.MessageNoticeType.Error)
                .PutExtra("Title", title)
                .PutExtra("Content", message);
            StartActivityForResult(intent, (int)AbstractActivity.RequestCode.MessageNotice);
            OnNoticeOkHandler = okAction;
        }

        protected void ShowStockMinusMessage(string title, Action okAction, Action cancelAction)
        {
            DeviceService.Instance.BeepNG();
            Intent intent = new Intent(this, typeof(MessageNoticeActivity2))
               .PutExtra("NoticeType", (int)MessageNoticeActivity2.MessageNoticeType.StockMinus)
               .PutExtra("Title", title)
               .PutExtra("ToConfirm", true);
            StartActivityForResult(intent, (int)AbstractActivity.RequestCode.MessageNotice);
            OnNoticeOkHandler = okAction;
            OnNoticeCancelHandler = cancelAction;
        }

        /// <summary>
        /// One pair of handlers serves the single MessageNotice request code, and each new notice
        /// overwrites them.
        /// </summary>
        private Action OnNoticeOkHandler;
        private Action OnNoticeCancelHandler;

        #region 自動ログアウト
        /// <summary>
        /// This class does not read it. CheckAutoLogoutTimer has its own default of 1 hour for when
        /// settings are missing.
        /// </summary>
        protected const int AUTO_LOGOUT_HOURS = 1;  // 前バージョンの仕様に合わせて1時間固定
        /// <summary>
        /// The timer period. OnStart uses 1/25 of it, 200 ms, as the first delay after
        /// foregrounding.
        /// </summary>
        protected const int AUTO_LOGOUT_POLLING_INTERVAL = 5000;    // 5s ... milliseconds

        /// <summary>
        /// Each screen has its own timer, but they all compare against the static LastOperatedTime.
        /// Login and logout screens never create one.
        /// </summary>
        protected Timer AutoLogoutTimer;
        protected static bool IsAutoLogOut { get { return LastOperatedTime == DateTime.MaxValue; } }

        /// <summary>
        /// Timer callback, run on a thread-pool thread. Screens that are not shown return early, so
        /// only the visible screen starts the logout. Setting LastOperatedTime to MaxValue first
        /// makes every later check on any screen return early.
        /// </summary>
        protected void CheckAutoLogoutTimer(object state)
        {
            if (IsLoggedOut
                || IsAutoLogOut
                || !this.Window.DecorView.IsShown)
            {
                return;
            }

            // Example: with AutoLogoutTime 8 and the last operation 8 h 10 min ago, TotalHours is
            // about 8.17, which is at least 8, so the logout starts.
            TimeSpan span = AzureEnv.Now - LastOperatedTime;
            int logoutHours = 1;
            if (helper != null && helper.SystemSettings != null)
            {
                logoutHours = helper.SystemSettings.AutoLogoutTime;
            }

            // Settings below 24 are compared against the total idle hours. Settings
            // of 24 or more use whole days, truncated: 48 means 2 days, and 36 also means 1 day.
            if ((logoutHours < 24 && span.TotalHours >= logoutHours)
            || (logoutHours >= 24 && span.Days >= logoutHours / 24))
            {
                LastOperatedTime = DateTime.MaxValue;
                Intent intent = new Intent(this, typeof(LogoutActivity)).PutExtra("AutoLogout", true);
                StartActivity(intent);
            }
        }

        /// <summary>
        /// Hooks the view tree for activity tracking, then creates the polling timer once per
        /// instance. The timer first fires after one full interval.
        /// </summary>
        protected void SetAutoLogoutTimer()
        {
            setEventToUpdateOperatedTime(this.Window.DecorView);
            if (AutoLogoutTimer == null)
            {
                if (!(this is LoginActivity) && !(this is LogoutActivity))
                {
                    AutoLogoutTimer = new Timer(CheckAutoLogoutTimer, this, AUTO_LOGOUT_POLLING_INTERVAL, AUTO_LOGOUT_POLLING_INTERVAL);
                }
            }
        }

        // Viewにフォーカスがあるかどうか、目視で使用しているか判定するためのイベント
        // 主にタップとキーボード入力を拾って自動ログアウトのタイマーを更新する
        private void setEventToUpdateOperatedTime(View view)
        {
            // Walks the tree depth-first. Children are hooked whenever they are Visible
            // themselves, even if a parent is not. Views added or shown later are not hooked.
            if (view is ViewGroup)
            {
                ViewGroup viewGroup = view as ViewGroup;
                for (int i = 0; i < viewGroup.ChildCount; i++)
                {
                    setEventToUpdateOperatedTime(viewGroup.GetChildAt(i));
                }
            }
            if (view.Visibility == ViewStates.Visible)
            {
                // Touches and text edits on hooked views refresh LastOperatedTime.
                view.Touch += updateAutoLogoutTimer;
                if (view is EditText)
                {
                    (view as EditText).TextChanged += updateAutoLogoutTimer;
                }
            }
        }

        /// <summary>
        /// Shared handler for touches, text changes, key presses, returning screens and scans.
        /// After logout the time stays frozen, so the logout marker is not overwritten.
        /// </summary>
        protected void updateAutoLogoutTimer(object sender, EventArgs e)
        {
            if (!IsLoggedOut)
            {
                LastOperatedTime = AzureEnv.Now;
            }

            // Subscribing to Touch marks the event handled by default. Resetting Handled to false
            // lets the view carry on with its normal touch handling.
            if (e is View.TouchEventArgs)
                // タッチイベントだけ伝播させる
                (e as View.TouchEventArgs).Handled = false;
        }

        private void checkLoggedOutOnRestart()
        {
            // ログイン画面まで戻ってきたらIsLoggedOutフラグを落とす
            if (this is LoginActivity)
            {
                IsLoggedOut = false;
            }
            else
            {
                // Other screens that restart after a logout finish themselves at once.
                if (IsLoggedOut)
                {
                    this.Finish();
                    return;
                }
            }
        }

        #endregion 自動ログアウト

        #region アプリのバージョンチェック関連
        /// <summary>
        /// Asks the server how this build compares with the version thresholds, then beeps by
        /// severity. If there is a notice, it shows a blocking dialog on the UI thread: result 2
        /// logs out on OK, and other results run postProcess. With no notice, postProcess runs at
        /// once.
        /// </summary>
        protected void AppVersionCheck(Action postProcess)
        {
            string title = "";
            string message = "";
            AppVersionThreshold appVerThre = null;

            bool isBHT = false;
            DateTime lastNoticedDate = DateTime.MinValue;

            // 最終通知日時を端末内に保存
            ISharedPreferences prefs = GetSharedPreferences("pref", FileCreationMode.Private);
            // The date of the last notice is kept in the private "pref" preferences and passed to
            // the check. A missing or unparseable value leaves MinValue.
            var strLastNoticedDate = prefs.GetString("lastNoticedDate", "");
            if (!string.IsNullOrEmpty(strLastNoticedDate))
            {
                DateTime.TryParse(strLastNoticedDate, out lastNoticedDate);
            }

            var pm = this.PackageManager;
            var packageName = "";
            var pi = pm.GetPackageInfo(this.PackageName, (PackageInfoFlags)0);
            packageName = pi.PackageName;
            // A package name ending in "BHT" sets the flag passed to the server check. AppIsBHT
            // tests the name with Contains instead.
            if (packageName.EndsWith("BHT"))
            {
                isBHT = true;
            }
            // The executing assembly supplies this app's version. title, message and appVerThre
            // come back by ref, and an empty title means there is no notice.
            int verCheckResult = ZSAPIAccess.CheckAppVersion(helper.LoginStatus, System.Reflection.Assembly.GetExecutingAssembly(), ref title, ref message, ref appVerThre, lastNoticedDate, isBHT);
            switch (verCheckResult)
            {
                case 0:
                    if (title != "")
                    {
                        DeviceService.Instance.BeepOK();
                    }
                    break;
                case 1:
                    DeviceService.Instance.BeepNG();
                    break;
                case 2:
                    DeviceService.Instance.BeepInspectionError();
                    break;
            }
            if (title != "")
            {
                // The latest version from appVerThre is appended to the message, and today's date
                // is recorded as the last notice.
                message += "最新バージョン(" + ZSAPIAccess.FormatVersion(ZSAPIAccess.ParseVersion(appVerThre.最新バージョン)) + ")にアップデートしてください。";
                var ed = prefs.Edit();
                // Stored with Today.ToString in the current culture and read back with
                // DateTime.TryParse, which also uses the current culture.
                ed.PutString("lastNoticedDate", AzureEnv.Today.ToString());
                ed.Commit();

                AlertDialog.Builder dlg = new AlertDialog.Builder(this, Resource.Style.MyTheme_Dialog);
                dlg.SetTitle(title);
                dlg.SetMessage(message);
                dlg.SetPositiveButton("OK", (s, a) =>
                {
                    try
                    {
                        if (verCheckResult != 2)
                        {
                            postProcess();
                        }
                        else
                        {
                            ZSAPIAccess.Logout(helper.LoginStatus);
                            if (!(this is LoginActivity))
                            {
                                Intent intent = new Intent(this, typeof(LogoutActivity));
                                StartActivity(intent);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandling(ex);
                    }
                });
                dlg.SetCancelable(false);
                // The dialog may be built on a worker thread, so it is created and shown on the UI
                // thread.
                RunOnUiThread(() => { dlg.Create().Show(); });
            }
            else
            {
                postProcess();
            }
        }

        #endregion アプリのバージョンチェック関連

        #region Activity's event

        /// <summary>
        /// A granted camera permission restarts scanning through GetScanData, and a denial does
        /// nothing. Other request codes go to the base class.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum]Android.Content.PM.Permission[] grantResults)
        {
            if (requestCode == CAMERA_PERMISSION_REQUEST
                && permissions.Contains(Manifest.Permission.Camera))
            {
                if(grantResults.Length > 0 && grantResults[0] == Android.Content.PM.Permission.Granted)
                    GetScanData();
            }
            else
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// Request codes for StartActivityForResult. Only BarcodeScan and MessageNotice are handled
        /// by the base OnActivityResult; subclasses handle the rest.
        /// </summary>
        protected enum RequestCode : int
        {
            ArticleSelect = 0,
            QuantityInput = 1,
            StockBrowse = 2,
            SlipInput = 3,
            BarcodeScan = 4,
            MessageNotice = 5,
            ServerSetting = 6,
            TotalQuantityInput = 7,
            SlipDetailBrowse = 8,
            Login = 9,
            GeneralChange = 10,
            Select = 11,
            ShowDetail = 12,
            SupplierSelect = 13,
            CustomerSelect = 14,
            BLUETOOTH_PERMISSION = 15,
        }

        /// <summary>
        /// Permission request codes are numbered separately from RequestCode and are only compared
        /// in OnRequestPermissionsResult.
        /// </summary>
        protected const int CAMERA_PERMISSION_REQUEST = 1;
        protected const int BLUETOOTH_CONNECT_PERMISSION_REQUEST = 2;
        protected const string PERMISSION_BLUETOOTH_CONNECT = "android.permission.BLUETOOTH_CONNECT";
        protected const string PERMISSION_BLUETOOTH_SCAN = "android.permission.BLUETOOTH_SCAN";

        /// <summary>
        /// Dispatches results from the scanner and notice screens to the stored handlers and leaves
        /// other codes to overrides. Any screen returning counts as user activity.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            switch ((RequestCode)requestCode)
            {
                case RequestCode.BarcodeScan:
                    if (resultCode == Result.Ok)
                    {
                        // ScannedData and BarcodeType are the extras read from the scanner
                        // screen's result.
                        string value = data.GetStringExtra("ScannedData");
                        string bctype = data.GetStringExtra("BarcodeType");
                        OnScanResultHandler?.Invoke(value, bctype);
                    }
                    break;
                case RequestCode.MessageNotice:
                    if (resultCode == Result.Ok)
                    {
                        OnNoticeOkHandler?.Invoke();
                    }
                    else
                    {
                        // Back, or any other result that is not Ok, counts as cancel.
                        OnNoticeCancelHandler?.Invoke();
                    }
                    break;
                default:
                    break;
            }

            updateAutoLogoutTimer(this, null);
        }

        // コントロールあり時は、個別画面の ScanButton_Clicked を呼ぶ
        protected virtual void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The base behaviour is a camera scan.
            GetScanData();
        }

        protected void StockStatusChangeButton_Clicked(object sender, EventArgs e)
        {
            StockStatus_ShowList(sender, e);
        }

        /// <summary>
        /// Central hook for screen state changes, called with one of the EL_ element names. The
        /// base does nothing.
        /// </summary>
        protected virtual void ActivityStatusUpdate(string element = "") { }

        #endregion Activity's event

        #endregion Activity共通処理


        #region コントロールイベント
        /// <summary>
        /// Element names passed to ActivityStatusUpdate. Of these, only EL_INPUT_SCAN is used in
        /// this class.
        /// </summary>
        protected const string EL_SKIP = "EL_Skip";
        protected const string EL_BACK = "EL_Back";
        protected const string EL_INPUT_CHANGE = "EL_InputChange";
        protected const string EL_ASSIST = "EL_Assist";
        protected const string EL_TEXT_CHANGE = "EL_TextChange";
        protected const string EL_INPUT_COMP = "EL_InputCompleted";
        protected const string EL_STOCK_STATUS_CHANGE = "EL_StockStatusChange";
        protected const string EL_INPUT_SCAN = "EL_InputScan";
        protected const string EL_QUANTITY_OVERWRITE = "EL_QuantityOverWrite";
        protected const string EL_QUANTITY_ADD = "EL_QuantityAdd";
        protected const string EL_REGIST = "EL_Regist";
        protected const string EL_DELETE = "EL_Delete";
        protected const string EL_PREV = "EL_Prev";
        protected const string EL_NEXT = "EL_Next";

        #endregion コントロールイベント


        /// <summary>
        /// Judged from the package name, unlike DeviceIsBHT, which reads the device model.
        /// </summary>
        protected bool AppIsBHT
        {
            get { return this.PackageName.Contains("BHT"); }
        }
        protected string ModelName
        {
            get
            {
                // An empty model name is fetched again on the next read instead of being cached.
                if (string.IsNullOrEmpty(_ModelName))
                {
                    _ModelName = DeviceService.Instance.GetDeviceModelName();
                }
                return _ModelName;
            }
        }
        protected bool DeviceIsBHT
        {
            get { return this.ModelName.StartsWith("BHT-1700") || this.ModelName.StartsWith("BHT-1800"); }
        }
        protected bool DeviceIsBHT1700or1800
        {
            get { return this.ModelName.StartsWith("BHT-1700") || this.ModelName.StartsWith("BHT-1800"); }
        }

        protected bool isActivityStatusUpdate = false;

        /// <summary>
        /// Set in OnCreate. QuantitySetFocus, StockStatus_Selected and SetFooterMenuBackColor read
        /// it to choose keyboard and colour behaviour.
        /// </summary>
        protected bool DeviceHasHardwareKeyboard = false;
        protected bool DeviceHasScanner = false;

        /// <summary>
        /// Debounce shared by all screens: returns false when called sooner than the wait after the
        /// previous call. The wait is 500 ms, stretched once after each new main-thread API call to
        /// that call's duration plus half the base wait. Example: a 2 s API call gives max(2 s +
        /// 250 ms, 500 ms) = 2.25 s. With noCheck, the event is accepted but the time is still
        /// stamped.
        /// </summary>
        protected bool isEnabledNextEvent(bool noCheck = false)
        {
            // Skipボタンを無効化する条件
            // ・ログアウト処理中
            // ・ボタン再enableから500ms以内

            // ApplicationIsActiveはOnStopでfalseとなり、
            // Activity破棄/生成（再生成）でOnCreateから呼ばれないまま更新処理が動くと
            // HomeActivityでスキャンボタンが利かないため使用しないこととした
            bool result = true;

            // Uses local DateTime.Now ticks. One millisecond is 10,000 ticks, so 500 ms is
            // 5,000,000 ticks.
            long stampTicks = DateTime.Now.Ticks;
            if (!noCheck)
            {
                long t = stampTicks - mOldEventTime;
                long waitTicks = EVENT_DELAY_ms * TimeSpan.TicksPerMillisecond;

                if (lastApiStartTime < ZSAPIAccess.TimeOfInvokeAPIOnMainThread.StartTime)
                {
                    // TimeOfInvokeAPIOnMainThread計測以降初のイベント（プローブ等のAPIコールを含む）
                    lastApiStartTime = ZSAPIAccess.TimeOfInvokeAPIOnMainThread.StartTime;
                    // API同期に通信時間を要した場合ウェイト時間を利用時間に合わせて延長する
                    waitTicks = Math.Max(ZSAPIAccess.TimeOfInvokeAPIOnMainThread.Span.Ticks + waitTicks / 2, waitTicks);
                }

                if (t < waitTicks)
                {
                    result = false;
                }
            }
            else
            {
                // With noCheck, the current API call is marked as already counted, so the next
                // checked event does not extend its wait for it.
                lastApiStartTime = ZSAPIAccess.TimeOfInvokeAPIOnMainThread.StartTime;
            }

            // Stamped on every call, including rejected ones, so a burst of taps keeps pushing the
            // block forward.
            mOldEventTime = stampTicks;

            return result;
        }

        /// <summary>
        /// Same setup as the dialog in NameSearchAsync, returned unshown so the caller can Show and
        /// Dismiss it.
        /// </summary>
        protected ProgressDialog createProgressDialog(string title, string message)
        {
            ProgressDialog dlg = new ProgressDialog(this, Resource.Style.MyTheme_Dialog);
            dlg.SetTitle(title);
            dlg.SetMessage(message);
            dlg.Indeterminate = false;
            dlg.SetProgressStyle(ProgressDialogStyle.Spinner);
            dlg.IncrementProgressBy(0);
            dlg.SetCancelable(false);
            return dlg;
        }

        protected void SetFooterMenuBackColor(ImageView imageView, TextView textView, int index)
        {
            // Built-in scanner models with a hardware keyboard use the fixed FooterMenu01 to
            // FooterMenu04 colours for index 1 to 4, and any other index leaves the colours as
            // they are. Other devices use the per-model RGB settings, and nothing changes when
            // there are none.
            if (DeviceIsBHT && DeviceHasHardwareKeyboard)
            {
                if (index == 1)
                {
                    imageView.Background = GetDrawable(Resource.Color.FooterMenu01);
                    textView.Background = GetDrawable(Resource.Color.FooterMenu01);
                }
                else if (index == 2)
                {
                    imageView.Background = GetDrawable(Resource.Color.FooterMenu02);
                    textView.Background = GetDrawable(Resource.Color.FooterMenu02);
                }
                else if (index == 3)
                {
                    imageView.Background = GetDrawable(Resource.Color.FooterMenu03);
                    textView.Background = GetDrawable(Resource.Color.FooterMenu03);
                }
                else if (index == 4)
                {
                    imageView.Background = GetDrawable(Resource.Color.FooterMenu04);
                    textView.Background = GetDrawable(Resource.Color.FooterMenu04);
                }
            }
            else if (androidDeviceSetting != null)
            {
                imageView.SetBackgroundColor(new Color(androidDeviceSetting.FooterMenuColorR(index), androidDeviceSetting.FooterMenuColorG(index), androidDeviceSetting.FooterMenuColorB(index)));
                textView.SetBackgroundColor(new Color(androidDeviceSetting.FooterMenuColorR(index), androidDeviceSetting.FooterMenuColorG(index), androidDeviceSetting.FooterMenuColorB(index)));
            }
        }

        #region プログレスバー

        /// <summary>
        /// Adds a centred overlay layer holding a hidden spinner to the decor view. Once the
        /// spinner exists, later calls do nothing.
        /// </summary>
        protected void InitProgressIndicator()
        {
            FrameLayout view = this.Window.DecorView as FrameLayout;
            if (view != null && progressIndicator == null)
            {
                progressIndicatorLayout = new RelativeLayout(this);
                progressIndicatorLayout.SetGravity(GravityFlags.Center);
                view.AddView(progressIndicatorLayout);
                progressIndicator = new ProgressBar(this);
                progressIndicator.Visibility = ViewStates.Invisible;
                progressIndicator.Indeterminate = true;
                progressIndicator.IndeterminateTintMode = PorterDuff.Mode.SrcIn;
                var drawable = progressIndicator.IndeterminateDrawable;
                if (drawable != null)
                {
                    // The tint plus an alpha of 128 out of 255 make the spinner half transparent.
                    drawable.SetColorFilter(new Color(GetColor(Resource.Color.transBlueColor)), PorterDuff.Mode.SrcIn);
                }
                if (drawable != null)
                {
                    drawable.SetAlpha(128);
                }
                var layout_params = new ViewGroup.LayoutParams(
                    ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                progressIndicatorLayout.AddView(progressIndicator, layout_params);
            }
        }

        /// <summary>
        /// Showing dims the window with a black layer at alpha 96 behind the spinner, and hiding
        /// makes that layer fully transparent again. The decor view is invalidated so the change is
        /// drawn at once.
        /// </summary>
        protected bool ShowProgressIndicator
        {
            get
            {
                return progressIndicator.Visibility == ViewStates.Visible;
            }
            set
            {
                if (progressIndicator == null)
                {
                    InitProgressIndicator();
                }
                if (value)
                {
                    progressIndicatorLayout.SetBackgroundColor(new Color(0, 0, 0, 96));
                    progressIndicator.Visibility = ViewStates.Visible;
                }
                else
                {
                    progressIndicatorLayout.SetBackgroundColor(new Color(0, 0, 0, 0));
                    progressIndicator.Visibility = ViewStates.Invisible;
                }
                this.Window.DecorView.Invalidate();
                this.Window.DecorView.RefreshDrawableState();
            }
        }

        #endregion プログレスバー

        /// <summary>
        /// Created together in InitProgressIndicator; the layout is the overlay layer and the bar
        /// sits inside it.
        /// </summary>
        private ProgressBar progressIndicator;
        private RelativeLayout progressIndicatorLayout;

    }
}
