/*
 * Runs step-by-step entry of shipment-return lines with scanner or keyboard, where each line
 * passes through article, optional lot 1, lot 2 and location, stock status and quantity, and the
 * current step is held in pageStatus. Every key, scan, footer button and entry completion becomes
 * an element string that PageStatusUpdate routes to the current step's Operation method. That
 * method validates through the shared VCHelper and then calls the next Activation method, which
 * switches the visible controls through EnableControls. A finished line is sent to the server by
 * AddDetail against a registration token taken from the slip, and RegistHT commits the whole slip.
 * The slip, its details and the entered articles pass to and from the detail list page through
 * CommonViewModel dictionaries keyed Q_ShipmentSlip; a line picked there comes back in Edit mode
 * and is resubmitted as an update.
 */
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using StockRecord = MelleLix.ZaikoSuite.DataModel.Stock.Stock;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using static MelleLix.ZaikoSuite.Maui.Common.ErrInfo;
using Microsoft.Maui.Storage;
using System;
using System.Threading.Tasks;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using CommunityToolkit.Maui.Views;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentReturnPage : ContentPage, IBasePage
{
    #region フィールド・コンストラクタ
    /// <summary>
    /// 入力した明細数
    /// </summary>
    private int count = 0;
    /// <summary>
    /// 出荷先の初期値
    /// </summary>
    private string initialCustomerCode = "";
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
    /// 出荷実績伝票
    /// </summary>
    private ShipmentResultSlip shipmentResultSlip = new ShipmentResultSlip();
    /// <summary>
    /// 登録のトークン
    /// </summary>
    private string token = "";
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
    /// コンストラクタ
    /// </summary>
    public ShipmentReturnPage(bool onlyDetail = false)
    {
        // The shared CommonViewModel singleton is both the binding context and an event source;
        // the PropertyChanged subscription made here is removed only in PopAsync, and the handler
        // ignores events while this page is not the shell's current page.
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;
        onlyDetailInput = onlyDetail;

        // The handler may run more than once, so the entry wiring below repeats on each run while
        // the one-off setup is guarded by isLoaded.
        Loaded += (_, _) =>
        {
            // 入力ボックスの終了時イベントと枠
            List<Entry> entryList = [ArticleEntry, Lot1Entry, Lot2Entry, LocationEntry, QuantityEntry];
            foreach (var entry in entryList)
            {
                // Completion on any of the five entries raises the same EL_InputCompleted element;
                // PageStatusUpdate then decides from the current step which entry's text is read.
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            // Display labels stand in for the entries of inactive steps; they get a frame and are
            // made unfocusable so focus stays on the active entry.
            foreach (var label in new InputView[] { ArticleDisplayLabel, LocationDisplayLabel, Lot1DisplayLabel, Lot2DisplayLabel, QuantityDisplayLabel, StockStatusDisplayLabel })
            {
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                ps.SetUnfocusableEntry(label);
            }

            if (!isLoaded)
            {
                SetUIItems();
                vcHelper.ViewLoaded();
                // loadDefaultValues must run before AllClear, because AllClear reads
                // initialCustomerCode to attach the initial customer to a new slip.
                loadDefaultValues();
                try
                {
                    // 明細だけの入力なら新しい伝票、ヘッダ画面からなら共有の伝票で始める
                    if (!onlyDetailInput && vmodel.SlipDict.TryGetValue("Q_ShipmentSlip", out var slip) && slip != null)
                    {
                        // Reusing the header screen's slip keeps its RegistToken, which AddDetail
                        // later splits to get the registration token.
                        shipmentResultSlip = slip as ShipmentResultSlip;
                    }
                    else
                    {
                        // AllClear asks the server for a fresh initial slip typed as a return, so
                        // an API failure lands in the catch below and isLoaded is still set
                        // afterwards.
                        AllClear();
                    }
                    // The starting input mode follows the system setting: article-code search when
                    // it is on, key-code entry otherwise.
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    vcHelper.resultDetail = new ResultSlipDetail();
                    ArticleInputActivation();

                    // 在庫状態の一覧を読み込む
                    Task.Run(() =>
                    {
                        try
                        {
                            // A list cached on the view model is used when present; otherwise it
                            // is fetched from the server on a worker thread, and the page and
                            // VCHelper hold the same list. StockStatusInputActivation reads its
                            // first element, so the list must be loaded and non-empty by the time
                            // a line reaches the status step.
                            stockStatusAllObjectList = vcHelper.stockStatusList = vmodel.StockStatusList ?? ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);
                        }
                        catch (Exception ex)
                        {
                            // Errors from the worker thread are posted back to the main thread
                            // because ExceptionHandling shows a dialog.
                            MainThread.BeginInvokeOnMainThread(() => ExceptionHandling(ex));
                        }
                    });
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex);
                }
                // Set even when setup threw, so a later run of Loaded does not repeat the server
                // calls.
                isLoaded = true;
            }
        };
    }

    /// <summary>
    /// 共有 ViewModel のプロパティ変更（機能キー、受信データ、入力確定）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only the page the AppShell currently shows reacts, so a key press on the shared
        // singleton cannot drive a page lying underneath.
        var currentPage = (Application.Current?.MainPage as AppShell)?.CurrentPage;
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
                // F1 to F4 mirror the four footer buttons and act only while that button is
                // visible, so a key cannot trigger something the current step hides; for example
                // F4 does nothing in the quantity step, where EnableControls hides Skip.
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
                // Raw key data goes to VCHelper; input that has been completed arrives separately
                // as CompletedKeyData and is handled like an entry's completion.
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            case nameof(vmodel.CompletedKeyData):
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }
    #endregion

    /// <summary>
    /// Input builds a new line and Edit changes a line picked on the detail list. Edit is set only
    /// in InputSlipListResult and is reset to Input by the article, lot and location activation
    /// methods, so it lasts through the status and quantity steps until AddDetail.
    /// </summary>
    public enum Mode
    {
        Input,
        Edit,
    }

    /// <summary>
    /// Steps of one line in their normal order; a step whose feature the warehouse or system
    /// settings turn off is skipped by the routing in AfterArticleInputProcess and the Operation
    /// methods.
    /// </summary>
    public enum PageStatus
    {
        ArticleInput,
        Lot1Input,
        Lot2Input,
        LocationInput,
        StockStatusInput,
        QuantityInput
    }

    /// <summary>
    /// A background tap hides the soft keyboard, and a tap near the active step's scan or status
    /// button also triggers that button, so the button reacts within a margin around it.
    /// </summary>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        //①コントロールにフォーカスがある場合は、画面タップでフォーカスアウト
        Microsoft.Maui.Controls.InputView inputView = GetCurrentEntry();
        if (inputView != null)
        {
            inputView.HideSoftInputAsync(CancellationToken.None);
        }

        Grid currentDetailGrid = null;
        Border currentScanButton = null;

        // In the status step the status change button takes the scan button's role, and a tap on
        // it opens the status list instead of the scanner.
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                currentDetailGrid = DetailGrid1;
                currentScanButton = ArticleScanButton;
                break;
            case PageStatus.Lot1Input:
                currentDetailGrid = DetailGrid2;
                currentScanButton = Lot1ScanButton;
                break;
            case PageStatus.Lot2Input:
                currentDetailGrid = DetailGrid2;
                currentScanButton = Lot2ScanButton;
                break;
            case PageStatus.LocationInput:
                currentDetailGrid = DetailGrid2;
                currentScanButton = LocationScanButton;
                break;
            case PageStatus.StockStatusInput:
                currentDetailGrid = DetailGrid3;
                currentScanButton = StockStatusChangeButton;
                break;
            case PageStatus.QuantityInput:
                currentDetailGrid = DetailGrid4;
                currentScanButton = QuantityScanButton;
                break;
            default:
                break;
        }

        if (currentDetailGrid != null && currentScanButton != null)
        {
            // The hit area grows by this margin on every side. Example: a button at X 100, Y 10,
            // sized 40 by 40, with a margin of 8 gives a rectangle at 92, 2 sized 56 by 56.
            double borderDiff = (double)vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

            // The tap position is measured relative to the step's detail grid and then compared
            // with the button's Bounds.
            Microsoft.Maui.Graphics.Point? tapPosition = e.GetPosition(currentDetailGrid);
            Microsoft.Maui.Graphics.Rect? rect = null;

            // A hidden button leaves rect null, so taps trigger nothing extra while scan buttons
            // are switched off.
            if (currentScanButton.IsVisible)
            {
                rect = new Microsoft.Maui.Graphics.Rect(
                    currentScanButton.Bounds.X - borderDiff,
                    currentScanButton.Bounds.Y - borderDiff,
                    currentScanButton.Width + borderDiff * 2,
                    currentScanButton.Height + borderDiff * 2);
            }

            if (tapPosition != null && rect != null)
            {
                if (rect.Value.Contains(tapPosition.Value.X, tapPosition.Value.Y))
                {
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
    /// <br/>遷移用ボタンのイベント抑止
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Callers disable the footer, its labels and the list icon while a page push is under way,
        // and enable them again after a one-second delay or in their catch block.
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
    /// Resolves the article asynchronously through VCHelper; a failure at any stage clears the
    /// article fields and restarts the line at article input.
    /// </summary>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            // Empty input throws at once and is handled by the catch below, which resets the
            // article step and shows the message.
            if (string.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            // The OK beep here is only for keyed input; scanned input is not beeped again here.
            if (!vcHelper.scanned)
            {
                vmodel.BeepOK();
            }

            // The callback receives true when VCHelper has put the article into resultDetail;
            // false clears the display and waits for new input.
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (bool ArticleResult) =>
            {
                if (!ArticleResult)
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
                        // not run from here; otherwise the article is shown and the next step is
                        // chosen.
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            AfterArticleInputProcess();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the routing, such as a required lot absent from a GS1
                        // or QR code, undoes the article and returns to article input with the
                        // message.
                        ArticleResult = false;
                        ArticleDispClear();
                        ArticleInputActivation();
                        ExceptionHandling(ex);
                    }

                    // Called after both outcomes of the successful callback, with noCheck set.
                    vcHelper.IsEnabledNextEvent(noCheck: true);
                }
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
    /// Shows the resolved article and picks the next step; it does nothing unless resultDetail
    /// holds an article with a non-empty barcode.
    /// </summary>
    private void AfterArticleInputProcess()
    {
        //品目マスタの取得と表示
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            var imageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);

            // With pictures enabled the name label may use four lines beside the image;
            // ArticleInputActivation sets it back to two.
            if (vmodel.SystemSettings.SearchConditionShowPicture && imageURL != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = imageURL;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }

            // The ArticleCodeInputSearch setting decides which value goes into the entry and which
            // into the code label; DispArticle applies the same rule when a line is restored for
            // editing.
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

            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled
                && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // Attention text stores line breaks as the literal marker [CRLF], which is turned
                // into platform newlines here; ArticleDispClear hides the label again.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

            // ラベル発行入数がある場合は、その数量を取得し、数量に0を入れ直す
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
            {
                // A label-quantity barcode carries a quantity, which is kept as text while the
                // line quantity is reset to 0, so it only becomes a suggestion for the quantity
                // step through DispQuantity. Example: a label read with quantity 24 leaves
                // Quantity at 0 and labelPackageQuantityString holding 24 as formatted by
                // ToStringHT.
                vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                vcHelper.resultDetail.Quantity = 0;
            }

            //入力の順序
            //①入力データがQRコードまたはGS1-128の場合  → ロット1→ロット2→(保管場所)→在庫状態
            //②勘定科目2を使う
            //　→ ロット2→(保管場所)→在庫状態
            //②勘定科目1を使う
            //　→ ロット1→(保管場所)→在庫状態

            if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
            {
                //GS1入力の場合、ロット情報がすでに入力されている場合は、
                //必須入力チェック
                CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                // A QR or GS1 code can carry lots along with the article, so lots the settings do
                // not use are cleared first and required lots are checked here; an empty required
                // lot throws back to ArticleInputProcess, which restarts the article step and
                // shows the message.
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    string msg = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1);
                    if (msg != "")
                    {
                        //ロット必須の為、入力画面へ
                        throw new Exception(msg);
                    }
                }

                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    string msg = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2);
                    if (msg != "")
                    {
                        //ロット必須の為、入力画面へ
                        throw new Exception(msg);
                    }
                }

                // Lots taken from the code go into the entries, and the lot steps are skipped:
                // routing goes straight to location or status.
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
                    //保管場所
                    LocationInputActivation();
                }
                else
                {
                    //保管場所無効
                    StockStatusInputActivation();
                }
            }
            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
            {
                //ロット入力(企業設定:勘定科目1と品目設定考慮)
                Lot1InputActivation();
            }
            else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
            {
                //ロット入力(企業設定:勘定科目２使用＋品目設定:勘定科目2使用)
                Lot2InputActivation();
            }
            else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                //保管場所
                LocationInputActivation();
            }
            else
            {
                //在庫状態
                StockStatusInputActivation();
            }

            //モードが品目入力で品目が成立した場合、以降は自動で品目コード入力のみ許可
            if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.ArticleName;
            }
        }
    }

    /// <summary>
    /// Validates lot 1 through VCHelper. The success callback stores the lot in the entry, the
    /// detail and the label, and afterInput receives whether the input was GS1 so the caller can
    /// skip lot 2. The error callback only clears the entry; an exception thrown synchronously
    /// clears it, reactivates lot 1 and is rethrown to the Operation method's handler.
    /// </summary>
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot1Input(inputData, barType, (string lot1, string lot2, bool isGS1Input) =>
            {
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                Lot1Entry.Text = lot1;
                vcHelper.resultDetail.Lot = lot1;
                Lot1DisplayLabel.Text = lot1;

                //GS1の場合はLot2も表示
                if (isGS1Input)
                {
                    // A GS1 lot code also fills lot 2, and any quantity it carried moves to
                    // labelPackageQuantityStringLotInput, which DispQuantity prefers over the
                    // article's label quantity.
                    Lot2Entry.Text = lot2;
                    vcHelper.resultDetail.Lot2 = lot2;
                    Lot2DisplayLabel.Text = lot2;

                    // ラベル発行入数がある場合は、その数量を取得し、数量に0を入れ直す
                    if (vcHelper.resultDetail.Quantity != 0)
                    {
                        vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                        vcHelper.resultDetail.Quantity = 0;
                    }
                }

                afterInput.Invoke(isGS1Input);

            }, () =>
            {
                Lot1Entry.Text = ""; // ロット1の入力時エラー発生時、Entryに残った文字をクリア
            });
        }
        catch (Exception)
        {
            Lot1Entry.Text = ""; // ロット1の入力時エラー発生時、Entryに残った文字をクリア
            Lot1InputActivation();
            throw;
        }

    }

    /// <summary>
    /// Follows the same pattern as Lot1InputProcess without the GS1 branch; afterInput takes no
    /// argument because its caller goes on to location or status either way.
    /// </summary>
    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot2Input(inputData, bartype, (string lot) =>
            {
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                Lot2Entry.Text = lot;
                vcHelper.resultDetail.Lot2 = lot;
                Lot2DisplayLabel.Text = lot;

                afterInput.Invoke();

            });
        }
        catch (Exception)
        {
            Lot2Entry.Text = "";
            Lot2InputActivation();
            throw;
        }
    }

    /// <summary>
    /// Validates a location, and the callback writes only the code value into the detail's existing
    /// Location. The caller activates the status step after this returns, but an exception skips
    /// that step: the entry is cleared, location input is reactivated and the exception is
    /// rethrown.
    /// </summary>
    private void LocationInputProcess(string inputData, string bartype)
    {
        try
        {
            vcHelper.LocationInput(inputData, bartype, (Location location) =>
            {
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                LocationEntry.Text = location.LocationCode.CodeValue;
                vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                LocationDisplayLabel.Text = LocationEntry.Text;
            });
        }
        catch (Exception)
        {
            LocationEntry.Text = ""; // 保管場所の入力時エラー発生時、Entryに残った文字をクリア
            LocationInputActivation();
            throw;
        }
    }

    /// <summary>
    /// Opens stock detail in select mode for the current article and warehouse; a picked stock
    /// record fills lots, location and status from itself and jumps straight to quantity.
    /// </summary>
    private void StockReference()
    {
        try
        {
            TransitionButtonEnabled(false);

            vmodel.BeepOK();

            //在庫詳細へ
            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            // The warehouse and article are passed through MasterDict before the page is pushed.
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

            // The push is posted to the main thread from a worker task, so StockReference returns
            // before navigation starts and the catch below covers only the synchronous part.
            Task.Run(() =>
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var page = new StockDetailPage(StockDetailPage.Mode.Select);
                    page.AfterDisappearing = () =>
                    {
                        // After an automatic logout nothing is copied back.
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        // A selection counts only when Q_Stock holds a record with a non-empty
                        // article barcode; otherwise the fields stay as they were.
                        if (vmodel.StockDict.TryGetValue("Q_Stock", out StockRecord stockRecord) && stockRecord != null && stockRecord.Article.Barcode.CodeValue != "")
                        {
                            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                Lot1Entry.Text = Lot1DisplayLabel.Text = vcHelper.resultDetail.Lot = stockRecord.Lot;
                            }

                            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                Lot2Entry.Text = Lot2DisplayLabel.Text = vcHelper.resultDetail.Lot2 = stockRecord.Lot2;
                            }

                            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                LocationEntry.Text = LocationDisplayLabel.Text = vcHelper.resultDetail.Location.Code.CodeValue = stockRecord.Location.Code.CodeValue;
                            }

                            // The status name is shown and the code value is stored for the
                            // update, both taken from the same record.
                            StockStatusEntry.Text = stockRecord.Status.Name; // 在庫状態（表示用）
                            vcHelper.resultDetail.StockStatus.Code.CodeValue = stockRecord.Status.Code.CodeValue; // 在庫状態（更新用のコード値）

                            // Goes straight to quantity, past the location and status steps,
                            // because the record supplied those values.
                            QuantityInputActivation(true);

                            // Cleared so the same record is not applied again on the next return
                            // from the stock page.
                            vmodel.StockDict["Q_Stock"] = null;
                        }
                    };

                    await Navigation.PushAsync(page, false);

                    //頻繁に在庫参照ボタンを押すとエラーが出るため、ボタン押下後に数秒インターバルを設ける
                    await Task.Delay(1000).ContinueWith((_) =>
                    {
                        // The buttons come back one second after the push, on the main thread.
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => TransitionButtonEnabled());
                    });
                });
            });

        }
        catch (Exception)
        {
            TransitionButtonEnabled();
            throw;
        }
    }

    /// <summary>
    /// Lists the status names in an action sheet and applies the choice through
    /// StockStatusPicker_Completed by its index in the list.
    /// </summary>
    private async void StockStatus_ShowList(object sender, EventArgs e)
    {
        /* ActionSheetで制御しているのは在庫入力と同様 */
        var list = new List<string>();
        vcHelper.stockStatusList.ForEach(stockStatus =>
        {
            list.Add(stockStatus.Name);
        });

        var arraylist = list.ToArray();

        // The call returns null when dismissed or the cancel text when cancelled, and both leave
        // the status unchanged.
        var selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist.ToArray());

        if (selected != null && selected != "キャンセル")
        {
            // The index is later found by name, so with duplicate names the first match is used; a
            // name not in the list gives -1, and StockStatusPicker_Completed then fails on the
            // index and shows the error.
            var selectedItem = arraylist.FirstOrDefault(item => item == selected);

            StockStatusEntry.Text = selectedItem.ToString();

            // The UI thread pauses briefly before the selection is applied on the main thread. The
            // index is then found by matching the selected name in the status list.
            Thread.Sleep(400);
            var task = Task.Run(async () =>
            {
                await Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(() =>
                {
                    var selectedIndex = this.vcHelper.stockStatusList.FindIndex(stockStatus => stockStatus.Name.Equals(StockStatusEntry.Text));
                    StockStatusPicker_Completed(selectedIndex);
                });
                await Task.Delay(500);
            });
        }
    }

    /// <summary>
    /// Applies the status at the given index to both the status entry and the detail's code, then
    /// raises EL_InputCompleted, which moves the status step on to quantity. Skip passes index 0 to
    /// apply the first status in the list.
    /// </summary>
    private void StockStatusPicker_Completed(int stockStatusIndex)
    {
        try
        {
            // 在庫状態（表示用）
            StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;

            // 在庫状態（更新用のコード値）
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;

            this.PageStatusUpdate("EL_InputCompleted");
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// Parses the quantity through VCHelper; on success it fills the entry and the detail and
    /// registers the line at once through AddDetail.
    /// </summary>
    private void QuantityInputProcess(string inputData, string barType)
    {
        vcHelper.QuantityInput(inputData, barType, (decimal quantity) =>
        {
            if (!vcHelper.scanned)
            {
                vmodel.BeepOK();
            }
            QuantityEntry.Text = quantity.ToString();
            vcHelper.resultDetail.Quantity = quantity;

            // 登録実行
            AddDetail();
        });
    }

    /// <summary>
    /// 数量入力補助（UWP流用）
    /// </summary>
    private void QuantityInputAssist()
    {
        // Opens the quantity calculator page with the article's packaged quantity and unit, with
        // the footer disabled in the meantime.
        try
        {
            TransitionButtonEnabled(false);

            Task.Run(() =>
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var quantityInputPage = new QuantityInputPage();
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;
                    await Navigation.PushAsync(quantityInputPage, false);

                    // Wired after the push. A positive TotalQuantity replaces the entry text and
                    // refreshes the quantity step's controls, while zero or less keeps the old
                    // text; the page's values are reset so its next opening starts empty.
                    quantityInputPage.Disappearing += (sender, e) =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }

                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }
                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = 0;
                    };

                    //ダイアログを閉じたあとに数量入力欄が空になってしまう場合があるため、遅延実行を行う
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }

                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // After the half-second wait the whole entry text is selected, so
                            // typing replaces the value, and focus returns to the entry.
                            await Task.Delay(500);
                            QuantityEntry.CursorPosition = 0;
                            QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                            vcHelper.QuantitySetFocus(QuantityEntry);
                        });
                    };

                    //ボタン押下後に数秒インターバルを設ける
                    await Task.Delay(1000).ContinueWith((_) =>
                    {
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => TransitionButtonEnabled());
                    });
                });
            });
        }
        catch (Exception)
        {
            TransitionButtonEnabled();
            throw;
        }
    }

    /// <summary>
    /// 明細を追加・更新
    /// </summary>
    private void AddDetail()
    {
        // Registers the current line with the server, as a new detail in Input mode or as an
        // update of the matching detail in Edit mode, then clears for the next line or returns to
        // the list.
        try
        {
            int getCount = 0;
            var detail = vcHelper.resultDetail as ResultSlipDetail;

            //数量を取得
            Quantity qty = 0;
            // The quantity is read again from QuantityEntry instead of being taken from the
            // caller, so the sent value is what the screen shows; qty stays 0 unless the callback
            // runs.
            vcHelper.QuantityInput(QuantityEntry.Text, "", (qtyData) =>
            {
                qty = qtyData;
            });
            detail.Quantity = qty;
            // The local token is the slip's full RegistToken and is what the count and reload
            // calls use, while the field keeps only its third '&' part. Example: a RegistToken of
            // a&b&c stores c in this.token. A token with fewer than three parts throws, and the
            // catch below reports it.
            string token = shipmentResultSlip.RegistToken;
            if (string.IsNullOrEmpty(this.token))
            {
                string[] strToken = token.Split('&');
                this.token = strToken[2];
            }

            if (operatingMode == Mode.Input)
            {
                //行Noを設定する。
                if (shipmentResultSlip.Details.Count == 0)
                {
                    // The first line is numbered 1 without asking the server.
                    detail.DetailNo = 1;
                }
                else
                {
                    // For later lines the server's count of stored lines is checked first; a count
                    // of 0 means the server-side working data is gone, and the line cannot be
                    // added.
                    int count = ZSAPIAccess.Shipment_ResultDetailCount_Mobile(vmodel.LoginStatus, token);
                    if (count == 0)
                    {
                        throw new MobileResultException((int)ErrCode.TEMP_TABLE_ERROR, "入力途中データの保持期限切れのため登録できません。");
                    }

                    if (count != shipmentResultSlip.Details.Count)
                    {
                        // The counts differ. While isRetry is still true from a failed send, the
                        // number just follows the local list; otherwise the local details are
                        // replaced by the server's and numbering continues from them. Example:
                        // local 3, server 5 and no retry reload the details and give DetailNo 6 if
                        // the reload has 5.
                        if (isRetry)
                        {
                            detail.DetailNo = shipmentResultSlip.Details.Count + 1;
                        }
                        else
                        {
                            ShipmentResultSlip resultSlip2 = ZSAPIAccess.Shipment_ResultSelect_Mobile2(vmodel.LoginStatus, token);
                            if (resultSlip2 == null)
                            {
                                throw new MobileResultException((int)ErrCode.TEMP_TABLE_ERROR, "入力途中データの保持期限切れのため登録できません。");
                            }

                            shipmentResultSlip.Details = resultSlip2.Details;
                            detail.DetailNo = resultSlip2.Details.Count + 1;

                        }
                    }
                    else
                    {
                        // The counts agree: for example a server count of 3 with 3 local lines
                        // gives DetailNo 4.
                        detail.DetailNo = count + 1;
                    }
                }

                // 再送出来るように戻す
                isRetry = true;

                // isRetry stays true if the call below throws; InputSlipListResult then drops the
                // half-entered line, and the next add numbers from the local list. The request
                // carries the clone with its Details emptied plus the single new detail.
                ShipmentResultSlip resultSlip = shipmentResultSlip.Clone() as ShipmentResultSlip;
                resultSlip.Details.Clear();
                getCount = ZSAPIAccess.Shipment_ResultAddDetail_Mobile2(vmodel.LoginStatus, resultSlip, detail);

                // 再送出来るように戻す
                isRetry = false;

                // The article is added to the list handed to the detail list only once per article
                // code, and the detail is added locally only after the server call returned.
                if (!articles.Any(x => x.Code.CodeValue == detail.Article.Code.CodeValue)) { articles.Add(detail.Article); }
                shipmentResultSlip.Details.Add(detail);
            }
            else      //編集時
            {
                // Edit mode finds the line by DetailNo and requires the article barcode, both lots
                // and the location to match without regard to case; only status, quantity and
                // packaged quantity are changed. A missing or mismatching line throws with the
                // name of TEMP_TABLE_ERROR as its message, which ExceptionHandling then
                // translates.
                var modifyTargetDetail = shipmentResultSlip.Details.FirstOrDefault(x => x.DetailNo == detail.DetailNo);
                if (modifyTargetDetail != null &&
                    string.Compare(modifyTargetDetail.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0 &&
                    string.Compare(modifyTargetDetail.Lot, detail.Lot, true) == 0 &&
                    string.Compare(modifyTargetDetail.Lot2, detail.Lot2, true) == 0 &&
                    string.Compare(modifyTargetDetail.Location.Code.CodeValue, detail.Location.Code.CodeValue, true) == 0)
                {
                    modifyTargetDetail.StockStatus = detail.StockStatus;
                    modifyTargetDetail.Quantity = detail.Quantity;
                    modifyTargetDetail.Article.PackagedQuantity = detail.Article.PackagedQuantity;
                    ShipmentResultSlip resultSlip = shipmentResultSlip.Clone() as ShipmentResultSlip;
                    resultSlip.Details.Clear();
                    getCount = ZSAPIAccess.Shipment_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, resultSlip, detail);
                }
                else
                {
                    throw new Exception($"{ErrInfo.ErrCode.TEMP_TABLE_ERROR.ToString()}");
                }
            }

            // count is the line count returned by the add or update call. The label caps at 999,
            // so 1200 lines show as 999行, and 0 or less shows nothing.
            count = getCount;
            var dispCount = Math.Min(count, 999);
            CounterLabel.Text = dispCount > 0 ? $"{dispCount}行" : "";

            // Under the ContinuedEntry setting the last location carries over to the next line and
            // becomes the default that LocationInputActivation and Skip use.
            var initLocation = vcHelper.resultDetail.Location.Clone() as Location;
            vcHelper.resultDetail = new ResultSlipDetail();
            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
            {
                vcHelper.resultDetail.Location = initLocation;
                locationCodeDefault = initLocation.Code.CodeValue;
            }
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
                // In the quantity step EL_Register only reactivates article input, so this returns
                // to the start for the next line.
                PageStatusUpdate("EL_Register");
            }
            else
            {
                // An edited line goes back to the detail list, which receives the updated slip.
                InputSlipListTransition(true);
            }

        }
        catch (Exception exc)
        {
            ExceptionHandling(exc);
        }
    }

    /// <summary>
    /// 戻るキー押下時
    /// </summary>
    /// <returns></returns>
    protected override bool OnBackButtonPressed()
    {
        //戻り・終了キーを無効化
        return true;
    }

    //////////////////////////////////////////////////////////////////
    // キー入力
    //////////////////////////////////////////////////////////////////

    /// <summary>
    /// 戻るボタンを押した時のイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        // Back is routed through the current step's Operation method, which decides whether to
        // step back one field, clear the article or leave the page.
        PageStatusUpdate("EL_Back");
    }
    /// <summary>
    /// 商品名入力でのコード⇔名称切り替えイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        // Acts only during article input, where it cycles the article input mode.
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
    }
    /// <summary>
    /// ロット入力・ロケーション入力・在庫状態入力・数量入力での切り替えイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        // The same footer button has two meanings: stock reference while lots, location or status
        // are being entered, and the quantity calculator in the quantity step; EnableControls
        // shows the matching icon.
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input || pageStatus == PageStatus.LocationInput || pageStatus == PageStatus.StockStatusInput)
        {
            this.StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }
    /// <summary>
    /// 標準ロケーションボタンイベント
    /// </summary>
    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        // EL_Assist opens the date helper in the lot steps and enters the standard location in the
        // location step.
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input || pageStatus == PageStatus.LocationInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }
    /// <summary>
    /// 省略ボタンイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        // In the article step the skip slot is the register button, so it raises EL_Register, and
        // EnableControls labels it for registering.
        string target = "EL_Skip";
        if (pageStatus == PageStatus.ArticleInput)
        {
            target = "EL_Register";
        }
        PageStatusUpdate(target);
    }
    /// <summary>
    /// 入力内容確認ボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputListIcon_Clicked(object sender, EventArgs e)
    {
        // Opens the detail list with the slip data; half a second later an article-name input mode
        // falls back to code or key-code mode and the mode label is refreshed.
        vmodel.BeepOK();
        this.InputSlipListTransition(true);
        Task.Run(async () =>
        {
            // UIスレッドをブロックせずに実行
            await Task.Delay(500);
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
    /// スキャナーページを表示
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        // Hides the active entry's soft keyboard, if there is an active entry, before showing the
        // scanner; the scanned value is later read from vcHelper.scanData when EL_InputScan
        // arrives.
        var currentEntry = GetCurrentEntry();
        currentEntry?.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
        vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// 在庫状態変更ボタンイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        StockStatus_ShowList(sender, e);
    }

    //////////////////////////////////////////////////////////////////
    // ページ切り替え実行
    //////////////////////////////////////////////////////////////////

    /// <summary>
    /// ページ切り替え実行
    /// </summary>
    /// <param name="element">イベント元</param>
    public void PageStatusUpdate(string element = "")
    {
        // Central dispatcher: the same element string means different things in different steps,
        // so pageStatus picks the Operation method. Exceptions are shown here, and every call
        // re-arms the auto-logout timer and clears VCHelper's isPageStatusUpdate flag, even when
        // it fails.
        try
        {
            vcHelper.isPageStatusUpdate = true;
            switch (this.pageStatus)
            {
                case PageStatus.ArticleInput:
                    ArticleInputOperation(element); // 商品入力欄
                    break;
                case PageStatus.Lot1Input:
                    Lot1InputOperation(element);      // ロット①入力欄
                    break;
                case PageStatus.Lot2Input:
                    Lot2InputOperation(element);      // ロット②入力欄
                    break;
                case PageStatus.LocationInput:
                    LocationInputOperation(element);   // ロケーション入力欄
                    break;
                case PageStatus.StockStatusInput:
                    StockStatusInputOperation(element);   // 在庫状態入力欄
                    break;
                case PageStatus.QuantityInput:
                    QuantityInputOperation(element);   // 数量入力欄
                    break;
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(exc);
        }
        finally
        {
            // 自動ログアウトタイマーをリトリガー
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// 商品入力
    /// </summary>
    /// <param name="element"></param>
    private void ArticleInputOperation(string element)
    {
        try
        {
            // Completion, Skip, Register and Back are ignored when VCHelper's IsEnabledNextEvent
            // returns false, and Register also needs IsEnabledNextEventForRegister.
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }

            if (element == "EL_Register")
            {
                if (!vcHelper.IsEnabledNextEventForRegister()) { return; }
            }

            //Entry変更
            if (element == "EL_TextChange")
            {
                // With scan buttons enabled, the scan button shows only while the entry is empty.
                if (!this.vmodel.ScanButtonOff) { ArticleScanButton.IsVisible = ArticleEntry.Text == ""; }
            }
            //スキャン
            else if (element == "EL_InputScan")
            {
                ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
            }
            //キー入力後コード
            else if (element == "EL_InputCompleted")
            {
                ArticleInputProcess(ArticleEntry.Text, "");
            }
            //コード・名称入力切換
            else if (element == "EL_InputChange")
            {
                // NextInputMode picks the next mode from the current one and the
                // DisplayArticleCode setting.
                vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                ArticleInputActivation();
            }
            else if (element == "EL_Article_Select")
            {
                this.AfterArticleInputProcess();
            }
            //登録ボタン
            else if (element == "EL_Register")
            {
                // The slip is committed before the beep; if RegistHT throws, the catch reports it
                // and the page stays. In detail-only mode a new slip starts, otherwise the page
                // closes.
                this.RegistHT();
                vmodel.BeepRegister();
                if (this.onlyDetailInput)
                {
                    this.AllClear();
                    ArticleInputActivation();
                }
                else
                {
                    PopAsync();
                }
            }
            //戻るボタン
            else if (element == "EL_Back")
            {
                // Leaving warns before discarding when lines exist, or when the header holds data
                // but no line has been added yet, and the two cases pass different flags to
                // ShowWarningDispose. Confirming closes the page and cancelling returns to article
                // input.
                if (!this.onlyDetailInput && IsInputHeader(shipmentResultSlip) && count == 0)
                {
                    vcHelper.ShowWarningDispose(new Action(() =>
                    {
                        PopAsync();
                    }), new Action(() =>
                    {
                        ArticleInputActivation();
                    }), true);
                }
                else if (count > 0)
                {
                    vcHelper.ShowWarningDispose(new Action(() =>
                    {
                        PopAsync();
                    }), new Action(() =>
                    {
                        ArticleInputActivation();
                    }), false);
                }
                else
                {
                    PopAsync();
                }
            }
        }
        catch (Exception exc)
        {
            ExceptionHandling(exc);
        }
    }

    /// <summary>
    /// ロット1入力
    /// </summary>
    /// <param name="element"></param>
    private void Lot1InputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }

            // Completion and the date helper read the entry, a scan uses VCHelper's scan data, and
            // Skip submits an empty lot, all through this shared routine.
            Action<string> commonProcess = (el) =>
            {
                string inputData = "";
                string barcodeType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    inputData = Lot1Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    inputData = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None); // ソフトキーボードを非表示
                    Lot1Entry.Text = "";
                }
                Lot1InputProcess(inputData, barcodeType, (isGS1Input) =>
                {
                    // A GS1 lot has already filled lot 2, so that step is skipped; otherwise lot 2
                    // follows only when both the warehouse and the article use it.
                    if (!isGS1Input && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2InputActivation();
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        StockStatusInputActivation();
                    }
                });
            };

            //Entry変更
            if (element == "EL_TextChange")
            {
                if (!this.vmodel.ScanButtonOff) { Lot1ScanButton.IsVisible = Lot1Entry.Text == ""; }
            }
            else if (element == "EL_InputScan" || element == "EL_InputCompleted" || element == "EL_Skip")
            {
                commonProcess(element);
            }
            else if (element == "EL_Assist")
            {
                Lot1Entry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                vmodel.BeepOK();
                // The date picker writes into Lot1Entry with the lot 1 date format, and its
                // callback then submits the entry text. The callback catches its own errors
                // because it may run after this method has returned.
                vcHelper.LotDateSelect(Lot1Entry, this.vmodel.SystemSettings.DateFormatingLot1, () =>
                {
                    try
                    {
                        commonProcess(element);
                    }
                    catch (Exception exc)
                    {
                        ExceptionHandling(exc);
                    }
                });
            }
            else if (element == "EL_Back")
            {
                // Back clears lot 1 and the article, restarting the line.
                Lot1Entry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                Lot1Entry.Text = "";
                this.ArticleDispClear();
                ArticleInputActivation();
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(exc);
        }
    }

    /// <summary>
    /// ロット2入力
    /// </summary>
    /// <param name="element"></param>
    private void Lot2InputOperation(string element)
    {
        // Lot 2 step with the same structure as lot 1; location follows when it is used, otherwise
        // status.
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }

            Action<string> commonProcess = (el) =>
            {
                string inputData = "";
                string barcodeType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    inputData = Lot2Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    inputData = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None); // ソフトキーボードを非表示
                    Lot2Entry.Text = "";
                }
                Lot2InputProcess(inputData, barcodeType, () =>
                {
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        StockStatusInputActivation();
                    }
                });
            };

            //Entry変更
            if (element == "EL_TextChange")
            {
                if (!this.vmodel.ScanButtonOff) { Lot2ScanButton.IsVisible = Lot2Entry.Text == ""; }
            }
            else if (element == "EL_InputScan" || element == "EL_InputCompleted" || element == "EL_Skip")
            {
                commonProcess(element);
            }
            else if (element == "EL_Assist")
            {
                Lot2Entry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                vmodel.BeepOK();
                vcHelper.LotDateSelect(Lot2Entry, vmodel.SystemSettings.DateFormatingLot2, () =>
                {
                    try
                    {
                        commonProcess(element);
                    }
                    catch (Exception exc)
                    {
                        ExceptionHandling(exc);
                    }
                });
            }
            else if (element == "EL_Back")
            {
                Lot2Entry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                Lot2Entry.Text = "";
                // Back returns to lot 1 only when both the warehouse and the article use it;
                // otherwise the line restarts at the article.
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    Lot1Entry.Text = "";
                    Lot1InputActivation();
                }
                else
                {
                    this.ArticleDispClear();
                    ArticleInputActivation();
                }
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(exc);
        }
    }

    //ロケーション入力
    private void LocationInputOperation(string element)
    {
        // Location step. Every submitting element goes through LocationInputProcess and then
        // activates the status step; an exception from the process is rethrown before that
        // activation and shown by the catch here.
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }
            //Entry変更
            if (element == "EL_TextChange")
            {
                if (!vmodel.ScanButtonOff)
                {
                    LocationScanButton.IsVisible = LocationEntry.Text == "";
                }
            }
            else if (element == "EL_InputScan")
            {
                LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                this.StockStatusInputActivation();
            }
            else if (element == "EL_InputCompleted")
            {
                LocationInputProcess(LocationEntry.Text, "");
                this.StockStatusInputActivation();
            }
            else if (element == "EL_Assist")
            {
                LocationEntry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                // Assist submits the article's standard location code; EnableControls shows this
                // button only when that code is non-empty.
                LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                this.StockStatusInputActivation();
            }
            else if (element == "EL_Skip")
            {
                LocationEntry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                // Skip submits the carried-over location under ContinuedEntry, and an empty
                // location otherwise.
                if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                {
                    LocationEntry.Text = locationCodeDefault;
                }
                else
                {
                    LocationEntry.Text = "";
                }
                LocationInputProcess(LocationEntry.Text, "");
                this.StockStatusInputActivation();
            }
            else if (element == "EL_Back")
            {
                LocationEntry.HideSoftInputAsync(new CancellationTokenSource().Token);     // ソフトキーボードを非表示
                LocationEntry.Text = "";
                // Back goes to the step before location. For QR or GS1 articles the whole line
                // restarts, since the lots came with the code; otherwise it goes to lot 2 unless
                // lot 1's barcode type was BARCORD_TYPE_EAN128_LOTNONE, then to lot 1, and
                // otherwise to the article.
                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                {
                    this.ArticleDispClear();
                    Lot1Entry.Text = "";
                    Lot2Entry.Text = "";
                    ArticleInputActivation();
                }
                else if (vcHelper.Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    Lot2Entry.Text = "";
                    Lot2InputActivation();
                }
                else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    Lot1Entry.Text = "";
                    Lot2Entry.Text = "";
                    Lot1InputActivation();
                }
                else
                {
                    this.ArticleDispClear();
                    ArticleInputActivation();
                }
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(exc);
        }
    }

    //在庫状態
    private void StockStatusInputOperation(string element)
    {
        // Status step. The status is chosen from the list rather than typed, so EL_InputCompleted
        // just moves on to quantity; only Skip checks IsEnabledNextEvent.
        try
        {
            if (element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }
            if (element == "EL_InputCompleted")
            {
                QuantityInputActivation();
            }
            else if (element == "EL_Skip")
            {
                vmodel.BeepOK();
                // In Input mode Skip applies the first status in the list; in Edit mode it keeps
                // the line's current status and goes on to quantity.
                if (operatingMode == Mode.Input)
                {
                    StockStatusPicker_Completed(0);     //正常を選択していた事にして次に進む
                }
                else
                {
                    PageStatusUpdate("EL_InputCompleted");
                }
            }
            else if (element == "EL_Back")
            {
                StockStatusEntry.Text = "";
                vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                // Back clears the status. An edited line returns to the detail list without
                // handing data over, and a new line goes back through the same chain as location's
                // Back, starting at location when it is used.
                if (operatingMode == Mode.Edit)
                {
                    this.InputSlipListTransition(false);
                }
                else
                {
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        this.ArticleDispClear();
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                    }
                    else if (vcHelper.Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2Entry.Text = "";
                        Lot2InputActivation();
                    }
                    else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        Lot1InputActivation();
                    }
                    else
                    {
                        this.ArticleDispClear();
                        ArticleInputActivation();
                    }
                }
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(exc);
        }
    }

    //数量
    private void QuantityInputOperation(string element)
    {
        // Quantity step. Completion and scan submit the quantity, which registers the line; Assist
        // opens the calculator; Back returns to status and keeps the quantity only when editing;
        // Register, raised by AddDetail, restarts at the article.
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }
            //Entry変更
            if (element == "EL_TextChange")
            {
                if (!this.vmodel.ScanButtonOffQuantity) { QuantityScanButton.IsVisible = QuantityEntry.Text == ""; }
            }
            else if (element == "EL_InputScan")
            {
                QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
            }
            else if (element == "EL_InputCompleted")
            {
                QuantityInputProcess(QuantityEntry.Text, "");
            }
            else if (element == "EL_Assist")
            {
                QuantityInputAssist();
            }
            else if (element == "EL_Back")
            {
                QuantityEntry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                if (operatingMode == Mode.Edit)
                {
                    StockStatusInputActivation();
                }
                else
                {
                    QuantityEntry.Text = "";
                    vcHelper.resultDetail.Quantity = 0;
                    StockStatusInputActivation();
                }
            }
            else if (element == "EL_Register")
            {
                this.ArticleInputActivation();
            }
        }
        catch (Exception exc)
        {
            // An error here clears the quantity, and unless ExceptionHandling takes another route,
            // the quantity step is reactivated after the message is closed.
            QuantityEntry.Text = "";
            ExceptionHandling(exc, false, () =>
            {
                QuantityInputActivation(false);
            });
        }
    }

    /// <summary>
    /// Each Activation method sets pageStatus, refreshes the controls through EnableControls and
    /// focuses the step's entry; the article, lot and location ones also set operatingMode back to
    /// Input.
    /// </summary>
    private void ArticleInputActivation()
    {
        operatingMode = Mode.Input;
        this.pageStatus = PageStatus.ArticleInput;
        this.EnableControls(this.pageStatus);
        this.ps.SetFocusAndHydeKeyboard(this.ArticleEntry);
        // Undoes the four-line name layout used beside an article picture.
        this.ArticleNameLabel.MaxLines = 2;
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }
    private void Lot1InputActivation()
    {
        operatingMode = Mode.Input;
        // Drops a quantity left by an earlier GS1 lot input so it is not offered again for this
        // line.
        vcHelper.labelPackageQuantityStringLotInput = "";
        this.pageStatus = PageStatus.Lot1Input;
        this.EnableControls(this.pageStatus);
        this.ps.SetFocusAndHydeKeyboard(this.Lot1Entry);
    }
    private void Lot2InputActivation()
    {
        operatingMode = Mode.Input;
        this.pageStatus = PageStatus.Lot2Input;
        this.EnableControls(this.pageStatus);
        this.ps.SetFocusAndHydeKeyboard(this.Lot2Entry);
    }


    private void LocationInputActivation()
    {

        operatingMode = Mode.Input;

        // The standard location appears only as a placeholder hint; the assist button is what
        // enters it.
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue != "")
        {
            LocationEntry.Placeholder = vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue;
        }
        else
        {
            LocationEntry.Placeholder = "";
        }

        // Under ContinuedEntry the previous line's location is prefilled and the cursor is placed
        // at its end.
        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
        {
            LocationEntry.Text = locationCodeDefault;
        }
        else
        {
            LocationEntry.Text = "";
        }

        pageStatus = PageStatus.LocationInput;
        LocationEntry.CursorPosition = LocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);

    }

    /// <summary>
    /// Input mode presets the first status in the list, while Edit mode keeps the status loaded
    /// from the line; the status list must be non-empty here.
    /// </summary>
    private void StockStatusInputActivation()
    {

        pageStatus = PageStatus.StockStatusInput;

        // 新規作業モード時は初期在庫状態設定
        if (operatingMode == Mode.Input)
        {
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
            StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
        }

        EnableControls(pageStatus);
        StockStatusSetFocus();
    }

    /// <summary>
    /// The entry is filled with the best available suggestion first; focus and selection are posted
    /// to the main thread so they run after the controls have been switched.
    /// </summary>
    private void QuantityInputActivation(bool isWait = false)
    {

        DispQuantity();

        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);

        // The selection is cleared before the posted step selects the whole text.
        QuantityEntry.SelectionLength = 0;

        Task.Run(async () =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // 最初にキャレットを先頭に移動することで、「数量」内容選択後の色反転表示をリセット
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
            });
        });
    }

    /// <summary>
    /// Turns an exception into a message and a follow-up action. The server message from
    /// GetErrorMessage is preferred; otherwise the inner exception's message is used, or the outer
    /// one when there is no inner, with any text GetErrorMessage produced appended. A message that
    /// ErrInfo recognises as a known code is replaced by the app's text for that code.
    /// </summary>
    private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
    {

        string title = "エラー";    // default
        string errMessage = "";

        // サーバーエラーメッセージを取得
        if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
        {
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        // アプリのメッセージFileから取得
        var errInfo = new ErrInfo();
        var errCode = ErrInfo.Code(errMessage);
        if (errCode != ErrInfo.ErrCode.NONE)
        {
            errMessage = errInfo.Message(errCode);
        }

        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {
            // A login conflict with another device moves to the logout page.
            if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                await Navigation.PushAsync(new LogoutPage(), false);
            }
            else if (ex is MobileResultException || (ex.InnerException as RestApiException)?.OriginalTypeName == typeof(MobileResultException).Name)
            {
                // ログインユーザのエリア変更※エリア無しのユーザがマルチエリア設定ユーザになる等で出荷入力モード変更
                if (onlyDetailInput)
                {
                    // A MobileResultException, thrown directly or reported by the server through
                    // RestApiException's OriginalTypeName, ends the current slip: a fresh slip
                    // starts in detail-only mode, otherwise the page closes.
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

                // Lost server-side working data sends the user to the detail list without handing
                // data over; closePage and afterAction apply only to other errors.
                if (errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR)))
                {
                    InputSlipListTransition(false);
                }
                else if (closePage)
                {
                    PopAsync();
                }
                else if (afterAction != null)
                {
                    afterAction();
                }
            }
        });
    }

    /// <summary>
    /// Commits the slip. The request key joins the subscription ID, the account ID and the token
    /// kept by AddDetail with '&amp;', so subscription 7, account U1 and token c give
    /// 7&amp;U1&amp;c; the token stays empty until a line has been added.
    /// </summary>
    private void RegistHT()
    {

        string posDateTime = vmodel.LoginStatus.Subscription.ID.ToString() + "&"
                           + vmodel.LoginStatus.Account.ID.CodeValue + "&"
                           + token;

        ZSAPIAccess.Shipment_ResultAdd_Mobile(vmodel.LoginStatus, posDateTime);
        vcHelper.IsEnabledNextEventForRegister(true);
    }

    /// <summary>
    /// One-off layout from the settings: titles from the ItemName table, truncation of the name and
    /// unit, and hiding the whole row of each lot or location field the warehouse does not use.
    /// EnableControls later toggles entries only for fields in use, so hidden rows stay hidden.
    /// </summary>
    private void SetUIItems()
    {

        // ページタイトル
        TitleLabel.Text = "出荷返品";

        // 項目名
        ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

        Lot1Entry.Placeholder = ItemName.Instance[Items.Lot];
        Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2];

        // 品名は末尾を省略
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;

        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        // 標準ロケーション キーボード設定
        LocationEntry.Keyboard = Keyboard.Email;

        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }

        if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }

        if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }

        // 在庫状態列の表示設定
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);

        // 单位列の表示設定
        vcHelper.SetQuantityAndUnitColumn(DetailGrid4);

        // 数量キーボード設定
        ps.SetQuantityKeyboard(QuantityEntry);

        // フッターメニュー背景色
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }
    /// <summary>
    /// Restores the article code and unit for a line loaded from the detail list, using the same
    /// entry and label swap as AfterArticleInputProcess.
    /// </summary>
    private void DispArticle()
    {
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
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

    // 商品表示クリア
    private void ArticleDispClear()
    {
        // Clears the article and every quantity suggestion tied to it, so the next line starts
        // without a prefill.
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
    }

    /// <summary>
    /// Starts a new slip: it fetches an initial return slip from the server, attaches the initial
    /// customer when one is configured, and resets the token, the line count and the carried-over
    /// location. A configured customer code that the server does not find throws with the name of
    /// NO_MASTER_INITIAL_CUSTOMER.
    /// </summary>
    private void AllClear()
    {

        if (onlyDetailInput)
        {
            // 新規作業開始時は作業リストをクリアする。
            vmodel.SlipDict["Q_ShipmentSlip"] = null;
        }

        // 顧客 得意先
        var customer = new Customer();

        if (!string.IsNullOrEmpty(initialCustomerCode))
        {
            // 初期得意先 取得
            customer = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(initialCustomerCode));
            if (customer is null)
            {
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_CUSTOMER.ToString());
            }
        }

        // 出荷返品伝票 生成
        shipmentResultSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
        shipmentResultSlip.SlipType = ShipmentResultSlipType.Return;
        shipmentResultSlip.Customer = customer;

        // 初期化
        vcHelper.resultDetail = new ResultSlipDetail();
        // An empty token makes the next AddDetail take it again from the new slip's RegistToken.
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

        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.KeyCode : InputMode.KeyCode;
    }

    /// <summary>
    /// The status step has no text entry, so focus goes to the change button instead.
    /// </summary>
    private void StockStatusSetFocus()
    {

        // フォーカス移動で数量キーボードが表示されないように
        QuantityEntry.HideSoftInputAsync(default);

        StockStatusEntry.IsVisible = true;
        StockStatusChangeButton.IsVisible = true;
        StockStatusChangeButton.Focus();    // 画面内に表示されない場合でも、タブ移動順のセットを行う

    }

    // 数量取得編集
    private void DispQuantity()
    {
        // Prefill priority: first the quantity of a line being edited, then one from a GS1 lot
        // code, then one from the article label; for example empty, 24 and 12 give 24.
        QuantityEntry.Text =
            !string.IsNullOrEmpty(this.stockQuantityString) ? this.stockQuantityString :
            !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) ? vcHelper.labelPackageQuantityStringLotInput :
            vcHelper.labelPackageQuantityString;
    }


	/// <summary>
	/// Rebuilds the whole screen for a step: display labels, scan buttons, article code and name
	/// rows, edit-mode colouring, the footer buttons and their icons, entry and label swaps and the
	/// status colour, and finally hands the footer layout to the active entry. Outside the article
	/// step it reads resultDetail.Article, so an article must be set by then.
	/// </summary>
	private void EnableControls(PageStatus status)
	{
		FooterMenuType backButtonIconType = FooterMenuType.Space;
		FooterMenuType switchButtonIconType = FooterMenuType.Space;
		FooterMenuType StdLocationButtonIconType = FooterMenuType.Space;
		FooterMenuType skipButtonIconType = FooterMenuType.Space;

		// 全エントリをラベルに格納する
		ArticleDisplayLabel.Text = this.ArticleEntry.Text;
		Lot1DisplayLabel.Text = this.Lot1Entry.Text;
		Lot2DisplayLabel.Text = this.Lot2Entry.Text;
		LocationDisplayLabel.Text = this.LocationEntry.Text;
		StockStatusDisplayLabel.Text = this.StockStatusEntry.Text;
		// Quantity text is normalised through Quantity's ToString, and text that cannot be parsed
		// shows as 0.
		if (!string.IsNullOrEmpty(this.QuantityEntry.Text))
		{
			decimal _valNum;
			decimal.TryParse(this.QuantityEntry.Text, out _valNum);
			var _dispNum = (Quantity)_valNum;
			QuantityDisplayLabel.Text = _dispNum.ToString();
		}
		else
		{
			QuantityDisplayLabel.Text = this.QuantityEntry.Text;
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

		// 商品表示モードの場合、品目コード行を非表示にして品目名を表示する
		if (vmodel.SystemSettings.DisplayArticleCode)
		{
			// The code row appears once the article step is left; in name display mode it appears
			// only while ArticleInputITFJANbowlData is non-empty.
			ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
		}
		else
		{
			// 品目入力モード切替えで品コードが入っていたら品目コードを表示する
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

		// 品目入力モード切替えボタン
		InputSwitchButton.IsVisible = (status == PageStatus.ArticleInput);
		ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput);

		// Edit mode changes the title, paints the article and detail areas with the item-info
		// background and darkens the frames.
		if (this.operatingMode == Mode.Input)
		{
			TitleLabel.Text = "出荷返品";
			ScoreStackLayout.Background = (Brush)this.vmodel.GetResourceDictionaryColors("Transparent");
			ArticleInfoGrid.Background = (Brush)this.vmodel.GetResourceDictionaryColors("Transparent");
			DetailGrid1.Background = (Brush)this.vmodel.GetResourceDictionaryColors("Transparent");
			DetailGrid2.Background = (Brush)this.vmodel.GetResourceDictionaryColors("Transparent");

			// Drawable
			ps.SetDrawble(this.ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
			ps.SetDrawble(this.LocationDisplayLabel, DrawbleType.GrayFrameStyle);
			// A lot the article does not use gets the second grey style; in the article step no
			// article is loaded yet, so the plain style is used.
			if (status != PageStatus.ArticleInput && this.vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.NotUse)
			{
				ps.SetDrawble(this.Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
			}
			else
			{
				ps.SetDrawble(this.Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
			}
			if (status != PageStatus.ArticleInput && this.vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.NotUse)
			{
				ps.SetDrawble(this.Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
			}
			else
			{
				ps.SetDrawble(this.Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
			}
		}
		else
		{
			TitleLabel.Text = "出荷返品 - 修正中";
			this.ScoreStackLayout.Background = (Brush)this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			this.ArticleInfoGrid.Background = (Brush)this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			this.DetailGrid1.Background = (Brush)this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			this.DetailGrid2.Background = (Brush)this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

			// Drawable
			ps.SetDrawble(this.ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
			ps.SetDrawble(this.Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
			ps.SetDrawble(this.Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
			ps.SetDrawble(this.LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
		}

		// In detail-only mode the article step's back button leads to the menu.
		if (this.onlyDetailInput && status == PageStatus.ArticleInput)
		{
			BackLabel.Text = "メニュー";
			backButtonIconType = FooterMenuType.Menu;
		}
		else
		{
			BackLabel.Text = "戻る";
			backButtonIconType = FooterMenuType.Back;
		}

		// 登録画面にしたら明細入力ヘッダーのSKIPボタンを登録ボタンに差し替える
		if (status == PageStatus.ArticleInput)
		{
			SkipLabel.Text = "登録";
			skipButtonIconType = FooterMenuType.Register;
		}
		else
		{
			SkipLabel.Text = "SKIP";
			skipButtonIconType = FooterMenuType.Skip;
		}

		var pairSKip = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
		if (status == PageStatus.ArticleInput)
		{
			pairSKip = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
		}
		SkipButton.Source = ImageSource.FromFile(pairSKip.ImageName);

		// 入力切替ボタン
		var _switchpair = (icon: "", title: "");
		// The default icon is InputChange, replaced by stock call or assist; in every other state
		// the switch button is hidden, matching the states SwitchButton_Clicked acts on.
		switchButtonIconType = FooterMenuType.InputChange;
		_switchpair = CommonFunc.GetFotterImageAndTitle(switchButtonIconType);
		if (status == PageStatus.Lot1Input || status == PageStatus.Lot2Input || status == PageStatus.LocationInput ||
				(status == PageStatus.StockStatusInput && this.operatingMode == Mode.Input))
		{
			switchButtonIconType = FooterMenuType.StockCall;
			_switchpair = CommonFunc.GetFotterImageAndTitle(switchButtonIconType);
			SwitchLabel.Text = _switchpair.title;
			SwitchButton.Source = ImageSource.FromFile(_switchpair.icon);
			SwitchButton.IsVisible = true;
			SwitchLabel.IsVisible = true;
		}
		else if (status == PageStatus.QuantityInput)
		{
			switchButtonIconType = FooterMenuType.InputAssist;
			_switchpair = CommonFunc.GetFotterImageAndTitle(switchButtonIconType);
			SwitchLabel.Text = _switchpair.title;
			SwitchButton.Source = ImageSource.FromFile(_switchpair.icon);
			SwitchButton.IsVisible = true;
			SwitchLabel.IsVisible = true;
		}
		else
		{
			SwitchButton.IsVisible = false;
			SwitchLabel.IsVisible = false;
		}

		// 日付ヘルパー
		if ((status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1) ||
			 (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2))
		{
			// When enabled, the date helper takes over the standard-location slot in the lot
			// steps; both buttons raise EL_Assist.
			StdLocationButtonIconType = FooterMenuType.CalendarInput;
			var _pair = CommonFunc.GetFotterImageAndTitle(StdLocationButtonIconType);
			StdLocationLabel.Text = _pair.title;
			StdLocationButton.Source = ImageSource.FromFile(_pair.ImageName);
			StdLocationButton.IsVisible = true;
			StdLocationLabel.IsVisible = true;
		}
		else
		{
			// 標準ロケボタン
			if (status == PageStatus.LocationInput)
			{
				if (!string.IsNullOrEmpty(this.vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
				{
					StdLocationButtonIconType = FooterMenuType.StandardLocation;
					var _pair = CommonFunc.GetFotterImageAndTitle(StdLocationButtonIconType);
					StdLocationLabel.Text = _pair.title;
					StdLocationButton.Source = ImageSource.FromFile(_pair.ImageName);
					StdLocationButton.IsVisible = true;
					StdLocationLabel.IsVisible = true;
				}
				else
				{
					StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
				}

			}
			else
			{
				StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
			}
		}
		// スキップボタン
		if ((status == PageStatus.ArticleInput && this.count <= 0) || status == PageStatus.QuantityInput)
		{
			// Register is hidden until at least one line exists, the quantity step has no skip,
			// and a required lot cannot be skipped.
			SkipButton.IsVisible = false;
			SkipLabel.IsVisible = false;
		}
		else
		{
			if (status == PageStatus.Lot1Input)
			{
				var visiblity = this.vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required;
				SkipButton.IsVisible = visiblity;
				SkipLabel.IsVisible = visiblity;
			}
			else if (status == PageStatus.Lot2Input)
			{
				var visiblity = this.vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required;
				SkipButton.IsVisible = visiblity;
				SkipLabel.IsVisible = visiblity;
			}
			else
			{
				SkipButton.IsVisible = true;
				SkipLabel.IsVisible = true;
			}
		}

		// 品目
		this.ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
		this.ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);

		// ロット1
		if (CommonFunc.UseLot1(this.vmodel.LoginStatus.Warehouse, this.vmodel.SystemSettings))
		{
			this.Lot1Entry.IsVisible = (status == PageStatus.Lot1Input);
			this.Lot1DisplayLabel.IsVisible = (status != PageStatus.Lot1Input);
		}

		// ロット2
		if (CommonFunc.UseLot2(this.vmodel.LoginStatus.Warehouse, this.vmodel.SystemSettings))
		{
			this.Lot2Entry.IsVisible = (status == PageStatus.Lot2Input);
			this.Lot2DisplayLabel.IsVisible = (status != PageStatus.Lot2Input);
		}

		// ロケーション
		if (CommonFunc.UseLocation(this.vmodel.LoginStatus.Warehouse, this.vmodel.SystemSettings))
		{
			this.LocationEntry.IsVisible = (status == PageStatus.LocationInput);
			this.LocationDisplayLabel.IsVisible = (status != PageStatus.LocationInput);
		}

		// 在庫状態
		StockStatusChangeButton.IsVisible = status == PageStatus.StockStatusInput;
		if ((status == PageStatus.StockStatusInput))
		{
			this.StockStatusEntry.IsVisible = true;
		}
		else
		{
			this.StockStatusEntry.IsVisible = false;
		}
		this.StockStatusDisplayLabel.IsVisible = (status != PageStatus.StockStatusInput);

		// A status found in the list with a code other than "00" fills the label with that
		// status's RGB colour; otherwise, or when no status is set, the fill is white.
		if (this.vcHelper.resultDetail != null && this.vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
		{
			StockStatus target = this.vcHelper.stockStatusList.FirstOrDefault(x => x.StockStatusCode.CodeValue == this.vcHelper.resultDetail.StockStatus.Code.CodeValue);
			if (target != null && target.Code.CodeValue != "00")
			{
				ps.SetBackColor(this.StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(221, 221, 221), 2, new Microsoft.Maui.Graphics.Color(target.ColorR, target.ColorG, target.ColorB));
			}
			else
			{
				ps.SetBackColor(this.StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(221, 221, 221), 2, Colors.White);
			}
		}
		else
		{
			ps.SetBackColor(this.StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(221, 221, 221), 2, Colors.White);
		}

		// 数量
		this.QuantityEntry.IsVisible = (status == PageStatus.QuantityInput);
		this.QuantityDisplayLabel.IsVisible = (status != PageStatus.QuantityInput);

		// アクティブなエントリフィールドを取得
		var activeEntryField = GetCurrentEntry();

		// フッターメニュー表示
		if (activeEntryField != null)
		{
			// Hidden buttons are passed as Space so the footer layout matches what is visible; the
			// status step has no active entry, so this is skipped there.
			var bb = BackButton.IsVisible ? backButtonIconType : FooterMenuType.Space;
			var sb = SwitchButton.IsVisible ? switchButtonIconType : FooterMenuType.Space;
			var dp = StdLocationButton.IsVisible ? StdLocationButtonIconType : FooterMenuType.Space;
			var sk = SkipButton.IsVisible ? skipButtonIconType : FooterMenuType.Space;
			ps.SetFooterManu(activeEntryField, bb, sb, dp, sk);
		}
	}


	/// <summary>
	/// Returns the active step's entry; the status step has none and returns null, which callers
	/// treat as no keyboard to hide.
	/// </summary>
	public Microsoft.Maui.Controls.InputView GetCurrentEntry()
	{
		Microsoft.Maui.Controls.InputView? result = null;
		switch (this.pageStatus)
		{
			case PageStatus.ArticleInput:
				result = this.ArticleEntry;
				break;
			case PageStatus.Lot1Input:
				result = Lot1Entry;
				break;
			case PageStatus.Lot2Input:
				result = Lot2Entry;
				break;
			case PageStatus.LocationInput:
				result = LocationEntry;
				break;
			case PageStatus.QuantityInput:
				result = this.QuantityEntry;
				break;
		}
		return result;
	}

	/// <summary>
	/// Tells the scanner page what is being scanned: the article target follows the article input
	/// mode, and the status step gives Default.
	/// </summary>
	public ScannerTargetItem GetScannerTargetItem()
	{
		var target = ScannerTargetItem.Default;
		switch (this.pageStatus)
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
			case PageStatus.Lot1Input:
				target = ScannerTargetItem.Lot1;
				break;
			case PageStatus.Lot2Input:
				target = ScannerTargetItem.Lot2;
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
	/// True when the header holds anything beyond a new slip's defaults: a customer other than the
	/// configured initial one, or any customer when none is configured, a receiver, or a non-empty
	/// WorkNo, OriginalNo or Outline. Back uses it to warn before discarding.
	/// </summary>
	private bool IsInputHeader(ShipmentResultSlip slip)
	{

		if (!string.IsNullOrEmpty(this.initialCustomerCode))
		{
			CustomerCode checkTarget = new CustomerCode(this.initialCustomerCode);
			if (slip.Customer.Code.CodeValue != checkTarget.CodeValue)
			{
				return true;
			}
		}
		else
		{
			if (slip.Customer.Code.CodeValue != "" || slip.Customer.ShortNameOrCombinedName != "")
			{
				return true;
			}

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
	/// Pushes the detail list. With isDataSet the slip, its details and the distinct article list
	/// are first shared under Q_ShipmentSlip; without it the list works with whatever is already
	/// shared. InputSlipListResult runs when the list disappears.
	/// </summary>
	private async void InputSlipListTransition(bool isDataSet = false)
	{
		try
		{
			this.TransitionButtonEnabled(false);
			if (isDataSet)
			{
				// リスト側の出荷伝票をtempに保存
				vmodel.SlipDict["Q_ShipmentSlip"] = this.shipmentResultSlip;

				// 明細リストも保存
				vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] = shipmentResultSlip.Details;

				//品目リスト
				vmodel.MasterListOfDict["Q_Article"] = this.articles.ToList<Master>();

			}
			InputSlipListPage tpage = new(InputSlipListPage.Mode.ShipmentReturn, false);
			tpage.AfterDisappearing = this.InputSlipListResult;
			await this.Navigation.PushAsync(tpage, animated: false);

			// Leaving an edited line clears the page half a second after the push and returns it
			// to article input in Input mode, so coming back does not show the old line.
			if (operatingMode == Mode.Edit)
			{
				//　修正時は次ページに遷移したら画面をすぐさまクリアする
				await Task.Run(async () =>
				{
					await Task.Delay(500);
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ArticleDispClear();

						this.Lot1Entry.Text = "";
						this.Lot2Entry.Text = "";
						this.LocationEntry.Text = "";
						this.StockStatusEntry.Text = "";
						this.QuantityEntry.Text = "";

						ArticleInputActivation();
					});
				});
			}
			await Task.Delay(1000).ContinueWith((_) =>
			{
				MainThread.BeginInvokeOnMainThread(() =>
				{
					this.TransitionButtonEnabled(true);
				});
			});
		}
		catch (Exception)
		{
			this.TransitionButtonEnabled(true);
			throw;
		}
	}


    #region Manupulate for view

    /// <summary>
    /// 渡されたデータをUIに反映する
    /// </summary>
    void InputSlipListResult()
    {
        // Takes back the slip and its details, since the list page may have changed them.
        if (vmodel.SlipDict["Q_ShipmentSlip"] != null)
        {
            shipmentResultSlip = vmodel.SlipDict["Q_ShipmentSlip"] as ShipmentResultSlip;
        }

        if (vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] != null)
        {
            shipmentResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ShipmentSlip"];
        }

        // isRetry still true means the last add threw after setting it; the half-entered line is
        // dropped and the flag is reset.
        if (isRetry)
        {
            vcHelper.resultDetail = new ResultSlipDetail();

            //初期化
            ArticleDispClear();
            Lot1Entry.Text = "";
            Lot2Entry.Text = "";
            LocationEntry.Text = "";
            StockStatusEntry.Text = "";
            QuantityEntry.Text = "";

            ArticleInputActivation();
            isRetry = false;
        }

        // The line count now follows the local detail list, capped at 999 for display.
        count = shipmentResultSlip.Details.Count;

        int d1 = Math.Min(count, 999);
        CounterLabel.Text = d1 > 0 ? $"{d1}行" : "";


        // A detail picked on the list is loaded as a clone into resultDetail, shown, and then
        // edited in Edit mode starting at the status step; its dictionary entry is cleared so it
        // is not picked up twice.
        if (vmodel.SlipDetailDict.TryGetValue("Q_ShipmentSlip", out var tmpresultDetail) &&
            tmpresultDetail != null &&
            tmpresultDetail.Article.Barcode.CodeValue != "")
        {
            vmodel.DetailNo = tmpresultDetail.DetailNo;
            vcHelper.resultDetail = tmpresultDetail.Clone() as SlipDetail;
            DispArticle();
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            //商品画像
            string GetArticleImageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);

            if (vmodel.SystemSettings.SearchConditionShowPicture && GetArticleImageURL != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = GetArticleImageURL;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }

            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            #region ITF/nbowl
            vcHelper.ArticleInputITFJANbowlData = "";
            #endregion
            if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)))
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot;
            }

            if ((CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)))
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2;
            }

            if ((CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)))
            {
                LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
                // The edited line's location becomes the carried-over default.
                locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;
            }

            // The line's quantity becomes the top prefill for the quantity step.
            stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
            DispQuantity();

            vmodel.SlipDetailDict["Q_ShipmentSlip"] = null;
            // Edit is set before StockStatusInputActivation so the line's status is kept instead
            // of being replaced by the first status in the list.
            operatingMode = Mode.Edit;


            StockStatus StockStatus = vcHelper.stockStatusList.FirstOrDefault(x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            // Falls back to the name stored on the line when its code is no longer in the status
            // list.
            StockStatusEntry.Text = StockStatus != null ? StockStatus.Name : vcHelper.resultDetail.StockStatus.Name;

            StockStatusInputActivation();
        }
        else
        {
            //エラー（商品が未検索）のときに呼び出す
            EnableControls(pageStatus);
        }
    }

    /// <summary>
    /// Leaves the page: the slip is reset first, then the page stops listening to the view model,
    /// VCHelper unloads, the page pops without animation and OnPageResult is notified.
    /// </summary>
    private void PopAsync()
    {
        AllClear();
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }
    #endregion

    private void loadDefaultValues()
    {
        // InitialCustomerCode comes from app preferences and is empty when not set; AllClear and
        // IsInputHeader compare against it.
        initialCustomerCode = Preferences.Get("InitialCustomerCode", "");
    }
}
