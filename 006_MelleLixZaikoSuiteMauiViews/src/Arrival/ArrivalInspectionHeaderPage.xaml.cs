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

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalInspectionHeaderPage : ContentPage, IBasePage
{
    private VCHelper vcHelper;
    private PlatformService ps;
    private CommonViewModel vmodel;
    private List<Warehouse> warehouseList = new List<Warehouse>();
    private List<ArrivalIndicationSlip> indicationList = new List<ArrivalIndicationSlip>();

    enum PageStatus
    {
        IndicationNoInput,
        IndicationSelect,
        IndicationConfirm
    }

    enum OriginalNoSearchType
    {
        TrimPreviousZero = 0,
        Default
    }

    bool isLoaded = false;
    PageStatus pageStatus = PageStatus.IndicationNoInput;
    OriginalNoSearchType originalNoSearchType = OriginalNoSearchType.TrimPreviousZero;

    int PageIndex = 0;
    int maxCount = 0;

    InspectionStartKey targetInputMode;
    // 入荷指示伝票情報
    Slip slip;

    public ArrivalInspectionHeaderPage()
	{
        InitializeComponent();

        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        slip = new ArrivalIndicationSlip();

        // Loaded fires again when the page is returned to, so styling is reapplied every time
        // while setup and the warehouse lookup run only once, guarded by isLoaded.
        Loaded += (_, _) =>
        {
            try
            {
                List<Entry> inputViewList = new List<Entry>();
                inputViewList.Add(TargetSlipNoEntry);

                foreach (var inputView in inputViewList)
                {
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
                // A load failure closes the page after the error is reported.
                vcHelper.ExceptionHandling(ex, () => PopAsync());
            }
        };
    }

    /// <summary>
    /// Hardware keys are published through the shared view model, so only the page currently shown
    /// in the shell reacts, and only after its first load.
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
                                TargetSlipNoEntry.HideSoftInputAsync();
                            }
                            break;
                        case "F2":
                            if (SwitchButton.IsVisible)
                            {
                                SwitchButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync();
                            }
                            break;
                        case "DpadDown":
                            // Dpad keys page through results only while several orders are being
                            // browsed; F2/F3 work whenever their button is visible.
                            if (SwitchButton.IsVisible && pageStatus == PageStatus.IndicationSelect)
                            {
                                SwitchButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync();
                            }
                            break;
                        case "F3":
                            if (PrevButton.IsVisible)
                            {
                                PrevButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync();
                            }
                            break;
                        case "DpadUp":
                            if (PrevButton.IsVisible && pageStatus == PageStatus.IndicationSelect)
                            {
                                PrevButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync();
                            }
                            break;
                        case "F4":
                            if (ConfirmButton.IsVisible)
                            {
                                ConfirmButton_Clicked(null, null);
                                TargetSlipNoEntry.HideSoftInputAsync();
                            }
                            break;
                        default:
                            break;
                    }
                    break;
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
    /// Only the slip number entry accepts typing; in the select and confirm states there is no
    /// current input.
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
    /// The scanner target follows the chosen search key, so a scan is checked as an original number
    /// or a slip number accordingly.
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        var item = ScannerTargetItem.Default;

        switch (pageStatus)
        {
            case PageStatus.IndicationNoInput:
                item = targetInputMode == InspectionStartKey.KeyOriginalNo ?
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
        TitleLabel.Text = "入荷検品";

        IndicationSlipNoTitleLabel.Text = "予定No.";

        // Width of the original-number caption is measured in Shift_JIS bytes, where full-width
        // characters count two; despite the variable name the threshold is 9 bytes.
        var indicationSlipString = ItemName.Instance[Items.OriginalNo];
        var spaceString = " ";
        var sjisEncoding = Encoding.GetEncoding("Shift_JIS");
        var eighteen = 9;
        var byteLength = sjisEncoding.GetBytes(indicationSlipString).Length;

        if (byteLength >= eighteen)
            OriginalNoTitleLabel.FontSize = vmodel.GetResourceDictionaryStyles("TextSize_Small");

        // Five full-width spaces followed by the one half-width space, used to align the slip
        // number caption.
        IndicationSlipNoSpaceLabel.Text = spaceString.PadLeft(5, '\u3000');

        // Captions over 10 bytes and longer than 5 characters are split after the fifth character,
        // e.g. a 6-character full-width caption (12 bytes) becomes 5 characters, a line break,
        // then 1.
        if (byteLength > eighteen + 1 && indicationSlipString.Length > 5)
            OriginalNoTitleLabel.Text = indicationSlipString.Insert(5, "\n");
        else
            OriginalNoTitleLabel.Text = indicationSlipString;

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
                // Text changes made by the page itself while updating status are ignored, so they
                // do not re-trigger status handling.
                if (!vcHelper.isPageStatusUpdate) PageStatusUpdate("EL_TextChange");
            };

        TargetSlipNoScanImageButton.Clicked += ScanButton_Clicked;
        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        PrevButton.Clicked += PrevButton_Clicked;
        ConfirmButton.Clicked += ConfirmButton_Clicked;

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

        var tap = new TapGestureRecognizer();
        tap.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(tap);
        DetailStack.GestureRecognizers.Add(tap);
    }

    /// <summary>
    /// Taps that land near the scan button, within a medium horizontal margin on every side, are
    /// treated as a scan button press; this only works in the input state.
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

            // A hidden scan button yields no hit area, so background taps then do nothing.
            if (targetButtonBorder.IsVisible)
                r = new Rect(targetButtonBorder.Bounds.X - m, targetButtonBorder.Bounds.Y - m, (targetButtonBorder.Width + (m * 2)), (targetButtonBorder.Height + (m * 2)));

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
        // Empty input is ignored without beeping or changing state.
        try
        {
            if (!string.IsNullOrEmpty(inputData))
            {
                // Scanned input presumably already beeped, so only keyed input gets the OK beep
                // here.
                if (!vcHelper.scanned)
                    vmodel.BeepOK();

                // 入力型式チェック
                if (!vcHelper.CheckBarcodeType(inputData, barType, out ErrInfo.ErrCode errCode))
                    throw new Exception(errCode.ToString());

                // Must run before the activation below, because the choice between select and
                // confirm reads the maxCount it sets.
                getIndicationSlip(inputData);
                TargetSlipNoEntry.HideSoftInputAsync();

                if (maxCount > 1)
                    IndicationSelectActivation();
                else
                    IndicationConfirmActivation();
            }
        }
        catch (Exception ex)
        {
            // Any failure, including a barcode type mismatch, clears the displayed order before
            // the error is shown.
            IndicationDispClear();

            vcHelper.ExceptionHandling(ex, () =>
            {
                // Focus is returned after a short delay on the main thread, once the error
                // handling callback has run, so the worker can rescan straight away.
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
        // Searches only the logged-in warehouse for pending (Resultful) orders, capped at 1000
        // records; throws when nothing usable is found, leaving slip, indicationList, PageIndex
        // and maxCount unchanged.
        ArrivalIndicationSlipSearchCondition arrivalIndicationSlipSearchCond = new ArrivalIndicationSlipSearchCondition();

        arrivalIndicationSlipSearchCond.IsSelectMode = true;
        arrivalIndicationSlipSearchCond.WorkingStatus = ResultWorkingStatus.Resultful;
        arrivalIndicationSlipSearchCond.WorkWarehouse = vmodel.LoginStatus.Warehouse;
        arrivalIndicationSlipSearchCond.MaxRecordCount = 1000;

        if (targetInputMode == InspectionStartKey.KeySlipNo)
        {
            arrivalIndicationSlipSearchCond.SlipNoStart =
                arrivalIndicationSlipSearchCond.SlipNoEnd = new(inputdata);
        }
        else
        {
            // The first attempt uses the current originalNoSearchType: with TrimPreviousZero,
            // "000123" is sent as "123"; with Default it is sent as typed.
            arrivalIndicationSlipSearchCond.OriginalNoStart =
    arrivalIndicationSlipSearchCond.OriginalNoEnd = originalNoSearchType == OriginalNoSearchType.TrimPreviousZero ?
    inputdata.TrimStart('0') : inputdata;
        }

        var result = ZSAPIAccess.ArrivalIndication_Search(vmodel.LoginStatus, arrivalIndicationSlipSearchCond);

        if (result is null || result.ResultCount == 0)
        {
            // The retry applies the opposite form, so both "000123" and "123" are tried before
            // giving up; an input of only zeros trims to an empty string.
            if (targetInputMode == InspectionStartKey.KeyOriginalNo)
            {
                arrivalIndicationSlipSearchCond.OriginalNoStart =
            arrivalIndicationSlipSearchCond.OriginalNoEnd = originalNoSearchType != OriginalNoSearchType.TrimPreviousZero ?
            inputdata.TrimStart('0') : inputdata;

                result = ZSAPIAccess.ArrivalIndication_Search(vmodel.LoginStatus, arrivalIndicationSlipSearchCond);

                if (result is null || result.ResultCount == 0)
                {
                    // A last lookup with the raw input and Processing status only tells "already
                    // being inspected" apart from "not found"; both cases end in an exception.
                    arrivalIndicationSlipSearchCond.OriginalNoStart =
                arrivalIndicationSlipSearchCond.OriginalNoEnd = inputdata;
                    arrivalIndicationSlipSearchCond.WorkingStatus = ResultWorkingStatus.Processing;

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
                // Slip numbers get no zero-trimming retry; the same slip number is checked once
                // more among in-progress orders only to choose the error message.
                arrivalIndicationSlipSearchCond.WorkingStatus = ResultWorkingStatus.Processing;

                result = ZSAPIAccess.ArrivalIndication_Search(vmodel.LoginStatus, arrivalIndicationSlipSearchCond);

                if (result is not null && result.ResultCount > 0)
                    throw new Exception(ErrCode.NO_ARRIVAL_INDICATION_SLIP_ALREADY.ToString());           // 検査中

                throw new Exception(ErrCode.NO_ARRIVAL_INSPECTION_SLIP.ToString());         // 存在しない
            }
        }

        // A slip number must identify exactly one order; several hits are only browsable when
        // searching by original number.
        if (result.ResultCount > 1 && targetInputMode == InspectionStartKey.KeySlipNo)
            // 同一指示No伝票が複数存在します
            throw new Exception(ErrCode.ARRIVAL_INSPECTION_SLIP_MULTIPLEX.ToString());  // 取得した伝票が複数

        // No.順で並び替え
        result.Results.Sort((a, b) => a.SlipNo.CodeValue.CompareTo(b.SlipNo.CodeValue));

        indicationList = result.Results;

        // 先頭データをセット
        slip = indicationList[0];

        PageIndex = 0;
        // Browsing is capped at 999 entries, probably so a position fits three digits; with the
        // 1000-record search limit at most one entry is unreachable.
        maxCount = (indicationList.Count > 999) ? 999 : indicationList.Count;
    }

    /// <summary>
    /// 進み・戻るボタン用
    /// </summary>
    /// <param name="index"></param>
    private void getIndicationSlip(int index)
    {
        // No bounds check here; callers must keep index within 0 to maxCount - 1.
        slip = indicationList[index];
    }

    /// <summary>
    /// Returning true swallows the Android back key; leaving the page goes through the footer Back
    /// action.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }

    private void BackButton_Clicked(object? sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }
}
