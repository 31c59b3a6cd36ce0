using System.ComponentModel;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Code;
using BarcodeScanning;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Enum;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Document;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentResultPage2 : ContentPage, IBasePage
{
    VCHelper vcHelper;
    PlatformService ps;
    CommonViewModel vmodel;
    public Action OnPageResult { get; set; }

    private string stockQuantityString = "";
    private string locationCodeDefault = "";
    private string urlBefore = "";
    private string initialCustomerCode = "";

    private bool isLoaded;
    private PageStatus pageStatus;
    private Mode operatingMode;
    private Quantity InputQuantityBefore = 0;
    private Quantity TotalQuantityBefore = 0;
    private Quantity InputQuantity = 0;
    private Quantity TotalQuantity = 0;
    private Article articleBefore;
    private bool onlyDetailInput;
    private ShipmentResultSlip shipmentResultSlip = new ShipmentResultSlip();
    int count;
    private bool isArticleInputWorking;
    public ShipmentResultPage2(bool onlyDetail = false)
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
            // エントリーのイベントハンドラ
            var entrys = new List<Entry> { ArticleEntry, LocationEntry, TotalQuantityEntry, QuantityEntry};
            foreach (Entry entry in entrys)
            {
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            // Readonly Entryのイベントハンドラ
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(TotalQuantityDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(QuantityDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetUnfocusableEntry(ArticleDisplayLabel);
            ps.SetUnfocusableEntry(LocationDisplayLabel);
            ps.SetUnfocusableEntry(TotalQuantityDisplayLabel);
            ps.SetUnfocusableEntry(QuantityDisplayLabel);
            

            // The Loaded event can fire again when returning to this page; setup runs only the
            // first time, and later loads restore control state and the article input mode
            // display.
            if (!isLoaded)
            {
                SetUIItems();
                SetEventHandler();

                vcHelper.ViewLoaded();

                // Defaults must be loaded before choosing the first input field, since later steps
                // read fields such as initialCustomerCode.
                loadDefaultValues();
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;

                try
                {
                    // The article input mode is fixed here before activation so the first field
                    // shown uses the right mode.
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.Auto : InputMode.Code39;
                    // Location is entered first only when the warehouse and settings use
                    // locations; otherwise input starts at the article.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        ArticleInputActivation();
                    }

                    // 出荷一覧遷移直後はPageStatusUpdateの戻り値がnullない場合があるのでTaskにした
                    Task.Run(() =>
                    {
                        // ヘッダー情報なしの場合は、グローバル変数を消去し、ヘッダー情報を取得する
                        // ヘッダー情報ありの場合は、グローバル変数からヘッダー情報を取得する
                        try
                        {
                            // A fresh slip is fetched only when this page is opened for detail
                            // input alone and no slip is already held under "Q_ShipmentSlip";
                            // otherwise the held slip is reused.
                            if (onlyDetailInput && !vmodel.SlipDict.ContainsKey("Q_ShipmentSlip"))
                            {
                                Customer customer = new();
                                // An empty initialCustomerCode skips the lookup and leaves an
                                // empty Customer on the slip; a code that finds no customer master
                                // aborts loading with NO_MASTER_INITIAL_CUSTOMER.
                                if (!string.IsNullOrEmpty(initialCustomerCode))
                                {
                                    customer = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(initialCustomerCode));
                                    if (customer == null)
                                    {
                                        throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_CUSTOMER.ToString());
                                    }
                                }

                                shipmentResultSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Handy);
                                shipmentResultSlip.SlipType = ShipmentResultSlipType.Pick;
                                shipmentResultSlip.Customer = customer;
                            }
                            else
                            {
                                // A key present with a null value is treated the same as a missing
                                // key and falls through to fetching a new slip.
                                if (vmodel.SlipDict.TryGetValue("Q_ShipmentSlip", out Slip slip) && slip != null)
                                {
                                    // The "as" cast yields null if the stored slip is of another
                                    // type, leaving shipmentResultSlip null rather than throwing.
                                    this.shipmentResultSlip = slip as ShipmentResultSlip;
                                }
                                else
                                {
                                    shipmentResultSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Handy);
                                    shipmentResultSlip.SlipType = ShipmentResultSlipType.Pick;
                                    shipmentResultSlip.Customer = new Customer();
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            // Failures inside the background task are not seen by the outer catch,
                            // so they are marshalled back to the main thread here to be reported
                            // through ExceptionHandling.
                            MainThread.BeginInvokeOnMainThread(() => ExceptionHandling(exception));
                        }
                    });

                    vcHelper.resultDetail = new ResultSlipDetail();

                    isLoaded = true;
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex);
                }
            }
            else
            {
                EnableControls(pageStatus);

                if (pageStatus == PageStatus.ArticleInput)
                {
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                }
            }
        };
    }
    /// <summary>
    /// ViewModelのPropertyChangedイベントハンドラ
    /// </summary>
    /// <param name="sender">通知呼出し元</param>
    /// <param name="e">通知イベント</param>
    private void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // The view model is a shared singleton, so every page subscribed to it gets these
        // notifications; only the page currently shown in the shell may act on them.
        var shell = Microsoft.Maui.Controls.Application.Current.MainPage as AppShell;
        if (shell != null && shell.CurrentPage == this)
        {
            // ナビゲーションバーで押下
            if (isLoaded)
            {
                switch (e.PropertyName)
                {
                    case nameof(vmodel.FunctionKey):
                        switch (vmodel.FunctionKey)
                        {
                            // [b][r][←]F1キー (Different from tablet)
                            case "F1":
                                // A function key only triggers a button that is visible, so keys
                                // follow the same availability as taps; the soft keyboard is then
                                // hidden.
                                if (BackButton.IsVisible)
                                {
                                    BackButton_Clicked(null, null);
                                    GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                                }
                                break;
                            // [g][←→]F2キー (Different from tablet)
                            case "F2":
                                if (SwitchButton.IsVisible)
                                {
                                    SwitchButton_Clicked(null, null);
                                    GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                                }
                                break;
                            // [F5] 
                            case "F3":
                                if (StdLocationButton.IsVisible)
                                {
                                    StdLocationButton_Clicked(null, null);
                                    GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                                }
                                break;
                            // [F6]
                            case "F4":
                                if (SkipButton.IsVisible)
                                {
                                    SkipButton_Clicked(null, null);
                                    GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                                }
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
    }

    private void SetEventHandler()
    {
        ps.SetEventHandler(this, HeaderScrollView);

        var sourceControls = new List<Entry> { ArticleEntry, LocationEntry, TotalQuantityEntry, QuantityEntry };
        foreach (var s in sourceControls)
        {
            s.TextChanged += (sender, e) =>
            {
                // Text changes made while vcHelper is updating the page status are ignored, so
                // programmatic edits do not re-enter PageStatusUpdate.
                if (!vcHelper.isPageStatusUpdate)
                    PageStatusUpdate("EL_TextChange");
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
        var tapGestrure = new TapGestureRecognizer();
        tapGestrure.Tapped += InputListIcon_Clicked;
        InputListImage.GestureRecognizers.Add(tapGestrure);
        InputSwitchButton.Clicked += InputSwitchButton_Clicked;
        tapGestrure = new TapGestureRecognizer();
        tapGestrure.Tapped += InputSwitchButton_Clicked;
        ArticleInputModeLabel.GestureRecognizers.Add(tapGestrure);

        /* タブレット版にはラベル側へのタップ無し
         * --------------------------------------------------------------------------- */
        tapGestrure = new TapGestureRecognizer();
        tapGestrure.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(tapGestrure);
        tapGestrure = new TapGestureRecognizer();
        tapGestrure.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(tapGestrure);
        tapGestrure = new TapGestureRecognizer();
        tapGestrure.Tapped += StdLocationButton_Clicked;
        StdLocationLabel.GestureRecognizers.Add(tapGestrure);
        tapGestrure = new TapGestureRecognizer();
        tapGestrure.Tapped += SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(tapGestrure);
        /* --------------------------------------------------------------------------- */
    
        TapGestureRecognizer backGroundTapGestrue = new TapGestureRecognizer();
        backGroundTapGestrue.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(backGroundTapGestrue);
        DetailStack.GestureRecognizers.Add(backGroundTapGestrue);
    }

    private void background_Tapped(object sender, TappedEventArgs e)
    {
        // The keyboard is closed on any background tap, before checking whether the tap landed
        // near the scan button.
        GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);

        Grid? ScanButtonGrid = null;
        Border? ScanButtonBorder = null;

        // キーボードの外の座標の場合キーボードを閉じる
        switch (pageStatus)
        {
            // Each input state maps to the grid and scan button of its field; TotalQuantityInput
            // and QuantityInput share DetailGrid3. Other states leave both null and nothing
            // further happens.
            case PageStatus.LocationInput:
                ScanButtonGrid = DetailGrid1;
                ScanButtonBorder = LocationScanButton;
                break;
            case PageStatus.ArticleInput:
                ScanButtonGrid = DetailGrid2;
                ScanButtonBorder = ArticleScanButton;
                break;
            case PageStatus.TotalQuantityInput:
                ScanButtonGrid = DetailGrid3;
                ScanButtonBorder = TotalQuantityScanButton;
                break;
            case PageStatus.QuantityInput:
                ScanButtonGrid = DetailGrid3;
                ScanButtonBorder = QuantityScanButton;
                break;

        }

        if (ScanButtonGrid != null && ScanButtonBorder != null)
        {
            // スキャンボタンタッチ後の動作をした場合にキーボードを閉じないため、前処理として座標を確認
            double size = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var point = e.GetPosition(ScanButtonGrid);
            // A hidden scan button gives an empty rect, so a tap at its place does not start a
            // scan.
            var rect = ScanButtonBorder.IsVisible == false ? new Rect? () : new Rect(ScanButtonBorder.Bounds.X - size, ScanButtonBorder.Bounds.Y - size, ScanButtonBorder.Width + (size * 2), ScanButtonBorder.Height + (size * 2));
            if (null != point && null != rect && rect.Value.Contains(point.Value.X, point.Value.Y))
            {
                ScanButton_Clicked(sender, e);
            }
        }
    }

    /// <summary>
    /// Called with false to block the navigation buttons and their labels together while a
    /// transition is pending, so the target cannot change twice.
    /// </summary>
    private void TransitionButtonEnabled(bool isEnabled=true)
    {
        // 遷移先が確定するボタンを配置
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

    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            // Empty input is raised as an error so it goes through the same catch: article display
            // cleared, article field refocused.
            if (string.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            // The OK beep is played here only for typed input; scanned input is not beeped again
            // here.
            if (!vcHelper.scanned)
            {
                vmodel.BeepOK();
            }
            // The result arrives through the callback; false clears article and quantities and
            // returns focus to article input, true moves on unless a transition key code was
            // entered.
            vcHelper.ArticleInputAsync(
                inputData, vcHelper.articleInputMode, bartype,
                x =>
                {
                    if (!x)
                    {
                        ArticleDispClear();
                        QuantityClear();
                        ArticleInputActivation(); // 品目フォーカス
                    }
                    else
                    {
                        if (!vcHelper.TransitionKeyCodeInput())
                            AfterArticleInputProcess();
                        vcHelper.IsEnabledNextEvent();
                    }
                }
                );
        }
        catch (Exception ex)
        {
            // Article quantities are not cleared on this path, unlike the failed-lookup callback,
            // which also clears quantities.
            ArticleDispClear();
            ArticleInputActivation(); // 入力欄フォーカス
            ExceptionHandling(ex, false, null);
        }
    }
}
