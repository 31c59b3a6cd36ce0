/*
 * Drives the shipment inspection header screen: the operator types or scans a slip number or an
 * original number, picks one slip from the matches, and the page pushes the matching inspection
 * detail page. The constructor's slipType fixes the work type: 1 means reservation slips and
 * ShipmentReservation_* calls, any other value means indication slips and ShipmentIndication_*
 * calls. Every user action becomes an "EL_*" element string passed to PageStatusUpdate, which
 * routes it to the handler for the current pageStatus. That handler may search, change pageStatus
 * through an *Activation method, and redraw through EnableControls. The shared fields slip,
 * indicationList or reservationList, PageIndex and maxCount carry the search result from the
 * search methods to the display and to the start checks.
 */
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using System.ComponentModel;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.DataModel.Setting;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionHeaderPage : ContentPage, IBasePage
{
    /// <summary>
    /// Page states that EnableControls and PageStatusUpdate switch on: slip-number input, paging
    /// through several hits, and confirming a single hit. PageStatusUpdate has no branch for the
    /// remaining members.
    /// </summary>
    enum PageStatus
    {
        IndicationNoInput,
        IndicationSelect,
        IndicationConfirm,
        MessageDisplay,
        PageEnd,
    }
    /// <summary>
    /// Controls the order of original-number lookups. Only TrimPreviousZero and NotTrimPreviousZero
    /// are compared in the search code; any other value behaves like NotTrimPreviousZero, so the
    /// untrimmed input is tried first.
    /// </summary>
    enum OriginalNoSearchType
    {
        OriginalNo,
        SlipNo,
        NotTrimPreviousZero,
        TrimPreviousZero
    }

    /// <summary>
    /// Created in the slipType constructor: vcHelper is built around this page, ps is taken from
    /// vcHelper.PService, and vmodel is the shared CommonViewModel singleton that also serves as
    /// BindingContext.
    /// </summary>
    VCHelper vcHelper;
    PlatformService ps;
    CommonViewModel vmodel;

    /// <summary>
    /// Set only after the first Loaded pass succeeds. It keeps one-time setup, such as event wiring
    /// and the warehouse fetch, from running again when the page reappears after a pushed page is
    /// popped.
    /// </summary>
    bool isLoaded;
    /// <summary>
    /// Current screen state. Only the *Activation methods and TransitionDetailActivity assign it,
    /// and EnableControls, GetCurrentEntry, GetScannerTargetItem and the key handlers all read it.
    /// </summary>
    PageStatus pageStatus = PageStatus.IndicationNoInput;
    /// <summary>
    /// Remembers which lookup form (trimmed or untrimmed leading zeros) last succeeded on the
    /// retry, so the next search starts with that form. Nothing in this page resets it.
    /// </summary>
    OriginalNoSearchType originalNoSearchType = OriginalNoSearchType.OriginalNo;
    /// <summary>
    /// 1 selects the reservation flow; any other value selects the indication flow. The
    /// EnableControls counter check uses the literal 0 for the indication side.
    /// </summary>
    int workType;
    /// <summary>
    /// Zero-based index of the hit currently shown in the selection state. The search methods reset
    /// it to 0, and Prev and Next clamp it to the range 0..maxCount-1.
    /// </summary>
    int PageIndex;
    /// <summary>
    /// Number of hits that can be paged through, capped at 999 even when the list holds up to
    /// MaxRecordCount (1000) rows. A value above 1 sends input to the selection state instead of
    /// the confirm state.
    /// </summary>
    int maxCount;
    /// <summary>
    /// Whether the input field is read as a slip number or an original number. It is reset to the
    /// system setting StartKeyOfShipmentInspection unless an activation keeps it, and the switch
    /// button toggles it.
    /// </summary>
    DataModel.Setting.InspectionStartKey targetInputMode;

    /// <summary>
    /// Loaded once on first display. Used only to copy ConcurrentRegisterWarehouse onto slips of
    /// the Logi type, matching by warehouse code without regard to case.
    /// </summary>
    List<Warehouse> warehouseList = new List<Warehouse>();
    /// <summary>
    /// Hit lists from the latest search; only the list that matches workType is filled and paged.
    /// </summary>
    List<ShipmentIndicationSlip> indicationList = new List<ShipmentIndicationSlip>();
    List<ShipmentReservationSlip> reservationList = new List<ShipmentReservationSlip>();
    /// <summary>
    /// Currently shown or selected slip. EnableControls and the start checks cast it with "as" to
    /// the type that matches workType, so it must always hold that type.
    /// </summary>
    DataModel.Slip.Slip slip;

    /// <summary>
    /// Main constructor. The placeholder slip ensures the slip field already matches workType
    /// before any search has run.
    /// </summary>
    public ShipmentInspectionHeaderPage(int slipType)
    {
        InitializeComponent();

        // The singleton outlives this page, so this subscription is removed in PopAsync;
        // Vmodel_PropertyChanged also ignores events while another page is current.
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // 伝票タイプ
        workType = slipType;
        // Any slipType other than 1, including 0 or negative values, is treated as an indication
        // slip.
        if (workType == 1)
        {
            // 出荷引当
            slip = new ShipmentReservationSlip();
        }
        else
        {
            // 出荷指示
            slip = new ShipmentIndicationSlip();
        }

        // MAUI raises Loaded each time the page enters the visual tree, including when a pushed
        // inspection page is popped, so the platform styling below is reapplied on every pass.
        Loaded += (_, _) =>
        {
            try
            {
                // Entryにメソッドを設定
                List<Entry> entryList = [
                    TargetSlipNoEntry,
                ];

                // Registers the keyboard "done" action for each input Entry so that completing
                // input takes the same path as the confirm key (EL_InputCompleted).
                foreach (Entry itemEntry in entryList)
                {
                    ps.SetCompletedAction(itemEntry, new Action(() =>
                    {
                        PageStatusUpdate("EL_InputCompleted");
                    }));
                    ps.SetDrawble(itemEntry, DrawbleType.EntryFrameStyle);
                }

                // 背景と入力不可属性の設定
                ps.SetDrawble(TargetSlipNoDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(IndicationSlipNoDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(SlipTypeDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(OriginalNoDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(CustomerDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(ReceiverDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(OutlineDisplayLabel, DrawbleType.GrayFrameStyle);
                // The display fields are drawn as entries but must not take focus, so scanner or
                // keyboard input cannot land in them.
                ps.SetUnfocusableEntry(TargetSlipNoDisplayLabel);
                ps.SetUnfocusableEntry(IndicationSlipNoDisplayLabel);
                ps.SetUnfocusableEntry(SlipTypeDisplayLabel);
                ps.SetUnfocusableEntry(OriginalNoDisplayLabel);
                ps.SetUnfocusableEntry(CustomerDisplayLabel);
                ps.SetUnfocusableEntry(ReceiverDisplayLabel);
                ps.SetUnfocusableEntry(OutlineDisplayLabel);

                // First load only: label setup, event wiring, the helper's load hook, the
                // warehouse master fetch, then the input state with the input mode taken from the
                // system setting. isLoaded becomes true only if all of these succeed.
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
                {
                    // On later loads the state and fields are kept, and only the controls are
                    // redrawn for the current pageStatus.
                    EnableControls(pageStatus);
                }
            }
            catch (Exception ex)
            {
                // Any failure during setup is reported, and the page is then popped, which also
                // unsubscribes from the view model.
                vcHelper.ExceptionHandling(ex, () => { PopAsync(); });
            }
        };
    }

    /// <summary>
    /// Receives hardware key, function key and scanner-completion notifications through the shared
    /// view model. The buttons' own visibility and pageStatus gate which footer action a key may
    /// trigger.
    /// </summary>
    private void Vmodel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        var mainPage = Application.Current?.MainPage as AppShell;
        // Several pages listen to the same singleton, so events are handled only while this page
        // is the shell's current page and finished loading.
        if (mainPage?.CurrentPage == this && isLoaded)
        {
            switch (e.PropertyName)
            {
                case "ReceivedKeyData":
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;

                case "FunctionKey":
                    switch (vmodel.FunctionKey)
                    {
                        // Function keys press the visible footer button directly with null sender
                        // and args; the soft keyboard is then hidden so it does not stay open over
                        // the next state.
                        case "F1":
                            if (BackButton.IsVisible == true)
                            {
                                BackButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        // The D-pad arrows page forward or back only in the selection state,
                        // whereas F2 and F3 act whenever their buttons are visible; in the input
                        // state F2 toggles the input mode.
                        case "DpadDown":
                            if (SwitchButton.IsVisible == true && pageStatus == PageStatus.IndicationSelect)
                            {
                                SwitchButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F2":
                            if (SwitchButton.IsVisible == true)
                            {
                                SwitchButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "DpadUp":
                            if (PrevButton.IsVisible == true && pageStatus == PageStatus.IndicationSelect)
                            {
                                PrevButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F3":
                            if (PrevButton.IsVisible == true)
                            {
                                PrevButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F4":
                            if (ConfirmButton.IsVisible == true) 
                            {
                                ConfirmButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                // Scanner or keyboard completion is treated like pressing confirm in whatever
                // state is current.
                case "CompletedKeyData":
                    PageStatusUpdate("EL_InputCompleted");
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Only the input state has an editable entry; the other states return null, which also makes
    /// EnableControls skip the footer menu setup.
    /// </summary>
    public InputView? GetCurrentEntry()
    {
        InputView? ret = null;
        switch (pageStatus)
        {
            case PageStatus.IndicationNoInput:
                ret = TargetSlipNoEntry;
                break;
        }

        return ret;
    }

    /// <summary>
    /// Tells the scanner which kind of code is expected: original number or indication slip number
    /// in the input state, Default in every other state.
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        ScannerTargetItem ret = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.IndicationNoInput:
                if (targetInputMode == DataModel.Setting.InspectionStartKey.OriginalNo)
                {
                    ret = ScannerTargetItem.ShipmentOriginalNo;
                }
                else
                {
                    ret = ScannerTargetItem.ShipmentIndicationSlipNo;
                }
                break;
        }

        return ret;
    }

    /// <summary>
    /// One-time label and footer setup. The original-number caption comes from ItemName and is
    /// shrunk or wrapped according to its Shift_JIS byte length.
    /// </summary>
    private void SetUIItems()
    {
        TitleLabel.Text = "出荷検品";

        // 検品対象グループ(固定)
        // 伝票タイプ
        if (workType == 1)
        {
            // 出荷引当
            IndicationSlipNoTitleLabel.Text = "引当No.";
        }
        else
        {
            // 出荷指示
            IndicationSlipNoTitleLabel.Text = "指示No.";
        }

        // 元番選択区分名
        string originalNoName = ItemName.Instance[Items.OriginalNo_S];
        string spaceString = " ";
        // On modern .NET, Shift_JIS is available only after a code-pages encoding provider is
        // registered; otherwise GetEncoding throws and the Loaded catch pops the page.
        System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
        int byteCount = enc.GetBytes(originalNoName).Length;
        // Full-width characters take 2 bytes in Shift_JIS, so 9 bytes is about four and a half
        // full-width characters; for example, a five-character full-width caption (10 bytes) gets
        // the small font.
        if (byteCount >= 9)
        {
            OriginalNoTitleLabel.FontSize = vmodel.GetResourceDictionaryStyles("TextSize_Small");
        }

        IndicationSlipNoSpaceLabel.Text = spaceString.PadLeft(5, '　');

        // 表示
        if (byteCount > 10 && originalNoName.Length > 5)
        {
            // Only captions over 10 bytes and longer than 5 characters are wrapped, with a newline
            // inserted after the fifth character; for example, six full-width characters (12
            // bytes) become five characters on the first line and one on the second.
            OriginalNoTitleLabel.Text = originalNoName.Insert(5, "\n");
        }
        else
        {
            OriginalNoTitleLabel.Text = originalNoName;
        }

        // 入力欄キーボードタイプ
        ps.SetQuantityKeyboard(TargetSlipNoEntry);

        // フッターボタン
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(PrevButton, PrevLabel, 3);
        vcHelper.SetFooterMenuBackColor(ConfirmButton, ConfirmLabel, 4);
    }

    /// <summary>
    /// Wires input, footer and tap events once, from the first Loaded pass. Footer labels get tap
    /// recognizers so that tapping the caption acts like tapping the image button.
    /// </summary>
    private void SetEventHandler()
    {
        ps.SetEventHandler(this, HeaderScrollView);

        List<Entry> entryList = [
            TargetSlipNoEntry,
        ];

        foreach (Entry itemEntry in entryList)
        {
            itemEntry.TextChanged += (sender, e) =>
            {
                // Text set by code during a status update (for example clearing the entry) would
                // otherwise re-enter PageStatusUpdate; the flag limits EL_TextChange to edits made
                // outside an update.
                if (!vcHelper.isPageStatusUpdate)
                {
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

        TargetSlipNoScanImageButton.Clicked += ScanButton_Clicked;

        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        PrevButton.Clicked += PrevButton_Clicked;
        ConfirmButton.Clicked += ConfirmButton_Clicked;

        var backTappedEvent = new TapGestureRecognizer();
        backTappedEvent.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(backTappedEvent);

        var switchTappedEvent = new TapGestureRecognizer();
        switchTappedEvent.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(switchTappedEvent);

        var prevTappedEvent = new TapGestureRecognizer();
        prevTappedEvent.Tapped += PrevButton_Clicked;
        PrevLabel.GestureRecognizers.Add(prevTappedEvent);

        var confirmTappedEvent = new TapGestureRecognizer();
        confirmTappedEvent.Tapped += ConfirmButton_Clicked;
        ConfirmLabel.GestureRecognizers.Add(confirmTappedEvent);

        // A single recognizer instance is shared by both stacks, so a tap anywhere in the header
        // or detail area reaches background_Tapped.
        var tappedEvent = new TapGestureRecognizer();
        tappedEvent.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(tappedEvent);
        DetailStack.GestureRecognizers.Add(tappedEvent);
    }
    /// <summary>
    /// Widens the scan button's hit area. In the input state, a background tap that falls within a
    /// margin around the visible scan button starts the scanner as if the button itself were
    /// tapped.
    /// </summary>
    private void background_Tapped(object? sender, TappedEventArgs e)
    {
        Grid? searchGrid = null;
        Border? scanButton = null;
        switch (pageStatus)
        {
            case PageStatus.IndicationNoInput:
                searchGrid = DetailGrid1;
                scanButton = TargetSlipNoScanButton;
                break;

            case PageStatus.IndicationSelect:
                // スキャンボタンなし
                break;

            case PageStatus.IndicationConfirm:
                // スキャンボタンなし
                break;
        }

        if (searchGrid != null && scanButton != null)
        {
            double adjust = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            Microsoft.Maui.Graphics.Point? p = e.GetPosition(searchGrid);
            Microsoft.Maui.Graphics.Rect? area = null;
            if (scanButton.IsVisible == true)
            {
                // The button's Bounds rectangle is grown by adjust on every side; for example,
                // bounds (100,10,40,40) with adjust 8 give (92,2,56,56). The tap point is measured
                // against DetailGrid1.
                area = new Microsoft.Maui.Graphics.Rect(scanButton.Bounds.X - adjust, scanButton.Bounds.Y - adjust, scanButton.Width + adjust * 2, scanButton.Height + adjust * 2);
            }

            if (p.HasValue && area.HasValue)
            {
                if (area.Value.Contains(p.Value.X, p.Value.Y))
                {
                    ScanButton_Clicked(sender, e);
                }
            }
        }
    }

    /// <summary>
    /// Turns all four footer buttons and their labels off or on together. TransitionDetailActivity
    /// disables them before navigating and re-enables them after the push, so a second tap cannot
    /// push twice.
    /// </summary>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        PrevButton.IsEnabled = isEnabled;
        PrevLabel.IsEnabled = isEnabled;
        ConfirmButton.IsEnabled= isEnabled;
        ConfirmLabel.IsEnabled = isEnabled;
    }

    /// <summary>
    /// Runs a typed or scanned value: validate the barcode, search, then go to selection when
    /// maxCount is over 1, otherwise to confirmation. Any failure clears the display, reports the
    /// error and puts focus back on the entry.
    /// </summary>
    private void TargetSlipNoInputProcess(string inputData, string barType = "")
    {
        try
        {
            // An empty value searches only in the reservation flow, where it lists all matching
            // reservations; in the indication flow an empty value leaves the page unchanged.
            if (!string.IsNullOrEmpty(inputData))
            {
                // The OK beep here sounds only when the value did not come from the scanner.
                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }
                // チェック、入力値チェック
                ErrInfo.ErrCode errCode;
                // A failed barcode check becomes an exception whose message is the ErrInfo.ErrCode
                // name; vcHelper.ExceptionHandling in the catch below receives it.
                if (!vcHelper.CheckBarcodeType(inputData, barType, out errCode))
                {
                    // エラーの場合は所定の処理
                    throw new Exception(errCode.ToString());
                }

                if (workType == 1)
                {
                    // 出荷引当
                    getReservationSlip(false, inputData);
                }
                else
                {
                    // 出荷指示
                    getIndicationSlip(inputData);
                }

                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);

                // maxCount is 1 when there is a single hit, so the page skips paging and shows
                // that slip for confirmation.
                if (maxCount > 1)
                {
                    IndicationSelectActivation();
                }
                else
                {
                    IndicationConfirmActivation();
                }

            }
            else
            {
                // 指示Noが空欄の場合のみ全表示
                if (workType == 1)
                {
                    // 出荷引当
                    getReservationSlip(true, inputData);

                    TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);

                    IndicationSelectActivation();
                }
            }
        }
        catch (Exception error)
        {
            // The entry and its mirror label are cleared before reporting, so the next input
            // starts from an empty field.
            IndicationDispClear();
            vcHelper.ExceptionHandling(error, () =>
            {
                // The focus call is delayed 100 ms and then posted to the main thread, so it runs
                // after the error display has redrawn.
                Task.Run(async () =>
                {
                    await Task.Delay(100); // UI再描画に少し待機時間を入れる
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        TargetSlipNoEntry.Focus();
                    });
                });
            });
        }
    }

    #region 指示No

    /// <summary>
    /// 指示No検索（検品）
    /// </summary>
    /// <param name="inputdata"></param>
    /// <exception cref="Exception"></exception>
    private void getIndicationSlip(string inputdata)
    {
        // Looks up indication slips by slip number or original number. On success, fills
        // indicationList, slip, PageIndex and maxCount; every failure throws an exception whose
        // message is an ErrInfo.ErrCode name.
        ShipmentIndicationSlipSearchCondition searchCondition = new();
        searchCondition.IsSelectMode = true;
        searchCondition.WorkingStatus = ResultWorkingStatus.Completed;
        searchCondition.WorkWarehouse = vmodel.LoginStatus.Warehouse;
        // The list holds at most 1000 rows, and maxCount later caps paging at 999 of them.
        searchCondition.MaxRecordCount = 1000;
        if (targetInputMode == InspectionStartKey.SlipNo)
        {
            searchCondition.SlipNoStart = searchCondition.SlipNoEnd = new SlipNo(inputdata);
        }
        else
        {
            // The first attempt uses the untrimmed input unless the last successful retry was the
            // trimmed form; for example, "00123" is tried as "00123" unless originalNoSearchType
            // is TrimPreviousZero, in which case "123" is tried.
            searchCondition.OriginalNoStart = searchCondition.OriginalNoEnd = 
                originalNoSearchType == OriginalNoSearchType.TrimPreviousZero ? inputdata.TrimStart('0') : inputdata;
        }

        ShipmentIndicationSlipSearchResult result =
            ZSAPIAccess.ShipmentIndication_Search(vmodel.LoginStatus, searchCondition);

        // No hit (or a null result) takes the fallback chain: original numbers retry in the other
        // zero form, and slip numbers go straight to the error classification.
        if (result is null || result.ResultCount == 0)
        {
            // The retry uses the opposite form of the first attempt; for example, "00123" retries
            // as "123", or as "00123" when the first try was trimmed.
            if (targetInputMode == InspectionStartKey.OriginalNo)
            {
                //先頭の0を除いての検索
                searchCondition.OriginalNoStart = searchCondition.OriginalNoEnd = 
                    originalNoSearchType != OriginalNoSearchType.TrimPreviousZero ? inputdata.TrimStart('0') : inputdata;

                result =
                    ZSAPIAccess.ShipmentIndication_Search(vmodel.LoginStatus, searchCondition);

                // When both forms fail, a third search with the raw input and WorkingStatus set to
                // Completed decides the message: a hit throws the "already" error, and no hit
                // throws the not-found error. No path out of this block returns.
                if (result is null || result.ResultCount == 0)
                {
                    //先頭の0を除いての検索で検出できなければ、入力値のまま状態を変えて検索する
                    searchCondition.OriginalNoStart = searchCondition.OriginalNoEnd = inputdata;
                    searchCondition.WorkingStatus = ResultWorkingStatus.Completed;

                    result = ZSAPIAccess.ShipmentIndication_Search(vmodel.LoginStatus, searchCondition);

                    // 完了済データを検索
                    if (result is not null && result.ResultCount > 0)
                    {
                        throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_ALREADY.ToString());
                    }
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString());
                }
                // Reached only when the first form missed and the retry hit; the remembered form
                // is flipped. For example, starting from OriginalNo (not NotTrimPreviousZero), a
                // trimmed-retry success sets NotTrimPreviousZero, and a later retry success flips
                // it to TrimPreviousZero.
                originalNoSearchType = originalNoSearchType == OriginalNoSearchType.NotTrimPreviousZero ?
                    OriginalNoSearchType.TrimPreviousZero : OriginalNoSearchType.NotTrimPreviousZero;
            }
            else
            {
                // For slip numbers there is no trimming retry. The same condition is searched
                // again only to choose between the "already" and not-found errors, and an
                // exception is thrown either way.
                searchCondition.WorkingStatus = ResultWorkingStatus.Completed;

                result = ZSAPIAccess.ShipmentIndication_Search(vmodel.LoginStatus, searchCondition);

                // 完了済データを検索
                if (result is not null && result.ResultCount > 0)
                {
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_ALREADY.ToString());
                }
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString());
            }
        }

        // A slip number must identify exactly one indication; several hits are an error only in
        // slip-number mode, while original numbers may match several slips to page through.
        if (result.ResultCount > 1 && targetInputMode == InspectionStartKey.SlipNo)
        {
            throw new Exception(ErrInfo.ErrCode.SHIPMENT_INSPECTION_SLIP_MULTIPLEX.ToString());
        }
        // Hits are ordered by their SlipNo CodeValue so that paging walks them in a stable order.
        result.Results.Sort((a, b) => a.SlipNo.CodeValue.CompareTo(b.SlipNo.CodeValue));

        // マイナス在庫登録区分をセットする
        result.Results.ForEach(iSlip =>
        {
            // Logi slips get the ConcurrentRegisterWarehouse flag of the matching warehouseList
            // entry. EnableControls and InspectionStartCheck later read it through
            // EnabledConcurrentRegisterWarehouse.
            if (iSlip.SlipType == ShipmentIndicationSlipType.Logi)
            {
                var target = warehouseList.FirstOrDefault(w => string.Compare(w.WarehouseCode.CodeValue, iSlip.TargetWarehouse.WarehouseCode.CodeValue, true) == 0);
                iSlip.TargetWarehouse.ConcurrentRegisterWarehouse = target.ConcurrentRegisterWarehouse;
            }
        });
            
        indicationList = result.Results;
        slip = indicationList[0];
        // Every successful search starts at the first hit; the result is non-empty here because
        // the empty cases threw above. With 1000 hits, maxCount is 999 and index 999 cannot be
        // reached by paging.
        PageIndex = 0;
        //画面表示は999件固定とする
        maxCount = indicationList.Count > 999 ? 999 : indicationList.Count;
    }

    /// <summary>
    /// 指示No検索結果確定（検品）
    /// </summary>
    /// <param name="index"></param>
    private void getIndicationSlip(int index)
    {
        // Shows the hit at index as the current slip. Callers keep index within 0..maxCount-1.
        slip = indicationList[index];
    }


    /// <summary>
    /// 指示No検索（予約検品）
    /// </summary>
    /// <param name="inputdata"></param>
    /// <exception cref="Exception"></exception>
    private void getReservationSlip(bool listDisp, string inputdata)
    {
        // Reservation counterpart of the indication search. With listDisp true, no number filter
        // is set and every reservation matching the other conditions is listed; with listDisp
        // false, the input is matched by slip number or original number.
        ShipmentReservationSearchCondition searchCondition = new();
        searchCondition.IsSelectMode = true;
        searchCondition.WorkingStatus = ResultWorkingStatus.Completed;
        searchCondition.WorkWarehouse = vmodel.LoginStatus.Warehouse;
        // The sort is passed as raw ORDER BY text in the condition, so no client-side sort follows
        // here.
        searchCondition.SearchOrder = " ORDER BY SKNO ASC";
        searchCondition.MaxRecordCount = 1000;
        if (!listDisp)
        {
            if (targetInputMode == InspectionStartKey.SlipNo)
            { searchCondition.SlipNoStart = searchCondition.SlipNoEnd = new SlipNo(inputdata); }
            else { searchCondition.OriginalNoStart = searchCondition.OriginalNoEnd = 
                    originalNoSearchType == OriginalNoSearchType.TrimPreviousZero ? inputdata.TrimStart('0') : inputdata;
            }
        }

        ShipmentReservationSearchResult result =
            ZSAPIAccess.ShipmentReservation_Search(vmodel.LoginStatus, searchCondition);

        // 指示データがない場合
        if (result is null || result.ResultCount == 0)
        {
            // An empty full listing has no fallback and throws its own error code.
            if (listDisp)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ALL_SHIPMENT_RESERVATION_SLIP.ToString());
            }
            else if (targetInputMode == InspectionStartKey.OriginalNo)
            {
                // 頭の"0"を含まないで検索
                searchCondition.OriginalNoStart = searchCondition.OriginalNoEnd = 
                    originalNoSearchType != OriginalNoSearchType.TrimPreviousZero ? inputdata.TrimStart('0') : inputdata;
                // The retry uses the opposite zero form, as in the indication search; for example,
                // "00123" retries as "123" after a first untrimmed attempt.
                result =
                    ZSAPIAccess.ShipmentReservation_Search(vmodel.LoginStatus, searchCondition);

                if (result is null || result.ResultCount == 0)
                {
                    // 出荷結果データに存在するかを確認する
                    ShipmentResultSlipSearchCondition searchCondition2 = new();
                    // When both forms miss, the shipment result slips are checked by raw original
                    // number; this decides only which error is thrown, and an exception follows in
                    // every case.
                    searchCondition2.IsSelectMode = true;
                    searchCondition2.WorkWarehouse = vmodel.LoginStatus.Warehouse;
                    searchCondition2.OriginalNoStart = searchCondition2.OriginalNoEnd = inputdata;
                    searchCondition2.SlipType = ShipmentResultSlipType.ShippingInstruction;

                    ShipmentResultSlipSearchResult result2 =
                        ZSAPIAccess.Shipment_ResultSearch(vmodel.LoginStatus, searchCondition2);

                    // 出荷結果データに検出があり、元となる指示Noがあった場合
                    if (result2 != null && result2.ResultCount > 0)
                    {
                        ShipmentResultSlip iSlip = result2.Results[0];
                        // A result slip that carries an indication slip number gives the "already"
                        // error. A missing result, or a result without such a number, falls
                        // through to the plain not-found error below.
                        if (iSlip.IndicationSlipNo.CodeValue != "")
                        {
                            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP_ALREADY.ToString());
                        }
                    }
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
                }
                // Flipped only after the first form missed and the retry hit, as in
                // getIndicationSlip.
                originalNoSearchType = originalNoSearchType == OriginalNoSearchType.NotTrimPreviousZero ?
                    OriginalNoSearchType.TrimPreviousZero : OriginalNoSearchType.NotTrimPreviousZero;
            }
            else
            {
                // 出荷結果データに存在するかを確認する
                ShipmentResultSlipSearchCondition searchCondition2 = new();
                // For slip numbers the result slips are searched by slip number instead of
                // original number, and the same two error codes are chosen.
                searchCondition2.IsSelectMode = true;
                searchCondition2.WorkWarehouse = vmodel.LoginStatus.Warehouse;
                searchCondition2.SlipNoStart = searchCondition2.SlipNoEnd = new SlipNo(inputdata);

                ShipmentResultSlipSearchResult result2 =
                    ZSAPIAccess.Shipment_ResultSearch(vmodel.LoginStatus, searchCondition2);

                // 出荷結果データに検出があり、元となる指示Noがあった場合
                if (result2 != null && result2.ResultCount > 0)
                {
                    ShipmentResultSlip iSlip = result2.Results[0];
                    if (iSlip.IndicationSlipNo.CodeValue != "")
                    {
                        throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP_ALREADY.ToString());
                    }
                }
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
            }
        }

        // When searching by a typed value, a reservation must be unique, in both input modes; only
        // the full listing allows several hits.
        if (result.ResultCount > 1 && !listDisp)
        {
            throw new Exception(ErrInfo.ErrCode.SHIPMENT_RESERVATION_SLIP_MULTIPLEX.ToString());
        }
        // マイナス在庫登録区分をセットする
        result.Results.ForEach(iSlip =>
        {
            if (iSlip.SlipType == ShipmentReservationSlipType.Logi)
            {
                var target = warehouseList.FirstOrDefault(w => string.Compare(w.WarehouseCode.CodeValue, iSlip.TargetWarehouse.WarehouseCode.CodeValue, true) == 0);
                iSlip.TargetWarehouse.ConcurrentRegisterWarehouse = target.ConcurrentRegisterWarehouse;
            }
        });
        // The list arrives already sorted by the search condition, so no sort is applied here.
        reservationList = result.Results;
        slip = reservationList[0];
        PageIndex = 0;
        //画面表示は999件固定とする
        maxCount = reservationList.Count > 999 ? 999 : reservationList.Count;
    }
    /// <summary>
    /// 指示No検索結果確定（予約検品）
    /// </summary>
    /// <param name="index"></param>
    private void getReservationSlip(int index)
    {
        // Reservation counterpart of getIndicationSlip(int); the index is kept in range by the
        // callers.
        slip = reservationList[index];
    }

    #endregion

    /// <summary>
    /// 戻るボタンの許可
    /// </summary>
    /// <returns></returns>
    protected override bool OnBackButtonPressed() => true;
    /// <summary>
    /// 戻るキー押下処理
    /// ・指示No読込前:APPの終了
    /// ・指示No読込済:読取待
    /// </summary>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        // Back in the input state pops the page; in the selection or confirm state it returns to
        // an empty input state.
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// 次へボタン／検品開始ボタン タップ時の処理
    /// ・検品開始キー
    /// 　伝票番号の場合　⇒　種類選択切替
    /// 　外部入庫No・出荷先No　⇒　顧客受付切替 or 検品No切替
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        // The same footer button means "toggle input mode" in the input state and "next hit" in
        // the selection state; the confirm state does nothing here.
        if (pageStatus == PageStatus.IndicationNoInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
        else if (pageStatus == PageStatus.IndicationSelect)
        {
            PageStatusUpdate("EL_Next");
        }
    }

    /// <summary>
    /// 前へボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PrevButton_Clicked(object sender, EventArgs e)
    {
        // Paging backward exists only in the selection state.
        if (pageStatus == PageStatus.IndicationSelect)
        {
            PageStatusUpdate("EL_Prev");
        }
    }

    /// <summary>
    /// スキップ、OKボタン押下処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ConfirmButton_Clicked(object sender, EventArgs e)
    {
        // In the input state, confirm acts as skip and runs the empty-value search, which lists
        // all hits only in the reservation flow; in every other state it starts inspection.
        if (pageStatus == PageStatus.IndicationNoInput)
        {
            PageStatusUpdate("EL_Skip");
            return;
        }
        PageStatusUpdate("EL_InputCompleted");
    }

    /// <summary>
    /// 指示Noスキャンボタン押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        // Hides the keyboard before showing the scanner page, so it does not cover the scanner
        // view.
        TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
        vcHelper.ShowScannerPage();
    }


    /// <summary>
    /// 指示No入力画面の状態を更新する
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        // 状態更新メソッドの実施開始
        try
        {
            // ============================================
            // 状態更新開始
            // ============================================
            // フラグを引数に渡し、元に戻さないように指示
            vcHelper.isPageStatusUpdate = true;

            // Routes the element to the handler for the current state, with
            // vcHelper.isPageStatusUpdate set so that text changes made meanwhile are not treated
            // as user edits.
            switch (pageStatus)
            {
                case PageStatus.IndicationNoInput:
                    // 指示No入力
                    TargetSlipNoInputOperation(element);
                    break;

                case PageStatus.IndicationSelect:
                    // 指示選択
                    IndicationSelectOperation(element);
                    break;

                case PageStatus.IndicationConfirm:
                    // 指示確認
                    IndicationConfirmOperation(element);
                    break;
            }

            // The finally block still runs after this return, so the flag is always reset and the
            // auto-logout timer is always refreshed, even when a handler throws.
            return;
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
        finally
        {
            // 自動ログアウトの更新処理
            AutoLogoutManager.UpdateAutoLogoutTimer();
            // ============================================
            // 状態更新終了
            // ============================================
            // falseに切り替え
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// 検品No入力
    /// </summary>
    private void TargetSlipNoInputActivation(bool keepInputMode = false)
    {
        // Enters the input state and redraws the controls. With keepInputMode false, the input
        // mode goes back to the system default.
        pageStatus = PageStatus.IndicationNoInput;
        if (!keepInputMode) { targetInputMode = vmodel.SystemSettings.StartKeyOfShipmentInspection; }

        // 状態に適したコントロールの使用可否を設定
        EnableControls(pageStatus);

        // Focus and cursor placement are delayed 100 ms and posted to the main thread, so they run
        // after the redraw; the cursor goes to the end of any existing text.
        Task.Run(async () =>
        {
            // ④アプリですべての処理が終了後、UIスレッドに対してフォーカスをセットする
            await Task.Delay(100);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ps.SetFocusAndHydeKeyboard(TargetSlipNoEntry);
                // カーソルを一番後ろに持っていく
                TargetSlipNoEntry.CursorPosition = TargetSlipNoEntry.Text.Length;
            });
        });
    }
    /// <summary>
    /// 指示選択
    /// </summary>
    private void IndicationSelectActivation()
    {
        pageStatus = PageStatus.IndicationSelect;
        EnableControls(pageStatus);
    }
    /// <summary>
    /// 指示確認
    /// </summary>
    private void IndicationConfirmActivation()
    {
        pageStatus = PageStatus.IndicationConfirm;
        EnableControls(pageStatus);
    }

    /// <summary>
    /// 指示No入力操作
    /// </summary>
    /// <param name="element">操作要素</param>
    private void TargetSlipNoInputOperation(string element)
    {
        // Handles elements in the input state. Completed, skip and back proceed only when
        // vcHelper.IsEnabledNextEvent(false) returns true; text change, scan and input change are
        // not gated.
        try
        {
            // 次へ押した場合のみイベント移行を許可し、スキップボタンを押した場合はfalseを渡す
            if (((element == "EL_InputCompleted") || (element == "EL_Skip") || (element == "EL_Back")) && !vcHelper.IsEnabledNextEvent(false))
            {
                return;
            }
            // アクション別に分岐
            // テキスト変更
            switch (element)
            {
                case "EL_TextChange":
                    // The scan button shows only while the entry is empty, and this toggle is
                    // skipped entirely when the scan button is turned off.
                    if (!vmodel.ScanButtonOff) // スキャンボタン非表示の場合は、データに触らない
                    {
                        if (TargetSlipNoEntry.Text == "")
                        {
                            TargetSlipNoScanButton.IsVisible = true;
                        }
                        else
                        {
                            TargetSlipNoScanButton.IsVisible = false;
                        }
                    }
                    break;
                case "EL_InputScan":
                    // スキャンする
                    TargetSlipNoInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    // OKボタン押下時

                    // OKSEを鳴らす
                    vmodel.BeepOK();

                    // 入力されたバーコード情報で読み込む
                    TargetSlipNoInputProcess(TargetSlipNoEntry.Text);
                    break;
                case "EL_Skip":
                    // スキップボタン押下時

                    // OKSEを鳴らす
                    vmodel.BeepOK();

                    // 空欄で読み込む
                    TargetSlipNoInputProcess("");
                    break;
                case "EL_InputChange":
                    // Toggles between slip-number and original-number mode; keepInputMode true
                    // keeps the toggled mode, so EnableControls relabels the field and highlights
                    // it when it differs from the system default.
                    targetInputMode = targetInputMode == InspectionStartKey.SlipNo ? InspectionStartKey.OriginalNo : InspectionStartKey.SlipNo;
                    TargetSlipNoInputActivation(true);
                    break;
                case "EL_Back":
                    TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                    // Leaving from the input state pops the whole page, after unsubscribing in
                    // PopAsync.
                    PopAsync();
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }
    /// <summary>
    /// 指示選択操作
    /// </summary>
    /// <param name="element">操作要素</param>
    private void IndicationSelectOperation(string element)
    {
        // 次へ押した場合のみイベント移行を許可する
        if (element == "EL_InputCompleted" && !vcHelper.IsEnabledNextEvent(false))
        {
            // Handles elements in the selection state. Only EL_InputCompleted is gated by
            // IsEnabledNextEvent(false).
            return;
        }
        try
        {
            // アクション別に分岐
            switch (element)
            {
                case "EL_Back":
                    TargetSlipNoEntry.Text = "";
                    TargetSlipNoInputActivation();
                    break;
                case "EL_Prev":
                    // Paging clamps at the ends; for example, with maxCount 3, Prev at index 0
                    // stays 0, and Next at index 2 gives Math.Min(3, 2) = 2.
                    PageIndex = Math.Max(PageIndex - 1, 0);
                    if (workType == 1)
                        getReservationSlip(PageIndex);
                    else
                        getIndicationSlip(PageIndex);
                    IndicationSelectActivation();
                    break;
                case "EL_Next":
                    PageIndex = Math.Min(PageIndex + 1, maxCount - 1);
                    if (workType == 1)
                        getReservationSlip(PageIndex);
                    else
                        getIndicationSlip(PageIndex);
                    IndicationSelectActivation();
                    break;
                case "EL_InputCompleted":
                    // Confirm runs the start check for the current slip; the checks either push
                    // the detail page or raise an error.
                    if (workType == 1)
                        ReservationInspectionStartCheck();
                    else
                        InspectionStartCheck();
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            // Any failure while paging or starting returns to an empty input state after it is
            // reported.
            vcHelper.ExceptionHandling(ex);
            TargetSlipNoEntry.Text = "";
            TargetSlipNoInputActivation();

        }
    }
    /// <summary>
    /// 指示確認操作
    /// </summary>
    /// <param name="element">操作要素</param>
    private void IndicationConfirmOperation(string element)
    {
        // 次へ押した場合のみイベント移行を許可する
        if (element == "EL_InputCompleted" && !vcHelper.IsEnabledNextEvent(false))
        {
            // Same gating and error recovery as the selection state, with no paging.
            return;
        }

        try
        {
            // アクション別に分岐
            switch (element)
            {
                case "EL_Back":
                    TargetSlipNoEntry.Text = "";
                    TargetSlipNoInputActivation();
                    break;
                case "EL_InputCompleted":
                    if (workType == 1)
                        ReservationInspectionStartCheck();
                    else
                        InspectionStartCheck();
                    break;
                default:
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
    /// 指示Noの画面のクリア
    /// </summary>
    private void IndicationDispClear()
    {
        // Clears the entry and sets the mirror label to a full-width space.
        TargetSlipNoEntry.Text = "";
        TargetSlipNoDisplayLabel.Text = "　";
    }


	/// <summary>
	/// Redraws the page for a state. The selection and confirm states fill the read-only slip
	/// fields from slip; the input state sets the input caption, keyboard and footer. The scan
	/// button and footer menu are then set for every state.
	/// </summary>
	private void EnableControls(PageStatus status)
	{
        FooterMenuType footerPrev = FooterMenuType.Space;
        FooterMenuType footerSwitch = FooterMenuType.Space;
        FooterMenuType footerPrev2 = FooterMenuType.Space;
        FooterMenuType footerFix = FooterMenuType.Space;
        (string, string) imageAndTitle;

        // The read-only label mirrors whatever is in the entry at redraw time.
        TargetSlipNoDisplayLabel.Text = TargetSlipNoEntry.Text;
        WarehouseMessageLabel.IsVisible = false;

        // The Prev button image and title are set for every state; visibility alone decides
        // whether Prev shows.
        footerPrev2 = FooterMenuType.Prev;
        imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerPrev2);
        PrevButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
        PrevLabel.Text = imageAndTitle.Item2;

        // The selection and confirm states share the slip display; they differ only in the
        // counter, paging buttons and frame colours.
        if (status == PageStatus.IndicationSelect || status == PageStatus.IndicationConfirm)
        {
        if (workType == 1)
        {
            // Casts according to workType, which relies on slip holding the type that the
            // constructor and search methods assigned.
            var reservationSlip = slip as DataModel.Slip.ShipmentReservationSlip;

            IndicationSlipNoDisplayLabel.Text = reservationSlip.SlipNo.CodeValue;
            SlipTypeDisplayLabel.Text = DataModel.EnumPurser.Instance.EnumToString(reservationSlip.SlipType);
            OriginalNoDisplayLabel.Text = reservationSlip.OriginalNo;
            if (reservationSlip.SlipType == DataModel.Slip.ShipmentReservationSlipType.Logi)
            {
                CustomerDisplayLabel.Text = reservationSlip.TargetWarehouse.Name;
                ReceiverTitleLabel.IsVisible = ReceiverDisplayLabel.IsVisible = false;
                // Logi slips show the target warehouse instead of customer and receiver; the
                // warehouse message appears when that warehouse allows concurrent registration.
                if (DataModel.Slip.ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, reservationSlip.TargetWarehouse))
                {
                    WarehouseMessageLabel.IsVisible = true;
                }

            }
            else
            {
                CustomerDisplayLabel.Text = reservationSlip.Customer.ShortNameOrCombinedName;
                ReceiverDisplayLabel.Text = reservationSlip.Receiver.ShortNameOrCombinedName;
                ReceiverTitleLabel.IsVisible = ReceiverDisplayLabel.IsVisible = true;
            }
            OutlineDisplayLabel.Text = reservationSlip.Outline;
            // The reservation flow sets the confirm button's image and title to Fix here. The
            // indication branch below only makes it visible, keeping the image and title set
            // earlier.
            footerFix = FooterMenuType.Fix;
            imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerFix);
            ConfirmButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
            ConfirmLabel.Text = imageAndTitle.Item2;
            ConfirmButton.IsVisible = ConfirmLabel.IsVisible = true;
        }
        else
        {
            var indicationSlip = slip as DataModel.Slip.ShipmentIndicationSlip;

            IndicationSlipNoDisplayLabel.Text = indicationSlip.SlipNo.CodeValue;
            SlipTypeDisplayLabel.Text = DataModel.EnumPurser.Instance.EnumToString(indicationSlip.SlipType);
            OriginalNoDisplayLabel.Text = indicationSlip.OriginalNo;
            if (indicationSlip.SlipType == DataModel.Slip.ShipmentIndicationSlipType.Logi)
            {
                CustomerDisplayLabel.Text = indicationSlip.TargetWarehouse.Name;
                ReceiverTitleLabel.IsVisible = ReceiverDisplayLabel.IsVisible = false;
                if (DataModel.Slip.ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, indicationSlip.TargetWarehouse))
                {
                    WarehouseMessageLabel.IsVisible = true;
                }
            }
            else
            {
                CustomerDisplayLabel.Text = indicationSlip.Customer.ShortNameOrCombinedName;
                ReceiverDisplayLabel.Text = indicationSlip.Receiver.ShortNameOrCombinedName;
                ReceiverTitleLabel.IsVisible = ReceiverDisplayLabel.IsVisible = true;
            }
            OutlineDisplayLabel.Text = indicationSlip.Outline;
            // The indication side reuses whatever image and title the confirm button already
            // carries.
            ConfirmButton.IsVisible = ConfirmLabel.IsVisible = true;
        }

        // In the detail states the left footer shows Back rather than the Menu shown in the input
        // state.
        footerPrev = FooterMenuType.Back;
        imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerPrev);
        BackButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
        BackLabel.Text = imageAndTitle.Item2;

        if (status == PageStatus.IndicationSelect)
        {
            // The counter is 1-based and zero-padded; for example, PageIndex 0 with maxCount 12
            // shows "001/" and "012".
            Counter1Label.Text = (PageIndex + 1).ToString("000") + "/";

            Counter2Label.Text = maxCount.ToString("000");
            // Red marks a list longer than the 999 that can be paged, so the operator can see that
            // not every hit is shown.
            if (workType == 0 && indicationList.Count > 999 || workType == 1 && reservationList.Count > 999) {
                Counter2Label.TextColor = Colors.Red;
            }
            else {
                Counter2Label.TextColor = Colors.White;
            }

            Counter1Label.IsVisible = Counter2Label.IsVisible = true;
                
            // The multiple-hit notice appears only when there is more than one hit to page
            // through.
            MultipleHitLabel.IsVisible = maxCount > 1;

            footerSwitch = FooterMenuType.Next;
            imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerSwitch);
            SwitchButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
            SwitchLabel.Text = imageAndTitle.Item2;

            // Next shows only below the last index and Prev only above the first; with a single
            // hit, neither shows.
            SwitchButton.IsVisible = SwitchLabel.IsVisible = (PageIndex < maxCount - 1);
            PrevButton.IsVisible = PrevLabel.IsVisible = (PageIndex > 0);

            // The selection state uses the item-info background and dark frames to set it apart
            // from the confirm state's plain frames.
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ps.SetDrawble(IndicationSlipNoDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(SlipTypeDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(OriginalNoDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(CustomerDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(ReceiverDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(OutlineDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }
        else
        {
            Counter1Label.IsVisible = Counter2Label.IsVisible = MultipleHitLabel.IsVisible = false;

            SwitchButton.IsVisible = SwitchLabel.IsVisible = PrevButton.IsVisible = PrevLabel.IsVisible = false;

            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("Tranparent_Color");
            ps.SetDrawble(IndicationSlipNoDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(SlipTypeDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(OriginalNoDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(CustomerDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(ReceiverDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(OutlineDisplayLabel, DrawbleType.GrayFrameStyle);
        }
        // DetailGrid2 (the slip details) replaces DetailGrid1 (the input row) in both detail
        // states.
        DetailGrid1.IsVisible = false;
        DetailGrid2.IsVisible = true;
        }

        else {
        // Input state: the caption, keyboard, right footer button and its visibility depend on
        // workType and input mode.
        if (workType == 1)
        {
            if (targetInputMode == DataModel.Setting.InspectionStartKey.SlipNo)
            {
                TargetNameLabel.Text = "出荷引当No.";
                ps.SetQuantityKeyboard(TargetSlipNoEntry);
            }
            else
            {
                TargetNameLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.OriginalNo_S];
                // Original numbers may hold non-digits, so the Email keyboard is used instead of
                // the quantity keyboard that slip-number mode uses.
                TargetSlipNoEntry.Keyboard = Microsoft.Maui.Keyboard.Email;
            }

            // The reservation input state shows the list button, which runs the empty-value
            // search; the indication input state hides it.
            footerFix = FooterMenuType.ListItem;
            imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerFix);
            ConfirmButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
            ConfirmLabel.Text = imageAndTitle.Item2;

            ConfirmButton.IsVisible = ConfirmLabel.IsVisible = true;
        }
        else
        {
            if (targetInputMode == DataModel.Setting.InspectionStartKey.SlipNo)
            {
                TargetNameLabel.Text = "出荷指示No.";
                ps.SetQuantityKeyboard(TargetSlipNoEntry);
            }
            else
            {
                TargetNameLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.OriginalNo_S];
                TargetSlipNoEntry.Keyboard = Microsoft.Maui.Keyboard.Email;
            }

            ConfirmButton.IsVisible = ConfirmLabel.IsVisible = false;
        }

        // A red caption warns that the current input mode differs from the system default
        // StartKeyOfShipmentInspection.
        if (targetInputMode != vmodel.SystemSettings.StartKeyOfShipmentInspection)
        {
            TargetNameLabel.TextColor = Colors.White;
            TargetNameLabel.Background = vmodel.GetResourceDictionaryColors("Red_Color");
        }
        else
        {
            TargetNameLabel.TextColor = Colors.Black;
            TargetNameLabel.Background = vmodel.GetResourceDictionaryColors("Tranparent_Color");
        }
        Counter1Label.IsVisible = Counter2Label.IsVisible = MultipleHitLabel.IsVisible = false;

        DetailGrid1.IsVisible = true;
        DetailGrid2.IsVisible = false;

        footerPrev = FooterMenuType.Menu;
        imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerPrev);
        BackButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
        BackLabel.Text = imageAndTitle.Item2;

        footerSwitch = FooterMenuType.TargetChange;
        imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerSwitch);
        SwitchButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
        SwitchLabel.Text = imageAndTitle.Item2;
        SwitchButton.IsVisible = SwitchLabel.IsVisible = true;

        PrevButton.IsVisible = PrevLabel.IsVisible = false;
        }

        // The scan button shows only in the input state and never when the scan button is turned
        // off.
        if (vmodel.ScanButtonOff)
        {
            TargetSlipNoScanButton.IsVisible = false;
        }
        else
        {
            TargetSlipNoScanButton.IsVisible = (status == PageStatus.IndicationNoInput);
        }

        // The footer menu is attached only when the state has an input entry, and hidden buttons
        // are passed as Space.
        var entry = GetCurrentEntry();
        if (entry != null)
        {
            ps.SetFooterManu(entry, BackButton.IsVisible ? footerPrev : FooterMenuType.Space , SwitchButton.IsVisible ? footerSwitch : FooterMenuType.Space, 
                PrevButton.IsVisible ? footerPrev2 : FooterMenuType.Space, ConfirmButton.IsVisible ? footerFix : FooterMenuType.Space);
        }

    }

    /// <summary>
    /// Navigates from the chosen slip to the inspection detail page. The slip is handed over
    /// through vmodel.SlipDict, and the page that opens depends on workType, slip type and the
    /// quantity count-up settings.
    /// </summary>
    private void TransitionDetailActivity()
    {
        vmodel.BeepOK();

        TransitionButtonEnabled(false);
        // pageStatus returns to the input state before the push, so the Loaded pass after popping
        // redraws the input state.
        pageStatus = PageStatus.IndicationNoInput;

        // Runs when the detail page reports back: it clears and reactivates input with the default
        // mode, unless an automatic logout is in progress.
        Action onPageResult = () =>
        {
            if (AutoLogoutManager.IsAutoLogOut)
            {
                return;
            }
            TargetSlipNoEntry.Text = "";
            TargetSlipNoInputActivation(false);
            return;
        };

        if (workType == 1)
        {
            // The detail page receives the slip under the "Q_ShipmentSlip" key.
            vmodel.SlipDict["Q_ShipmentSlip"] = (slip as DataModel.Slip.ShipmentReservationSlip);
            // The count-up page variant is used only for NormalShipment slips, with count-up
            // enabled in settings and allowed for the login warehouse; every other slip opens the
            // plain page.
            if ((slip as DataModel.Slip.ShipmentReservationSlip).SlipType == DataModel.Slip.ShipmentReservationSlipType.NormalShipment
                && vmodel.SystemSettings.QuantityCountUpShipmentInspection 
                && CommonFunc.IsEnabledQuantityCountUp(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                // The push is posted to the main thread; OnPageResult is assigned after PushAsync
                // completes, and only then are the footer buttons re-enabled.
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var inspectionPage = new ShipmentReservationInspectionPage2();
                        await Navigation.PushAsync(inspectionPage, false);
                        inspectionPage.OnPageResult = onPageResult;

                        TransitionButtonEnabled(true);
                        return;
                    });
                });
            }
            else
            {
                Task.Run(() =>
                {

                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var inspectionPage = new ShipmentReservationInspectionPage();
                        await Navigation.PushAsync(inspectionPage, false);
                        inspectionPage.OnPageResult = onPageResult;

                        TransitionButtonEnabled(true);
                        return;
                    });
                });
            }
        }
        else
        {
            vmodel.SlipDict["Q_ShipmentSlip"] = (slip as DataModel.Slip.ShipmentIndicationSlip);
            if ((slip as DataModel.Slip.ShipmentIndicationSlip).SlipType == DataModel.Slip.ShipmentIndicationSlipType.Normal
                && vmodel.SystemSettings.QuantityCountUpShipmentInspection
                && CommonFunc.IsEnabledQuantityCountUp(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var inspectionPage = new ShipmentInspectionPage2();
                        await Navigation.PushAsync(inspectionPage, false);
                        inspectionPage.OnPageResult = onPageResult;

                        TransitionButtonEnabled(true);
                        return;
                    });
                });
            }
            else
            {
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var inspectionPage = new ShipmentInspectionPage();
                        await Navigation.PushAsync(inspectionPage, false);
                        inspectionPage.OnPageResult = onPageResult;

                        TransitionButtonEnabled(true);
                        return;
                    });
                });
            }
        }
        // This runs right after queueing the push, so it completes before the navigation itself.
        vcHelper.IsEnabledNextEvent(true);
    }

    /// <summary>
    /// Rejects a slip whose details carry lot or location data that the login warehouse does not
    /// use, or that lack a required lot. The first failing detail throws, and the message is
    /// prefixed with its detail number.
    /// </summary>
    private void UnUseItemCheck(DataModel.Slip.Slip slip)
    {
        foreach(var detail in slip.Details)
        {
            // Non-empty Lot or Lot2 while that lot is disabled, or a location code while locations
            // are disabled, ends the check with a fixed error code.
            if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false && detail.Lot != "")
                || (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false && detail.Lot2 != ""))
            {
                throw new Exception(ErrInfo.ErrCode.NOT_USE_LOT_DATA.ToString());
            }

            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false && detail.Location.LocationCode.CodeValue != "")
            {
                throw new Exception(ErrInfo.ErrCode.NOT_USE_LOC_DATA.ToString());
            }

            string errMsg = "";
            // Reservation slips use CheckLotRequired and other slips use
            // CheckLotIndicationRequired. Lot2 is checked only when the Lot1 check returned an
            // empty string.
            if (slip is DataModel.Slip.ReservationSlip)
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    errMsg = CommonFunc.CheckLotRequired(detail.Article.Lot1Required, detail.Lot, DataModel.Setting.LotID.Lot1);
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && errMsg == "")
                {
                    errMsg = CommonFunc.CheckLotRequired(detail.Article.Lot2Required, detail.Lot2, DataModel.Setting.LotID.Lot2);
                }
            }
            else
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    errMsg = CommonFunc.CheckLotIndicationRequired(detail.Article.Lot1Required, detail.Lot, DataModel.Setting.LotID.Lot1);
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && errMsg == "")
                {
                    errMsg = CommonFunc.CheckLotIndicationRequired(detail.Article.Lot2Required, detail.Lot2, DataModel.Setting.LotID.Lot2);
                }
            }
            // The helpers return an error-code string; it is converted to a message text and
            // thrown as, for example, "明細3：<message>".
            if (errMsg != "")
            {
                errMsg = (new ErrInfo()).Message(ErrInfo.Code(errMsg));
                throw new Exception($"明細{detail.DetailNo}：{errMsg}");
            }
        }
    }

    /// <summary>
    /// Starts indication inspection. The slip is fetched again by number and checked for not found,
    /// already completed, warehouse transfer permission and lot or location data; the inspection
    /// then starts, asking the operator first when another account has already started it.
    /// </summary>
    private void InspectionStartCheck()
    {
        // The fresh copy replaces slip, so the following checks and the detail page use current
        // data instead of the search hit.
        slip = ZSAPIAccess.ShipmentIndication_Select(vmodel.LoginStatus, slip.SlipNo);

        if (slip == null)
        {
            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString());
        }

        // A slip completed since the search is rejected with the same "already" code that the
        // search uses.
        if ((slip as DataModel.Slip.ShipmentIndicationSlip).WorkingStatus == DataModel.Slip.ResultWorkingStatus.Completed)
        {
            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_ALREADY.ToString());
        }

        //倉庫間移動チェック
        if ((slip as DataModel.Slip.ShipmentIndicationSlip).SlipType == DataModel.Slip.ShipmentIndicationSlipType.Logi
            && DataModel.Slip.ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, (slip as DataModel.Slip.ShipmentIndicationSlip).TargetWarehouse)
            && !DataModel.Slip.ShipmentResultSlip.CanRegisterWithArrival(vmodel.LoginStatus, vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, (slip as DataModel.Slip.ShipmentIndicationSlip).TargetWarehouse, null))
        {
            // Logi slips whose target warehouse allows concurrent registration must also pass
            // CanRegisterWithArrival for this login, or inspection cannot start.
            throw new Exception(ErrInfo.ErrCode.UNAUTHORIZED_REGIST_SHIPMENT_WAREHOUSE.ToString());
        }
        

        //未使用情報チェック
        UnUseItemCheck(slip as DataModel.Slip.ShipmentIndicationSlip);

        //出荷実績伝票取得
        var searchCond = new DataModel.SearchCondition.ShipmentResultSlipSearchCondition();
        // Result slips tied to this indication show whether inspection was already started and by
        // whom.
        searchCond.IsSelectMode = true;
        searchCond.IndicationSlipNoStart = searchCond.IndicationSlipNoEnd = slip.SlipNo;
        var result = ZSAPIAccess.Shipment_ResultSearch(vmodel.LoginStatus, searchCond);
        // When the first result's start account differs from the login account, the operator can
        // continue (push the detail page) or cancel (clear and return to input).
        if (result.ResultCount > 0 && result.Results[0].Inspection1StartAccount.Code.CodeValue != vmodel.LoginStatus.Account.Code.CodeValue)
        {
            vcHelper.ShowWarningMessageNotice("作業開始済", MsgInfo.MakeShipmentIndicationMessage(result.Results[0]), () =>
            {
                TransitionDetailActivity();
                return;
            }, () =>
            {
                TargetSlipNoEntry.Text = "";
                TargetSlipNoInputActivation(false);
                return;
            });
        }
        else
        {
            TransitionDetailActivity();

        }
        // Called whether the warning was shown or the push was queued directly.
        vcHelper.IsEnabledNextEvent(true);
    }


    /// <summary>
    /// 選択した作業対象伝票の予約と検品出庫開始可能チェック
    /// </summary>
    void ReservationInspectionStartCheck()
    {
        // Starts reservation inspection: fetch, check warehouse permission, location-sort, check
        // lot and location data, then start picking; when another user holds the slip, the
        // operator is asked whether to force the start.
        var rslip = ZSAPIAccess.ShipmentReservation_Select(vmodel.LoginStatus, slip.SlipNo);
        if (rslip == null)
        {
            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
        }
        // The Logi permission check reads the slip from the list, not the fresh rslip, before the
        // sorted copy replaces slip.
        var s = (slip as ShipmentReservationSlip);
        if (s.SlipType == ShipmentReservationSlipType.Logi
            && ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, s.TargetWarehouse) &&
            !ShipmentResultSlip.CanRegisterWithArrival(vmodel.LoginStatus, vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, s.TargetWarehouse, null))
        {
            throw new Exception(ErrInfo.ErrCode.UNAUTHORIZED_REGIST_SHIPMENT_WAREHOUSE.ToString());
        }

        // 選択した伝票へ画面切替
        slip = CommonFunc.ShipmentReservation_LocationSort(rslip);

        // 在庫不足データを全伝票から削除し、該当品目が0件となった伝票を削除する。
        UnUseItemCheck(slip);

        // Starting with force false returns the slip's current start account, which is compared
        // with the login account below.
        rslip = ZSAPIAccess.Shipment_StartPickReservation(vmodel.LoginStatus, slip.SlipNo, false);
        // A null return, or a return whose start account is this login, goes straight to the
        // detail page.
        if(rslip != null && rslip.Inspection1StartAccount.Code.CodeValue != vmodel.LoginStatus.Account.Code.CodeValue)
        {
            // 他のユーザーが作業中
            bool force = false;
            // The message builder fills force by ref, and the confirm callback passes that value
            // on in its second start call.
            vcHelper.ShowWarningMessageNotice("作業開始済",
                MsgInfo.MakeShipmentReservationMessage(rslip, ref force), 
                () =>
                {
				    try
				    {
                        // 強制開始
                        rslip = ZSAPIAccess.Shipment_StartPickReservation(vmodel.LoginStatus, slip.SlipNo, force);
                        // When the forced start returns a slip, its location-sorted copy replaces the
                        // current slip, so the detail step opens on the server's state.
                        if (rslip != null)
                            slip = CommonFunc.ShipmentReservation_LocationSort(rslip);

                        // 検品詳細に遷移
                        TransitionDetailActivity();
                    }
                    catch (Exception exception)
                    {
                        vcHelper.ExceptionHandling(exception);
                    }
                }, 
                () =>
                {
                    // Declining the warning returns to an empty input state with the default input
                    // mode.
                    TargetSlipNoEntry.Text = "";
                    TargetSlipNoInputActivation(false);
                }
            );
        }
        else
        {
            // 処理無し、あるいは作業開始済み（自分）に該当する伝票
            // 検品情報入力画面に遷移
            TransitionDetailActivity();
        }
        // Called on every path that does not throw, including while the warning is still showing.
        vcHelper.IsEnabledNextEvent(true);
    }

    /// <summary>
    /// Pop処理
    /// </summary>
    private void PopAsync()
    {
        // Detaches from the singleton before leaving so this page no longer receives its events
        // and is not kept alive by its handler list, then pops without animation.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
    }


	/// <summary>
	/// ヘッダ情報ページ(出荷検品用)
	/// </summary>
	public ShipmentInspectionHeaderPage()
	{
		// Builds only the XAML tree; no fields, handlers or Loaded setup are prepared, so the
		// page's behaviour described above requires the slipType constructor.
		InitializeComponent();
	}
}
