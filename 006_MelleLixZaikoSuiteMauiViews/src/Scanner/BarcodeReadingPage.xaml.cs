/*
 * Runs a barcode verification screen: the user scans or types a barcode, and the page shows its
 * symbology, length and content, plus warnings where the system settings would treat it
 * differently in normal use. The page is a two-state machine (BarcodeInput, BarcodeConfirm) held
 * in pageStatus. Taps, text changes, scanner results, key events from the shared view model and
 * back requests are all turned into element strings and passed to PageStatusUpdate, which
 * dispatches on the current state. vcHelper's isPageStatusUpdate flag and its next-event gate
 * coordinate these paths. Setup runs once from the Loaded handler, and PopAsync detaches from the
 * shared view model before navigating away.
 */
using CommunityToolkit.Maui.Alerts;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Scanner;

public partial class BarcodeReadingPage : ContentPage, IBasePage
{
    /// <summary>
    /// Created with this page in the constructor; supplies the platform service, scanned data and
    /// type, the next-event gate and exception handling used throughout the page.
    /// </summary>
    private VCHelper vcHelper;
    private PlatformService ps;
    /// <summary>
    /// The shared CommonViewModel.Instance; because it outlives this page, the PropertyChanged
    /// subscription made in the constructor is removed in PopAsync.
    /// </summary>
    private CommonViewModel vmodel;
    /// <summary>
    /// Guards the one-time setup in the Loaded handler, and until it is set Vmodel_PropertyChanged
    /// ignores every view-model change.
    /// </summary>
    private bool isLoaded = false;
    // OnAppearingの発生順序がアプリケーションの起動方法によって異なるため
    // ViewModel.CurrentPageViewを直接見れない（2024/01/19）
    // -> AppShell.CurrentPageを追加

    public Action? OnPageResult { get; set; }

    /// <summary>
    /// Current state; starts at BarcodeInput and is changed only by BarcodeInputActivation and
    /// BarcodeConfirmActivation, while the handlers below branch on it.
    /// </summary>
    private PageStatus pageStatus = PageStatus.BarcodeInput;

    public BarcodeReadingPage()
    {
        InitializeComponent();

        vmodel = CommonViewModel.Instance;
        // Subscribing before the page has loaded is harmless, because the handler returns early
        // until isLoaded is true.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // Styling of the entry and labels runs on every Loaded event, but the block guarded by
        // isLoaded runs only once, so event handlers are not attached twice.
        this.Loaded += (_, _) =>
        {
            // 個別のページステータス遷移が発生しても、ここは通過しないっぽい
            // （自身でポップした場合は除く）
            var entries = new List<Entry> { TargetEntry };
            foreach (var entry in entries)
            {
                // Completing the entry takes the same route as the CompletedKeyData notification:
                // both reach PageStatusUpdate with "EL_InputCompleted".
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            ps.SetDrawble(TargetDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(BarcodeContentDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetUnfocusableEntry(BarcodeContentDisplayLabel);

            // Handlers are attached and vcHelper.ViewLoaded runs before InitActivation puts the
            // page into its input state. isLoaded is set last, so view-model events are ignored
            // until that state exists.
            if (!isLoaded)
            {
                SetUIItems();
                SetEventHandler();
                vcHelper.ViewLoaded();
                InitActivation();
                isLoaded = true;
            }
        };
    }

    private void Vmodel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var app = Application.Current;
        var currentPage = (app!.MainPage as AppShell)?.CurrentPage;
        // Only the page currently shown by the AppShell reacts, because the view model is shared
        // across pages. If MainPage is not an AppShell, currentPage is null and nothing is
        // handled.
        if (currentPage == this && isLoaded)
        {
            switch (e.PropertyName)
            {
                case "FunctionKey":
                    switch (vmodel.FunctionKey)
                    {
                        // F1 acts as the footer back button, but only while that button is
                        // visible. BackButton_Clicked ignores its arguments, so nulls are passed.
                        case "F1":
                            if (BackButton.IsVisible)
                            {
                                BackButton_Clicked(null, null!);
                                TargetEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case "ReceivedKeyData":
                    // Hands the key data to vcHelper.KeyRecv; per the note in GetCurrentEntry,
                    // KeyRecv asks this page which entry to type into.
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;
                case "CompletedKeyData":
                    PageStatusUpdate("EL_InputCompleted");
                    break;
            }
        }
    }

    /// <summary>
    /// Returns null in BarcodeConfirm, so key data is not routed into an entry while results are
    /// shown. EnableControls also skips footer setup when the result is null.
    /// </summary>
    public InputView? GetCurrentEntry()
    {
        // キーボード連動を行うエントリオブジェクトを返す（呼出元：VCHelper.KeyRecv）
        // テキスト送信機能もここにエントリが設定されていないと動作しない
        // 未入力状態のエントリを返すように制御する必要がある（勝手に文字が入力されることがるため）
        InputView? currentEntry = null;
        switch (pageStatus)
        {
            case PageStatus.BarcodeInput:
                currentEntry = TargetEntry;
                break;
            case PageStatus.BarcodeConfirm:
                break;
        }

        return currentEntry;
    }

    /// <summary>
    /// Both known states map to BarcodeReading; any other status would leave the result at Default.
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        ScannerTargetItem targetItem = ScannerTargetItem.Default;

        switch (pageStatus)
        {
            case PageStatus.BarcodeInput:
            case PageStatus.BarcodeConfirm:
                targetItem = ScannerTargetItem.BarcodeReading;
                break;
        }

        return targetItem;
    }

    private void SetUIItems()
    {
        TitleLabel.Text = "バーコード検証";
        TargetEntry.Keyboard = Keyboard.Email;

        // フッターメニュー制御
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel);
    }

    private void SetEventHandler()
    {
        ps.SetEventHandler(this, HeaderScrollView);

        var entries = new List<Entry> { TargetEntry };
        foreach (var entry in entries)
        {
            // isPageStatusUpdate is true while PageStatusUpdate runs. Text changes the page makes
            // itself, such as clearing TargetEntry after a read, therefore do not re-enter the
            // state machine as "EL_TextChange".
            entry.TextChanged += (object? sender, TextChangedEventArgs e) =>
            {
                if (!vcHelper.isPageStatusUpdate)
                {
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

        TargetScanImageButton.Clicked += ScanButton_Clicked;
        // ContentCopyButtonはラベル部とアイコン部の2つのボタン状部がある
        // ラベル部はPlatformUPdateManager.ResourceDictionaryUpdate関数の
        // Clickableコントロールを調べるリストに追加済み
        ContentCopyImageButton.Clicked += ContentCopyButton_Clicked;
        // フッターメニュー制御
        BackButton.Clicked += BackButton_Clicked;

        // The label beside the back button is tappable too, so both the button and its label lead
        // to "EL_Back".
        var backTapGestureRecognizer = new TapGestureRecognizer();
        backTapGestureRecognizer.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(backTapGestureRecognizer);

        // One recognizer instance is shared by HeaderStack and DetailStack. A tap on either
        // background hides the keyboard and may count as a tap on the scan button.
        var background_tapControl_tapGesture = new TapGestureRecognizer();
        background_tapControl_tapGesture.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(background_tapControl_tapGesture);
        DetailStack.GestureRecognizers.Add(background_tapControl_tapGesture);
    }

    /// <summary>
    /// Treats a tap close to the scan button as a press of it, which widens its effective hit area.
    /// </summary>
    private void background_Tapped(object? sender, TappedEventArgs e)
    {
        TargetEntry.HideSoftInputAsync(CancellationToken.None);

        View? parent = null;
        View? child = null;
        switch (pageStatus)
        {
            case PageStatus.BarcodeInput:
                parent = TargetGrid;
                child = TargetScanButton;
                break;
            case PageStatus.BarcodeConfirm:
                break;
        }
        // A target exists only in BarcodeInput; in BarcodeConfirm parent stays null and the tap
        // only hides the keyboard.
        if (parent != null && child != null)
        {
            // The button rectangle is grown by the margin on every side. For example, bounds at
            // (100, 10) sized 40x40 with a margin of 8 become a rect at (92, 2) sized 56x56, and
            // the tap position is tested against it relative to TargetGrid.
            double mergin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var parentTapPoint = e.GetPosition(parent);
            Rect? childRect = null;
            // A hidden scan button gets no hit rectangle, so taps near it do nothing beyond hiding
            // the keyboard.
            if (child.IsVisible)
                childRect = new Rect(child.Bounds.X - mergin, child.Bounds.Y - mergin,
                    child.Width + (mergin * 2), child.Height + (mergin * 2));
            if (parentTapPoint != null && childRect != null)
            {
                if ((bool)childRect?.Contains(parentTapPoint.Value.X, parentTapPoint.Value.Y))
                {
                    ScanButton_Clicked(sender, e);
                }
            }
        }
    }

    /// <summary>
    /// ボタンイベント中の再度のクリック防止用
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // フッターメニュー制御
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
    }

    /// <summary>
    /// バーコード入力処理
    /// </summary>
    /// <param name="inputData"></param>
    /// <param name="barType"></param>
    private void BarcodeInputProcess(string inputData, string barType)
    {
        // On any exception the result display is cleared, the page returns to BarcodeInput, and
        // the exception goes to vcHelper.ExceptionHandling.
        try
        {
            var inputNo = inputData;
            // Empty input, such as completing an empty entry, is ignored: no beep, no display
            // change and no state change.
            if (!string.IsNullOrEmpty(inputData))
            {
                //読込処理
                if (!vcHelper.scanned)
                    vmodel.BeepOK();
                int barcodeType;
                // Typed input arrives with an empty barType and is classified from its text by
                // CommonFunc.GetBarcordType. Scanned input is classified from the scanner's type
                // string, and GetBarcordTypeForReading may rewrite inputNo through ref, so the
                // length and content shown come from the rewritten value.
                if (barType == "")
                    barcodeType = CommonFunc.GetBarcordType(inputNo);
                else
                    barcodeType = vcHelper.GetBarcordTypeForReading(barType, ref inputNo);

                // シンボル種類
                BarcodeTypeDisplayLabel.Text = this.BarcodeTypeString(barcodeType);

                // 文字数
                BarcodeDigitsDisplayLabel.Text = inputNo.Length.ToString();

                // 読み取った内容
                BarcodeContentDisplayLabel.Text = inputNo;

                // 警告
                if (this.CheckSymbol(barcodeType))
                {
                    // CheckSymbol returns true when the reading setting for this symbology is off,
                    // so the warning names it as not allowed in normal use.
                    BarcodeTypeWarningLabel.Text = "通常運用では不許可のシンボルです。";
                    BarcodeTypeWarningLabel.IsVisible = true;
                }
                else
                {
                    BarcodeTypeWarningLabel.Text = "";
                }

                // 読み取った内容のガイダンス
                // Code39でCheckDigitチェックがオン
                if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.CODE39 &&
                    vmodel.SystemSettings.Code39EnableCheckDigit)
                {
                    // CODE39 with check-digit validation enabled: the guidance is shown, and the
                    // check digit is validated on inputNo after any rewriting.
                    BarcodeContentGuidanceLabel.Text = "通常運用ではチェックデジットの照合が有効です。";
                    BarcodeContentGuidanceLabel.IsVisible = true;

                    if (!CommonFunc.ValidateCode39CheckDigit(inputNo))
                    {
                        BarcodeContentWarningLabel.Text = "上記内容はチェックデジットが不正です。";
                        BarcodeContentWarningLabel.IsVisible = true;
                    }
                    else
                    {
                        BarcodeContentWarningLabel.Text = "";
                        BarcodeContentWarningLabel.IsVisible = false;
                    }
                }
                // Codabar
                else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.CODABAR)
                {
                    // Codabar always shows the start/stop guidance, and adds a warning when the
                    // setting to output start/stop characters is off.
                    BarcodeContentGuidanceLabel.Text = "上記内容はスタートストップキャラクタを含んでいます。";
                    BarcodeContentGuidanceLabel.IsVisible = true;

                    if (!vmodel.SystemSettings.CodabarOutputStartStopCharacter)
                    {
                        BarcodeContentWarningLabel.Text = "通常運用ではスタートストップキャラクタの出力がオフになっています。";
                        BarcodeContentWarningLabel.IsVisible = true;
                    }
                    else
                    {
                        BarcodeContentWarningLabel.Text = "";
                        BarcodeContentWarningLabel.IsVisible = false;
                    }
                }
                // UPCA
                else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.UPCA)
                {
                    // UPC-A has no guidance; the warning text depends on the leading-zero setting.
                    BarcodeContentGuidanceLabel.Text = "";
                    BarcodeContentGuidanceLabel.IsVisible = false;

                    if (vmodel.SystemSettings.UPCAAddLeadingZero)
                    {
                        BarcodeContentWarningLabel.Text = "通常運用では先頭に\"0\"を付加します。";
                        BarcodeContentWarningLabel.IsVisible = true;
                    }
                    else
                    {
                        BarcodeContentWarningLabel.Text = "";
                        BarcodeContentWarningLabel.IsVisible = true;
                    }
                }
                else
                {
                    // Every other symbology clears and hides both the guidance and the warning.
                    BarcodeContentGuidanceLabel.Text = "";
                    BarcodeContentGuidanceLabel.IsVisible = false;
                    BarcodeContentWarningLabel.Text = "";
                    BarcodeContentWarningLabel.IsVisible = false;
                }

                // On the PageStatusUpdate path this clear happens while isPageStatusUpdate is
                // true, so the TextChanged handler does not raise another update.
                TargetEntry.Text = "";

                //読込完了ﾌﾟﾛｾｽへ
                BarcodeConfirmActivation();
                // After switching to BarcodeConfirm, calls IsEnabledNextEvent(true), the
                // counterpart of the IsEnabledNextEvent() check at the top of the operation
                // methods.
                vcHelper.IsEnabledNextEvent(true);
            }
        }
        catch (Exception ex)
        {
            // Returns to the input state with the type, digits, content and entry cleared.
            BarcodeDispClear();
            BarcodeInputActivation();
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// ハードウェアバックボタンが押された時
    /// </summary>
    /// <returns></returns>
    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back press. Leaving the page therefore goes through
        // the footer button, its label or F1, all of which reach PopAsync via "EL_Back".
        return true;
    }

    private void BackButton_Clicked(object? sender, System.EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    private void ScanButton_Clicked(object? sender, System.EventArgs e)
    {
        TargetEntry.HideSoftInputAsync(CancellationToken.None);
        vcHelper.ShowScannerPage(true);
    }

    private void ContentCopyButton_Clicked(object? sender, System.EventArgs e)
    {
        // Nothing has been read yet, so there is nothing to copy.
        if (BarcodeContentDisplayLabel.Text == "")
        {
            return;
        }

        // Clipboard and toast calls are posted to the main thread. The toast appears only when
        // ps.BarcodeReadingToastCheck() is true. Because this path bypasses PageStatusUpdate, the
        // auto-logout timer is refreshed here.
        Task.Run(() =>
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Clipboard.Default.SetTextAsync(BarcodeContentDisplayLabel.Text);

                if (ps.BarcodeReadingToastCheck())
                {
                    var cancellationTokenSource = new CancellationTokenSource();
                    var toast = Toast.Make("クリップボードにコピーしました。",
                        CommunityToolkit.Maui.Core.ToastDuration.Long, 14);
                    await toast.Show(cancellationTokenSource.Token);
                }
                AutoLogoutManager.UpdateAutoLogoutTimer();
            });
        });
    }

    /// <summary>
    /// Single entry point for page events; the elements used are "EL_TextChange", "EL_InputScan",
    /// "EL_InputCompleted" and "EL_Back". The default "" matches no case, so it only refreshes the
    /// auto-logout timer.
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // Stays true for the whole dispatch and is reset in finally even if a handler throws,
            // so TextChanged stays suppressed only while the page itself is updating.
            vcHelper.isPageStatusUpdate = true;

            switch (pageStatus)
            {
                case PageStatus.BarcodeInput:
                    BarcodeInputOperation(element);
                    break;
                case PageStatus.BarcodeConfirm:
                    BarcodeConfirmOperation(element);
                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
        finally
        {
            // フッターメニューのボタンイベント以外にここを通るイベントが多くあるため
            // ボタンイベントのフラグはフッターメニューの処理終了後に設定
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// [状態]入力中の表示設定を行う
    /// </summary>
    private void BarcodeInputActivation()
    {
        // Sets the state first, because EnableControls and GetCurrentEntry both read pageStatus.
        pageStatus = PageStatus.BarcodeInput;

        //■ウィンドウ表示を切り替える
        EnableControls(pageStatus);

        //バーコード入力コントロールへﾌｫｰｶｽ設定
        Task.Run(async () =>
        {
            // Focus is set after a 100 ms delay on a background task and then posted to the main
            // thread, so it happens after this method and EnableControls return. The cursor is
            // placed at the end of any existing text.
            await Task.Delay(100);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ps.SetFocusAndHydeKeyboard(TargetEntry);
                TargetEntry.CursorPosition = TargetEntry.Text.Length;
            });
        });
    }

    /// <summary>
    /// [状態]読込確認の表示設定を行う
    /// </summary>
    private void BarcodeConfirmActivation()
    {
        pageStatus = PageStatus.BarcodeConfirm;

        //■ウィンドウ表示を切り替える
        EnableControls(pageStatus);
    }

    /// <summary>
    /// [状態]入力中の処理を行う
    /// </summary>
    /// <param name="element"></param>
    private void BarcodeInputOperation(string element)
    {
        try
        {
            // ボタンイベント発生条件
            if (element == "EL_InputCompleted" || element == "EL_Delete" || element == "EL_Back")
            {
                // Only completion, delete and back events pass through the gate. When
                // vcHelper.IsEnabledNextEvent() is false they are dropped, so a repeated tap or
                // key does not read or pop twice. Text changes and scans bypass the gate.
                if (!vcHelper.IsEnabledNextEvent())
                {
                    // 多重発火を防ぐためここで処理を返す（フラグはアラートを出す場合に設定）
                    return;
                }
            }

            switch (element)
            {
                case "EL_TextChange":
                    // スキャンボタンのオンオフ
                    if (vmodel.ScanButtonOff)
                        break;

                    // When the scan button setting is off, visibility is left alone; otherwise the
                    // button shows only while the entry is empty.
                    TargetScanButton.IsVisible = TargetEntry.Text == "";
                    break;
                case "EL_InputScan":
                    // Scanner results come as "EL_InputScan", with the data and type held on
                    // vcHelper. Typed input uses the entry text with an empty type, which selects
                    // text-based classification.
                    BarcodeInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    BarcodeInputProcess(TargetEntry.Text, "");
                    break;
                case "EL_Back":
                    PopAsync();
                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// [状態]読込確認の処理を行う
    /// </summary>
    /// <param name="element"></param>
    private void BarcodeConfirmOperation(string element)
    {
        try
        {
            // In the confirm state a new scan or completed entry is processed again, so results
            // are replaced without first returning to BarcodeInput. "EL_TextChange" is not handled
            // here, so scan-button visibility is not updated while results are shown.
            if (element == "EL_InputCompleted" || element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }

            switch (element)
            {
                case "EL_InputScan":
                    BarcodeInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    BarcodeInputProcess(TargetEntry.Text, "");
                    break;
                case "EL_Back":
                    PopAsync();
                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 読込結果表示をクリアする
    /// </summary>
    private void BarcodeDispClear()
    {
        // Clears the entry, type, digits and content labels; the guidance and warning labels are
        // not touched here.
        TargetEntry.Text = "";
        BarcodeTypeDisplayLabel.Text = "";
        BarcodeDigitsDisplayLabel.Text = "";
        BarcodeContentDisplayLabel.Text = "";
    }

    /// <summary>
    /// コントロールの有効無効を設定する
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        // フッターメニューの表示モード
        var circleBGColorMode = FooterMenuType.Space;
        // Of the four footer modes, only the circle background is later changed (to Back); the
        // rest stay Space.
        var textColorMode = FooterMenuType.Space;
        var iconColorMode = FooterMenuType.Space;
        var textBGColorMode = FooterMenuType.Space;

        // バーコード入力
        TargetEntry.IsVisible = true;

        // 読込結果
        DetailGrid1.IsVisible = status == PageStatus.BarcodeConfirm;
        // The entry stays visible in both states, so a new barcode can be entered while results
        // are shown; result controls are visible only in BarcodeConfirm.
        BarcodeTypeDisplayLabel.IsVisible = status == PageStatus.BarcodeConfirm;
        BarcodeDigitsDisplayLabel.IsVisible = status == PageStatus.BarcodeConfirm;
        BarcodeContentDisplayLabel.IsVisible = status == PageStatus.BarcodeConfirm;
        ContentCopyButton.IsVisible = status == PageStatus.BarcodeConfirm;

        BackLabel.Text = "メニュー";
        circleBGColorMode = FooterMenuType.Back;

        // ScanButtonがオンのときに条件適用で表示する
        if (vmodel.ScanButtonOff)
        {
            TargetScanButton.IsVisible = false;
        }
        else
        {
            TargetScanButton.IsVisible = true;
        }

        // GetCurrentEntry is null in BarcodeConfirm, so ps.SetFooterManu runs only in the input
        // state. When the back button is hidden, the circle mode falls back to Space.
        var entry = GetCurrentEntry();
        if (entry is not null)
        {
            ps.SetFooterManu(entry, BackButton.IsVisible ? circleBGColorMode : FooterMenuType.Space,
                textColorMode, iconColorMode, textBGColorMode);
        }
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    private void InitActivation()
    {
        try
        {
            // 入力
            BarcodeInputActivation();
        }
        catch (Exception ex)
        {
            // If initial activation throws, PopAsync is passed to the exception handler together
            // with the exception.
            vcHelper.ExceptionHandling(ex, PopAsync);
        }
    }

    /// <summary>
    /// Unsubscribes first, so the shared view model stops calling into this page, then calls
    /// vcHelper.ViewUnloaded. It starts a non-animated pop that is not awaited and then invokes
    /// OnPageResult, so the caller is notified without waiting for navigation to finish.
    /// </summary>
    private void PopAsync()
    {
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        this.Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }

    /// <summary>
    /// Maps a type code to its display name. EAN13 and EAN8 both show as "JAN", CODE128 and GS1-128
    /// are named separately, and any unlisted code yields an empty string.
    /// </summary>
    private string BarcodeTypeString(int barcodeType)
    {
        // 確認後テキスト表示
        var strType = "";
        // QRCODE
        if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.QRCODE)
            strType = "QR";
        // CODE128
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.CODE128)
            strType = "CODE128";
        // GS1-128
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.GS1_128)
            strType = "GS1-128";
        // JAN
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.EAN13 ||
            barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.EAN8)
            strType = "JAN";
        // ITF
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.ITF)
            strType = "ITF";
        // UPC-A
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.UPCA)
            strType = "UPC-A";
        // UPC-E
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.UPCE)
            strType = "UPC-E";
        // CODE39
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.CODE39)
            strType = "CODE39";
        // CODE93
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.CODE93)
            strType = "CODE93";
        // Codabar(NW-7)
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.CODABAR)
            strType = "Codabar(NW-7)";

        return strType;
    }

    /// <summary>
    /// Returns true when the reading setting for the symbology is off. CODE128 and GS1-128 share
    /// the CODE128 setting, and EAN13 and EAN8 share the JAN setting. Unlisted types are never
    /// flagged.
    /// </summary>
    private bool CheckSymbol(int barcodeType)
    {
        bool isRejectedSymbol = false;

        // QRCODE
        if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.QRCODE)
            isRejectedSymbol = !vmodel.SystemSettings.ReadingSymbolQR;
        // CODE128 & GS1-128
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.CODE128 ||
            barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.GS1_128)
            isRejectedSymbol = !vmodel.SystemSettings.ReadingSymbolCODE128;
        // JAN
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.EAN13 ||
            barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.EAN8)
            isRejectedSymbol = !vmodel.SystemSettings.ReadingSymbolJAN;
        // ITF
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.ITF)
            isRejectedSymbol = !vmodel.SystemSettings.ReadingSymbolITF;
        // UPC-A
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.UPCA)
            isRejectedSymbol = !vmodel.SystemSettings.ReadingSymbolUPCA;
        // UPC-E
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.UPCE)
            isRejectedSymbol = !vmodel.SystemSettings.ReadingSymbolUPCE;
        // CODE39
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.CODE39)
            isRejectedSymbol = !vmodel.SystemSettings.ReadingSymbolCODE39;
        // CODE93
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.CODE93)
            isRejectedSymbol = !vmodel.SystemSettings.ReadingSymbolCODE93;
        // Codabar(NW-7)
        else if (barcodeType == (int)ZaikoSuite.BarcodeReader.BarcordType.CODABAR)
            isRejectedSymbol = !vmodel.SystemSettings.ReadingSymbolCodabar;

        return isRejectedSymbol;
    }
}
