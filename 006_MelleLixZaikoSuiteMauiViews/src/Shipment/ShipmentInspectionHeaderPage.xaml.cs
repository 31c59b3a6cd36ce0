using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using System.ComponentModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionHeaderPage : ContentPage, IBasePage
{
    /// <summary>
    /// Screen states that drive which entry has focus, which scanner target applies and which
    /// footer keys act.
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
    /// Chooses whether a scanned or typed value is treated as an original number or as a slip
    /// number.
    /// </summary>
    enum OriginalNoSearchType
    {
        OriginalNo,
        SlipNo,
    }

    VCHelper vcHelper;
    PlatformService ps;
    CommonViewModel vmodel;

    bool isLoaded;
    PageStatus pageStatus = PageStatus.IndicationNoInput;
    OriginalNoSearchType originalNoSearchType = OriginalNoSearchType.OriginalNo;
    int workType;
    int PageIndex;
    int maxCount;
    DataModel.Setting.InspectionStartKey targetInputMode;

    List<Warehouse> warehouseList = new List<Warehouse>();
    List<ShipmentIndicationSlip> indicationList = new List<ShipmentIndicationSlip>();
    List<ShipmentReservationSlip> reservationList = new List<ShipmentReservationSlip>();
    DataModel.Slip.Slip slip;

    /// <summary>
    /// slipType 1 selects reservation slips; every other value, including 0 or negatives, selects
    /// indication slips.
    /// </summary>
    public ShipmentInspectionHeaderPage(int slipType)
    {
        InitializeComponent();

        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // 伝票タイプ
        workType = slipType;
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

        // Loaded fires again each time the page reappears, so the styling runs every time but
        // setup runs only on the first load.
        Loaded += (_, _) =>
        {
            try
            {
                // Entryにメソッドを設定
                List<Entry> entryList = [
                    TargetSlipNoEntry,
                ];

                foreach (Entry itemEntry in entryList)
                {
                    // Pressing enter or completing input on the entry feeds the same state update
                    // as a completed scan.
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
                // The display fields are entries styled as labels; making them unfocusable keeps
                // the cursor and scanner input on the slip number entry.
                ps.SetUnfocusableEntry(TargetSlipNoDisplayLabel);
                ps.SetUnfocusableEntry(IndicationSlipNoDisplayLabel);
                ps.SetUnfocusableEntry(SlipTypeDisplayLabel);
                ps.SetUnfocusableEntry(OriginalNoDisplayLabel);
                ps.SetUnfocusableEntry(CustomerDisplayLabel);
                ps.SetUnfocusableEntry(ReceiverDisplayLabel);
                ps.SetUnfocusableEntry(OutlineDisplayLabel);

                // Handlers are attached only once, because attaching them on every load would fire
                // each click several times.
                if (!isLoaded)
                {
                    SetUIItems();
                    SetEventHandler();
                    vcHelper.ViewLoaded();

                    // The warehouse list is fetched once per page instance and is not refreshed on
                    // later loads.
                    warehouseList = ZSAPIAccess.Warehouse_GetList(vmodel.LoginStatus, false, false);
                    TargetSlipNoInputActivation(false);
                    isLoaded = true;
                }
                else
                {
                    // On a return visit, controls are restored to match the state the page was
                    // left in.
                    EnableControls(pageStatus);
                }
            }
            catch (Exception ex)
            {
                // If setup fails, the page is popped so the user is not left on a half-initialised
                // screen.
                vcHelper.ExceptionHandling(ex, () => { PopAsync(); });
            }
        };
    }

    /// <summary>
    /// The view model is a shared singleton, so every page receives these notifications; only the
    /// page that is current and loaded reacts.
    /// </summary>
    private void Vmodel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        var mainPage = Application.Current?.MainPage as AppShell;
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
                        case "F1":
                            if (BackButton.IsVisible == true)
                            {
                                BackButton_Clicked(null, null);
                                // The keyboard is hidden after a key-driven action so it does not
                                // cover the next screen state.
                                TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        // The arrow keys page through candidates only while selecting, whereas F2
                        // and F3 act whenever the button is visible.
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

                case "CompletedKeyData":
                    PageStatusUpdate("EL_InputCompleted");
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Only the slip number input state has an active entry; every other state returns null.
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
    /// The scanner target follows the configured start key, so a scan is checked as an original
    /// number or as an indication slip number.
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
        string originalNoName = ItemName.Instance[Items.OriginalNo];
        // Titles are measured in Shift_JIS bytes, where full-width characters take two bytes. A
        // five-character full-width name is 10 bytes.
        string spaceString = " ";
        System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
        int byteCount = enc.GetBytes(originalNoName).Length;
        // Names of 9 bytes or more get the smaller font so they fit the title column.
        if (byteCount >= 9)
        {
            OriginalNoTitleLabel.FontSize = vmodel.GetResourceDictionaryStyles("TextSize_Small");
        }

        // Pads the single space on the left with four full-width spaces, giving a five-character
        // spacer.
        IndicationSlipNoSpaceLabel.Text = spaceString.PadLeft(5, '　');

        // 表示
        if (byteCount > 10 && originalNoName.Length > 5)
        {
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
                // Text set by the code during a state update must not re-trigger the update, which
                // would recurse.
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

        // One recognizer serves both stacks, so taps anywhere in the header or detail area are
        // checked against the scan button.
        var tappedEvent = new TapGestureRecognizer();
        tappedEvent.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(tappedEvent);
        DetailStack.GestureRecognizers.Add(tappedEvent);
    }
    /// <summary>
    /// Lets a tap near the scan button, within a margin around it, open the scanner as a larger
    /// touch target.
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
                // The hit area is the button bounds grown by the margin on every side. For a 40x40
                // button with an 8 margin, the area is 56x56, starting 8 up and left.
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
    /// Disables both the buttons and their tappable labels together, because each label has its own
    /// tap handler.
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
    /// The beep is played only for typed input, so a scan is not acknowledged twice.
    /// </summary>
    private void TargetSlipNoInputProcess(string inputData, string barType)
    {
        try
        {
            if (!string.IsNullOrEmpty(inputData))
            {
                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }
                // チェック、入力値チェック
                ErrInfo.ErrCode errCode;
                // An input that fails the barcode type check is raised as an exception carrying
                // the error code, which routes it through the common error display below.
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

                // A unique match goes straight to confirmation, while several matches first go to
                // selection.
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
            // On any error, the shown slip details are cleared so stale data is never confirmed.
            IndicationDispClear();
            vcHelper.ExceptionHandling(error, () =>
            {
                // Focus is restored after a short delay on the main thread so the error display
                // finishes redrawing before the entry takes focus again.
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
}
