/*
 * Runs a handheld screen that changes the stock status of items in a warehouse, one detail line at
 * a time. The operator moves through a fixed series of steps: article, lot 1, lot 2, source
 * location, current status, new status and quantity, plus a confirmation step when stock would go
 * negative. Each finished line is sent to the server as a detail of a transfer slip. Every input
 * source (entry completion, text change, scanner, function keys, footer buttons and taps) becomes
 * an element string such as "EL_Back" for PageStatusUpdate, which dispatches on pageStatus to one
 * operation method per step. Activation methods set pageStatus and call EnableControls, which
 * redraws the whole page for that step. Shared state lives in vcHelper.resultDetail (the line
 * being built), transferSlip, token, count and operatingMode; Edit mode is entered only when the
 * slip list page hands back a line to correct.
 */
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using Button = Microsoft.Maui.Controls.Button;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Shapes;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Layouts;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using System.Diagnostics;
using static MelleLix.ZaikoSuite.Maui.Common.ErrInfo;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Transaction;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using MelleLix.ZaikoSuite.DataModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

/// <summary>
/// 在庫状態変更画面クラス
/// ステータス変更画面
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class StockStatusChangePage : ContentPage, IBasePage
{
    #region フィールド・コンストラクタ
    /// <summary>
    /// 入力した明細数
    /// </summary>
    private int count = 0;
    /// <summary>
    /// 明細一覧から戻ったとき入力をやり直すか
    /// </summary>
    private bool isRetry = false;
    /// <summary>
    /// ロケーションの初期値
    /// </summary>
    private string locationCodeDefault = "";
    /// <summary>
    /// 動作モード（入力、修正）
    /// </summary>
    private Mode operatingMode = Mode.Input;
    /// <summary>
    /// 在庫数の表示文字列
    /// </summary>
    private string stockQuantityString = "";
    /// <summary>
    /// 振替伝票
    /// </summary>
    private TransferSlip transferSlip = new TransferSlip();
    /// <summary>
    /// 画面を閉じたときに呼ぶ処理
    /// </summary>
    public Action OnPageResult { get; set; }

    /// <summary>
    /// ViewController 補助クラス
    /// </summary>
    private VCHelper vcHelper;

    /// <summary>
    /// プラットフォームサービス
    /// </summary>
    private PlatformService ps;

    /// <summary>
    /// 共有 ViewModel
    /// </summary>
    private CommonViewModel vmodel;

    /// <summary>
    /// ロード完了
    /// </summary>
    private bool isLoaded;

    /// <summary>
    /// 画面状態
    /// </summary>
    private PageStatus pageStatus = PageStatus.ArticleInput;

    /// <summary>
    /// 入力した品目（明細一覧へ渡す）
    /// </summary>
    private List<Article> articles = new List<Article>();

    /// <summary>
    /// 登録のトークン
    /// </summary>
    private string token = "";

    /// <summary>
    /// 在庫状態の一覧
    /// </summary>
    private List<StockStatus> stockStatusAllObjectList = new List<StockStatus>();

    /// <summary>
    /// 明細だけを入力する（ヘッダ画面を通らない）
    /// </summary>
    private bool onlyDetailInput;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public StockStatusChangePage()
    {
        // InitializeComponent must run first because every statement below touches controls
        // declared in the XAML.
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        // CommonViewModel.Instance is shared by all pages, so this subscription outlives the page
        // unless PopAsync removes it; Vmodel_PropertyChanged filters out events meant for other
        // pages.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        // ps wraps platform-specific calls (drawables, focus, footer menus) and comes from the
        // helper, so the helper must be built before anything below uses ps.
        ps = vcHelper.PService;

        // The styling and completion actions at the top of this handler run on every Loaded event,
        // while the one-time setup below is guarded by isLoaded so handlers and the initial slip
        // are not set up twice.
        Loaded += (_, _) =>
        {
            // 入力ボックスの終了時イベントと枠
            List<Entry> entryList = [ArticleEntry, Lot1Entry, Lot2Entry, LocationEntry, QuantityEntry];
            foreach (var entry in entryList)
            {
                // Every entry's Completed action goes through PageStatusUpdate with
                // "EL_InputCompleted", so pressing Enter means whatever the current pageStatus
                // says it means.
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            foreach (var label in new InputView[] { ArticleDisplayLabel, DestStockStatusDisplayLabel, LocationDisplayLabel, Lot1DisplayLabel, Lot2DisplayLabel, QuantityDisplayLabel, StockStatusDisplayLabel })
            {
                // The display labels show fixed values for steps that are not active; making them
                // unfocusable keeps focus on the single live entry.
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                ps.SetUnfocusableEntry(label);
            }

            if (!isLoaded)
            {
                // SetUIItems hides the lot and location rows that the warehouse settings turn off;
                // EnableControls later toggles those rows only when the setting is on, so they
                // stay hidden.
                SetUIItems();
                SetEventHandler();
                vcHelper.ViewLoaded();
                // A slip already in vmodel.SlipDict under "Q_TransferSlip" is reused unless
                // onlyDetailInput is set; otherwise AllClear asks the server for a fresh initial
                // slip and resets the token, counters and entries.
                try
                {
                    // 明細だけの入力なら新しい伝票、ヘッダ画面からなら共有の伝票で始める
                    if (!onlyDetailInput && vmodel.SlipDict.TryGetValue("Q_TransferSlip", out var slip) && slip != null)
                    {
                        transferSlip = slip as TransferSlip;
                    }
                    else
                    {
                        AllClear();
                    }
                    // The starting article mode depends on the ArticleCodeInputSearch setting:
                    // ArticleCode when it is on, KeyCode when it is off. RegistHT and AllClear
                    // restore the same default.
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    // Both branches need an empty working line here, because the reuse branch does
                    // not go through AllClear, which is where the line is otherwise created.
                    vcHelper.resultDetail = new TransferSlipDetail();
                    // Puts the page into the article step and draws the controls, so the operator
                    // can scan before the status list below has loaded.
                    ArticleInputActivation();

                    // 在庫状態の一覧を読み込む
                    Task.Run(() =>
                    {
                        try
                        {
                            // A cached list in the view model is used when it is not null;
                            // otherwise the server is asked. Until this assignment completes the
                            // field holds an empty list, and StockStatusDestinationInputActivation
                            // and the destination picker index into it.
                            stockStatusAllObjectList = vmodel.StockStatusList ?? ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);
                        }
                        catch (Exception ex)
                        {
                            // ExceptionHandling shows a dialog, so failures on the worker thread
                            // are passed to the UI thread before they are reported.
                            MainThread.BeginInvokeOnMainThread(() => ExceptionHandling(ex));
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Failures in the synchronous part, such as the server call inside AllClear,
                    // are shown here; isLoaded is still set afterwards, so the setup is not
                    // attempted again.
                    ExceptionHandling(ex);
                }
                isLoaded = true;
            }
        };
    }

    /// <summary>
    /// 共有 ViewModel のプロパティ変更（機能キー、受信データ、入力確定）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // The view model is shared, so a key pressed on another page also raises this event; only
        // the page the shell is showing, once loaded, reacts.
        var currentPage = (Application.Current?.MainPage as AppShell)?.CurrentPage;
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
                // F1 to F4 act like the four footer buttons, but only while the matching button is
                // visible, so a key never triggers an action that EnableControls has hidden for
                // the current step.
                switch (vmodel.FunctionKey)
                {
                    case "F1":
                        if (BackButton.IsVisible) BackButton_Clicked(null, null);
                        break;
                    case "F2":
                        if (SwitchButton.IsVisible) SwitchButton_Clicked(null, null);
                        break;
                    case "F3":
                        if (StdLocationButton.IsVisible) StdLocationButton_Clicked(null, null);
                        break;
                    case "F4":
                        if (SkipButton.IsVisible) SkipButton_Clicked(null, null);
                        break;
                }
                break;
            case nameof(vmodel.ReceivedKeyData):
                // Raw key data goes straight to the helper, which turns it into input for the
                // focused entry; the page does not read it itself.
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            case nameof(vmodel.CompletedKeyData):
                // A completion signal from the shared model is treated the same way as Enter in an
                // entry.
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }
    #endregion

    #region 共通メソッド

    /// <summary>
    /// イベントハンドラ設定
    /// </summary>
    private void SetEventHandler()
    {
        // 共通イベントハンドラ
        ps.SetEventHandler(this, HeaderScrollView);

        // Entry
        var entryList = new List<Entry>() { ArticleEntry, Lot1Entry, Lot2Entry, LocationEntry, QuantityEntry };
        // The same handler is attached to all five entries; it only redraws scan buttons and
        // similar items through "EL_TextChange" handling in the step methods.
        foreach (var entry in entryList)
        {
            entry.TextChanged += (sender, e) =>
            {
                // PageStatusUpdate sets isPageStatusUpdate for its whole run, so text written by
                // code during an update does not start a second, nested update.
                if (!vcHelper.isPageStatusUpdate) // PageStatusUpdateメソッドからEntryのテキストセットしている場合は、処理しない
                {
                    PageStatusUpdate(VCHelper.EL_TEXT_CHANGE); // ページステータスの更新
                }
            };
        }

        // ボタン押下イベント
        ArticleScanImageButton.Clicked += ScanButton_Clicked;
        Lot1ScanImageButton.Clicked += ScanButton_Clicked;
        Lot2ScanImageButton.Clicked += ScanButton_Clicked;
        LocationScanImageButton.Clicked += ScanButton_Clicked;
        QuantityScanImageButton.Clicked += ScanButton_Clicked;
        // The two status steps have no scanner; their image buttons open an action sheet of status
        // names instead.
        StockStatusChangeImageButton.Clicked += StockStatusChangeButton_Clicked;

        // Labelタップイベント
        var stockStatusEntryTapGestureRecognizer = new TapGestureRecognizer();
        // Tapping the current-status entry opens the list built from the stock search, while the
        // destination entry below passes true and lists every known status.
        stockStatusEntryTapGestureRecognizer.Tapped += (s, e) => StockStatus_ShowList(s, e);
        StockStatusEntry.GestureRecognizers.Add(stockStatusEntryTapGestureRecognizer);

        DestStockStatusChangeImageButton.Clicked += DestStockStatusChangeButton_Clicked;
        var destStockStatusEntryTapGestureRecognizer = new TapGestureRecognizer();
        destStockStatusEntryTapGestureRecognizer.Tapped += (s, e) => StockStatus_ShowList(s, e, true);
        DestStockStatusEntry.GestureRecognizers.Add(destStockStatusEntryTapGestureRecognizer);


        // 以下ボタンイベントハンドラの追加
        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        StdLocationButton.Clicked += StdLocationButton_Clicked;
        SkipButton.Clicked += SkipButton_Clicked;

        // ラベルのタップイベントハンドラの追加
        var tapGestureRecognizer0 = new TapGestureRecognizer();
        // Each footer image button has a text label underneath; the labels get the same handlers
        // so tapping either one has the same effect.
        tapGestureRecognizer0.Tapped += InputListIcon_Clicked;
        InputListImage.GestureRecognizers.Add(tapGestureRecognizer0);

        InputSwitchButton.Clicked += InputSwitchButton_Clicked;
        var tapGestureRecognizer1 = new TapGestureRecognizer();
        tapGestureRecognizer1.Tapped += InputSwitchButton_Clicked;
        ArticleInputModeLabel.GestureRecognizers.Add(tapGestureRecognizer1);

        var tapGestureRecognizer2 = new TapGestureRecognizer();
        tapGestureRecognizer2.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(tapGestureRecognizer2);

        var tapGestureRecognizer3 = new TapGestureRecognizer();
        tapGestureRecognizer3.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(tapGestureRecognizer3);

        var tapGestureRecognizer4 = new TapGestureRecognizer();
        tapGestureRecognizer4.Tapped += StdLocationButton_Clicked;
        StdLocationLabel.GestureRecognizers.Add(tapGestureRecognizer4);

        var tapGestureRecognizer5 = new TapGestureRecognizer();
        tapGestureRecognizer5.Tapped += SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(tapGestureRecognizer5);

        // 空の場所のタップイベント
        var TapGestureRecognizer6 = new TapGestureRecognizer();
        // One recognizer instance serves both the header and detail stacks, so a tap on any empty
        // area goes to background_Tapped.
        TapGestureRecognizer6.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(TapGestureRecognizer6);
        DetailStack.GestureRecognizers.Add(TapGestureRecognizer6);
    }

    /// <summary>
    /// Closes the soft keyboard, then treats a tap that lands near the current step's scan button
    /// as a press on that button, using a hit area larger than the button itself.
    /// </summary>
    void background_Tapped(object sender, TappedEventArgs e)
    {
        var entry = GetCurrentEntry();

        #region キーボードを閉じる

        if (entry != null) entry.HideSoftInputAsync(CancellationToken.None);

        #endregion

        #region スキャンボタンを押したと処理する

        Grid tappedInputAreaGrid = null;
        Border tappedScanButton = null;

        // Chooses the grid and button for the current step; both lot steps share DetailGrid2. In
        // the confirmation step nothing is chosen, so a tap there only closes the keyboard.
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                tappedInputAreaGrid = DetailGrid1;
                tappedScanButton = ArticleScanButton;
                break;

            case PageStatus.Lot1Input:
                tappedInputAreaGrid = DetailGrid2;
                tappedScanButton = Lot1ScanButton;
                break;

            case PageStatus.Lot2Input:
                tappedInputAreaGrid = DetailGrid2;
                tappedScanButton = Lot2ScanButton;
                break;

            case PageStatus.LocationSourceInput:
                tappedInputAreaGrid = DetailGrid3;
                tappedScanButton = LocationScanButton;
                break;

            case PageStatus.StockStatusInput:
                tappedInputAreaGrid = DetailGrid4;
                tappedScanButton = StockStatusChangeButton;
                break;

            case PageStatus.StockStatusDestinationInput:
                tappedInputAreaGrid = DetailGrid5;
                tappedScanButton = DestStockStatusChangeButton;
                break;

            case PageStatus.QuantityInput:
                tappedInputAreaGrid = DetailGrid6;
                tappedScanButton = QuantityScanButton;
                break;

            case PageStatus.StockQuantityCheck:
                break;
        }

        if (tappedInputAreaGrid != null && tappedScanButton != null)
        {
            // The margin from the resource dictionary widens the hit area on all four sides.
            // Example: bounds X=200, Y=10, W=40, H=40 with margin 8 give the rectangle 192, 2, 56
            // by 56, so a tap at (195, 5) counts as a hit.
            var marginHorizontal = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            // The tap position is taken relative to the step's grid and then compared with the
            // button's Bounds; GetPosition returns null when it cannot map the point, and that
            // case is skipped below.
            var tappedPoint = e.GetPosition(tappedInputAreaGrid);
            Rect? scanButtonRect = null;
            // Scan buttons are hidden while their entry holds text or when scan buttons are turned
            // off; a hidden button leaves the rectangle null, so no action fires.
            if (tappedScanButton.IsVisible)
            {
                scanButtonRect = new Rect(tappedScanButton.Bounds.X - marginHorizontal, tappedScanButton.Bounds.Y - marginHorizontal, tappedScanButton.Bounds.Width + marginHorizontal * 2, tappedScanButton.Bounds.Height + marginHorizontal * 2);
            }

            if (tappedPoint != null && scanButtonRect != null && scanButtonRect.Value.Contains(tappedPoint.Value.X, tappedPoint.Value.Y))
            {
                // In the status steps the "scan button" is the list button, so a hit opens the
                // matching picker instead of the scanner.
                if (pageStatus == PageStatus.StockStatusInput)
                {
                    StockStatus_ShowList(sender, e);
                }
                else if (pageStatus == PageStatus.StockStatusDestinationInput)
                {
                    StockStatus_ShowList(sender, e, true);
                }
                else
                {
                    ScanButton_Clicked(sender, e);
                }
            }
        }

        #endregion

    }

    // 画面遷移ボタンの有効/無効切り替え
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Disables every footer control and the list icon together. Callers disable them before
        // pushing another page and turn them back on about a second later or in their catch
        // blocks, so a double tap cannot push two pages.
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

    /// <summary>
    /// Checks typed or scanned article input through the helper's asynchronous lookup. On success
    /// it moves to the next step; on failure it clears the article display and returns to the
    /// article step.
    /// </summary>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            // Empty input becomes an exception so the outer catch shows the message and resets the
            // article step like any other failure.
            if (string.IsNullOrEmpty(inputData)) throw new Exception("品目を入力してください");

            // Input that was not scanned gets an OK beep here; scanned input does not get this
            // beep.
            if (!vcHelper.scanned) vmodel.BeepOK();
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
            {
                // A failed lookup returns before the IsEnabledNextEvent call at the end of the
                // callback, so only the success path and the handled-exception path reach it.
                if (!result)
                {
                    ArticleDispClear();
                    ArticleInputActivation();
                    return;
                }
                else
                {
                    try
                    {
                        // コンプリートコード入力処理
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            // 品目入力後の処理実行
                            AfterArticleInputProcess();
                        }
                    }
                    catch (Exception e)
                    {
                        result = false;
                        // Errors after a successful lookup, such as a missing required lot in a
                        // GS1 code, undo the article and restart the article step before the error
                        // dialog appears.
                        ArticleDispClear();
                        ArticleInputActivation();
                        ExceptionHandling(e);
                    }
                }

                vcHelper.IsEnabledNextEvent();
            });
        }
        catch (Exception e)
        {
            ArticleDispClear();
            ArticleInputActivation();
            ExceptionHandling(e);
        }
    }

    /// <summary>
    /// 品目入力後の処理
    /// </summary>
    private void AfterArticleInputProcess()
    {
        // Runs only when the working line holds an article with a non-empty barcode; otherwise
        // nothing changes and the page stays where it is.
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            string imageUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            // The picture appears only when the setting is on and the article has an image URL;
            // the name gets four lines beside the picture, and ArticleInputActivation sets it back
            // to two.
            if (vmodel.SystemSettings.SearchConditionShowPicture && imageUrl != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = imageUrl;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            if (vmodel.SystemSettings.ArticleCodeInputSearch)
            {
                // With ArticleCodeInputSearch on, the entry shows the article code and the small
                // label the barcode; with it off they swap. An empty article code is shown as a
                // single space.
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
                ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
            }
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // The message stores line breaks as the literal marker "[CRLF]", which is turned
                // into real newlines for the label.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;


            // 内数連動で最初に読み込んだイレギュラーな数量と差し替え
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
            {
                // For label-quantity barcodes the quantity read with the article is moved into
                // labelPackageQuantityString and the line's quantity is set to 0, so DispQuantity
                // later offers it only as a default. Example: a label read with quantity 12 leaves
                // the text of 12 as the default and Quantity 0.
                vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                vcHelper.resultDetail.Quantity = 0;
            }

            // 二次元、GS1 の場合はLotロケ設定を使用する
            if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
            {
                // QR and GS1 codes can carry lot values. Lots the warehouse does not use are
                // dropped, required lots are checked, the lot entries are filled, and the lot
                // steps are skipped to go straight to location or to the stock search.
                CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    var errMessage = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1);
                    // A missing required lot throws; ArticleInputProcess catches it and restarts
                    // the article step.
                    if (errMessage != "") throw new Exception(errMessage);
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    var errMessage = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2);
                    if (errMessage != "") throw new Exception(errMessage);
                }

                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) Lot1Entry.Text = vcHelper.resultDetail.Lot;
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                // With locations in use the operator confirms the source location next; otherwise
                // the stock search runs at once and opens a status step.
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) LocationInputActivation();
                else SearchStockTransition(true);
            }
            // Lot1を使用する、かつ、Lot1を使用する と Lot2を使用する、かつ、Lot2を使用する の場合
            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
            {
                // Without QR or GS1 input, the next step is the first one that both the warehouse
                // settings and the article use, in the order lot 1, lot 2, location, stock search.
                Lot1InputActivation();
            }
            else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
            {
                Lot2InputActivation();
            }
            else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                LocationInputActivation();
            }
            else
            {
                SearchStockTransition(true);
            }

            if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                // Name search lasts for one article: afterwards the mode becomes KeyCode when
                // ArticleCodeInputSearch is on and stays ArticleName when it is off.
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.KeyCode : InputMode.ArticleName;
            }
        }
    }

    /// <summary>
    /// Reads lot 1 through the helper. The success callback writes the value into the entry, the
    /// label and the working line; the failure callback only empties the entry. afterInput receives
    /// the GS1 flag so the caller can skip the lot 2 step.
    /// </summary>
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            // Lot1
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot1Input(inputData, barType,
                (lot1, lot2, isGS1Input) =>
                {
                    if (!vcHelper.scanned) vmodel.BeepOK();

                    Lot1Entry.Text = lot1;
                    Lot1DisplayLabel.Text = lot1;
                    vcHelper.resultDetail.Lot = lot1;

                    if (isGS1Input)
                    {
                        // A GS1 code read at the lot step also carries lot 2, which is stored here
                        // so the lot 2 step can be skipped.
                        Lot2Entry.Text = lot2;
                        Lot2DisplayLabel.Text = lot2;
                        vcHelper.resultDetail.Lot2 = lot2;

                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            // A quantity found in the GS1 lot code is kept as
                            // labelPackageQuantityStringLotInput and cleared from the line.
                            // DispQuantity ranks it above the article-label quantity, and
                            // Lot1InputActivation clears it.
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }
                    }

                    afterInput(isGS1Input);
                },
                () => { Lot1Entry.Text = ""; });
        }
        catch (Exception)
        {
            // A thrown error empties the entry and re-opens the lot 1 step, then is rethrown so
            // the calling operation's catch shows the dialog.
            Lot1Entry.Text = "";
            Lot1InputActivation();
            throw;
        }
    }

    /// <summary>
    /// Works like Lot1InputProcess for lot 2, except that lot 2 input cannot carry further values,
    /// so afterInput takes no arguments.
    /// </summary>
    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot2Input(inputData, bartype, (lot) =>
            {
                if (!vcHelper.scanned) vmodel.BeepOK();

                Lot2Entry.Text = lot;
                Lot2DisplayLabel.Text = lot;
                vcHelper.resultDetail.Lot2 = lot;

                afterInput();
            });
        }
        catch (Exception)
        {
            // Resets the lot 2 step before rethrowing, so the error dialog appears with the
            // operator back at lot 2.
            Lot2Entry.Text = "";
            Lot2InputActivation();
            throw;
        }
    }

    /// <summary>
    /// Checks a location code through the helper and, on success, copies the accepted code into the
    /// entry, the working line and the display label.
    /// </summary>
    private void LocationInputProcess(string inputData, string bartype)
    {
        try
        {
            // ロケーション
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                if (!vcHelper.scanned) vmodel.BeepOK();
                LocationEntry.Text = location.LocationCode.CodeValue;
                // Only the code value inside the existing Location object is overwritten, so the
                // object stays the same one that AddDetail later clones as the default for the
                // next line.
                vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                LocationDisplayLabel.Text = LocationEntry.Text;
            });
        }
        catch (Exception)
        {
            // Resets the location step on error and rethrows for the operation method's handler.
            LocationEntry.Text = "";
            LocationInputActivation();
            throw;
        }
    }

    /// <summary>
    /// 在庫参照
    /// </summary>
    private void StockReference()
    {
        // Opens the stock detail page to pick an existing stock row for the current article. The
        // chosen row fills either the destination status or the lots, source location, source
        // status and default quantity.
        try
        {
            TransitionButtonEnabled(false);

            vmodel.BeepOK();

            // StockDetailPage reads the warehouse and article from these MasterDict keys; it
            // returns its choice in StockDict under "Q_Stock", which the callback below reads and
            // then clears.
            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

            Task.Run(() =>
            {
                // Task.Run only posts straight back to the UI thread, so the page is built and
                // pushed on the UI thread after this method has returned.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var stspage = new StockDetailPage(StockDetailPage.Mode.SelectIncludeQuantity);
                    stspage.AfterDisappearing = () =>
                    {
                        // After an automatic logout the returned selection is ignored.
                        if (AutoLogoutManager.IsAutoLogOut) return;
                        try
                        {
                            if (vmodel.StockDict.TryGetValue("Q_Stock", out var stock))
                            {
                                if (stock != null && stock.Article.Barcode.CodeValue != "")
                                {
                                    // When called from the destination step, only the stock row's
                                    // status is used, as the new status. A row whose status equals
                                    // the current source status is rejected with SAME_STOCKSTATUS
                                    // after the page returns to the source status step.
                                    if (pageStatus == PageStatus.StockStatusDestinationInput)
                                    {
                                        if (vcHelper.resultDetail.StockStatus.Code.CodeValue == stock.Status.Code.CodeValue)
                                        {
                                            DestStockStatusEntry.Text = "";
                                            StockStatusInputActivation();
                                            throw new Exception(ErrInfo.ErrCode.SAME_STOCKSTATUS.ToString());
                                        }
                                        DestStockStatusEntry.Text = stock.Status.Name;
                                        ((TransferSlipDetail)vcHelper.resultDetail).ChangedStockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                                        QuantityInputActivation();
                                        // The selection is cleared once applied, so returning from
                                        // another page later does not apply it again.
                                        vmodel.StockDict["Q_Stock"] = null;
                                    }
                                    else
                                    {
                                        if (operatingMode == Mode.Edit)
                                        {
                                            // While correcting a line, lots cannot change: a row
                                            // whose lot 1 or lot 2 differs from the line's lots
                                            // (for lots in use) is rejected with
                                            // NO_HIT_LOT_EDIT_MODE.
                                            if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && vcHelper.resultDetail.Lot != stock.Lot)
                                                || (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && vcHelper.resultDetail.Lot2 != stock.Lot2))
                                            {
                                                throw new Exception(ErrInfo.ErrCode.NO_HIT_LOT_EDIT_MODE.ToString());
                                            }
                                        }
                                        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                        {
                                            Lot1DisplayLabel.Text = Lot1Entry.Text = vcHelper.resultDetail.Lot = stock.Lot;
                                        }
                                        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                        {
                                            Lot2DisplayLabel.Text = Lot2Entry.Text = vcHelper.resultDetail.Lot2 = stock.Lot2;
                                        }
                                        // The search refreshes the status list for the new lots
                                        // and may open a status step; the lines after it then
                                        // overwrite the source status, location and quantity with
                                        // the chosen row and go to the destination step, so this
                                        // order matters.
                                        SearchStockTransition();
                                        StockStatusEntry.Text = stock.Status.Name;
                                        vcHelper.resultDetail.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                                        LocationDisplayLabel.Text = LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue = stock.Location.Code.CodeValue;
                                        // The row's unreserved quantity becomes the default
                                        // quantity, which DispQuantity ranks above label
                                        // quantities. Example: an unreserved quantity of 25 puts
                                        // 25 into the quantity entry when the quantity step opens.
                                        stockQuantityString = stock.UnreservedQuantity.ToStringHT();
                                        // In Input mode the default appears when the quantity step
                                        // opens; in Edit mode it is written into the entry at
                                        // once.
                                        if (operatingMode == Mode.Edit) DispQuantity();

                                        StockStatusDestinationInputActivation();

                                        vmodel.StockDict["Q_Stock"] = null;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandling(ex);
                        }
                    };
                    await Navigation.PushAsync(stspage, false);

                    // The footer comes back on about a second after the push, on the UI thread.
                    await Task.Delay(1000).ContinueWith(_ =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled(true);
                        });
                    }); // ボタンが活性化することあるので
                });
            });
        }
        catch (Exception)
        {
            // Failures before the background task starts turn the footer back on and rethrow to
            // the caller.
            TransitionButtonEnabled(true);
            throw;
        }
    }

    #endregion

    #region 在庫状態変更専用メソッド

    /// <summary>
    /// Shows status names in an action sheet. The source list is vcHelper.stockStatusList, which
    /// holds statuses found in stock for this article and lots, or every status when none were
    /// found; the destination list is always the full list.
    /// </summary>
    private async void StockStatus_ShowList(object? sender, EventArgs e, bool isDestination = false)
    {
        List<string> list = new List<string>();
        if (isDestination)
        {
            stockStatusAllObjectList.ForEach(x =>
            {
                list.Add(x.Name);
            });
        }
        else
        {
            vcHelper.stockStatusList.ForEach(x =>
            {
                list.Add(x.Name);
            });
        }

        string[] arraylist = list.ToArray();
        // The sheet returns the cancel text or null when nothing is chosen, and both cases leave
        // the entries unchanged.
        var selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);
        if (selected != null && selected != "キャンセル")
        {
            // This returns the chosen name itself; the index used later is the first position of
            // that name in arraylist, so when two statuses share a name the first one wins.
            var selectedYear = arraylist.FirstOrDefault(x => x == selected);
            if (isDestination)
            {
                // The entry shows the chosen name at once; StockStatusPicker_Completed later sets
                // it again from the list by index and also stores the code.
                DestStockStatusEntry.Text = selectedYear.ToString();
            }
            else
            {
                StockStatusEntry.Text = selectedYear.ToString();
            }
            // Blocks the UI thread briefly after the sheet closes; the choice is then stored (and checked
            // against the current status) by the picker's completion on the UI thread, as LocationMovePage does.
            Thread.Sleep(400);
            _ = Task.Run(async () =>
            {
                if (AutoLogoutManager.IsAutoLogOut) return;
                await Task.Delay(50);
                // arraylist was built in list order, so its index matches the position in the list
                // that StockStatusPicker_Completed reads.
                MainThread.BeginInvokeOnMainThread(() => StockStatusPicker_Completed(Array.IndexOf(arraylist, selectedYear), isDestination));
            });
        }
    }

    /// <summary>
    /// Stores the status at the given index in the working line and advances. The skip handlers
    /// also call it with index 0, which selects the first status of the list.
    /// </summary>
    private void StockStatusPicker_Completed(int stockStatusIndex, bool isDestination = false)
    {
        try
        {
            if (isDestination)
            {
                // The new status must differ from the source status; an equal code throws
                // SAME_STOCKSTATUS before any destination code is stored.
                if (vcHelper.resultDetail.StockStatus.Code.CodeValue == stockStatusAllObjectList[stockStatusIndex].Code.CodeValue)
                {
                    throw new Exception(ErrInfo.ErrCode.SAME_STOCKSTATUS.ToString());
                }
                DestStockStatusEntry.Text = stockStatusAllObjectList[stockStatusIndex].Name;
                ((TransferSlipDetail)vcHelper.resultDetail).ChangedStockStatus.Code.CodeValue = stockStatusAllObjectList[stockStatusIndex].Code.CodeValue;
            }
            else
            {
                StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
                vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;
            }
            // Advances through the page state handler with the helper's completion element, so the
            // step method decides where to go next.
            PageStatusUpdate(VCHelper.EL_INPUT_COMP);
        }
        catch (Exception e)
        {
            ExceptionHandling(e);
        }
    }

    #endregion

#region ページ処理
    #region イベント処理

    /// <summary>
    /// 数量の入力処理
    /// </summary>
    /// <param name="inputData">バーコード値</param>
    /// <param name="barType">読取バーコードの種類</param>
    private void QuantityInputProcess(string inputData, string barType)
    {
        //空文字チェック
        if (string.IsNullOrEmpty(inputData))
        {
            // Empty quantity input only gives an NG beep and stays in the quantity step, without
            // an error dialog.
            vmodel.BeepNG();
            return;
        }
        vcHelper.QuantityInput(inputData, barType, (quantity) =>
        {
            // 読取データをマスタ検索して取得していれば
            if (!vcHelper.scanned)
            {
                vmodel.BeepOK();
            }
            //数量を表示
            QuantityEntry.Text = quantity.ToString();
            vcHelper.resultDetail.Quantity = (Quantity)quantity;
            if (operatingMode == Mode.Edit)
            {
                // In Edit mode the new quantity also becomes stockQuantityString, so DispQuantity
                // shows this value and not the old one when the step is redrawn.
                stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
            }
            //在庫切れの場合の処理
            if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, vcHelper.resultDetail, vmodel.SystemSettings, vcHelper.resultDetail.Quantity))
            {
                // When CheckStockMinus reports that the quantity would push stock below zero, the
                // line is not saved; the confirmation step opens instead, where Enter or the
                // continue button calls AddDetail.
                QuantityEntry.HideSoftInputAsync(new CancellationToken());
                StockQuantityCheckActivation();
            }
            else
            {
                //登録処理
                AddDetail();
            }
        });
    }

    /// <summary>
    /// 数量入力アシスト
    /// </summary>
    private void QuantityInputAssist()
    {
        // Opens the quantity helper page with the article's package size and unit, copies a
        // positive total back into the quantity entry, and focuses the entry after the page
        // closes. The value is not committed; the operator still confirms it.
        try
        {
            TransitionButtonEnabled(false);
            // UIブロックを防ぐためバックグラウンドで実行し内部でメインスレッド処理は投げる
            Task.Run(() =>
            {
                //数量入力アシスト画面表示
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    QuantityInputPage quantityInputPage = new QuantityInputPage();
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;
                    await Navigation.PushAsync(quantityInputPage, false);
                    // The handler is attached after the push, and the total is read when the
                    // helper page disappears.
                    quantityInputPage.Disappearing += (sender, e) =>
                    {
                        //自動ログアウト時は何もしない
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        // A total of zero or less leaves the entry as it was; a positive total
                        // also redraws the quantity step so the display label matches.
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }
                        // The helper page's values are cleared after they are read.
                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = 0;
                    };
                    //画面が閉じた後にフォーカスセットを行うため
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        //自動ログアウト時は何もしない
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await Task.Delay(500);
                            QuantityEntry.CursorPosition = 0;
                            // The whole text is selected so typing replaces the value rather than
                            // adding to it.
                            QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                            vcHelper.QuantitySetFocus(QuantityEntry);
                        });
                    };
                    // 二重押し防止解除
                    await Task.Delay(1000).ContinueWith(_ =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled(true);
                        });
                    });
                });
            });
        }
        catch (Exception)
        {
            // Only failures before the background task starts reach this catch.
            TransitionButtonEnabled(true);
            throw;
        }

    }

    /// <summary>
    /// 登録処理
    /// </summary>
    private void AddDetail()
    {
        // Saves the working line to the server. In Input mode it adds a numbered detail and
        // appends it to the local slip; in Edit mode it updates the matching detail. It then
        // resets the working line and returns to the article step or the slip list.
        try
        {
            int updateCount = 0;
            TransferSlipDetail detail = vcHelper.resultDetail as TransferSlipDetail;

            Quantity inQty = 0;
            // The entry text is parsed again through the helper, so the saved quantity is whatever
            // the entry shows now; inQty stays 0 unless the callback runs.
            vcHelper.QuantityInput(QuantityEntry.Text, "", (qty) =>
            {
                inQty = (Quantity)qty;
            });
            detail.Quantity = inQty;

            // RegistToken holds '&'-separated fields and the token is the third one, taken once
            // and kept until RegistHT or AllClear empties it. Example: "A&B&C" gives the token
            // "C".
            string resUniqueID = transferSlip.RegistToken;
            if (string.IsNullOrEmpty(token))
            {
                string[] splited = resUniqueID.Split('&');
                token = splited[2]; // 有効期限からTokenを抽出していく
            }
            if (operatingMode == Mode.Input)
            {
                DataModel.Slip.TransferSlip clone;
                if (transferSlip.Details.Count == 0)
                {
                    // The first line is numbered 1 without asking the server.
                    detail.DetailNo = 1;
                }
                else
                {
                    // The server's count of lines for this slip is compared with the local count.
                    // Example: local 3 and server 3 give DetailNo 4; local 3 and server 5 without
                    // a retry reload the 5 server lines and give DetailNo 6; a server count of 0
                    // means the saved lines have expired.
                    var cnt = ZSAPIAccess.Transfer_ResultDetailCount_Mobile(vmodel.LoginStatus, resUniqueID);
                    if (cnt == 0)
                    {
                        // MobileResultException makes ExceptionHandling clear everything and
                        // restart at the article step after the message.
                        throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
                    }
                    else if (cnt != transferSlip.Details.Count)
                    {
                        if (isRetry)
                        {
                            // A retry means the previous add threw after isRetry was set, so the
                            // local count is trusted and the server is not asked for the lines
                            // again.
                            detail.DetailNo = transferSlip.Details.Count + 1;
                        }
                        else
                        {
                            // SQLなる＋通信
                            DataModel.Slip.TransferSlip oldData = ZSAPIAccess.Transfer_ResultSelect_Mobile2(vmodel.LoginStatus, resUniqueID);
                            if (oldData == null)
                            {
                                throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
                            }
                            else
                            {
                                transferSlip.Details = oldData.Details;
                                detail.DetailNo = oldData.Details.Count + 1;
                            }
                        }
                    }
                    else
                    {
                        detail.DetailNo = cnt + 1;
                    }
                }

                // 確定リトライフラグ更新
                isRetry = true;

                // 追加実行
                clone = transferSlip.Clone() as DataModel.Slip.TransferSlip;
                // The clone carries only the slip header; its details are emptied so the server
                // receives the header plus this one line. isRetry stays true if the call throws.
                clone.Details.Clear();
                updateCount = ZSAPIAccess.Transfer_ResultAddDetail_Mobile2(vmodel.LoginStatus, clone, detail);
                isRetry = false;

                // Articles are collected once each, by barcode, for the slip list page that
                // InputSlipListTransition opens.
                if (!articles.Any(x => x.Barcode.CodeValue == detail.Article.Barcode.CodeValue))
                {
                    articles.Add(detail.Article);
                }
                // The line is appended locally only after the server call has succeeded.
                transferSlip.Details.Add(detail);
            }
            else
            {
                TransferSlipDetail updItem = transferSlip.Details.FirstOrDefault(x => x.DetailNo == detail.DetailNo) as TransferSlipDetail;

                // A correction must keep the article and both lots; all three are compared without
                // regard to case, and only the status, new status, location, quantity and package
                // size are copied.
                if (updItem != null
                    && String.Compare(updItem.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0
                    && String.Compare(updItem.Lot, detail.Lot, true) == 0
                    && String.Compare(updItem.Lot2, detail.Lot2, true) == 0)
                {
                    updItem.StockStatus = detail.StockStatus;
                    updItem.ChangedStockStatus = detail.ChangedStockStatus;
                    updItem.Location = detail.Location;
                    updItem.Quantity = detail.Quantity;
                    updItem.Article.PackagedQuantity = detail.Article.PackagedQuantity;

                    // 更新実行
                    DataModel.Slip.TransferSlip clone = transferSlip.Clone() as DataModel.Slip.TransferSlip;
                    clone.Details.Clear();
                    updateCount = ZSAPIAccess.Transfer_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, clone, detail);
                }
                else
                {
                    // 合致する明細が見つからない場合はエラーメッセージ
                    throw new Exception(ErrCode.TEMP_TABLE_ERROR.ToString());
                }
            }

            // 明細数
            count = updateCount;
            // count comes from the server's return value, and the counter shows at most 999.
            // Example: 1200 lines show "999行", and zero shows nothing.
            int val = Math.Min(count, 999);
            CounterLabel.Text = val > 0 ? $"{val}行" : "";

            // 場所の退避
            Location defaultLocationBackUp = vcHelper.resultDetail.Location.Clone() as Location;

            // 入力情報を再作成する
            vcHelper.resultDetail = new DataModel.Slip.TransferSlipDetail();

            // With the ContinuedEntry setting, the saved location becomes locationCodeDefault,
            // which LocationInputActivation and the location skip use to prefill the next line.
            // The copy was taken before the working line was replaced.
            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
            {
                detail.Location = defaultLocationBackUp;
                //場所を使う数量の後はDestination場所のデフォルトで入力する
                locationCodeDefault = defaultLocationBackUp.Code.CodeValue;
            }

            // 次へ進むの許可
            vcHelper.IsEnabledNextEvent(true);

            // 登録音
            vmodel.BeepLineEntry();

            // 初期ページ表示
            if (operatingMode == Mode.Input)
            {
                // The article display is cleared here and the other entries below it, so the next
                // line starts empty.
                ArticleDispClear();

                Lot1Entry.Text = "";
                Lot2Entry.Text = "";
                LocationEntry.Text = "";
                StockStatusEntry.Text = "";
                DestStockStatusEntry.Text = "";
                QuantityEntry.Text = "";

                // In both the quantity step and the confirmation step, "EL_Register" only reopens
                // the article step; registering the whole slip happens only through "EL_Register"
                // in the article step.
                PageStatusUpdate("EL_Register");
            }
            else
            {
                //戻る
                InputSlipListTransition(true);
            }
        }
        catch (Exception ex)
        {
            // Errors from the server calls leave the working line as it was, so the operator can
            // try again from the same step.
            ExceptionHandling(ex);
        }

    }

    /// <summary>
    /// ハードウェアの戻るキーの制御
    /// </summary>
    /// <returns>false:戻る true:戻らない</returns>
    protected override bool OnBackButtonPressed()
    {
        //渡されてくるのは新規登録か詳細画面から反映した明細のみ。未確定状態での戻るを禁止とする。
        return true;
    }

    /// <summary>
    /// 前ページ戻るボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        // What Back does depends on the step: in the article step it closes the page (with a
        // warning if lines are saved); elsewhere it returns to the previous step.
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// 入力切替ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            // The article input mode can only be changed in the article step; elsewhere the button
            // does nothing.
            PageStatusUpdate("EL_InputChange");
        }

    }

    /// <summary>
    /// 入力アシスト　在庫照会ボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input ||
            pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationSourceInput ||
            pageStatus == PageStatus.StockStatusInput ||
            pageStatus == PageStatus.StockStatusDestinationInput)
        {
            // In the lot, location and status steps the second footer button opens the stock
            // selection page; EnableControls hides it on the status steps in Edit mode, which also
            // turns off F2 there.
            StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            // In the quantity step the same button opens the quantity helper.
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// 入力アシスト　標準場所ボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input ||
            pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationSourceInput)
        {
            // "EL_Assist" opens the date helper in the lot steps and fills the article's standard
            // location in the location step.
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// 入力アシスト　スキップボタンボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        // The fourth footer button has three meanings: in the article step it registers the whole
        // slip, in the confirmation step it saves the line anyway, and in other steps it skips the
        // step.
        string skipstatus = "EL_Skip";
        if (pageStatus == PageStatus.ArticleInput)
        {
            skipstatus = "EL_Register";
        }
        else if (pageStatus == PageStatus.StockQuantityCheck)
        {
            skipstatus = "EL_InputCompleted";
        }
        PageStatusUpdate(skipstatus);
    }

    /// <summary>
    /// 伝票明細入力リストへ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputListIcon_Clicked(object sender, EventArgs e)
    {
        vmodel.BeepOK();
        // Publishes the slip and its lines to the shared dictionaries before opening the list
        // page, which reads them.
        InputSlipListTransition(true);

        // About half a second after the list opens, name search is reset and the mode label
        // redrawn, so the article step shows the default mode when the operator comes back.
        Task.Run(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // 次の明細へ行った時に検索モードを戻す
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                }
                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
            });
        });
    }

    /// <summary>
    /// スキャナー起動ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        var entry = GetCurrentEntry();

        if (entry != null)
        {
            // The soft keyboard is closed before the scanner page opens; steps without an entry
            // skip this.
            entry.HideSoftInputAsync(new CancellationToken());
        }

        vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// 変更後在庫状態変更ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        // Opens the list of source statuses.
        StockStatus_ShowList(sender, e, false);
    }

    /// <summary>
    /// 移動先在庫状態変更ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DestStockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        // Opens the list of all statuses for the new status.
        StockStatus_ShowList(sender, e, true);
    }
    #endregion

    #region ページ処理

    /// <summary>
    /// Single entry point for all events. It dispatches on pageStatus, reports any error, and in
    /// finally restarts the auto-logout timer and clears the update flag that keeps TextChanged
    /// from calling back in.
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        Debug.WriteLine($"■PageStatusUpdate_{pageStatus}_{element}_Start");
        try
        {
            // The flag must be set before any step method writes entry text, or those writes would
            // start nested updates through TextChanged.
            vcHelper.isPageStatusUpdate = true;
            switch (pageStatus)
            {
                // 商品入力
                case PageStatus.ArticleInput:
                    {
                        ArticleInputOperation(element);
                        break;
                    }
                // ロット１入力
                case PageStatus.Lot1Input:
                    {
                        Lot1InputOperation(element);
                        break;
                    }
                //ロット2入力
                case PageStatus.Lot2Input:
                    {
                        Lot2InputOperation(element);
                        break;
                    }
                //ロケーション入力
                case PageStatus.LocationSourceInput:
                    {
                        LocationInputOperation(element);
                        break;
                    }
                //在庫状態入力
                case PageStatus.StockStatusInput:
                    {
                        StockStatusInputOperation(element);
                        break;
                    }
                //変更後在庫状態入力
                case PageStatus.StockStatusDestinationInput:
                    {
                        StockStatusDestinationInputOperation(element);
                        break;
                    }
                //数量入力
                case PageStatus.QuantityInput:
                    {
                        QuantityInputOperation(element);
                        break;
                    }
                //在庫数チェック
                case PageStatus.StockQuantityCheck:
                    {
                        StockQuantityCheckOperation(element);
                        break;
                    }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
        finally
        {
            // Every handled event counts as activity, so the auto-logout timer restarts even when
            // the event failed.
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
        Debug.WriteLine($"■PageStatusUpdate_Finish");
    }

    /// <summary>
    /// 商品入力操作
    /// </summary>
    private void ArticleInputOperation(string element)
    {
        try
        {
            // Events that would move to another step are dropped while the helper reports that
            // next events are not allowed, for example while an earlier input is still being
            // processed.
            if (element == "EL_InputCompleted" ||
                    element == "EL_Skip" ||
                    element == "EL_Register" ||
                    element == "EL_Back")
            {
                //次への遷移を禁止する
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            // 一運用のタイミング遅延を考慮して確認する
            if (element == "EL_Register")
            {
                // Registering the slip is also checked against its own gate, which RegistHT sets
                // again after a successful call.
                if (!vcHelper.IsEnabledNextEventForRegister(false))
                {
                    return;
                }
            }

            switch (element)
            {
                //入力文字変更時
                case "EL_TextChange":
                    {
                        if (vmodel.ScanButtonOff)
                        {
                            break;
                        }
                        // The scan button is visible only while the entry is empty, unless scan
                        // buttons are turned off in the settings.
                        ArticleScanButton.IsVisible = (ArticleEntry.Text == "" ? true : false);
                        break;
                    }
                //スキャンデータ入力
                case "EL_InputScan":
                    {
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    }
                //入力完了
                case "EL_InputCompleted":
                    {
                        ArticleInputProcess(ArticleEntry.Text, "");
                        break;
                    }
                //入力切り替え
                case "EL_InputChange":
                    {
                        // Cycles to the next article input mode; the DisplayArticleCode setting
                        // decides which modes are in the cycle.
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode);
                        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);

                        ArticleInputActivation();
                        break;
                    }

                case "EL_Article_Select":
                    {
                        // Runs the after-article steps for the article already in the working
                        // line, without looking it up again.
                        AfterArticleInputProcess();
                        break;
                    }

                case "EL_Register":
                    {
                        //まずは登録して
                        RegistHT();
                        vmodel.BeepRegister();
                        // AllClear asks the server for a new initial slip, so the next lines go to
                        // a new slip.
                        AllClear();
                        ArticleInputActivation();
                        break;
                    }
                case "EL_Back":
                    {
                        // Leaving with saved but unregistered lines first shows a warning;
                        // confirming closes the page, cancelling returns to the article step.
                        if (count > 0)
                        {
                            vcHelper.ShowWarningDispose(() =>
                            {
                                PopAsync();
                            },
                            () =>
                            {
                                ArticleInputActivation();
                            }, false);
                        }
                        else
                        {
                            PopAsync();
                        }
                        break;
                    }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// ロット1入力操作
    /// </summary>
    private void Lot1InputOperation(string element)
    {
        // Handles the lot 1 step. Scan, Enter, skip and the date helper all feed commonProcess,
        // which differs only in where the input value comes from; a skip processes an empty value.
        try
        {
            //スキップ実行の場合は入力完了は動作しない
            if (element == "EL_InputCompleted" ||
                element == "EL_Skip")
            {
                //次への遷移を禁止する
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            //各イベントで共通の処理
            Action<string> commonProcess = (el) =>
            {
                //入力値の取得先を事前に決めておく
                string inputValue = "", barcodeType = "";
                // "EL_InputCompleted" and "EL_Assist" both read the entry text; after the date
                // helper the entry holds whatever value the helper put there.
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    //入力完了と入力アシスト実行
                    inputValue = Lot1Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    //スキャン
                    inputValue = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    //スキップ
                    //スキップはキャンセルする
                    Lot1Entry.HideSoftInputAsync(new CancellationToken());
                    // A skip empties the entry, leaves inputValue empty, and lets the helper
                    // decide whether an empty lot 1 is accepted.
                    Lot1Entry.Text = "";
                }

                Lot1InputProcess(inputValue, barcodeType, (isGS1Input) =>
                {
                    // Lot 2 comes next unless a GS1 code has already filled it or lot 2 is not
                    // used; after that comes location, then the stock search.
                    if (!isGS1Input && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        //QR入力の場合はスキップ
                        Lot2InputActivation();
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        SearchStockTransition(true);
                    }
                });

            };

            switch (element)
            {
                //入力文字変更時
                case "EL_TextChange":
                    {
                        if (vmodel.ScanButtonOff)
                        {
                            break;
                        }
                        Lot1ScanButton.IsVisible = (Lot1Entry.Text == "" ? true : false);
                        break;
                    }
                //その他の共通処理
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    {
                        commonProcess(element);
                        break;
                    }
                //入力アシスト
                case "EL_Assist":
                    {
                        Lot1Entry.HideSoftInputAsync(new CancellationToken());
                        vmodel.BeepOK();
                        // Opens the date picker with the configured lot 1 date format; its
                        // callback runs commonProcess and reports errors itself, since it runs
                        // outside this try block.
                        vcHelper.LotDateSelect(Lot1Entry, vmodel.SystemSettings.DateFormatingLot1, () =>
                        {
                            try
                            {
                                //共通処理を呼び出す
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex);
                            }
                        });
                        break;
                    }
                case "EL_Back":
                    {
                        Lot1Entry.HideSoftInputAsync(new CancellationToken());
                        Lot1Entry.Text = "";
                        // Back from lot 1 goes to the article step and discards the article.
                        ArticleDispClear();
                        ArticleInputActivation();
                        break;
                    }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// ロット2入力操作
    /// </summary>
    private void Lot2InputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" ||
                element == "EL_Skip")
            {
                //次への遷移を禁止する
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            //各イベントで共通の処理
            Action<string> commonProcess = (el) =>
            {
                //入力値の取得先を事前に決めておく
                string inputValue = "", barcodeType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    //入力完了と入力アシスト実行
                    inputValue = Lot2Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    //スキャン
                    inputValue = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    //スキップ
                    //スキップはキャンセルする
                    Lot2Entry.HideSoftInputAsync(new CancellationToken());
                    Lot2Entry.Text = "";
                }

                // After lot 2, location comes next when locations are used; otherwise the stock
                // search opens a status step.
                Lot2InputProcess(inputValue, barcodeType, () =>
                {
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        SearchStockTransition(true);
                    }
                });
            };


            switch (element)
            {
                //入力文字変更時
                case "EL_TextChange":
                    {
                        if (vmodel.ScanButtonOff)
                        {
                            break;
                        }
                        Lot2ScanButton.IsVisible = (Lot2Entry.Text == "" ? true : false);
                        break;
                    }
                //その他の共通処理
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    {
                        commonProcess(element);
                        break;
                    }
                //入力アシスト
                case "EL_Assist":
                    {
                        Lot2Entry.HideSoftInputAsync(new CancellationToken());
                        vmodel.BeepOK();
                        // Same date helper as for lot 1, with the lot 2 date format.
                        vcHelper.LotDateSelect(Lot2Entry, vmodel.SystemSettings.DateFormatingLot2, () =>
                        {
                            try
                            {
                                //共通処理を呼び出す
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex);
                            }
                        });
                        break;
                    }
                case "EL_Back":
                    {
                        Lot2Entry.HideSoftInputAsync(new CancellationToken());
                        Lot2Entry.Text = "";
                        // Back from lot 2 goes to lot 1 when lot 1 applies to this warehouse and
                        // article, otherwise straight to the article step.
                        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            Lot1Entry.Text = "";
                            Lot1InputActivation();
                        }
                        else
                        {
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                        break;
                    }
            }

        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 場所入力操作(入力処理のみ)
    /// </summary>
    private void LocationInputOperation(string element)
    {
        // Handles the source location step. Every accepted input is followed by the stock search,
        // which loads the statuses held at this article and lots and opens the next status step.
        try
        {
            if (element == "EL_InputCompleted" ||
                element == "EL_Skip")
            {
                //次への遷移を禁止する
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                //入力文字変更時
                case "EL_TextChange":
                    {
                        if (vmodel.ScanButtonOff)
                        {
                            break;
                        }
                        LocationScanButton.IsVisible = (LocationEntry.Text == "" ? true : false);
                        break;
                    }
                //スキャンデータ入力
                case "EL_InputScan":
                    {
                        LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        SearchStockTransition(true);
                        break;
                    }
                //入力完了
                case "EL_InputCompleted":
                    {
                        // If LocationInputProcess throws, the search below does not run and the
                        // location step is reopened by its catch.
                        LocationInputProcess(LocationEntry.Text, "");
                        SearchStockTransition(true);
                        break;
                    }
                //入力アシスト
                case "EL_Assist":
                    {
                        LocationEntry.HideSoftInputAsync(new CancellationToken());

                        //DB検索ロジックで商品の標準状態をセットしている
                        LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        SearchStockTransition(true);
                        break;
                    }
                //スキップ時
                case "EL_Skip":
                    {
                        LocationEntry.HideSoftInputAsync(new CancellationToken());
                        // In Input mode a skip uses the continued default location (or nothing) as
                        // the input; in Edit mode the location already shown is checked again.
                        if (operatingMode == Mode.Input)
                        {
                            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                            {
                                LocationEntry.Text = locationCodeDefault;
                            }
                            else
                            {
                                LocationEntry.Text = "";
                            }
                        }
                        LocationInputProcess(LocationEntry.Text, "");
                        SearchStockTransition(true);
                        break;
                    }
                case "EL_Back":
                    {
                        //前へボタン
                        LocationEntry.HideSoftInputAsync(new CancellationToken());
                        if (operatingMode == Mode.Input)
                        {
                            LocationEntry.Text = "";
                        }

                        // Lots that came from a QR or GS1 article code cannot be re-entered
                        // separately, so Back clears the lots and the article and starts again.
                        if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            //ロット読取時は全てクリア（場所とロット）
                            ArticleDispClear();
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else
                        {
                            // Otherwise Back goes to the nearest earlier lot step that applies to
                            // this warehouse and article, clearing the lot entries it passes.
                            if (vcHelper.Lot1BarType != 16385 && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                            {
                                //場所利用時はロット２を使用する場合はロット２まで戻る
                                Lot2Entry.Text = "";
                                Lot2InputActivation();
                            }
                            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                            {
                                //場所利用時はロット1使用する場合はロット１まで戻る
                                Lot1Entry.Text = "";
                                Lot2Entry.Text = "";
                                Lot1InputActivation();
                            }
                            else
                            {
                                //場所利用して商品戻りはそれぞれの場所をクリア
                                ArticleDispClear();
                                ArticleInputActivation();
                            }
                        }

                        break;
                    }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }



    #endregion

#endregion

    #region プライベートメソッド

    /// <summary>
    /// 在庫状態変更入力処理
    /// </summary>
    /// <param name="element">入力データ</param>
    private void StockStatusInputOperation(string element)
    {
        // Handles the source status step. Enter goes on to the new status; skip in Input mode
        // selects the first listed status; Back undoes the status and returns to the step before
        // it.
        try
        {
            if (element == "EL_Skip" && !vcHelper.IsEnabledNextEvent(false))
            {
                return;
            }

            switch (element)
            {
                case "EL_InputCompleted": // スキャン・入力
                    StockStatusDestinationInputActivation();
                    break;
                case "EL_Skip": // スキップ
                    vmodel.BeepOK(); // OKのビープ音
                    if (operatingMode == Mode.Input) // 通常入力時のみ抜ける
                    {
                        // Index 0 is the first status from the stock search, or the first of all
                        // statuses when the search found none.
                        StockStatusPicker_Completed(0, false);
                    }
                    else
                    {
                        // In Edit mode a skip keeps the status already loaded and moves on as if
                        // Enter were pressed.
                        PageStatusUpdate("EL_InputCompleted");
                    }
                    break;
                case "EL_Back": // BACKボタン押下処理
                    StockStatusEntry.Text = "";
                    vcHelper.resultDetail.StockStatus!.Code.CodeValue = "";
                    // In Edit mode Back also clears the new status and returns to the slip list
                    // instead of the earlier steps.
                    if (operatingMode == Mode.Edit)
                    {
                        // 訂正入力時は転送先在庫状態の入力も空にして伝票一覧へ遷移
                        (vcHelper.resultDetail as TransferSlipDetail)!.ChangedStockStatus!.Code.CodeValue = "";
                        InputSlipListTransition(false);
                    }
                    else if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        ArticleDispClear();
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                    }
                    else if ((CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))) // ロケーション使用時
                    {
                        LocationEntry.Text = "";
                        LocationInputActivation();
                    }
                    else if (vcHelper.Lot1BarType != 16385 &&
                            CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                            CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article!, vmodel.SystemSettings))
                    {
                        Lot2Entry.Text = "";
                        Lot2InputActivation();
                    }
                    else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                            CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article!, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        Lot1InputActivation();
                    }
                    else
                    {
                        ArticleDispClear();
                        ArticleInputActivation();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 転送先在庫状態入力処理
    /// </summary>
    /// <param name="element">入力データ</param>
    private void StockStatusDestinationInputOperation(string element)
    {
        // Handles the new status step. Enter goes to quantity; skip in Input mode selects the
        // first of all statuses; Back returns to the source status step.
        try
        {
            if (element == "EL_Skip" && !vcHelper.IsEnabledNextEvent(false))
            {
                return;
            }

            switch (element)
            {
                case "EL_InputCompleted": // スキャン・入力
                    QuantityInputActivation();
                    break;
                case "EL_Skip": // スキップ
                    vmodel.BeepOK(); // OKのビープ音
                    if (operatingMode == Mode.Input) // 通常入力時のみ抜ける
                    {
                        // If the first of all statuses equals the source status, this skip fails
                        // with SAME_STOCKSTATUS and the operator stays in this step.
                        StockStatusPicker_Completed(0, true);
                    }
                    else
                    {
                        PageStatusUpdate("EL_InputCompleted");
                    }
                    break;
                case "EL_Back": // BACKボタン押下処理
                    // 通常入力時は転送先在庫状態の入力を消す
                    if (operatingMode == Mode.Input)
                    {
                        DestStockStatusEntry.Text = "";
                        (vcHelper.resultDetail as TransferSlipDetail)!.ChangedStockStatus!.Code.CodeValue = "";
                    }

                    // Reopening the source status step in Input mode sets the source status back
                    // to the first listed one.
                    StockStatusInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 数量入力処理
    /// </summary>
    /// <param name="element">入力データ</param>
    private void QuantityInputOperation(string element)
    {

        // Handles the quantity step. Enter and scan check and save the quantity, assist opens the
        // helper page, and Back returns to the new status step.
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                case "EL_TextChange": // 文字列変更時イベント
                    // This step uses its own setting, ScanButtonOffQuantity, to decide on its scan
                    // button, separate from the other steps.
                    if (!vmodel.ScanButtonOffQuantity)
                    {
                        QuantityScanButton.IsVisible = (QuantityEntry.Text == "");
                    }
                    break;
                case "EL_InputScan": // データスキャン
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted": // 入力完了時（実処理）
                    QuantityInputProcess(QuantityEntry.Text, "");
                    break;
                case "EL_Assist":  // Assistボタン押下
                    QuantityInputAssist();
                    break;
                case "EL_Back": // BACKボタン押下処理
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    if (operatingMode == Mode.Input)
                    {
                        QuantityEntry.Text = "";
                        // In Input mode Back drops both the typed quantity and the line's
                        // quantity, so the default appears again next time.
                        vcHelper.resultDetail.Quantity = 0;
                    }
                    StockStatusDestinationInputActivation();
                    break;
                case "EL_Register": // TOPボタン押下処理
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            // Any error empties the quantity and, once the dialog closes, reopens the quantity
            // step through afterAction.
            QuantityEntry.Text = "";
            ExceptionHandling(ex, afterAction: () => QuantityInputActivation());
        }
    }

    /// <summary>
    /// 確定入力処理
    /// </summary>
    /// <param name="element">入力データ</param>
    private void StockQuantityCheckOperation(string element)
    {
        // Handles the confirmation step shown when stock would go negative: Enter or continue
        // saves the line anyway, and Back returns to the quantity entry.
        try
        {
            if (element == "EL_InputCompleted")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                case "EL_Back": // BACKボタン押下処理
                    // 通常入力時は数量の入力を消す
                    if (operatingMode == Mode.Input)
                    {
                        QuantityEntry.Text = "";
                    }
                    // The selection is reset before the redraw and set again to the whole text
                    // afterwards, so the returned value is selected and ready to replace.
                    QuantityEntry.SelectionLength = 0;
                    pageStatus = PageStatus.QuantityInput;
                    EnableControls(pageStatus);
                    QuantityEntry.CursorPosition = 0;
                    QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                    vcHelper.QuantitySetFocus(QuantityEntry);

                    break;
                case "EL_InputCompleted": // 入力完了時（実処理）
                    AddDetail();
                    break;
                case "EL_Register": // TOPボタン押下処理
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 商品コード入力処理の開始
    /// </summary>
    private void ArticleInputActivation()
    {
        // Opening the article step also ends Edit mode, so any correction in progress is dropped
        // from the page's point of view.
        operatingMode = Mode.Input;
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        // The article entry gets focus while the soft keyboard stays hidden.
        ps.SetFocusAndHydeKeyboard(ArticleEntry);

        ArticleNameLabel.MaxLines = 2;

        // 入力モードのGUI表示
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }

    /// <summary>
    /// ロット1のスキャン又は入力の実行
    /// </summary>
    private void Lot1InputActivation()
    {
        // The lot steps also force Input mode. Clearing the lot-input quantity means a GS1 lot
        // quantity from an earlier read cannot carry over.
        operatingMode = Mode.Input;
        vcHelper.labelPackageQuantityStringLotInput = "";
        pageStatus = PageStatus.Lot1Input;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot1Entry);
    }

    /// <summary>
    /// ロット2のスキャン又は入力の実行
    /// </summary>
    private void Lot2InputActivation()
    {
        operatingMode = Mode.Input;
        pageStatus = PageStatus.Lot2Input;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot2Entry);
    }

    /// <summary>
    /// ロケーションの入力の実行
    /// </summary>
    private void LocationInputActivation()
    {
        // Only new lines get the default; in Edit mode the loaded location stays as it is.
        if (operatingMode == Mode.Input)
        {
            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)  // ロケーションデフォルト表示がON
            {
                LocationEntry.Text = locationCodeDefault; // ロケーションデフォルト表示
            }
            else
            {
                LocationEntry.Text = ""; // TEXTをクリア
            }
        }
        pageStatus = PageStatus.LocationSourceInput;
        // The cursor goes to the end so input is appended after a prefilled default.
        LocationEntry.CursorPosition = LocationEntry.Text.Length; // カーソルを後ろに持っていく
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
    }

    /// <summary>
    /// 在庫状態の入力の実行
    /// </summary>
    private void StockStatusInputActivation()
    {
        pageStatus = PageStatus.StockStatusInput;

        if (operatingMode == Mode.Input)
        {
            // In Input mode the first status from the stock search is selected in advance; this
            // needs at least one entry in vcHelper.stockStatusList, which SearchStockTransition
            // ensures.
            vcHelper.resultDetail.StockStatus!.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
            StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
        }

        EnableControls(pageStatus);
        StockStatusSetFocus(false);
    }

    /// <summary>
    /// 転送先在庫状態の入力の実行
    /// </summary>
    private void StockStatusDestinationInputActivation()
    {
        // In Input mode the first of all statuses is selected in advance as the new status; this
        // needs the background status load from the Loaded handler to have finished.
        if (operatingMode == Mode.Input)
        {
            (vcHelper.resultDetail as TransferSlipDetail)!.ChangedStockStatus!.Code.CodeValue = stockStatusAllObjectList[0].Code.CodeValue;
            DestStockStatusEntry.Text = stockStatusAllObjectList[0].Name;
        }

        pageStatus = PageStatus.StockStatusDestinationInput;
        DestStockStatusEntry.CursorPosition = DestStockStatusEntry.Text.Length;
        EnableControls(pageStatus);
        StockStatusSetFocus(true);
    }

    /// <summary>
    /// 数量の入力の実行
    /// </summary>
    private void QuantityInputActivation(bool isWait = false)
    {
        // Fills the entry with the best default quantity before the step is drawn; see
        // DispQuantity for the order.
        DispQuantity();

        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);

        QuantityEntry.SelectionLength = 0;
        // The selection and focus are posted to the UI thread so they run after the current
        // redraw.
        Task.Run(async () =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;

                vcHelper.QuantitySetFocus(QuantityEntry);
            });
        });
    }

    /// <summary>
    /// 確定入力の実行
    /// </summary>
    private void StockQuantityCheckActivation()
    {
        // Switches to the confirmation step and scrolls the header to its bottom, where the
        // negative-stock warning is shown.
        pageStatus = PageStatus.StockQuantityCheck;

        EnableControls(pageStatus);

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Content height minus view height is the largest scroll offset. Example: content 900
            // and view 600 give 300.
            var barHeight = HeaderScrollView.Content.Height - HeaderScrollView.Height;
            await HeaderScrollView.ScrollToAsync(0, barHeight, true);
        });
    }

    /// <summary>
    /// 例外発生時の処理
    /// エラーメッセージを表示する
    /// </summary>
    /// <param name="ex">発生した例外情報</param>
    /// <param name="closePage">例外発生時に画面を閉じるかどうか</param>
    /// <param name="afterAction">エラーメッセージ表示後に行う処理</param>
    private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
    {
        // Builds a title and message from the exception, maps known error codes to their texts,
        // shows the dialog, and after it closes performs exactly one follow-up in this order:
        // logout page, full reset, slip list, closing the page, or afterAction.
        var title = "エラー";
        var errMessage = "";

        // 例外内容の取得
        if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
        {
            // When the helper does not recognise the error, the inner exception's message is
            // preferred over the outer one, followed by any text the helper wrote.
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        ErrInfo errInfo = new ErrInfo();
        // エラーコードに対応するメッセージへ置き換え
        var errCode = ErrInfo.Code(errMessage);
        // Code throws ErrCode names as exception messages; here they are turned back into readable
        // messages.
        if (errCode != ErrInfo.ErrCode.NONE)
            errMessage = errInfo.Message(errCode);

        // エラーメッセージの表示
        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {
            // 複数ログインの場合
            if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                // The two multiple-login messages lead to the logout page; they are checked first,
                // so no other follow-up runs.
                await Navigation.PushAsync(new LogoutPage(), false);
            }

            // 処理結果例外の場合
            else if (ex is MobileResultException || ex.InnerException is RestApiException inner && inner.OriginalTypeName == nameof(MobileResultException))
            {
                AllClear();
                ArticleInputActivation();
            }
            //二重起動時の一時テーブルエラーの場合
            else if (errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR)))
            {
                // The temp-table error from AddDetail opens the slip list without republishing the
                // local slip data.
                InputSlipListTransition(false);
            }
            // 画面を閉じる場合
            else if (closePage)
            {
                PopAsync();
            }
            else if (afterAction != null)
            {
                afterAction();
            }
        });
    }

    /// <summary>
    /// HT単位で登録処理
    /// </summary>
    private void RegistHT()
    {
        // The server registers the whole slip from three fields joined with '&': the subscription
        // ID, the account code and the token taken in AddDetail.
        var querystring = vmodel.LoginStatus.Subscription.ID + "&" + vmodel.LoginStatus.Account.ID.CodeValue + "&" + token;

        ZSAPIAccess.Transfer_ResultAdd_Mobile(vmodel.LoginStatus, querystring);
        // Allows registration events again after a successful call; the article step checks this
        // before "EL_Register".
        vcHelper.IsEnabledNextEventForRegister(true);

        vcHelper.resultDetail = new TransferSlipDetail();
        token = "";
        locationCodeDefault = "";
        count = 0;
        // The counter is set to "000" here, but AllClear, which the only caller runs next, sets it
        // to an empty string.
        CounterLabel.Text = count.ToString("000");
        ArticleDispClear();

        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
    }

    /// <summary>
    /// UIコントロールにラベルなどを表示する
    /// </summary>
    private void SetUIItems()
    {
        // Sets the fixed texts and layout once at load: title, item names from the configurable
        // name table, line limits, keyboards and the footer colors.
        TitleLabel.Text = "在庫状態変更";

        //品番ラベルの表示名を変更する
        ArticleTitleLabel.Text = ItemName.Instance[Items.Article];

        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

        //ロットのプレースホルダを変更する
        Lot1Entry.Placeholder = ItemName.Instance[Items.Lot];
        Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2];

        // 常に商品情報領域は表示状態
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        // The Email keyboard is used for location codes so that the Japanese input method is not
        // offered.
        LocationEntry.Keyboard = Keyboard.Email; // 日本語入力を抑止

        // ワークステーション設定がOFFならば 使用しないを選択
        if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            // Rows for lot 1, lot 2 and location stay hidden for the life of the page when the
            // warehouse settings turn them off.
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }
        // ワークステーション設定がOFFならば 使用しないを選択
        if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }
        // ワークステーション設定がOFFならば 使用しないを選択
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }

        // The quantity-and-unit column layout is applied to all three grids that show a quantity
        // or status.
        vcHelper.SetQuantityAndUnitColumn(DetailGrid4); // 数量/数量単位(数量単位ラベルにてフォントサイズの変更をするため)
        vcHelper.SetQuantityAndUnitColumn(DetailGrid5);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid6);

        ps.SetQuantityKeyboard(QuantityEntry);

        // UI共通フッター
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    /// 商品情報と品番・商品名のラベルにデータを反映する
    /// </summary>
    private void DispArticle()
    {
        // Fills the article entry and labels for a line loaded for correction, using the same
        // code-or-barcode choice as AfterArticleInputProcess; the display label is filled later by
        // EnableControls.
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            // 商品コード
            ArticleEntry.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
            // 商品バーコード
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article!.Barcode.CodeValue;
        }
        else
        {
            // 商品バーコード
            ArticleEntry.Text = vcHelper.resultDetail.Article!.Barcode.CodeValue;
            // 商品コード
            ArticleCodeLabel.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
        }
        // 商品単位
        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
    }

    /// <summary>
    /// 商品情報のラベルをクリアする
    /// </summary>
    private void ArticleDispClear()
    {
        // Also clears the shared "Q_Article" list, which InputSlipListTransition fills for the
        // slip list page.
        vmodel.MasterListOfDict["Q_Article"] = null;
        vcHelper.resultDetail.Article = null;

        ArticleEntry.Text = "";
        // A full-width space stands for an empty code.
        ArticleCodeLabel.Text = "　";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.labelPackageQuantityString = ""; // 入り数クリア(商品スキャンコード時には使用しないため、クラス変数に保管し使用)
        vcHelper.labelPackageQuantityStringLotInput = "";
        // Every default-quantity source is cleared here, so after this DispQuantity leaves the
        // quantity entry empty.
        stockQuantityString = "";
        vcHelper.ArticleInputITFJANbowlData = ""; // 商品スキャンバーコードクリア
        AttentionMessageCommonLabel.IsVisible = false;
    }

    /// <summary>
    /// 入力内容の全クリア
    /// </summary>
    private void AllClear()
    {
        // Clears the shared slip entries so other pages do not see the old slip, then asks the
        // server for a new initial slip; if that call throws, the fields below are not reset.
        vmodel.SlipDict["Q_TransferSlip"] = null;
        vmodel.SlipDetailListOfDict["Q_TransferSlip"] = null;
        // 初期値取得
        transferSlip = ZSAPIAccess.Transfer_GetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
        // The page always works with the article-to-article slip type.
        transferSlip.SlipType = TransferSlipType.ArticleToArticle; // 在庫移動1件伝票

        vcHelper.resultDetail = new TransferSlipDetail();
        token = "";
        locationCodeDefault = "";
        count = 0;

        CounterLabel.Text = "";

        // 入力欄のクリア
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        StockStatusEntry.Text = "";
        DestStockStatusEntry.Text = "";
        QuantityEntry.Text = "";

        ArticleDispClear();

        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
    }

    /// <summary>
    /// 在庫状態フォーカスセット処理とUI表示切り替え処理
    /// </summary>
    /// <param name="isDestination">転送先在庫状態ならtrue</param>
    private void StockStatusSetFocus(bool isDestination)
    {
        // 数量入力のソフトキーボードを閉じる
        QuantityEntry.HideSoftInputAsync(CancellationToken.None);

        // The matching entry and list button are made visible, and the button takes focus so the
        // operator can open the list from the keyboard.
        if (isDestination) // 転送先在庫状態入力時
        {
            DestStockStatusEntry.IsVisible = true;
            DestStockStatusChangeButton.IsVisible = true;

            DestStockStatusChangeButton.Focus();
        }
        else
        {
            StockStatusEntry.IsVisible = true;
            StockStatusChangeButton.IsVisible = true;

            StockStatusChangeButton.Focus();
        }
    }

    /// <summary>
    /// 数量の表示
    /// </summary>
    private void DispQuantity()
    {
        // Default quantity priority: the stock-selection or edit quantity first, then the quantity
        // from a GS1 lot code, then the label quantity read with the article. Example: "25" from a
        // stock row and "10" from a lot code shows 25.
        QuantityEntry.Text = !String.IsNullOrEmpty(stockQuantityString) ? stockQuantityString : (!String.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) ? vcHelper.labelPackageQuantityStringLotInput : vcHelper.labelPackageQuantityString);
    }

    #endregion

    private void EnableControls(PageStatus status)
    {
        // Redraws the whole page for one step: display labels, scan buttons, which entry is live,
        // Input or Edit styling, the four footer buttons and the status colors. Each activation
        // method calls it after setting pageStatus.
        FooterMenuType backFooterStatus = FooterMenuType.Space;

        FooterMenuType switchFooterStatus = FooterMenuType.Space;
        (string, string) switchImage;

        FooterMenuType stdLocationFooterStatus = FooterMenuType.Space;
        (string, string) stdLocationImage;

        FooterMenuType skipFooterStatus = FooterMenuType.Space;

        // 各入力項目の表示内容を設定
        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        StockStatusDisplayLabel.Text = StockStatusEntry.Text;
        DestStockStatusDisplayLabel.Text = DestStockStatusEntry.Text;

        // 数量は、3桁ごとの区切りを行う
        if (!string.IsNullOrEmpty(QuantityEntry.Text))
        {
            decimal quantity = 0;
            // A failed parse leaves 0; the value then passes through the Quantity type so the
            // label uses its formatting with digit grouping.
            decimal.TryParse(QuantityEntry.Text, out quantity);
            Quantity quantityWkQty = quantity;
            QuantityDisplayLabel.Text = quantityWkQty.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }

        if (vmodel.ScanButtonOff)
        {
            // Scan buttons are shown only for the current step, never for two at once.
            ArticleScanButton.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        else
        {
            // 各種ボタン操作は常に一つのみ
            ArticleScanButton.IsVisible = (status == PageStatus.ArticleInput);
            Lot1ScanButton.IsVisible = (status == PageStatus.Lot1Input);
            Lot2ScanButton.IsVisible = (status == PageStatus.Lot2Input);
            LocationScanButton.IsVisible = (status == PageStatus.LocationSourceInput);
        }

        if (vmodel.ScanButtonOffQuantity)
        {
            QuantityScanButton.IsVisible = false;
        }
        else
        {
            QuantityScanButton.IsVisible = (status == PageStatus.QuantityInput);
        }

        if (vmodel.SystemSettings.DisplayArticleCode)
        {
            // With DisplayArticleCode on, the code label shows in every step except the article
            // step; with it off, only when a separate scan code was read.
            ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
        }
        else
        {
            if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
            ArticleInputModeDammyLabel.IsVisible = (status == PageStatus.ArticleInput);
            ArticleNameLabel.IsVisible = status != PageStatus.ArticleInput;
        }

        InputSwitchButton.IsVisible = (status == PageStatus.ArticleInput);
        ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput);
        StockMinusLabel.IsVisible = (status == PageStatus.StockQuantityCheck);
        StockMinusLabel.Text = "在庫マイナス！";
        // The slip-list icon appears once at least one line has been saved.
        InputListImage.IsVisible = count > 0;

        // 実行モードに応じて、使用できる列や画面の見た目を設定する
        if (operatingMode == Mode.Input)
        {
            // Input mode uses transparent panels; Edit mode below uses the item-info background
            // and darker frames, and adds a title suffix showing that a correction is in progress.
            TitleLabel.Text = "在庫状態変更";
            ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("Transparent");   // ヘッダー情報部の背景色
            ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("Transparent");    // 品目情報部の背景色
            DetailGrid1.Background = vmodel.GetResourceDictionaryColors("Transparent");        // ロット１情報部の背景色
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("Transparent");        // ロット2情報部の背景色
            DetailGrid3.Background = vmodel.GetResourceDictionaryColors("Transparent");        // ロケーション、在庫状態情報部の背景色
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            // ロット1必須区分がキーボード入力の場合は品目入力以降キーボード入力不可とする
            if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.NotUse)
            {
                // After the article step, the lot labels get the second gray frame style when the
                // article marks that lot NotUse. This reads resultDetail.Article, which is set
                // whenever the page is past the article step.
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
            }
            else
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
            }
            // ロット2必須区分がキーボード入力の場合は品目入力以降キーボード入力不可とする
            if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.NotUse)
            {
                ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
            }
            else
            {
                ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
            }
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
        }
        else
        {
            // 修正登録用枠線設定
            TitleLabel.Text = "在庫状態変更 - 修正中";
            ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid1.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid3.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }

        // フッタの戻る・スキップボタンの表示を切り替え
        if (status == PageStatus.ArticleInput)
        {
            BackLabel.Text = "メニュー";
            backFooterStatus = FooterMenuType.Menu;
        }
        else
        {
            BackLabel.Text = "戻る";
            backFooterStatus = FooterMenuType.Back;
        }

        if (status == PageStatus.ArticleInput)
        {
            SkipLabel.Text = "登録";
            skipFooterStatus = FooterMenuType.Register;
        }
        else if (status == PageStatus.StockQuantityCheck)
        {
            SkipLabel.Text = "続行";
        }
        else
        {
            SkipLabel.Text = "SKIP";
            skipFooterStatus = FooterMenuType.Skip;
        }
        // The skip button image is the register image in the article step and the skip image
        // otherwise; in the confirmation step the label reads continue, but the footer status
        // given to the platform stays Space.
        var (skipImage, skipTitle) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
        if (status == PageStatus.ArticleInput)
        {
            (skipImage, skipTitle) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
        }
        SkipButton.Source = ImageSource.FromFile(skipImage);

        switchFooterStatus = FooterMenuType.InputChange;
        switchImage = CommonFunc.GetFotterImageAndTitle(switchFooterStatus);
        // Reading stock from the server is offered on the lot and location steps. On the status
        // steps it is offered only in Input mode, since a correction does not reload statuses.
        if (status == PageStatus.Lot1Input ||
            status == PageStatus.Lot2Input ||
            status == PageStatus.LocationSourceInput ||
            (operatingMode == Mode.Input && (status == PageStatus.StockStatusInput || status == PageStatus.StockStatusDestinationInput)))
        {
            switchFooterStatus = FooterMenuType.StockCall;
            switchImage = CommonFunc.GetFotterImageAndTitle(switchFooterStatus);
            SwitchLabel.Text = switchImage.Item2;
            SwitchButton.Source = ImageSource.FromFile(switchImage.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            switchFooterStatus = FooterMenuType.InputAssist;
            switchImage = CommonFunc.GetFotterImageAndTitle(switchFooterStatus);
            SwitchLabel.Text = switchImage.Item2;
            SwitchButton.Source = ImageSource.FromFile(switchImage.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }

        // Lot steps with the date helper turned on show a calendar button in the third footer
        // position.
        if (status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1 == true ||
            status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2 == true)
        {
            stdLocationFooterStatus = FooterMenuType.CalendarInput;
            stdLocationImage = CommonFunc.GetFotterImageAndTitle(stdLocationFooterStatus);
            StdLocationLabel.Text = stdLocationImage.Item2;
            StdLocationButton.Source = ImageSource.FromFile(stdLocationImage.Item1);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else
        {
            // In the location step the third button fills the standard location, but only when the
            // article has one.
            if (status == PageStatus.LocationSourceInput && !string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
                stdLocationFooterStatus = FooterMenuType.StandardLocation;
                stdLocationImage = CommonFunc.GetFotterImageAndTitle(stdLocationFooterStatus);
                StdLocationLabel.Text = stdLocationImage.Item2;
                StdLocationButton.Source = ImageSource.FromFile(stdLocationImage.Item1);
                StdLocationButton.IsVisible = true;
                StdLocationLabel.IsVisible = true;
            }
            else
            {
                StdLocationButton.IsVisible =
                    StdLocationLabel.IsVisible = false;
            }
        }

        // Skip is hidden in the article step while there are no lines to register and always in
        // the quantity step; in lot steps it is shown unless that lot is Required for the article.
        if ((status == PageStatus.ArticleInput && count <= 0) || status == PageStatus.QuantityInput)
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
        }
        else if (status == PageStatus.Lot1Input)
        {
            // Lot1,Lot2で、入力項目に空欄を許可している場合は、SKIPボタンを表示
            bool lot1SkipVisible = vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required;
            SkipButton.IsVisible = lot1SkipVisible;
            SkipLabel.IsVisible = lot1SkipVisible;
        }
        else if (status == PageStatus.Lot2Input)
        {
            bool lot2SkipVisible = vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required;
            SkipButton.IsVisible = lot2SkipVisible;
            SkipLabel.IsVisible = lot2SkipVisible;
        }
        else
        {
            SkipButton.IsVisible = true;
            SkipLabel.IsVisible = true;
        }

        ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
        ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);

        // 常設設定値に応じた値の入力不要な項目は非表示
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            // For lots and location in use, exactly one of entry and display label is visible: the
            // entry in its own step, the label in every other step.
            Lot1Entry.IsVisible = (status == PageStatus.Lot1Input);
            Lot1DisplayLabel.IsVisible = !(status == PageStatus.Lot1Input);
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2Entry.IsVisible = (status == PageStatus.Lot2Input);
            Lot2DisplayLabel.IsVisible = !(status == PageStatus.Lot2Input);
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = (status == PageStatus.LocationSourceInput);
            LocationDisplayLabel.IsVisible = !(status == PageStatus.LocationSourceInput);
        }

        // 在庫状態
        StockStatusChangeButton.IsVisible = (status == PageStatus.StockStatusInput);
        StockStatusEntry.IsVisible = (status == PageStatus.StockStatusInput);
        StockStatusDisplayLabel.IsVisible = !(status == PageStatus.StockStatusInput);

        // 変更先の在庫状態
        DestStockStatusChangeButton.IsVisible = (status == PageStatus.StockStatusDestinationInput);
        DestStockStatusEntry.IsVisible = (status == PageStatus.StockStatusDestinationInput);
        DestStockStatusDisplayLabel.IsVisible = !(status == PageStatus.StockStatusDestinationInput);

        // 画像挿入に制約があるため背景色で明示
        if (vcHelper.resultDetail != null && vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
        {
            // The status is looked up by StockStatusCode; a known status fills the label with its
            // RGB color, and code "00" or an unknown code gives white.
            StockStatus currentStatus = stockStatusAllObjectList.FirstOrDefault(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            if (currentStatus != null && currentStatus.Code.CodeValue != "00")
            {
                ps.SetBackColor(StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xdd, 0xdd, 0xdd), 2, new Microsoft.Maui.Graphics.Color(currentStatus.ColorR, currentStatus.ColorG, currentStatus.ColorB));
            }
            else
            {
                ps.SetBackColor(StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xdd, 0xdd, 0xdd), 2, Colors.White);
            }
        }
        else
        {
            ps.SetBackColor(StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xdd, 0xdd, 0xdd), 2, Colors.White);
        }
        // The same coloring is applied to the new status label, read from the transfer line's
        // ChangedStockStatus.
        if (vcHelper.resultDetail is TransferSlipDetail tSlip &&
            tSlip.ChangedStockStatus.Code.CodeValue != "")
        {
            StockStatus currentStatus = stockStatusAllObjectList.FirstOrDefault(x => x.StockStatusCode.CodeValue == tSlip.ChangedStockStatus.Code.CodeValue);
            if (currentStatus != null && currentStatus.Code.CodeValue != "00")
            {
                ps.SetBackColor(DestStockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xdd, 0xdd, 0xdd), 2, new Microsoft.Maui.Graphics.Color(currentStatus.ColorR, currentStatus.ColorG, currentStatus.ColorB));
            }
            else
            {
                ps.SetBackColor(DestStockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xdd, 0xdd, 0xdd), 2, Colors.White);
            }
        }
        else
        {
            ps.SetBackColor(DestStockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xdd, 0xdd, 0xdd), 2, Colors.White);
        }


        //数量は編集モードにする
        QuantityEntry.IsVisible = (status == PageStatus.QuantityInput);
        QuantityDisplayLabel.IsVisible = !(status == PageStatus.QuantityInput);

        // エントリ項目に応じて、フッタメニュー情報をセットする
        var currentEntry = GetCurrentEntry();
        // The platform footer menu is set only for steps that have an entry; the status and
        // confirmation steps keep the menu they already had. Hidden buttons are reported as Space.
        if (currentEntry != null)
        {
            FooterMenuType setBackFooterStatus = BackButton.IsVisible ? backFooterStatus : FooterMenuType.Space;
            FooterMenuType setSwitchFooterStatus = SwitchButton.IsVisible ? switchFooterStatus : FooterMenuType.Space;
            FooterMenuType setStdLocationFooterStatus = StdLocationButton.IsVisible ? stdLocationFooterStatus : FooterMenuType.Space;
            FooterMenuType setskipFooterStatus = SkipButton.IsVisible ? skipFooterStatus : FooterMenuType.Space;

            ps.SetFooterManu(currentEntry, setBackFooterStatus, setSwitchFooterStatus, setStdLocationFooterStatus, setskipFooterStatus);
        }
    }

    /// <summary>
    /// Returns the live entry for the step, or null for the two status steps and the confirmation
    /// step, which use buttons rather than entries.
    /// </summary>
    public InputView GetCurrentEntry()
    {
        InputView ret = null;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                ret = ArticleEntry;
                break;
            case PageStatus.Lot1Input:
                ret = Lot1Entry;
                break;
            case PageStatus.Lot2Input:
                ret = Lot2Entry;
                break;
            case PageStatus.LocationSourceInput:
                ret = LocationEntry;
                break;
            case PageStatus.QuantityInput:
                ret = QuantityEntry;
                break;
        }

        return ret;
    }

    /// <summary>
    /// Tells the scanner which kind of value the current step expects; in the article step this
    /// follows the input mode, and steps without a scanner return Default.
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        ScannerTargetItem ret = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    ret = ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    ret = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    ret = ScannerTargetItem.Keycode;
                }
                break;
            case PageStatus.Lot1Input:
                ret = ScannerTargetItem.Lot1;
                break;
            case PageStatus.Lot2Input:
                ret = ScannerTargetItem.Lot2;
                break;
            case PageStatus.LocationSourceInput:
                ret = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                ret = ScannerTargetItem.Quantity;
                break;
        }

        return ret;
    }

    /// <summary>
    /// Searches server stock for the article and lots and collects the distinct statuses held. If
    /// any are found, the first becomes the source status and the page moves straight to the new
    /// status; if none are found, every status is offered and the source status step opens.
    /// </summary>
    private void SearchStockTransition(bool isActivation = true)
    {
        // 在庫データを検索
        MelleLix.ZaikoSuite.DataModel.SearchCondition.StockSearchCondition condition = new MelleLix.ZaikoSuite.DataModel.SearchCondition.StockSearchCondition();
        condition.Warehouse = vmodel.LoginStatus.Warehouse;
        condition.ArticleBarcodeEqual = vcHelper.resultDetail.Article.Barcode;
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            condition.Lot1Equal = vcHelper.resultDetail.Lot;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            condition.Lot2Equal = vcHelper.resultDetail.Lot2;
        }

        // サーバーから在庫データを検索
        StockSearchResult stockResult = ZSAPIAccess.Stock_Search(vmodel.LoginStatus, condition);
        // The list is rebuilt from scratch on every search, replacing the statuses from any
        // earlier article.
        vcHelper.stockStatusList = new List<StockStatus>();
        foreach (var stock in stockResult.Results)
        {
            if (vcHelper.stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue).Count == 0)
            {
                // Each row is checked again against the line's lots for the lots in use, and a
                // status is added only once. Example: rows with statuses A, A and B give the list
                // [A, B].
                if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? stock.Lot == vcHelper.resultDetail.Lot : true) &&
                            (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? stock.Lot2 == vcHelper.resultDetail.Lot2 : true))
                {
                    vcHelper.stockStatusList.Add(stock.Status);
                }
            }
        }
        if (vcHelper.stockStatusList.Count >= 1)
        {
            //在庫状態になっていれば採用
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
            StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;

            if (isActivation)
            {
                StockStatusDestinationInputActivation();
            }
        }
        else
        {
            // With no stock found, clones of every status are offered so the originals in
            // stockStatusAllObjectList are not shared.
            stockStatusAllObjectList.ForEach(s => vcHelper.stockStatusList.Add(s.Clone() as StockStatus));
            if (isActivation)
            {
                StockStatusInputActivation();
            }
        }
    }

    /// <summary>
    /// 伝票一覧画面への遷移
    /// </summary>
    /// <param name="isDataSet">画面遷移時にデータをセットするかどうかのフラグ</param>
    private async void InputSlipListTransition(bool isDataSet = false)
    {
        try
        {
            // 伝票一覧ボタン
            TransitionButtonEnabled(false);

            if (isDataSet)
            {
                // The list page reads these entries and may write edited lines back, which
                // InputSlipListResult takes over.
                vmodel.SlipDict["Q_TransferSlip"] = (Slip)transferSlip;
                vmodel.SlipDetailListOfDict["Q_TransferSlip"] = ((Slip)transferSlip).Details;

                vmodel.MasterListOfDict["Q_Article"] = articles.ToList<Master>();
            }

            var page = new Common.InputSlipListPage(Common.InputSlipListPage.Mode.StatusChange, false)
            {
                // 編集を終了した場合の再描画処理を追加する。
                AfterDisappearing = InputSlipListResult
            };
            await Navigation.PushAsync(page, false);

            if (operatingMode == Mode.Edit)
            {
                // About half a second after the list opens, the correction form is cleared and the
                // article step reopened.
                await Task.Run(async () =>
                {
                    await Task.Delay(500);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ArticleDispClear();
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        LocationEntry.Text = "";
                        StockStatusEntry.Text = "";
                        DestStockStatusEntry.Text = "";
                        QuantityEntry.Text = "";
                        ArticleInputActivation();
                    });
                });
            }

            // The footer comes back on about a second after the push, as in the other navigation
            // methods.
            await Task.Delay(1000).ContinueWith((antecedent) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // 伝票一覧ボタン
                    TransitionButtonEnabled(true);
                });
            });
        }
        catch (Exception)
        {
            // 伝票一覧ボタン
            TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// 明細を編集して戻ってきた場合の処理
    /// </summary>
    private void InputSlipListResult()
    {
        // The list page may have edited or removed lines, so its detail list replaces the local
        // one when present.
        if (vmodel.SlipDetailListOfDict["Q_TransferSlip"] != null)
        {
            ((Slip)transferSlip).Details = vmodel.SlipDetailListOfDict["Q_TransferSlip"];
        }

        // A pending retry means the last add may have failed halfway, so the form is reset and the
        // next add numbers its line from the current count.
        if (isRetry)
        {
            vcHelper.resultDetail = new TransferSlipDetail();

            ArticleDispClear();

            Lot1Entry.Text = "";
            Lot2Entry.Text = "";

            LocationEntry.Text = "";
            StockStatusEntry.Text = "";
            DestStockStatusEntry.Text = "";

            QuantityEntry.Text = "";

            ArticleInputActivation();

            // 同じ品目が選択された可能性もあるので
            isRetry = false;
        }

        // The counter is recomputed from the returned lines rather than from the server's last
        // count.
        count = ((Slip)transferSlip).Details.Count;
        int displayCount = Math.Min(count, 999);
        CounterLabel.Text = displayCount > 0 ? $"{displayCount}行" : "";

        // A line chosen on the list page for correction is cloned into the working line and
        // displayed, and the page goes into Edit mode at the source status step.
        if (vmodel.SlipDetailDict.TryGetValue("Q_TransferSlip", out var parsedValue) && parsedValue != null && parsedValue.Article.Barcode.CodeValue != "")
        {
            vmodel.DetailNo = parsedValue.DetailNo;
            vcHelper.resultDetail = parsedValue.Clone() as TransferSlipDetail;

            // ハンディ端末入力時の商品情報表示
            DispArticle();
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            string picUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && picUrl != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;

                ArticleImage.Source = picUrl;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            // 品目名称
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            vcHelper.ArticleInputITFJANbowlData = "";

            // ロット１
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot;
            }

            // ロット２
            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2;
            }

            // ロケーション
            LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
            // The line's location also becomes the continued default, so a location skip in later
            // Input lines offers it.
            locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;

            // 数量
            stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
            // Putting the line's quantity into stockQuantityString makes it win over any label
            // quantity in DispQuantity.
            DispQuantity();

            // The shared entry is cleared so the same line is not loaded again the next time this
            // method runs.
            vmodel.SlipDetailDict["Q_TransferSlip"] = null;

            string stockStatusCode = vcHelper.resultDetail.StockStatus.Code.CodeValue;

            // 品目情報入力後の検索処理
            SearchStockTransition(false);

            vcHelper.resultDetail.StockStatus.Code.CodeValue = stockStatusCode;

            // ステータス変更は、ステータスを明細両方持っているころがあるので、
            // 作業用の明細から取り出して、検索時に上書きしてされていないことを確認してから、
            // 改めて同じステータスを設定しなおす。
            string destStockStatusCode = (vcHelper.resultDetail as TransferSlipDetail).ChangedStockStatus.Code.CodeValue;
            ((vcHelper.resultDetail as TransferSlipDetail).ChangedStockStatus.Code.CodeValue) = destStockStatusCode;

            // Names are taken from the full status list by code, falling back to the names stored
            // on the line when a code is not listed.
            StockStatus oldStockStatus = stockStatusAllObjectList.FirstOrDefault(x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            StockStatusEntry.Text = oldStockStatus != null ? oldStockStatus.Name : vcHelper.resultDetail.StockStatus.Name;

            StockStatus destStockStatus = stockStatusAllObjectList.FirstOrDefault(x => x.Code.CodeValue == destStockStatusCode);
            DestStockStatusEntry.Text = destStockStatus != null ? destStockStatus.Name : (vcHelper.resultDetail as TransferSlipDetail).ChangedStockStatus.Name;

            // Edit mode must be set before the activation, which in Edit mode keeps the loaded
            // source status instead of selecting the first one.
            operatingMode = Mode.Edit;
            StockStatusInputActivation();
        }
        else
        {
            // With no line to correct, the current step is only redrawn so the counter, list icon
            // and footer match the returned data.
            EnableControls(pageStatus);
        }
    }

    /// <summary>
    /// 画面を閉じる。
    /// </summary>
    private void PopAsync()
    {
        // AllClear calls the server for a new initial slip before the page leaves; if it throws,
        // the subscription and navigation below are skipped.
        AllClear();

        // Removing the handler from the shared view model ends this page's reactions to keys and
        // scans.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        // OnPageResult lets the page that opened this one react once it has closed.
        OnPageResult?.Invoke();
    }

    /// <summary>
    /// 画面用部品一覧
    /// </summary>
    private enum PageStatus
    {
        /// <summary>
        /// 商品ロケーション
        /// </summary>
        ArticleInput,
        /// <summary>
        /// 商品LOT1
        /// </summary>
        Lot1Input,
        /// <summary>
        /// 商品LOT2
        /// </summary>
        Lot2Input,
        /// <summary>
        /// 移出元ロケーション
        /// </summary>
        LocationSourceInput,
        /// <summary>
        /// 在庫ステータス
        /// </summary>
        StockStatusInput,
        /// <summary>
        /// 在庫ステータス（転送先）
        /// </summary>
        StockStatusDestinationInput,
        /// <summary>
        /// 数量
        /// </summary>
        QuantityInput,
        /// <summary>
        /// 在庫数チェック
        /// </summary>
        StockQuantityCheck,
    }

    /// <summary>
    /// 画面の処理モード
    /// </summary>
    public enum Mode
    {
        /// <summary>
        /// Input builds new lines and is set by the article and lot activations; Edit corrects a
        /// line from the slip list and is set only in InputSlipListResult. Edit changes the title
        /// and styling and keeps loaded values instead of defaults in several steps.
        /// </summary>
        Input,
        Edit,
    }
}
