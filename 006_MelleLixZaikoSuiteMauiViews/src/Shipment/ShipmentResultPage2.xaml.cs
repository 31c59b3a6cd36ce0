using System.ComponentModel;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Framework.Definition;
using static MelleLix.ZaikoSuite.Maui.Common.CommonInfo;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using System;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.LifecycleEvents;
using System.Threading;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.Framework;
using System.ComponentModel.Design;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Storage;
using CommunityToolkit.Maui.Behaviors;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.DataModel;
using Microsoft.Extensions.DependencyInjection;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ShipmentResultPage2 : ContentPage, IBasePage
{
    /// <summary>
    /// Helper created over this page in the constructor; it holds the detail currently being built
    /// (resultDetail), the last scan data and barcode type, the article input mode and the
    /// isPageStatusUpdate flag that the TextChanged handlers read.
    /// </summary>
    VCHelper vcHelper;
    /// <summary>
    /// Platform service taken from vcHelper; used here for entry frame drawables, completion
    /// actions, focus and keyboard handling, quantity keyboards and the footer menu attached to the
    /// active entry.
    /// </summary>
    PlatformService ps;
    /// <summary>
    /// Shared singleton view model, also the BindingContext; its PropertyChanged is subscribed in
    /// the constructor and removed only in PopAsync, so leaving by any other path would keep this
    /// page receiving events.
    /// </summary>
    CommonViewModel vmodel;
    /// <summary>
    /// Callback raised by PopAsync after the page has been popped, so an opener can react when this
    /// page closes.
    /// </summary>
    public Action OnPageResult { get; set; }

    /// <summary>
    /// Holds the edited line's quantity as text when a detail comes back from the input list;
    /// ArticleDispClear resets it to empty.
    /// </summary>
    private string stockQuantityString = "";
    /// <summary>
    /// Location code of the most recently registered detail; AddDetail puts it into a detail whose
    /// location is empty, and the location Skip action reuses it under the ContinuedEntry setting.
    /// LocationInputActivation and AllClear reset it to empty.
    /// </summary>
    private string locationCodeDefault = "";
    /// <summary>
    /// Image URL of the last registered or edited article; emptied whenever the article display or
    /// the location step is reset.
    /// </summary>
    private string urlBefore = "";
    /// <summary>
    /// Customer code read from Preferences by loadDefaultValues; when it is not empty the customer
    /// is looked up and a missing master record raises NO_MASTER_INITIAL_CUSTOMER, and
    /// IsInputHeader compares the slip customer against it.
    /// </summary>
    private string initialCustomerCode = "";

    /// <summary>
    /// Set at the end of the first successful Loaded pass; it keeps one-time setup from running
    /// again and blocks view model key events until the page is ready.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// Current input step; until an activation method runs it holds LocationInput, the first enum
    /// member and so the default value.
    /// </summary>
    private PageStatus pageStatus;
    /// <summary>
    /// Input while entering new lines, Edit while changing a line chosen from the input list;
    /// AddDetail uses it to decide between staying on this page and returning to the list.
    /// </summary>
    private Mode operatingMode;
    /// <summary>
    /// Snapshot of InputQuantity taken when a quantity step opens, restored by Back from that step
    /// when non-zero.
    /// </summary>
    private Quantity InputQuantityBefore = 0;
    /// <summary>
    /// Snapshot of TotalQuantity taken when a quantity step opens; restored by Back and by the add
    /// action of the total step when non-zero.
    /// </summary>
    private Quantity TotalQuantityBefore = 0;
    /// <summary>
    /// Amount entered in the most recent step; a scan of an article starts it at 1 or at the
    /// quantity read from the barcode.
    /// </summary>
    private Quantity InputQuantity = 0;
    /// <summary>
    /// Running total for the current article and location; it is the value AddDetail writes into
    /// the detail, so it already includes any quantity the matching slip line held.
    /// </summary>
    private Quantity TotalQuantity = 0;
    /// <summary>
    /// Article of the last registered or edited detail; AddDetail reuses it when the current detail
    /// has no barcode, and InputSlipListResult uses it to see whether the in-progress line still
    /// exists in the list.
    /// </summary>
    private Article articleBefore;
    /// <summary>
    /// True when the page starts without a header; it decides how the slip is created on load,
    /// whether Back shows the header discard warning, and whether registering restarts input or
    /// closes the page.
    /// </summary>
    private bool onlyDetailInput;
    /// <summary>
    /// Slip being built; replaced on first load, by AllClear and by InputSlipListResult, and read
    /// by AddDetail, RegistValidate and RegistHT.
    /// </summary>
    private ShipmentResultSlip shipmentResultSlip = new ShipmentResultSlip();
    /// <summary>
    /// Number of detail lines in the slip; it shows the Register button in the article step and
    /// decides whether Back warns before discarding.
    /// </summary>
    int count;
    /// <summary>
    /// Set once an article has been accepted and shown, cleared by ArticleDispClear; EnableControls
    /// reads it to show the article code label during article input when ITF/JAN data is present.
    /// </summary>
    private bool isArticleInputWorking;
    /// <summary>
    /// Only wires the view model, helper and platform service; control styling, event hookup and
    /// slip loading wait for the Loaded event because the handler needs the page's controls ready
    /// to use.
    /// </summary>
    public ShipmentResultPage2(bool onlyDetail = false)
    {
        InitializeComponent();
        // Subscribing here means every property change of the shared view model reaches this page;
        // Vmodel_PropertyChanged filters them by checking that this page is the shell's current
        // page.
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        this.BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;
        vcHelper.isQuantityCountUpPage = true;
        onlyDetailInput = onlyDetail;

        // Loaded can fire each time the page is shown again, so the styling below runs on every
        // load while the isLoaded branch separates one-time setup from simply redrawing the
        // current step.
        this.Loaded += (_, _) =>
        {
            // エントリーのイベントハンドラ
            var entrys = new List<Entry> { ArticleEntry, LocationEntry, TotalQuantityEntry, QuantityEntry};
            foreach (Entry entry in entrys)
            {
                // Pressing done on any of the four entries raises "EL_InputCompleted", which
                // PageStatusUpdate routes to the handler of whatever step is active, not
                // necessarily the entry's own step.
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            // Readonly Entryのイベントハンドラ
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(TotalQuantityDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(QuantityDisplayLabel, DrawbleType.GrayFrameStyle);
            // The read-only display labels are made unfocusable so focus can land only on the
            // entry of the active step.
            ps.SetUnfocusableEntry(ArticleDisplayLabel);
            ps.SetUnfocusableEntry(LocationDisplayLabel);
            ps.SetUnfocusableEntry(TotalQuantityDisplayLabel);
            ps.SetUnfocusableEntry(QuantityDisplayLabel);
            

            if (!isLoaded)
            {
                // SetUIItems must run before SetEventHandler and before the activation below,
                // because it hides the location controls when locations are not used and sets the
                // quantity keyboards.
                SetUIItems();
                SetEventHandler();

                vcHelper.ViewLoaded();

                // Must run before the background task below, which reads initialCustomerCode to
                // choose the slip's customer.
                loadDefaultValues();
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;

                try
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.KeyCode : InputMode.KeyCode;
                    // With locations in use the flow starts at the location step, otherwise
                    // directly at article input; the same choice recurs after register, clear and
                    // list return.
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
                            // A header-less start with no stored slip gets a fresh initial slip
                            // from the server, typed as Pick, with the default customer when one
                            // is configured; otherwise a slip stored by the list or header page is
                            // reused, or an empty one is created with a blank customer.
                            if (onlyDetailInput && !vmodel.SlipDict.ContainsKey("Q_ShipmentSlip"))
                            {
                                Customer customer = new();
                                if (!string.IsNullOrEmpty(initialCustomerCode))
                                {
                                    // A configured default customer that is not found in the
                                    // master stops loading with the NO_MASTER_INITIAL_CUSTOMER
                                    // code, which ExceptionHandling turns into its message.
                                    customer = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(initialCustomerCode));
                                    if (customer == null)
                                    {
                                        throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_CUSTOMER.ToString());
                                    }
                                }

                                shipmentResultSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
                                shipmentResultSlip.SlipType = ShipmentResultSlipType.Pick;
                                shipmentResultSlip.Customer = customer;
                            }
                            else
                            {
                                // TryGetValue covers both a missing key and a null value, which
                                // RegistHT, AllClear and PopAsync leave behind after a slip is
                                // finished.
                                if (vmodel.SlipDict.TryGetValue("Q_ShipmentSlip", out Slip slip) && slip != null)
                                {
                                    this.shipmentResultSlip = slip as ShipmentResultSlip;
                                }
                                else
                                {
                                    shipmentResultSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
                                    shipmentResultSlip.SlipType = ShipmentResultSlipType.Pick;
                                    shipmentResultSlip.Customer = new Customer();
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            // The error dialog touches UI, so an exception on the background task
                            // is marshalled back to the main thread before ExceptionHandling runs.
                            MainThread.BeginInvokeOnMainThread(() => ExceptionHandling(exception));
                        }
                    });

                    // Starts an empty detail that the location, article and quantity steps fill
                    // before AddDetail stores it.
                    vcHelper.resultDetail = new ResultSlipDetail();

                    // Only reached when setup did not throw, so a failed first load runs the full
                    // setup again on the next Loaded.
                    isLoaded = true;
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex);
                }
            }
            else
            {
                // On re-appearance the controls are redrawn for the step that was active, and in
                // the article step the input mode label is refreshed since the mode may have
                // changed while away.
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
        // The view model is a singleton shared with other pages, so events are handled only when
        // this page is the shell's current page.
        var shell = Microsoft.Maui.Controls.Application.Current.MainPage as AppShell;
        if (shell != null && shell.CurrentPage == this)
        {
            // ナビゲーションバーで押下
            if (isLoaded)
            {
                switch (e.PropertyName)
                {
                    // F1 to F4 act as the four footer buttons (back, switch, the third footer
                    // action, skip/register) and only while that button is visible, so a key
                    // cannot trigger an action the current step hides; the soft keyboard is hidden
                    // afterwards.
                    case nameof(vmodel.FunctionKey):
                        switch (vmodel.FunctionKey)
                        {
                            // [b][r][←]F1キー (Different from tablet)
                            case "F1":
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
                        // Raw key data goes to the helper, while completed key data behaves like
                        // pressing done in the active entry.
                        vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                        break;
                    case nameof(vmodel.CompletedKeyData):
                        PageStatusUpdate("EL_InputCompleted");
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Must run only once, on the first load, because each += here would add a second handler and
    /// fire every action twice.
    /// </summary>
    private void SetEventHandler()
    {
        ps.SetEventHandler(this, HeaderScrollView);

        var sourceControls = new List<Entry> { ArticleEntry, LocationEntry, TotalQuantityEntry, QuantityEntry };
        foreach (var s in sourceControls)
        {
            s.TextChanged += (sender, e) =>
            {
                // Handlers inside PageStatusUpdate clear entry text, and without this flag that
                // change would re-enter PageStatusUpdate with "EL_TextChange" in the middle of an
                // operation.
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
        // Tapping the input list icon opens the input list page; the input switch button and
        // tapping the mode label both cycle the article input mode.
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
        // One recognizer is shared by the header and detail stacks so a tap anywhere on the
        // background hides the keyboard and may act as a scan button press.
        backGroundTapGestrue.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(backGroundTapGestrue);
        DetailStack.GestureRecognizers.Add(backGroundTapGestrue);
    }

    /// <summary>
    /// Hides the keyboard, then checks whether the tap landed on the current step's scan button
    /// enlarged by a margin on each side. With a margin of 10 and a button at (100, 20) sized 40 by
    /// 40, the hit area is 90 to 150 horizontally and 10 to 70 vertically, so a tap at (95, 15)
    /// still opens the scanner.
    /// </summary>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);

        Grid? ScanButtonGrid = null;
        Border? ScanButtonBorder = null;

        // キーボードの外の座標の場合キーボードを閉じる
        switch (pageStatus)
        {
            // Each step maps to the grid that holds its scan button; both quantity steps share
            // DetailGrid3, so the position is measured in that grid for either button.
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
            // An invisible button yields a null rectangle, so no scan is started for a step whose
            // scan button is hidden.
            var rect = ScanButtonBorder.IsVisible == false ? new Rect? () : new Rect(ScanButtonBorder.Bounds.X - size, ScanButtonBorder.Bounds.Y - size, ScanButtonBorder.Width + (size * 2), ScanButtonBorder.Height + (size * 2));
            if (null != point && null != rect && rect.Value.Contains(point.Value.X, point.Value.Y))
            {
                ScanButton_Clicked(sender, e);
            }
        }
    }

    /// <summary>
    /// Turns every footer control and the list icon on or off together; callers disable them while
    /// a transition or quantity assist runs and must enable them again afterwards, also on the
    /// error path.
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

    /// <summary>
    /// Empty input throws locally, which clears the article display, returns focus to article input
    /// and shows the error without leaving the page. The confirmation beep sounds only for keyed
    /// input, when the helper's scanned flag is false.
    /// </summary>
    private void ArticleInputProcess(string inputData, string bartype = "")
    {
        try
        {
            if (string.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            if (!vcHelper.scanned)
            {
                vmodel.BeepOK();
            }
            // The lookup answers through a callback: false clears article and quantities and
            // restarts article input; true continues into AfterArticleInputProcess unless the
            // helper's TransitionKeyCodeInput returns true, and either way the helper's
            // IsEnabledNextEvent() is called afterwards.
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
            ArticleDispClear();
            ArticleInputActivation(); // 入力欄フォーカス
            ExceptionHandling(ex, false, null);
        }
    }

	/// <summary>
	/// Runs only when the looked-up detail has an article with a non-empty barcode. It shows the
	/// article, sets the quantities and registers the line at once through AddDetail, so each
	/// accepted article scan records its quantity without a separate confirmation.
	/// </summary>
	private void AfterArticleInputProcess()
	{
		// 出荷商品の場合、スキャンで商品への遷移はなくなったはずだが、とりあえずフローは残しておく。
		if(vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "") {

			// Looks for a slip line with the same barcode, compared case-insensitively, and the
			// location shown on screen; a match means this scan adds to that line instead of
			// creating a new one.
			var detail = shipmentResultSlip.Details.Where(x => string.Compare(x.Article.Barcode.CodeValue, vcHelper.resultDetail.Article.Barcode.CodeValue, true) == 0 && x.Location.Code.CodeValue == LocationDisplayLabel.Text).FirstOrDefault();
			// The 300-line limit applies only to new lines, so further scans of an article and
			// location already in the slip are still accepted when the slip is full.
			if(detail == null && shipmentResultSlip.Details.Count >= 300) {
				var message = $"{300}行超えました。\nこれ以上登録できません。";
				vcHelper.ShowErrorMessage("エラー", message, () => ArticleInputActivation());
				return;
			}


			// The image is shown only when the setting allows pictures and the article has a URL;
			// the name then gets four lines beside it, and ArticleInputActivation sets it back to
			// two.
			var url = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
			if(vmodel.SystemSettings.SearchConditionShowPicture && url != "") {
				ArticleNameLabel.MaxLines = 4;
				ArticleBorder.IsVisible = true;
				ArticleImage.IsVisible = true;
				ArticleImage.Source = url;
			} else {
				ArticleBorder.IsVisible = false;
				ArticleImage.IsVisible = false;
				ArticleImage.Source = null;
			}

			ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

			// The article code search setting swaps which label shows the barcode and which shows
			// the helper's article code; DispArticle applies the same rule.
			if(vmodel.SystemSettings.ArticleCodeInputSearch) {
				ArticleBarcodeLabel.Text = vcHelper.GetArticleCode();
				ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
			} else {
				ArticleBarcodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
				ArticleCodeLabel.Text = vcHelper.GetArticleCode();
			}

			if(vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "") {
				// The "[CRLF]" marker in master text becomes a real line break for the platform.
				AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
				AttentionMessageCommonLabel.IsVisible = true;
			} else {
				AttentionMessageCommonLabel.Text = "";
				AttentionMessageCommonLabel.IsVisible = false;
			}
			if(vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "") {
				AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
				AttentionMessageShipmentLabel.IsVisible = true;
			} else {
				AttentionMessageShipmentLabel.Text = "";
				AttentionMessageShipmentLabel.IsVisible = false;
			}

			ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

			// For QR or GS1 input, lot data the warehouse settings do not use is cleared from the
			// detail.
			if(CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType)) {
				CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
			}

			// A label-quantity barcode or ITF/JAN data can carry a quantity: if the detail
			// received a non-zero one it becomes InputQuantity and the detail's own quantity is
			// reset to 0, otherwise 1 is used; AddDetail later overwrites the detail quantity from
			// TotalQuantity anyway.
			if(CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) || vcHelper.ArticleInputITFJANbowlData != "") {
				if(vcHelper.resultDetail.Quantity != 0) {
					InputQuantity = vcHelper.resultDetail.Quantity;
					vcHelper.resultDetail.Quantity = 0;
				} else {
					InputQuantity = 1;
				}
			} else {
				InputQuantity = 1;
			}

			// 明細の置き場がなかったので追加。
			TotalQuantity = detail != null ? detail.Quantity : 0;

			// The total starts from the matching line's quantity, or 0 for a new line, plus this
			// input; for example a line holding 5 and a plain scan gives InputQuantity 1 and
			// TotalQuantity 6.
			TotalQuantity += InputQuantity;
			QuantityDisplayLabel.Text = QuantityEntry.Text = InputQuantity.ToString();
			TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();

			isArticleInputWorking = true;

			// A search by article name is a one-time choice: once an article has been picked the
			// mode falls back to article code or key code according to the setting.
			if(vcHelper.articleInputMode == InputMode.ArticleName) {
				vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
			}

			AddDetail();
		}
	}

	/// <summary>
	/// ロケーション入力処理
	/// </summary>
	/// <param name="inputData"></param>
	/// <param name="bartype"></param>
	private void LocationInputProcess(string inputData, string bartype = "")
	{
		try {
			// The helper validates the location and calls back with the record, whose code is
			// written into the entry, the current detail and the display label.
			vcHelper.LocationInput(inputData, bartype, location => {
				if(!vcHelper.scanned) {
					vmodel.BeepOK();
				}
				LocationEntry.Text = location.LocationCode.CodeValue;
				vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
				LocationDisplayLabel.Text = LocationEntry.Text;
			});
		} catch(Exception) {
			// On failure the entry is emptied and the location step reopened, then the exception
			// is rethrown so the calling operation's catch shows it and skips its following
			// ArticleInputActivation.
			LocationEntry.Text = "";
			LocationInputActivation();
			throw;
		}
	}

	/// <summary>
	/// 合計数量キーパンチ入力
	/// </summary>
	/// <param name="inputData"></param>
	/// <param name="bartype"></param>
	private void TotalQuantityInputProcess(string inputData, string bartype = "")
	{
		// Validation runs in a fixed order: empty input only sounds an error beep, text that does
		// not parse as a decimal (such as a lone decimal point) fails before the helper's decimal
		// check, then zero and negative values are rejected.
		bool focusArticle = false;
		try {

			if(string.IsNullOrEmpty(inputData)) {
				vmodel.BeepNG();
				return;
			}

			// 小数点のみの入力であるなど不正データの場合はキーパンチ数量確認エラーのためパース処理前で数量チェック処理
			if(!decimal.TryParse(inputData, out decimal intputResult)) {
				throw new Exception("数量を入力してください。");
			}

			vcHelper.DecimalCheck(intputResult);

			if(intputResult == decimal.Zero) {
				throw new Exception("数量に0は指定できません。有効な値を入力してください。");
			}
			if(intputResult < decimal.Zero) {
				// The error code name is used as the message; ExceptionHandling recognises it
				// through ErrInfo.Code and shows the matching registered message.
				throw new Exception(ErrInfo.ErrCode.QUANTITY_MINUS.ToString());
			}

			if(!vcHelper.scanned) {
				vmodel.BeepOK();
			}

			Quantity inQty = 0;
			// The helper parses the input and returns the quantity through the callback; inQty
			// starts at 0 until that callback assigns it.
			vcHelper.QuantityInput(inputData, bartype, qty => inQty = (Quantity)qty);

			TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = inQty.ToString();
			// This step overwrites the total instead of adding to it: a line at 6 with 10 entered
			// becomes 10, and clearing InputQuantity and both snapshots stops a later Back from
			// restoring the old values.
			TotalQuantity = inQty;
			vcHelper.resultDetail.Quantity = inQty;

			InputQuantity = 0;
			InputQuantityBefore = 0;
			TotalQuantityBefore = 0;

			AddDetail();
		} catch(Exception ex) {
			// A failed total entry reopens the total quantity step, which selects the current text
			// so the next keystroke replaces it.
			ExceptionHandling(ex, false, () => {
				if(!focusArticle) {
					TotalQuantityInputActivation(false);
				}
			});
		}
	}

	/// <summary>
	/// 数量入力
	/// </summary>
	/// <param name="inputData"></param>
	/// <param name="bartype"></param>
	private void QuantityInputProcess(string inputData, string bartype = "")
	{
		// Uses the same validation sequence as the total quantity step, but the accepted value is
		// added to the running total instead of replacing it.
		bool focusArticle = false;
		try {

			if(string.IsNullOrEmpty(inputData)) {
				vmodel.BeepNG();
				return;
			}

			// 小数点のみの入力であるなど不正データの場合はキーパンチ数量確認エラーのためパース処理前で数量チェック処理
			if(!decimal.TryParse(inputData, out decimal intputResult)) {
				throw new Exception("数量を入力してください。");
			}

			vcHelper.DecimalCheck(intputResult);

			if(intputResult == decimal.Zero) {
				throw new Exception("数量に0は指定できません。有効な値を入力してください。");
			}
			if(intputResult < decimal.Zero) {
				ErrInfo.ErrCode e = ErrInfo.ErrCode.QUANTITY_MINUS;
				throw new Exception(e.ToString());
			}

			if(!vcHelper.scanned) {
				vmodel.BeepOK();
			}

			Quantity inQty = 0;
			// The parsed quantity arrives through the helper's callback and is shown in the
			// quantity label and entry before being added.
			vcHelper.QuantityInput(inputData, bartype, qty => inQty = (Quantity)qty);

			QuantityDisplayLabel.Text = QuantityEntry.Text = inQty.ToString();

			InputQuantity = inQty;
			// Adds to the total and writes the sum into the detail: with a total of 6 and 4
			// entered, TotalQuantity and the detail quantity both become 10 before AddDetail
			// stores the line.
			TotalQuantity += InputQuantity;
			vcHelper.resultDetail.Quantity = TotalQuantity;

			TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();

			// The snapshots are cleared because the entered value is now committed through
			// AddDetail and Back should no longer restore the earlier amounts.
			InputQuantityBefore = 0;
			TotalQuantityBefore = 0;

			AddDetail();
		} catch(Exception ex) {
			// A failed quantity entry reopens the quantity step with its entry emptied, ready for
			// another value.
			ExceptionHandling(ex, false, () => {
				if(!focusArticle) {
					QuantityInputActivation(false);
				}
			});
		}
	}

	/// <summary>
	/// 数量エントリーの入力補助処理
	/// </summary>
	/// <param name="inputEntry">数量項目のエントリー</param>
	private void QuantityInputAssist(Entry inputEntry)
	{
		// Replays the view model's prepared quantity assist values through QuantityInputProcess as
		// if they had been typed, with the footer and list controls disabled until every replay
		// has finished.
		try {

			TransitionButtonEnabled(false);

			// The work runs off the main thread so the page can return while each replay is queued
			// back onto the main thread in turn.
			Task.Run(() => {
				// Index:0 = 数字 , 1 = 加算 , 2 = 減算
				string[] inputAssist = vmodel.QuantityInputAssist;
				Task[] tasks = new Task[inputAssist.Length];

				// Tasks are created in reverse index order (subtract, add, digits) and each is
				// queued to the main thread, so they run one after another in that order. Each
				// non-empty entry goes through QuantityInputProcess, which adds to TotalQuantity
				// and calls AddDetail.
				for(int j = 0, i = inputAssist.Length - 1; j < inputAssist.Length; j++, i--) {
					int index = i;
					// QuantityInputProcess touches controls, so each replay is marshalled to the
					// main thread; an empty slot is skipped without a beep.
					tasks[j] = MainThread.InvokeOnMainThreadAsync(() => {
						if(string.IsNullOrEmpty(inputAssist[index]))
							return;
						try { QuantityInputProcess(inputAssist[index], ""); }
						finally { MainThread.BeginInvokeOnMainThread(() => vmodel.BeepOK()); }
					});
				}
				// After every task has ended, including ones that threw, the continuation
				// re-enables the buttons and refocuses the entry on the main thread.
				Task.WhenAll(tasks).ContinueWith(r => MainThread.BeginInvokeOnMainThread(() => {
					TransitionButtonEnabled(true);
					inputEntry.Focus();
				}));
			});
		} catch(Exception) {
			TransitionButtonEnabled(true);
			throw;
		}
	}

	/// <summary>
	/// 明細登録
	/// </summary>
	private void AddDetail()
	{
		// Stores the current detail into the slip, either as a new line or by updating the line
		// with the same barcode and location, then refreshes the counter and prepares a fresh
		// detail for the next entry.
		try {

			// Stock status is always "00" for shipment lines, whatever the detail held before.
			vcHelper.resultDetail.StockStatus.Code.CodeValue = "00"; // 出荷時は有効在庫固定

			var detail = vcHelper.resultDetail as ResultSlipDetail;

			// ロケーションがなかった場合、ディフォルトをセットする。
			if(detail.Location.Code.CodeValue == "" && locationCodeDefault != "") {
				detail.Location.Code.CodeValue = locationCodeDefault;
			}

			if(detail.Article.Barcode.CodeValue == "" && articleBefore != null) {
				detail.Article = articleBefore;
			}

			Quantity inQty = 0;
			// The total is turned into text and parsed back through the helper, so the stored
			// quantity passes through the same conversion as keyed input.
			vcHelper.QuantityInput(TotalQuantity.ToStringHT(), "", qty => inQty = (Quantity)qty);
			detail.Quantity = inQty; // 合計数量で登録する。

			// Line numbers continue from the highest existing one rather than the count: numbers
			// 1, 2 and 5 give 6, so deleting lines in the list never reuses a number still
			// present.
			if(shipmentResultSlip.Details.Count == 0) {
				detail.DetailNo = 1;
			} else {
				detail.DetailNo = shipmentResultSlip.Details.Max(x => x.DetailNo) + 1;
			}

			// 同一商品かつ同一ロケーションが存在した場合その明細の合計数量に足し込む
			var sameSlipDetail = shipmentResultSlip.Details.Where(x => string.Compare(x.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0 && x.Location.Code.CodeValue == detail.Location.Code.CodeValue).FirstOrDefault();
			if(sameSlipDetail != null) {
				// The quantity is assigned, not added, because TotalQuantity already includes the
				// line's previous quantity; adding would count it twice.
				sameSlipDetail.Quantity = detail.Quantity;
				sameSlipDetail.Article.Barcode = detail.Article.Barcode;
				sameSlipDetail.Article.PackagedQuantity = detail.Article.PackagedQuantity;
			} else {
				shipmentResultSlip.Details.Add(detail);
			}

			// カウンター
			count = shipmentResultSlip.Details.Count;
			// The counter sums every line's quantity as a decimal and is shown only when there are
			// lines and the sum is no larger than int.MaxValue; otherwise it is blanked.
			var quantity = shipmentResultSlip.Details.Sum(x => (decimal)x.Quantity);
			if((count > 0) && (int.MaxValue >= quantity)) {
				CounterLabel.Text = "合計　" + quantity.ToString(DataModel.Common.Quantity.DEFAULT_FORMAT) + "点";
			} else {
				CounterLabel.Text = "";
			}

			// The stored line is the same object as vcHelper.resultDetail, so its location is
			// cloned before the helper gets a new detail; otherwise the next entry would share and
			// change the stored line's location.
			var locDef = vcHelper.resultDetail.Location.Clone() as Location;

			if(vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "") {
				// 商品が登録できてたら商品名を更新する。
				ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

			}
			// Keeps the just-stored article and its image URL so a later detail without a barcode
			// can reuse the article.
			articleBefore = vcHelper.resultDetail.Article;
			urlBefore = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
			vcHelper.resultDetail = new ResultSlipDetail();

			// Under the ContinuedEntry setting the next detail starts with the same location,
			// while locationCodeDefault is updated under every setting so an empty location can
			// still be filled in AddDetail.
			if(vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry) {
				vcHelper.resultDetail.Location = locDef;
			}
			locationCodeDefault = locDef.Code.CodeValue;

			vcHelper.IsEnabledNextEvent(true);
			// Mode.Input is the first enum member and so equals 0; in input mode the page returns
			// to article input, while in Edit mode the updated slip is handed back to the input
			// list.
			if(this.operatingMode == 0) {
				ArticleInputActivation();
			} else {
				InputSlipListTransition(true);
			}
		} catch(Exception ex) {
			ExceptionHandling(ex, false);
		}
	}

	/// <summary>
	/// 登録前バリデート
	/// </summary>
	private void RegistValidate()
	{
		// Sends the slip to the server for checking before it is stored; any result with Error
		// status throws with its text and the slip is not registered.
		try {
			var result = ZSAPIAccess.Shipment_ResultValidate(vmodel.LoginStatus, shipmentResultSlip, false);
			result.ForEach(r => { if(r.Status == SlipValidateResultStatus.Error) throw new ApplicationException(r.Detail); });

			var messageList = new List<MessageInfo>();

			// Warnings are grouped by wording into safety stock, physical stock negative, generic
			// stock negative and effective stock negative, each listing the articles of the lines
			// whose DetailNo matches the result's DetaiNo.
			if(result.Any()) {
				if(result.Any(x => x.Detail.Contains(ItemName.Instance[Items.SafetyStock] + "を割り込み"))) {
					messageList.Add(new MessageInfo() { title = ItemName.Instance[Items.SafetyStock] + "を割り込みます。", articles = result.Where(val => val.Detail.Contains(ItemName.Instance[Items.SafetyStock] + "を割り込み")).Select(val => shipmentResultSlip.Details.First(x => x.DetailNo == val.DetaiNo).Article).ToList() });
				}
				if(result.Any(x => x.Detail.Contains("現品在庫がマイナス"))) {
					messageList.Add(new MessageInfo() { title = "現品在庫がマイナスになります。", articles = result.Where(val => val.Detail.Contains("現品在庫がマイナス")).Select(val => shipmentResultSlip.Details.First(x => x.DetailNo == val.DetaiNo).Article).ToList() });
				}
				// The generic group excludes texts naming effective or physical stock, so those
				// warnings appear only in their own, more specific groups.
				if(result.Any(x => !x.Detail.Contains("有効在庫") && !x.Detail.Contains("現品在庫") && x.Detail.Contains("在庫がマイナス"))) {
					messageList.Add(new MessageInfo() { title = "在庫がマイナスになります。", articles = result.Where(val => !val.Detail.Contains("有効在庫") && !val.Detail.Contains("現品在庫") && val.Detail.Contains("在庫がマイナス")).Select(val => shipmentResultSlip.Details.First(x => x.DetailNo == val.DetaiNo).Article).ToList() });
				}
				if(result.Any(x => x.Detail.Contains("有効在庫がマイナス"))) {
					messageList.Add(new MessageInfo() { title = "有効在庫がマイナスになります。", articles = result.Where(val => val.Detail.Contains("有効在庫がマイナス")).Select(val => shipmentResultSlip.Details.First(x => x.DetailNo == val.DetaiNo).Article).ToList() });
				}
			}

			// Without warnings the slip is registered at once; otherwise the stock warning dialog
			// lets the user register anyway, or cancel, which clears the message list and returns
			// to article input.
			if(!messageList.Any()) {
				RegistHT();
			} else {
				vmodel.MessageList = messageList;
				vcHelper.ShowStockMinusMessage("在庫マイナス", () => RegistHT(), () => {
					vmodel.MessageList = null;
					ArticleInputActivation();
				});
			}
		} catch(Exception ex) {
			ExceptionHandling(ex, false);
		}
	}

	/// <summary>
	/// ハードウェアボタンによるページ遷移の抑止
	/// </summary>
	/// <returns></returns>
	protected override bool OnBackButtonPressed()
	{
		// Returning true swallows the hardware back button, so the page can be left only through
		// the Back action and PopAsync, which performs the cleanup.
		return true;
	}

	/// <summary>
	/// 戻るボタン押下
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void BackButton_Clicked(object sender, EventArgs e) => PageStatusUpdate("EL_Back");


    /* -------------------------------------------------------------------------------------------------
     * イベント処理(ボタン・タグ読み込み・スキャナー読み込み)
     * -------------------------------------------------------------------------------------------------*/
    /// <summary>
    /// 入力内容表示ボタン押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        // Changing the article input mode makes sense only while an article is being entered, so
        // the button does nothing in other steps.
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
    }

    /// <summary>
    /// 比較／修正切替ボタン押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        // The switch button is the quantity assist action and is handled only in the two quantity
        // steps; EnableControls shows it only there.
        if (pageStatus == ShipmentResultPage2.PageStatus.TotalQuantityInput || pageStatus == ShipmentResultPage2.PageStatus.QuantityInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// 標ロケーションボタン押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        // The third footer button changes meaning by step: in article input it opens the quantity
        // step, in the total step it restores the earlier total and moves to adding, and in the
        // quantity step it moves to overwriting the total.
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_Assist");
        }
        else if (pageStatus == PageStatus.TotalQuantityInput)
        {
            PageStatusUpdate("EL_QuantityAdd");
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate("EL_QuantityOverWrite");
        }
    }

    /// <summary>
    /// スキップボタン押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        // The same button registers the slip in the article step and skips otherwise; since
        // EnableControls shows it only in the article and location steps, the skip value only ever
        // reaches the location handler.
        string ce = "EL_Skip";
        if (pageStatus == PageStatus.ArticleInput)
        {
            ce = "EL_Register";
        }
        PageStatusUpdate(ce);
    }

    /// <summary>
    /// [ListIcon]押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputListIcon_Clicked(object sender, EventArgs e)
    {
        // The slip is published to the view model and the list page opened first; the mode reset
        // is queued onto the main thread afterwards so the slower page switch is not held up by
        // it.
        vmodel.BeepOK();
        InputSlipListTransition(true);
        //入力明細一覧コントロールへの切り替えは時間がかかるため、非同期処理に変更
        Task.Run(() =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                }
                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
            });
        });
    }

    /// <summary>
    /// スキャンボタン押下時の処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        // The keyboard is hidden before the camera scanner page opens, so it does not stay over
        // the scanner view.
        var view = GetCurrentEntry();
        if (view is not null)
        {
            view.HideSoftInputAsync(CancellationToken.None);
        }
        vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// ページステータスに応じた処理が呼び出される入口
    /// </summary>
    /// <param name="element"></param>
    public void PageStatusUpdate(string element = "")
    {
        // Single entry point for all input events. The isPageStatusUpdate flag suppresses
        // TextChanged re-entry while a handler runs, and the finally block clears it and refreshes
        // the auto-logout timer after every event, even a failed one.
        try
        {
            vcHelper.isPageStatusUpdate = true;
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
                default:
                    break;
            }            
        }
        catch(Exception ex)
        {
            ExceptionHandling(ex);
        }
        finally
        {
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// ページステータスがロケーション入力状態である場合の処理
    /// </summary>
    /// <param name="element"></param>
    private void LocationInputOperation(string element)
    {
        try
        {
            // Completion, skip and back are ignored while the helper's IsEnabledNextEvent()
            // returns false, so repeated taps or keys cannot start a second action before the
            // previous one has finished.
            if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Back")
                && vcHelper.IsEnabledNextEvent() == false)
            {
                return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    // While typing, the scan button shows only when the entry is empty, unless
                    // scan buttons are switched off in the view model.
                    if (!vmodel.ScanButtonOff)
                    {
                        LocationScanButton.IsVisible = LocationEntry.Text == "";
                    }
                    break;
                case "EL_InputScan":
                    // Each accepted location moves straight on to article input; if
                    // LocationInputProcess throws, that call is skipped and the location step
                    // stays open.
                    LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    ArticleInputActivation();
                    break;
                case "EL_InputCompleted":
                    LocationInputProcess(LocationEntry.Text, "");
                    ArticleInputActivation();
                    break;
                case "EL_Assist":
                    // The assist action fills in the current detail's article's standard location
                    // code and processes it as if it had been typed.
                    LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                    ArticleInputActivation();
                    break;
                case "EL_Skip":
                    // Skipping reuses the last stored location under the ContinuedEntry setting,
                    // otherwise an empty location, and passes it through normal location
                    // processing.
                    if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                    {
                        LocationEntry.Text = locationCodeDefault;
                    }
                    else
                    {
                        LocationEntry.Text = "";
                    }
                    LocationInputProcess(LocationEntry.Text, "");
                    ArticleInputActivation();
                    break;
                case "EL_Back":
                    LocationEntry.Text = "";
                    // When the page started with a header, header fields have been entered and
                    // there are no lines, a discard warning appears; with lines a warning in its
                    // second form appears; otherwise the page closes directly. Cancelling either
                    // warning returns to the location step.
                    if (!onlyDetailInput && IsInputHeader(shipmentResultSlip) && count == 0)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, LocationInputActivation);
                    }
                    else
                    {
                        if (count > 0)
                        {
                            vcHelper.ShowWarningDispose(() => 
                            {
                                PopAsync();
                            }, LocationInputActivation, false);
                        }
                        else
                        {
                            PopAsync();
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// ページステータスが商品入力状態である場合の処理
    /// </summary>
    /// <param name="element"></param>
    private void ArticleInputOperation(string element)
    {
        try
        {
            // Besides the shared guard on completion, skip and back, registering also needs the
            // helper's IsEnabledNextEventForRegister() to return true.
            if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                && vcHelper.IsEnabledNextEvent() == false)
            {
                return;
            }

            if ((element == "EL_Register") && vcHelper.IsEnabledNextEventForRegister() == false)
            {
                return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOff)
                    {
                        ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                    }
                    break;
                case "EL_InputScan":
                    ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    ArticleInputProcess(ArticleEntry.Text);
                    break;
                case "EL_InputChange":
                    // The mode cycles through the modes CommonFunc allows, depending on whether
                    // article codes are displayed, and the entry is reset for the new mode.
                    vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation();
                    break;
                case "EL_Article_Select":
                    // Shows and registers the article already placed in the helper's detail, with
                    // no new lookup.
                    AfterArticleInputProcess();
                    break;
                case "EL_Assist":
                    // Moving to the quantity step ends a name search, so the mode falls back to
                    // article code or key code first.
                    vmodel.BeepOK();
                    if (vcHelper.articleInputMode == InputMode.ArticleName)
                    {
                        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    }
                    QuantityInputActivation();
                    break;
                case "EL_Register":
                    RegistValidate();
                    break;
                case "EL_Back":
                    // With locations in use, Back steps back to the location step after clearing
                    // the article and quantities; without them, Back leaves the page using the
                    // same warning rules as the location step.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        ArticleDispClear();
                        QuantityClear();
                        if (vcHelper.articleInputMode == InputMode.ArticleName)
                        {
                            vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                        }
                        LocationInputActivation();
                    }
                    else
                    {
                        if (!onlyDetailInput && IsInputHeader(shipmentResultSlip) && count == 0)
                        {
                            vcHelper.ShowWarningDispose(() =>
                            {
                                PopAsync();
                            }, ArticleInputActivation);
                        }
                        else
                        {
                            if (count > 0)
                            {
                                vcHelper.ShowWarningDispose(() =>
                                {
                                    PopAsync();
                                }, ArticleInputActivation,false);
                            }
                            else
                            {
                                PopAsync();
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// ページステータスが総出庫数入力状態である場合の処理
    /// </summary>
    /// <param name="element"></param>
    private void TotalQuantityInputOperation(string element)
    {
        try
        {
            // Completion, skip and assist are ignored while the helper's IsEnabledNextEvent()
            // returns false.
            if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                && vcHelper.IsEnabledNextEvent() == false)
            {
                return;
            }
            
            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOffQuantity)
                    {
                        TotalQuantityScanButton.IsVisible = TotalQuantityEntry.Text == "";
                    }
                    break;
                case "EL_InputScan":
                    TotalQuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    TotalQuantityInputProcess(TotalQuantityEntry.Text);
                    break;
                case "EL_Assist":
                    QuantityInputAssist(TotalQuantityEntry);
                    break;
                case "EL_QuantityAdd":
                    // Restores the total saved when this step opened, undoing any edit of the
                    // total entry, before switching to the add-quantity step.
                    if (TotalQuantityBefore != 0)
                    {
                        TotalQuantity = TotalQuantityBefore;
                        TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                    }
                    QuantityInputActivation();
                    break;
                case "EL_Back":
                    // In Edit mode Back returns to the input list without storing anything;
                    // otherwise the saved input and total are restored, when non-zero, before
                    // article input reopens.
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
                        if (TotalQuantityBefore != 0)
                        {
                            TotalQuantity = TotalQuantityBefore;
                            TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                        }
                        ArticleInputActivation();
                    }
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// ページステータスが入数入力状態である場合の処理
    /// </summary>
    /// <param name="element"></param>
    private void QuantityInputOperation(string element)
    {
        try
        {
            // Same guard as the total step: completion, skip and assist wait until the helper's
            // IsEnabledNextEvent() returns true.
            if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                && vcHelper.IsEnabledNextEvent() == false)
            {
                return;
            }
            
            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOffQuantity)
                    {
                        QuantityScanButton.IsVisible = QuantityEntry.Text == "";
                    }
                    break;
                case "EL_InputScan":
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    QuantityInputProcess(QuantityEntry.Text);
                    break;
                case "EL_Assist":
                    QuantityInputAssist(QuantityEntry);
                    break;
                case "EL_QuantityOverWrite":
                    // Switching to overwrite opens the total quantity step, whose entry replaces
                    // the running total.
                    TotalQuantityInputActivation();
                    break;
                case "EL_Back":
                    if (operatingMode == Mode.Edit)
                    {
                        InputSlipListTransition(false);
                    }
                    else
                    {
                        // Back restores the saved input quantity or empties the quantity fields,
                        // restores the saved total when non-zero, and reopens article input,
                        // unless in Edit mode where it returns to the list.
                        if (InputQuantityBefore != 0)
                        {
                            InputQuantity = InputQuantityBefore;
                            QuantityDisplayLabel.Text = QuantityEntry.Text = InputQuantity.ToString();
                        }
                        else
                        {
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
                case "EL_Register":
                    // A register event in the quantity step does not register; it only returns to
                    // article input.
                    ArticleInputActivation();
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }


    /* -------------------------------------------------------------------------------------------------
     * ページステータス:ロケーション入力状態への変更
     * -------------------------------------------------------------------------------------------------*/
    /// <summary>
    /// Activation
    /// ロケーション入力状態へ
    /// </summary>
    private void LocationInputActivation()
    {
        // Entering the location step resets the page to input mode and forgets the last location
        // and image, so a new location must be given or skipped.
        operatingMode = Mode.Input;
        LocationEntry.Text = "";
        locationCodeDefault = "";
        urlBefore = "";
        pageStatus = PageStatus.LocationInput;
        // The cursor is placed at the end of the emptied text before EnableControls redraws the
        // controls and the platform service focuses the entry.
        LocationEntry.CursorPosition = LocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
    }



    /* -------------------------------------------------------------------------------------------------
     * ページステータス:商品入力状態への変更
     * -------------------------------------------------------------------------------------------------*/
    /// <summary>
    /// Activation
    /// 商品入力状態へ
    /// </summary>
    private void ArticleInputActivation()
    {
        // Each return to article input clears the entry and the mode, restores the two-line name
        // limit and refreshes the mode label.
        operatingMode = Mode.Input;
        ArticleEntry.Text = "";
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        ArticleNameLabel.MaxLines = 2;
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }



    /* -------------------------------------------------------------------------------------------------
     * ページステータス:総出庫数量入力状態への変更
     * -------------------------------------------------------------------------------------------------*/
    /// <summary>
    /// Activation
    /// 総出庫数量入力状態へ
    /// </summary>
    /// <returns></returns>
    private void TotalQuantityInputActivation(bool isWait = false)
    {
        // Opening the total step snapshots both quantities so Back or the add action can restore
        // them, and empties the quantity fields.
        InputQuantityBefore = InputQuantity;
        TotalQuantityBefore = TotalQuantity;
        QuantityEntry.Text = "";
        QuantityDisplayLabel.Text = "";
        pageStatus = PageStatus.TotalQuantityInput;
        EnableControls(pageStatus);
        TotalQuantityEntry.SelectionLength = 0;
        // After 500 ms on the main thread the whole total text is selected and focused through the
        // helper, so typing replaces the value; for example a selected "6" becomes "10" as soon as
        // 10 is typed.
        Task.Run(async () =>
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


    /* -------------------------------------------------------------------------------------------------
     * ページステータス:入数入力状態への変更
     * -------------------------------------------------------------------------------------------------*/
    /// <summary>
    /// Activation
    /// 入数入力状態へ
    /// </summary>
    /// <returns></returns>
    private void QuantityInputActivation(bool isWait = false)
    {
        // Opening the quantity step also snapshots both quantities and empties the quantity entry,
        // so the user types only the amount to add.
        InputQuantityBefore = InputQuantity;
        TotalQuantityBefore = TotalQuantity;
        QuantityEntry.Text = "";
        QuantityDisplayLabel.Text = "";
        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);
        QuantityEntry.SelectionLength = 0;
        // The same 500 ms delayed selection and focus as the total step, applied to the quantity
        // entry.
        Task.Run(async () =>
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


    /* -------------------------------------------------------------------------------------------------
     * 例外処理
     * -------------------------------------------------------------------------------------------------*/
    /// <summary>
    /// 例外が発生した際の処理
    /// </summary>
    /// <param name="ex"></param>
    private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
    {
        // The helper supplies the title and message when it recognises the exception; otherwise
        // the inner exception's message, or the exception's own when there is none, is placed
        // before whatever the helper left in errMessage.
        string title = "エラー";
        string errMessage = "";
        if(!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
        {
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        ErrInfo errInfo = new ErrInfo();
        // A message that is an error code name, as thrown in this file, is replaced by the
        // registered text for that code.
        ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
        if (errCode != ErrInfo.ErrCode.NONE)
        {
            errMessage = errInfo.Message(errCode);
        }

        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {
            // Messages about duplicate logins or being logged out elsewhere push the logout page;
            // otherwise the page closes when closePage is set, or afterAction runs after the
            // dialog is dismissed.
            if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                await Navigation.PushAsync(new LogoutPage(), false);
            }
            else
            {
                if (closePage)
                {
                    //ページを閉じる
                    PopAsync();
                }
                else if(afterAction != null)
                {
                    //アクションメソッドを実行
                    afterAction();
                }
            }
        });
    }

    private void RegistHT()
    {
        try
        {
            // Stores the slip through the API; if that throws, the error dialog shows and the
            // entered data stays so registering can be retried.
            ZSAPIAccess.Shipment_ResultAdd(vmodel.LoginStatus, shipmentResultSlip);
            ArticleDispClear();
            QuantityClear();
            LocationDisplayLabel.Text = "";
            LocationEntry.Text = "";
            // The shared slip entries are cleared so the input list and a later load do not reopen
            // the slip just registered.
            vmodel.SlipDict["Q_ShipmentSlip"] = null;
            vmodel.SlipDetailDict["Q_ShipmentSlip"] = null;
            vmodel.MessageList = null;
            vcHelper.IsEnabledNextEvent(true);
            vcHelper.IsEnabledNextEventForRegister(true);
            vmodel.BeepRegister();
            
            // A header-less session restarts with a fresh slip at the first step; a session with a
            // header returns to the previous page.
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
    /// One-time control setup on first load: titles, label truncation, whether the article code
    /// label shows, the location keyboard, hiding all location controls when locations are not
    /// used, quantity keyboards and footer colors for the four slots.
    /// </summary>
    private void SetUIItems()
    {
        TitleLabel.Text = "出荷実績";
        ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;
        if (vmodel.SystemSettings.DisplayArticleCode == false)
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

        //「総移動数」「単位」ラベルの配置を保存設定によって切り替える
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);

        ps.SetQuantityKeyboard(QuantityEntry);
        ps.SetQuantityKeyboard(TotalQuantityEntry);

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    /// 商品情報表示処理
    /// </summary>
    private void DispArticle()
    {
        // Refreshes the barcode, code and unit labels from the helper's detail, using the same
        // label swap as AfterArticleInputProcess; it does not change the name, image or
        // quantities.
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
    /// 商品情報表示クリア
    /// ArticleInputActivationより先に実行する必要がある
    /// </summary>
    private void ArticleDispClear()
    {
        // Also sets the helper detail's article to null, so code after this that reads the article
        // must not rely on it.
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
        stockQuantityString = "";
        vcHelper.ArticleInputITFJANbowlData = "";
        isArticleInputWorking = false;
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageShipmentLabel.IsVisible = false;
    }

    /// <summary>
    /// 数量クリア
    /// </summary>
    private void QuantityClear()
    {
        // Clears all four quantity values together, so no stale snapshot can be restored by a
        // later Back.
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
    /// 明細情報終了処理
    /// </summary>
    private void AllClear()
    {
        // Gets a new initial slip from the server with the default customer, failing with
        // NO_MASTER_INITIAL_CUSTOMER if that customer is missing, then resets the detail, counters
        // and article display; it is used after a header-less register and when leaving through
        // PopAsync.
        if (onlyDetailInput)
        {
            //ヘッダーなし立ち上げの場合、受払伝票情報をクリアする
            vmodel.SlipDict["Q_ShipmentSlip"] = null;
        }
       
        //ヘッダ無しスタートする際には初期表示が設定されている場合は初期表示を優先的に選択状態にする
        Customer initialCustomer = new Customer();
        if (!string.IsNullOrEmpty(initialCustomerCode))
        {
            initialCustomer = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(initialCustomerCode));
            if (initialCustomer == null)
            {
                //初期取引先がマスタに存在しない場合はエラー
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_CUSTOMER.ToString());
            }
        }

        //出荷実績受払伝票初期表示
        shipmentResultSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
        shipmentResultSlip.SlipType = ShipmentResultSlipType.Pick;
        shipmentResultSlip.Customer = initialCustomer;

        vcHelper.resultDetail = new ResultSlipDetail();
        locationCodeDefault = "";
        count = 0;
        CounterLabel.Text = "";
        LocationEntry.Text = "";
        QuantityEntry.Text = "";
        ArticleDispClear();
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
    }


        /// <summary>
        /// Redraws every control for the given step: copies entry text into the display labels,
        /// chooses which entries, scan buttons and labels are visible, sets the footer texts and
        /// images, and finally gives the platform service the footer layout for the active entry.
        /// </summary>
        void EnableControls(PageStatus status)
        {
            // フッターメニューの種類の一時的格納変数を初期化する
            FooterMenuType BackButtonType = FooterMenuType.Space;
            FooterMenuType SwitchButtonType = FooterMenuType.Space;
            FooterMenuType ScanButtonType = FooterMenuType.Space;
            FooterMenuType SkipButtonType = FooterMenuType.Space;

            ArticleDisplayLabel.Text = ArticleEntry.Text;
            LocationDisplayLabel.Text = LocationEntry.Text;

            // 数量表示ラベルへ整形して反映する
            if (!string.IsNullOrEmpty(TotalQuantityEntry.Text))
            {
                // A quantity entry that does not parse leaves the parsed value at 0, so its
                // display label then shows a formatted zero instead of the raw text.
                decimal.TryParse(TotalQuantityEntry.Text, out decimal totalQuantityValue);
                TotalQuantityDisplayLabel.Text = ((Quantity)totalQuantityValue).ToString();
            }
            else
            {
                TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text;
            }
            if (!string.IsNullOrEmpty(QuantityEntry.Text))
            {
                decimal.TryParse(QuantityEntry.Text, out decimal quantityValue);
                QuantityDisplayLabel.Text = ((Quantity)quantityValue).ToString();
            }
            else
            {
                QuantityDisplayLabel.Text = QuantityEntry.Text;
            }

            //ScanButton
            if (vmodel.ScanButtonOff)
            {
                // Scan buttons appear only for the active step's entry, and the view model can
                // switch off the location and article ones separately from the quantity ones.
                ArticleScanButton.IsVisible = LocationScanButton.IsVisible = false;
            }
            else
            {
                ArticleScanButton.IsVisible = status == PageStatus.ArticleInput;
                LocationScanButton.IsVisible = status == PageStatus.LocationInput;
            }

            //QTYScanButton
            if (vmodel.ScanButtonOffQuantity)
            {
                TotalQuantityScanButton.IsVisible = QuantityScanButton.IsVisible = false;
            }
            else
            {
                TotalQuantityScanButton.IsVisible = status == PageStatus.TotalQuantityInput;
                QuantityScanButton.IsVisible = status == PageStatus.QuantityInput;
            }

            //物品コード
            if (vmodel.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.IsVisible = true;
            }
            else if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput
                    || isArticleInputWorking;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }

            //入力モードラベル表示
            if (status == PageStatus.LocationInput)
            {
                ArticleInputModeLabel.IsVisible = false;
                ArticleInputModeDammyLabel.IsVisible = true;
            }
            else
            {
                ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;
                ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput;
            }

            // ラベル表示
            StockMinusLabel.Text = "在庫マイナス！";
            TitleLabel.Text = operatingMode == Mode.Edit ? "出荷実績 - 修正中" : "出荷実績";

            //空白キータイにて戻る/メニュー切換え
            if (onlyDetailInput)
            {
                // In a header-less session the first step shows "Menu" in the back slot, since
                // Back there leaves the page; every other step, and every step of a session with a
                // header, shows "Back".
                if ((CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && status == PageStatus.LocationInput)
                    || (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && status == PageStatus.ArticleInput)) // 画面更新前に判定
                {
                    BackLabel.Text = "メニュー";
                    BackButtonType = FooterMenuType.Menu;
                }
                else
                {
                    BackLabel.Text = "戻る";
                    BackButtonType = FooterMenuType.Back;
                }
            }
            else
            {
                BackLabel.Text = "戻る";
                BackButtonType = FooterMenuType.Back;
            }

            if (status == PageStatus.ArticleInput)
            {
                SkipLabel.Text = "登録"; // 表示文言設定
                SkipButtonType = FooterMenuType.Register;
            }
            else
            {
                SkipLabel.Text = "SKIP"; // 表示文言設定
                SkipButtonType = FooterMenuType.Skip; // フッターの選択予定メニューを格納しておく
            }
            (string skipButtonImage, string skipButtonTitile) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
            if (status == PageStatus.ArticleInput)
            {
                (skipButtonImage, skipButtonTitile) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
            }
            SkipButton.Source = ImageSource.FromFile(skipButtonImage);

            // 数量入力時のアシストボタンの表示
            InputSwitchButton.IsVisible = status == PageStatus.ArticleInput; // 物品入力時のみ入力モード変更ボタンを表示する

            SwitchButtonType = FooterMenuType.InputChange;
            var switchButtonData = CommonFunc.GetFotterImageAndTitle(SwitchButtonType);
            // In the quantity steps the switch slot becomes the assist button and the article and
            // location areas get a darker background, so the quantity fields stand out.
            if (status == PageStatus.TotalQuantityInput || status == PageStatus.QuantityInput)
            {
                SwitchButtonType = FooterMenuType.InputAssist;
                switchButtonData = CommonFunc.GetFotterImageAndTitle(SwitchButtonType);

                SwitchLabel.Text = switchButtonData.Item2; // 表示文言設定
                SwitchButton.Source = ImageSource.FromFile(switchButtonData.Item1); // フッターの選択予定メニューを格納しておく

                SwitchButton.IsVisible = SwitchLabel.IsVisible = true;
                ScoreStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

                ArticleInfoGrid.Background = DetailGrid1.Background
                    = DetailGrid2.Background
                    = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
                ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            }
            else
            {
                SwitchButton.IsVisible = SwitchLabel.IsVisible = false;
                ScoreStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");

                ArticleInfoGrid.Background = DetailGrid1.Background
                    = DetailGrid2.Background
                    = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
                ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
            }

            // The third button appears only once some quantity has been counted; its image and
            // title are chosen per step (quantity input, addition, overwrite) to match the action
            // StdLocationButton_Clicked performs for that step.
            if (TotalQuantity > 0)
            {
                StdLocationButton.IsVisible = StdLocationLabel.IsVisible = true;
                if (status == PageStatus.ArticleInput)
                {
                    ScanButtonType = FooterMenuType.QuantityInput; // フッターの選択予定メニューを格納しておく

                    (string scanButtonImage, string scanButtonTitile) = CommonFunc.GetFotterImageAndTitle(ScanButtonType);
                    StdLocationLabel.Text = scanButtonTitile;
                    StdLocationButton.Source = ImageSource.FromFile(scanButtonImage);
                }
                else if (status == PageStatus.TotalQuantityInput)
                {
                    ScanButtonType = FooterMenuType.Addition; // フッターの選択予定メニューを格納しておく

                    (string scanButtonImage, string scanButtonTitile) = CommonFunc.GetFotterImageAndTitle(ScanButtonType);
                    StdLocationLabel.Text = scanButtonTitile;
                    StdLocationButton.Source = ImageSource.FromFile(scanButtonImage);
                }
                else if (status == PageStatus.QuantityInput)
                {
                    ScanButtonType = FooterMenuType.Overwrite; // フッターの選択予定メニューを格納しておく

                    (string scanButtonImage, string scanButtonTitile) = CommonFunc.GetFotterImageAndTitle(ScanButtonType);
                    StdLocationLabel.Text = scanButtonTitile;
                    StdLocationButton.Source = ImageSource.FromFile(scanButtonImage);
                }
            }
            else
            {
                // 合計数量が０なら２個ボタンは非表示
                StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
            }

            // Skip or register shows in the location step, and in the article step only once the
            // slip has at least one line, since registering an empty slip is not offered.
            if ((status == PageStatus.ArticleInput && count > 0) || status == PageStatus.LocationInput)
            {
                SkipButton.IsVisible = SkipLabel.IsVisible = true;
            }
            else
            {
                SkipButton.IsVisible = SkipLabel.IsVisible = false;
            }

            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                // Only the active step shows its editable entry; every other step shows its
                // read-only label, and the location pair is switched only when locations are used,
                // because SetUIItems hid them otherwise.
                LocationEntry.IsVisible = status == PageStatus.LocationInput;
                LocationDisplayLabel.IsVisible = status != PageStatus.LocationInput;
            }
            ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
            ArticleDisplayLabel.IsVisible = !(status == PageStatus.ArticleInput);
            TotalQuantityEntry.IsVisible = status == PageStatus.TotalQuantityInput;
            TotalQuantityDisplayLabel.IsVisible = !(status == PageStatus.TotalQuantityInput);
            QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
            QuantityDisplayLabel.IsVisible = !(status == PageStatus.QuantityInput);
            InfoLabel.IsVisible = status == PageStatus.QuantityInput;

            var entry = GetCurrentEntry();
            if (entry != null)
            {
                // Hidden buttons are passed as Space, so the platform footer menu attached to the
                // entry matches what is actually visible.
                ps.SetFooterManu(entry, BackButton.IsVisible ? BackButtonType : FooterMenuType.Space
                        , SwitchButton.IsVisible ? SwitchButtonType : FooterMenuType.Space
                        , StdLocationButton.IsVisible ? ScanButtonType : FooterMenuType.Space
                        , SkipButton.IsVisible ? SkipButtonType : FooterMenuType.Space);
            }
        }

        /// <summary>
        /// 現在使用可能な入力項目の取得
        /// </summary>
        /// <returns></returns>
        public InputView GetCurrentEntry()
        {
            // Maps the step to its entry; keyboard hiding, footer setup and the background tap all
            // use it, and it returns null for a status outside the four cases.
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

        public ScannerTargetItem GetScannerTargetItem()
        {
            // The scanner target follows the step and, for articles, the input mode;
            // TotalQuantityInput has no case and so returns Default.
            ScannerTargetItem target = ScannerTargetItem.Default;
            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    if (vcHelper.articleInputMode == InputMode.ArticleName)
                    {
                        target = ScannerTargetItem.ArticleName;
                    }
                    else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                    {
                        target = ScannerTargetItem.ArticleCode;
                    }
                    else
                    {
                        target = ScannerTargetItem.Keycode;
                    }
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
        ///  ス リップ情報入力部分に入力されているかどうか
        /// </summary>
        /// <param name="slip"></param>
        /// <returns></returns>
        private bool IsInputHeader(ShipmentResultSlip slip)
        {
            // Reports whether any header field was filled in. With a default customer set, only a
            // different customer counts; for example default "C1" and slip customer "C1" falls
            // through to the receiver, work number, original number and outline checks.
            if (!string.IsNullOrEmpty(initialCustomerCode))
            {
                var cc = new CustomerCode(initialCustomerCode);
                if (slip.Customer.Code.CodeValue != cc.CodeValue)
                {
                    return true;
                }
            }
            else if (slip.Customer.Code.CodeValue != "" || slip.Customer.ShortNameOrCombinedName != "")
            {
                return true;
            }
            if (slip.Receiver.Code.CodeValue != "" || slip.Receiver.ShortNameOrCombinedName != "")
            {
                return true;
            }
            if (slip.WorkNo != "")
            {
                return true;
            }
            if (slip.OriginalNo != "")
            {
                return true;
            }
            if (slip.Outline != "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// スリップ入力リストの遷移
        /// </summary>
        /// <param name="isDataSet"></param>
        async void InputSlipListTransition(bool isDataSet = false)
        {
            // Disables the navigation controls, hides the keyboard, optionally publishes the slip
            // and its details under "Q_ShipmentSlip", then pushes the list page with
            // InputSlipListResult as the callback run when it disappears.
            try
            {
                TransitionButtonEnabled(false);

                var entry = GetCurrentEntry();
                if (entry != null)
                {
                    await entry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                }

                /*ScreenTransitions*/
                if (isDataSet)
                {
                    vmodel.SlipDict["Q_ShipmentSlip"] = shipmentResultSlip;
                    vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] = shipmentResultSlip.Details;
                }
                var nextPage = new InputSlipListPage(
                    InputSlipListPage.Mode.ShipmentResult,
                    true)
                {
                    AfterDisappearing = InputSlipListResult
                };
                await Navigation.PushAsync(nextPage, false);

                // When the list is opened from Edit mode, the edited line has just been stored, so
                // after 500 ms the article and quantities are cleared and input restarts at the
                // first step.
                if (operatingMode == Mode.Edit)
                {
                    // 「リスト」ボタンから遷移してきた場合の処理
                    // 0.5秒後に入力中の物品情報をクリアして入力を最初からやり直す
                    await Task.Run(async () =>
                    {
                        await Task.Delay(500);
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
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

                // The navigation controls are enabled again one second after the push, which keeps
                // repeated taps from opening the list twice.
                await Task.Delay(1000).ContinueWith(_ =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        TransitionButtonEnabled(true);
                    });
                });
            }
            catch (Exception)
            {
                TransitionButtonEnabled(true);
                throw;
            }
        }

        /// <summary>
        /// スリップ入力リストでの修正後の処理
        /// </summary>
        void InputSlipListResult()
        {
            // Takes back the slip and its details as the list page left them, since lines may have
            // been changed or deleted there.
            if (vmodel.SlipDict["Q_ShipmentSlip"] != null)
            {
                shipmentResultSlip = vmodel.SlipDict["Q_ShipmentSlip"] as ShipmentResultSlip;
            }
            if (vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] != null)
            {
                shipmentResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ShipmentSlip"];
            }

            // キーコードで検索した場合、前画面でList化したデータを受け取る。
            count = shipmentResultSlip.Details.Count;
            // The counter is recalculated from the returned lines with the same rule as AddDetail:
            // shown when there are lines and the sum fits in an int, blank otherwise.
            decimal totalQty = shipmentResultSlip.Details.Sum(x => x.Quantity);
            if (count > 0 && int.MaxValue >= totalQty)
            {
                CounterLabel.Text = $"合計　{totalQty.ToString(Quantity.DEFAULT_FORMAT)}点";
            }
            else
            {
                CounterLabel.Text = "";
            }

            // A detail placed in SlipDetailDict by the list, with a barcode, is a request to edit
            // that line: it is cloned into the helper and shown in full.
            if (vmodel.SlipDetailDict.TryGetValue("Q_ShipmentSlip", out SlipDetail detail) && detail != null &&
                detail.Article.Barcode.CodeValue != "")
            {
                // 物品情報を表示する
                vmodel.DetailNo = detail.DetailNo;
                vcHelper.resultDetail = detail.Clone() as SlipDetail;
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
                }
                locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;
                vcHelper.ArticleInputITFJANbowlData = "";

                // 物品付加情報を更新する
                DispArticle();

                if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                {
                    AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.
                        Replace("[CRLF]", Environment.NewLine);
                    AttentionMessageCommonLabel.IsVisible = true;
                }
                else
                {
                    AttentionMessageCommonLabel.Text = "";
                    AttentionMessageCommonLabel.IsVisible = false;
                }
                if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
                {
                    AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.
                        Replace("[CRLF]", Environment.NewLine);
                    AttentionMessageShipmentLabel.IsVisible = true;
                }
                else
                {
                    AttentionMessageShipmentLabel.Text = "";
                    AttentionMessageShipmentLabel.IsVisible = false;
                }

                string articlePhotoUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
                if (vmodel.SystemSettings.SearchConditionShowPicture && articlePhotoUrl != "")
                {
                    ArticleNameLabel.MaxLines = 4;
                    ArticleBorder.IsVisible = true;
                    ArticleImage.IsVisible = true;
                    ArticleImage.Source = articlePhotoUrl;
                }
                else
                {
                    ArticleBorder.IsVisible = false;
                    ArticleImage.IsVisible = false;
                    ArticleImage.Source = null;
                }

                ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
                // In edit mode the line's quantity becomes the running total and InputQuantity
                // starts at 0, so a value entered in the quantity step is added to the existing
                // amount; for example a line at 8 plus 2 becomes 10.
                stockQuantityString = vcHelper.resultDetail.Quantity.ToString(); // string型の数量として在庫数量を保持しておく
                InputQuantity = 0;
                QuantityDisplayLabel.Text = QuantityEntry.Text = "";

                // 修正対象スリップの行情報を格納してotalQuantityDisplayLabelに反映する
                TotalQuantity = detail.Quantity;
                TotalQuantityDisplayLabel.Text = TotalQuantityEntry.Text = TotalQuantity.ToString();
                // The edit request is removed from the dictionary so the same line is not reopened
                // the next time the list closes.
                vmodel.SlipDetailDict["Q_ShipmentSlip"] = null;

                // 対象物品写真のURLと物品情報を退避
                urlBefore = articlePhotoUrl;
                articleBefore = vcHelper.resultDetail.Article;

                // Edit mode makes AddDetail hand the slip back to the list after storing; the
                // clone keeps the line's barcode and location, so it merges into the original line
                // instead of adding a new one.
                operatingMode = Mode.Edit;

                QuantityInputActivation(false);
                return;
            }

            // Without an edit request, input restarts when the slip has no lines or when the
            // article and location being entered no longer match any line, for example because the
            // list deleted it.
            if (!shipmentResultSlip.Details.Any()
                || (articleBefore != null && !shipmentResultSlip.Details.Any(x => string.Compare(x.Article.Barcode.CodeValue, articleBefore.Barcode.CodeValue, true) == 0 &&
                x.Location.Code.CodeValue == locationCodeDefault)))
            {
                // スリップリストから画面遷移される場合
                // 明細が無い、または入力途中の物品情報と一致する明細が無くなった場合の処理
                // 入力途中の物品情報を削除し新規物品情報開始状態とする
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
            }
        }

        /// <summary>
        /// Leaving must go through here: it resets the slip, removes the view model subscription
        /// and calls the helper's ViewUnloaded before popping and raising OnPageResult.
        /// </summary>
        void PopAsync()
        {
            AllClear();

            // イベントの解放
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;

            // helper
            vcHelper.ViewUnloaded();

            Navigation.PopAsync(false);

            OnPageResult?.Invoke();
        }

        /// <summary>
        /// Reads the default customer code from device preferences, with an empty string meaning no
        /// default customer.
        /// </summary>
        void loadDefaultValues()
        {
            // 得意先デフォルトコードを取得
            initialCustomerCode = Preferences.Get("InitialCustomerCode", "");
        }


        /// <summary>
        /// Input is the first member and therefore 0, the value AddDetail checks when it compares
        /// operatingMode with 0.
        /// </summary>
        public enum Mode
        {
            Input, Edit,
        }

        /// <summary>
        /// The four input steps in flow order; PageStatusUpdate, EnableControls, GetCurrentEntry
        /// and background_Tapped all branch on these values.
        /// </summary>
        private enum PageStatus
        {
            LocationInput, ArticleInput, TotalQuantityInput, QuantityInput,
        }
}
