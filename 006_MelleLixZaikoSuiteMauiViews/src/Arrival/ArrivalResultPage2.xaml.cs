using CommunityToolkit.Maui.Core;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using FFImageLoading.Maui;
using System.ComponentModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalResultPage2 : ContentPage, IBasePage
{
    #region Properties
    public Action? OnPageResult { set; get; }
    VCHelper vcHelper;
    PlatformService ps;
    CommonViewModel vmodel;
    private bool isLoaded = false;
    private PageStatus pageStatus;
    private Mode operatingMode = Mode.LocationFirst;
    private Article? articleBefore;
    private bool onlyDetailInput = false;
    private string locationCodeDefault = "";
    private string urlBefore = "";
    private string initialSupplierCode = "";
    private int count = 0;
    private Quantity InputQuantityBefore = 0;
    private Quantity TotalQuantityBefore = 0;
    private Quantity InputQuantity = 0;
    private Quantity TotalQuantity = 0;
    private bool isArticleInputWorking = false;
    private ArrivalResultSlip arrivalResultSlip = new ArrivalResultSlip();
    #endregion

    #region Initialize
    public ArrivalResultPage2(bool onlyDetail = false)
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        this.BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;
        vcHelper.isQuantityCountUpPage = true;
        onlyDetailInput = onlyDetail;

        this.Loaded += (_, _) =>
        {
            // Runs on every Loaded event, including returns from other pages, so the completed
            // actions and frame styles are applied again each time.
            var enList = new List<Entry> { ArticleEntry, LocationEntry, TotalQuantityEntry, QuantityEntry };
            foreach (var item in enList)
            {
                ps.SetCompletedAction(item, () =>
                {
                    PageStatusUpdate("EL_InputCompleted");
                });
                ps.SetDrawble(item, Common.DrawbleType.EntryFrameStyle);
            }

            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(TotalQuantityDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(QuantityDisplayLabel, DrawbleType.GrayFrameStyle);
            // The display copies are drawn like entries but must never take focus, so scans and
            // typing always land in the active input field.
            ps.SetUnfocusableEntry(ArticleDisplayLabel);
            ps.SetUnfocusableEntry(LocationDisplayLabel);
            ps.SetUnfocusableEntry(TotalQuantityDisplayLabel);
            ps.SetUnfocusableEntry(QuantityDisplayLabel);

            if (!isLoaded)
            {
                SetUIItems();
                SetEventHandler();
                vcHelper.ViewLoaded();
                loadDefaultValues();

                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;

                try
                {
                    // Set once on first load, so the search or direct-code mode for item entry
                    // follows the system setting until the user switches it.
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.Search : InputMode.NotSearch;
                    // When the warehouse does not use locations the location step is skipped and
                    // input starts at the item field.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        ArticleInputActivation();
                    }

                    // 仕入入庫実績データが存在しない場合は作成
                    Task.Run(() =>
                    {
                        try
                        {
                            // In detail-only mode with no pending arrival slip in the shared
                            // dictionary, a fresh slip is built here instead of reusing one.
                            if (onlyDetailInput && !vmodel.SlipDict.ContainsKey("Q_ArrivalSlip"))
                            {
                                // 初期仕入先のチェック
                                Supplier supplier = new();
                                // An empty initial supplier code leaves the slip with a blank
                                // Supplier; a non-empty code that matches no master record aborts
                                // with NO_MASTER_INITIAL_SUPPLIER.
                                if (!string.IsNullOrEmpty(initialSupplierCode))
                                {
                                    supplier = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus, new SupplierCode(initialSupplierCode)) ?? throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_SUPPLIER.ToString());
                                }

                                // 入庫実績入力の初期化
                                arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Code);
                                arrivalResultSlip.SlipType = ArrivalResultSlipType.Result;
                                arrivalResultSlip.Supplier = supplier;
                            }
                            else
                            {
                                // Reuses the pending slip held under "Q_ArrivalSlip" so entries
                                // keep adding to it; if the stored slip is not an
                                // ArrivalResultSlip, the cast yields null.
                                if (vmodel.SlipDict.TryGetValue("Q_ArrivalSlip", out Slip? s) && s != null)
                                {
                                    arrivalResultSlip = s as ArrivalResultSlip;
                                }
                                else
                                {
                                    arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Code);
                                    arrivalResultSlip.SlipType = ArrivalResultSlipType.Result;
                                    arrivalResultSlip.Supplier = new Supplier();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MainThread.BeginInvokeOnMainThread(() => { ExceptionHandling(ex, true); });
                        }
                    });

                    // Assigned on the UI thread while the slip is still being fetched in the
                    // background, so the slip may not be ready when the first entry completes.
                    vcHelper.resultDetail = new ResultSlipDetail();

                    // Set even though the background slip load may still fail; later Loaded events
                    // take the restore branch and never retry the load.
                    isLoaded = true;
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex, true);
                }
            }
            else
            {
                // プロパティ値から入力状態を復元する
                EnableControls(pageStatus);
                if (pageStatus == PageStatus.ArticleInput)
                {
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                }
            }
        };
    }

    private void Vmodel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only the page currently shown in the shell reacts, because the shared view model raises
        // these events for every page that subscribed.
        var current = Application.Current!.MainPage is AppShell shell ? shell.CurrentPage : null;
        if (current == this && isLoaded)
        {
            switch (e.PropertyName)
            {
                case "FunctionKey":
                    switch (vmodel.FunctionKey)
                    {
                        case "F1":
                            // A function key works only while its button is visible, so a key can
                            // never start an action the current step does not offer.
                            if (BackButton.IsVisible)
                            {
                                // The handlers ignore sender and args, so null is passed.
                                BackButton_Clicked(null, null!);
                                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F2":
                            if (SwitchButton.IsVisible)
                            {
                                SwitchButton_Clicked(null, null!);
                                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F3":
                            if (StdLocationButton.IsVisible)
                            {
                                StdLocationButton_Clicked(null, null!);
                                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F4":
                            if (SkipButton.IsVisible)
                            {
                                SkipButton_Clicked(null, null!);
                                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                    }
                    break;
                case "ReceivedKeyData":
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;
                case "CompletedKeyData":
                    // Hardware completion is handled the same way as the entry completed action.
                    PageStatusUpdate("EL_InputCompleted");
                    break;
            }
        }
    }

    /// <summary>
    /// イベント登録
    /// </summary>
    private void SetEventHandler()
    {
        ps.SetEventHandler(this, HeaderScrollView);

        var enList = new List<Entry> { ArticleEntry, LocationEntry, TotalQuantityEntry, QuantityEntry };
        foreach (var item in enList)
        {
            item.TextChanged += (object? sender, TextChangedEventArgs e) =>
            {
                // Skipped while the page status is being changed in code, so text set by the page
                // itself is not treated as user input.
                if (!vcHelper.isPageStatusUpdate)
                {
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

        ArticleScanImageButton.Clicked += ScanButton_Clicked;
        LocationScanImageButton.Clicked += ScanButton_Clicked;
        TotalQuantityScanImageButton.Clicked += ScanButton_Clicked;
        QuantityScanImageButton.Clicked += ScanButton_Clicked;
        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        StdLocationButton.Clicked += StdLocationButton_Clicked;
        SkipButton.Clicked += SkipButton_Clicked;

        //品目入力表示欄のアイコンクリックイベント
        var tap1 = new TapGestureRecognizer();
        tap1.Tapped += InputListIcon_Clicked;
        InputListImage.GestureRecognizers.Add(tap1);

        InputSwitchButton.Clicked += InputSwitchButton_Clicked;
        var tap2 = new TapGestureRecognizer();
        tap2.Tapped += InputSwitchButton_Clicked;
        ArticleInputModeLabel.GestureRecognizers.Add(tap2);

        var tap3 = new TapGestureRecognizer();
        tap3.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(tap3);

        var tap4 = new TapGestureRecognizer();
        tap4.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(tap4);

        var tap5 = new TapGestureRecognizer();
        tap5.Tapped += StdLocationButton_Clicked;
        StdLocationLabel.GestureRecognizers.Add(tap5);

        var tap6 = new TapGestureRecognizer();
        tap6.Tapped += SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(tap6);

        // タップジェスチャー
        var tap9 = new TapGestureRecognizer();
        tap9.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(tap9);
        // One recognizer serves both stacks; tap positions are measured against the grid of the
        // current step, not against the tapped stack.
        DetailStack.GestureRecognizers.Add(tap9);
    }

    private void background_Tapped(object? sender, TappedEventArgs e)
    {
        GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);

        Grid? currentGrid = null;
        Border? currentButton = null;
        switch (pageStatus)
        {
            case PageStatus.LocationInput:
                currentGrid = DetailGrid1;
                currentButton = LocationScanButton;
                break;
            case PageStatus.ArticleInput:
                currentGrid = DetailGrid2;
                currentButton = ArticleScanButton;
                break;
            case PageStatus.TotalQuantityInput:
                currentGrid = DetailGrid3;
                currentButton = TotalQuantityScanButton;
                break;
            case PageStatus.QuantityInput:
                // Total quantity and quantity share one grid, so only the scan button tells the
                // two steps apart.
                currentGrid = DetailGrid3;
                currentButton = QuantityScanButton;
                break;
        }

        if (currentGrid is not null && currentButton is not null)
        {
            // The button hit area grows by this margin on each side, making taps just outside a
            // small scan button still start a scan.
            double margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            Point? p = e.GetPosition(currentGrid);
            Rect? buttonBounds = null;
            // A hidden scan button leaves no hit area, so a background tap then only closes the
            // keyboard.
            if (currentButton.IsVisible)
            {
                buttonBounds = new Rect(
                            currentButton.Bounds.X - margin,
                            currentButton.Bounds.Y - margin,
                            currentButton.Width + (margin * 2),
                            currentButton.Height + (margin * 2)
                        );
            }
            // The tap position and the button bounds must be in the same grid coordinates for this
            // test to hold.
            if (p is not null && buttonBounds is not null && buttonBounds.Value.Contains(p.Value.X, p.Value.Y))
            {
                ScanButton_Clicked(sender, e);
            }
        }
    }

    /// <summary>
    /// Turns every navigation control on or off together, including the tap labels, so no route is
    /// left open while input is running.
    /// </summary>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        InputListImage.IsEnabled = isEnabled;
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        StdLocationButton.IsEnabled = isEnabled;
        StdLocationLabel.IsEnabled = isEnabled;
        SkipButton.IsEnabled = isEnabled;
        SkipLabel.IsEnabled = isEnabled;
    }

    #endregion

    #region ArticleInput

    /// <summary>
    /// 品目入力処理
    /// </summary>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            // Empty input is raised as an exception, which the catch below turns into a cleared
            // display and a return to item input.
            if (string.IsNullOrEmpty(inputData)) { throw new Exception("品目を入力してください"); }
            // Scanned input gets its beep elsewhere, so only typed input beeps here, avoiding a
            // double beep.
            if (!vcHelper.scanned) { vmodel.BeepOK(); }
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, result =>
            {
                if (!result)
                {
                    // On a failed lookup the quantities are cleared as well, so a total from the
                    // previous item cannot carry over to the next one.
                    ArticleDispClear();
                    QuantityClear();
                    ArticleInputActivation();
                }
                else
                {
                    // When the entered code is a transition key code, that code has already been
                    // handled, so the normal after-item step is skipped.
                    if (!vcHelper.TransitionKeyCodeInput())
                    {
                        AfterArticleInputProcess();
                    }
                    // Next-step input is re-enabled only on success; on failure the page goes back
                    // to item input.
                    vcHelper.IsEnabledNextEvent(true);
                }
            });
        }
        catch (Exception ex)
        {
            ArticleDispClear();
            ArticleInputActivation();
            ExceptionHandling(ex, false);
        }
    }
    #endregion
}
