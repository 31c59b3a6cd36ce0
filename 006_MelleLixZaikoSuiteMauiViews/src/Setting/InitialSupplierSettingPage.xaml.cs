/*
 * Runs a settings screen where the user picks a default supplier by typing, scanning or using
 * footer keys, then confirms it. Button clicks, label taps, function keys from the shared view
 * model and entry completion are all turned into an event string passed to PageStatusUpdate, which
 * dispatches on pageStatus to SupplierInputOperation or SupplierConfirmOperation. The chosen
 * supplier is held in slip.Supplier, while lookup results pass through
 * vmodel.MasterListOfDict["Q_Supplier"], which is set back to null once read. One-time setup runs
 * on the first Loaded event and is guarded by isLoaded. Flags on vcHelper (isPageStatusUpdate,
 * scanned, IsEnabledNextEvent) keep events from re-entering the state handling.
 */
using CommunityToolkit.Maui.Core;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls.Shapes;
using Color = Microsoft.Maui.Graphics.Color;
using Rect = Microsoft.Maui.Graphics.Rect;

namespace MelleLix.ZaikoSuite.Maui.Views.Setting;

/// <summary>
/// 初期値の仕入先設定画面クラス
/// </summary>
public partial class InitialSupplierSettingPage : ContentPage, IBasePage
{
    /// <summary>
    /// 
    /// </summary>
    public Action OnPageResult { get; set; }


    /// <summary>
    /// 
    /// </summary>
    private string supplierCode = "";

    /// <summary>
    /// 
    /// </summary>
    ArrivalResultSlip slip = new ArrivalResultSlip();

    /// <summary>
    /// 画面ヘルパークラスインスタンス
    /// </summary>
    VCHelper vcHelper;

    /// <summary>
    /// 
    /// </summary>
    PlatformService ps;

    /// <summary>
    /// 
    /// </summary>
    CommonViewModel vmodel;

    /// <summary>
    /// 
    /// </summary>
    bool isLoaded = false;

    /// <summary>
    /// 
    /// </summary>
    PageStatus pageStatus;

    /// <summary>
    /// 
    /// </summary>
    PartnerInputMode supplierInputMode;
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public InitialSupplierSettingPage()
	{
		InitializeComponent();

        vmodel = CommonViewModel.Instance;
        // The view model is a shared instance, so this handler also hears property changes meant
        // for other pages; Vmodel_PropertyChanged filters them out.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        vcHelper = new VCHelper(this);

        ps = vcHelper.PService;

		// The styling and completed-action calls run on every Loaded, but the isLoaded block runs
		// only the first time, so handlers added in SetEventHandler are attached once and a click
		// does not fire twice after the page reappears.
		this.Loaded += (_, _) =>
		{
            List<Entry> entries = new List<Entry> { InitialPartnerEntry };
            foreach ( Entry entry in entries )
            {
                ps.SetCompletedAction(entry, () =>
                {
                    PageStatusUpdate("EL_InputCompleted");
                });
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            ps.SetDrawble(PartnerCodeSettingLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(InitialPartnerDisplayLabel, DrawbleType.BlueFrameStyle);

            ps.SetUnfocusableEntry(PartnerCodeSettingLabel);
            ps.SetUnfocusableEntry(InitialPartnerDisplayLabel);

            if ( !isLoaded )
            {
                // 画面上のUI項目の設定：背景色、文言、サイズ
                SetUIItems();

                // 各種ハンドラ設定
                SetEventHandler();

                vcHelper.ViewLoaded();

                InitActivation();

                // isLoaded is set only after setup finishes, so property-change events that arrive
                // during setup are still ignored.
                isLoaded = true;
            }
        };
    }

    /// <summary>
    /// プロパティ変更ハンドラ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Acts only while this page is the visible shell page and fully loaded, because the shared
        // view model raises the same properties for every page.
        if ( Application.Current.MainPage is AppShell appShell
                && appShell.CurrentPage == this
                && isLoaded )
        {
            switch ( e.PropertyName )
            {
                case "FunctionKey":
                    // F1 to F4 map to Back, Switch, Clear and Confirm. A key acts only while its
                    // button is visible, and the keyboard is hidden afterwards. The handlers
                    // ignore sender and args, so passing null is enough.
                    switch ( vmodel.FunctionKey )
                    {
                        case "F1":
                            if ( BackButton.IsVisible )
                            {
                                BackButton_Clicked(null, null);
                                InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F2":
                            // Visibility is read from InputSwitchButton while SwitchButton_Clicked
                            // is called; both raise EL_InputChange, so the effect is the same.
                            if ( InputSwitchButton.IsVisible )
                            {
                                SwitchButton_Clicked(null, null);
                                InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F3":
                            if ( ClearButton.IsVisible )
                            {
                                ClearButton_Clicked(null, null);
                                InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F4":
                            if ( ConfirmButton.IsVisible )
                            {
                                ConfirmButton_Clicked(null, null);
                                InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                    }
                    break;
                case "ReceivedKeyData":
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;
                case "CompletedKeyData":
                    // A completed-key notification is handled the same way as pressing Enter in
                    // the entry.
                    PageStatusUpdate("EL_InputCompleted");
                    break;
            }
        }
    }

    /// <summary>
    /// TextChanged姙購道、Focused姙購道、Unfocused姙購道、Completed姙購道のイベントハンドラによる
    /// 文字入力制御が可能なUIエレメントを対象にして、現在入力制御が可能なUIエレメントの
    /// 参照を返却します。
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
    {
        InputView entry = null;
        // Only SupplierInput has an editable entry; in SupplierConfirm null is returned, so no
        // element takes text input.
        switch ( pageStatus )
        {
            case PageStatus.SupplierInput:
                entry = InitialPartnerEntry;
                break;
        }
        return entry;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public ScannerTargetItem GetScannerTargetItem()
    {
        ScannerTargetItem scannerTargetItem = ScannerTargetItem.Default;
        // The scan target follows the input mode: Code scans as Supplier and Name as SupplierName;
        // SupplierConfirm keeps Default.
        switch ( pageStatus )
        {
            case PageStatus.SupplierInput:
                if ( supplierInputMode == PartnerInputMode.Code )
                {
                    scannerTargetItem = ScannerTargetItem.Supplier;
                }
                else
                {
                    scannerTargetItem = ScannerTargetItem.SupplierName;
                }
                break;
        }
        return scannerTargetItem;
    }

    /// <summary>
    /// 画面上のUI項目の設定：背景色、文言、サイズ、その他
    /// </summary>
    private void SetUIItems()
    {
        // ヘッダーメニューメッセージ文言
        TitleLabel.Text = "仕入先初期値";

        InitialPartnerEntry.Placeholder = $"{ItemName.Instance[Items.Supplier]}を入力";

        // The indexes 1 to 4 follow the same order as the F1 to F4 keys handled in
        // Vmodel_PropertyChanged.
        vcHelper.SetFooterMenuBackColor(BackButton,
                                        BackLabel,
                                        1);
        vcHelper.SetFooterMenuBackColor(SwitchButton,
                                        SwitchLabel,
                                        2);
        vcHelper.SetFooterMenuBackColor(ClearButton,
                                        ClearLabel,
                                        3);
        vcHelper.SetFooterMenuBackColor(ConfirmButton,
                                        ConfirmLabel,
                                        4);
    }

    /// <summary>
    /// 各種ハンドラ設定
    /// </summary>
    private void SetEventHandler()
    {
        ps.SetEventHandler(this, HeaderScrollView);

        List<Entry> entries = new List<Entry>() { InitialPartnerEntry };
        foreach ( var entry in entries )
        {
            entry.TextChanged += (sender, e) =>
            {
                // Text changes made while PageStatusUpdate is running, such as clearing or filling
                // the entry, are skipped here so they do not re-enter the state handling.
                if ( !vcHelper.isPageStatusUpdate )
                {
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

        InitialPartnerScanImageButton.Clicked += ScanButton_Clicked;
        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        ClearButton.Clicked += ClearButton_Clicked;
        ConfirmButton.Clicked += ConfirmButton_Clicked;

        // 入力モード切り替えボタン領域を追加
        InputSwitchButton.Clicked += InputSwitchButton_Clicked;
        var inputModeTap = new TapGestureRecognizer();
        inputModeTap.Tapped += InputSwitchButton_Clicked;
        // Tapping the input-mode label has the same effect as pressing the mode switch button.
        PartnerInputModeLabel.GestureRecognizers.Add(inputModeTap);

        // 標準メニューボタン領域を追加
        var backTap = new TapGestureRecognizer();
        backTap.Tapped += BackButton_Clicked;
        // Each footer label gets a tap recognizer bound to the same handler as its button, so
        // either area triggers the action.
        BackLabel.GestureRecognizers.Add(backTap);
        var switchTap = new TapGestureRecognizer();
        switchTap.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(switchTap);
        var clearTap = new TapGestureRecognizer();
        clearTap.Tapped += ClearButton_Clicked;
        ClearLabel.GestureRecognizers.Add(clearTap);
        var confirmTap = new TapGestureRecognizer();
        confirmTap.Tapped += ConfirmButton_Clicked;
        ConfirmLabel.GestureRecognizers.Add(confirmTap);

        // 背景タップ時のスキャン起動
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(tapGesture);
        // One recognizer instance is shared by the header and detail stacks, so a tap in either
        // one goes to background_Tapped.
        DetailStack.GestureRecognizers.Add(tapGesture);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);
        Grid partnerGrid = null;
        Border scanImageButton = null;
        switch ( pageStatus )
        {
            case PageStatus.SupplierInput:
                partnerGrid = InitialPartnerGrid;
                scanImageButton = InitialPartnerScanButton;
                break;
            case PageStatus.SupplierConfirm:
                break;
        }
        // Only SupplierInput sets the grid and button, so background taps in SupplierConfirm do
        // nothing beyond hiding the keyboard.
        if ( partnerGrid != null && scanImageButton != null )
        {
            var buttonMargin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

            // Gridの相対位置
            var tapPosition = e.GetPosition(partnerGrid);

            // ImageButtonを包含する領域の識別
            Rect? scanImageButtonRect = null;
            if ( scanImageButton.IsVisible )
            {
                // The hit area is the scan button grown by the margin on each side. For example, a
                // 40x40 button at (200,10) with margin 8 gives a rect of (192,2,56,56), so a tap
                // at (195,5) still starts a scan.
                scanImageButtonRect = new Rect(
                    scanImageButton.Bounds.X - buttonMargin,
                    scanImageButton.Bounds.Y - buttonMargin,
                    scanImageButton.Width + (buttonMargin * 2),
                    scanImageButton.Height + (buttonMargin * 2)
                );
            }

            // 識別された領域に「背景タップによる相対位置情報」が包含された場合
            if ( tapPosition.HasValue && scanImageButtonRect.HasValue )
            {
                if ( scanImageButtonRect.Value.Contains(tapPosition.Value.X, tapPosition.Value.Y) )
                {
                    ScanButton_Clicked(sender, e);
                }
            }
        }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Buttons and their tap labels are switched together, so neither route can fire while they
        // are disabled.
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        ClearButton.IsEnabled = isEnabled;
        ClearLabel.IsEnabled = isEnabled;
        ConfirmButton.IsEnabled = isEnabled;
        ConfirmLabel.IsEnabled = isEnabled;
    }

    /// <summary>
    /// Entryへの入力完了時、スキャンしたバーコードにより、発生した入力値を処理する
    /// </summary>
    /// <param name="isInit">フォーカスイベント中、フォーカスイベント後のいずれかの場合はtrue、通常はfalse</param>
    private void SupplierInputProcess(string inputData, string barType, bool isInit = false)
    {
        try
        {
            string inputText = inputData;
            // Empty input is ignored entirely: no beep, no lookup and no status change.
            if ( !string.IsNullOrEmpty(inputText) )
            {
                // BeepOK is skipped when vcHelper.scanned is set.
                if ( !vcHelper.scanned )
                {
                    vmodel.BeepOK();
                }

                /*
                 * メモ　入力モードによって仕入先の検索方法を変更する
                 */
                vcHelper.SupplierInputAsync(inputData, supplierInputMode, barType, (result) => {
                    // A failed lookup clears the display and returns focus to the entry. It
                    // returns before IsEnabledNextEvent(true) is reached.
                    if ( !result )
                    {
                        SupplierDispClear();
                        InitialPartnerEntry.Focus();
                        return;
                    }

                    // 画面遷移にて想定される画面表示の変化がなければ、入力決定後の表示へ。必要な時は、遷移先の対応を量徹底
                    if ( !vcHelper.TransitionSupplierInput(supplierInputMode, slip) && vmodel.MasterListOfDict["Q_Supplier"] != null )
                    {
                        var suppliers = vmodel.MasterListOfDict["Q_Supplier"].Select(x => x as MelleLix.ZaikoSuite.DataModel.Master.Supplier).ToList();
                        if ( suppliers.Count == 1 )
                        {
                            slip.Supplier = suppliers[0];
                            InitialPartnerEntry.Text = slip.Supplier.Code.CodeValue;
                            InitialPartnerNameLabel.Text = slip.Supplier.ShortNameOrCombinedName;

                            // キーボード閉じる
                            InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);
                        }

                        vmodel.MasterListOfDict["Q_Supplier"] = null;

                        SupplierConfirmActivation();
                    }

                    // Called with true here, whereas the operation guards call
                    // IsEnabledNextEvent(false) before acting on completed, delete or back events.
                    vcHelper.IsEnabledNextEvent(true);
                });
            }
        }
        catch ( Exception ex )
        {
            // Only exceptions thrown before or while starting the asynchronous lookup reach this
            // block; it resets the display and returns to input status.
            SupplierDispClear();
            SupplierInputActivation();
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 戻るボタンイベントによらない物理ボタンによるハンドリングを行うOS端末の場合にのみ使用
    /// </summary>
    /// <returns></returns>
    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back press, so the page is left only through the
        // EL_Back handling.
        return true;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_InputChange");
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_InputChange");
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ClearButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Delete");
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ConfirmButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_InputCompleted");
    }

    /// <summary>
    /// スキャンボタン押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        // ソフトキーボード非表示
        InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);

        vcHelper.ShowScannerPage(false);   //スキャン画面を呼び出す。
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="element"></param>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // The flag stays set while the event is being handled, so TextChanged caused by code
            // here is not treated as user input.
            vcHelper.isPageStatusUpdate = true;
            switch ( pageStatus )
            {
                case PageStatus.SupplierInput:
                    SupplierInputOperation(element);
                    break;
                case PageStatus.SupplierConfirm:
                    SupplierConfirmOperation(element);
                    break;
            }
        }
        catch ( Exception ex )
        {
            vcHelper.ExceptionHandling(ex);
        }
        finally
        {
            // Runs after every event, including failed ones, so the auto-logout timer is reset and
            // the reentry flag is always cleared. Lookup callbacks that finish later run after
            // this reset.
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// 仕入先の入力操作モードの表示をアクティベートする。
    /// </summary>
    private void SupplierInputActivation()
    {
        pageStatus = PageStatus.SupplierInput;


        EnableControls(pageStatus);

        Task.Run(async () =>
        {
            // The 100 ms delay lets the code display settle before focus is set, and the focus
            // work is sent back to the main thread because UI elements must be touched there.
            await Task.Delay(100); // コード表示取得後に動作遅延対策
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ps.SetFocusAndHydeKeyboard(InitialPartnerEntry);
                // Places the cursor after the last character. For example, text "1234" gives
                // CursorPosition 4.
                InitialPartnerEntry.CursorPosition = InitialPartnerEntry.Text.Length;   //コードの文字末にカーソルを当てる
            });
        });

        //入力モードの表示
        vcHelper.DisplayPartnerInputMode(supplierInputMode, PartnerInputModeLabel, InitialPartnerEntry);
    }

    /// <summary>
    /// 仕入先の確定操作モードをアクティベートする。
    /// </summary>
    private void SupplierConfirmActivation()
    {
        pageStatus = PageStatus.SupplierConfirm;

        EnableControls(pageStatus);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="element"></param>
    private void SupplierInputOperation(string element)
    {
        try
        {
            // Completed, delete and back events are dropped while IsEnabledNextEvent(false)
            // returns false. Text changes, scans and mode switches always pass.
            if ( (element == "EL_InputCompleted" || element == "EL_Delete" || element == "EL_Back")
                && !vcHelper.IsEnabledNextEvent(false) )
            {
                return;
            }

            switch ( element )
            {
                case "EL_TextChange":
                    if ( !vmodel.ScanButtonOff )
                    {
                        // The scan button shows only while the entry is empty, unless
                        // vmodel.ScanButtonOff suppresses this update.
                        InitialPartnerScanButton.IsVisible = InitialPartnerEntry.Text == "";
                    }
                    break;
                case "EL_InputScan":
                    SupplierInputProcess(vcHelper.scanData, vcHelper.barcodeType, false);
                    break;
                case "EL_InputCompleted":
                    SupplierInputProcess(InitialPartnerEntry.Text, "", false);
                    break;
                case "EL_InputChange":
                    // Switches between Code and Name. For example, Code becomes Name, and a second
                    // press returns to Code.
                    supplierInputMode = supplierInputMode == PartnerInputMode.Code ? PartnerInputMode.Name : PartnerInputMode.Code;
                    vcHelper.DisplayPartnerInputMode(supplierInputMode, PartnerInputModeLabel, InitialPartnerEntry);
                    break;
                case "EL_Supplier_Select":
                    // The entry is then filled with the supplier code, so the mode is forced to
                    // Code to match what is shown.
                    supplierInputMode = PartnerInputMode.Code;
                    InitialPartnerEntry.Text = slip.Supplier.Code.CodeValue;
                    InitialPartnerNameLabel.Text = slip.Supplier.ShortNameOrCombinedName;

                    SupplierConfirmActivation();

                    vmodel.MasterListOfDict["Q_Supplier"] = null;
                    break;
                case "EL_Delete":
                    // On "はい", the stored code and slip are reset, the empty default is saved, the
                    // setting labels show "なし" and input status resumes. "いいえ" does nothing.
                    vcHelper.ShowWarningMessage("確認", $"設定済{ItemName.Instance[Items.Supplier]}をクリアしますか？",
                        () => //「はい」ボタンイベントハンドラ
                        {
                            vmodel.BeepRegister();
                            supplierCode = "";
                            slip.Supplier = new Supplier();

                            saveDefaultValues();

                            PartnerCodeSettingLabel.Text = "なし";
                            PartnerNameSettingLabel.Text = " ";

                            SupplierInputActivation();
                        },
                        () => //「いいえ」ボタンイベントハンドラ
                        {
                        },
                        "はい", "いいえ");
                    break;
                case "EL_Back":
                    PopAsync();
                    break;
            }            
        }
        catch ( Exception ex )
        {
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="element"></param>
    private void SupplierConfirmOperation(string element)
    {
        try
        {
            // Only completed and back events are handled in this status, and both are held back
            // while IsEnabledNextEvent(false) returns false.
            if ( (element == "EL_InputCompleted" || element == "EL_Back")
                && !vcHelper.IsEnabledNextEvent(false) )
            {
                return;
            }

            switch ( element )
            {
                case "EL_InputCompleted":
                    // The steps run in order on the main thread: disable buttons, beep, save, show
                    // the saved supplier, clear the entry, wait 1.5 s, pop and re-enable. The
                    // footer stays disabled during the wait, so a second confirm cannot save
                    // again.
                    Task.Run(() => 
                    {
                        MainThread.BeginInvokeOnMainThread(async () => 
                        {
                            TransitionButtonEnabled(false);

                            vmodel.BeepRegister();

                            saveDefaultValues();

                            // The labels must read slip.Supplier before SupplierDispClear replaces
                            // it with an empty Supplier on the next step.
                            PartnerCodeSettingLabel.Text = slip.Supplier.Code.CodeValue;
                            PartnerNameSettingLabel.Text = slip.Supplier.ShortNameOrCombinedName;

                            SupplierDispClear(false);

                            await Task.Delay(1500);
                            PopAsync();

                            TransitionButtonEnabled();
                        });
                    });
                    break;
                case "EL_Back":
                    // Back from confirm discards the chosen supplier and returns to editing,
                    // rather than leaving the page.
                    SupplierDispClear();
                    SupplierInputActivation();
                    break;
            }
        }
        catch ( Exception ex )
        {
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 
    /// </summary>
    private void SupplierDispClear(bool isModeClear = false)
    {
        // ContainsKey is checked first so that clearing also works before any lookup has stored a
        // list.
        if ( vmodel.MasterListOfDict.ContainsKey("Q_Supplier") )
        {
            vmodel.MasterListOfDict["Q_Supplier"] = null;
        }

        if ( isModeClear )
        {
            // The input mode resets to Code only when isModeClear is true; otherwise the current
            // mode and its label stay as they are.
            supplierInputMode = PartnerInputMode.Code;
            vcHelper.DisplayPartnerInputMode(supplierInputMode, PartnerInputModeLabel, InitialPartnerEntry);
        }

        // slip.Supplier gets a new empty Supplier instead of null, and the entry, placeholder and
        // both labels are blanked to match.
        slip.Supplier = new Supplier();
        InitialPartnerEntry.Placeholder = "";
        InitialPartnerEntry.Text = "";
        InitialPartnerDisplayLabel.Text = "　";
        InitialPartnerNameLabel.Text = "";
    }
}
