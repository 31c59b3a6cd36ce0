/*
 * Records arrival results on a handheld device by stepping the operator through location input
 * (only when the warehouse uses locations), article input, total quantity input and quantity
 * input. pageStatus holds the current step. Entries, footer buttons, label taps, function keys and
 * scanner data all send string events to PageStatusUpdate, which hands each one to the handler for
 * that step. Each confirmed article and location pair becomes a new detail of arrivalResultSlip or
 * updates an existing one; the slip stays in memory until the register button sends it through
 * ZSAPIAccess.Arrival_ResultAdd. The slip is shared with the input list page through the view
 * model's "Q_ArrivalSlip" entries, and InputSlipListResult reads it back when that page closes,
 * switching to Edit mode when a detail was picked. VCHelper holds the detail being built
 * (resultDetail), the scan data and the event gate, and PopAsync clears state and unsubscribes
 * before navigating back.
 */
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
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using StandardValueHelper = MelleLix.ZaikoSuite.DataModel.Common.StandardValueHelper;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using Microsoft.Maui.Devices;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using System.Reflection.Metadata;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalResultPage2 : ContentPage, IBasePage
{
    #region Properties
    /// <summary>
    /// Invoked by PopAsync right after the back navigation is started, so the caller can react to
    /// this page closing.
    /// </summary>
    public Action? OnPageResult { set; get; }
    /// <summary>
    /// Shared helper that owns the detail being built (resultDetail), the scanned data and barcode
    /// type, the article input mode and the IsEnabledNextEvent gate used by every step handler.
    /// </summary>
    VCHelper vcHelper;
    PlatformService ps;
    /// <summary>
    /// Singleton view model. The constructor subscribes to its PropertyChanged event and only
    /// PopAsync unsubscribes, so a page left some other way stays subscribed.
    /// </summary>
    CommonViewModel vmodel;
    /// <summary>
    /// False until the first Loaded pass finishes. Later Loaded events only restore control state,
    /// and Vmodel_PropertyChanged ignores every event while it is false.
    /// </summary>
    private bool isLoaded = false;
    /// <summary>
    /// Current input step. PageStatusUpdate, GetCurrentEntry, background taps and the footer
    /// buttons all branch on it, and only the four *InputActivation methods change it. Its default
    /// is LocationInput, the first enum value.
    /// </summary>
    private PageStatus pageStatus;
    /// <summary>
    /// Only InputSlipListResult sets Edit, when a detail was picked in the list. In Edit mode
    /// AddDetail and Back return to the list page instead of carrying on with input, and
    /// LocationInputActivation and ArticleInputActivation set Input again.
    /// </summary>
    private Mode operatingMode = Mode.Input;
    /// <summary>
    /// Article of the last added detail. AddDetail uses it when resultDetail has no barcode, and
    /// InputSlipListResult checks whether a detail for it and locationCodeDefault still exists.
    /// </summary>
    private Article? articleBefore;
    /// <summary>
    /// When true the page builds its own slip, starts over after a successful register and shows a
    /// Menu back button on the first step; when false, registering closes the page.
    /// </summary>
    private bool onlyDetailInput = false;
    /// <summary>
    /// Location code of the last added detail. AddDetail fills an empty location with it, and Skip
    /// on the location step reuses it under ContinuedEntry. Cleared by LocationInputActivation and
    /// AllClear.
    /// </summary>
    private string locationCodeDefault = "";
    /// <summary>
    /// Image URL of the last added or edited article; AddDetail and InputSlipListResult set it, and
    /// ArticleDispClear and LocationInputActivation empty it.
    /// </summary>
    private string urlBefore = "";
    /// <summary>
    /// Read from Preferences by loadDefaultValues. When not empty, new slips get that supplier and
    /// IsInputHeader compares the slip's supplier against it.
    /// </summary>
    private string initialSupplierCode = "";
    /// <summary>
    /// Detail count of the slip, refreshed by AddDetail, InputSlipListResult and AllClear. It
    /// decides whether Back asks for confirmation and whether the Register button shows on the
    /// article step.
    /// </summary>
    private int count = 0;
    /// <summary>
    /// Snapshots taken by the quantity activations before the entry is cleared, so Back and
    /// Addition can restore what was shown. Zero means there is nothing to restore.
    /// </summary>
    private Quantity InputQuantityBefore = 0;
    private Quantity TotalQuantityBefore = 0;
    /// <summary>
    /// InputQuantity is the amount just read or typed. TotalQuantity is the amount for the current
    /// article and location pair, and AddDetail writes it into the detail.
    /// </summary>
    private Quantity InputQuantity = 0;
    private Quantity TotalQuantity = 0;
    /// <summary>
    /// Set once an article is shown and cleared by ArticleDispClear. EnableControls reads it to
    /// keep the article code label visible during article input when ITF/JAN bowl data is present.
    /// </summary>
    private bool isArticleInputWorking = false;
    /// <summary>
    /// Slip being built. It is replaced on first load, by AllClear, and by InputSlipListResult from
    /// the view model.
    /// </summary>
    private ArrivalResultSlip arrivalResultSlip = new ArrivalResultSlip();
    #endregion

    #region Initialize
    /// <summary>
    /// Subscribes to the shared view model and leaves all control setup to the Loaded event. Loaded
    /// can fire again when the page reappears, and isLoaded separates the first setup from later
    /// restores.
    /// </summary>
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
            // All four entries send EL_InputCompleted when their keyboard completed action fires,
            // which runs the handler for the current pageStatus, not necessarily for that entry.
            var enList = new List<Entry> { ArticleEntry, LocationEntry, TotalQuantityEntry, QuantityEntry };
            foreach (var item in enList)
            {
                ps.SetCompletedAction(item, () =>
                {
                    PageStatusUpdate("EL_InputCompleted");
                });
                ps.SetDrawble(item, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.EntryFrameStyle);
            }

            // The display labels stand in for the entries on steps that are not current. They get
            // the gray frame and are made unfocusable so focus stays on the active entry.
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(TotalQuantityDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(QuantityDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetUnfocusableEntry(ArticleDisplayLabel);
            ps.SetUnfocusableEntry(LocationDisplayLabel);
            ps.SetUnfocusableEntry(TotalQuantityDisplayLabel);
            ps.SetUnfocusableEntry(QuantityDisplayLabel);

            // First load only. Running SetEventHandler again would attach every event handler a
            // second time.
            if (!isLoaded)
            {
                SetUIItems();
                SetEventHandler();
                vcHelper.ViewLoaded();
                // loadDefaultValues must run before the slip task below reads initialSupplierCode.
                loadDefaultValues();

                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;

                try
                {
                    // The starting input mode comes from settings: article code search when
                    // ArticleCodeInputSearch is on, key code otherwise.
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    // Warehouses that use locations start at the location step; all others go
                    // straight to article input.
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
                        // The slip is loaded with Task.Run, off the UI thread, because ZSAPIAccess
                        // is called here. Any error is posted back to the main thread and shown
                        // with closePage set, so the page closes after the message.
                        try
                        {
                            // With onlyDetailInput and no stored slip, a new slip is requested and
                            // given the initial supplier. If that supplier code has no master
                            // record, NO_MASTER_INITIAL_SUPPLIER is thrown and the page closes.
                            if (onlyDetailInput && !vmodel.SlipDict.ContainsKey("Q_ArrivalSlip"))
                            {
                                // 初期仕入先のチェック
                                Supplier supplier = new();
                                if (!string.IsNullOrEmpty(initialSupplierCode))
                                {
                                    supplier = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus, new SupplierCode(initialSupplierCode)) ?? throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_SUPPLIER.ToString());
                                }

                                // 入庫実績入力の初期化
                                arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
                                arrivalResultSlip.SlipType = ArrivalResultSlipType.Result;
                                arrivalResultSlip.Supplier = supplier;
                            }
                            else
                            {
                                // Otherwise a slip already stored under "Q_ArrivalSlip" is reused.
                                // If there is none, a new slip with an empty Supplier is
                                // requested.
                                if (vmodel.SlipDict.TryGetValue("Q_ArrivalSlip", out Slip? s) && s != null)
                                {
                                    // The as cast gives null when the stored slip is not an
                                    // ArrivalResultSlip.
                                    arrivalResultSlip = s as ArrivalResultSlip;
                                }
                                else
                                {
                                    arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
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

                    // The detail being built is reset here without waiting for the slip task
                    // above.
                    vcHelper.resultDetail = new ResultSlipDetail();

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
                // Later Loaded events redraw controls for the saved step. On the article step the
                // input mode label is also redrawn, because it is not part of EnableControls.
                if (pageStatus == PageStatus.ArticleInput)
                {
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                }
            }
        };
    }

    /// <summary>
    /// The view model is a singleton shared by all pages, so events are handled only when this page
    /// is the Shell's current page and has finished loading.
    /// </summary>
    private void Vmodel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var current = Microsoft.Maui.Controls.Application.Current!.MainPage is AppShell shell ? shell.CurrentPage : null;
        if (current == this && isLoaded)
        {
            switch (e.PropertyName)
            {
                // Function keys F1 to F4 act like the four footer buttons, but only while that
                // button is visible. Each one then hides the soft keyboard of the current entry.
                case "FunctionKey":
                    switch (vmodel.FunctionKey)
                    {
                        case "F1":
                            if (BackButton.IsVisible)
                            {
                                // The click handlers never read their arguments, so null is passed
                                // for both.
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
                    // Raw key data goes to VCHelper.KeyRecv. CompletedKeyData finishes the current
                    // step the same way as an entry's completed action.
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;
                case "CompletedKeyData":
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
        // The platform service gets the page and the header scroll view to attach its own
        // handlers.
        ps.SetEventHandler(this, HeaderScrollView);

        var enList = new List<Entry> { ArticleEntry, LocationEntry, TotalQuantityEntry, QuantityEntry };
        foreach (var item in enList)
        {
            // Text changes only toggle scan button visibility for the current step. While
            // PageStatusUpdate is running, isPageStatusUpdate is true and the event is dropped, so
            // text set by code does not feed back into the state machine.
            item.TextChanged += (object? sender, TextChangedEventArgs e) =>
            {
                if (!vcHelper.isPageStatusUpdate)
                {
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

        // All four scan buttons share one handler, which works from the current entry and ignores
        // which button sent the click.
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
        // Tapping the input list icon opens the list page with the slip, as InputListIcon_Clicked
        // does.
        tap1.Tapped += InputListIcon_Clicked;
        InputListImage.GestureRecognizers.Add(tap1);

        InputSwitchButton.Clicked += InputSwitchButton_Clicked;
        var tap2 = new TapGestureRecognizer();
        tap2.Tapped += InputSwitchButton_Clicked;
        // The input mode label and the switch button both cycle the article input mode, which
        // InputSwitchButton_Clicked allows only on the article step.
        ArticleInputModeLabel.GestureRecognizers.Add(tap2);

        var tap3 = new TapGestureRecognizer();
        tap3.Tapped += BackButton_Clicked;
        // Each footer label carries the same handler as its button, so tapping the caption works
        // like tapping the icon.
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
        // One recognizer is shared by the header and detail stacks. A tap there hides the keyboard
        // and counts as a scan click when it falls near the current step's scan button.
        tap9.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(tap9);
        DetailStack.GestureRecognizers.Add(tap9);
    }

    private void background_Tapped(object? sender, TappedEventArgs e)
    {
        // The keyboard is hidden for every background tap, before the hit test below.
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
            // The total quantity and quantity steps share DetailGrid3, so positions for both are
            // measured against it.
            case PageStatus.TotalQuantityInput:
                currentGrid = DetailGrid3;
                currentButton = TotalQuantityScanButton;
                break;
            case PageStatus.QuantityInput:
                currentGrid = DetailGrid3;
                currentButton = QuantityScanButton;
                break;
        }

        if (currentGrid is not null && currentButton is not null)
        {
            // The hit area is the button's bounds grown by the medium horizontal margin on every
            // side. For example, a 100 by 40 button at (10, 5) with a margin of 8 gives a 116 by
            // 56 area at (2, -3).
            double margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            // The tap position is taken relative to the step's grid, the same space the button's
            // Bounds are compared in below.
            Point? p = e.GetPosition(currentGrid);
            Rect? buttonBounds = null;
            // A hidden scan button, because the panel is turned off or the entry has text, gets no
            // hit area, so the tap only hides the keyboard.
            if (currentButton.IsVisible)
            {
                buttonBounds = new Rect(
                            currentButton.Bounds.X - margin,
                            currentButton.Bounds.Y - margin,
                            currentButton.Width + (margin * 2),
                            currentButton.Height + (margin * 2)
                        );
            }
            if (p is not null && buttonBounds is not null && buttonBounds.Value.Contains(p.Value.X, p.Value.Y))
            {
                ScanButton_Clicked(sender, e);
            }
        }
    }

    /// <summary>
    /// Enables or disables the list icon and all four footer buttons with their labels together.
    /// Used around list navigation and quantity assist to block repeated taps.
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
        // Empty input throws, which clears the article display, restarts article input and shows
        // the message. The OK beep is sounded here only when the input was typed, not scanned.
        try
        {
            if (string.IsNullOrEmpty(inputData)) { throw new Exception("品目を入力してください"); }
            if (!vcHelper.scanned) { vmodel.BeepOK(); }
            // The lookup is asynchronous. On failure the article and both quantities are cleared
            // and article input starts again. On success the article is shown and added, unless
            // VCHelper.TransitionKeyCodeInput moves on to key code input first.
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, result =>
            {
                if (!result)
                {
                    ArticleDispClear();
                    QuantityClear();
                    ArticleInputActivation();
                }
                else
                {
                    if (!vcHelper.TransitionKeyCodeInput())
                    {
                        AfterArticleInputProcess();
                    }
                    // IsEnabledNextEvent(true) is the counterpart of the IsEnabledNextEvent(false)
                    // check that ArticleInputOperation makes before it calls this method.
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

    /// <summary>
    /// 入庫 明細入力画面 新UI
    /// </summary>

        /// <summary>
        /// 商品の入力後の処理
        /// </summary>
        private void AfterArticleInputProcess()
        {
            // Does nothing unless resultDetail holds an article with a non-empty barcode.
            if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
            {
                // Looks for an existing detail with the same barcode, compared without case, and
                // the location shown in the label. That pair is the key under which details are
                // merged.
                var detail = ((Slip)arrivalResultSlip)
                    .Details.FirstOrDefault(x => string.Compare(x.Article.Barcode.CodeValue, vcHelper.resultDetail.Article.Barcode.CodeValue, true) == 0 && x.Location.Code.CodeValue == this.LocationDisplayLabel.Text);
                // A new pair is refused once the slip has 300 details; a pair that already exists
                // can still be updated. After the message, input returns to the article step.
                if (detail == null && ((Slip)arrivalResultSlip).Details.Count >= 300)
                {
                    var msg = $"{300}行超えました。\nこれ以上登録できません。";
                    vcHelper.ShowErrorMessage("エラー", msg, () => {
                        ArticleInputActivation();
                    });
                    return;
                }

                // 画像URL取得
                var url = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);

                // 商品情報表示(商品バーコード、商品コード、商品名、単位)
                if (vmodel.SystemSettings.SearchConditionShowPicture && url != "")
                {
                    // The name gets four lines while the image is shown; ArticleInputActivation
                    // sets it back to two.
                    this.ArticleNameLabel.MaxLines = 4;
                    this.ArticleBorder.IsVisible = true;
                    this.ArticleImage.IsVisible = true;
                    this.ArticleImage.Source = url;
                }
                else
                {
                    this.ArticleBorder.IsVisible = false;
                    this.ArticleImage.IsVisible = false;
                    this.ArticleImage.Source = null;
                }

                //setting 参照
                if (vmodel.SystemSettings.ArticleCodeInputSearch)
                {
                    // Which label gets the key code and which gets the barcode depends on
                    // ArticleCodeInputSearch. DispArticle swaps them the same way.
                    this.ArticleBarcodeLabel.Text = vcHelper.GetArticleCode();
                    this.ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                }
                else
                {
                    this.ArticleBarcodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                    this.ArticleCodeLabel.Text = vcHelper.GetArticleCode();
                }
                this.ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

                //商品注意メッセージ有りなら注意メッセージ領域を表示
                //（（共通）商品注意を利用しない設定の場合。明細表示用の値をnullへ変換する時点で判定を行っているため、そちら側で制御しています。MakeSlipDetail.csを参照）
                if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                {
                    // "[CRLF]" markers in the attention message are replaced by the platform
                    // newline before display.
                    this.AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);;
                    this.AttentionMessageCommonLabel.IsVisible = true;
                }
                else
                {
                    this.AttentionMessageCommonLabel.Text = "";
                    this.AttentionMessageCommonLabel.IsVisible = false;
                }
                //設定有りなら、商品別なら商品注意メッセージ有りなら注意メッセージ領域を表示
                //（（入荷）商品別注意を利用しない設定の場合。明細表示用の値をnullへ変換する時点で判定を行っているため、そちら側で制御しています。MakeSlipDetail.csを参照）
                if (vmodel.SystemSettings.HT_AttentionMessageArrivalEnabled && vcHelper.resultDetail.Article.AttentionMessageArrival != "")
                {
                    // The arrival attention message is shown the same way as the common one, under
                    // its own setting.
                    this.AttentionMessageArrivalLabel.Text = vcHelper.resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", Environment.NewLine);
                    this.AttentionMessageArrivalLabel.IsVisible = true;
                }
                else
                {
                    this.AttentionMessageArrivalLabel.Text = "";
                    this.AttentionMessageArrivalLabel.IsVisible = false;
                }

                this.ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

                // 数量登録済みかどうかのチェックを追加
                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                {
                    // For QR or GS1 input, the detail is passed to CommonFunc.ClearUnusedLot
                    // together with the warehouse and settings before its quantity is used.
                    CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
                }

                //数量ラベルのバーコード読取時、数量を数量登録画面に引き継ぐ
                if (((CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) == true) || (vcHelper.ArticleInputITFJANbowlData != string.Empty)) && (vcHelper.resultDetail.Quantity != 0))
                {
                    // A quantity carried by a label barcode or by ITF/JAN bowl data becomes the
                    // input quantity, and the detail's quantity is zeroed so it is not counted a
                    // second time. Every other read counts as 1.
                    InputQuantity = vcHelper.resultDetail.Quantity.Value;
                    // 数量を数量登録画面に引き継いだ後は数量をクリアする→二重登録が出来なくなる
                    vcHelper.resultDetail.Quantity = 0;
                }
                else
                {
                    InputQuantity = 1;
                };

                // The new total is the existing detail's quantity plus the input. For example, a
                // pair already holding 5 read once more gives 6, and a new pair read from a label
                // carrying 12 gives 12.
                if (detail != null)
                {
                    TotalQuantity = detail.Quantity;
                }
                else
                {
                    TotalQuantity = 0;
                }
                TotalQuantity += InputQuantity;

               // Entry and display label are set together so both show the same formatted value.
               QuantityDisplayLabel.Text = QuantityEntry.Text = InputQuantity.ToString();
               TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();

               // Marks the article as shown for the code label rule in EnableControls.
               isArticleInputWorking = true;

                // Article name search mode falls back to code or key code mode once an article is
                // chosen.
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    //モード初期化
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                }
                
                // The detail is stored straight away with the new total. The quantity steps that
                // may follow overwrite that stored quantity.
                AddDetail();

            }

        }

        /// <summary>
        /// ロケーション入力処理
        /// </summary>
        /// <param name="inputData"></param>
        private void LocationInputProcess(string inputData, string bartype)
        {
            // On success the callback sets the entry, the detail's location code and the display
            // label, with an OK beep for typed input. On error the entry is cleared, location
            // input is reactivated and the exception is rethrown, which skips the caller's move to
            // article input.
            try
            {
                vcHelper.LocationInput(inputData, bartype, location =>
                {
                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }
                    this.LocationEntry.Text = location.LocationCode.CodeValue;
                    vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                    this.LocationDisplayLabel.Text = LocationEntry.Text;  
                }, true, null);
            }
            catch (Exception)
            {
                this.LocationEntry.Text = "";
                LocationInputActivation();    // ロケーションラベル読み込みのフォーカスを設定
                throw;
            }
        }

        /// <summary>
        /// 入庫数入力処理
        /// </summary>
        /// <param name="inputData"></param>
        private void TotalQuantityInputProcess(string inputData, string bartype)
        {
            // Overwrites the stored total. Empty input only beeps NG and stays on the step. Text
            // that is not a number, zero or a negative value throws, and ExceptionHandling then
            // puts focus back on total quantity input.
            var focusArticle = false;
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    vmodel.BeepNG();
                    return;
                }
                if (!decimal.TryParse(inputData, out decimal qty))
                {
                    throw new Exception("数量を入力してください。");
                }
                // VCHelper.DecimalCheck sees the parsed value before the zero and sign checks.
                vcHelper.DecimalCheck(qty);
                // 数値入力チェック(0)
                if (qty == decimal.Zero)
                {
                    throw new Exception("数量に0は指定できません。有効な値を入力してください。");
                }
                // 数値入力チェック(0未満)
                if(qty < decimal.Zero)
                {
                    // The error code's name becomes the message, and ExceptionHandling turns it
                    // into readable text through ErrInfo.
                    throw new Exception(ErrInfo.ErrCode.QUANTITY_MINUS.ToString());
                }

                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }

                decimal inQty = 0;

                // QuantityInput hands back the value through a callback; inQty stays 0 if the
                // callback does not run.
                vcHelper.QuantityInput(inputData, bartype, decimalQty =>
                {
                    inQty = decimalQty;
                });

                TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = ((Quantity)inQty).ToString();
                // The entered value replaces the total. For example, entering 8 over a total of 6
                // stores 8, and the snapshots are cleared so Back does not bring back 6.
                TotalQuantity = inQty;

                vcHelper.resultDetail.Quantity = inQty;

                InputQuantity = 0;
                InputQuantityBefore = 0;
                TotalQuantityBefore = 0;

                // AddDetail merges into the existing pair, replacing its quantity with the new
                // total.
                AddDetail();

            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false, () => {
                    if (focusArticle == false)
                    {
                        TotalQuantityInputActivation(false);    // 数量入力のフォーカスを設定
                    }
                });

            }
        }

        /// <summary>
        /// 登録数入力処理
        /// </summary>
        /// <param name="inputData"></param>
        private void QuantityInputProcess(string inputData, string bartype)
        {
            // Adds to the stored total. The validation matches TotalQuantityInputProcess, and
            // errors put focus back on quantity input.
            var focusArticle = false;
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    vmodel.BeepNG();
                    return;
                }
                if (!decimal.TryParse(inputData, out decimal qty))
                {
                    throw new Exception("数量を入力してください。");
                }
                vcHelper.DecimalCheck(qty);
                // 数値入力チェック(0)
                if (qty == decimal.Zero)
                {
                    throw new Exception("数量に0は指定できません。有効な値を入力してください。");
                }
                // 数値入力チェック(0未満)
                if (qty < decimal.Zero)
                {
                    var errCode = ErrInfo.ErrCode.QUANTITY_MINUS;
                    throw new Exception(errCode.ToString());
                }

                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }
                decimal inQty = 0;

                vcHelper.QuantityInput(inputData, bartype, decimalQty =>
                {
                    inQty = decimalQty;
                });

                // The entered amount is shown on its own in the quantity field, while the total
                // field shows the sum.
                QuantityDisplayLabel.Text = QuantityEntry.Text = ((Quantity)inQty).ToString();
                InputQuantity = inQty;

                // The entered amount is added to the running total. For example, a total of 6
                // after an article read plus an entry of 4 gives 10, which becomes the detail's
                // quantity.
                TotalQuantity += InputQuantity;

                vcHelper.resultDetail.Quantity = TotalQuantity;

                TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();

                // Snapshots are cleared so a later Back does not restore the values from before
                // this entry.
                InputQuantityBefore = 0;
                TotalQuantityBefore = 0;

                AddDetail();

                }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false, () => {
                    if (focusArticle == false)
                    {
                        QuantityInputActivation(false);    // 登録数入力のフォーカスを設定
                    }
                });

            }
        }

        /// <summary>
        /// TotalQuantity and Quantity assist
        /// 入庫数）0にして入力を可能にする
        /// QuantityInput and Quantity assist
        /// 登録数) 0にして入力を可能にする
        /// </summary>
        /// <param name="inputEntry"></param>
        private void QuantityInputAssist(Microsoft.Maui.Controls.Entry inputEntry)
        {
            // Sets the given entry to zero and runs QuantityInputProcess with "0", with the
            // navigation buttons disabled until it finishes.
            try
            {
                TransitionButtonEnabled(false);

                // The work is posted back to the main thread through Task.Run, so this method
                // returns before the entry changes, and the catch below only sees errors raised
                // while scheduling.
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        inputEntry.Text = new Quantity(0).ToString();
                        QuantityInputProcess(0.ToString(), ".");
                        TransitionButtonEnabled(true);
                    });
                });
            }
            catch (Exception)
            {
                // Buttons are re-enabled before the exception is rethrown.
                TransitionButtonEnabled(true);
                throw;
            }
        }

        /// <summary>
        /// 注文詳細を登録
        /// </summary>
        private void AddDetail()
        {
            // Stores resultDetail in the slip, or merges it into a detail with the same barcode
            // and location. It then updates the counter, remembers the article and location for
            // the next detail, and moves to the next step.
            try
            {
                // Every stored detail gets the initial stock status from settings.
                vcHelper.resultDetail.StockStatus.Code.CodeValue = vmodel.SystemSettings.InitialStockStatusCode;    // 状態区分に初期値をセットする

                var detail = vcHelper.resultDetail as ResultSlipDetail;
                // An empty location falls back to the last location, and an empty article falls
                // back to the last article, so quantity changes keep pointing at the same pair.
                if (detail.Location.Code.CodeValue == "" && this.locationCodeDefault != "")
                {
                    detail.Location.Code.CodeValue = this.locationCodeDefault;
                }
                if (detail.Article.Barcode.CodeValue == "" && articleBefore != null)
                {
                    detail.Article = articleBefore;
                }

                decimal inQty = 0;

                // TotalQuantity goes through ToStringHT and QuantityInput, so the stored quantity
                // passes the same conversion as typed input.
                vcHelper.QuantityInput(this.TotalQuantity.ToStringHT(), "", decimalQty =>
                {
                    inQty = decimalQty;
                });
                detail.Quantity = inQty;

                // The detail number is one more than the current highest. For example, existing
                // numbers 1, 2 and 5 give 6. A merged detail keeps its own number, so this value
                // is then discarded.
                if (((Slip)arrivalResultSlip).Details.Count == 0)
                {
                    detail.DetailNo = 1;
                }
                else
                {
                    detail.DetailNo = ((Slip)arrivalResultSlip).Details.Max(x => x.DetailNo) + 1;
                }

                //　同じ情報が無いか確認
                var item = ((Slip)arrivalResultSlip).Details
                    .FirstOrDefault(x => string.Compare(x.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0 && x.Location.Code.CodeValue == detail.Location.Code.CodeValue);
                //データが登録されているか確認
                if (item != null)
                {
                    // A merge replaces the existing row's quantity rather than adding to it,
                    // because TotalQuantity already includes the earlier amount. Barcode and
                    // packaged quantity are also taken from the new read.
                    item.Quantity = detail.Quantity;
                    item.Article.Barcode = detail.Article.Barcode;
                    item.Article.PackagedQuantity = detail.Article.PackagedQuantity;
                }
                else
                {
                   //　データが登録されていない最初の登録になる
                   ((Slip)arrivalResultSlip).Details.Add(detail);
                }
                // count drives the Back confirmation and the Register button visibility in
                // EnableControls.
                count = ((Slip)arrivalResultSlip).Details.Count;

                // Sums every detail's quantity for the counter label.
                decimal sumQuantity = ((Slip)arrivalResultSlip).Details.Sum(x => (decimal)x.Quantity);   // 合計数量

                // The total is shown only when there are details and the sum is at most
                // int.MaxValue. For example, quantities 3 and 2.5 show 5.5 in
                // Quantity.DEFAULT_FORMAT.
                if (count > 0 && new decimal(int.MaxValue) >= sumQuantity)
                {
                    this.CounterLabel.Text = "合計" + "　" + sumQuantity.ToString(Quantity.DEFAULT_FORMAT) + "点";
                }
                else
                {
                    this.CounterLabel.Text = "";
                }

                // The location is cloned before resultDetail is replaced, so it can seed the next
                // detail.
                var locationForReuse = vcHelper.resultDetail.Location.Clone() as Location;

                // 前回商品名の更新
                if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
                {
                    // Keeps the last article's name on screen after the detail is reset.
                    this.ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
                }

                // Stored so a following quantity step, which has no article of its own, can fall
                // back to it in AddDetail.
                articleBefore = vcHelper.resultDetail.Article;

                // 入庫数・登録数用に画像URLを保持
                urlBefore = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);

                // resultDetailの初期化
                vcHelper.resultDetail = new ResultSlipDetail();

                // 参照ロケーション有り
                if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                {
                    // With ContinuedEntry the next detail starts with the same location.
                    vcHelper.resultDetail.Location = locationForReuse;
                }
                // locationCodeDefault is updated whatever the setting, so AddDetail can still fill
                // in an empty location.
                locationCodeDefault = locationForReuse.Code.CodeValue;

                vcHelper.IsEnabledNextEvent(true);

                // In Edit mode the updated slip is handed back to the list page; otherwise input
                // returns to the article step.
                if (operatingMode == Mode.Edit)
                {
                    InputSlipListTransition(true);
                }
                else
                {
                    ArticleInputActivation();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        #region Button Events
        /// <summary>
        /// Returning true blocks the hardware back button, so leaving must go through the footer
        /// Back (EL_Back), which asks for confirmation when details exist.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
              return true;
        }

        /// <summary>
        /// 戻るボタンが押下されました
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Back works on every step; what it does depends on pageStatus.
            PageStatusUpdate("EL_Back");
        }

        /// <summary>
        /// 入力切替ボタンが押下されました
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputSwitchButton_Clicked(object sender, EventArgs e)
        {
            // Input mode switching applies only to the article step.
            if (this.pageStatus == PageStatus.ArticleInput)
            {
                PageStatusUpdate("EL_InputChange");
            }
        }

        /// <summary>
        /// 切替ボタンが押下されました
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // The switch button is the quantity assist and only acts on the two quantity steps.
            if (this.pageStatus == PageStatus.TotalQuantityInput || this.pageStatus == PageStatus.QuantityInput)
            {
                PageStatusUpdate("EL_Assist");
            }
        }

        /// <summary>
        /// 標準ロケーションボタンが押下されました
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StdLocationButton_Clicked(object sender, EventArgs e)
        {
            // The same button means quantity input on the article step, Addition on the total step
            // and Overwrite on the quantity step, matching the captions set by EnableControls.
            if (this.pageStatus == PageStatus.ArticleInput)
            {
                PageStatusUpdate("EL_Assist");
            }
            else if (this.pageStatus == PageStatus.TotalQuantityInput)
            {
                PageStatusUpdate("EL_QuantityAdd");
            }
            else if (this.pageStatus == PageStatus.QuantityInput)
            {
                PageStatusUpdate("EL_QuantityOverWrite");
            }
        }

        /// <summary>
        /// 読み飛ばしボタンが押下されました
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // On the article step this button is Register and sends the slip. On the other steps
            // it sends EL_Skip, which only the location step acts on.
            var eventName = "EL_Skip";
            if (this.pageStatus == PageStatus.ArticleInput)
            {
                eventName = "EL_Register";
            }
            PageStatusUpdate(eventName);                // 数量画面に遷移する
        }

        /// <summary>
        /// 明細一覧アイコンがクリックされました
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputListIcon_Clicked(object sender, EventArgs e)
        {
            // Publishes the slip and opens the list page. The input mode label is refreshed in a
            // main-thread callback posted through Task.Run, after navigation has started.
            vmodel.BeepOK();   //　SUCCESS音設定 
            InputSlipListTransition(true);

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    //モード初期化
                    if (vcHelper.articleInputMode == InputMode.ArticleName)
                    {
                        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch? InputMode.ArticleCode : InputMode.KeyCode;
                    }
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                });
            });
        }

        /// <summary>
        /// 入力欄最下部のSCANボタンが押下された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The soft keyboard is hidden before the scanner page opens so it does not cover the
            // scanner view.
            var currentEntry = this.GetCurrentEntry();
            if(currentEntry != null)
            {
                currentEntry.HideSoftInputAsync(System.Threading.CancellationToken.None); //　ソフトキーボードを表示させない
            }
            vcHelper.ShowScannerPage(false);
        }
        #endregion

        /// <summary>
        /// 外部参照メソッド
        /// </summary>
        /// <param name="element"></param>
        public void PageStatusUpdate(string element = "")
        {
            // Entry point for every event string. It forwards the event to the handler for the
            // current step and catches what escapes.
            try
            {
                // UI更新中のTEXTCHANGEイベントで入力シーケンスが進むのをスキップ
                vcHelper.isPageStatusUpdate = true;

                // Each handler ignores event strings it does not know, so an event meant for
                // another step does nothing.
                switch (pageStatus)
                {
                    case PageStatus.LocationInput:
                        LocationInputOperation(element);
                        break;
                    case PageStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;
                    case PageStatus.TotalQuantityInput:
                        TotalQuantityInputOperation(element);
                        break;
                    case PageStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                //自動ログアウトタイマーリセット
                AutoLogoutManager.UpdateAutoLogoutTimer();

                // The finally block resets the auto logout timer and clears isPageStatusUpdate for
                // every event, even one dropped by the gate or ending in an exception.
                vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>
        ///  ロケーション読込操作
        /// </summary>
        /// <param name="element"></param>
        private void LocationInputOperation(string element)
        {
            try
            {
                // Completing, skipping and going back must pass the IsEnabledNextEvent gate; when
                // it refuses, the event is dropped. Text changes are never gated.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Back")
                {
                    if (vcHelper.IsEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        // The scan panel shows only while the entry is empty, unless scan buttons
                        // are turned off.
                        if(!vmodel.ScanButtonOff) LocationScanButton.IsVisible = LocationEntry.Text == ""; // 　スキャンパネルの制御
                        break;
                    case "EL_InputScan":
                        // After a successful LocationInputProcess the page moves to article input.
                        // An error is rethrown from LocationInputProcess, skips the activation and
                        // is shown by the catch below.
                        this.LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        ArticleInputActivation();
                        break;
                    case "EL_InputCompleted":
                        this.LocationInputProcess(LocationEntry.Text, "");
                        ArticleInputActivation();
                        break;
                    case "EL_Assist":        // 標準
                        // Assist takes the standard location of the article in resultDetail.
                        this.LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        ArticleInputActivation();
                        break;
                    case "EL_Skip":          // 読み飛ばし
                        // 参照ロケーション有り
                        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                        {
                            // 参照ロケーションへセットする
                            this.LocationEntry.Text = this.locationCodeDefault;
                        }
                        else
                        {
                            //　画面ロケーションCrear
                            this.LocationEntry.Text = "";
                        }
                        // With ContinuedEntry, Skip reuses the last location. Otherwise an empty
                        // code is passed to LocationInputProcess, which decides how to treat it.
                        this.LocationInputProcess(this.LocationEntry.Text, "");
                        ArticleInputActivation();
                        break;
                    case "EL_Back":
                        this.LocationEntry.Text = "";
                        // When the page is not in detail-only mode, the slip's header differs from
                        // the defaults and no details exist, the warning runs with true. When
                        // details exist it runs with false, and with neither the page closes at
                        // once.
                        if (!onlyDetailInput && IsInputHeader(arrivalResultSlip) && count == 0)
                        {
                            // 既存伝票の編集中でなく、新規伝票の先頭明細入力中 かつ 登録した明細がない場合は確認画面を表示しない
                            vcHelper.ShowWarningDispose(() => {
                                // Confirming closes the page through PopAsync, which also resets
                                // the slip.
                                this.PopAsync();
                            }, () => {
                                // Cancelling puts focus back on location input.
                                LocationInputActivation();    // ロケーションラベル読み込みのフォーカスを設定
                            }, true);
                        }
                        else
                        {
                            if (count > 0)
                            {
                                vcHelper.ShowWarningDispose(() =>
                                {
                                    this.PopAsync();
                                },
                                () =>
                                {
                                    LocationInputActivation();    // ロケーションラベル読み込みのフォーカスを設定
                                }, false);
                            }
                            else
                            {
                                this.PopAsync();
                            }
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
        ///  商品読込操作
        /// </summary>
        /// <param name="element"></param>
        private void ArticleInputOperation(string element)
        {
            try
            {
                // The same gate as on the location step, with Register also gated.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                {
                    if (vcHelper.IsEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }

                // 入力直列化(登録ボタンは登録用制御メソッドを使用)　※登録ボタン押下時（読飛ばし含む）かつ専用メソッドで引っかからなければ通信処理を行うため本来不要
                if (element == "EL_Register" && vcHelper.IsEnabledNextEventForRegister(false) == false)
                {
                    // Register must also pass IsEnabledNextEventForRegister; RegistHT opens both
                    // gates again after a successful send.
                    return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                    if(!vmodel.ScanButtonOff) ArticleScanButton.IsVisible = ArticleEntry.Text == ""; // 　スキャンパネルの制御
                        break;
                    case "EL_InputScan":
                        // Scanned data carries its barcode type; typed input passes an empty type.
                        this.ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        this.ArticleInputProcess(this.ArticleEntry.Text, "");
                        break;
                    case "EL_InputChange":                  // 商品名入力  → ａ □バーコード（商品アイコン表示）
                                                            // 商品コード入力→  ａ商品コード（商品　アイコン表示）
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                        // The next input mode comes from CommonFunc.NextInputMode and is shown in
                        // the mode label and entry before input is reactivated.
                        vcHelper.DisplayInputMode(vcHelper.articleInputMode, this.ArticleInputModeLabel, this.ArticleEntry);
                        this.ArticleInputActivation();
                        break;
                    case "EL_Article_Select":
                        // Shows and adds the article already placed in resultDetail, without a
                        // lookup.
                        AfterArticleInputProcess();
                        break;
                    case "EL_Assist":
                        vmodel.BeepOK();   //　SUCCESS音設定 
                        if (vcHelper.articleInputMode == InputMode.ArticleName)
                        {
                            //モード初期化
                            vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch? InputMode.ArticleCode : InputMode.KeyCode;
                        }
                        // Goes to quantity input for the last article without a new read. The
                        // button for this only shows when TotalQuantity is above zero.
                        QuantityInputActivation(false);  //　数量入力 　中央配置
                        break;
                    case "EL_Register":            //　商品がない場合の、登録ボタン
                        // Sends the whole slip; RegistHT handles success and failure.
                        RegistHT();
                        break;
                    case "EL_Back":   
                        // With locations, Back clears the article and quantities and returns to
                        // the location step. Without locations it follows the same confirmation
                        // rules as Back on the location step.
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            // 伝票画面ｯｸﾘｱ
                            ArticleDispClear();
                            QuantityClear();
                            //モード初期化
                            if (vcHelper.articleInputMode == InputMode.ArticleName)
                            {
                                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch? InputMode.ArticleCode : InputMode.KeyCode;
                            }
                            LocationInputActivation();
                        }
                        else
                        {
                            if (!onlyDetailInput && IsInputHeader(arrivalResultSlip) && count == 0)
                            {
                                // 既存伝票の編集中でなく、新規伝票の先頭明細入力中 かつ 登録した明細がない場合は確認画面を表示しない
                                vcHelper.ShowWarningDispose(() =>
                                {
                                    this.PopAsync();
                                }, () =>
                                {
                                    ArticleInputActivation();
                                }, true);
                            }
                            else
                            {
                                if (count > 0)
                                {
                                    vcHelper.ShowWarningDispose(() =>
                                    {
                                        this.PopAsync();
                                    },
                                    () =>
                                    {
                                        ArticleInputActivation();
                                    }, false);
                                }
                                else
                                {
                                    this.PopAsync();
                                }
                            }  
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
        /// 登録数量入力操作
        /// </summary>
        /// <param name="element"></param>
        private void TotalQuantityInputOperation(string element)
        {
            try
            {
                // Complete, Skip and Assist are gated here. Back and Addition are not.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                {
                    if (vcHelper.IsEnabledNextEvent(false) == false)
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        // Scan panel visibility on this step follows ScanButtonOffQuantity rather
                        // than ScanButtonOff.
                        if(!vmodel.ScanButtonOffQuantity) TotalQuantityScanButton.IsVisible = TotalQuantityEntry.Text == "";// 　スキャンパネルの制御
                        break;
                    case "EL_InputScan":
                        this.TotalQuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        this.TotalQuantityInputProcess(TotalQuantityEntry.Text, "");
                        break;
                    case "EL_Assist":
                        // Assist is given the total quantity entry.
                        this.QuantityInputAssist(TotalQuantityEntry);
                        break;
                    case "EL_QuantityAdd":   // 標準
                        // Addition brings back the total from before the overwrite step and moves
                        // to quantity input, where entries are added to that total.
                        if (TotalQuantityBefore != 0)
                        {
                            TotalQuantity = TotalQuantityBefore;
                            this.TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                        }
                        QuantityInputActivation(false);  //　数量入力 　中央配置
                        break;
                    case "EL_Back":          // 前に戻る
                        // In Edit mode Back returns to the list without changing the slip.
                        // Otherwise the snapshots, when not zero, are restored before returning to
                        // article input.
                        if (this.operatingMode == Mode.Edit)
                        {
                            InputSlipListTransition(false);
                        }
                        else
                        {
                            if (InputQuantityBefore != 0)
                            {
                                InputQuantity = InputQuantityBefore;
                                QuantityDisplayLabel.Text = QuantityEntry.Text = InputQuantity.ToString();
                            }
                            if (TotalQuantityBefore != 0)
                            {
                                TotalQuantity = TotalQuantityBefore;
                                TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                            }
                            this.ArticleInputActivation();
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
    /// Handles the quantity step. Events are matched against VCHelper's EL_* constants rather than
    /// string literals.
    /// </summary>
    private void QuantityInputOperation(string element)
    {
        try
        {
            if (element == VCHelper.EL_INPUT_COMP || element == VCHelper.EL_SKIP || element == VCHelper.EL_ASSIST)
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                case VCHelper.EL_TEXT_CHANGE:
                    {
                        if (vmodel.ScanButtonOffQuantity)
                        {
                            break;
                        }
                        // The scan panel shows only while the quantity entry is empty.
                        QuantityScanButton.IsVisible = QuantityEntry.Text == "" ? true : false;
                        break;
                    }
                case VCHelper.EL_INPUT_SCAN:
                    {
                        QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    }
                case VCHelper.EL_INPUT_COMP:
                    {
                        QuantityInputProcess(QuantityEntry.Text, "");
                        break;
                    }
                case VCHelper.EL_ASSIST:
                    {
                        QuantityInputAssist(QuantityEntry);
                        break;
                    }
                case VCHelper.EL_QUANTITY_OVERWRITE:
                    {
                        // Overwrite switches to the total step, where the entered value replaces
                        // the total instead of adding to it.
                        TotalQuantityInputActivation();
                        break;
                    }
                case VCHelper.EL_BACK:
                    {
                        if (operatingMode == Mode.Edit)
                        {
                            InputSlipListTransition(false);
                        }
                        else
                        {
                            if (InputQuantityBefore != 0)
                            {
                                InputQuantity = InputQuantityBefore;
                                QuantityDisplayLabel.Text = QuantityEntry.Text = InputQuantity.ToString();
                            }
                            else
                            {
                                // With no input snapshot the quantity field is cleared rather than
                                // restored.
                                QuantityDisplayLabel.Text = QuantityEntry.Text = "";
                            }

                            if (TotalQuantityBefore != 0)
                            {
                                TotalQuantity = TotalQuantityBefore;
                                TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                            }
                            ArticleInputActivation();
                        }
                        break;
                    }
                case VCHelper.EL_REGISTER:
                    {
                        // Register on this step only returns to article input; the slip is not
                        // sent.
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
    /// Leaves Edit mode and forgets the last location and image, so the next location has to be
    /// read again.
    /// </summary>
    private void LocationInputActivation()
    {
        operatingMode = Mode.Input;
        LocationEntry.Text = "";
        locationCodeDefault = "";
        urlBefore = "";
        pageStatus = PageStatus.LocationInput;
        // The entry was just emptied, so the cursor goes to position 0.
        LocationEntry.CursorPosition = LocationEntry.Text.Length;
        EnableControls(pageStatus);
        // Focuses the entry with the soft keyboard hidden, through the platform service.
        ps.SetFocusAndHydeKeyboard(LocationEntry);
    }
    /// <summary>
    /// Leaves Edit mode and clears the article entry. Article name lines go back to two, and the
    /// input mode label is redrawn.
    /// </summary>
    private void ArticleInputActivation()
    {
        operatingMode = Mode.Input;
        ArticleEntry.Text = "";
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        ArticleNameLabel.MaxLines = 2;
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }
    /// <summary>
    /// The snapshots are taken before the quantity entry is cleared, so Back and Addition can
    /// restore the earlier values.
    /// </summary>
    private void TotalQuantityInputActivation(bool isWait = false)
    {
        InputQuantityBefore = InputQuantity;
        TotalQuantityBefore = TotalQuantity;
        QuantityEntry.Text = "";
        QuantityDisplayLabel.Text = "";
        pageStatus = PageStatus.TotalQuantityInput;
        EnableControls(pageStatus);
        TotalQuantityEntry.SelectionLength = 0;
        // After a 500 ms delay the whole total is selected and focused on the main thread, so
        // typing replaces the shown value.
        _ = Task.Run(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                TotalQuantityEntry.CursorPosition = 0;
                TotalQuantityEntry.SelectionLength = TotalQuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(TotalQuantityEntry);

            });
        });
    }
    /// <summary>
    /// Same flow as the total step, but the quantity entry is left empty and its input is added to
    /// the running total.
    /// </summary>
    private void QuantityInputActivation(bool isWait = false)
    {
        InputQuantityBefore = InputQuantity;
        TotalQuantityBefore = TotalQuantity;
        QuantityEntry.Text = "";
        QuantityDisplayLabel.Text = "";
        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);
        QuantityEntry.SelectionLength = 0;
        // Selection and focus are set after 500 ms on the main thread, as on the total step.
        _ = Task.Run(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
            });
        });
    }

    // 例外処理
    private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
    {
        // VCHelper.GetErrorMessage may set the title and message. If it does not, the inner
        // exception's message, or the exception's own message, is put in front of errMessage.
        string title = "エラー";
        string errMessage = "";
        if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
        {
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        // PCから返却されるQJnnnについてはErrInfoクラスを使わずにメッセージを返しているため
        // errMessageから判断する
        var err = new ErrInfo();
        // A message that ErrInfo.Code recognises as an error code, such as one thrown as
        // QUANTITY_MINUS.ToString(), is replaced by that code's message text.
        var code = ErrInfo.Code(errMessage);
        if (code != ErrInfo.ErrCode.OK)
        {
            errMessage = err.Message(code);
        }

        // After the dialog is closed: the two logout messages open the logout page, closePage
        // closes this page, and otherwise afterAction runs.
        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {
            // ログアウトされた場合
            if (errMessage.Contains("複数同時にログインすることはできません。") ||
                errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                // Logout takes precedence, so neither closePage nor afterAction runs in that case.
                await Navigation.PushAsync(new Login.LogoutPage(), false);
            }
            else if (closePage)
            {
                PopAsync();
            }
            else if (afterAction != null)
            {
                afterAction.Invoke();
            }
        });
    }
    /// <summary>
    /// Sends the whole slip. The screen and the shared "Q_ArrivalSlip" entries are cleared only
    /// when the call returns without an exception; a failure shows the error and keeps everything.
    /// </summary>
    private void RegistHT()
    {
        try
        {
            ZSAPIAccess.Arrival_ResultAdd(vmodel.LoginStatus, arrivalResultSlip);

            ArticleDispClear();
            QuantityClear();
            LocationDisplayLabel.Text = "";
            LocationEntry.Text = "";

            // Clearing the shared entries stops a later visit from loading the sent slip again.
            vmodel.SlipDict["Q_ArrivalSlip"] = null;
            vmodel.SlipDetailDict["Q_ArrivalSlip"] = null;
            vmodel.MessageList = null;
            vcHelper.IsEnabledNextEvent(true);
            vcHelper.IsEnabledNextEventForRegister(true);
            vmodel.BeepRegister();
            // In detail-only mode a new slip is started and input restarts at the first step;
            // otherwise the page closes.
            if (onlyDetailInput)
            {
                AllClear();
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    LocationInputActivation();
                }
                else
                {
                    ArticleInputActivation();
                }
            }
            else
            {
                PopAsync();
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }
    /// <summary>
    /// Sets fixed captions and label truncation, hides the location row when locations are not
    /// used, and colours footer positions 1 to 4.
    /// </summary>
    private void SetUIItems()
    {
        TitleLabel.Text = "入荷実績";
        ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;

        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        if (!vmodel.SystemSettings.DisplayArticleCode)
        {
            ArticleCodeLabel.IsVisible = false;
        }

        LocationEntry.Keyboard = Keyboard.Email;
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        // VCHelper.SetQuantityAndUnitColumn is applied to DetailGrid3, the grid shared by both
        // quantity rows.
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);
        ps.SetQuantityKeyboard(QuantityEntry);
        ps.SetQuantityKeyboard(TotalQuantityEntry);

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }
    /// <summary>
    /// Shows barcode, code and unit for resultDetail, with the labels swapped by
    /// ArticleCodeInputSearch as in AfterArticleInputProcess. Name, image and attention messages
    /// are set by the caller.
    /// </summary>
    private void DispArticle()
    {

        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            ArticleBarcodeLabel.Text = vcHelper.GetArticleCode();
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;

        }
        else
        {
            ArticleBarcodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode();
        }
        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

    }
    /// <summary>
    /// Besides the labels, it nulls resultDetail.Article and the ITF/JAN bowl data, so a following
    /// AddDetail falls back to articleBefore.
    /// </summary>
    private void ArticleDispClear()
    {
        urlBefore = "";
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        ArticleBarcodeLabel.Text = " ";
        ArticleCodeLabel.Text = " ";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.ArticleInputITFJANbowlData = "";
        isArticleInputWorking = false;
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageArrivalLabel.IsVisible = false;
    }
    /// <summary>
    /// Resets both quantities and their snapshots together, so no Back or Addition can restore old
    /// values afterwards.
    /// </summary>
    private void QuantityClear()
    {
        InputQuantity = 0;
        TotalQuantity = 0;
        InputQuantityBefore = 0;
        TotalQuantityBefore = 0;
        QuantityEntry.Text = "";
        QuantityDisplayLabel.Text = "";
        TotalQuantityEntry.Text = "";
        TotalQuantityDisplayLabel.Text = "";
    }
    /// <summary>
    /// Starts a new slip with the initial supplier, which calls the server and throws
    /// NO_MASTER_INITIAL_SUPPLIER when that supplier has no master record. It then resets the
    /// detail, the counters and the article display.
    /// </summary>
    private void AllClear()
    {
        if (onlyDetailInput)
        {
            // Only detail-only mode drops the shared slip; otherwise the view model's entry is
            // left as it is.
            vmodel.SlipDict["Q_ArrivalSlip"] = null;
        }
        Supplier sup = new Supplier();
        if (!string.IsNullOrEmpty(initialSupplierCode))
        {
            sup = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus, new SupplierCode(initialSupplierCode));
            if (sup == null)
            {
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_SUPPLIER.ToString());
            }
        }
        arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
        arrivalResultSlip.SlipType = ArrivalResultSlipType.Result;
        arrivalResultSlip.Supplier = sup;
        vcHelper.resultDetail = new ResultSlipDetail();
        locationCodeDefault = "";
        count = 0;
        CounterLabel.Text = "";
        LocationEntry.Text = "";
        QuantityEntry.Text = "";
        ArticleDispClear();
        vcHelper.articleInputMode = (vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.KeyCode : InputMode.KeyCode);
    }
    /// <summary>
    /// Redraws the page for a step: entry or label per row, scan buttons, captions, colours and
    /// footer buttons. The footer types chosen on the way are sent to SetFooterManu at the end.
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        FooterMenuType befType  = FooterMenuType.Space;
        FooterMenuType swiType  = FooterMenuType.Space;
        FooterMenuType stdType  = FooterMenuType.Space;
        FooterMenuType skipType = FooterMenuType.Space;

        // The display labels copy the entries so the rows that are not current show the latest
        // values.
        ArticleDisplayLabel.Text = ArticleEntry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;

        // Quantity text is parsed and reformatted through Quantity; text that does not parse shows
        // as 0.
        if (!string.IsNullOrEmpty(TotalQuantityEntry.Text))
        {
            decimal decimalValue = 0;
            decimal.TryParse(TotalQuantityEntry.Text, out decimalValue);
            Quantity quantity = decimalValue;
            TotalQuantityDisplayLabel.Text = quantity.ToString();
        }
        else
            TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text;

        if (!string.IsNullOrEmpty(QuantityEntry.Text))
        {
            decimal decimalValue = 0;
            decimal.TryParse(QuantityEntry.Text, out decimalValue);
            Quantity quantity = decimalValue;
            QuantityDisplayLabel.Text = quantity.ToString();
        }
        else
            QuantityDisplayLabel.Text = QuantityEntry.Text;

        // Scan buttons show only for the current step, unless they are turned off in the view
        // model.
        ArticleScanButton.IsVisible = vmodel.ScanButtonOff ? false : status == PageStatus.ArticleInput;
        LocationScanButton.IsVisible = vmodel.ScanButtonOff ? false : status == PageStatus.LocationInput;
        if (vmodel.ScanButtonOffQuantity)
        {
            TotalQuantityScanButton.IsVisible = QuantityScanButton.IsVisible = false;
        }
        else
        {
            TotalQuantityScanButton.IsVisible = status == PageStatus.TotalQuantityInput;
            QuantityScanButton.IsVisible = status == PageStatus.QuantityInput;
        }

        // The article code label shows when the setting is on. Otherwise, with ITF/JAN bowl data
        // present, it shows outside the article step or once an article is shown.
        if (
            vmodel.SystemSettings.DisplayArticleCode)
        {
            ArticleCodeLabel.IsVisible = true;
        }
        else if (vcHelper.ArticleInputITFJANbowlData != "")
        {
            ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput || isArticleInputWorking;
        }
        else
        {
            ArticleCodeLabel.IsVisible = false;
        }

        // On the location step the real mode label is hidden and the dummy label takes its place.
        if (
            status == PageStatus.LocationInput)
        {
            ArticleInputModeLabel.IsVisible = false;
            ArticleInputModeDammyLabel.IsVisible = true;
        }
        else
        {
            ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;
            ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput;
        }

        TitleLabel.Text = operatingMode == Mode.Input ? "入荷実績" : "入荷実績 - 修正中";
        // In detail-only mode the first step, location or article depending on the warehouse,
        // offers Menu instead of Back.
        if (onlyDetailInput)
        {
            if ((CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && status == PageStatus.LocationInput) ||
                (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && status == PageStatus.ArticleInput))
            {
                BackLabel.Text = "メニュー";
                befType = FooterMenuType.Menu;
            }
            else
            {
                BackLabel.Text = "戻る";
                befType = FooterMenuType.Back;
            }
        }
        else
        {
            BackLabel.Text = "戻る";
            befType = FooterMenuType.Back;
        }
        // The same footer slot is Register on the article step and SKIP on every other step.
        if (status == PageStatus.ArticleInput)
        {
            SkipLabel.Text = "登録";
            skipType = FooterMenuType.Register;
        }
        else
        {
            SkipLabel.Text = "SKIP";
            skipType = FooterMenuType.Skip;
        }
        var rtn2 = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
        if (status == PageStatus.ArticleInput)
        {
            rtn2 = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);

        }
        SkipButton.Source = ImageSource.FromFile(rtn2.ImageName);
        InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
        swiType = FooterMenuType.InputChange;
        var rtn = CommonFunc.GetFotterImageAndTitle(swiType);
        // On the quantity steps the switch button becomes Assist, and the rows above get the item
        // info background with a darker frame.
        if (status == PageStatus.TotalQuantityInput || status == PageStatus.QuantityInput)
        {

            swiType = FooterMenuType.InputAssist;
            rtn = CommonFunc.GetFotterImageAndTitle(swiType);
            SwitchLabel.Text = rtn.title;
            SwitchButton.Source = ImageSource.FromFile(rtn.ImageName);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
            ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid1.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);

        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
            ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("Transparent");
            ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid1.Background = vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("Transparent");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
        }


        // The third footer button shows only while TotalQuantity is above zero; its caption and
        // image depend on the step.
        if (TotalQuantity > 0)
        {
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
            if (status == PageStatus.ArticleInput) // 品目入力
            {
                stdType = FooterMenuType.QuantityInput;
                var res = CommonFunc.GetFotterImageAndTitle(stdType);
                StdLocationLabel.Text = res.title;
                StdLocationButton.Source = ImageSource.FromFile(res.ImageName);
            }
            else if (status == PageStatus.TotalQuantityInput) // 合計数量入力
            {
                stdType = FooterMenuType.Addition;
                var res = CommonFunc.GetFotterImageAndTitle(stdType);
                StdLocationLabel.Text = res.title;
                StdLocationButton.Source = ImageSource.FromFile(res.ImageName);
            }
            else if (status == PageStatus.QuantityInput) // 数量上書き
            {
                stdType = FooterMenuType.Overwrite;
                var res = CommonFunc.GetFotterImageAndTitle(stdType);
                StdLocationLabel.Text = res.title;
                StdLocationButton.Source = ImageSource.FromFile(res.ImageName);
            }
        }
        else
        {
            StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
        }

        // Skip or Register shows on the location step, and on the article step only once the slip
        // has details; it is hidden on both quantity steps.
        SkipButton.IsVisible =
        SkipLabel.IsVisible =
            status == PageStatus.ArticleInput && count > 0 || status == PageStatus.LocationInput;

        // Without locations the location row stays as SetUIItems left it.
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = status == PageStatus.LocationInput;
            LocationDisplayLabel.IsVisible = status != PageStatus.LocationInput;
        }
        ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
        ArticleDisplayLabel.IsVisible = status != PageStatus.ArticleInput;

        TotalQuantityEntry.IsVisible = status == PageStatus.TotalQuantityInput;
        TotalQuantityDisplayLabel.IsVisible = status != PageStatus.TotalQuantityInput;
        QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
        QuantityDisplayLabel.IsVisible = status != PageStatus.QuantityInput;
        // The info label shows only on the quantity step.
        InfoLabel.IsVisible = status == PageStatus.QuantityInput;

        // Footer slots whose button is hidden are sent as Space.
        var currentEntry = GetCurrentEntry();
        if (currentEntry != null)
        {
            // リソース内容が変更になるたびにOnPropertyChangingとOnPropertyChangedが呼ばれるため再設定を実行し続けているため、該当プロパティ以外は再設定しないようにした
            ps.SetFooterManu(currentEntry,
                BackButton.IsVisible ? befType : FooterMenuType.Space,
                SwitchButton.IsVisible ? swiType : FooterMenuType.Space,
                StdLocationButton.IsVisible ? stdType : FooterMenuType.Space,
                SkipButton.IsVisible ? skipType : FooterMenuType.Space);
        }
    }
    /// <summary>
    /// カーソルのある項目を返す
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
    {
        // Returns the entry for the current step. Only a pageStatus outside the four values leaves
        // it null.
        InputView entry = null;
        switch (pageStatus)
        {
            case PageStatus.LocationInput:
                entry = LocationEntry;
                break;
            case PageStatus.ArticleInput:
                entry = ArticleEntry;
                break;
            case PageStatus.TotalQuantityInput:
                entry = TotalQuantityEntry;
                break;
            case PageStatus.QuantityInput:
                entry = QuantityEntry;
                break;
            default:
                break;
        }
        return entry;
    }

    // 画面モード
    private enum PageStatus
    {
        /// <summary>
        /// The declaration order matters: LocationInput is first and is the default value of
        /// pageStatus.
        /// </summary>
        LocationInput, ArticleInput, TotalQuantityInput, QuantityInput
    }
    //登録モード
    /// <summary>
    /// Input enters a new arrival; Edit changes an existing one.
    /// </summary>
    public enum Mode
    {
        Input, Edit
    }

    /// <summary>
    /// 現在の入力対象（ヘルプアクセス対象）の項目
    /// </summary>
    /// <returns>ScannerTargetItem列挙子</returns>
    public ScannerTargetItem GetScannerTargetItem()
    {
        // The total quantity step has no case here, so it reports Default.
        var target = ScannerTargetItem.Default;

        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == InputMode.ArticleName) target = ScannerTargetItem.ArticleName;
                else if (vcHelper.articleInputMode == InputMode.ArticleCode) target = ScannerTargetItem.ArticleCode;
                else target = ScannerTargetItem.Keycode;
                break;
            case PageStatus.LocationInput:
                target = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                target = ScannerTargetItem.Quantity;
                break;
        }

        return target;
    }

    /// <summary>
    /// ヘッダ情報を入力しているか
    /// </summary>
    /// <param name="slip">伝票情報</param>
    /// <returns>入力しているかどうか</returns>
    private bool IsInputHeader(ArrivalResultSlip slip)
    {
        //仕入先コードが設定されている場合は設定値と比較して変更が無ければ前回入力扱いにしない
        if (!string.IsNullOrEmpty(initialSupplierCode))
        {
            // True when the slip's supplier differs from the initial supplier, or, with no initial
            // supplier, when any supplier code or name is set; also when work number, original
            // number or outline is filled. For example, an initial "A01" with the slip on "A01"
            // and nothing else filled gives false.
            var initialCode = new SupplierCode(initialSupplierCode);
            if (slip.Supplier.Code.CodeValue != initialCode.CodeValue)
            {
                return true;
            }
        }
        else if(slip.Supplier.Code.CodeValue != "" || slip.Supplier.ShortNameOrCombinedName != "")
        {
            return true;
        }
        if (slip.WorkNo != "")           return true;
        if (slip.OriginalNo != "")       return true;
        if (slip.Outline != "")          return true;

        return false;
    }

    /// <summary>
    /// 入庫入力一覧に遷移する
    /// </summary>
    /// <param name="isDataSet">データ設定後遷移かどうか</param>
    private async void InputSlipListTransition(bool isDataSet = false)
    {
        try
        {
            // Buttons stay disabled until the one-second callback below.
            TransitionButtonEnabled(false);

            //アクティブなEntryのフォーカス外しを実行
            await GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);

            if (isDataSet)
            {
                // With isDataSet the slip and its details are published for the list page to read
                // and change.
                vmodel.SlipDict["Q_ArrivalSlip"] = arrivalResultSlip;
                vmodel.SlipDetailListOfDict["Q_ArrivalSlip"] = arrivalResultSlip.Details;
            }

            // 入庫入力一覧 に遷移
            InputSlipListPage inputSlipListPage = new(InputSlipListPage.Mode.ArrivalResult, true);
            // InputSlipListResult runs when the list page disappears and reads the slip back.
            inputSlipListPage.AfterDisappearing = InputSlipListResult;
            await Navigation.PushAsync(inputSlipListPage, false);

            #region 修正の場合にフォーカスが数量から移動しない場合があるので修正
            // In Edit mode, 500 ms after pushing the list page, the screen is reset to the first
            // step so focus does not stay on a quantity entry.
            if (operatingMode == Mode.Edit)
            {
                await Task.Run(async () =>
                {
                    // UIスレッドの更新処理が完了するのを待つ
                    await Task.Delay(500);

                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        //値をクリアしてタブ順番に従ってフォーカスを移動させる
                        ArticleDispClear();
                        QuantityClear();
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else
                        {
                            ArticleInputActivation();
                        }
                    });
                });
            }
            #endregion
            #region ボタンの再有効化
            // Buttons are enabled again one second after navigation, on the main thread, to block
            // double taps.
            await Task.Delay(1000).ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() =>
            {
                //ボタンを連続して押あせない様に念の為1秒後にボタンを押せるように設定する
                TransitionButtonEnabled(true);
            }));
            #endregion
        }
        catch (Exception)
        {
            // Buttons are re-enabled before the exception is rethrown from this async void method.
            TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// 入庫入力一覧戻り時処理
    /// </summary>
    private void InputSlipListResult()
    {
        //データ設定(戻り時)
        if (vmodel.SlipDict["Q_ArrivalSlip"] != null)
        {
            // The list page may replace the slip; the as cast gives null when the stored value is
            // not an ArrivalResultSlip.
            arrivalResultSlip = vmodel.SlipDict["Q_ArrivalSlip"] as ArrivalResultSlip;
        }
        if (vmodel.SlipDetailListOfDict["Q_ArrivalSlip"] != null)
        {
            // The details edited or deleted in the list replace the slip's own details.
            arrivalResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ArrivalSlip"];
        }
        // The counter is recomputed from the returned details, with the same int.MaxValue limit as
        // in AddDetail.
        count = arrivalResultSlip.Details.Count;
        var sumOfQuantity = arrivalResultSlip.Details.Sum(x => (decimal)x.Quantity);

        var MaxValue = int.MaxValue;
        if (count > 0 && MaxValue >= sumOfQuantity)
        {
            this.CounterLabel.Text = "合計　" + sumOfQuantity.ToString(Quantity.DEFAULT_FORMAT) + "点";
        }
        else
        {
            this.CounterLabel.Text = "";
        }

        //データ設定 (編集でも戻った場合)
        if (vmodel.SlipDetailDict.TryGetValue("Q_ArrivalSlip", out var slipDetail) && slipDetail != null && slipDetail.Article.Barcode.CodeValue != "")
        {
            // When a detail was picked in the list, a clone of it becomes resultDetail and the
            // page enters Edit mode on the quantity step.
            vmodel.DetailNo = slipDetail.DetailNo;
            vcHelper.resultDetail = slipDetail.Clone() as SlipDetail;

            //棚を使用していたら棚を設定
            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                // With locations, the location entry shows the picked detail's location.
                LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
            }

            // The location is kept so AddDetail can match the picked detail by barcode and
            // location.
            locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;

            #region 入庫入力と同じ処理
            // ITF/JAN bowl data is cleared so the picked detail is not read as a label quantity.
            vcHelper.ArticleInputITFJANbowlData = "";
            DispArticle();
            
            #region HT注意メッセージ対応
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            else
            {
                AttentionMessageCommonLabel.Text = "";
                AttentionMessageCommonLabel.IsVisible = false;
            }

            if (vmodel.SystemSettings.HT_AttentionMessageArrivalEnabled && vcHelper.resultDetail.Article.AttentionMessageArrival != "")
            {
                AttentionMessageArrivalLabel.Text = vcHelper.resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageArrivalLabel.IsVisible = true;
            }
            else
            {
                AttentionMessageArrivalLabel.Text = "";
                AttentionMessageArrivalLabel.IsVisible = false;
            }
            #endregion

            #region 画像
            // The image URL comes from Article.GetArticleImageURL here, not from CommonFunc as in
            // AfterArticleInputProcess.
            var url = vcHelper.resultDetail.Article.GetArticleImageURL();

            if (vmodel.SystemSettings.SearchConditionShowPicture == true && url != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;

                ArticleImage.Source = url;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            #endregion

            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            InputQuantity = 0;

            QuantityDisplayLabel.Text = QuantityEntry.Text = "";

            // The total starts at the picked detail's quantity with input 0. For example, a detail
            // of 10 plus an entry of 3 gives 13, which AddDetail stores over the 10.
            TotalQuantity = slipDetail.Quantity;

            TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
            #endregion

            // The picked detail is cleared so the next return from the list does not enter Edit
            // mode again.
            vmodel.SlipDetailDict["Q_ArrivalSlip"] = null;//クリア
            urlBefore = url;
            articleBefore = vcHelper.resultDetail.Article;

            // Edit mode makes AddDetail and Back return to the list page.
            operatingMode = Mode.Edit;// 修正モード
            QuantityInputActivation(false);
        }
        else if (!arrivalResultSlip.Details.Any()
            || (articleBefore is not null
            && !arrivalResultSlip.Details.Any(x => String.Compare(x.Article.Barcode.CodeValue, articleBefore.Barcode.CodeValue,true) == 0 && x.Location.Code.CodeValue == locationCodeDefault)))
        {
            //クリア
            ArticleDispClear();
            //数量入力をクリア
            QuantityClear();
            //ロケーションを使用する時
            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                //次の入力の為、ロケーション入力を開始
                LocationInputActivation();
            }
            else
            {
                //次の入力の為、商品入力を開始
                ArticleInputActivation();
            }
        }
    }

    /// <summary>
    /// 画面を閉じて呼び出し元に戻る
    /// </summary>
    private void PopAsync()
    {
        // AllClear runs first, so a new slip is requested from the server even while the page is
        // closing.
        AllClear();

        // Unsubscribes from the shared view model so the closed page no longer handles its events.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();

        // The pop is not awaited, so OnPageResult runs while the navigation is still in progress.
        _ = Navigation.PopAsync(false); // アニメーションなし
        OnPageResult?.Invoke();
    }

    // 既定値の読み込み
    private void loadDefaultValues()
    {
        // An empty string means no initial supplier, and new slips then get an empty Supplier.
        initialSupplierCode = Preferences.Get("InitialSupplierCode", "");
    }
}


// 入庫入力ページ

