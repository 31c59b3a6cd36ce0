#nullable disable
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using System.Threading;
using Microsoft.Maui.Layouts;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using Microsoft.Maui.Controls.PlatformConfiguration;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentReservationInspectionPage2 : ContentPage, IBasePage, IArticleInputPage
{
    #region フィールド・コンストラクタ
    /// <summary>VCヘルパー</summary>
    private VCHelper vcHelper;
    /// <summary>プラットフォームサービス</summary>
    private MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods.PlatformService ps;
    /// <summary>ビューモデル</summary>
    private CommonViewModel vmodel;
    /// <summary>ロード時にTrue</summary>
    private bool isLoaded = false;
    /// <summary>画面を閉じたときに呼ぶ処理</summary>
    public Action OnPageResult { get; set; }
    /// <summary>ページステータス</summary>
    private PageStatus pageStatus = PageStatus.LocationInput;
    /// <summary>引当伝票</summary>
    private ShipmentReservationSlip reservationSlip;
    /// <summary>当該明細</summary>
    private ReservationSlipDetail targetReservationDetail = new ReservationSlipDetail();
    /// <summary>明細backup（指示変更のやり直し用）</summary>
    private ReservationSlipDetail targetReservationDetail_bak = new ReservationSlipDetail();
    /// <summary>チェック済件数</summary>
    private int InspectionDoneCount = 0;
    /// <summary>今回入力した数量</summary>
    private Quantity InputQuantity = (Quantity)0;
    /// <summary>当該明細で入力済の合計数量</summary>
    private Quantity TotalQuantity = (Quantity)0;
    /// <summary>ダミー入力欄を使うか</summary>
    private bool IsDummy = false;
    /// <summary>ピッキング登録がタイムアウトしたか</summary>
    private bool IsPickReservationTimeOutError = false;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ShipmentReservationInspectionPage2()
    {
        // The view model is a process-wide singleton, so this subscription outlives the page
        // unless it is removed; PopAsync removes it, and Vmodel_PropertyChanged ignores events
        // while another page is on top.
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        // vcHelper is bound to this page and supplies the platform service used for entry styling,
        // focus, keyboards and the footer menu.
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // Loaded can fire again each time the page comes back into view, for example after the
        // quantity-assist or undone-list page is popped. Entry and label styling is therefore
        // reapplied on every load, while one-time setup is guarded by isLoaded.
        Loaded += (_, _) =>
        {
            // Both the real and the dummy entry report completion as "EL_InputCompleted", so
            // pressing Enter in either one goes through the same state dispatch.
            foreach (var entry in new List<Entry> { InputEntry, InputDummyEntry })
            {
                // 終了時イベント
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            // These InputViews only display values; making them unfocusable keeps focus, and the
            // keyboard, on the input entry.
            foreach (var label in new InputView[] { ReservationNoDisplayLabel, LocationDisplayLabel, ArticleDisplayLabel, QuantityDisplayLabel, TotalQuantityDisplayLabel, InputQuantityDisplayLabel, IndicationDisplayLabel, IndicationDummyDisplayLabel, TotalQuantityInputDisplayLabel, TotalQuantityInputDummyDisplayLabel })
            {
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                ps.SetUnfocusableEntry(label);
            }

            // The first load builds the UI and selects the first detail. Later loads only redraw
            // the controls for the state the page was left in, so progress on the current detail
            // is kept.
            if (isLoaded == false)
            {
                SetUIItems();
                vcHelper.ViewLoaded();
                // ActivityInit runs after SetUIItems and vcHelper.ViewLoaded, because it relies on
                // the location rows already being configured and on vcHelper being ready to accept
                // input modes.
                ActivityInit();
                isLoaded = true;
            }
            else
            {
                // Re-entry path: pageStatus still holds the state from before the page was
                // covered, and EnableControls restores the footer, placeholders and keyboard for
                // it.
                EnableControls(pageStatus);
            }
        };
    }

    /// <summary>
    /// ページの初期化（初回のみ）
    /// </summary>
    private void ActivityInit()
    {
        // 伝票は出荷検品ヘッダ画面が共有ViewModelに置く
        if (vmodel.SlipDict.TryGetValue("Q_ShipmentSlip", out var slip))
        {
            // The `as` cast yields null when the shared entry is not a ShipmentReservationSlip.
            // StartInspection and the SlipNo display both accept null, but the detail lookup below
            // dereferences the slip inside the try, so a missing slip ends in ExceptionHandling
            // with closePage set.
            reservationSlip = slip as ShipmentReservationSlip;
        }
        // Counts the details already inspected and writes the "done/total" counter before any
        // detail is chosen.
        StartInspection(reservationSlip);
        ReservationNoDisplayLabel.Text = reservationSlip?.SlipNo.ToString();
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;
        ArticleImage.IsVisible = false;

        // The label line settings match SetUIItems, and the image stays hidden until
        // EnableControls decides from settings and the image URL whether to show it.
        try
        {
            // 入力モードを初期化
            vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
            // resultDetail collects the location, article and quantity read for the current input.
            // The input mode set just above starts at ArticleCode when ArticleCodeInputSearch is
            // on and at KeyCode otherwise.
            vcHelper.resultDetail = new ResultSlipDetail();

            // 先頭の未検品明細を選択
            targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(vmodel.LoginStatus, reservationSlip.SlipNo.ToString(), 0, true);
            // A null result means there is no detail left to inspect, so the page closes through
            // PopAsync (which also clears the shared slip) instead of opening an empty inspection.
            // Otherwise NextActivation(DetailSelect) opens location input when the warehouse uses
            // locations and the detail has a location code, and article input when it does not.
            if (targetReservationDetail == null)
            {
                // すべて検品済だったときは、画面を閉じる。
                PopAsync();
                return;
            }

            // 選択した明細の次の動作へ
            NextActivation(PageStatus.DetailSelect);
        }
        catch (Exception ex)
        {
            // Initialization failures close the page, because no detail could be selected to work
            // on.
            ExceptionHandling(ex, true);
        }
    }

    /// <summary>
    /// ViewModelのプロパティ変更（ファンクションキー・キー入力）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // The singleton view model raises these events for whatever page is active. Without this
        // check, F-keys pressed on a pushed page such as QuantityInputPage would also fire actions
        // here, or events could arrive before ActivityInit has run.
        var currentPage = (Application.Current.MainPage as AppShell)?.CurrentPage;
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            case "FunctionKey":
                // Each function key acts only if its footer button is visible. The keys therefore
                // offer exactly what the footer shows; F3, for instance, does nothing unless
                // article input is active and some quantity has already been entered.
                switch (vmodel.FunctionKey)
                {
                    case "F1":
                        if (BackButton.IsVisible) BackButton_Clicked(null, null);
                        break;
                    case "F2":
                        if (SwitchButton.IsVisible) SwitchButton_Clicked(null, null);
                        break;
                    case "F3":
                        if (PrevButton.IsVisible) PrevButton_Clicked(null, null);
                        break;
                    case "F4":
                        if (SkipButton.IsVisible) SkipButton_Clicked(null, null);
                        break;
                }
                break;
            case "ReceivedKeyData":
                // Raw key data is handed to vcHelper, which assembles it into scan or key input
                // for the page.
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            case "CompletedKeyData":
                // Completed key data behaves the same as pressing Enter in the entry.
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }
    #endregion

    #region メソッド

    #region イベントハンドラ

    /// <summary>
    /// 背景がタップされたときの処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        Grid inputGrid = null;
        Border scanButton = null;
        // Only the three input states have an input grid and scan button to test against. In
        // DetailSelect and InspectionDone a background tap does nothing.
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
            case PageStatus.LocationInput:
            case PageStatus.QuantityInput:
                // 入力欄
                inputGrid = InputGrid;
                // 読取ボタン
                scanButton = InputScanButton;
                break;
        }
        // 入力欄と読取ボタンがnullでなければ、入力欄及び読取ボタンのタップの判定を行う
        if (inputGrid != null && scanButton != null)
        {
            // The margin value comes from the shared style resources and widens the scan button's
            // hit area on every side.
            var horMargin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

            // 入力欄を基準としたタップ座標を取得
            Point? inputElementPoint = (e.GetPosition(inputGrid));

            // The tap point is taken relative to InputGrid and compared with the scan button's
            // Bounds, so both are measured in the grid's layout space. A hidden button leaves the
            // rect null, and the tap then only dismisses the keyboard.
            Rect? scanButtonRect = null;
            if (scanButton.IsVisible)
            {
                // 読取ボタンの領域にマージンを上下左右に足す
                scanButtonRect = new Rect(scanButton.Bounds.X - horMargin, scanButton.Bounds.Y - horMargin, scanButton.Width + horMargin * 2, scanButton.Height + horMargin * 2);
            }
            // タップされた座標が読取ボタンの領域内であれば、読取ボタンのメソッドを呼び出し、
            // 領域外であれば、ソフトキーボードを隠す処理
            if (inputElementPoint != null && scanButtonRect != null && scanButtonRect.Value.Contains(inputElementPoint.Value.X, inputElementPoint.Value.Y))
            {
                // Example: a button at (100,10) sized 40×40 with a margin of 8 gives the rect
                // (92,2,56,56). A tap at (95,5) lands inside it and counts as pressing the scan
                // button even though it misses the visible button.
                this.ScanButton_Clicked(sender, e);
            }
            else
            {
                // The work is posted back to the main thread because hiding the soft input and
                // toggling visibility are UI operations. The HideSoftInputAsync calls are not
                // awaited.
                Task.Run(async () =>
                {
                    // タブレットで入力エントリのあるグリッド領域外でグリッドタップ後、ソフトキーボードが表示されたままになる現象を防ぐ
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        InputEntry.HideSoftInputAsync(CancellationToken.None);
                        if (IsDummy)
                        {
                            InputDummyEntry.HideSoftInputAsync(CancellationToken.None);
                        }
                        // Hiding the indication area together with the keyboard keeps the
                        // expected-value panel from covering the screen after the keyboard is
                        // dismissed.
                        this.IndicationVisible(false);
                    });
                });
            }
        }
    }

    #region 遷移ボタン

    /// <summary>
    /// 遷移ボタンの有効/無効を設定する
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Both the image and the label of every footer item are switched, so neither can be tapped
        // while a pushed page such as the quantity assist or the undone list is opening.
        this.BackButton.IsEnabled = isEnabled;
        this.BackLabel.IsEnabled = isEnabled;
        this.SwitchButton.IsEnabled = isEnabled;
        this.SwitchLabel.IsEnabled = isEnabled;
        this.PrevButton.IsEnabled = isEnabled;
        this.PrevLabel.IsEnabled = isEnabled;
        this.SkipButton.IsEnabled = isEnabled;
        this.SkipLabel.IsEnabled = isEnabled;
    }
        #endregion 遷移ボタン

        #region 入力確定
        #region ロケーション入力処理

        /// <summary>
        /// ロケーション入力処理（読取ボタンorITFデータ入力時）
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <param name="bartype">バーコード種別</param>
        private void LocationInputProcess(string inputData, string bartype = "")
    {
        // LocationInputProcess validates one location input and, on success, stores it in
        // resultDetail and shows it. It is called for a scan, for Enter and for Skip (with empty
        // text).
        try
        {
            // vcHelper resolves the input to a Location and then runs this callback. If
            // CheckInputLocation throws, for example when the location does not match the detail
            // and blank entry is not allowed, control reaches the catch below.
            vcHelper.LocationInput(inputData, bartype, (Location location) =>
                {
                    CommonFunc.CheckInputLocation(location: location, targetReservationDetail: targetReservationDetail, enableBlankEnterLocation: vmodel.SystemSettings.EnableBlankEnterLocation);
                    // The OK beep is sounded only when vcHelper.scanned is false, that is, for
                    // input that did not come from a scan.
                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }
                    // The resolved code is kept in resultDetail and also shown in the detail area
                    // of the page.
                    vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                    LocationDisplayLabel.Text = location.LocationCode.CodeValue;
                }
                , true
            );
        }
        catch (Exception e)
        {
            // On failure the entries are cleared and location input is reactivated before the
            // exception is rethrown. The rethrow stops LocationInputOperation before
            // NextActivation, so the page stays on location input and the caller's handler shows
            // the error.
            InputEntry.Text = "";
            if (IsDummy)
            {
                InputDummyEntry.Text = "";
            }
            this.LocationInputActivation(false);

            throw e;
        }
    }

    #endregion

    #region 品目入力処理
    /// <summary>
    /// 品目入力処理（読取ボタンorITFデータ入力時）
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="bartype">バーコード種別</param>
    private void ArticleInputProcess(string inputData, string bartype = "")
    {
        // ArticleInputProcess validates one article input. Errors raised before the asynchronous
        // lookup are caught by the outer catch, while errors raised inside the lookup callback are
        // handled by the inner try.
        try
        {
            // With blank entry disallowed, an empty input is rejected at once. The message text
            // reaches ExceptionHandling unchanged, because it matches no error code there.
            if(vmodel.SystemSettings.EnableBlankEnterArticle == false)
            {
                if ((string.IsNullOrEmpty(inputData) == true))
                {
                    throw new Exception("品目を入力してください");
                }
            }
            // The callback can run after this method has returned, which is why it has its own try
            // instead of relying on the outer catch.
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (isSuccess) =>
            {
                if (isSuccess == false)
                {
                    // A failed lookup clears both entries and returns to article input without
                    // showing an error from here.
                    InputEntry.Text = "";
                    if (IsDummy)
                    {
                        InputDummyEntry.Text = "";
                    }
                    this.ArticleInputActivation();
                    return;
                }

                // Attention messages are shown only when the setting is on and the article's text
                // is not empty. The "[CRLF]" markers in the stored text become real line breaks.
                try
                {
                    // 属性メッセージ（入出荷品選択共通）
                    if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled
                        && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                    {
                        this.AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                        this.AttentionMessageCommonLabel.IsVisible = true;
                    }
                    // 属性メッセージ（出荷検品時）
                    if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled
                        && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
                    {
                        this.AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", System.Environment.NewLine);
                        this.AttentionMessageShipmentLabel.IsVisible = true;
                    }

                    // AfterArticleInputProcess can throw UNMATCH_BIGGER_QUANTITY from
                    // CheckQuantity. The catch below routes it to ExceptionHandling, which shows
                    // it as a wrong-shipment error.
                    AfterArticleInputProcess();
                }
                catch (Exception ex)
                {
                    isSuccess = false;
                    ExceptionHandling(ex);
                }
                // Runs on both the success path and the handled-failure path, after the article
                // has been processed.
                vcHelper.IsEnabledNextEvent();
            });
        }
        catch (Exception e)
        {
            // Clears the entries and the shown input quantity, then reopens article input once the
            // error dialog has been closed.
            InputEntry.Text = "";
            if (IsDummy)
            {
                InputDummyEntry.Text = "";
            }
            this.InputQuantityDisplayLabel.Text = "";
            ExceptionHandling(e, false, () =>
            {
                ArticleInputActivation();
            });
        }
    }
    #endregion

    #region
    /// <summary>
    /// 読み取り後の共通処理
    /// </summary>
    private void AfterArticleInputProcess()
    {

        #region QR、又はGS1標準バーコードによる読取時の場合、引当ロットの割当

        // 引当の割当
        if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
        {
            // For QR or GS1 reads, ClearUnusedLot is applied to resultDetail using the login
            // warehouse and the system settings before the quantity is decided.
            CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
        }

        #endregion QR、又はGS1標準バーコードによる読取時の場合、引当ロットの割当

        #region 入力数量の割当

        // The quantity taken from a barcode is used only for label-quantity barcode types or when
        // ITF/JANbowl/GS1 data was kept; anything else counts as 1. Example: an ITF code that
        // matched ITFCode2 with a pack of 12 left resultDetail.Quantity at 12, so InputQuantity is
        // 12. A plain JAN scan gives 1.
        if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) || vcHelper.ArticleInputITFJANbowlData != "")
        {
            // 数量に値があれば数量として入力する。
            if (vcHelper.resultDetail.Quantity != 0)
            {
                // A zero quantity from a quantity-bearing barcode falls back to 1, so each
                // accepted read adds at least one unit.
                InputQuantity = (Quantity)vcHelper.resultDetail.Quantity.Value;
            }
            else
            {
                InputQuantity = (Quantity)1;
            }
        }
        else
        {
            // それ以外の場合は１数量とする。
            InputQuantity = (Quantity)1;
        }

        #endregion 入力数量の割当

        // The pack quantity found from the scanned code is saved before the article is replaced,
        // and restored afterwards. Without that step, the ITF/JANbowl pack size would be lost when
        // the detail's article is copied in.
        var packaged = vcHelper.resultDetail.Article.PackagedQuantity;
        // A clone is used so that later changes to resultDetail.Article, such as setting
        // PackagedQuantity, do not alter targetReservationDetail.Article.
        vcHelper.resultDetail.Article = targetReservationDetail.Article.Clone() as Article;
        vcHelper.resultDetail.Article.PackagedQuantity = packaged;


        CheckQuantity();
    }
    #endregion

    /// <summary>
    /// CheckQuantity rejects a read that would push the accumulated quantity above the detail's
    /// quantity, and otherwise passes it to AddDetail. The throw happens before AddDetail, so
    /// TotalQuantity is unchanged after a rejection.
    /// </summary>
    private void CheckQuantity()
    {

        // 入力数量が指示数量を超えているかのチェック
        if (InputQuantity + TotalQuantity > ((SlipDetail)targetReservationDetail).Quantity)
        {
            // Example: quantity 10, already 8, input 3: 11 > 10, so this throws. An input of 2
            // goes on to AddDetail.
            throw new Exception(ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString());
        }

        // 指示明細書のデータを点検明細書に転記
        this.AddDetail();
    }

    /// <summary>
    /// AddDetail shows the new totals and then either registers the detail (when it is now exactly
    /// complete) or adds the input and waits for the next article read.
    /// </summary>
    private void AddDetail()
    {
        try
        {
            // インジケータを非表示
            this.IndicationVisible(false);

            //入力数量の表示を更新
            InputQuantityDisplayLabel.Text = InputQuantity.ToString();
            //入力合計数量を表示を更新
            TotalQuantityDisplayLabel.Text = (TotalQuantity + InputQuantity).ToString();

            // ①指示数量と検品済の数量が等しい場合、数量入力画面そのままで更新
            if (((SlipDetail)targetReservationDetail).Quantity == (TotalQuantity + InputQuantity))
            {
                // Example: quantity 10, total 4, input 6 gives 10, so the pick is registered at
                // once. TotalQuantity is raised only after RegistHT returns, and
                // InspectionCompletedAction resets it to 0 when it moves on to the next detail 1.5
                // s later.
                RegistHT();

                // 検品済の数量に読取数量を足す
                TotalQuantity += InputQuantity;
            }
            else
            {
                if (vcHelper.scanned == false)
                {
                    // For a partial count the OK beep is sounded only for input that was not
                    // scanned, and the page goes back to article input for the next read of the
                    // same detail.
                    vmodel.BeepOK();
                }

                // 検品済の数量に読取数量を足す
                TotalQuantity += InputQuantity;

                this.ArticleInputActivation();
            }

            vcHelper.IsEnabledNextEvent();
        }
        catch (Exception e)
        {
            // Failures here, including errors from the pick-registration API inside RegistHT, are
            // shown while the page stays open.
            this.ExceptionHandling(e, closePage: false);
        }
    }

    #region 追加関連メソッド

    /// <summary>
    /// QRコード、又はGS1標準バーコードの情報をセットする。
    /// </summary>
    /// <param name="qrGs1Data">パースされたQRコード、又はGS1標準バーコードデータ</param>
    /// <param name="inputMode">入力モード</param>
    /// <param name="checkLot"></param>
    /// <param name="afterSetData">バーコードから品目情報をセットした後の処理</param>
    public void SetQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, InputMode inputMode, bool checkLot, Action<bool> afterSetData)
    {
        // SetQrGs1Data is the public entry point for parsed QR/GS1 data. It accepts only the
        // current detail's article: when CheckArticleInspectionWorking does not match,
        // UNMATCH_ARTICLE2 is thrown, and ExceptionHandling shows that as a wrong-shipment error.
        try
        {
            var result = new List<Article>();

            // 現在の点検アイテムチェック
            // 既に該当の商品で操作している場合
            if (CommonFunc.CheckArticleInspectionWorking(qrGs1Data.barcode, inputMode, ((SlipDetail)targetReservationDetail).Article))
            {
                //品目情報をセット
                result.Add((((SlipDetail)targetReservationDetail).Article.Clone() as Article)!);
            }
            else
            {
                // No other articles are looked up, because this page inspects exactly one detail
                // at a time.
                throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
            }

            // 入力チェック。エラーがあれば、Catchに飛ぶ。
            CommonFunc.CheckInputArticle(article: result[0], targetReservationDetail: targetReservationDetail, enableBlankEnterArticle: vmodel.SystemSettings.EnableBlankEnterArticle, postProcess: () =>
            {
                // From here on the work happens in the postProcess lambda that CheckInputArticle
                // is given. The article stored is the clone of the detail's article, not a search
                // result.
                vcHelper.resultDetail.Article = result[0];

                // 入数をセット
                if (decimal.TryParse(qrGs1Data.quantity, out decimal p) == false)
                {
                    // A quantity that does not parse counts as 0, which later means "use the pack
                    // quantity" or, failing that, 1.
                    p = 0;
                }
                vcHelper.DecimalCheck(p);
                vcHelper.resultDetail.Quantity = (Quantity)p;

                // labelPackageQuantityString is set only for a non-zero quantity. DispQuantity
                // later uses it to prefill the quantity entry.
                if (vcHelper.resultDetail.Quantity != 0)
                {
                    vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                }

                // For GS1, the scanned code is compared with ITFCode1, 2 and 3 to pick the pack
                // size. A quantity already carried by the barcode wins, and the pack quantity is
                // used only when the barcode carried none. Example: a match on ITFCode2 with a
                // blank quantity sets Quantity to ITFPackagedQuantity2.
                if (inputMode == InputMode.GS1)
                {
                    // GS1標準バーコードの場合は、入数を特定
                    if (vcHelper.resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;

                        if (vcHelper.resultDetail.Quantity == 0)
                        {
                            vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                        }
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;

                        if (vcHelper.resultDetail.Quantity == 0)
                        {
                            vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                        }
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;

                        if (vcHelper.resultDetail.Quantity == 0)
                        {
                            vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                        }
                    }
                }
            });

            // ロット
            vcHelper.resultDetail.Lot = "";
            // シリアルNo
            vcHelper.resultDetail.Lot2 = "";

            // GS1標準バーコードの場合、vcHelper.ArticleInputITFJANbowlDataに値を設定する。
            if (inputMode == InputMode.GS1)
            {
                // Storing the GS1 code in ArticleInputITFJANbowlData makes
                // AfterArticleInputProcess use resultDetail.Quantity instead of counting 1.
                vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
            }
            else
            {
                // For QR input the field is cleared so that data from an earlier ITF/JANbowl read
                // cannot switch quantity handling on.
                vcHelper.ArticleInputITFJANbowlData = "";
            }

            // afterSetData is called only after the article, quantity, lot fields and ITF/JANbowl
            // data are all set. Lot and Lot2 are cleared just before, after the postProcess step.
            afterSetData(true);

        }
        catch (Exception)
        {
            // Errors pass through unchanged to the caller's handler.
            throw;
        }
    }

    /// <summary>
    /// ArticleKeyCodeInputProcessSub checks a typed or key-coded article input against the current
    /// detail and sets up resultDetail and the pack quantity for the read.
    /// </summary>
    public void ArticleKeyCodeInputProcessSub(string inputData, InputMode inputMode)
    {
        // バーコードデータチェック（バーコード文字数チェック）
        int charLimit = 32;
        // Length limits: 32 by default (ITF, KeyCode and similar), 50 for article codes and
        // JANbowl modes, and Article.MAX_LENGTH_NAME1 for name input. Example: a 40-character ITF
        // input exceeds 32 and raises BARCODE_LENGTH_OVER.
        if (inputMode == InputMode.ArticleCode)
        {
            charLimit = 50;
        }
        else if (inputMode == InputMode.ArticleName)
        {
            charLimit = Article.MAX_LENGTH_NAME1;
        }
        else if (inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
        {
            charLimit = 50;
        }

        if (inputData.Length > charLimit)
        {
            throw new Exception(ErrInfo.ErrCode.BARCODE_LENGTH_OVER.ToString());
        }

        // コードで検索
        List<Article> result = new List<Article>();

        // With blank entry allowed, an empty input is accepted with a placeholder Article, but the
        // postProcess lambda below still assigns a clone of the detail's article to resultDetail.
        if (vmodel.SystemSettings.EnableBlankEnterArticle && inputData == "")
        {
            // 空入力時は品目は不定
            Article article = new Article();
            result.Add(article);
        }
        else if (CommonFunc.CheckArticleInspectionWorking(inputData, inputMode, ((SlipDetail)targetReservationDetail).Article))
        {
            //品目情報をセット
            result.Add((((SlipDetail)targetReservationDetail).Article.Clone() as Article)!);
        }
        else
        {
            // Input that does not identify the detail's article is rejected as a mismatch instead
            // of being looked up elsewhere.
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
        }

        // ArticleSearchList is set to the list built here: the placeholder Article for a blank
        // input, otherwise a clone of the detail's article.
        vcHelper.ArticleSearchList = result;

        // ITFデータを保持しておく
        if (inputMode == InputMode.ITF || inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
        {
            // The raw code is kept for ITF and JANbowl modes, because AfterArticleInputProcess
            // uses its presence to take the pack quantity as the count.
            vcHelper.ArticleInputITFJANbowlData = inputData;
        }
        else
        {
            vcHelper.ArticleInputITFJANbowlData = "";
        }

        #region 入数の割当
        // Each branch that does not throw adds exactly one article, so the CheckInputArticle call
        // below is made.
        if (result.Count == 1)
        {
            // 入力チェック。エラーがあれば、Catchに飛ぶ。
            CommonFunc.CheckInputArticle(article: result[0], targetReservationDetail: targetReservationDetail, enableBlankEnterArticle: vmodel.SystemSettings.EnableBlankEnterArticle, postProcess: () =>
            {
                vcHelper.resultDetail.Article = ((SlipDetail)targetReservationDetail).Article.Clone() as Article;

                // Unlike the GS1 path, an ITF match sets Quantity from the pack quantity directly.
                // Example: the input equals ITFCode1 with a pack of 6, so Quantity is 6 and
                // AfterArticleInputProcess counts 6.
                if (inputMode == InputMode.ITF)
                {
                    // ITFバーコードの場合は、入数を特定
                    if (vcHelper.resultDetail.Article.ITFCode1 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                        vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode2 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                        vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode3 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                        vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                    }
                }
                else if (inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
                {

                    // JANbowlコードに一致すれば入数を特定し、一致しなければvcHelper.ArticleInputITFJANbowlDataを空にする。
                    if (vcHelper.resultDetail.Article.JANbowlCode1 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                        vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                    }
                    else if (vcHelper.resultDetail.Article.JANbowlCode2 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                        vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                    }
                    else if (vcHelper.resultDetail.Article.JANbowlCode3 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                        vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                    }
                    else
                    {
                        // A JANbowl code that matches none of the three slots clears the kept
                        // data, so AfterArticleInputProcess counts 1 for this read unless the
                        // barcode type is a label-quantity type.
                        vcHelper.ArticleInputITFJANbowlData = "";
                    }
                }
            });
        }
        // 複数の候補があれば、品目選択画面を開く処理は、ファンクション側で行う（VCHelperに載せる処理がない）
        #endregion
    }
    #endregion
    #region 数量入力処理
    /// <summary>
    /// 数量入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="barType">バーコード種別</param>
    private void QuantityInputProcess(string inputData, string barType = "")
    {
        // QuantityInputProcess parses a quantity input, then checks it against the remaining
        // quantity and adds it.
        try
        {
            // 数量は空欄は許容しない
            if (vmodel.SystemSettings.EnableBlankEnterQuantity == false)
            {
                // When blank quantities are disallowed, an empty input only sounds the NG beep and
                // returns. The page stays on quantity input and shows no error dialog.
                if (string.IsNullOrEmpty(inputData) == true)
                {
                    vmodel.BeepNG();
                    return;
                }
            }

            // inQty stays 0 if QuantityInput does not call back. A blank quantity accepted under
            // EnableBlankEnterQuantity therefore adds nothing unless vcHelper supplies a value.
            Quantity inQty = (Quantity)0;

            // 数量の空白チェック
            vcHelper.QuantityInput(inputData, barType,(decimal qty)=>{
                inQty = (Quantity)qty;
            });

            // inQty is read right after QuantityInput returns, so only a callback that runs before
            // it returns affects InputQuantity.
            InputQuantity = inQty;

            // 指示数量、検品済の数量を比較し、
            // 入力数量が指示数量を超えているかチェック処理
            CheckQuantity();
        }
        catch (Exception ex)
        {
            // On error, both entries and the shown input quantity are cleared, and quantity input
            // is reopened after the error dialog is closed.
            InputEntry.Text = "";
            if (IsDummy)
            {
                InputDummyEntry.Text = "";
            }
            this.InputQuantityDisplayLabel.Text = "";
            ExceptionHandling(ex, false, () =>
            {
                this.QuantityInputActivation(false);
            });
        }
    }

    /// <summary>
    /// 数量入力補助
    /// </summary>
    private void QuantityInputAssist()
    {
        // QuantityInputAssist opens QuantityInputPage for the current article and copies its
        // result back into the entry. The try covers only the synchronous part; exceptions inside
        // the posted lambda do not reach this catch.
        try
        {
            // 遷移ボタンを無効にする
            this.TransitionButtonEnabled(isEnabled: false);

            // UI処理を非同期で実行する
            Task.Run(() =>
            {
                // Task.Run followed by BeginInvokeOnMainThread returns to the UI thread for the
                // page push. The transition buttons are already disabled so that a second tap
                // cannot push another page.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // 数量入力補助画面の表示
                    var quantityInputPage = new QuantityInputPage();

                    #region キー情報の渡し

                    // 入数
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();

                    // 品目単位
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                    #endregion
                    
                    // The handlers are attached after PushAsync completes, which is still before
                    // the pushed page can disappear.
                    await this.Navigation.PushAsync(quantityInputPage, false);
                    quantityInputPage.Disappearing += (sender, e) =>
                    {
                        // After an auto logout the result is ignored, so the page is not changed
                        // while logout is in progress.
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }

                        // 入力エリアに数量を戻す
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            // Without a hardware keyboard, QuantityInputActivation runs first and
                            // the text is set afterwards. The activation clears the entries and
                            // prefills them through DispQuantity, so setting the text first would
                            // be overwritten.
                            if (vmodel.DeviceHasHardwareKeyboard == false)
                            {
                                this.QuantityInputActivation(false);
                                if (IsDummy)
                                {
                                    InputDummyEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                }
                                else
                                {
                                    InputEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                }
                            }
                            else
                            {
                                // With a hardware keyboard, only the text and the state are set,
                                // and EnableControls refocuses the entry for quantity input
                                // without clearing it.
                                if (IsDummy)
                                {
                                    InputDummyEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                }
                                else
                                {
                                    InputEntry.Text = quantityInputPage.TotalQuantity.ToString();
                                }
                                pageStatus = PageStatus.QuantityInput;
                                // 入力欄にフォーカス
                                this.EnableControls(pageStatus);
                            }

                        }

                        // The assist page's fields are reset after their values have been read, so
                        // they do not carry over into a later use of that page.
                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = (Quantity)0;
                    };

                    // ページを閉じた時にアクションを設定
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        // AfterDisappearing handles focus once the pop has finished. The 500 ms
                        // delay lets the navigation animation end before focus moves and the soft
                        // keyboard opens.
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }

                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // 画面遷移のアニメーションを待つ→フォーカスを入力ボックスに移動→ソフトキーボード表示時→自動ログインタイマがリセット
                            await Task.Delay(500);

                            if (IsDummy)
                            {
                                ps.LayoutSubviewsAction(InputEntry, InputDummyEntry);
                            }
                            else
                            {
                                // Selecting the whole value means the next keystroke replaces the
                                // returned quantity instead of appending to it.
                                InputEntry.SelectionLength = 0;
                                InputEntry.CursorPosition = 0;
                                InputEntry.SelectionLength = InputEntry.Text.Length;

                                vcHelper.QuantitySetFocus(InputEntry);
                            }
                            if (vmodel.DeviceHasHardwareKeyboard == false)
                            {
                                this.IndicationVisible(true);
                            }
                        });
                    };

                    // 1秒待機後に遷移ボタンを有効に戻す
                    await Task.Delay(1000).ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // The transition buttons are turned back on 1 s after the push, whether or
                        // not the assist page is still open.
                        this.TransitionButtonEnabled(isEnabled: true);
                    }));
                });
            });
        }
        catch (Exception)
        {
            // If the push setup fails synchronously, the buttons are turned back on before the
            // exception is rethrown, so the footer does not stay disabled.
            this.TransitionButtonEnabled(isEnabled: true);
            throw;
        }
    }
    #endregion

    #endregion

    #region フォーカス取得/入力ボックスタップ
    /// <summary>
    /// 入力ボックスタップ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputEntry_Touch(object sender, TappedEventArgs e)
    {
        // Tapping the entry shows the indication area with the expected value, and with the
        // running total when the page is in quantity input.
        this.IndicationVisible(true);
    }

    #endregion
        #endregion イベントハンドラ

        #region オーバーライド
        /// <summary>
        /// 戻るキー機能を無効にする
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the system back action. Leaving the page is possible only
        // through the footer Back button or F1, which go through BackActivation.
        return true;
    }

    #endregion

    #region ボタンタップ
    /// <summary>
    /// 戻るボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        //戻る
        this.PageStatusUpdate(element: "EL_Back");
    }
    /// <summary>
    /// The input-mode switch acts only during article input, matching the only state in which the
    /// switch button offers input change.
    /// </summary>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            this.PageStatusUpdate(element: "EL_InputChange");
        }
    }
    /// <summary>
    /// 切替ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        // The same footer button means "change input mode" in article input and "quantity assist"
        // in quantity input. EnableControls sets its image and label to match.
        if (pageStatus == PageStatus.ArticleInput)
        {
            //切替
            this.PageStatusUpdate(element: "EL_InputChange");
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            //数量入力補助呼び出し
            this.PageStatusUpdate(element: "EL_Assist");
        }
    }
    /// <summary>
    /// 前へボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PrevButton_Clicked(object sender, EventArgs e)
    {
        this.PageStatusUpdate(element: "EL_Prev");
    }

    /// <summary>
    /// 無ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        this.PageStatusUpdate(element: "EL_Skip");
    }

    /// <summary>
    /// 読取ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        // GetCurrentEntry returns InputEntry, so the soft keyboard is hidden before the scanner
        // page opens.
        if (GetCurrentEntry() is Entry)
        {
            // スキャナー押下時はハードウェアキーボードの状態に関わらずソフトキーボードを隠す
            InputEntry.HideSoftInputAsync(CancellationToken.None);
        }
        vcHelper.ShowScannerPage(false);
    }
    /// <summary>
    /// 一覧アイコンをタップしたときの処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputListIcon_Clicked(object sender, EventArgs e)
    {
        // Opens the list of uninspected details so the operator can jump to another detail.
        this.TransitionInspectionUndoneList();
    }
    #endregion
    #endregion


    #region 画面ステータス更新
    /// <summary>
    /// 画面ステータスの更新を行う
    /// </summary>
    /// <param name="element">発動タイミング</param>
    public void PageStatusUpdate(string element = "")
    {
        // PageStatusUpdate dispatches one element to the handler for the current state.
        // vcHelper.isPageStatusUpdate is raised for the duration of the dispatch.
        try
        {
            // 品目情報更新中も、処理が動いているので、ステータスの更新は排他すること。
            vcHelper.isPageStatusUpdate = true;

            // DetailSelect and InspectionDone have no case, so input that arrives during the 1.5 s
            // completion pause is ignored.
            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    this.ArticleInputOperation(element: element);
                    break;
                case PageStatus.LocationInput:
                    this.LocationInputOperation(element: element);
                    break;
                case PageStatus.QuantityInput:
                    this.QuantityInputOperation(element: element);
                    break;
            }
        }
        catch (Exception exc)
        {
            // The finally block still refreshes the auto-logout timer and lowers
            // isPageStatusUpdate after an error.
            this.ExceptionHandling(ex: exc, closePage: false);
        }
        finally
        {
            // 自動ログアウトタイマーを更新
            AutoLogoutManager.UpdateAutoLogoutTimer();

            // 解除
            vcHelper.isPageStatusUpdate = false;
        }

    }

    #region ロケーション入力操作
    /// <summary>
    /// ロケーション入力操作
    /// </summary>
    /// <param name="element">発動タイミング</param>
    private void LocationInputOperation(string element)
    {
        // LocationInputOperation handles the location state. Completion, Skip and Back are blocked
        // while vcHelper.IsEnabledNextEvent(false) returns false.
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Back")
            {
                // 押下不可時は処理しない。
                if (vcHelper.IsEnabledNextEvent(false) == false)
                {
                    return;
                }
            }
            switch (element)
            {
                // While text is present the scan button is hidden, and it comes back when the
                // field is emptied. ScanButtonOff turns this off entirely.
                case "EL_TextChange":
                    // 自動確定可能
                    if (vmodel.ScanButtonOff)
                    {
                        break;
                    }
                    if (IsDummy)
                    {
                        //読取ボタンの表示切替
                        this.InputDummyScanButton.IsVisible = InputDummyEntry.Text == "";
                    }
                    else
                    {
                        //読取ボタンの表示切替
                        this.InputScanButton.IsVisible = InputEntry.Text == "";
                    }
                    break;
                // Scanner input uses the data and barcode type that vcHelper received.
                // NextActivation is reached only if LocationInputProcess did not throw.
                case "EL_InputScan":
                    // 入力欄のロケーション入力処理(バーコードスキャン時：値は指定しない)
                    this.LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);

                    // 品目入力への遷移判断
                    this.NextActivation(PageStatus.LocationInput);
                    break;
                case "EL_InputCompleted":
                    if (IsDummy)
                    {
                        this.LocationInputProcess(InputDummyEntry.Text, "");
                    }
                    else
                    {
                        this.LocationInputProcess(InputEntry.Text, "");
                    }
                    // 品目入力への遷移判断
                    this.NextActivation(PageStatus.LocationInput);
                    break;
                // Skip submits an empty location. Whether that is accepted depends on
                // CheckInputLocation with EnableBlankEnterLocation, and the Skip button is visible
                // only when that setting is on.
                case "EL_Skip":
                    InputEntry.Text = "";
                    InputDummyEntry.Text = "";
                    // 入力欄のロケーション入力処理(表示ボタン選択時：値を指定する)
                    this.LocationInputProcess(inputData: InputEntry.Text, bartype: "");

                    // 品目入力への遷移判断
                    this.NextActivation(PageStatus.LocationInput);
                    break;
                // Back from location input releases the pick reservation (unless registration
                // timed out) and closes the page.
                case "EL_Back":
                    // 検品選択への遷移判断
                    this.BackActivation(PageStatus.LocationInput);
                    break;
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(ex: exc, closePage: false);
        }
    }
    #endregion
    #endregion

        /// <summary>
        /// 品番入力時の処理
        /// </summary>
        /// <param name="element"></param>
        private void ArticleInputOperation(string element)
        {
            try
            {
                // In article input, completion, Skip and Back are blocked while
                // vcHelper.IsEnabledNextEvent() returns false.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (IsDummy)
                        {
                            // In dummy mode the text typed into the dummy entry is copied into
                            // InputEntry, so the other code reads a single field.
                            InputEntry.Text = InputDummyEntry.Text;
                        }
                        if (!vmodel.ScanButtonOff)
                        {
                            this.InputScanButton.IsVisible = (InputEntry.Text == "");
                            if (IsDummy)
                            {
                                this.InputDummyScanButton.IsVisible = (InputDummyEntry.Text == "");
                            }
                        }
                        break;

                    case "EL_InputScan": // スキャン
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    case "EL_InputCompleted":
                        if (IsDummy)
                        {
                            ArticleInputProcess(InputDummyEntry.Text);
                        }
                        else
                        {
                            ArticleInputProcess(InputEntry.Text);
                        }
                        break;

                    case "EL_InputChange": // コード入力／ＪＡＮ入力／ＩＴＦ入力／QRコード入力
                        // Moves to the next article input mode, with DisplayArticleCode as an
                        // input. ArticleInputActivation then refreshes the placeholder and the
                        // expected value for the new mode.
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, true);
                        ArticleInputActivation();
                        break;

                    case "EL_Prev":
                        // Prev returns to quantity input for the same detail only when something
                        // has been counted already. This is the same condition under which
                        // EnableControls shows the Prev button.
                        if (TotalQuantity > 0)
                        {
                            vmodel.BeepOK();
                            QuantityInputActivation();
                        }
                        break;

                    case "EL_Skip":
                        // 品番テキストボックスをクリアする
                        InputEntry.Text = "";
                        InputDummyEntry.Text = "";
                        ArticleInputProcess(InputEntry.Text);
                        break;

                    case "EL_Article_Select":
                        // Re-runs the post-read step on the current resultDetail without a new
                        // read, including the quantity check and registration.
                        AfterArticleInputProcess();
                        break;

                    case "EL_Back": // 戻る
                        // 入力済み数量が０以外
                        if (TotalQuantity > 0)
                        {
                            vcHelper.ShowWarningMessage("警告", "入力中のデータがあります。\r\n破棄しますか？", () =>
                            {
                                SlipDetailClear();
                                BackActivation(PageStatus.DetailSelect);
                            }, ArticleInputActivation, "はい", "いいえ");
                        }
                        else
                        {
                            BackActivation(PageStatus.ArticleInput);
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
        /// 数量入力時の処理
        /// </summary>
        /// <param name="element"></param>
        private void QuantityInputOperation(string element)
        {
            try
            {
                // In quantity input, completion, Skip and Assist are blocked while
                // vcHelper.IsEnabledNextEvent() returns false; Back is not gated here.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                {
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (IsDummy)
                        {
                            InputEntry.Text = InputDummyEntry.Text;
                        }
                        // Quantity input uses its own ScanButtonOffQuantity setting instead of
                        // ScanButtonOff.
                        if (!vmodel.ScanButtonOffQuantity)
                        {
                            this.InputScanButton.IsVisible = (InputEntry.Text == "");
                            if (IsDummy)
                            {
                                this.InputDummyScanButton.IsVisible = (InputDummyEntry.Text == "");
                            }
                        }
                        break;
                    case "EL_InputScan": // スキャン
                        QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    case "EL_InputCompleted":
                        if (IsDummy)
                        {
                            QuantityInputProcess(InputDummyEntry.Text);
                        }
                        else
                        {
                            QuantityInputProcess(InputEntry.Text);
                        }
                        break;

                    case "EL_Skip":
                        // 品番テキストボックスをクリアする
                        InputEntry.Text = "";
                        // Skip submits an empty quantity. When blank quantities are disallowed,
                        // QuantityInputProcess only beeps NG.
                        InputDummyEntry.Text = "";
                        QuantityInputProcess(InputEntry.Text);
                        break;

                    case "EL_Assist": // アシスト
                        QuantityInputAssist();
                        break;

                    case "EL_Back": // 戻る
                        InputEntry.HideSoftInputAsync(CancellationToken.None);
                        // Back discards the quantity read for this input and returns to article
                        // input. TotalQuantity is kept, so Prev can still return to quantity
                        // input.
                        vcHelper.resultDetail.Quantity = 0;
                        BackActivation(PageStatus.QuantityInput);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 次の処理を有効にする
        /// </summary>
        /// <param name="status"></param>
        private void NextActivation(PageStatus status)
        {
            // NextActivation chooses the input that opens a detail. DetailSelect and QuantityInput
            // follow the same rule: location input when locations are in use and the detail has a
            // location code, otherwise article input. Example: a detail located at a non-empty
            // code opens location input, while one with an empty code skips straight to article
            // input.
            switch (status)
            {
                case PageStatus.DetailSelect:
                    // 品番名表示部を非表示にする
                    this.AttentionMessageCommonLabel.IsVisible = false;
                    this.AttentionMessageShipmentLabel.IsVisible = false;
                    if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) || targetReservationDetail.Location.Code.CodeValue == "")
                    {
                        ArticleInputActivation();
                    }
                    else
                    {
                        LocationInputActivation();
                    }
                    break;

                // A location that passed its check always leads to article input.
                case PageStatus.LocationInput:
                    ArticleInputActivation();
                    break;

                case PageStatus.QuantityInput:
                    this.AttentionMessageCommonLabel.IsVisible = false;
                    this.AttentionMessageShipmentLabel.IsVisible = false;
                    if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) || targetReservationDetail.Location.Code.CodeValue == "")
                    {
                        ArticleInputActivation();
                    }
                    else
                    {
                        LocationInputActivation();
                    }
                    break;
            }
        }

        /// <summary>
        /// 前処理を有効にする
        /// </summary>
        /// <param name="status"></param>
        private void BackActivation(PageStatus status)
        {
            // BackActivation maps the current state to the previous step. Leaving from the first
            // applicable step releases the pick reservation and closes the page.
            switch (status)
            {
                case PageStatus.DetailSelect:
                    if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) || targetReservationDetail.Location.Code.CodeValue == "")
                    {
                        this.AttentionMessageCommonLabel.IsVisible = false;
                        this.AttentionMessageShipmentLabel.IsVisible = false;
                        ArticleInputActivation();
                    }
                    else
                    {
                        LocationInputActivation();
                    }
                    break;
                case PageStatus.LocationInput:
                    // The release is skipped after a timed-out registration. The flag comes from
                    // the out parameter of Shipment_PickReservation in RegistHT.
                    if (!IsPickReservationTimeOutError)
                    {
                        ZSAPIAccess.Shipment_StopPickReservation(vmodel.LoginStatus, reservationSlip.SlipNo);
                    }
                    PopAsync();
                    break;
                case PageStatus.ArticleInput:
                    // From article input, Back goes to location input only when that step applies
                    // to this detail. Otherwise article input was the first step, so the
                    // reservation is released and the page closes.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && targetReservationDetail.Location.Code.CodeValue != "")
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        if (!IsPickReservationTimeOutError)
                        {
                            ZSAPIAccess.Shipment_StopPickReservation(vmodel.LoginStatus, reservationSlip.SlipNo);
                        }
                        PopAsync();
                    }
                    break;
                case PageStatus.QuantityInput:
                    ArticleInputActivation();
                    break;
            }
        }

        /// <summary>
        /// 場所入力を変表示する
        /// </summary>
        private void LocationInputActivation(bool isBack = false)
        {
            // Every activation clears both entries, hides the indication area, sets pageStatus and
            // then calls EnableControls, so the footer and placeholders always match the new
            // state.
            InputEntry.Text = "";
            InputDummyEntry.Text = "";
            IndicationVisible(false);
            pageStatus = PageStatus.LocationInput;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(InputEntry);
            // The entry was just cleared, so this sets the selection length to 0.
            InputEntry.SelectionLength = InputEntry.Text.Length;
        }

        /// <summary>
        /// 品番入力を表示する
        /// </summary>
        private void ArticleInputActivation()
        {
            InputEntry.Text = "";
            InputDummyEntry.Text = "";
            // The previous read's label quantity is cleared here, so it cannot prefill the
            // quantity entry for a later read.
            vcHelper.labelPackageQuantityString = "";
            IndicationVisible(false);
            pageStatus = PageStatus.ArticleInput;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(InputEntry);
            InputEntry.SelectionLength = InputEntry.Text.Length;
        }

        /// <summary>
        /// 数量入力を表示する
        /// </summary>
        private void QuantityInputActivation(bool isWait = false)
        {
            InputEntry.Text = "";
            InputDummyEntry.Text = "";
            IndicationVisible(false);
            // After clearing, DispQuantity prefills the quantity from the last barcode's quantity,
            // preferring the lot-input string when it is set.
            DispQuantity();
            pageStatus = PageStatus.QuantityInput;
            EnableControls(pageStatus);
            if (IsDummy)
            {
                InputDummyEntry.SelectionLength = 0;
            }
            else
            {
                InputEntry.SelectionLength = 0;
            }
            // The short delay lets the control and focus changes above finish before
            // UpdateFocusStateAsync runs. The delegate runs on a pool thread, so UpdateFocusStateAsync
            // is not on the UI thread here.
            Task.Run(async () =>
            {
                await Task.Delay(20);
                // Focus and selection are finished asynchronously by UpdateFocusStateAsync, which
                // posts them to the main thread.
                UpdateFocusStateAsync(isWait);
            });
        }

        /// <summary>
        /// 検品完了処理を表示する
        /// </summary>
        private void InspectionDoneActivation()
        {
            // In the done state the input grid and entry are hidden and the done label is shown
            // until InspectionCompletedAction moves on.
            pageStatus = PageStatus.InspectionDone;
            EnableControls(pageStatus);
            InputEntry.HideSoftInputAsync(CancellationToken.None);
        }

        /// <summary>
        /// 例外処理
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="closePage"></param>
        /// <param name="afterAction"></param>
        private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
        {
            string caption = "エラー";
            string errMessage = "";

            // When vcHelper cannot supply a message, the inner exception's message is preferred
            // and any text already in errMessage is appended.
            if (!vcHelper.GetErrorMessage(ex, ref caption, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            ErrInfo errInfo = new ErrInfo();
            // Errors thrown with an ErrCode name as their message are mapped to display text here.
            // INIT means no code matched, and the raw text is shown as is.
            ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
            if (errCode != ErrInfo.ErrCode.INIT)
            {
                errMessage = errInfo.Message(errCode);
                // 予定数を引当数に置き換える
                if (ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString() || ex.Message == ErrInfo.ErrCode.UNMATCH_SMALLER_QUANTITY.ToString())
                {
                    // Quantity errors use the allocation wording "引当数" in place of "予定数".
                    errMessage = errMessage.Replace("予定数", "引当数");
                }
            }

            // Mismatch codes are shown through the dedicated inspection-error dialog with their
            // own caption. In this branch closePage has no effect; only afterAction runs after the
            // dialog is dismissed.
            if (ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString() || ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString() || ex.Message == ErrInfo.ErrCode.UNMATCH_LOCATION.ToString() || ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString())
            {
                IndicationVisible(false);
                caption = "誤 出 荷";
                vcHelper.ShowInspectionErrorMessage(caption, errMessage, () =>
                {
                    if (afterAction != null)
                    {
                        afterAction();
                    }
                });
            }
            else
            {
                vcHelper.ShowErrorMessage(caption, errMessage, async () =>
                {
                    // A duplicate-login or remote-logout message sends the user to the logout page
                    // instead of running afterAction.
                    if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                    {
                        await Navigation.PushAsync(new Views.Login.LogoutPage(), false);
                    }
                    else if (errMessage.Contains("ピッキング済み"))
                    {
                        // When the detail turns out to be already picked, the slip is reloaded and
                        // the next uninspected detail is selected. A missing slip or no remaining
                        // detail closes the page instead.
                        ShipmentReservationSlip tmp = ZSAPIAccess.ShipmentReservation_Select(vmodel.LoginStatus, reservationSlip.SlipNo);
                        if (tmp == null)
                        {
                            PopAsync();
                            return;
                        }

                        StartInspection(tmp);

                        vcHelper.resultDetail = new ResultSlipDetail();
                        SlipDetailClear();

                        targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(vmodel.LoginStatus, reservationSlip.SlipNo.ToString(), 0, true);
                        if (targetReservationDetail == null)
                        {
                            PopAsync();
                            return;
                        }
                        // QuantityInput as the argument applies the same location-or-article rule
                        // as opening a new detail.
                        NextActivation(PageStatus.QuantityInput);
                    }
                    else if (closePage || errMessage.Contains("検品完了済み"))
                    {
                        // closePage, or a message saying inspection is already complete, closes
                        // the page. Any other error returns through afterAction.
                        PopAsync();
                    }
                    else
                    {
                        if (afterAction != null)
                        {
                            afterAction();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// HT登録処理
        /// </summary>
        private void RegistHT()
        {
            // RegistHT registers the completed detail. The out parameter records whether
            // registration timed out, and that flag controls both the reservation release on Back
            // and label printing in dummy mode.
            InputEntry.HideSoftInputAsync(CancellationToken.None);

            vmodel.BeepLineEntry();
            var slip = ZSAPIAccess.Shipment_PickReservation(vmodel.LoginStatus, reservationSlip.SlipNo, targetReservationDetail.DetailNo, out IsPickReservationTimeOutError);

            // The done state is shown first. InspectionCompletedAction waits 1.5 s before loading
            // the next detail, so the operator sees the completion.
            InspectionDoneActivation();
            // 検品完了を見せてから、次の明細へ（最終明細なら完了）
            InspectionCompletedAction(slip);
            // Label printing runs on a background task so it does not hold up the UI, and only
            // when LabelOutStockSlip is configured.
            Task.Run(() =>
            {
                if (vmodel.SystemSettings.LabelOutStockSlip != "")
                {
                    if (!IsDummy)
                    {
                        vcHelper.ShowLabelPrintDialog(PrintingCategory.ShipmentSlip, slip);
                    }
                    else
                    {
                        // In dummy mode, printing is skipped after a timeout. Otherwise a separate
                        // LoginStatus is built from the user, guest and customer, a new Warehouse
                        // carrying only the login warehouse code, and a Worker whose code is
                        // DummyInspectionWorkerCode. The returned slip is given that worker and
                        // the login's guest and customer before printing.
                        if (!IsPickReservationTimeOutError)
                        {
                            var status = new LoginStatus();
                            var wh = new Warehouse();
                            var worker = new Worker();

                            status.Warehouse = wh;
                            status.Worker = worker;
                            status.User = vmodel.LoginStatus.User;
                            status.GuestCode = vmodel.LoginStatus.GuestCode;
                            status.Customer = vmodel.LoginStatus.Customer;

                            wh.Code.CodeValue = vmodel.LoginStatus.Warehouse.Code.CodeValue;
                            worker.Code.CodeValue = vmodel.SystemSettings.DummyInspectionWorkerCode;
                            slip.Worker = worker;
                            slip.GuestCode = vmodel.LoginStatus.GuestCode;
                            slip.Customer = vmodel.LoginStatus.Customer;

                            vcHelper.ShowLabelPrintDialog(PrintingCategory.ShipmentSlip, slip, status);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// 伝票明細クリア
        /// </summary>
        private void SlipDetailClear()
        {
            // SlipDetailClear resets the per-detail counters and their labels. It is used when
            // switching details, after registration and when a partial count is discarded.
            TotalQuantityDisplayLabel.Text = ""; // 合計数
            InputQuantityDisplayLabel.Text = ""; // 入力数
            // 品番毎 入力数 クリア
            TotalQuantity = 0;
            InputQuantity = 0;
            this.AttentionMessageCommonLabel.IsVisible = false;
            this.AttentionMessageShipmentLabel.IsVisible = false;
        }

        /// <summary>
        /// 項目名取得、項目表示幅の設定
        /// </summary>
        private void SetUIItems()
        {
            TitleLabel.Text = "出荷検品";
            ArticleTitleLabel.Text = ItemName.Instance[Items.Article];

            ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
            ArticleNameLabel.MaxLines = 2;
            ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
            ArticleUnitLabel.MaxLines = 1;

            // Without location use, the location row is hidden for the life of the page, and
            // NextActivation never opens location input.
            if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                this.DetailGrid2.IsVisible = false;
                this.LocationSpaceLabel.IsVisible = false;
                this.LocationTitleLabel.IsVisible = false;
                this.LocationDisplayLabel.IsVisible = false;
            }

            // DetailGrid4 and DetailGrid5 are both given vcHelper's quantity-and-unit column
            // setup.
            vcHelper.SetQuantityAndUnitColumn(DetailGrid4);
            vcHelper.SetQuantityAndUnitColumn(DetailGrid5);

            // The numbers 1–4 follow the footer order, which matches F1–F4 in
            // Vmodel_PropertyChanged.
            vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
            vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
            vcHelper.SetFooterMenuBackColor(PrevButton, PrevLabel, 3);
            vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
        }

        /// <summary>
        /// 入力個数表示エリア表示切替
        /// </summary>
        /// <param name="visible"></param>
        private void IndicationVisible(bool visible)
        {
            // ダミーボタン使用の場合は、TotalQuantityInput***Labelがないため別で処理を行う
            if (IsDummy)
            {
                // In dummy mode the standard total labels stay hidden, and the dummy pair is shown
                // only when requested during quantity input.
                TotalQuantityInputTitleLabel.IsVisible = false;
                TotalQuantityInputDisplayLabel.IsVisible = false;
                if (visible && pageStatus == PageStatus.QuantityInput)
                {
                    TotalQuantityInputDummyTitleLabel.IsVisible = true;
                    TotalQuantityInputDummyDisplayLabel.IsVisible = true;
                }
                else
                {
                    TotalQuantityInputDummyTitleLabel.IsVisible = false;
                    TotalQuantityInputDummyDisplayLabel.IsVisible = false;
                }
            }
            else
            {
                // The indication grid follows the request, but the running total inside it appears
                // only during quantity input.
                InputIndicationGrid.IsVisible = visible;
                if (visible && pageStatus == PageStatus.QuantityInput)
                {
                    TotalQuantityInputTitleLabel.IsVisible = true;
                    TotalQuantityInputDisplayLabel.IsVisible = true;
                }
                else
                {
                    TotalQuantityInputTitleLabel.IsVisible = false;
                    TotalQuantityInputDisplayLabel.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// 品番項目クリア
        /// </summary>
        private void ArticleDispClear()
        {
            // 最新品番情報クリア
            vcHelper.resultDetail.Article = null;

            // 品番項目
            ArticleDisplayLabel.Text = "";  // 品番
            ArticleCodeLabel.Text = "　";   // 品番コード
            ArticleNameLabel.Text = "";     // 品番名
            ArticleUnitLabel.Text = "";     // 入数（単位）

            // 画像初期化
            ArticleBorder.IsVisible = false;   // 境界線
            ArticleImage.IsVisible = false;
            ArticleImage.Source = null;

            // ラベルデータクリア
            vcHelper.labelPackageQuantityString = "";
            // Clearing the label-derived strings leaves DispQuantity with nothing to prefill. The
            // cleared ITF/JANbowl data stops the next read from reusing a pack quantity.
            vcHelper.labelPackageQuantityStringLotInput = "";
            vcHelper.ArticleInputITFJANbowlData = "";
            this.AttentionMessageCommonLabel.IsVisible = false;
            this.AttentionMessageShipmentLabel.IsVisible = false;
        }

        /// <summary>
        /// 表示クリア
        /// </summary>
        private void AllClear()
        {
            // Removes the slip from the shared dictionary when the page closes.
            vmodel.SlipDict["Q_ShipmentSlip"] = null;

            vcHelper.resultDetail = new ResultSlipDetail();
            CounterLabel.Text = "";
            LocationDisplayLabel.Text = "";  // 出庫場所１        // 場所項目
            QuantityDisplayLabel.Text = ""; // 指図数           // 数量項目
            ArticleDispClear();
            SlipDetailClear();
            // Resets the article input mode for the next use of the page.
            vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.KeyCode : InputMode.KeyCode;
        }

        private void DispQuantity()
        {
            // Example: lot-input string empty and label string "12" gives "12". A non-empty
            // lot-input string takes priority over the label string.
            InputEntry.Text = (!string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput)) ? vcHelper.labelPackageQuantityStringLotInput : vcHelper.labelPackageQuantityString;
        }


        /// <summary>
        /// EnableControls redraws the page for one state. It fills the detail area from
        /// targetReservationDetail, sets the visibility and images of the scan and footer buttons,
        /// highlights the active title, chooses placeholder and keyboard, and rebuilds the input
        /// footer menu. It runs on every state change and whenever the page is shown again.
        /// </summary>
        private void EnableControls (PageStatus status) {
            // The footer kinds start as Space and are assigned below. Only kinds whose button ends
            // up visible are passed to SetInputFooterMenu.
            var prevKind = FooterMenuType.Space;
            var switchKind = FooterMenuType.Space;
            var skipKind = FooterMenuType.Space;
            var cancelKind = FooterMenuType.Space;

            this.ReservationNoTitleLabel.IsVisible = true;
            this.ReservationNoDisplayLabel.IsVisible = true;

            this.ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            this.DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            this.DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            this.DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            //商品情報
            if (targetReservationDetail.Article.Barcode.CodeValue != string.Empty) {
                // The detail area is filled only when the detail's article barcode is not empty,
                // so a detail with an empty barcode leaves the previous values on screen.
                this.LocationDisplayLabel.Text = targetReservationDetail.Location.Code.CodeValue;
                this.QuantityDisplayLabel.Text = targetReservationDetail.Quantity.ToString();
                string imageUrl = CommonFunc.GetArticleImageURL(targetReservationDetail.Article);
                // The image is shown only when pictures are enabled and a URL exists. The name may
                // then use 4 lines instead of 2.
                if (vmodel.SystemSettings.SearchConditionShowPicture && imageUrl != string.Empty) {
                    this.ArticleNameLabel.MaxLines = 4;
                    this.ArticleBorder.IsVisible = true;
                    this.ArticleImage.IsVisible = true;
                    this.ArticleImage.Source = imageUrl;
                } else {
                    this.ArticleBorder.IsVisible = false;
                    this.ArticleImage.IsVisible = false;
                    this.ArticleImage.Source = null;
                }

                // ArticleCodeInputSearch swaps which code is the main display and which is the
                // secondary code label.
                if (vmodel.SystemSettings.ArticleCodeInputSearch) {
                    this.ArticleDisplayLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                    this.ArticleCodeLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                } else {
                    this.ArticleDisplayLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                    this.ArticleCodeLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                }
                this.ArticleUnitLabel.Text = targetReservationDetail.Article.Unit;

                if (this.targetReservationDetail.Article != null) {
                    //ShortNameName 取得
                    this.ArticleNameLabel.Text = targetReservationDetail.Article.ShortNameOrCombinedName;
                }
            }

            // Scan-button visibility uses ScanButtonOffQuantity in quantity input and
            // ScanButtonOff otherwise. In DetailSelect the button is hidden when scanning is
            // enabled, and left as it was when scanning is off.
            if (status == PageStatus.QuantityInput) {
                if (vmodel.ScanButtonOffQuantity) {
                    this.InputScanButton.IsVisible = false;
                } else {
                    this.InputScanButton.IsVisible = true;
                }
            } else {
                if (vmodel.ScanButtonOff) {
                    this.InputScanButton.IsVisible = false;
                } else {
                    this.InputScanButton.IsVisible = (status != PageStatus.DetailSelect) ? true : false;
                }
            }
            // Between details (DetailSelect) and during the completion pause (InspectionDone)
            // there is nothing to type, so the input area is hidden.
            this.InputGrid.IsVisible = (status != PageStatus.DetailSelect && status != PageStatus.InspectionDone) ? true : false;
            this.InputEntry.IsVisible = (status != PageStatus.DetailSelect && status != PageStatus.InspectionDone) ? true : false;

            this.ArticleCodeLabel.IsVisible = vmodel.SystemSettings.DisplayArticleCode;
            this.InspectionDoneLabel.IsVisible = (status == PageStatus.InspectionDone);
            this.BackLabel.Text = "戻る";

            //ボタンフォーマット
            prevKind = FooterMenuType.Back;

            // Item1 of the returned pair is the image file and Item2 the title. In article input
            // the switch shows input change only when DisplayArticleCode is set; in quantity input
            // it shows assist; in other states it is hidden.
            switchKind = FooterMenuType.InputChange;
            var button = CommonFunc.GetFotterImageAndTitle(switchKind);
            if (status == PageStatus.ArticleInput) {
                if (vmodel.SystemSettings.DisplayArticleCode) {
                    this.SwitchLabel.Text = button.Item2;
                    this.SwitchButton.Source = ImageSource.FromFile(button.Item1);
                    this.SwitchButton.IsVisible = status == PageStatus.ArticleInput;
                    this.SwitchLabel.IsVisible = status == PageStatus.ArticleInput;
                } else {
                    this.SwitchButton.IsVisible = false;
                    this.SwitchLabel.IsVisible = false;
                }
            } else {
                if (status == PageStatus.QuantityInput) {
                    switchKind = FooterMenuType.InputAssist;
                    button = CommonFunc.GetFotterImageAndTitle(switchKind);
                    this.SwitchLabel.Text = button.Item2;
                    this.SwitchButton.Source = ImageSource.FromFile(button.Item1);
                    this.SwitchButton.IsVisible = true;
                    this.SwitchLabel.IsVisible = true;
                } else {
                    this.SwitchButton.IsVisible = false;
                    this.SwitchLabel.IsVisible = false;
                }
            }
            // Prev appears only in article input once a partial count exists, labelled as quantity
            // input, matching the EL_Prev handler.
            if (status == PageStatus.ArticleInput && TotalQuantity > 0) {
                cancelKind = FooterMenuType.QuantityInput;
                var button2 = CommonFunc.GetFotterImageAndTitle(cancelKind);
                this.PrevLabel.Text = button2.Item2;
                this.PrevButton.Source = ImageSource.FromFile(button2.Item1);
                this.PrevButton.IsVisible = true;
                this.PrevLabel.IsVisible = true;
            } else {
                this.PrevButton.IsVisible = false;
                this.PrevLabel.IsVisible = false;
            }

            skipKind = FooterMenuType.Skip;
            var button3 = CommonFunc.GetFotterImageAndTitle(skipKind);
            this.SkipLabel.Text = button3.Item2;
            this.SkipButton.Source = ImageSource.FromFile(button3.Item1);

            // All three titles are reset to transparent with black text before the active one is
            // highlighted, so no highlight is left over from the previous state.
            this.LocationTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            this.ArticleTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            this.QuantityTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            this.LocationTitleLabel.TextColor = Colors.Black;
            this.ArticleTitleLabel.TextColor = Colors.Black;
            this.QuantityTitleLabel.TextColor = Colors.Black;
            switch (status) {
                case PageStatus.LocationInput:
                    // In each input state, Skip is offered only when blank entry is allowed for
                    // that field.
                    this.SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterLocation;
                    this.SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterLocation;

                    this.LocationTitleLabel.TextColor = Colors.White;
                    this.LocationTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");
                    this.IndicationTitleLabel.Text = LocationTitleLabel.Text;
                    this.InputTitleLabel.Text = LocationTitleLabel.Text;
                    this.IndicationDisplayLabel.Text = this.LocationDisplayLabel.Text;
                    InputEntry.Placeholder = " ";

                    if (IsDummy) {
                        InputDummyTitleLabel.Text = LocationTitleLabel.Text;
                        IndicationDummyTitleLabel.Text = LocationTitleLabel.Text;
                        IndicationDummyDisplayLabel.Text = this.LocationDisplayLabel.Text;
                        InputDummyEntry.Placeholder = " ";
                        InputDummyEntry.Keyboard = Keyboard.Email;
                    } else {
                        ps.SetDefaultKeyboard(InputEntry);
                        InputEntry.Keyboard = Keyboard.Email;
                    }
                    break;
                case PageStatus.ArticleInput:
                    this.SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterArticle;
                    this.SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterArticle;

                    this.ArticleTitleLabel.TextColor = Colors.White;
                    this.ArticleTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");
                    this.IndicationTitleLabel.Text = ArticleTitleLabel.Text;
                    this.InputTitleLabel.Text = ArticleTitleLabel.Text;
                    // The indication area shows the value the operator is expected to enter: the
                    // barcode in KeyCode mode, otherwise the article code.
                    if (vcHelper.articleInputMode == InputMode.KeyCode) {
                        IndicationDisplayLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                    } else {
                        IndicationDisplayLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                    }

                    // The placeholder names the code type only when the mode differs from the
                    // default. Example: ArticleCodeInputSearch on with KeyCode mode shows "(" +
                    // the barcode item name + ")"; the default mode shows a single space.
                    if (vmodel.SystemSettings.ArticleCodeInputSearch && vcHelper.articleInputMode == InputMode.KeyCode) {
                        InputEntry.Placeholder = "(" + ItemName.Instance[Items.BarCode] + ")";
                    } else if (!vmodel.SystemSettings.ArticleCodeInputSearch && vcHelper.articleInputMode == InputMode.ArticleCode) {
                        InputEntry.Placeholder = "(" + ItemName.Instance[Items.ArticleCode] + ")";
                    } else {
                        InputEntry.Placeholder = " ";
                    }

                    if (IsDummy) {
                        InputDummyTitleLabel.Text = ArticleTitleLabel.Text;
                        IndicationDummyTitleLabel.Text = ArticleTitleLabel.Text;
                        if (vcHelper.articleInputMode == InputMode.KeyCode) {
                            IndicationDummyDisplayLabel.Text = targetReservationDetail.Article.Barcode.CodeValue;
                        } else {
                            IndicationDummyDisplayLabel.Text = targetReservationDetail.Article.ArticleCode.CodeValue;
                        }
                        if (vmodel.SystemSettings.ArticleCodeInputSearch && vcHelper.articleInputMode == InputMode.KeyCode) {
                            InputDummyEntry.Placeholder = "(" + ItemName.Instance[Items.BarCode] + ")";
                        } else if (!vmodel.SystemSettings.ArticleCodeInputSearch && vcHelper.articleInputMode == InputMode.ArticleCode) {
                            InputDummyEntry.Placeholder = "(" + ItemName.Instance[Items.ArticleCode] + ")";
                        } else {
                            InputDummyEntry.Placeholder = " ";
                        }
                        InputDummyEntry.Keyboard = Keyboard.Email;
                    } else {
                        if (vmodel.SystemSettings.AndroidHalfWidthCharacterArticle) {
                            ps.SetArticleKeyboard(InputEntry);
                        } else {
                            InputEntry.Keyboard = Keyboard.Email;
                        }
                    }
                    break;
                case PageStatus.QuantityInput:
                    this.SkipButton.IsVisible = vmodel.SystemSettings.EnableBlankEnterQuantity;
                    this.SkipLabel.IsVisible = vmodel.SystemSettings.EnableBlankEnterQuantity;

                    this.QuantityTitleLabel.TextColor = Colors.White;
                    this.QuantityTitleLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Input_Title_BackColor");
                    this.IndicationTitleLabel.Text = QuantityTitleLabel.Text;
                    // For quantity input, the entry title becomes the actual-count label and the
                    // running total is copied into the indication labels.
                    this.InputTitleLabel.Text = "実績数";
                    this.IndicationDisplayLabel.Text = this.QuantityDisplayLabel.Text;
                    this.TotalQuantityInputDisplayLabel.Text = TotalQuantityDisplayLabel.Text;
                    InputEntry.Placeholder = " ";

                    if (IsDummy) {
                        InputDummyEntry.Placeholder = " ";
                        InputDummyTitleLabel.Text = "実績数";
                        IndicationDummyTitleLabel.Text = QuantityTitleLabel.Text;
                        IndicationDummyDisplayLabel.Text = this.QuantityDisplayLabel.Text;
                        TotalQuantityInputDummyDisplayLabel.Text = TotalQuantityDisplayLabel.Text;
                        ps.SetQuantityKeyboard(InputDummyEntry);
                    } else {
                        ps.SetQuantityKeyboard(InputEntry);
                    }
                    break;
                case PageStatus.InspectionDone:
                    this.SkipButton.IsVisible = false;
                    this.SkipLabel.IsVisible = false;
                    break;
                default:
                    break;
            }
            Microsoft.Maui.Controls.InputView currentEntry = this.GetCurrentEntry();
            if (currentEntry != null) {
                // The footer menu receives 3 in quantity input and 2 otherwise, along with the
                // four kinds, with hidden buttons passed as Space.
                int visibleCount = (status == PageStatus.QuantityInput) ? 3 : 2;
                // Hidden buttons are passed as Space so the footer menu only offers actions that
                // are visible on the page.
                ps.SetInputFooterMenu(currentEntry, this, InputDummyStack, visibleCount,
                    (this.BackButton.IsVisible) ? prevKind : FooterMenuType.Space,
                    (this.SwitchButton.IsVisible) ? switchKind : FooterMenuType.Space,
                    (this.PrevButton.IsVisible) ? cancelKind : FooterMenuType.Space,
                    (this.SkipButton.IsVisible) ? skipKind : FooterMenuType.Space);
            }
        }

        /// <summary>
        /// This returns InputEntry in every state, including dummy mode.
        /// </summary>
        public InputView GetCurrentEntry () {
            InputView currentEntry = null;
            currentEntry = this.InputEntry;
            return currentEntry;
        }

        /// <summary>
        /// Tells the scanner page which kind of value the current state expects. Article input
        /// distinguishes article-code mode from key-code mode, and states with no input return
        /// Default.
        /// </summary>
        public ScannerTargetItem GetScannerTargetItem () {
            ScannerTargetItem targetItem = ScannerTargetItem.Default;
            switch (this.pageStatus) {
                case PageStatus.ArticleInput:
                    if (vcHelper.articleInputMode == InputMode.ArticleCode) {
                        targetItem = ScannerTargetItem.ArticleCode;
                    } else {
                        targetItem = ScannerTargetItem.Keycode;
                    }
                    break;
                case PageStatus.LocationInput:
                    targetItem = ScannerTargetItem.Location;
                    break;
                case PageStatus.QuantityInput:
                    targetItem = ScannerTargetItem.Quantity;
                    break;
            }
            return targetItem;
        }

        /// <summary>
        /// StartInspection counts details whose Inspection1DoneDate is set (not DateTime.MinValue).
        /// Example: 3 of 12 done shows "003/012", and a null slip shows "000/000".
        /// </summary>
        private void StartInspection (ShipmentReservationSlip slip) {
            InspectionDoneCount = 0;
            if (slip != null) {
                foreach (ReservationSlipDetail detail in slip.Details) {
                    if (detail.Inspection1DoneDate != DateTime.MinValue) {
                        InspectionDoneCount++;
                    }
                }
            }
            CounterLabel.Text = InspectionDoneCount.ToString("000") + "/" + (slip != null ? slip.Details.Count : 0).ToString("000");
        }

        /// <summary>
        /// TransitionInspectionUndoneList lets the operator pick another detail from a list. The
        /// current detail is backed up first, so a pick that cannot be used restores it.
        /// </summary>
        private async void TransitionInspectionUndoneList () {
            try {
                TransitionButtonEnabled(false);
                vmodel.BeepOK();
                //今回開いているスリップ詳細を保持(やり直し用)
                this.targetReservationDetail_bak = this.targetReservationDetail.Clone() as ReservationSlipDetail;

                // The list page reads the slip from the shared dictionary. It also receives the
                // current detail number and whether a partial count exists.
                vmodel.SlipDict["Q_ShipmentSlip"] = (ShipmentReservationSlip)this.reservationSlip;
                var nextPage = new ShipmentInspectionUndoneListPage(ShipmentInspectionUndoneListPage.Mode.ShipmentReservation, targetReservationDetail.DetailNo, TotalQuantity > 0);
                nextPage.AfterDisappearing = () => {
                    // A null DetailNo means nothing was picked, and the page is left as it was.
                    // The value is cleared right after being read, so it is not handled twice.
                    if (vmodel.DetailNo != null) {
                        int detailNo = (int)vmodel.DetailNo;
                        vmodel.DetailNo = null;
                        try {
                            this.targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectDetail(vmodel.LoginStatus, reservationSlip.SlipNo.CodeValue, detailNo);
                            if (targetReservationDetail == null) {
                                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
                            }
                            // An already inspected detail is rejected, and the catch restores the
                            // backup.
                            if (this.targetReservationDetail.Inspection1DoneDate != DateTime.MinValue) {
                                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
                            }
                            // A new detail starts from zero. Any partial count on the previous
                            // detail is dropped.
                            SlipDetailClear();
                        } catch (Exception ex) {
                            // A vanished detail closes the page through
                            // ExceptionHandling(closePage: true). The restore and the second error
                            // report below still run afterwards.
                            if (ex.Message == ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString()) {
                                //指示なければ引き返す
                                this.ExceptionHandling(ex, true);
                            }
                            this.targetReservationDetail = this.targetReservationDetail_bak.Clone() as ReservationSlipDetail;
                            this.targetReservationDetail_bak = new ReservationSlipDetail();
                            this.ExceptionHandling(ex, false);
                        } finally {
                            // Runs after both success and failure, so the resulting detail, new or
                            // restored, is reopened through the normal location-or-article rule.
                            this.NextActivation(PageStatus.DetailSelect);
                        }
                    }
                };
                // The method is async void, so the exception rethrown in the catch goes to the
                // synchronization context instead of to the caller.
                await this.Navigation.PushAsync(nextPage, false);
                TransitionButtonEnabled(true);
            } catch (Exception) {
                TransitionButtonEnabled(true);
                throw;
            }
        }

        /// <summary>
        /// Every close path comes through here. It clears the page and the shared slip,
        /// unsubscribes from the singleton view model, unloads vcHelper, pops without waiting, and
        /// then notifies OnPageResult.
        /// </summary>
        private void PopAsync () {
            this.AllClear();
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;
            vcHelper.ViewUnloaded();
            this.Navigation.PopAsync(false);
            OnPageResult?.Invoke();
        }


    /// <summary>
    /// 画面状態
    /// </summary>
    private enum PageStatus
    {
        /// <summary>
        /// DetailSelect and InspectionDone are transient states with no input. PageStatusUpdate
        /// ignores events in them.
        /// </summary>
        DetailSelect = 0,
        LocationInput = 1,
        ArticleInput = 2,
        QuantityInput = 3,
        InspectionDone = 4,
    }

    /// <summary>
    /// 入力コントロール可視化状態変更
    /// </summary>
    private void UpdateFocusStateAsync(bool isWait)
    {
        // In dummy mode the task waits 500 ms when isWait is set, so the touch keypad can appear
        // before the layout is adjusted. Non-dummy mode selects the whole entry text and focuses
        // it, so the prefilled quantity is replaced as soon as the operator types.
        _ = Task.Run(async () =>
        {
            if (IsDummy)
            {
                // タッチキーパッド表示待ち
                await Task.Delay(isWait ? 500 : 0);
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (IsDummy)
                {
                    ps.LayoutSubviewsAction(InputEntry, InputDummyEntry);
                }
                else
                {
                    InputEntry.CursorPosition = 0;
                    InputEntry.SelectionLength = InputEntry.Text.Length;

                    vcHelper.QuantitySetFocus(InputEntry);
                }

                // Without a hardware keyboard the indication area is shown, so the expected value
                // and the running total stay visible.
                if (!vmodel.DeviceHasHardwareKeyboard)
                {
                    IndicationVisible(true);
                }
            });
        });
    }

    /// <summary>
    /// 検品完了アクション
    /// </summary>
    private void InspectionCompletedAction(Slip? slip)
    {
        // InspectionCompletedAction moves on after a registration. After 1.5 s it either reports
        // that the whole slip is finished or reloads the slip and opens the next uninspected
        // detail.
        _ = Task.Run(async () =>
        {
            // 1.5秒後に実行
            await Task.Delay(1500);

            // UI操作は必ずメインスレッドで
            // The posted action runs outside any caller's try, so it handles its own failures.
            MainThread.BeginInvokeOnMainThread(() =>
            {
              try
              {
                // Receiving a result slip from the pick registration means the whole slip is
                // finished; after the completion message the page closes.
                if (slip is ShipmentResultSlip)
                {
                    vcHelper.ShowCompleteMessage("検品完了", "全て検品済です", () => PopAsync());
                    return;
                }

                // Otherwise the slip is reloaded so the done counter includes the detail just
                // registered.
                var ret = ZSAPIAccess.ShipmentReservation_Select(vmodel.LoginStatus, reservationSlip.SlipNo);

                if(ret == null)
                {
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
                }

                StartInspection(ret);

                // resultDetail and the counters are reset before the next detail is selected, so
                // nothing from the finished detail carries over.
                vcHelper.resultDetail = new ResultSlipDetail();
                SlipDetailClear();

                // 次予定伝票明細取得
                targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(vmodel.LoginStatus, reservationSlip.SlipNo.ToString(), 0, true);


                if (targetReservationDetail == null)
                {
                    // A missing slip or no next detail is thrown as an error; the handler below
                    // closes the page.
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
                }

                // 次アクションボタンを押下可能
                vcHelper.IsEnabledNextEvent(true);

                // QuantityInput applies the same location-or-article rule used when a detail is
                // first opened.
                NextActivation(PageStatus.QuantityInput);
              }
              catch (Exception ex)
              {
                  // Any failure here closes the page, because no valid next detail is known.
                  ExceptionHandling(ex, true);
              }
            });
        });
    }
}
