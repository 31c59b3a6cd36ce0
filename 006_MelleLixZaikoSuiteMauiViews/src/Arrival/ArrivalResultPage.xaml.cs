/*
 * Runs the arrival-result entry screen, which takes one slip line through a fixed sequence of
 * steps: article, lot 1, lot 2, location, stock status, then quantity. Which steps appear depends
 * on the warehouse and the system settings. Every key, scan and button press goes through
 * PageStatusUpdate, which chooses a handler by the current pageStatus. The *Activation methods
 * move to another step by setting pageStatus and calling EnableControls to redraw the page.
 * Confirming a quantity sends the line to the server in AddDetail, and the Register action sends
 * the whole slip. The header page, the slip list page and the stock page share the slip through
 * dictionary entries on the shared view model, such as "Q_ArrivalSlip".
 */
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using CommunityToolkit.Maui.Core;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Setting;
using System.Runtime.CompilerServices;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using Microsoft.Maui.ApplicationModel;
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using CommunityToolkit.Maui.Alerts;
using FFImageLoading.Maui;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

#region クラス宣言
public partial class ArrivalResultPage : ContentPage, IBasePage
{
    #region フィールド・コンストラクタ
    /// <summary>
    /// 入荷実績伝票
    /// </summary>
    private ArrivalResultSlip arrivalResultSlip = new ArrivalResultSlip();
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
    /// 動作モード（入力、修正）
    /// </summary>
    private Mode operatingMode = Mode.Input;

    /// <summary>
    /// 入力した品目（明細一覧へ渡す）
    /// </summary>
    private List<Article> articles = new List<Article>();

    /// <summary>
    /// 登録のトークン
    /// </summary>
    private string token = "";

    /// <summary>
    /// 在庫数の表示文字列
    /// </summary>
    private string stockQuantityString = "";

    /// <summary>
    /// 在庫状態の一覧
    /// </summary>
    private List<StockStatus> stockStatusAllObjectList = new List<StockStatus>();

    /// <summary>
    /// 明細だけを入力する（ヘッダ画面を通らない）
    /// </summary>
    private bool onlyDetailInput;

    /// <summary>
    /// 仕入先の初期値
    /// </summary>
    private string initialSupplierCode = "";

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ArrivalResultPage(bool onlyDetail = false)
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        // The view model is one shared instance, so this handler also sees changes raised while
        // other pages are on screen; the handler filters those out, and PopAsync detaches it when
        // the page closes.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        // The platform service is taken from the helper, so both work on the same page instance.
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;
        onlyDetailInput = onlyDetail;

        // The entry completion actions and frame styles are applied on every Loaded event, while
        // the isLoaded guard below keeps slip setup, default loading and the stock-status fetch to
        // the first load.
        Loaded += (_, _) =>
        {
            // 入力ボックスの終了時イベントと枠
            List<Entry> entryList = [ArticleEntry, Lot1Entry, Lot2Entry, LocationEntry, QuantityEntry];
            foreach (var entry in entryList)
            {
                // Every entry uses the same completion action; PageStatusUpdate then picks the
                // step handler from pageStatus, so one handler serves all the input steps.
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            foreach (var label in new InputView[] { ArticleDisplayLabel, LocationDisplayLabel, Lot1DisplayLabel, Lot2DisplayLabel, QuantityDisplayLabel, StockStatusDisplayLabel })
            {
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                // The gray display labels show values from finished steps; setting them
                // unfocusable leaves focus on the active entry.
                ps.SetUnfocusableEntry(label);
            }

            if (!isLoaded)
            {
                // Order matters: loadDefaultValues must run before AllClear, because AllClear
                // reads initialSupplierCode to look up the initial supplier.
                SetUIItems();
                vcHelper.ViewLoaded();
                loadDefaultValues();
                try
                {
                    // 明細だけの入力なら新しい伝票、ヘッダ画面からなら共有の伝票で始める
                    if (!onlyDetailInput && vmodel.SlipDict.TryGetValue("Q_ArrivalSlip", out var slip) && slip != null)
                    {
                        arrivalResultSlip = slip as ArrivalResultSlip;
                    }
                    else
                    {
                        // AllClear calls the server for an initial slip and can throw when the
                        // saved initial supplier is not found; the catch below shows that error.
                        AllClear();
                    }
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    vcHelper.resultDetail = new ResultSlipDetail();
                    ArticleInputActivation();

                    // 在庫状態の一覧を読み込む
                    Task.Run(() =>
                    {
                        try
                        {
                            // The view model's cached list is used when it is present, otherwise
                            // the server is asked; the result goes into both this page's field and
                            // the helper.
                            stockStatusAllObjectList = vcHelper.stockStatusList = vmodel.StockStatusList ?? ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);
                        }
                        catch (Exception ex)
                        {
                            // ExceptionHandling shows a dialog, so a failure on the background
                            // thread is sent to the main thread before it is reported.
                            MainThread.BeginInvokeOnMainThread(() => ExceptionHandling(ex));
                        }
                    });
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex);
                }
                // isLoaded is set even when setup threw, so a failed setup is not repeated on the
                // next Loaded, and from here on property changes are handled.
                isLoaded = true;
            }
        };
    }

    /// <summary>
    /// 共有 ViewModel のプロパティ変更（機能キー、受信データ、入力確定）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only the page at the top of the shell reacts. Before the first load finishes, events are
        // ignored so that nothing runs against controls that have not been set up.
        var currentPage = (Application.Current?.MainPage as AppShell)?.CurrentPage;
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
                // Hardware keys F1 to F4 act like the four footer buttons, but only while that
                // button is visible, so a key cannot start an action the current step hides. The
                // handlers ignore their arguments, so null is passed.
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
                // Raw key data goes to the helper, which turns it into scan or input events for
                // the active step.
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            case nameof(vmodel.CompletedKeyData):
                // Completed key data is treated like the Enter key on the active entry.
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }
    #endregion

    /// <summary>
    /// Input is used for a new line. Edit is used for a line picked from the slip list. The mode
    /// changes the title and colors, sends AddDetail to update instead of add, and changes where
    /// the back and skip actions go.
    /// </summary>
    public enum Mode
    {
        Input,
        Edit,
    }

    #region 画面状態
    /// <summary>
    /// These are the step states, in the order a line is entered. GetCurrentEntry,
    /// GetScannerTargetItem, background_Tapped and EnableControls each map them to controls.
    /// </summary>
    private enum PageStatus
    {
        ArticleInput,
        Lot1Input,
        Lot2Input,
        LocationInput,
        StockStatusInput,
        QuantityInput
    }
    #endregion

    #region コントロールイベント
    /// <summary>
    /// 背面Grid(background)のタップイベント
    /// </summary>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        // ソフトウェアキーボードを閉じる
        InputView? currentEntry = GetCurrentEntry();
        // Tapping the background first closes the keyboard of the active entry, if any; the
        // stock-status step has no entry.
        if (currentEntry is not null)
        {
            currentEntry.HideSoftInputAsync(CancellationToken.None);
        }

        Grid? detailGrid = null;
        Border? border = null;

        // Each step is paired with the grid that holds its row and with its scan or change button,
        // so the tap can be checked against that button.
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                detailGrid = DetailGrid1;
                border = ArticleScanButton;
                break;
            case PageStatus.Lot1Input:
                detailGrid = DetailGrid2;
                border = Lot1ScanButton;
                break;
            case PageStatus.Lot2Input:
                detailGrid = DetailGrid2;
                border = Lot2ScanButton;
                break;
            case PageStatus.LocationInput:
                detailGrid = DetailGrid2;
                border = LocationScanButton;
                break;
            case PageStatus.StockStatusInput:
                detailGrid = DetailGrid3;
                border = StockStatusChangeButton;
                break;
            case PageStatus.QuantityInput:
                detailGrid = DetailGrid4;
                border = QuantityScanButton;
                break;
            default:
                break;
        }

        if (detailGrid is not null && border is not null)
        {
            // The hit area is the button's bounds grown by the medium horizontal margin on each
            // side. With bounds (100, 10, 40×40) and padding 8, the rectangle is (92, 2, 56×56),
            // so a tap at (95, 5) still counts.
            double detailGridPadding = this.vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            Point? point = e.GetPosition(detailGrid);
            Rect? rect = null;
            // A hidden button gives no rectangle, so a tap there does nothing.
            if (border.IsVisible)
            {
                rect = new(
                    border.Bounds.X - detailGridPadding,
                    border.Bounds.Y - detailGridPadding,
                    border.Width + detailGridPadding * 2,
                    border.Height + detailGridPadding * 2);
            }
            if (point is not null && rect is not null)
            {
                if ((rect.Value).Contains(point.Value.X, point.Value.Y))
                {
                    // In the stock-status step the tap opens the status picker; in the other steps
                    // it opens the scanner.
                    if (pageStatus == PageStatus.StockStatusInput)
                    {
                        StockStatus_ShowList(sender, e);
                    }
                    else
                    {
                        ScanButton_Clicked(sender, e);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 遷移ボタン有効、無効化
    /// </summary>
    /// <param name="isEnabled">有効、無効の指定</param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Callers turn these off before pushing another page, so a second tap cannot push twice,
        // and turn them back on about one second later.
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
    #region 入力内容に対する処理群
    /// <summary>
    /// 品目入力処理
    /// </summary>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            // An empty entry throws here; the catch below clears the article, returns to the
            // article step and shows the message.
            if (string.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            // The OK beep is played here only when vcHelper.scanned is false, that is, for typed
            // input.
            if (!vcHelper.scanned)
            {
                this.vmodel.BeepOK();
            }
            // The article lookup reports through a callback. When the lookup fails, the display is
            // cleared and the article step starts again before the callback returns.
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
            {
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
                        // When TransitionKeyCodeInput returns true, AfterArticleInputProcess is
                        // not called here; it then runs only when an EL_ARTICLE_SELECT element
                        // reaches ArticleInputOperation.
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            AfterArticleInputProcess();
                        }
                    }
                    catch (Exception ex)
                    {
                        result = false;
                        ArticleDispClear();
                        ArticleInputActivation();
                        ExceptionHandling(ex);
                    }
                }
                // The event gate is reopened on the success path and after a caught exception, so
                // the next Enter or scan is accepted again.
                this.vcHelper.IsEnabledNextEvent(true);
            });
        }
        catch (Exception ex)
        {
            ArticleDispClear();
            ArticleInputActivation();
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 品目入力後（品目入力OK時）処理
    /// </summary>
    private void AfterArticleInputProcess()
    {
        // Nothing is shown or advanced unless an article with a non-empty barcode value has been
        // resolved.
        if (vcHelper.resultDetail.Article is not null
            && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            // The image is shown only when the setting allows pictures and the article has an
            // image URL; the name label then gets four lines instead of two.
            string articleImageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && articleImageURL != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = articleImageURL;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            // The setting decides which of the two codes goes into the entry and which goes into
            // the small code label; DispArticle uses the same rule.
            if (vmodel.SystemSettings.ArticleCodeInputSearch)
            {
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.GetArticleCode();
                ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = vcHelper.GetArticleCode();
            }
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
            //注意メッセージ
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled
                && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // "[CRLF]" markers in the master text are replaced with real line breaks before
                // display.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            if (vmodel.SystemSettings.HT_AttentionMessageArrivalEnabled
                && vcHelper.resultDetail.Article.AttentionMessageArrival != "")
            {
                AttentionMessageArrivalLabel.Text = vcHelper.resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageArrivalLabel.IsVisible = true;
            }
            //単位
            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

            // ラベル参照数量タイプのバーコードが入力された場合 
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
            {
                // For a label-quantity barcode, the quantity read from the label is moved into
                // labelPackageQuantityString and taken off the detail. DispQuantity later puts it
                // into the quantity entry, so the user still confirms it.
                vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();

                vcHelper.resultDetail.Quantity = 0;
            }
            // QRコードもしくはGS1-128の場合 
            if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
            {
                // 使われていないロット情報をクリア
                CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
                // 使われていれば、必要ロット未入力チェック
                string checkLotResult;
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    // CheckLotRequired returns an empty string when the lot is present or not
                    // required; any other text is the error message.
                    checkLotResult = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1);
                    if (checkLotResult != "")
                    {
                        throw new Exception(checkLotResult);
                    }
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    checkLotResult = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2);
                    if (checkLotResult != "")
                    {
                        throw new Exception(checkLotResult);
                    }
                }
                // 使われていればロット１に値をセット
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    Lot1Entry.Text = vcHelper.resultDetail.Lot;
                }
                // 使われていればロット２に値をセット
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                }
                // ロケ位置入力有無チェック
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    // ロケ位置入力へ遷移
                    LocationInputActivation();
                }
                // 入荷在庫状態入力有無チェック
                else if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                {
                    // 入荷在庫状態入力へ遷移
                    StockStatusInputActivation();
                }
                // 数量入力へ遷移
                else
                {
                    QuantityInputActivation(false);
                }
            }
            // その他バーコードタイプの場合 
            else
            {
                // ロット１使用可否、品目の必要ﾛｯﾄ１区分確認
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings)
                    && !(vcHelper.LotArrivalDateAutoInput(1, Lot1Entry, Lot1DisplayLabel)))
                {
                    // ロット１入力へ遷移
                    LotInputActivation(Lot1Entry, Lot1DisplayLabel);
                }
                // ロット２使用可否、品目の必要ﾛｯﾄ２区分確認
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings)
                    && !(vcHelper.LotArrivalDateAutoInput(2, Lot2Entry, Lot2DisplayLabel)))
                {
                    // ロット２入力へ遷移
                    LotInputActivation(Lot2Entry, Lot2DisplayLabel);
                }
                //ロケ位置入力有無チェック
                else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    // ロケ位置入力へ遷移
                    LocationInputActivation();
                }
                //入荷在庫状態入力有無チェック
                else if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                {
                    // 入荷在庫状態入力へ遷移
                    StockStatusInputActivation();
                }
                // 数量入力へ遷移
                else
                {
                    QuantityInputActivation(false);
                }
            }
            if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                // 品目入力に連続で検索を行わないように設定値に戻す
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.ArticleName;
            }
        }
    }

    /// <summary>
    /// ロット１入力処理
    /// </summary>
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            // The keyboard is closed first because a successful input moves focus to a later step.
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);

            // The helper returns both lots and a GS1 flag. For a GS1-128 scan, one code fills lot
            // 2 and can also carry a quantity.
            vcHelper.Lot1Input(inputData, barType, (string lot1, string lot2, bool isGS1Input) =>
            {
                if (!vcHelper.scanned)
                {
                    this.vmodel.BeepOK();
                }

                Lot1Entry.Text = lot1;
                vcHelper.resultDetail.Lot = lot1;
                Lot1DisplayLabel.Text = lot1;

                // GS1-128の場合
                if (isGS1Input)
                {
                    Lot2Entry.Text = lot2;
                    vcHelper.resultDetail.Lot2 = lot2;
                    Lot2DisplayLabel.Text = lot2;

                    // A quantity from the GS1 code goes to labelPackageQuantityStringLotInput,
                    // which DispQuantity puts ahead of the article-label quantity, and it is taken
                    // off the detail.
                    if (vcHelper.resultDetail.Quantity != 0)
                    {
                        vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                        vcHelper.resultDetail.Quantity = 0;
                    }
                }

                // The flag is passed on so the caller can pass over the lot 2 step when the GS1
                // code already filled lot 2.
                afterInput(isGS1Input);
            },
            () =>
            {
                // The second callback only clears the typed lot 1 text.
                Lot1Entry.Text = "";
            }
            );
        }
        catch (Exception)
        {
            // After a failure, the lot 1 step starts again (LotInputActivation also clears lot 2)
            // and the exception goes up to PageStatusUpdate's handler for the message.
            Lot1Entry.Text = "";
            LotInputActivation(Lot1Entry, Lot1DisplayLabel);
            throw;
        }
    }

    /// <summary>
    /// ロット２入力処理
    /// </summary>
    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            // ソフトウェアキーボードを閉じる
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);

            // The helper returns the checked lot 2 value, which is copied to the entry, the detail
            // and the display label before the next step is chosen.
            vcHelper.Lot2Input(inputData, bartype, (string lot) =>
            {
                if (!vcHelper.scanned)
                {
                    this.vmodel.BeepOK();
                }

                Lot2Entry.Text = lot;
                vcHelper.resultDetail.Lot2 = lot;
                Lot2DisplayLabel.Text = lot;

                afterInput();
            });
        }
        catch (Exception)
        {
            // After a failure, the lot 2 entry is emptied and reactivated, and the exception goes
            // up for display.
            Lot2Entry.Text = "";
            LotInputActivation(Lot2Entry, Lot2DisplayLabel);
            throw;
        }
    }

    /// <summary>
    /// ロケ位置入力処理
    /// </summary>
    private void LocationInputProcess(string inputData, string bartype)
    {
        try
        {
            // The resolved location code is written to the entry, the detail's location and the
            // display label, so EnableControls and AddDetail see the same value.
            vcHelper.LocationInput(inputData, bartype, (MelleLix.ZaikoSuite.DataModel.Master.Location location) =>
            {
                if (!vcHelper.scanned)
                {
                    this.vmodel.BeepOK();
                }

                LocationEntry.Text = location.LocationCode.CodeValue;
                vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                LocationDisplayLabel.Text = LocationEntry.Text;
            });
        }
        catch (Exception)
        {
            // LocationInputActivation fills the entry again with the carried-over default when
            // that setting is on, then the error goes up.
            LocationEntry.Text = "";
            LocationInputActivation();
            throw;
        }
    }
    #endregion
    #region 内部処理

    /// <summary>
    /// 在庫照会（品目、ロット１、ロット２、ロケ位置、在庫状態指定）
    /// </summary>
    private void StockReference()
    {
        try
        {
            // The footer buttons stay off while the stock page is pushed, so a second tap cannot
            // push it twice.
            TransitionButtonEnabled(false);

            this.vmodel.BeepOK();  

            //メモリクラスにデータセット
            this.vmodel.MasterDict["Q_Warehouse"] = this.vmodel.LoginStatus.Warehouse;
            this.vmodel.MasterDict["Q_Article"] = this.vcHelper.resultDetail.Article;

            Task.Run(() =>
            {
                // The page is created and pushed on the main thread; the background task only
                // schedules that work.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var stockInfo = new Stock.StockDetailPage(Stock.StockDetailPage.Mode.Select);
                    // When the stock page closes with a stock picked in "Q_Stock", its lots,
                    // location and status are copied into the detail for each field in use, and
                    // entry jumps straight to quantity.
                    stockInfo.AfterDisappearing = () =>
                    {
                        // After an automatic logout the page is going away, so the returned stock
                        // is ignored.
                        if (AutoLogoutManager.IsAutoLogOut == true)
                        {
                            return;
                        }

                        if (vmodel.StockDict.TryGetValue("Q_Stock", out var stockx))
                        {
                            if (stockx is not null && stockx.Article.Barcode.CodeValue != "")
                            {

                                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    Lot1DisplayLabel.Text = Lot1Entry.Text = vcHelper.resultDetail.Lot = stockx.Lot;
                                }
                                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    Lot2DisplayLabel.Text = Lot2Entry.Text = vcHelper.resultDetail.Lot2 = stockx.Lot2;
                                }

                                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    LocationDisplayLabel.Text = LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue = stockx.Location.Code.CodeValue;
                                }

                                if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                                {
                                    StockStatusEntry.Text = stockx.Status.Name;
                                    vcHelper.resultDetail.StockStatus.Code.CodeValue = stockx.Status.Code.CodeValue;
                                }

                                //数量入力へ
                                QuantityInputActivation(true);

                                //念のためクリア
                                vmodel.StockDict["Q_Stock"] = null;
                            }
                        }
                    };

                    await Navigation.PushAsync(stockInfo, false);

                    // The buttons come back one second after the push, which leaves time for the
                    // page change to finish.
                    await Task.Delay(1000).ContinueWith((_) => MainThread.BeginInvokeOnMainThread(() =>
                    {
                        TransitionButtonEnabled(true);
                    }));
                });
            });
        }
        catch (Exception)
        {
            // Only failures before the background task is queued are caught here.
            TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// 在庫状態の選択リスト表示メソッド
    /// 在庫状態にて使用
    /// </summary>
    /// <param name="sender">未使用</param>
    /// <param name="e">未使用</param>
    private async void StockStatus_ShowList(object sender, EventArgs e)
    {
        List<string> list = new List<string>();
        // The action sheet shows the names of the loaded stock statuses, in list order.
        this.vcHelper.stockStatusList.ForEach(stockStatus => list.Add(stockStatus.Name));
        string[] arraylist = list.ToArray();
        string selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);
        // DisplayActionSheet gives null when dismissed, or the cancel text; both leave the status
        // unchanged.
        if (selected != null && selected != "キャンセル")
        {
            string stockstatusname = arraylist.FirstOrDefault((stockstatus) => stockstatus == selected);
            StockStatusEntry.Text = stockstatusname.ToString();
            Thread.Sleep(400); // 選択までの余韻を確保
            Task tsk = Task.Run(async () =>
            {
                // The choice is mapped back to a list index by name, so with two statuses of the
                // same name the first one is used. The index is applied on the main thread through
                // StockStatusPicker_Completed.
                MainThread.BeginInvokeOnMainThread(() => StockStatusPicker_Completed(this.vcHelper.stockStatusList.IndexOf(
                    vcHelper.stockStatusList.FirstOrDefault(s => s.Name == selected),0)));
            });
        }
    }

    /// <summary>
    /// 在庫状態入力（選択）時
    /// </summary>
    /// <param name="stockStatusIndex"></param>
    private void StockStatusPicker_Completed(int stockStatusIndex)
    {
        try
        {
            // The name goes to the entry and the code to the detail. An index of -1 (for example,
            // when the initial status code is not in the list) throws on the indexer and is shown
            // by the catch.
            StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;

            // 送信キー動作
            PageStatusUpdate("EL_InputCompleted");
        }
        catch (Exception ex)
        {
            //例外処理(メッセージ表示)
            ExceptionHandling(ex, false, null);
        }
    }

    /// <summary>
    /// 数量入力処理
    /// </summary>
    private void QuantityInputProcess(string inputData, string barType)
    {
        // The helper parses and checks the quantity, then calls back with the value; AddDetail
        // runs only from that callback.
        vcHelper.QuantityInput(inputData, barType, (decimal quantity) =>
        {
            if (!vcHelper.scanned)
            {
                this.vmodel.BeepOK();
            }

            QuantityEntry.Text = quantity.ToString();
            vcHelper.resultDetail.Quantity = quantity;
            // When the user cannot choose a status, the detail gets the configured initial status
            // code before it is sent.
            if (!vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
            {
                vcHelper.resultDetail.StockStatus.Code.CodeValue = vmodel.SystemSettings.InitialStockStatusCode;
            }

            AddDetail();
        });
    }

    /// <summary>
    /// 数量入力補助フォーム表示処理
    /// </summary>
    private void QuantityInputAssist()
    {
        try
        {
            // 遷移ボタン全て無効化
            TransitionButtonEnabled(false);

            // 別タスクで遷移処理実施
            Task.Run(() =>
            {
                // ページ遷移
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // 数量入力画面のインスタンス作成
                    var quantityInputPage = new InputHelp.QuantityInputPage();

                    // 値格納
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                    // Contentページの更新要求
                    await Navigation.PushAsync(quantityInputPage, false);

                    // 完了ボタン押下時の動作
                    quantityInputPage.Disappearing += (object sender, EventArgs e) =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut == true)
                        {
                            return;
                        }

                        // 個数が0より大きい場合
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }

                        // 各変数の初期化
                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = 0;
                    };
                    // 終了ボタン押下時の動作
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut == true)
                        {
                            return;
                        }

                        // 非UIスレッドでのUI動作
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await Task.Delay(500);
                            QuantityEntry.CursorPosition = 0;
                            QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                            vcHelper.QuantitySetFocus(QuantityEntry);
                        });
                    };

                    // ページ遷移完了まで待機(1秒)
                    await Task.Delay(1000).ContinueWith((_) => MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // 遷移ボタン全て有効化
                        TransitionButtonEnabled(true);
                    }));
                });
            });
        }
        catch (Exception)
        {
            // 遷移ボタン全て有効化
            TransitionButtonEnabled(true);
            // Only failures before the background task is queued reach this catch, which turns the
            // buttons back on and rethrows.
            throw;
        }
    }
    #endregion

    #region 明細追加処理 AddDetail

    /// <summary>
    /// Sends the line being entered to the server's working copy of the slip. New lines are added
    /// and edited lines are updated. It then updates the line counter, keeps the location when
    /// carry-over is on, and either resets for the next article or returns to the slip list.
    /// </summary>
    private void AddDetail()
    {
        try
        {
            var lineCount = 0;
            var detail = vcHelper.resultDetail as ResultSlipDetail;
            #region 画面入力外チェック項目の入力
            Quantity inQty = 0;
            // The quantity entry is parsed again with no barcode type, so the value sent is the
            // text on screen, including a value written by the assist page. If the callback is not
            // called, the quantity stays 0.
            vcHelper.QuantityInput(QuantityEntry.Text, "", (qty) =>
            {
                inQty = qty;
            });
            detail!.Quantity = inQty;
            #endregion
            // The token is the third '&'-separated field of the slip's RegistToken, for example
            // "A&B&C" gives "C". It is cached until AllClear empties it, and RegistHT rebuilds a
            // key from it.
            var registToken = arrivalResultSlip.RegistToken;
            if (string.IsNullOrEmpty(token))
            {
                var values = registToken.Split('&');
                token = values[2];
            }
            // An edit must find its line by DetailNo, with the same article, lots and location
            // compared without case, so only status, quantity and pack quantity can change.
            // Otherwise a temp-table error is thrown, which ExceptionHandling turns into a return
            // to the list.
            if (operatingMode == Mode.Edit)
            {
                var newD = arrivalResultSlip.Details.FirstOrDefault(x =>
                                    x.DetailNo == detail.DetailNo);
                if (newD != null &&
                   (string.Compare(newD.Article.Barcode.CodeValue,
                                    detail.Article.Barcode.CodeValue, true) == 0) &&
                   (string.Compare(newD.Lot, detail.Lot, true) == 0) &&
                   (string.Compare(newD.Lot2, detail.Lot2, true) == 0) &&
                   (string.Compare(newD.Location.Code.CodeValue,
                                    detail.Location.Code.CodeValue, true) == 0))
                {
                    newD.StockStatus = detail.StockStatus;
                    newD.Quantity = detail.Quantity;
                    newD.Article.PackagedQuantity = detail.Article.PackagedQuantity;
                    // A copy of the slip with no details is sent together with the single changed
                    // detail, so only the header and that line go to the server.
                    var resultArticle = arrivalResultSlip.Clone() as ArrivalResultSlip;
                    resultArticle!.Details.Clear();
                    lineCount = ZSAPIAccess.Arrival_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, resultArticle, detail);
                }
                else
                {
                    throw new Exception(ErrInfo.ErrCode.TEMP_TABLE_ERROR.ToString());
                }
            }
            else
            {
                // DetailNo numbering: an empty local list gives 1. Otherwise the server's line
                // count is compared with the local one, so numbers stay unique when another list
                // change was made.
                if (!arrivalResultSlip.Details.Any())
                {   // リストの件数がゼロ 
                    // 詳細Noは常に1
                    detail.DetailNo = 1;
                }
                else
                {
                    // 保持SV上の詳細行リスト件数
                    var detailCnt = ZSAPIAccess.Arrival_ResultDetailCount_Mobile(vmodel.LoginStatus, registToken);
                    // A server count of 0 while local lines exist means the saved partial data has
                    // expired. The MobileResultException makes ExceptionHandling clear the slip or
                    // close the page.
                    if (detailCnt == 0)
                    {
                        throw new MelleLix.ZaikoSuite.Framework.Exceptions.MobileResultException(2,
                                                                $"入力途中データの保持期限切れのため登録できません。");
                    }
                    else if (detailCnt != arrivalResultSlip.Details.Count)
                    {   // stockResultSlipを再取得（selectかdetailSelect）してリストを作る
                        // With isRetry set, the last add failed after numbering, so the local
                        // count is trusted instead of reloading. Example: 3 local lines give
                        // DetailNo 4.
                        if (isRetry)
                        {
                            detail.DetailNo = arrivalResultSlip.Details.Count + 1;
                        }
                        else
                        {
                            // Otherwise the details are reloaded from the server and the new line
                            // is numbered after them. Example: 3 local lines and 4 on the server
                            // reload 4 lines, giving DetailNo 5.
                            var resultArticle = ZSAPIAccess.Arrival_ResultSelect_Mobile2(vmodel.LoginStatus, registToken);
                            if (resultArticle == null)
                            {
                                throw new MelleLix.ZaikoSuite.Framework.Exceptions.MobileResultException(2,
                                                            $"入力途中データの保持期限切れのため登録できません。");
                            }
                            arrivalResultSlip.Details = resultArticle.Details;
                            detail.DetailNo = resultArticle.Details.Count + 1;
                        }
                    }
                    else
                    {
                        detail.DetailNo = detailCnt + 1;
                    }
                }
                // リトライできるのはここまで
                isRetry = true;
                var tmp = arrivalResultSlip.Clone() as ArrivalResultSlip;
                tmp!.Details.Clear();
                lineCount = ZSAPIAccess.Arrival_ResultAddDetail_Mobile2(vmodel.LoginStatus, tmp, detail);
                isRetry = false;
                // Articles are collected once per article code for the slip list page, which gets
                // them through MasterListOfDict.
                if (!articles.Any(x => x.Code.CodeValue == detail.Article.Code.CodeValue))
                {
                    articles.Add(detail.Article);
                }
                arrivalResultSlip.Details.Add(detail);
            }
            // The counter shows the line count returned by the server, capped at 999; for example,
            // 1200 shows "999行" and 0 shows nothing.
            count = lineCount;
            var ct = Math.Min(count, 999);
            CounterLabel.Text = ct > 0 ? $"{ct}行" : "";
            // The location is copied before the detail is replaced, so with carry-over on the next
            // line starts with the same location and LocationInputActivation puts it into the
            // entry.
            var loc = vcHelper.resultDetail.Location.Clone() as Location;
            vcHelper.resultDetail = new ResultSlipDetail();
            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
            {
                vcHelper.resultDetail.Location = loc!;
                locationCodeDefault = loc!.Code.CodeValue;
            }
            // The event gate is reopened here because the quantity step closed it when the element
            // arrived.
            vcHelper.IsEnabledNextEvent(true);
            vmodel.BeepLineEntry();
            if (operatingMode == Mode.Input)
            {
                ArticleDispClear();
                Lot1Entry.Text = "";
                Lot2Entry.Text = "";
                LocationEntry.Text = "";
                StockStatusEntry.Text = "";
                QuantityEntry.Text = "";
                // The register element is sent while pageStatus is still QuantityInput, so
                // QuantityInputOperation handles it by returning to the article step.
                PageStatusUpdate(VCHelper.EL_REGISTER);
            }
            else if (operatingMode == Mode.Edit)
            {
                // A finished edit goes back to the slip list with the updated slip published.
                InputSlipListTransition(isDataSet: true);
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    #endregion

    #region 画面遷移処理

    #region 前のページ
    // 明示的にイベント追加（Shell.BackButtonBehavior）は効かないので、下記に決めた
    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the hardware back key; leaving the page goes through the back
        // button's EL_BACK handling, which can warn about unsaved lines.
        return true;
    }
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate(VCHelper.EL_BACK);
    }
    #endregion

    #region 入力切替ボタン
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate(VCHelper.EL_INPUT_CHANGE);
        }
    }
    #endregion

    #region 入庫先アシスト、基準棚指定 
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {   // Lot1Input,Lot2Input,LocationInput,QuantityInput,StockStatusInput
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationInput || pageStatus == PageStatus.StockStatusInput)
        {
            // In the lot, location and stock-status steps this button opens stock lookup; in the
            // quantity step it opens the quantity assist.
            StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate(VCHelper.EL_ASSIST);
        }
    }
    // 棚番のアシスト指定
    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationInput)
        {
            // EL_ASSIST means the date picker in a lot step and the article's standard location in
            // the location step.
            PageStatusUpdate(VCHelper.EL_ASSIST);
        }
    }

    #endregion

    #region 任意

    /// <summary>
    /// At the article step, Skip (shown as 登録) registers the slip.
    /// </summary>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        var key = VCHelper.EL_SKIP;
        if (pageStatus == PageStatus.ArticleInput)
        {
            key = VCHelper.EL_REGISTER;
        }
        // Other steps get EL_SKIP, and each step's handler decides what skipping does.
        PageStatusUpdate(key);
    }
    #endregion

    #region リストアイコン

    private void InputListIcon_Clicked(object sender, EventArgs e)
    {
        vmodel.BeepOK();
        // The slip list opens with the current slip, details and articles published to the shared
        // dictionaries.
        InputSlipListTransition(isDataSet: true);
        Task.Run(async () =>
        {
            // After 500 ms the article input mode label is shown again, which leaves time for the
            // list page push.
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // ToggleButton、ラベルは表示状態を戻します
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch
                            ? InputMode.ArticleCode : InputMode.ArticleCode;
                }
                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
            });
        });
    }
    #endregion
    #endregion

    #region ScanButton
    private void ScanButton_Clicked(object sender, System.EventArgs e)
    {
        var focusedEntry = GetCurrentEntry();
        if (focusedEntry != null)
        {
            // The keyboard is closed before the scanner page opens; scanned data then arrives as
            // an EL_INPUT_SCAN element for the current step.
            focusedEntry!.HideSoftInputAsync(CancellationToken.None);
        }
        vcHelper.ShowScannerPage();
    }

    #endregion
    #region ステータス管理関連処理

    private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        StockStatus_ShowList(sender, e);
    }
    /// <summary>
    /// Central dispatcher: the same element string means different things in each step, so it is
    /// passed to the handler for the current pageStatus.
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        try
        {   // 再入力防止の仕掛けを解除
            // isPageStatusUpdate is true only while an element is being handled. The finally block
            // resets it and restarts the auto-logout timer even when the handler threw.
            vcHelper.isPageStatusUpdate = true;
            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    ArticleInputOperation(element);
                    break;
                case PageStatus.Lot1Input:
                    Lot1InputOperation(element);
                    break;
                case PageStatus.Lot2Input:
                    Lot2InputOperation(element);
                    break;
                case PageStatus.LocationInput:
                    LocationInputOperation(element);
                    break;
                case PageStatus.StockStatusInput:
                    StockStatusInputOperation(element);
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
        {   // 自動ログアウトカウンターリセット
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    #region 品番入力
    /// <summary>
    /// 品番入力
    /// </summary>
    /// <param name="element"></param>
    private void ArticleInputOperation(string element)
    {
        try
        {
            if (element == VCHelper.EL_INPUT_COMP ||
                element == VCHelper.EL_SKIP ||
                element == VCHelper.EL_REGISTER ||
                element == VCHelper.EL_BACK)
            {
                // IsEnabledNextEvent(false) closes the gate and returns false while earlier work
                // is still open, and the element is then dropped. The gate is reopened with
                // IsEnabledNextEvent(true) after the lookup or AddDetail.
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            if (element == VCHelper.EL_REGISTER)
            {
                // Register has its own gate, so a second press cannot send the slip twice;
                // RegistHT reopens it after a successful send.
                if (!vcHelper.IsEnabledNextEventForRegister(false))
                {
                    return;
                }
            }
            switch (element)
            {
                case VCHelper.EL_TEXT_CHANGE:
                    if (vmodel.ScanButtonOff)
                    {
                        break;
                    }

                    // The scan button is shown only while the entry is empty, unless scan buttons
                    // are turned off.
                    ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                    break;
                case VCHelper.EL_INPUT_SCAN:
                    // 読み取ったデータを処理する
                    ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case VCHelper.EL_INPUT_COMP:
                    ArticleInputProcess(ArticleEntry.Text, "");
                    break;
                case VCHelper.EL_INPUT_CHANGE:
                    vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode,
                                            vmodel.SystemSettings.DisplayArticleCode);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation();
                    break;
                case VCHelper.EL_ARTICLE_SELECT:
                    AfterArticleInputProcess();
                    break;
                // If RegistHT throws, the beep and the reset are skipped and the catch shows the
                // error. In detail-only mode a new slip starts; otherwise the page closes back to
                // the header.
                case VCHelper.EL_REGISTER:
                    RegistHT();
                    vmodel.BeepRegister();
                    if (onlyDetailInput == true)
                    {
                        AllClear();
                        ArticleInputActivation();
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
                case VCHelper.EL_BACK:
                    // ヘッダー入力無 & 明細行ゼロ
                    if (!onlyDetailInput && IsInputHeader(arrivalResultSlip) && count == 0)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, ArticleInputActivation);
                    }
                    else if (count > 0)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, ArticleInputActivation, false);
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }
    #endregion

    #region ロット１入力

    private void Lot1InputOperation(string element)
    {
        try
        {
            if (element == VCHelper.EL_INPUT_COMP ||
                element == VCHelper.EL_SKIP)
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            // The input source depends on the element: typed text for Enter and assist, scanner
            // data and barcode type for a scan, and an empty value for skip, which clears the
            // entry.
            Action<string> commonProcess = (el) =>
            {
                string inData = "";
                string barcodeType = "";
                if (el == VCHelper.EL_INPUT_COMP
                    || el == VCHelper.EL_ASSIST)
                {
                    inData = Lot1Entry.Text;
                }
                else if (el == VCHelper.EL_INPUT_SCAN)
                {
                    inData = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == VCHelper.EL_SKIP)
                {
                    Lot1Entry!.HideSoftInputAsync(CancellationToken.None);
                    Lot1Entry.Text = "";
                }
                Lot1InputProcess(inData, barcodeType, (isGS1Input) =>
                {
                    // Lot 2 comes next only when GS1 did not already fill it, it is used and
                    // needed, and it was not filled in automatically. Otherwise the order is
                    // location, then stock status, then quantity.
                    if (!isGS1Input
                        && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                        && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings)
                        && !vcHelper.LotArrivalDateAutoInput(2, Lot2Entry, Lot2DisplayLabel))
                    {
                        LotInputActivation(Lot2Entry, Lot2DisplayLabel);
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation(false);
                    }
                });
            };

            switch (element)
            {
                case VCHelper.EL_TEXT_CHANGE:
                    if (vmodel.ScanButtonOff)
                    {
                        break;
                    }

                    Lot1ScanButton.IsVisible = Lot1Entry.Text == "";
                    break;
                case VCHelper.EL_INPUT_SCAN:
                case VCHelper.EL_INPUT_COMP:
                case VCHelper.EL_SKIP:
                    commonProcess(element);
                    break;
                case VCHelper.EL_ASSIST:
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    vmodel.BeepOK();
                    // The date picker writes the chosen date into the entry, then the same process
                    // runs. It runs in a callback outside this method's try, so it catches its own
                    // errors.
                    vcHelper.LotDateSelect(Lot1Entry, vmodel.SystemSettings.DateFormatingLot1, () =>
                    {
                        try
                        {
                            commonProcess(element);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandling(ex);
                        }
                    }

                    );
                    break;
                // Going back from lot 1 clears the article, because the article step comes just
                // before it.
                case VCHelper.EL_BACK:
                    Lot1Entry!.HideSoftInputAsync(CancellationToken.None);
                    Lot1Entry.Text = "";
                    ArticleDispClear();
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }
    #endregion

    #region ロット２入力

    private void Lot2InputOperation(string element)
    {
        try
        {
            if (element == VCHelper.EL_INPUT_COMP ||
                element == VCHelper.EL_SKIP)
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            Action<string> commonProcess = (el) =>
            {
                string inData = "";
                string barcodeType = "";
                if (el == VCHelper.EL_INPUT_COMP ||
                    el == VCHelper.EL_ASSIST)
                {
                    inData = Lot2Entry.Text;
                }
                else if (el == VCHelper.EL_INPUT_SCAN)
                {
                    inData = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == VCHelper.EL_SKIP)
                {
                    Lot2Entry!.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                }
                // After lot 2 the order is location, then stock status, then quantity, whichever
                // is enabled first.
                Lot2InputProcess(inData, barcodeType, () =>
                {
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation(false);
                    }
                });
            };
            switch (element)
            {
                case VCHelper.EL_TEXT_CHANGE:
                    if (vmodel.ScanButtonOff)
                    {
                        break;
                    }

                    Lot2ScanButton.IsVisible = Lot2Entry.Text == "";
                    break;
                case VCHelper.EL_INPUT_SCAN:
                case VCHelper.EL_INPUT_COMP:
                case VCHelper.EL_SKIP:
                    commonProcess(element);
                    break;
                case VCHelper.EL_ASSIST:
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    vmodel.BeepOK();
                    // As with lot 1, the picker callback has its own try, because it runs after
                    // this handler has returned.
                    vcHelper.LotDateSelect(Lot2Entry, vmodel.SystemSettings.DateFormatingLot2, () =>
                    {
                        try
                        {
                            commonProcess(element);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandling(ex);
                        }
                    }
                    );
                    break;
                case VCHelper.EL_BACK:
                    Lot2Entry!.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                    // Back goes to lot 1 when the warehouse and the article use it; activating lot
                    // 1 also clears lot 2 and the GS1 quantity.
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                        && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        LotInputActivation(Lot1Entry, Lot1DisplayLabel);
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
    #endregion

    #region 入庫先入力
    /// <summary>
    /// 入庫先入力
    /// </summary>
    /// <param name="element"></param>
    private void LocationInputOperation(string element)
    {
        try
        {
            if (element == VCHelper.EL_INPUT_COMP ||
                element == VCHelper.EL_SKIP)
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            switch (element)
            {
                case VCHelper.EL_TEXT_CHANGE:
                    if (vmodel.ScanButtonOff)
                    {
                        break;
                    }

                    LocationScanButton.IsVisible = LocationEntry.Text == "";
                    break;
                case VCHelper.EL_INPUT_SCAN:
                    // The next step is chosen right after LocationInputProcess returns, so a
                    // failing location has to throw out of it to stop the move to the next step.
                    LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation(false);
                    }
                    break;
                case VCHelper.EL_INPUT_COMP:
                    LocationInputProcess(LocationEntry.Text, "");
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation(false);
                    }
                    break;
                case VCHelper.EL_ASSIST:
                    LocationEntry!.HideSoftInputAsync(CancellationToken.None);
                    // Assist enters the article's standard location as if it had been typed;
                    // EnableControls shows this button only when that code is not empty.
                    LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation(false);
                    }
                    break;

                case VCHelper.EL_SKIP:
                    LocationEntry!.HideSoftInputAsync(CancellationToken.None);
                    // With carry-over on, skip reuses the last confirmed location; otherwise it
                    // sends an empty location for the helper to check.
                    if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                    {
                        LocationEntry.Text = locationCodeDefault!;
                    }
                    else
                    {
                        LocationEntry.Text = "";
                    }

                    LocationInputProcess(LocationEntry.Text, "");
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation(false);
                    }
                    break;

                case VCHelper.EL_BACK:
                    LocationEntry!.HideSoftInputAsync(CancellationToken.None);
                    LocationEntry.Text = "";
                    // Back retraces the forward path: a QR or GS1 article goes straight back to
                    // the article step, because its lots came from the code. Otherwise it goes to
                    // lot 2 if a lot 1 barcode type was recorded and lot 2 is used, then to lot 1,
                    // then to the article.
                    if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        ArticleDispClear();
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                    }
                    else if (vcHelper.Lot1BarType != CommonFunc.BARCORD_TYPE_UNKNOWN &&
                        CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2Entry.Text = "";
                        LotInputActivation(Lot2Entry, Lot2DisplayLabel);
                    }
                    else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                             CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        LotInputActivation(Lot1Entry, Lot1DisplayLabel);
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
    #endregion

    #region 在庫状態入力
    private void StockStatusInputOperation(string element)
    {
        try
        {
            // Only skip is gated here; the completed element comes from the picker, which has
            // already been handled.
            if (element == VCHelper.EL_SKIP)
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            switch (element)
            {
                case VCHelper.EL_INPUT_COMP:
                    QuantityInputActivation(false);
                    break;
                case VCHelper.EL_SKIP:
                    vmodel.BeepOK();
                    // In input mode skip chooses the configured initial status. In edit mode it
                    // keeps the status loaded from the list and moves on as if confirmed.
                    if (operatingMode == Mode.Input)
                    {
                        var index = vcHelper.stockStatusList.FindIndex((StockStatus s) =>
                                s.Code.CodeValue == vmodel.SystemSettings.InitialStockStatusCode);
                        StockStatusPicker_Completed(index);
                    }
                    else
                    {   // 編集は確定線扱い
                        PageStatusUpdate(VCHelper.EL_INPUT_COMP);
                    }
                    break;
                case VCHelper.EL_BACK:
                    StockStatusEntry.Text = "";
                    // Back clears the chosen status. An edit returns to the list without
                    // publishing changes, and new input falls back through location, the lots or
                    // the article.
                    vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                    if (operatingMode == Mode.Edit)
                    {
                        InputSlipListTransition(isDataSet: false);
                    }
                    else
                    {
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else if (vcHelper.Lot1BarType != CommonFunc.BARCORD_TYPE_UNKNOWN &&
                           CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                           CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            Lot2Entry.Text = "";
                            LotInputActivation(Lot2Entry, Lot2DisplayLabel);
                        }
                        else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                 CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            LotInputActivation(Lot1Entry, Lot1DisplayLabel);
                        }
                        else
                        {
                            ArticleDispClear();
                            ArticleInputActivation();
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
    #endregion

    #endregion

    private void QuantityInputOperation(string element)
    {
        try
        {
            // The gate covers assist too, so a double press cannot open the assist page twice.
            if (element == "EL_InputCompleted" ||
                element == "EL_Skip" ||
                element == "EL_Assist")
            {
                if (vcHelper.IsEnabledNextEvent(false) == false) return;
            }
            switch (element)
            {
                case "EL_TextChange":
                    // The quantity scan button follows its own setting, separate from the one used
                    // by the other steps.
                    if (vmodel.ScanButtonOffQuantity == false)
                    {
                        QuantityScanButton.IsVisible = (QuantityEntry.Text == "");
                    }
                    break;
                case "EL_InputScan":
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    QuantityInputProcess(QuantityEntry.Text, "");
                    break;
                case "EL_Assist":
                    QuantityInputAssist();
                    break;
                case "EL_Back":
                    QuantityEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                    // In edit mode back does not clear the quantity; it goes to the status step
                    // when statuses are selectable, otherwise to the list without publishing the
                    // edit.
                    if (operatingMode == Mode.Edit)
                    {
                        if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            InputSlipListTransition(false);
                        }
                    }
                    else
                    {
                        // In input mode back clears the quantity, then goes to the stock-status
                        // step or retraces location, lots and article as the other steps do.
                        QuantityEntry.Text = "";
                        vcHelper.resultDetail.Quantity = (Quantity)0;
                        if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable == true)
                        {
                            StockStatusInputActivation();
                        }
                        else
                        {
                            if (MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else
                            {
                                if (MelleLix.ZaikoSuite.Maui.Common.CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                                {
                                    ArticleDispClear();
                                    Lot1Entry.Text = "";
                                    Lot2Entry.Text = "";
                                    ArticleInputActivation();
                                }
                                else
                                {
                                    if (vcHelper.Lot1BarType != 16385 &&
                                        MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                        MelleLix.ZaikoSuite.Maui.Common.CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                    {
                                        Lot2Entry.Text = "";
                                        LotInputActivation(Lot2Entry, Lot2DisplayLabel);
                                    }
                                    else if (MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                        MelleLix.ZaikoSuite.Maui.Common.CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                    {
                                        Lot1Entry.Text = "";
                                        Lot2Entry.Text = "";
                                        LotInputActivation(Lot1Entry, Lot1DisplayLabel);
                                    }
                                    else
                                    {
                                        ArticleDispClear();
                                        ArticleInputActivation();
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Register arrives here from AddDetail after a line is saved and starts the next
                // line at the article step.
                case "EL_Register":
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            // After an error the quantity is cleared, and the step is activated again only once
            // the message is closed.
            QuantityEntry.Text = "";
            ExceptionHandling(ex, afterAction: () =>
            {
                QuantityInputActivation();
            });
        }
    }

    private void ArticleInputActivation()
    {
        // Each activation sets pageStatus before calling EnableControls, because EnableControls
        // draws from the status it is given and the article fields it reads.
        operatingMode = Mode.Input;
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        ArticleNameLabel.MaxLines = 2;
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }

    private void LotInputActivation(Entry entry, GrayDisplayEditor display)
    {
        operatingMode = Mode.Input;
        // Returning to lot 1 also clears lot 2 and the GS1 lot quantity, because a new lot 1 scan
        // can fill them again.
        if (entry == Lot1Entry)
        {
            Lot2Entry.Text = "";
            Lot2DisplayLabel.Text = "";
            vcHelper.labelPackageQuantityStringLotInput = "";
            pageStatus = PageStatus.Lot1Input;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(Lot1Entry);
        }
        else
        {
            pageStatus = PageStatus.Lot2Input;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(Lot2Entry);
        }
        entry.Text = "";
        display.Text = "";
    }

    private void LocationInputActivation()
    {
        operatingMode = Mode.Input;
        if (vcHelper.resultDetail.Article != null &&
            vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue != "")
        {
            // The article's standard location is shown as a placeholder hint only; it becomes the
            // value only through the assist button.
            LocationEntry.Placeholder = vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue;
        }
        else
        {
            LocationEntry.Placeholder = "";
        }
        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
        {
            LocationEntry.Text = locationCodeDefault;
        }
        else
        {
            LocationEntry.Text = "";
        }
        pageStatus = PageStatus.LocationInput;
        // The cursor is put at the end so a carried-over location can be extended or deleted from
        // the end.
        LocationEntry.CursorPosition = LocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
    }

    private void StockStatusInputActivation()
    {
        pageStatus = PageStatus.StockStatusInput;
        // Only input mode presets the initial status. Edit keeps the status InputSlipListResult
        // loaded. If the initial code is missing, ix is -1 and the indexer throws to the caller's
        // handler.
        if (operatingMode == Mode.Input)
        {
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vmodel.SystemSettings.InitialStockStatusCode;
            int ix = vcHelper.stockStatusList.FindIndex(s => s.Code.CodeValue == vmodel.SystemSettings.InitialStockStatusCode);
            StockStatusEntry.Text = vcHelper.stockStatusList[ix].Name;
        }
        EnableControls(pageStatus);
        StockStatusSetFocus();
    }

    private void QuantityInputActivation(bool isWait = false)
    {
        // DispQuantity puts a quantity from stock, GS1 or a label into the entry before the step
        // is drawn.
        DispQuantity();
        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);
        QuantityEntry.SelectionLength = 0;
        // The selection is set in a later main-thread pass, after the entry has been shown, so the
        // whole value is selected and typing replaces it.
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

    private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
    {
        string messageTitle = "エラー";
        string errMessage = "";
        // GetErrorMessage may set the title and message. When it returns false, the inner
        // exception's message (or the exception's own) is put in front of whatever text it left.
        if (vcHelper.GetErrorMessage(ex, ref messageTitle, ref errMessage) == false)
        {
            errMessage = ((ex.InnerException == null) ? ex.Message : ex.InnerException.Message) + errMessage;
        }
        var ec = new ErrInfo();
        // A message that is an ErrInfo code name, such as TEMP_TABLE_ERROR thrown as text by
        // AddDetail, is replaced with that code's display message.
        var ecode = ErrInfo.Code(errMessage);
        if (ecode != ErrInfo.ErrCode.NONE)
        {
            errMessage = ec.Message(ecode);
        }
        // The next action runs after the dialog closes. Session messages open the logout page. A
        // MobileResultException, direct or wrapped in a RestApiException that carries its type
        // name, resets or closes. A temp-table error goes to the list. Any other error closes the
        // page or runs afterAction.
        vcHelper.ShowErrorMessage(messageTitle, errMessage, async () =>
        {
            if (errMessage.Contains("複数同時にログインすることはできません。") == true ||
                errMessage.Contains("他の端末からログアウトされた可能性があります。") == true)
            {
                await Navigation.PushAsync(new LogoutPage(), false);
            }
            else 
            {
                if (ex is MobileResultException || 
                    (ex.InnerException is RestApiException a && a.OriginalTypeName == typeof(MobileResultException).Name))
                {
                    if (onlyDetailInput == true)
                    {
                        AllClear();
                        ArticleInputActivation();
                    }
                    else
                    {
                        PopAsync();
                    }
                }
                else
                {
                    //一時テーブルなし
                    if (errMessage.Contains(ec.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR)))
                    {
                        InputSlipListTransition(false);
                    }
                    else if (closePage == true)
                    {
                        PopAsync();
                    }
                    else
                    {
                        afterAction?.Invoke();
                    }
                }
            }
        });
    }

    private void RegistHT()
    {
        // The registration key is "subscription&account&token", built from the login and the token
        // cached by AddDetail.
        string app = vmodel.LoginStatus.Subscription.ID + "&" +
                     vmodel.LoginStatus.Account.ID.CodeValue + "&" + token;
        ZSAPIAccess.Arrival_ResultAdd_Mobile(vmodel.LoginStatus, app);
        // The register gate is reopened only after the send returned; on a throw, the exception
        // goes up to ArticleInputOperation.
        vcHelper.IsEnabledNextEventForRegister(true);
    }

    private void SetUIItems()
    {
        TitleLabel.Text = "入荷実績";
        ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];
        Lot1Entry.Placeholder = ItemName.Instance[Items.Lot];
        Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2];
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;
        LocationEntry.Keyboard = Keyboard.Email;   //ロケーションに「-」を入力するため
        // Rows for location, lot 1, lot 2 and stock status are hidden when the warehouse or
        // settings do not use them; EnableControls then leaves their visibility alone for location
        // and lots.
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false)
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false)
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false)
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }
        if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable == false)
        {
            DetailGrid3.IsVisible = false;
            StockStatusSpaceLabel.IsVisible = false;
            StockStatusTitleLabel.IsVisible = false;
            StockStatusChangeButton.IsVisible = false;
            StockStatusEntry.IsVisible = false;
            StockStatusDisplayLabel.IsVisible = false;
        }
        // Both grids that show a quantity get the shared quantity-and-unit column layout, and
        // footer slots 1 to 4 get their colors.
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid4);
        ps.SetQuantityKeyboard(QuantityEntry);
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    /// Shows the article of a line picked from the list. It uses the same code-placement rule as
    /// AfterArticleInputProcess but does not touch the display label, which EnableControls fills.
    /// </summary>
    private void DispArticle()
    {
        if (vmodel.SystemSettings.ArticleCodeInputSearch == true)
        {
            ArticleEntry.Text = vcHelper.GetArticleCode();
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
            ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode();
        }
        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
    }
    private void ArticleDispClear()
    {
        // The detail's article is removed, along with every quantity prefill source, so the next
        // article cannot take a label or stock quantity from this one.
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        ArticleCodeLabel.Text = "\u3000";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.labelPackageQuantityString = "";
        vcHelper.labelPackageQuantityStringLotInput = "";
        stockQuantityString = "";
        vcHelper.ArticleInputITFJANbowlData = "";
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageArrivalLabel.IsVisible = false;
    }

    private void AllClear()
    {
        // In detail-only mode the shared slip is dropped as well, because no header page owns it.
        if (onlyDetailInput == true)
        {
            vmodel.SlipDict["Q_ArrivalSlip"] = null;
        }

        Supplier supplier = new Supplier();
        // An initial supplier saved in preferences is looked up on the server, and a missing one
        // throws NO_MASTER_INITIAL_SUPPLIER; with none saved an empty supplier is used.
        if (string.IsNullOrEmpty(initialSupplierCode) == false)
        {
            supplier = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus,
                new SupplierCode(initialSupplierCode));

            if (supplier == null)
            {
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_SUPPLIER.ToString());
            }
        }
        // The server supplies a new initial slip for mobile input, including the RegistToken that
        // AddDetail reads.
        arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
        arrivalResultSlip.SlipType = ArrivalResultSlipType.Result;
        arrivalResultSlip.Supplier = supplier;

        vcHelper.resultDetail = new ResultSlipDetail();
        // Emptying the token makes the next AddDetail read it again from the new slip.
        token = "";
        locationCodeDefault = "";
        count = 0;
        CounterLabel.Text = "";
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";
        ArticleDispClear();
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch
                                      ? InputMode.KeyCode : InputMode.KeyCode;
    }

    private void StockStatusSetFocus()
    {
        // The stock-status step has no text entry, so the keyboard is closed and focus goes to the
        // change button.
        QuantityEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
        StockStatusEntry.IsVisible = true;
        StockStatusChangeButton.IsVisible = true;
        StockStatusChangeButton.Focus();
    }

    private void DispQuantity()
    {
        // Prefill order: an edited line's quantity, then a quantity from a GS1 lot code, then one
        // from an article label. For example "", "12" and "6" give 12.
        QuantityEntry.Text =
            !string.IsNullOrEmpty(stockQuantityString) ? stockQuantityString :
            !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) ? vcHelper.labelPackageQuantityStringLotInput :
            vcHelper.labelPackageQuantityString;
    }

    ///<summary>
    /// 入荷作業画面
    ///</summary>

    #region メソッド

    /// <summary>
    /// コントロール初期化
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        FooterMenuType backMenu = FooterMenuType.Space;
        FooterMenuType switchMenu = FooterMenuType.Space;
        FooterMenuType stdLocationMenu = FooterMenuType.Space;
        FooterMenuType skipMenu = FooterMenuType.Space;



        // Display labels copy their entries, so the inactive steps show the values already
        // entered.
        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
        {
            StockStatusDisplayLabel.Text = StockStatusEntry.Text;
        }
        if (!String.IsNullOrEmpty(QuantityEntry.Text))
        {
            // The quantity label is formatted through Quantity; text that does not parse shows as
            // 0.
            decimal amount = 0;
            decimal.TryParse(QuantityEntry.Text, out amount);
            Quantity quantity = (Quantity)amount;
            QuantityDisplayLabel.Text = quantity.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }

        if (vmodel.ScanButtonOff)
        {
            ArticleScanButton.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        else
        {
            // Only the active step's scan button is shown, unless scan buttons are turned off.
            ArticleScanButton.IsVisible = status == PageStatus.ArticleInput;
            Lot1ScanButton.IsVisible = status == PageStatus.Lot1Input;
            Lot2ScanButton.IsVisible = status == PageStatus.Lot2Input;
            LocationScanButton.IsVisible = status == PageStatus.LocationInput;
        }

        if (vmodel.ScanButtonOffQuantity)
        {
            QuantityScanButton.IsVisible = false;
        }
        else
        {
            QuantityScanButton.IsVisible = status == PageStatus.QuantityInput;
        }

        // The code label is hidden on the article step. When the code display setting is off, it
        // is shown only when ITF/JAN data was recorded.
        if (vmodel.SystemSettings.DisplayArticleCode)
        {
            ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
        }
        else
        {
            // 商品マスタの設定処理をスキップしている場合は
            // 商品コードを表示しない
            if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
            ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput;
            ArticleNameLabel.IsVisible = status != PageStatus.ArticleInput;
        }
        // 入力方法切替ボタン
        InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
        ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;

        // Input mode uses transparent backgrounds and gray frames. Edit mode changes the title,
        // tints the grids and darkens the frames of fields that cannot change.
        if (operatingMode == Mode.Input)
        {
            TitleLabel.Text = "入荷実績";
            // スコアグリッドに透明を設定
            ScoreStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            // 品目情報背景色
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);

            // 品目入力画面以外でロット入力不要の場合GrayFrameStyle2
            if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.NotUse)
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
            }
            else
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
            }
            if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.NotUse)
            {
                ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
            }
            else
            {
                ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
            }
        }
        else
        {
            TitleLabel.Text = "入荷実績 - 修正中";
            ScoreStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }

        // 戻るメニュー表示制御
        if (onlyDetailInput && status == PageStatus.ArticleInput)
        {
            BackLabel.Text = "メニュー";
            backMenu = FooterMenuType.Menu;
        }
        else
        {
            BackLabel.Text = "戻る";
            backMenu = FooterMenuType.Back;
        }

        // SKIPメニュー表示制御
        if (status == PageStatus.ArticleInput)
        {
            SkipLabel.Text = "登録";
            skipMenu = FooterMenuType.Register;
        }
        else
        {
            SkipLabel.Text = "SKIP";
            skipMenu = FooterMenuType.Skip;
        }

        (string imgPath, string menuTitle) footerMenu = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);

        if (status == PageStatus.ArticleInput)
        {
            footerMenu = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
        }
        SkipButton.Source = ImageSource.FromFile(footerMenu.imgPath);

        // 入力切替ボタン
        switchMenu = FooterMenuType.InputChange;
        footerMenu = CommonFunc.GetFotterImageAndTitle(switchMenu);
        // The switch slot offers stock lookup in the lot, location and input-mode stock-status
        // steps, and the quantity assist in the quantity step; it is hidden elsewhere.
        if ((status == PageStatus.Lot1Input || status == PageStatus.Lot2Input || status == PageStatus.LocationInput
            || (status == PageStatus.StockStatusInput && operatingMode == Mode.Input)))
        {
            switchMenu = FooterMenuType.StockCall;
            footerMenu = CommonFunc.GetFotterImageAndTitle(switchMenu);
            SwitchLabel.Text = footerMenu.menuTitle;
            SwitchButton.Source = ImageSource.FromFile(footerMenu.imgPath);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            switchMenu = FooterMenuType.InputAssist;
            footerMenu = CommonFunc.GetFotterImageAndTitle(switchMenu);
            SwitchLabel.Text = footerMenu.menuTitle;
            SwitchButton.Source = ImageSource.FromFile(footerMenu.imgPath);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }
        // The third slot is the calendar in a lot step whose date helper is on, else the
        // standard-location button in the location step when the article has one, else hidden.
        if (
            (status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1) ||
            (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2)
            )
        {
            stdLocationMenu = FooterMenuType.CalendarInput;
            (string imgPath, string menuTitle) calendarInputMenu = CommonFunc.GetFotterImageAndTitle(stdLocationMenu);
            StdLocationLabel.Text = calendarInputMenu.menuTitle;
            StdLocationButton.Source = ImageSource.FromFile(calendarInputMenu.imgPath);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else
        {
            if (status == PageStatus.LocationInput && (!String.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue)))
            {
                stdLocationMenu = FooterMenuType.StandardLocation;
                (string imgPath, string menuTitle) stdLocationMenu2 = CommonFunc.GetFotterImageAndTitle(stdLocationMenu);
                StdLocationLabel.Text = stdLocationMenu2.menuTitle;
                StdLocationButton.Source = ImageSource.FromFile(stdLocationMenu2.imgPath);
                StdLocationButton.IsVisible = true;
                StdLocationLabel.IsVisible = true;
            }
            else
            {
                StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
            }
        }

        // Skip is hidden on the quantity step, and on the article step until at least one line
        // exists (count 0 means no Register). In a lot step it is hidden when the article requires
        // that lot.
        if (((status != PageStatus.ArticleInput) &&
            (status != PageStatus.QuantityInput)) ||
            (status == PageStatus.ArticleInput && count > 0)
           )
        {
            if (status == PageStatus.Lot1Input)
            {
                bool isVirtualSkipLot1Visible = vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required;
                SkipButton.IsVisible = isVirtualSkipLot1Visible;
                SkipLabel.IsVisible = isVirtualSkipLot1Visible;
            }
            else if (status == PageStatus.Lot2Input)
            {
                bool isVirtualSkipLot2Visible = vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required;
                SkipButton.IsVisible = isVirtualSkipLot2Visible;
                SkipLabel.IsVisible = isVirtualSkipLot2Visible;
            }
            else
            {
                SkipButton.IsVisible = true;
                SkipLabel.IsVisible = true;
            }
        }
        else
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
        }

        // Each step shows its editable entry while the other steps show read-only labels.
        ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
        ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);

        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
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
            LocationEntry.IsVisible = (status == PageStatus.LocationInput);
            LocationDisplayLabel.IsVisible = !(status == PageStatus.LocationInput);
        }

        // 入荷実績で通常在庫ステータスを選択可にする場合
        if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
        {
            StockStatusChangeButton.IsVisible = status == PageStatus.StockStatusInput;
            StockStatusEntry.IsVisible = (status == PageStatus.StockStatusInput);
            StockStatusDisplayLabel.IsVisible = !(status == PageStatus.StockStatusInput);
            if (vcHelper.resultDetail != null)
            {
                if (vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
                {
                    var stockStatus = vcHelper.stockStatusList.FirstOrDefault(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
                    if (stockStatus != null)
                    {
                        // A saved status other than code "00" fills the display label with the
                        // status's own RGB color; "00", unknown codes and an empty status get
                        // white.
                        if (stockStatus.Code.CodeValue != "00")
                            ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, new Color(stockStatus.ColorR, stockStatus.ColorG, stockStatus.ColorB));
                        else
                            ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
                    }
                    else
                        ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
                }
                else
                    ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
            }
            else
                ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
        }

        QuantityEntry.IsVisible = (status == PageStatus.QuantityInput);
        QuantityDisplayLabel.IsVisible = !(status == PageStatus.QuantityInput);

        // フッターメニュー設定
        InputView currentEntry = GetCurrentEntry();
        if (currentEntry != null)
        {
            // Footer menu types are given to the active entry, and hidden buttons are sent as
            // Space. The stock-status step has no entry, so this is not called there.
            ps.SetFooterManu(
                currentEntry,
                BackButton.IsVisible ? backMenu : FooterMenuType.Space,
                SwitchButton.IsVisible ? switchMenu : FooterMenuType.Space,
                StdLocationButton.IsVisible ? stdLocationMenu : FooterMenuType.Space,
                SkipButton.IsVisible ? skipMenu : FooterMenuType.Space
                );

        }
    }

    /// <summary>
    /// 現在アクティブな入力エントリを取得
    /// </summary>
    public InputView GetCurrentEntry()
    {
        // The stock-status step has no entry, so null is returned there and callers check for it.
        InputView entry = null;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                entry = ArticleEntry;
                break;
            case PageStatus.Lot1Input:
                entry = Lot1Entry;
                break;
            case PageStatus.Lot2Input:
                entry = Lot2Entry;
                break;
            case PageStatus.LocationInput:
                entry = LocationEntry;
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
        // The scanner is told which item the current step expects. On the article step the input
        // mode picks name, code or key code. The stock-status step gets Default.
        ScannerTargetItem retItem = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    retItem = ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    retItem = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    retItem = ScannerTargetItem.Keycode;
                }
                break;
            case PageStatus.Lot1Input:
                retItem = ScannerTargetItem.Lot1;
                break;
            case PageStatus.Lot2Input:
                retItem = ScannerTargetItem.Lot2;
                break;
            case PageStatus.LocationInput:
                retItem = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                retItem = ScannerTargetItem.Quantity;
                break;
            default:
                break;
        }
        return retItem;
    }
    /// <summary>
    /// ヘッダ入力状態判定
    /// </summary>
    private bool IsInputHeader(ArrivalResultSlip slip)
    {
        // Returns true when the header differs from a new slip. With a saved initial supplier,
        // only a different supplier code counts. Without one, any supplier code or name counts. A
        // work number, original number or outline also counts, so a slip with only a work number
        // "W1" returns true.
        if (!String.IsNullOrEmpty(initialSupplierCode))
        {
            SupplierCode initialSupplierCodethis = new SupplierCode(initialSupplierCode!);
            if (slip.Supplier.Code.CodeValue != initialSupplierCodethis.CodeValue)
            {
                return true;
            }
        }
        else
        {
            if (slip.Supplier.Code.CodeValue != "" || slip.Supplier.ShortNameOrCombinedName != "")
            {
                return true;
            }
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
    /// 移動 => 入荷実績明細入力
    /// </summary>
    private async void InputSlipListTransition(bool isDataSet = false)
    {
        try
        {
            TransitionButtonEnabled(false);

            // With isDataSet the slip, its details and the article list are published for the list
            // page. Without it the list reads what the dictionaries already hold.
            if (isDataSet)
            {
                vmodel.SlipDict["Q_ArrivalSlip"] = arrivalResultSlip;
                vmodel.SlipDetailListOfDict["Q_ArrivalSlip"] = arrivalResultSlip.Details;
                vmodel.MasterListOfDict["Q_Article"] = articles.ToList<Master>();
            }
            InputSlipListPage page = new(InputSlipListPage.Mode.ArrivalResult, false);
            // When the list page closes, InputSlipListResult reads back the slip and any line
            // chosen for editing.
            page.AfterDisappearing = InputSlipListResult;
            await Navigation.PushAsync(page, false);
            // After an edit, the form behind the list is reset to a blank article step, so a
            // return without a new selection starts clean.
            if (operatingMode == Mode.Edit)
            {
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
                        QuantityEntry.Text = "";
                        ArticleInputActivation();
                    });
                });
            }
            // The buttons come back one second after the push, as in the other page changes.
            await Task.Delay(1000).ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() => TransitionButtonEnabled(true)));
        }
        catch (Exception)
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }
    #endregion

    #region 入荷仮伝リストからの戻り
	private void InputSlipListResult()
	{
		// The list page may have changed or deleted lines, so the slip and details are taken back
		// from the shared dictionaries.
		if (vmodel.SlipDict["Q_ArrivalSlip"] != null)
		{
			arrivalResultSlip = vmodel.SlipDict["Q_ArrivalSlip"] as ArrivalResultSlip;
		}

		if (vmodel.SlipDetailListOfDict["Q_ArrivalSlip"] != null)
		{
			arrivalResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ArrivalSlip"];
		}

		// A pending retry means the last add failed, so the half-entered line is dropped and entry
		// starts again at the article step.
		if (isRetry)
		{
			vcHelper.resultDetail = new ResultSlipDetail();

			ArticleDispClear();
			Lot1Entry.Text = "";
			Lot2Entry.Text = "";
			LocationEntry.Text = "";
			StockStatusEntry.Text = "";
			QuantityEntry.Text = "";

			ArticleInputActivation();
			isRetry = false;
		}

		// 明細カウンターの表示
		count = arrivalResultSlip.Details.Count;
		var c = Math.Min(count, 999);
		CounterLabel.Text = (c > 0) ? $"{c}行" : "";

		SlipDetail detail;
		// A line chosen in the list switches to edit mode. The clone keeps edits off the list's
		// copy until AddDetail sends them.
		if (vmodel.SlipDetailDict.TryGetValue("Q_ArrivalSlip", out detail) && detail != null
			&& detail.Article.Barcode.CodeValue != "")
		{
			vmodel.DetailNo = detail.DetailNo;
			vcHelper.resultDetail = detail.Clone() as SlipDetail;

			DispArticle();

			// 注意情報
			if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled
				&& vcHelper.resultDetail.Article.AttentionMessageCommon != "")
			{
				AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
				AttentionMessageCommonLabel.IsVisible = true;
			}

			if (vmodel.SystemSettings.HT_AttentionMessageArrivalEnabled
				&& vcHelper.resultDetail.Article.AttentionMessageArrival != "")
			{
				AttentionMessageArrivalLabel.Text = vcHelper.resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", Environment.NewLine);
				AttentionMessageArrivalLabel.IsVisible = true;
			}

			// 品目画像
			string articleImageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
			if (vmodel.SystemSettings.SearchConditionShowPicture && articleImageURL != "")
			{
				ArticleNameLabel.MaxLines = 4;
				ArticleBorder.IsVisible = true;
				ArticleImage.IsVisible = true;

				ArticleImage.Source = articleImageURL;
			}
			else
			{
				ArticleBorder.IsVisible = false;
				ArticleImage.IsVisible = false;

				ArticleImage.Source = null;
			}

			ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
			vcHelper.ArticleInputITFJANbowlData = "";

			// ロット		
			if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
			{
				Lot1Entry.Text = vcHelper.resultDetail.Lot;
			}

			if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
			{
				Lot2Entry.Text = vcHelper.resultDetail.Lot2;
			}

			if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
			{
				LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
				// The edited line's location becomes the default, so a carried-over location
				// matches it.
				locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;
			}

			// Setting stockQuantityString puts the line's quantity first in DispQuantity's prefill
			// order.
			stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
			DispQuantity();

			// The selection is cleared so a later return from the list does not start editing the
			// same line again.
			vmodel.SlipDetailDict["Q_ArrivalSlip"] = null;
			// Edit mode is set before activation, so StockStatusInputActivation keeps the line's
			// status instead of the initial one.
			operatingMode = Mode.Edit;

			if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
			{
				StockStatus target = vcHelper.stockStatusList.FirstOrDefault(x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
				StockStatusEntry.Text = target != null ? target.Name : vcHelper.resultDetail.StockStatus.Name;
				StockStatusInputActivation();
			}
			else
			{
				QuantityInputActivation(false);
			}

			return;
		}

		// With no line chosen, the current step is only redrawn to show the updated counter and
		// values.
		EnableControls(pageStatus);
	}
    #endregion

    #region 画面の遷移
	private void PopAsync()
	{
		// AllClear runs before leaving and asks the server for a new initial slip, so that call
		// can throw during close.
		AllClear();

		// Detaching from the shared view model stops this page from reacting to events after it
		// closes.
		vmodel.PropertyChanged -= Vmodel_PropertyChanged;
		vcHelper.ViewUnloaded();

		Navigation.PopAsync(false);
		// The owner's callback runs after the pop has been started.
		OnPageResult?.Invoke();
	}
	#endregion

    #region 各入力要素に値を転送する
	private void loadDefaultValues()
	{
		// The initial supplier code comes from device preferences, or "" when none is saved;
		// AllClear and IsInputHeader compare against it.
		initialSupplierCode = Preferences.Get("InitialSupplierCode", "");
	}
    #endregion
}

#endregion
