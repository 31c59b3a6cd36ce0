/*
 * Drives the header step of arrival inspection: the operator types or scans an arrival plan number
 * or an original number, matching arrival indication slips are fetched through ZSAPIAccess, and
 * the chosen slip is handed to ArrivalInspectionPage. Control runs through a three-state machine
 * held in pageStatus: number input, choice among several hits, and confirmation of a single hit.
 * Footer buttons, their captions, function keys and input events are turned into event strings
 * that PageStatusUpdate routes to the handler for the current state. Each handler changes state
 * through an Activation method, after which EnableControls redraws labels, footer items and the
 * scan button from pageStatus, slip, PageIndex and maxCount. Confirming re-reads the slip,
 * validates its details and checks who started the work before navigating on; the page subscribes
 * to the shared CommonViewModel in its constructor and unsubscribes only in PopAsync.
 */
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls.Shapes;
using System.ComponentModel;
using System.Text;
using static MelleLix.ZaikoSuite.Maui.Common.ErrInfo;
using ApplicationInstance = Microsoft.Maui.Controls.Application;
using ColumnDefinition = Microsoft.Maui.Controls.ColumnDefinition;
using Grid = Microsoft.Maui.Controls.Grid;
using GridLength = Microsoft.Maui.GridLength;
using TapGestureRecognizer = Microsoft.Maui.Controls.TapGestureRecognizer;
using MelleLix.ZaikoSuite.DataModel.Code;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalInspectionHeaderPage : ContentPage, IBasePage
{
    /// <summary>
    /// Helper bound to this page in the constructor; it supplies the platform service, exception
    /// handling, scan data, barcode checks and the flags that gate events.
    /// </summary>
    private VCHelper vcHelper;
    /// <summary>
    /// Platform service taken from vcHelper; it handles control styling, focus, keyboard type and
    /// the footer menu attached to the current entry.
    /// </summary>
    private PlatformService ps;
    /// <summary>
    /// The shared CommonViewModel singleton; it is also the BindingContext and the source of the
    /// function-key and key-data notifications handled in Vmodel_PropertyChanged.
    /// </summary>
    private CommonViewModel vmodel;
    /// <summary>
    /// Filled once, on the first Loaded event, with the warehouses returned by
    /// ZSAPIAccess.Warehouse_GetList.
    /// </summary>
    private List<Warehouse> warehouseList = new List<Warehouse>();
    /// <summary>
    /// Hits of the last successful search, sorted by slip number; PageIndex points into it while
    /// the user chooses among several hits.
    /// </summary>
    private List<ArrivalIndicationSlip> indicationList = new List<ArrivalIndicationSlip>();

    /// <summary>
    /// States of the page; pageStatus decides which handler PageStatusUpdate calls and how
    /// EnableControls lays out the screen.
    /// </summary>
    enum PageStatus
    {
        IndicationNoInput,
        IndicationSelect,
        IndicationConfirm
    }

    /// <summary>
    /// Which form of an original number is searched first: with leading zeros removed, or exactly
    /// as entered. getIndicationSlip tries the other form when the first form finds nothing.
    /// </summary>
    enum OriginalNoSearchType
    {
        TrimPreviousZero = 0,
        Default
    }

    /// <summary>
    /// Loaded fires each time the page is shown again, so this flag limits one-time setup to the
    /// first load; later loads only redraw the controls for the state that was kept.
    /// </summary>
    bool isLoaded = false;
    PageStatus pageStatus = PageStatus.IndicationNoInput;
    /// <summary>
    /// Starts with the trimmed form; getIndicationSlip flips it when only the other form gets a
    /// hit, so later searches on this page try the form that last worked first.
    /// </summary>
    OriginalNoSearchType originalNoSearchType = OriginalNoSearchType.TrimPreviousZero;

    /// <summary>
    /// Zero-based position in indicationList of the slip shown in the select state.
    /// </summary>
    int PageIndex = 0;
    /// <summary>
    /// Number of hits that can be browsed, which is the hit count capped at 999.
    /// </summary>
    int maxCount = 0;

    /// <summary>
    /// Whether the entry takes an arrival plan slip number or an original number; reset to the
    /// system setting on each fresh input activation and toggled by the switch button.
    /// </summary>
    InspectionStartKey targetInputMode;
    // 入荷指示伝票情報
    Slip slip;

    /// <summary>
    /// Subscribes to the view model before the page is shown; the subscription lasts until PopAsync
    /// removes it.
    /// </summary>
    public ArrivalInspectionHeaderPage()
	{
        InitializeComponent();

        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // Starts with an empty slip so that slip is not null before the first search replaces it.
        slip = new ArrivalIndicationSlip();

        // Styling and the unfocusable display entries are applied on every load, while data setup
        // and the first activation happen only once.
        Loaded += (_, _) =>
        {
            try
            {
                List<Entry> inputViewList = new List<Entry>();
                inputViewList.Add(TargetSlipNoEntry);

                foreach (var inputView in inputViewList)
                {
                    // Pressing the completion key in the entry goes through the same state machine
                    // as the view model's completion notification.
                    ps.SetCompletedAction(inputView, () => PageStatusUpdate("EL_InputCompleted"));
                    ps.SetDrawble(inputView, DrawbleType.EntryFrameStyle);
                }

                ps.SetDrawble(TargetSlipNoDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(IndicationSlipNoDisplayLabel, DrawbleType.GrayFrameStyle);

                ps.SetDrawble(SlipTypeDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(OriginalNoDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(SupplierDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(OutlineDisplayLabel, DrawbleType.GrayFrameStyle);

                ps.SetUnfocusableEntry(TargetSlipNoDisplayLabel);
                ps.SetUnfocusableEntry(IndicationSlipNoDisplayLabel);
                ps.SetUnfocusableEntry(SlipTypeDisplayLabel);
                ps.SetUnfocusableEntry(OriginalNoDisplayLabel);
                ps.SetUnfocusableEntry(SupplierDisplayLabel);
                ps.SetUnfocusableEntry(OutlineDisplayLabel);

                // First load: labels, handlers, the warehouse list and the input state in the
                // default mode; later loads redraw for the current pageStatus only.
                if (!isLoaded)
                {
                    SetUIItems();
                    SetEventHandler();
                    vcHelper.ViewLoaded();
                    warehouseList = ZSAPIAccess.Warehouse_GetList(vmodel.LoginStatus, false, false);
                    TargetSlipNoInputActivation(false);
                    isLoaded = true;
                }
                else
                    EnableControls(pageStatus);
            }
            catch (Exception ex)
            {
                // A failure during loading is reported and the page is then closed through
                // PopAsync, which also unsubscribes from the view model.
                vcHelper.ExceptionHandling(ex, () => PopAsync());
            }
        };
    }

    /// <summary>
    /// Acts only while this page is the shell's current page and has finished its first load, so
    /// key presses made on other pages are ignored here. Each function key acts only when its
    /// footer button is visible, which ties the hardware keys to the same rules as the on-screen
    /// footer.
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        ApplicationInstance app = ApplicationInstance.Current;
        AppShell s = app.MainPage as AppShell;

        if (s is not null && s.CurrentPage == this && isLoaded)
        {
            switch (e.PropertyName)
            {
                case nameof(vmodel.FunctionKey):
                    switch (vmodel.FunctionKey)
                    {
                        case "F1":
                            if (BackButton.IsVisible)
                            {
                                BackButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F2":
                            if (SwitchButton.IsVisible)
                            {
                                SwitchButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        // The down key acts as the next button only while choosing among several
                        // hits; in the input state the visible switch button toggles the input
                        // mode, and the arrow key leaves it alone.
                        case "DpadDown":
                            if (SwitchButton.IsVisible && pageStatus == PageStatus.IndicationSelect)
                            {
                                SwitchButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F3":
                            if (PrevButton.IsVisible)
                            {
                                PrevButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        // The up key acts as the previous button only in the select state.
                        case "DpadUp":
                            if (PrevButton.IsVisible && pageStatus == PageStatus.IndicationSelect)
                            {
                                PrevButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F4":
                            if (ConfirmButton.IsVisible)
                            {
                                ConfirmButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                // Raw key data is passed to vcHelper; the completion notification below becomes
                // the same event as the entry's completion key.
                case nameof(vmodel.ReceivedKeyData):
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;
                case nameof(vmodel.CompletedKeyData):
                    PageStatusUpdate("EL_InputCompleted");
                    break;
            }
        }
    }

    /// <summary>
    /// Returns the entry that takes input in the current state; only the number-input state has
    /// one, and EnableControls attaches the footer menu only when this is not null.
    /// </summary>
    public InputView? GetCurrentEntry()
    {
        InputView? inputView = null;

        switch (pageStatus)
        {
            case PageStatus.IndicationNoInput:
                inputView = TargetSlipNoEntry;
                break;
            case PageStatus.IndicationSelect:
                break;
            case PageStatus.IndicationConfirm:
                break;
        }

        return inputView;
    }

    /// <summary>
    /// Tells the scanner what kind of value the page expects: in the input state it follows
    /// targetInputMode, and in the other states it stays Default.
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        var item = ScannerTargetItem.Default;

        switch (pageStatus)
        {
            case PageStatus.IndicationNoInput:
                item = targetInputMode == InspectionStartKey.OriginalNo ?
                    ScannerTargetItem.ArrivalOriginalNo : ScannerTargetItem.ArrivalIndicationSlipNo;
                break;
            case PageStatus.IndicationSelect:
                break;
            case PageStatus.IndicationConfirm:
                break;
        }

        return item;
    }

    /// <summary>
    /// UIアイテム初期化
    /// </summary>
    private void SetUIItems()
    {
        // Fixed title texts; the original-number title comes from the ItemName table, so its
        // length varies and the layout below adapts to it.
        TitleLabel.Text = "入荷検品";

        IndicationSlipNoTitleLabel.Text = "予定No.";

        var indicationSlipString = ItemName.Instance[Items.OriginalNo_A];
        var spaceString = " ";
        var sjisEncoding = Encoding.GetEncoding("Shift_JIS");
        var eighteen = 9;
        // Length is measured in Shift_JIS bytes, where full-width characters take two bytes and
        // half-width ones take one, as an estimate of display width.
        var byteLength = sjisEncoding.GetBytes(indicationSlipString).Length;

        // Example: a six-character full-width title is 12 bytes, which is at least 9, so the
        // smaller text size is used.
        if (byteLength >= eighteen)
            OriginalNoTitleLabel.FontSize = vmodel.GetResourceDictionaryStyles("TextSize_Small");

        // PadLeft fills to a total length of 5, giving four ideographic spaces followed by the one
        // ASCII space.
        IndicationSlipNoSpaceLabel.Text = spaceString.PadLeft(5, '\u3000');

        // With the same 12-byte, six-character title, 12 is above 10 and the length is above 5, so
        // a line break goes in after the fifth character; a 10-byte title stays on one line. The
        // character check keeps the break from landing at the very end of the string.
        if (byteLength > eighteen + 1 && indicationSlipString.Length > 5)
            OriginalNoTitleLabel.Text = indicationSlipString.Insert(5, "\n");
        else
            OriginalNoTitleLabel.Text = indicationSlipString;

        // The entry starts with the numeric keyboard; EnableControls changes it to match the input
        // mode.
        ps.SetQuantityKeyboard(TargetSlipNoEntry);

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(PrevButton, PrevLabel, 3);
        vcHelper.SetFooterMenuBackColor(ConfirmButton, ConfirmLabel, 4);
    }

    /// <summary>
    /// イベントハンドラー設定
    /// </summary>
    private void SetEventHandler()
    {
        ps.SetEventHandler(this, HeaderScrollView);

        List<Entry> inputViewList = new List<Entry>();

        inputViewList.Add(TargetSlipNoEntry);

        foreach (var inputView in inputViewList)
            inputView.TextChanged += (sender, e) =>
            {
                // Text changes made while PageStatusUpdate is running, such as a handler clearing
                // the entry, are ignored here so they do not re-enter the state machine.
                if (!vcHelper.isPageStatusUpdate) PageStatusUpdate("EL_TextChange");
            };

        TargetSlipNoScanImageButton.Clicked += ScanButton_Clicked;
        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        PrevButton.Clicked += PrevButton_Clicked;
        ConfirmButton.Clicked += ConfirmButton_Clicked;

        // Each footer caption gets its own tap recognizer, so tapping the caption acts like
        // tapping the icon button.
        var backTap = new TapGestureRecognizer();
        backTap.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(backTap);

        var switchTap = new TapGestureRecognizer();
        switchTap.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(switchTap);

        var prevTap = new TapGestureRecognizer();
        prevTap.Tapped += PrevButton_Clicked;
        PrevLabel.GestureRecognizers.Add(prevTap);

        var confirmTap = new TapGestureRecognizer();
        confirmTap.Tapped += ConfirmButton_Clicked;
        ConfirmLabel.GestureRecognizers.Add(confirmTap);

        // One recognizer is shared by both stacks; background_Tapped decides from the tap position
        // whether the tap counts as a scan button press.
        var tap = new TapGestureRecognizer();
        tap.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(tap);
        DetailStack.GestureRecognizers.Add(tap);
    }

    /// <summary>
    /// Gives the small scan button a larger hit area: a background tap counts when it falls inside
    /// the button's bounds widened by the medium horizontal margin on every side. Only the input
    /// state has a target, so taps in the other states are ignored.
    /// </summary>
    private void background_Tapped(object? sender, TappedEventArgs e)
    {
        Grid? targetGrid = null;
        Border? targetButtonBorder = null;

        switch (pageStatus)
        {
            case PageStatus.IndicationNoInput:
                targetGrid = DetailGrid1;
                targetButtonBorder = TargetSlipNoScanButton;
                break;
            case PageStatus.IndicationSelect:
                break;
            case PageStatus.IndicationConfirm:
                break;
        }

        if (targetGrid is not null && targetButtonBorder is not null)
        {
            var m = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var p = e.GetPosition(targetGrid);
            Rect? r = null;

            // Example: a 40 by 40 button at (200, 10) with a margin of 8 gives a rectangle from
            // (192, 2) that is 56 wide and 56 high. A hidden button gives no rectangle, so no scan
            // starts.
            if (targetButtonBorder.IsVisible)
                r = new Rect(targetButtonBorder.Bounds.X - m, targetButtonBorder.Bounds.Y - m, (targetButtonBorder.Width + (m * 2)), (targetButtonBorder.Height + (m * 2)));

            // When GetPosition yields no point, the tap is ignored.
            if (p is not null && r is not null)
                if (((Rect)r).Contains(((Point)p).X, ((Point)p).Y))
                    ScanButton_Clicked(sender, e);
        }
    }

    /// <summary>
    /// フッタ関連ボタンの有効無効設定
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Icons and captions of all four footer items are switched together, so neither can be
        // tapped while TransitionDetailActivity has them disabled.
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        PrevButton.IsEnabled = isEnabled;
        PrevLabel.IsEnabled = isEnabled;
        ConfirmButton.IsEnabled = isEnabled;
        ConfirmLabel.IsEnabled = isEnabled;
    }

    /// <summary>
    /// 対象番号入力の処理
    /// </summary>
    /// <param name="inputData">入力値</param>
    private void TargetSlipNoInputProcess(string inputData, string barType)
    {
        try
        {
            // Empty input, as sent by the skip event, does nothing.
            if (!string.IsNullOrEmpty(inputData))
            {
                // The beep is skipped when vcHelper.scanned is set. The value is then checked
                // against the expected barcode type, and a mismatch is raised as an exception
                // whose message is the error code name.
                if (!vcHelper.scanned)
                    vmodel.BeepOK();

                // 入力型式チェック
                if (!vcHelper.CheckBarcodeType(inputData, barType, out ErrInfo.ErrCode errCode))
                    throw new Exception(errCode.ToString());

                // getIndicationSlip either fills indicationList, slip, PageIndex and maxCount or
                // throws. Example: three hits go to the select state, while one hit goes straight
                // to the confirm state.
                getIndicationSlip(inputData);
                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);

                if (maxCount > 1)
                    IndicationSelectActivation();
                else
                    IndicationConfirmActivation();
            }
        }
        catch (Exception ex)
        {
            // On any failure the entry and its display copy are cleared and the error is shown;
            // focus returns to the entry after a 100 ms delay, posted to the main thread because
            // the delay runs on a worker.
            IndicationDispClear();

            vcHelper.ExceptionHandling(ex, () =>
            {
                Task.Run(async () =>
                {
                    await Task.Delay(100);
                    MainThread.BeginInvokeOnMainThread(() => TargetSlipNoEntry.Focus());
                });
            });
        }
    }

    /// <summary>
    /// 指⽰伝票検索処理
    /// </summary>
    /// <param name="inputdata">入力データ</param>
    /// <exception cref="Exception"></exception>
    private void getIndicationSlip(string inputdata)
    {
        // Searches slips with working status Inspecting in the login warehouse, capped at 1000
        // records. A slip number is matched exactly by giving the same value as both range start
        // and range end.
        ArrivalIndicationSlipSearchCondition arrivalIndicationSlipSearchCond = new ArrivalIndicationSlipSearchCondition();

        arrivalIndicationSlipSearchCond.IsSelectMode = true;
        arrivalIndicationSlipSearchCond.WorkingStatus = ResultWorkingStatus.Inspecting;
        arrivalIndicationSlipSearchCond.WorkWarehouse = vmodel.LoginStatus.Warehouse;
        arrivalIndicationSlipSearchCond.MaxRecordCount = 1000;

        if (targetInputMode == InspectionStartKey.SlipNo)
        {
            arrivalIndicationSlipSearchCond.SlipNoStart =
                arrivalIndicationSlipSearchCond.SlipNoEnd = new(inputdata);
        }
        else
        {
            // Example: input 000123 is searched as 123 when originalNoSearchType is
            // TrimPreviousZero, and as 000123 otherwise.
            arrivalIndicationSlipSearchCond.OriginalNoStart =
    arrivalIndicationSlipSearchCond.OriginalNoEnd = originalNoSearchType == OriginalNoSearchType.TrimPreviousZero ?
    inputdata.TrimStart('0') : inputdata;
        }

        var result = ZSAPIAccess.ArrivalIndication_Search(vmodel.LoginStatus, arrivalIndicationSlipSearchCond);

        // No hit: for an original number the other form is tried next; for a slip number the
        // search is repeated with the same conditions, and its outcome picks the error.
        if (result is null || result.ResultCount == 0)
        {
            if (targetInputMode == InspectionStartKey.OriginalNo)
            {
                arrivalIndicationSlipSearchCond.OriginalNoStart =
            arrivalIndicationSlipSearchCond.OriginalNoEnd = originalNoSearchType != OriginalNoSearchType.TrimPreviousZero ?
            inputdata.TrimStart('0') : inputdata;

                // Example: 000123 was tried trimmed as 123 without a hit, so 000123 is tried now.
                result = ZSAPIAccess.ArrivalIndication_Search(vmodel.LoginStatus, arrivalIndicationSlipSearchCond);

                // If the other form also fails, a third search with the input as entered decides
                // between the already-in-progress error and the not-found error. If the other form
                // hits, originalNoSearchType is flipped so that later searches try this form
                // first.
                if (result is null || result.ResultCount == 0)
                {
                    arrivalIndicationSlipSearchCond.OriginalNoStart =
                arrivalIndicationSlipSearchCond.OriginalNoEnd = inputdata;
                    arrivalIndicationSlipSearchCond.WorkingStatus = ResultWorkingStatus.Inspecting;

                    result = ZSAPIAccess.ArrivalIndication_Search(vmodel.LoginStatus, arrivalIndicationSlipSearchCond);

                    if (result is not null && result.ResultCount > 0)
                        throw new Exception(ErrCode.NO_ARRIVAL_INDICATION_SLIP_ALREADY.ToString());           // 検査中

                    throw new Exception(ErrCode.NO_ARRIVAL_INSPECTION_SLIP.ToString());         // 存在しない
                }
                else
                {
                    // 原始番号で検索した場合だけこの処理を通す
                    originalNoSearchType = originalNoSearchType switch
                    {
                        OriginalNoSearchType.TrimPreviousZero => OriginalNoSearchType.Default,
                        _ => OriginalNoSearchType.TrimPreviousZero,
                    };
                }
            }
            else
            {
                arrivalIndicationSlipSearchCond.WorkingStatus = ResultWorkingStatus.Inspecting;

                // A hit on the repeated search raises the already-in-progress code; otherwise the
                // slip is reported as not found.
                result = ZSAPIAccess.ArrivalIndication_Search(vmodel.LoginStatus, arrivalIndicationSlipSearchCond);

                if (result is not null && result.ResultCount > 0)
                    throw new Exception(ErrCode.NO_ARRIVAL_INDICATION_SLIP_ALREADY.ToString());           // 検査中

                throw new Exception(ErrCode.NO_ARRIVAL_INSPECTION_SLIP.ToString());         // 存在しない
            }
        }

        // A slip number has to identify a single slip, so several hits raise the multiple-slip
        // error; several hits on an original number go on to the select state.
        if (result.ResultCount > 1 && targetInputMode == InspectionStartKey.SlipNo)
            // 同一指示No伝票が複数存在します
            throw new Exception(ErrCode.ARRIVAL_INSPECTION_SLIP_MULTIPLEX.ToString());  // 取得した伝票が複数

        // No.順で並び替え
        result.Results.Sort((a, b) => a.SlipNo.CodeValue.CompareTo(b.SlipNo.CodeValue));

        // The hits, sorted ascending by SlipNo.CodeValue, become the list that the previous and
        // next buttons browse.
        indicationList = result.Results;

        // 先頭データをセット
        slip = indicationList[0];

        // The first sorted hit has just become slip, so browsing restarts at the first entry.
        PageIndex = 0;
        // Example: 1200 hits give maxCount 999, so only the first 999 can be browsed and
        // EnableControls shows the total in red; 3 hits give 3.
        maxCount = (indicationList.Count > 999) ? 999 : indicationList.Count;
    }

    /// <summary>
    /// 進み・戻るボタン用
    /// </summary>
    /// <param name="index"></param>
    private void getIndicationSlip(int index)
    {
        // Indexes indicationList directly; callers clamp index into the range 0 to maxCount - 1
        // first.
        slip = indicationList[index];
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the system back button, so closing the page goes through the
        // footer back action, which calls PopAsync in the input state.
        return true;
    }

    private void BackButton_Clicked(object? sender, EventArgs e)
    {
        // Sends the back event in every state; each state handler decides what it means.
        PageStatusUpdate("EL_Back");
    }

        /// <summary>
        /// 切替ボタン・クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // In the input state the switch button toggles between slip number and original
            // number; in the select state it moves to the next hit; in the confirm state it does
            // nothing.
            if (pageStatus == PageStatus.IndicationNoInput) PageStatusUpdate(VCHelper.EL_INPUT_CHANGE);
            else if (pageStatus == PageStatus.IndicationSelect) PageStatusUpdate(VCHelper.EL_NEXT);
        }

        /// <summary>
        /// 戻るボタン・クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrevButton_Clicked(object sender, EventArgs e)
        {
            // Only the select state has a previous hit to go to.
            if (pageStatus == PageStatus.IndicationSelect) PageStatusUpdate(VCHelper.EL_PREV);
        }

        /// <summary>
        /// 確定ボタン・クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfirmButton_Clicked(object sender, EventArgs e)
        {
            // In the input state the confirm action becomes the skip event, which passes empty
            // input; in both other states it confirms the shown slip.
            if (pageStatus == PageStatus.IndicationNoInput) PageStatusUpdate(VCHelper.EL_SKIP);
            else PageStatusUpdate(VCHelper.EL_INPUT_COMP);
        }


        /// <summary>
        /// スキャン・クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The soft keyboard is closed before the scanner page opens.
            TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.ShowScannerPage(false);
        }



        /// <summary>
        /// 画面状態更新
        /// </summary>
        /// <param name="element">操作</param>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                // The handler for the current state runs with isPageStatusUpdate held true, so the
                // entry's TextChanged handler ignores text set by that handler. The finally block
                // clears the flag and restarts the auto-logout timer even when the handler throws.
                vcHelper.isPageStatusUpdate = true;

                switch (pageStatus)
                {
                    case PageStatus.IndicationNoInput:                      // 処理No入力
                        TargetSlipNoInputOperation(element);
                        break;
                    case PageStatus.IndicationSelect:                       // 処理No確認
                        IndicationSelectOperation(element);
                        break;
                    case PageStatus.IndicationConfirm:                      // 処理No単一
                        IndicationConfirmOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
            finally
            {
                AutoLogoutManager.UpdateAutoLogoutTimer();
                vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>
        /// 対象入力画面
        /// </summary>
        /// <param name="keepInputMode">入力モード継続</param>
        private void TargetSlipNoInputActivation(bool keepInputMode = false)
        {
            // Returns to the input state. Without keepInputMode the mode is reset to the system's
            // default start key; the switch event passes true so its newly chosen mode survives.
            pageStatus = PageStatus.IndicationNoInput;
            if (!keepInputMode)
                targetInputMode = vmodel.SystemSettings.StartKeyOfArrivalInspection;

            EnableControls(pageStatus);
            // Keyboardclose()の対応
            Task.Run(async () =>
            {
                // Focus is set after a 100 ms delay on a worker and then posted back to the main
                // thread, with the cursor placed after any text already in the entry.
                await Task.Delay(100);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(TargetSlipNoEntry);
                    TargetSlipNoEntry.CursorPosition = TargetSlipNoEntry.Text.Length;

                });
            });
        }


        /// <summary>
        /// 処理No選択画面
        /// </summary>
        private void IndicationSelectActivation()
        {
            // Called again on every previous or next step, so the counter and the browsing buttons
            // follow PageIndex.
            pageStatus = PageStatus.IndicationSelect;
            EnableControls(pageStatus);
        }

        /// <summary>
        /// 処理No確定画面
        /// </summary>
        private void IndicationConfirmActivation()
        {
            pageStatus = PageStatus.IndicationConfirm;
            EnableControls(pageStatus);
        }

        /// <summary>
        /// 処理No入力処理
        /// </summary>
        /// <param name="element"></param>
        private void TargetSlipNoInputOperation(string element)
        {
            try
            {
                // Complete, skip and back are dropped when vcHelper.IsEnabledNextEvent returns
                // false; text changes, scans and mode switches always pass.
                if (element == VCHelper.EL_INPUT_COMP || element == VCHelper.EL_SKIP || element == VCHelper.EL_BACK) // ネクスト処理
                    if (!vcHelper.IsEnabledNextEvent())
                        return;

                switch (element)
                {
                    case VCHelper.EL_TEXT_CHANGE:        // テキスト変更時イベント
                        // While the scan button is allowed, it is shown only while the entry is
                        // empty, so typing hides it and clearing the entry brings it back.
                        if (!vmodel.ScanButtonOff)
                            TargetSlipNoScanButton.IsVisible = TargetSlipNoEntry.Text == "";
                        break;
                    case VCHelper.EL_INPUT_SCAN:            // スキャン完了
                        // Scanned data and its barcode type come from vcHelper, while typed input
                        // below passes an empty type.
                        TargetSlipNoInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case VCHelper.EL_INPUT_COMP:       // 入力完了時イベント
                        vmodel.BeepOK();
                        TargetSlipNoInputProcess(TargetSlipNoEntry.Text, "");
                        break;
                    case VCHelper.EL_SKIP:            // SKIPイベント
                        vmodel.BeepOK();
                        TargetSlipNoInputProcess("", "");
                        break;
                    case VCHelper.EL_INPUT_CHANGE:      // 切替時イベント
                        // Toggles the mode and reactivates with keepInputMode set, so the label,
                        // keyboard and highlight follow the new mode.
                        targetInputMode = (targetInputMode == InspectionStartKey.SlipNo) ?
                                                        InspectionStartKey.OriginalNo : InspectionStartKey.SlipNo;
                        TargetSlipNoInputActivation(true);
                        break;
                    case VCHelper.EL_BACK:              // バック
                        TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                        // The page's own PopAsync, which unsubscribes from the view model before
                        // popping.
                        this.PopAsync();
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 処理No選択処理
        /// </summary>
        /// <param name="element"></param>
        private void IndicationSelectOperation(string element)
        {
            // ネクスト処理
            if (element == VCHelper.EL_INPUT_COMP)
                if (!vcHelper.IsEnabledNextEvent())
                    return;

            try
            {
                switch (element)
                {
                    // Back clears the entry and returns to the input state in the default mode.
                    case VCHelper.EL_BACK:              // バック
                        TargetSlipNoEntry.Text = "";
                        TargetSlipNoInputActivation();
                        break;
                    case VCHelper.EL_PREV:              // 戻る
                        // Example: at PageIndex 0, previous gives Max(-1, 0) = 0; with maxCount 3
                        // at PageIndex 2, next gives Min(3, 2) = 2, so the index stays inside the
                        // browsable range.
                        PageIndex = Math.Max((PageIndex - 1), 0);
                        getIndicationSlip(PageIndex);
                        IndicationSelectActivation();
                        break;
                    case VCHelper.EL_NEXT:              // 進む
                        PageIndex = Math.Min((PageIndex + 1), maxCount - 1);
                        getIndicationSlip(PageIndex);
                        IndicationSelectActivation();
                        break;
                    case VCHelper.EL_INPUT_COMP:    // 確定
                        // Confirmation may navigate away or show a warning; any error it throws
                        // falls to the catch below.
                        InspectionStartCheck();                 // 入荷検品開始チェック
                        break;
                }
            }
            catch (Exception ex)
            {
                // After any error the user starts over with an empty entry in the input state.
                vcHelper.ExceptionHandling(ex);
                TargetSlipNoEntry.Text = "";
                TargetSlipNoInputActivation();
            }
        }

        /// <summary>
        /// 処理No確定処理
        /// </summary>
        /// <param name="element"></param>
        private void IndicationConfirmOperation(string element)
        {
            // ネクスト処理
            if (element == VCHelper.EL_INPUT_COMP)
                if (!vcHelper.IsEnabledNextEvent())
                    return;

            try
            {
                // Same actions as the select state minus browsing, since exactly one slip is
                // shown.
                switch (element)
                {
                    case VCHelper.EL_BACK:              // バック
                        TargetSlipNoEntry.Text = "";
                        TargetSlipNoInputActivation();
                        break;
                    case VCHelper.EL_INPUT_COMP:       // 確定
                        InspectionStartCheck();                 // 入荷検品開始チェック
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
                TargetSlipNoEntry.Text = "";
                TargetSlipNoInputActivation();
            }
        }

        /// <summary>
        /// 帳票表示クリア
        /// </summary>
        private void IndicationDispClear()
        {
            // Clears the typed number and puts a full-width space into its display copy.
            TargetSlipNoEntry.Text = "";
            TargetSlipNoDisplayLabel.Text = CommonFunc.ZENKAKU_SPACE;
        }

        /// <summary>
        /// コントロール使用可否
        /// </summary>
        /// <param name="status"></param>
        private void EnableControls(PageStatus status)
        {
            // Footer defaults; the branches below replace back and switch, and any item whose
            // button ends up hidden is passed to the footer menu as Space.
            FooterMenuType backType = FooterMenuType.Space;
            FooterMenuType switchType = FooterMenuType.Space;
            FooterMenuType prevType = FooterMenuType.Prev;
            FooterMenuType confirmType = FooterMenuType.Fix;

            // The display label mirrors whatever the entry currently holds.
            TargetSlipNoDisplayLabel.Text = TargetSlipNoEntry.Text;

            if (status == PageStatus.IndicationSelect || status == PageStatus.IndicationConfirm)
            {
                ArrivalIndicationSlip slip = this.slip as ArrivalIndicationSlip;
                // Fields of the current slip are copied into the display entries, and the confirm
                // button is shown in both result states.
                IndicationSlipNoDisplayLabel.Text = slip.SlipNo.CodeValue;
                SlipTypeDisplayLabel.Text = EnumPurser.Instance.EnumToString(slip.SlipType);
                OriginalNoDisplayLabel.Text = slip.OriginalNo;
                SupplierDisplayLabel.Text = slip.Supplier.ShortNameOrCombinedName;
                OutlineDisplayLabel.Text = slip.Outline;
                ConfirmButton.IsVisible = ConfirmLabel.IsVisible = true;

                // In both result states the back footer returns to the input state instead of
                // leaving the page.
                backType = FooterMenuType.Back;
                var backFooter = CommonFunc.GetFotterImageAndTitle(backType);
                BackButton.Source = ImageSource.FromFile(backFooter.ImageName);
                BackLabel.Text = backFooter.title;

                if (status == PageStatus.IndicationSelect)
                {
                    // Example: PageIndex 4 and maxCount 12 show 005/ and 012. The total is drawn
                    // in red when the list had more than 999 hits, since only 999 can be browsed.
                    Counter1Label.Text = (PageIndex + 1).ToString("000") + "/";                     // 明細1
                    Counter2Label.Text = maxCount.ToString("000");
                    // 999件を越える検品は通常ありえないので警告表示
                    if (indicationList.Count > 999) Counter2Label.TextColor = Colors.Red;
                    else Counter2Label.TextColor = Colors.White;

                    Counter1Label.IsVisible = Counter2Label.IsVisible = true;
                    // The multiple-hit label appears only when more than one slip can be browsed.
                    MultipleHitLabel.IsVisible = (maxCount > 1);
                    switchType = FooterMenuType.Next;
                    var switchFooter = CommonFunc.GetFotterImageAndTitle(switchType);
                    SwitchButton.Source = ImageSource.FromFile(switchFooter.ImageName);
                    SwitchLabel.Text = switchFooter.title;
                    // Example with maxCount 3: at index 0 only next is shown, at index 1 both, and
                    // at index 2 only previous.
                    SwitchButton.IsVisible = SwitchLabel.IsVisible = PageIndex < maxCount - 1;      // 進むボタン
                    PrevButton.IsVisible = PrevLabel.IsVisible = (PageIndex > 0);                   // 戻るボタン

                    DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

                    ps.SetDrawble(IndicationSlipNoDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                    ps.SetDrawble(SlipTypeDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                    ps.SetDrawble(OriginalNoDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                    ps.SetDrawble(SupplierDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                    ps.SetDrawble(OutlineDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                }
                else
                {
                    // A single hit shows no counter and no browsing buttons.
                    Counter1Label.IsVisible = Counter2Label.IsVisible = MultipleHitLabel.IsVisible = false;
                    SwitchButton.IsVisible = SwitchLabel.IsVisible = PrevButton.IsVisible = PrevLabel.IsVisible = false;

                    DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Tranparent_Color");

                    ps.SetDrawble(IndicationSlipNoDisplayLabel, DrawbleType.GrayFrameStyle);
                    ps.SetDrawble(SlipTypeDisplayLabel, DrawbleType.GrayFrameStyle);
                    ps.SetDrawble(OriginalNoDisplayLabel, DrawbleType.GrayFrameStyle);
                    ps.SetDrawble(SupplierDisplayLabel, DrawbleType.GrayFrameStyle);
                    ps.SetDrawble(OutlineDisplayLabel, DrawbleType.GrayFrameStyle);
                }

                // The input grid is hidden and the slip details are shown.
                DetailGrid1.IsVisible = false;
                DetailGrid2.IsVisible = true;
            }
            else
            {
                // Slip numbers get the fixed label and the numeric keyboard, while original
                // numbers get the configured item name and the email keyboard.
                if (targetInputMode == InspectionStartKey.SlipNo)
                {
                    TargetNameLabel.Text = "入荷予定No.";
                    ps.SetQuantityKeyboard(TargetSlipNoEntry);
                }
                else
                {
                    TargetNameLabel.Text = ItemName.Instance[Items.OriginalNo_A];
                    TargetSlipNoEntry.Keyboard = Keyboard.Email;
                }

                // The input state has no confirm button; completing the entry acts as
                // confirmation.
                ConfirmButton.IsVisible = ConfirmLabel.IsVisible = false;
                // When the mode differs from the system default start key, the label turns white
                // on red; back in the default mode it returns to black on a transparent
                // background.
                if (targetInputMode != vmodel.SystemSettings.StartKeyOfArrivalInspection)
                {
                    TargetNameLabel.TextColor = Colors.White; TargetNameLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Red_Color");
                }
                else
                {
                    TargetNameLabel.TextColor = Colors.Black; TargetNameLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Tranparent_Color");
                }

                Counter1Label.IsVisible = Counter2Label.IsVisible = MultipleHitLabel.IsVisible = false;
                DetailGrid1.IsVisible = true;
                DetailGrid2.IsVisible = false;

                // In the input state the back footer is the menu item, the switch footer changes
                // the target type, and previous is hidden.
                backType = FooterMenuType.Menu;
                var backFooter = CommonFunc.GetFotterImageAndTitle(backType);
                BackButton.Source = ImageSource.FromFile(backFooter.ImageName);
                BackLabel.Text = backFooter.title;
                switchType = FooterMenuType.TargetChange;
                var switchFooter = CommonFunc.GetFotterImageAndTitle(switchType);
                SwitchButton.Source = ImageSource.FromFile(switchFooter.ImageName);
                SwitchLabel.Text = switchFooter.title;
                SwitchButton.IsVisible = SwitchLabel.IsVisible = true;
                PrevButton.IsVisible = PrevLabel.IsVisible = false;
            }
            // The scan button appears only in the input state, and never when ScanButtonOff is
            // set.
            if (vmodel.ScanButtonOff)
                TargetSlipNoScanButton.IsVisible = false;
            else
            {
                TargetSlipNoScanButton.IsVisible = (status == PageStatus.IndicationNoInput);
            }
            // Only the input state has a current entry, so the footer menu is attached only there,
            // with Space for each item whose button is hidden.
            var footerEntry = GetCurrentEntry();
            if (footerEntry != null) ps.SetFooterManu(footerEntry,
                                                BackButton.IsVisible ? backType : FooterMenuType.Space,  // Back
                                                SwitchButton.IsVisible ? switchType : FooterMenuType.Space,  // Switch
                                                PrevButton.IsVisible ? prevType : FooterMenuType.Space,  // Prev
                                                ConfirmButton.IsVisible ? confirmType : FooterMenuType.Space
                                            );  // Fix

        }

        /// <summary>
        /// 再鑑中入力へ遷移
        /// </summary>
        private void TransitionDetailActivity()
        {
            // The footer is disabled and pageStatus is set back to input before navigating, so
            // when the inspection page returns this page is already in the input state for another
            // scan.
            vmodel.BeepOK();
            TransitionButtonEnabled(false);
            pageStatus = PageStatus.IndicationNoInput;   // 在庫開始不可時の再スキャン用

            // Runs when the inspection page reports its result: unless the auto-logout screen is
            // showing, the entry is cleared and input restarts in the default mode.
            Action? onPageResult = () =>
            {
                if (AutoLogoutManager.IsAutoLogOut) return;    // AutoLogoutManager.IsAutoLogOut表示中は処理しない

                TargetSlipNoEntry.Text = "";
                TargetSlipNoInputActivation();
            };

            // The chosen slip is passed on through the shared slip dictionary under this key.
            vmodel.SlipDict["Q_ArrivalSlip"] = slip as ArrivalIndicationSlip;

            // The push is posted to the main thread; OnPageResult is set only after PushAsync
            // completes, and the footer is enabled again at that point.
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var inspectionPage = new ArrivalInspectionPage();
                    await Navigation.PushAsync(inspectionPage, false);
                    inspectionPage.OnPageResult = onPageResult;
                    TransitionButtonEnabled(true);
                });
            });

            vcHelper.IsEnabledNextEvent(true);
        }

        /// <summary>
        /// 未使用項目チェック
        /// </summary>
        private void UnUseItemCheck(Slip slip)
        {
            // Checks each detail in turn and throws on the first problem found. Lot and location
            // values are rejected when the warehouse and system settings turn those features off,
            // and after that the required lots are checked.
            foreach (SlipDetail detail in slip.Details)
            {
                // Example: with lot 2 turned off, a detail whose Lot2 is not empty raises
                // NOT_USE_LOT_DATA even when its lot 1 is fine.
                if ((!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && detail.Lot != "") ||
                    (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && detail.Lot2 != ""))
                    throw new Exception(ErrInfo.ErrCode.NOT_USE_LOT_DATA.ToString());
                // A location code on a detail is rejected when locations are turned off.
                if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && detail.Location.LocationCode.CodeValue != "")
                    throw new Exception(ErrInfo.ErrCode.NOT_USE_LOC_DATA.ToString());

                string errorCode = "";
                // Reservation slips use CheckLotRequired; any other slip uses
                // CheckLotIndicationRequired.
                if (slip is ReservationSlip)
                {
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        errorCode = CommonFunc.CheckLotRequired(detail.Article.Lot1Required, detail.Lot, LotID.Lot1);
                    // Lot 2 is checked only when lot 1 gave no error, so each detail yields at
                    // most one error code.
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && errorCode == "")
                        errorCode = CommonFunc.CheckLotRequired(detail.Article.Lot2Required, detail.Lot2, LotID.Lot2);
                }
                else
                {
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        errorCode = CommonFunc.CheckLotIndicationRequired(detail.Article.Lot1Required, detail.Lot, LotID.Lot1);
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && errorCode == "")
                        errorCode = CommonFunc.CheckLotIndicationRequired(detail.Article.Lot2Required, detail.Lot2, LotID.Lot2);
                }

                if (errorCode != "")
                {
                    ErrInfo errInfo = new ErrInfo();
                    // The code string is turned into its message and prefixed with the detail
                    // number, so an error on detail 3 reads 明細3： followed by that message.
                    errorCode = errInfo.Message(ErrInfo.Code(errorCode));
                    throw new Exception($"明細{detail.DetailNo}：{errorCode}");
                }
            }
        }

        /// <summary>
        /// 入荷開始チェック
        /// </summary>
        private void InspectionStartCheck()
        {
            // Re-reads the slip by its number so the checks use current data rather than the
            // search hit; the fresh slip replaces the field that EnableControls and
            // TransitionDetailActivity use.
            slip = ZSAPIAccess.ArrivalIndication_Select(vmodel.LoginStatus, slip.SlipNo);
            // A slip that can no longer be read is reported as not found.
            if (slip == null) throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INSPECTION_SLIP.ToString());
            // A slip completed since the search is refused with the already-in-progress code.
            if ((slip as ArrivalIndicationSlip).WorkingStatus == ResultWorkingStatus.Completed) throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_ALREADY.ToString());
            // Detail rules are checked before any result slip is looked up.
            UnUseItemCheck(slip as ArrivalIndicationSlip);
            ArrivalResultSlipSearchCondition cond = new ArrivalResultSlipSearchCondition();
            cond.IsSelectMode = true;
            // Result slips are searched with this indication slip number as both range ends.
            cond.IndicationSlipNoStart = cond.IndicationSlipNoEnd = slip.SlipNo;
            var resultSearchResult = ZSAPIAccess.Arrival_ResultSearch(vmodel.LoginStatus, cond);
            // If a result exists whose start account is not the login account, a warning is shown:
            // its first action continues to the inspection page, and its second clears the entry
            // and returns to input. Only the first result is compared; otherwise navigation goes
            // ahead directly.
            if (resultSearchResult.ResultCount > 0 && resultSearchResult.Results[0].InspectionStartAccount.Code.CodeValue != vmodel.LoginStatus.Account.Code.CodeValue)
            {
                vcHelper.ShowWarningMessageNotice("作業開始済",
                                        MsgInfo.MakeArrivalInspectionMessage(resultSearchResult.Results[0]),
                                        () => { TransitionDetailActivity(); },
                                        () => { TargetSlipNoEntry.Text = ""; TargetSlipNoInputActivation(); });
            }
            else
            {
                TransitionDetailActivity();
            }
            vcHelper.IsEnabledNextEvent(true);
        }


        private void PopAsync()
        {
            // Unsubscribing first stops the singleton view model from calling into this page, and
            // from keeping a reference to it, after it is popped.
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;
            vcHelper.ViewUnloaded();
            // The pop is started without animation and is not awaited.
            _ = Navigation.PopAsync(false);
        }
}

    // 入荷検品オープン

