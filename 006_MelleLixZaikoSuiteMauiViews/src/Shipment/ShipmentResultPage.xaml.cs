using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Entry = Microsoft.Maui.Controls.Entry;
using InputView = Microsoft.Maui.Controls.InputView;
using Keyboard = Microsoft.Maui.Keyboard;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using Microsoft.Maui.Controls.Shapes;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using Microsoft.Maui.Graphics.Platform;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Controls.Xaml;
using MelleLix.ZaikoSuite.DataModel.Transaction;
using System.Net.Http;
using MelleLix.ZaikoSuite.DataModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ShipmentResultPage : ContentPage, IBasePage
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
    /// 動作モード（入力、修正）
    /// </summary>
    private Mode operatingMode = Mode.Input;
    /// <summary>
    /// 出荷実績伝票
    /// </summary>
    private ShipmentResultSlip shipmentResultSlip = new ShipmentResultSlip();
    /// <summary>
    /// 在庫数の表示文字列
    /// </summary>
    private string stockQuantityString = "";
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
    /// ロケーションの初期値
    /// </summary>
    private string locationCodeDefault = "";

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
    public ShipmentResultPage(bool onlyDetail = false)
    {
        // The constructor only wires up the shared view model, the helper and the platform
        // service; any work that needs live controls, server calls or settings-dependent layout is
        // deferred to the Loaded handler below.
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        // CommonViewModel is a singleton shared by every page, so this subscription lives until
        // PopAsync removes it, and the handler has to filter out events meant for other pages.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        // VCHelper is built around this page, and the platform service is taken from it, so both
        // share the page as their target.
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;
        // onlyDetailInput decides whether the page starts with a fresh slip of its own or
        // continues the slip the header page placed in SlipDict, and whether a register or an
        // MobileResultException clears the page or closes it.
        onlyDetailInput = onlyDetail;

        // Loaded can be raised again when the page returns to the visual tree, so the frame and
        // completion setup before the isLoaded check runs on every Loaded, while the block inside
        // the check runs only on the first one.
        Loaded += (_, _) =>
        {
            // 入力ボックスの終了時イベントと枠
            List<Entry> entryList = [ArticleEntry, Lot1Entry, Lot2Entry, LocationEntry, QuantityEntry];
            foreach (var entry in entryList)
            {
                // Every entry's completion goes through the same element, so what "completed"
                // means is decided by the current pageStatus rather than by which entry fired.
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            foreach (var label in new InputView[] { ArticleDisplayLabel, LocationDisplayLabel, Lot1DisplayLabel, Lot2DisplayLabel, QuantityDisplayLabel, StockStatusDisplayLabel })
            {
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                // The display labels stand in for the entries in states where the entry is hidden;
                // making them unfocusable keeps focus on the active entry.
                ps.SetUnfocusableEntry(label);
            }

            if (!isLoaded)
            {
                // Order matters here: loadDefaultValues must run before AllClear, because AllClear
                // reads initialCustomerCode to look up the initial customer when it builds the
                // fresh slip.
                SetUIItems();
                vcHelper.ViewLoaded();
                loadDefaultValues();
                try
                {
                    // 明細だけの入力なら新しい伝票、ヘッダ画面からなら共有の伝票で始める
                    if (!onlyDetailInput && vmodel.SlipDict.TryGetValue("Q_ShipmentSlip", out var slip) && slip != null)
                    {
                        shipmentResultSlip = slip as ShipmentResultSlip;
                    }
                    else
                    {
                        AllClear();
                    }
                    // The first article input mode comes from the system setting: article code
                    // when code search is on, key code otherwise.
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    // A new empty detail is set here because the article display and the
                    // activation methods read vcHelper.resultDetail straight away.
                    vcHelper.resultDetail = new ResultSlipDetail();
                    ArticleInputActivation();

                    // 在庫状態の一覧を読み込む
                    Task.Run(() =>
                    {
                        try
                        {
                            stockStatusAllObjectList = vmodel.StockStatusList ?? ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);
                        }
                        catch (Exception ex)
                        {
                            // Errors raised on the worker thread are handed back to the main
                            // thread, because ExceptionHandling shows a dialog and may navigate.
                            MainThread.BeginInvokeOnMainThread(() => ExceptionHandling(ex));
                        }
                    });
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex);
                }
                // The flag is set even when loading failed, so a later Loaded does not repeat the
                // setup and Vmodel_PropertyChanged starts handling events.
                isLoaded = true;
            }
        };
    }

    /// <summary>
    /// 共有 ViewModel のプロパティ変更（機能キー、受信データ、入力確定）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Events are ignored unless this page is the one currently shown by the shell and its
        // first load has finished; other pages share the same view model and raise the same
        // property changes.
        var currentPage = (Application.Current?.MainPage as AppShell)?.CurrentPage;
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
                // F1 to F4 map to the four footer buttons in order, and each key acts only while
                // its button is visible, so a key does exactly what tapping the visible button
                // would do in the current state.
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
                // Raw key data is passed to the helper, which is expected to turn it into scan or
                // input events for this page.
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            case nameof(vmodel.CompletedKeyData):
                // A completed key entry is treated like pressing Enter in the active entry.
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }
    #endregion

    /// <summary>
    /// Turns a tap on the page background into a press of the current state's scan button (or the
    /// stock status button) when the tap falls inside that button's bounds widened by a margin. For
    /// example, with a margin of 8 and a 40 by 40 button at (100, 10) inside its grid, any tap from
    /// (92, 2) to (148, 58) in grid coordinates counts.
    /// </summary>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        // The soft keyboard is hidden first, whatever the outcome of the hit test.
        var entry = GetCurrentEntry();
        entry?.HideSoftInputAsync(CancellationToken.None);

        Grid grid = null;
        Border button = null;

        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                grid = DetailGrid1;
                button = ArticleScanButton;
                break;

            case PageStatus.Lot1Input:
                grid = DetailGrid2;
                button = Lot1ScanButton;
                break;

            case PageStatus.Lot2Input:
                grid = DetailGrid2;
                button = Lot2ScanButton;
                break;

            case PageStatus.LocationInput:
                grid = DetailGrid2;
                button = LocationScanButton;
                break;

            case PageStatus.StockStatusInput:
                grid = DetailGrid3;
                button = StockStatusChangeButton;
                break;

            case PageStatus.QuantityInput:
                grid = DetailGrid4;
                button = QuantityScanButton;
                break;

            // The negative-stock confirmation has no scan target, so grid and button stay null and
            // the tap does nothing.
            case PageStatus.StockQuantityCheck:
                break;

            default:
                break;
        }

        if (grid != null && button != null)
        {
            // The margin is read from the resource dictionary and cast to double, so that style
            // entry must hold a double value.
            var padding = (double)vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var pos = e.GetPosition(grid);
            Rect? rect = null;
            // A hidden button yields no rectangle, so taps near a hidden scan button are ignored.
            if (button.IsVisible == true)
            {
                rect = new Rect(button.Bounds.X - padding, button.Bounds.Y - padding, button.Width + padding * 2, button.Height + padding * 2);
            }

            if (pos.HasValue == true && rect.HasValue == true)
            {
                if (rect.Value.Contains(pos.Value.X, pos.Value.Y) == true)
                {
                    // In the stock status state the widened area belongs to the change button,
                    // which opens the status list instead of the scanner.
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
    /// Enables or disables the list icon and all four footer buttons with their labels together; it
    /// is switched off before each asynchronous page push so repeated taps cannot start a second
    /// navigation, and switched back on afterwards.
    /// </summary>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        InputListImage.IsEnabled = isEnabled;                      //出荷リストボタン：有効/無効
        BackButton.IsEnabled = isEnabled;                          //前へ戻るボタン：有効/無効
        BackLabel.IsEnabled = isEnabled;                           //前へ戻るラベル：有効/無効
        SwitchButton.IsEnabled = isEnabled;                        //在庫照会ボタン：有効/無効
        SwitchLabel.IsEnabled = isEnabled;                         //在庫照会ラベル：有効/無効

        StdLocationButton.IsEnabled = isEnabled;                   //標準棚ボタン：有効/無効
        StdLocationLabel.IsEnabled = isEnabled;                    //標準棚ラベル：有効/無効

        SkipButton.IsEnabled = isEnabled;                          //スキップボタン：有効/無効
        SkipLabel.IsEnabled = isEnabled;                           //スキップラベル：有効/無効
    }

    /// <summary>
    /// 品目の入力処理
    /// </summary>
    /// <param name="inputData"></param>
    private void ArticleInputProcess(string inputData, string bartype = "")
    {
        // Validates the typed or scanned article, looks it up through the helper, and on success
        // moves on through AfterArticleInputProcess. Any failure clears the article display,
        // reactivates article entry and shows the error without closing the page.
        try
        {
            // An empty value becomes an exception so it follows the same clear-and-report path as
            // a lookup failure.
            if (string.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            // The OK beep is only played for values that were not scanned.
            if (vcHelper.scanned == false)
            {
                vmodel.BeepOK();
            }

            // The lookup is asynchronous and reports back through the callback; a false result
            // means the article was not resolved, so the display is cleared and article entry
            // starts again.
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, result =>
            {
                if (result == false)
                {
                    ArticleDispClear();
                    ArticleInputActivation();
                    return;
                }

                try
                {
                    // When the helper's TransitionKeyCodeInput returns true it has taken over the
                    // flow itself, so the article display and next-state choice are skipped in
                    // that case.
                    if (vcHelper.TransitionKeyCodeInput() == false)
                    {
                        AfterArticleInputProcess();
                    }
                }
                catch (Exception ex)
                {
                    // Errors from AfterArticleInputProcess, such as a missing required lot in a
                    // GS1 or QR code, are caught here inside the callback, because they happen
                    // after the outer try has already returned.
                    result = false;
                    ArticleDispClear();
                    ArticleInputActivation();
                    ExceptionHandling(ex, false, null);
                }

                vcHelper.IsEnabledNextEvent();
            });
        }
        catch (Exception ex)
        {
            ArticleDispClear();
            ArticleInputActivation();
            ExceptionHandling(ex, false, null);
        }
    }

    /// <summary>
    /// Fills the article area from vcHelper.resultDetail.Article and picks the first input state
    /// that applies. It is also reached directly through "EL_Article_Select" when the operator
    /// comes back from a selection list.
    /// </summary>
    private void AfterArticleInputProcess()
    {
        // Nothing happens when no article was resolved or its barcode is empty, so the page stays
        // in article entry.
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            var imgURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            // The picture is shown only when the setting allows it and an image URL exists;
            // showing it also allows the name label up to four lines.
            if (vmodel.SystemSettings.SearchConditionShowPicture && imgURL != "")
            {
                //画像表示
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = imgURL;
            }
            else
            {
                //画像非表示
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }

            // Which value goes into the entry and which into the code label depends on the search
            // setting: with code search the entry shows the article code and the label the
            // barcode, otherwise the other way round.
            if (vmodel.SystemSettings.ArticleCodeInputSearch)
            {
                //コード検索
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.GetArticleCode();
                ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                //名称検索
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = vcHelper.GetArticleCode();
            }
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // The article's attention messages store line breaks as the marker "[CRLF]", which
                // is swapped for the platform newline before display.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
            {
                AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageShipmentLabel.IsVisible = true;
            }

            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

            // A label barcode with a built-in quantity is not kept on the detail here. The
            // quantity is parked as a string and reset to zero, and DispQuantity puts it into the
            // quantity entry once that step is reached. For example, a label carrying 12 leaves
            // Quantity at 0 and labelPackageQuantityString as "12".
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
            {
                //入数付きバーコード対応：コード内の数量を保持しておき、数量入力ステップまで戻った際に使用する
                vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                vcHelper.resultDetail.Quantity = 0;
            }

            // For QR or GS1 input the lots were already parsed from the code, so the lot steps are
            // skipped. That is why the required-lot checks run here: a missing required lot throws
            // at once instead of waiting for a lot step that will not be shown.
            if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
            {
                // ロットや数量がGS1バーコードに含まれていたら、該当項目を非表示にする。
                CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                string res;
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if ((res = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1)) != "")
                    {
                        throw new Exception(res);
                    }
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if ((res = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2)) != "")
                    {
                        throw new Exception(res);
                    }
                }

                // QRコード or GS1バーコードの場合、解析済みのロット番号・ 数量の内容を表示しておく
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    Lot1Entry.Text = vcHelper.resultDetail.Lot;
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                }

                // After a GS1 or QR article the chain starts at location, then stock status
                // (SearchStockTransition chooses between the status and quantity steps), then
                // quantity.
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    LocationInputActivation();
                }
                else if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                {
                    SearchStockTransition(true);
                    // 在庫状態入力欄アクティベートは遷移先で行う
                }
                else
                {
                    QuantityInputActivation();
                }

            }
            else
            {
                // For ordinary input the first step that both the warehouse and the article use is
                // chosen, in the order lot 1, lot 2, location, stock status, quantity.
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    Lot1InputActivation();
                } else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    Lot2InputActivation();
                }
                else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    LocationInputActivation();
                }
                else if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                {
                    SearchStockTransition(true);
                    // 在庫状態入力欄アクティベートは遷移先で行う
                }
                else
                {
                    QuantityInputActivation();
                }
            }

            // After an article-name search, the input mode goes back to key-code entry so the next
            // line starts in that mode.
            if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.KeyCode : InputMode.KeyCode;
            }
        }
    }

    /// <summary>
    /// Validates lot 1 through the helper. On success it writes the lot to the entry, the detail
    /// and the display label, then calls afterInput with whether the value was a GS1 code; the
    /// failure callback only clears the entry. Synchronous exceptions reset the entry, reactivate
    /// lot 1 and are rethrown to the caller's handler.
    /// </summary>
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);

            vcHelper.Lot1Input(inputData, barType
                , (lot1, lot2, isGS1Input) =>
                {
                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }

                    Lot1Entry.Text = lot1;
                    vcHelper.resultDetail.Lot = lot1;

                    Lot1DisplayLabel.Text = lot1;

                    //GS1バーコード対応：ロットに続いてロット2、数量を設定する
                    if (isGS1Input)
                    {
                        Lot2Entry.Text = lot2;
                        vcHelper.resultDetail.Lot2 = lot2;

                        Lot2DisplayLabel.Text = lot2;

                        // As with label barcodes on the article, the parsed quantity is parked as
                        // a string for DispQuantity and the detail quantity is reset to zero;
                        // Lot1InputActivation clears this parked value when lot 1 entry starts
                        // again.
                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            //入数付きバーコード対応：コード内の数量を保持しておき、数量入力ステップまで戻った際に使用する
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }

                    }

                    afterInput.Invoke(isGS1Input);

                }, () =>
                {
                    Lot1Entry.Text = "";
                }
            );
        }
        catch (Exception)
        {
            Lot1Entry.Text = "";
            Lot1InputActivation();
            throw;
        }
    }

    /// <summary>
    /// Validates lot 2 through the helper and, on success, writes the value to the entry, the
    /// detail and the display label before calling afterInput. Synchronous exceptions clear the
    /// entry, return to lot 2 entry and are rethrown.
    /// </summary>
    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);

            vcHelper.Lot2Input(inputData, bartype
                , lot =>
                {
                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }

                    Lot2Entry.Text = lot;
                    vcHelper.resultDetail.Lot2 = lot;

                    Lot2DisplayLabel.Text = lot;

                    afterInput.Invoke();
                }
            );
        }
        catch (Exception)
        {
            Lot2Entry.Text = "";
            Lot2InputActivation();
            throw;
        }
    }

    /// <summary>
    /// Validates a location code through the helper and copies the resolved code into the entry,
    /// the detail and the display label. It takes no continuation, so callers pick the next state
    /// themselves right after this call returns; on an exception the location step is reactivated
    /// and the exception is rethrown, which stops the caller before its transition.
    /// </summary>
    private void LocationInputProcess(string inputData, string bartype = "")
    {
        try
        {
            vcHelper.LocationInput(inputData, bartype
                , location =>
                {
                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }

                    LocationEntry.Text = location.LocationCode.CodeValue;
                    vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;

                    LocationDisplayLabel.Text = LocationEntry.Text;
                }
                , true, null
            );
        }
        catch (Exception)
        {
            LocationEntry.Text = "";
            LocationInputActivation();
            throw;
        }
    }

    /// <summary>
    /// 在庫照会ボタン押下
    /// </summary>
    private void StockReference()
    {
        // Opens the stock detail page in a mode that includes quantity, passing the warehouse and
        // current article through MasterDict. When that page closes, a stock chosen there (placed
        // in StockDict under "Q_Stock") fills the lots, location, status and quantity and moves
        // straight to quantity entry.
        try
        {
            TransitionButtonEnabled(false); //在庫照会画面への遷移は非同期：未タップと見せかける為ここで遷移ボタンを非活性化

            vmodel.BeepOK();

            // 移動先共通
            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

            // The push is queued onto the main thread, so this method returns before navigation
            // happens; exceptions inside the queued lambda do not reach the catch below.
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var nextPage = new StockDetailPage(StockDetailPage.Mode.SelectIncludeQuantity);   //出荷可能在庫詳細ページ
                    nextPage.AfterDisappearing = () => {
                        // After an automatic logout the page is being torn down, so the returned
                        // stock is ignored.
                        if (AutoLogoutManager.IsAutoLogOut == true) { return; }

                        //在庫参照共通
                        if (vmodel.StockDict.TryGetValue("Q_Stock", out var stock) && stock != null)
                        {
                            //在庫照会画面で選択した在庫を入力欄に反映
                            if (stock.Article.Barcode.CodeValue != "")
                            {
                                // Only fields the warehouse actually uses are copied from the
                                // chosen stock, and each one is written to the entry, its display
                                // label and the detail in one chain so they stay consistent.
                                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    Lot1Entry.Text = Lot1DisplayLabel.Text = vcHelper.resultDetail.Lot = stock.Lot;
                                }
                                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    Lot2Entry.Text = Lot2DisplayLabel.Text = vcHelper.resultDetail.Lot2 = stock.Lot2;
                                }
                                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    LocationEntry.Text = LocationDisplayLabel.Text = vcHelper.resultDetail.Location.Code.CodeValue = stock.Location.Code.CodeValue;
                                }
                                // SearchStockTransition first rebuilds the status candidates and
                                // selects the first one; the chosen stock's status then overrides
                                // both the entry text and the detail code.
                                if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                                {
                                    SearchStockTransition(true);
                                    StockStatusEntry.Text = stock.Status.Name;
                                    vcHelper.resultDetail.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                                }

                                //アクティブ在庫
                                stockQuantityString = stock.UnreservedQuantity.ToStringHT();

                                // The chosen stock's unreserved quantity is shown through
                                // DispQuantity, which prefers stockQuantityString; for example,
                                // unreserved stock of 30 puts 30 into the quantity entry.
                                QuantityInputActivation(true);
                                // The chosen stock is removed from StockDict so a later return
                                // from any stock page does not apply it again.
                                vmodel.StockDict["Q_Stock"] = null;
                            }
                        }
                    };

                    // AfterDisappearing is assigned before the push so the handler is in place
                    // whichever way the stock page closes.
                    await Navigation.PushAsync(nextPage, false);

                    // The footer buttons are re-enabled after one second whether or not the stock
                    // page is still open.
                    await Task.Delay(1000).ContinueWith(_ =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled();//在庫照会画面への遷移は非同期なのでボタンは再活性化
                        });
                    });
                });
            });

            vcHelper.IsEnabledNextEvent();
        }
        catch (Exception)
        {
            TransitionButtonEnabled();//在庫照会画面への遷移に失敗した場合はボタンを再活性化
            throw;
        }
    }

    /// <summary>
    /// Shows an action sheet listing the names in vcHelper.stockStatusList and writes the chosen
    /// name into StockStatusEntry; cancelling or dismissing leaves the entry as it was.
    /// </summary>
    private async void StockStatus_ShowList(object sender, EventArgs e)
    {
        List<string> list = new List<string>();
        vcHelper.stockStatusList.ForEach(S =>
        {
            list.Add(S.Name);
        });

        var arraylist = list.ToArray();

        var selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);

        if (selected != null && selected != "キャンセル")
        {
            var s = arraylist.FirstOrDefault(s => s == selected);
            StockStatusEntry.Text = s.ToString();

            Thread.Sleep(400);
            var trans = Task.Run(async () =>
            {
            });
        }
    }

    /// <summary>
    /// Applies the status at the given index of vcHelper.stockStatusList to both the entry and the
    /// detail code, then raises "EL_InputCompleted", which in the stock status state moves on to
    /// quantity entry. An index outside the list throws and is reported through the error dialog.
    /// </summary>
    private void StockStatusPicker_Completed(int stockStatusIndex)
    {
        try
        {
            StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;
            PageStatusUpdate("EL_InputCompleted");
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex, false, null);
        }
    }

    /// <summary>
    /// Parses the quantity through the helper and, in its callback, writes it back to the entry and
    /// the detail.
    /// </summary>
    private void QuantityInputProcess(string inputData, string barType = "")
    {
        vcHelper.QuantityInput(inputData, barType
            , quantity =>
            {
                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }

                QuantityEntry.Text = quantity.ToString();
                vcHelper.resultDetail.Quantity = quantity;

                // In edit mode stockQuantityString tracks the edited quantity, so DispQuantity
                // keeps showing the operator's value instead of the one loaded from the list.
                if (operatingMode == Mode.Edit)
                {
                    //修正の場合
                    stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
                }
            });
    }

    /// <summary>
    /// Opens the quantity assist page with the article's packaged quantity and unit. When that page
    /// closes with a total above zero, the total becomes the quantity entry text; afterwards the
    /// quantity entry is refocused with its text selected. Footer buttons stay disabled for one
    /// second around the push.
    /// </summary>
    private void QuantityInputAssist()
    {
        try
        {
            TransitionButtonEnabled(false); //数量入力アシスト画面への遷移は非同期：未タップと見せかける為ここで遷移ボタンを非活性化

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var nextPage = new QuantityInputPage();   //数量入力アシスト画面

                    //前画面で設定しておいた値をページに引き渡す
                    nextPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    nextPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                    await Navigation.PushAsync(nextPage, false);

                    // The Disappearing handler is attached after the push completes, and it resets
                    // the assist page's values so a reused instance starts clean.
                    nextPage.Disappearing += (sender, e) =>
                    {
                        // 数量入力アシスト画面の値を反映し、アシスト画面の値をリセットする
                        if (AutoLogoutManager.IsAutoLogOut == true) { return; }

                        // A total of zero or less leaves the current quantity entry text
                        // unchanged.
                        if (nextPage.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = nextPage.TotalQuantity.ToString();

                            // The state is set again and EnableControls is called so the display
                            // label and footer reflect the new quantity.
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }

                        nextPage.PackagedQuantity = "";
                        nextPage.TotalQuantity = 0;
                    };

                    nextPage.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut == true) { return; }

                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // The short wait lets the page switch finish before focus and
                            // selection are applied to the quantity entry.
                            await Task.Delay(500);

                            //PDA機種によっては入力欄が残ることがある為入力欄のカーソルを強制的に先頭に移動しておく
                            QuantityEntry.CursorPosition = 0;
                            // Selecting the whole text means the next keystroke or scan replaces
                            // the quantity instead of appending to it.
                            QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                            vcHelper.QuantitySetFocus(QuantityEntry);
                        });
                    };

                    await Task.Delay(1000).ContinueWith(_ =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled();//数量入力アシスト画面への遷移は非同期なのでボタンは再活性化
                        });
                    });
                });
            });
        }
        catch (Exception)
        {
            TransitionButtonEnabled();//数量入力アシスト画面への遷移に失敗した場合はボタンを再活性化
            throw;
        }
    }

        #region 明細追加

        /// <summary>
        /// 明細を追加・更新する
        /// </summary>
        private void AddDetail()
        {
            // Sends the current detail to the server: as a new line in input mode or as an update
            // of an existing line in edit mode. It then shows the server's line count, starts a
            // fresh detail and either returns to article entry or to the slip list. Any failure
            // goes through ExceptionHandling with no state change after the failing step.
            try
            {
                int detailCount = 0;
                var detail = vcHelper.resultDetail as ResultSlipDetail;

                // The entry text is parsed again through the helper; if its callback is not
                // invoked, the quantity stays at zero.
                Quantity inputQuantity = (Quantity)0;
                vcHelper.QuantityInput(QuantityEntry.Text, "", (decimal qty) =>
                {
                    inputQuantity = (Quantity)qty;
                });
                detail.Quantity = inputQuantity;

                // The registration token is split on "&" and its third part is kept for RegistHT.
                // For example, "S&A&T" keeps "T". It is taken only once per slip, because AllClear
                // empties the token field; a token with fewer than three parts throws.
                string registToken = shipmentResultSlip.RegistToken;
                if (string.IsNullOrEmpty(token))
                {
                    string[] tokens = registToken.Split('&');
                    token = tokens[2];
                }

                // A new line's number is chosen by comparing the local details with the server.
                // With no local details it is 1 without asking the server. A server count of 0
                // means the saved input has expired. If the counts match, the number is the server
                // count plus one (3 and 3 give 4). If they differ after a failed add, the local
                // count plus one is used; otherwise the details are reloaded from the server and
                // their count plus one is used (local 3, server 5 gives 6).
                if (operatingMode == Mode.Input)
                {
                    if (shipmentResultSlip.Details.Count == 0)
                    {
                        detail.DetailNo = 1;
                    }
                    else
                    {
                        int serverCount = ZSAPIAccess.Shipment_ResultDetailCount_Mobile(vmodel.LoginStatus, registToken);
                        if (serverCount == 0)
                            throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");

                        if (serverCount != shipmentResultSlip.Details.Count)
                        {
                            if (isRetry)
                            {
                                detail.DetailNo = shipmentResultSlip.Details.Count + 1;
                            }
                            else
                            {
                                var latestSlip = ZSAPIAccess.Shipment_ResultSelect_Mobile2(vmodel.LoginStatus, registToken);
                                if (latestSlip == null)
                                    throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");

                                shipmentResultSlip.Details = latestSlip.Details;
                                detail.DetailNo = latestSlip.Details.Count + 1;
                            }
                        }
                        else
                        {
                            detail.DetailNo = serverCount + 1;
                        }
                    }

                    // isRetry stays true if the add call throws, so the next attempt and
                    // InputSlipListResult can tell that the last add did not finish; it is cleared
                    // only after the server call returns.
                    isRetry = true;
                    // The header is sent as a clone with its details cleared, so only the one new
                    // detail goes with it and the local slip keeps its own detail list.
                    var addSlip = shipmentResultSlip.Clone() as ShipmentResultSlip;
                    addSlip.Details.Clear();
                    detailCount = ZSAPIAccess.Shipment_ResultAddDetail_Mobile2(vmodel.LoginStatus, addSlip, detail);
                    isRetry = false;

                    // The article list passed to the list page keeps one entry per article code,
                    // so adding the same article again does not duplicate it.
                    if (!articles.Any(x => x.Code.CodeValue == detail.Article.Code.CodeValue))
                        articles.Add(detail.Article);

                    shipmentResultSlip.Details.Add(detail);
                }
                else
                {
                    // In edit mode the line is found by DetailNo, and the update goes ahead only
                    // when barcode, lots and location match case-insensitively; only stock status,
                    // quantity and packaged quantity can change. Otherwise the TEMP_TABLE_ERROR
                    // code name is thrown, which ExceptionHandling maps to its message and follows
                    // by opening the slip list.
                    var target = shipmentResultSlip.Details.FirstOrDefault(x => x.DetailNo == detail.DetailNo);
                    if (target != null
                        && string.Compare(target.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0
                        && string.Compare(target.Lot, detail.Lot, true) == 0
                        && string.Compare(target.Lot2, detail.Lot2, true) == 0
                        && string.Compare(target.Location.Code.CodeValue, detail.Location.Code.CodeValue, true) == 0)
                    {
                        target.StockStatus = detail.StockStatus;
                        target.Quantity = detail.Quantity;
                        target.Article.PackagedQuantity = detail.Article.PackagedQuantity;

                        var updateSlip = shipmentResultSlip.Clone() as ShipmentResultSlip;
                        updateSlip.Details.Clear();
                        detailCount = ZSAPIAccess.Shipment_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, updateSlip, detail);
                    }
                    else
                    {
                        throw new Exception(ErrInfo.ErrCode.TEMP_TABLE_ERROR.ToString());
                    }
                }

                // The counter shows the count returned by the server, capped for display at 999;
                // for example 1200 lines show as "999行", and zero shows nothing.
                count = detailCount;
                int displayCount = Math.Min(count, 999);
                CounterLabel.Text = displayCount > 0 ? $"{displayCount}行" : "";

                // The last location is cloned before the detail is replaced; with the
                // continued-entry setting it seeds the next detail and becomes the default that
                // LocationInputActivation and the location skip put back into the entry.
                var lastLocation = vcHelper.resultDetail.Location.Clone() as DataModel.Master.Location;
                vcHelper.resultDetail = new ResultSlipDetail();
                if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                {
                    vcHelper.resultDetail.Location = lastLocation;
                    locationCodeDefault = lastLocation.Code.CodeValue;
                }

                vcHelper.IsEnabledNextEvent(true);
                vmodel.BeepLineEntry();

                // In input mode pageStatus is still QuantityInput or StockQuantityCheck here, and
                // both handle "EL_Register" by returning to article entry, so this starts the next
                // line instead of registering the slip.
                if (operatingMode == Mode.Input)
                {
                    ArticleDispClear();
                    Lot1Entry.Text = "";
                    Lot2Entry.Text = "";
                    LocationEntry.Text = "";
                    StockStatusEntry.Text = "";
                    QuantityEntry.Text = "";
                    PageStatusUpdate("EL_Register");
                }
                else
                {
                    // In edit mode the updated slip is published to the shared dictionaries and
                    // the list page is opened again.
                    InputSlipListTransition(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        #endregion // 明細追加

        #region イベントハンドラ
        /// <summary>
        /// 端末の戻るボタンを無効にする
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed() => true;

        /// <summary>
        /// 「戻る」ボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Clicked(object sender, EventArgs e) => PageStatusUpdate("EL_Back");

        /// <summary>
        /// 入力モード切替ボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputSwitchButton_Clicked(object sender, EventArgs e)
        {
            // Switching the article input mode is only meaningful while article entry is active.
            if (pageStatus == PageStatus.ArticleInput)
                PageStatusUpdate("EL_InputChange");
        }

        /// <summary>
        /// 照会・補助ボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // The second footer button opens stock reference in the lot, location and stock status
            // states, and the quantity assist page in quantity entry.
            if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input ||
                pageStatus == PageStatus.LocationInput || pageStatus == PageStatus.StockStatusInput)
            {
                StockReference();
            }
            else if (pageStatus == PageStatus.QuantityInput) // 数量入力
            {
                PageStatusUpdate("EL_Assist");
            }
        }

        /// <summary>
        /// 標準在庫ボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StdLocationButton_Clicked(object sender, EventArgs e)
        {
            // The third footer button sends "EL_Assist": in the lot states that opens the date
            // helper, and in location entry it applies the article's standard location.
            if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input || pageStatus == PageStatus.LocationInput)
                PageStatusUpdate("EL_Assist");
        }

        /// <summary>
        /// スキップボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // The fourth footer button changes role with the state: in article entry it registers
            // the slip, in the negative-stock check it continues with the line, and everywhere
            // else it skips the current field.
            string element = "EL_Skip";
            if (pageStatus == PageStatus.ArticleInput)
                element = "EL_Register";
            else if (pageStatus == PageStatus.StockQuantityCheck)
                element = "EL_InputCompleted";

            PageStatusUpdate(element);
        }

        /// <summary>
        /// 明細一覧リストアイコンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputListIcon_Clicked(object sender, EventArgs e)
        {
            // Opens the slip list without republishing the slip, then half a second later switches
            // an article-name input mode back to GS1 or key code and refreshes the mode display.
            vmodel.BeepOK();
            InputSlipListTransition();
            Task.Run(async () =>
            {
                await Task.Delay(500);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (vcHelper.articleInputMode == InputMode.ArticleName)
                        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.GS1 : InputMode.KeyCode;
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                });
            });
        }

        /// <summary>
        /// スキャンボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The soft keyboard is hidden before the camera scanner page is shown; the scanner's
            // target follows from GetScannerTargetItem.
            var entry = GetCurrentEntry();
            if (entry != null)
                entry.HideSoftInputAsync(CancellationToken.None);

            vcHelper.ShowScannerPage();
        }

        /// <summary>
        /// 在庫状態変更ボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
        {
            StockStatus_ShowList(sender, e);
        }

        #endregion // イベントハンドラ

        #region ページステータス

        /// <summary>
        /// 画面入力イベント(ページステータスで更新)ハンドラ
        /// </summary>
        /// <param name="element">エレメント</param>
        public void PageStatusUpdate(string element = "")
        {
            // Routes an element event to the handler for the current state. isPageStatusUpdate is
            // set on the helper only for the length of the dispatch, and the auto-logout timer is
            // restarted after every event, including failed ones. The two registered-check states
            // have no handler, so events in those states do nothing.
            try
            {
                vcHelper.isPageStatusUpdate = true;
                switch (pageStatus)
                {
                    case PageStatus.ArticleInput:       ArticleInputOperation(element); break;
                    case PageStatus.Lot1Input:          Lot1InputOperation(element); break;
                    case PageStatus.Lot2Input:          Lot2InputOperation(element); break;
                    case PageStatus.LocationInput:      LocationInputOperation(element); break;
                    case PageStatus.StockStatusInput:   StockStatusInputOperation(element); break;
                    case PageStatus.QuantityInput:      QuantityInputOperation(element); break;
                    case PageStatus.StockQuantityCheck: StockQuantityCheckOperation(element); break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                // 自動ログオフ時間を更新
                AutoLogoutManager.UpdateAutoLogoutTimer();
                vcHelper.isPageStatusUpdate = false;
            }
        }

        #region 商品コード入力

        /// <summary>
        /// 商品コード入力時の操作
        /// </summary>
        /// <param name="element">エレメント</param>
        void ArticleInputOperation(string element)
        {
            try
            {
                // Completion, skip, register and back events are dropped when the helper reports
                // that the next event is not yet allowed.
                if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back") && vcHelper.IsEnabledNextEvent() == false)
                    return;

                // Registration has its own guard, which RegistHT re-arms with
                // IsEnabledNextEventForRegister(true) after a successful call.
                if (element == "EL_Register" && vcHelper.IsEnabledNextEventForRegister() == false)
                    return;

                switch (element)
                {
                    // While scan buttons are allowed, the article scan button is shown only while
                    // the entry is empty.
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) // スキャンボタン非表示モード
                            return;
                        ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                        break;
                    case "EL_InputScan":                                    // スキャン入力
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":                               // 入力完了
                        ArticleInputProcess(ArticleEntry.Text);
                        break;
                    case "EL_InputChange":                                  // 入力切替
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode);
                        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                        ArticleInputActivation();
                        break;
                    case "EL_Article_Select":                               // 選択リストから画面再開
                        AfterArticleInputProcess();                         //  入力完了の処理
                        break;
                    case "EL_Register":                                     // 登録ボタン押下
                        // If RegistHT throws, the catch below reports it and neither the register
                        // beep nor the clear or close runs. In detail-only mode the page stays
                        // open with a new slip; otherwise it closes.
                        RegistHT();
                        vmodel.BeepRegister();
                        if (onlyDetailInput)
                        {
                            AllClear();
                            ArticleInputActivation();
                            break;
                        }

                        PopAsync();                                     // 前の画面に戻る
                        break;
                    case "EL_Back":                                         // 戻るボタン押下
                        // Going back warns before discarding work: when header fields were entered
                        // but no lines, or when lines exist (in which case the display is kept on
                        // cancel). With neither, the page closes at once.
                        if (onlyDetailInput == false && IsInputHeader(shipmentResultSlip) && count == 0)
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
                            }, ArticleInputActivation, false);// 表示を消してはいけない為、クリアしない
                        }
                        else
                        {
                            //明細データがないのでそのまま戻る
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
        #endregion // 商品コード入力

        #region ロット1入力

        /// <summary>
        /// ロット1入力時の操作
        /// </summary>
        /// <param name="element">エレメント</param>
        void Lot1InputOperation(string element)
        {
            try
            {
                if ((element == "EL_InputCompleted" || element == "EL_Skip") && vcHelper.IsEnabledNextEvent() == false)
                    return;

                // Chooses the lot 1 source by element: the entry text for completion and assist,
                // the scanner data and barcode type for a scan, and an emptied entry for skip.
                // Whether an empty lot is accepted is decided by the helper's validation.
                var commonProcess = new Action<string>((el) =>
                {
                    var lot1 = "";
                    var codetype = "";
                    if (el == "EL_InputCompleted" || el == "EL_Assist")
                    {
                        lot1 = Lot1Entry.Text;
                    }
                    else if (el == "EL_InputScan")
                    {
                        lot1 = vcHelper.scanData;
                        codetype = vcHelper.barcodeType;
                    }
                    else if (el == "EL_Skip")
                    {
                        Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                        Lot1Entry.Text = "";
                    }

                    Lot1InputProcess(lot1, codetype, (isGS1Input) =>
                    {
                        // When a GS1 code already supplied lot 2, the lot 2 step is skipped;
                        // otherwise the next step is the first used one among lot 2, location,
                        // stock status and quantity.
                        if (isGS1Input == false && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition(true);
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                    });
                });

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) // スキャンボタン非表示モード
                            return;
                        Lot1ScanButton.IsVisible = Lot1Entry.Text == "";
                        break;
                    case "EL_InputScan":                                    // スキャン入力
                    case "EL_InputCompleted":                               // 入力完了
                    case "EL_Skip":                                         // スキップ(フォーカス移動)
                        commonProcess(element);
                        break;
                    case "EL_Assist":                                       // 補助ボタン押下
                        Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                        vmodel.BeepOK();
                        // The date helper returns later through its callback, outside this
                        // method's try block, so the callback has its own handler.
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
                        });
                        break;
                    case "EL_Back":                                         // 戻るボタン押下
                        // Going back from lot 1 always returns to article entry and clears the
                        // article, since lot 1 is the first step after it.
                        Lot1Entry.HideSoftInputAsync(CancellationToken.None);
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
        #endregion // ロット1入力

        #region ロット2入力

        /// <summary>
        /// ロット2入力時の操作
        /// </summary>
        /// <param name="element">エレメント</param>
        void Lot2InputOperation(string element)
        {
            try
            {
                if ((element == "EL_InputCompleted" || element == "EL_Skip") && vcHelper.IsEnabledNextEvent() == false)
                    return;

                // Lot 2 mirrors lot 1: it picks its source by element, and on success the next
                // step is the first used one among location, stock status and quantity.
                var commonProcess = new Action<string>((el) =>
                {
                    var lot2 = "";
                    var codetype = "";
                    if (el == "EL_InputCompleted" || el == "EL_Assist")
                    {
                        lot2 = Lot2Entry.Text;
                    }
                    else if (el == "EL_InputScan")
                    {
                        lot2 = vcHelper.scanData;
                        codetype = vcHelper.barcodeType;
                    }
                    else if (el == "EL_Skip")
                    {
                        Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                        Lot2Entry.Text = "";
                    }

                    Lot2InputProcess(lot2, codetype, () =>
                    {
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition(true);
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                    });
                });

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) // スキャンボタン非表示モード
                            return;
                        Lot2ScanButton.IsVisible = Lot2Entry.Text == "";
                        break;
                    case "EL_InputScan":                                    // スキャン入力
                    case "EL_InputCompleted":                               // 入力完了
                    case "EL_Skip":                                         // スキップ(フォーカス移動)
                        commonProcess(element);
                        break;
                    case "EL_Assist":                                       // 補助ボタン押下
                        Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                        vmodel.BeepOK();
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
                        });
                        break;
                    case "EL_Back":                                         // 戻るボタン押下
                        Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                        Lot2Entry.Text = "";
                        // Going back from lot 2 returns to lot 1 when both the warehouse and the
                        // article use it, otherwise to article entry.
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
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
        #endregion // ロット2入力

        #region ロケーション入力

        /// <summary>
        /// ロケーション入力時の操作
        /// </summary>
        /// <param name="element">エレメント</param>
        void LocationInputOperation(string element)
        {
            try
            {
                if ((element == "EL_InputCompleted" || element == "EL_Skip") && vcHelper.IsEnabledNextEvent() == false)
                    return;

                // Each accepting element calls LocationInputProcess and then moves to stock status
                // or quantity; when the location is rejected, LocationInputProcess reactivates
                // location entry and rethrows, so the transition after it is skipped.
                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) // スキャンボタン非表示モード
                            return;
                        LocationScanButton.IsVisible = LocationEntry.Text == "";
                        break;
                    case "EL_InputScan":                                    // スキャン入力
                        LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition(true);
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    case "EL_InputCompleted":                               // 入力完了
                        LocationInputProcess(LocationEntry.Text);
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition(true);
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    case "EL_Assist":                                       // 補助ボタン押下
                        LocationEntry.HideSoftInputAsync(CancellationToken.None);
                        // The standard-location button appears in this state only when the article
                        // has a non-empty standard location code, so its code is the value
                        // validated here.
                        LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue);
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition(true);
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    case "EL_Skip":                                         // スキップ(フォーカス移動)
                        LocationEntry.HideSoftInputAsync(CancellationToken.None);
                        // Skipping restores the continued default location when that setting is
                        // on, and otherwise submits an empty location.
                        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                        {
                            LocationEntry.Text = locationCodeDefault;
                        }
                        else
                        {
                            LocationEntry.Text = "";
                        }
                        LocationInputProcess(LocationEntry.Text);

                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition(true);
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    case "EL_Back":                                         // 戻るボタン押下
                        LocationEntry.HideSoftInputAsync(CancellationToken.None);
                        LocationEntry.Text = "";
                        // Going back retraces the forward path: a GS1 or QR article returns to
                        // article entry, then lot 2 is tried when its barcode type is not 16385
                        // and it is in use, then lot 1, then the article.
                        if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else if (vcHelper.Lot1BarType != 16385 &&
                                 CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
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
        #endregion // ロケーション入力

        #region 在庫状態入力

        /// <summary>
        /// 在庫状態入力時の操作
        /// </summary>
        /// <param name="element">エレメント</param>
        void StockStatusInputOperation(string element)
        {
            try
            {
                // Only skip is guarded here; completion comes from StockStatusPicker_Completed
                // after a choice has already been made.
                if (element == "EL_Skip" && vcHelper.IsEnabledNextEvent() == false)
                    return;

                switch (element)
                {
                    case "EL_InputCompleted":                               // 入力完了
                        QuantityInputActivation();
                        break;
                    case "EL_Skip":                                         // スキップ(フォーカス移動)
                        vmodel.BeepOK();
                        // In input mode a skip takes the first candidate status; in edit mode it
                        // keeps the status loaded from the line and goes straight on to quantity.
                        if (operatingMode == Mode.Input)
                            StockStatusPicker_Completed(0);
                        else
                            PageStatusUpdate("EL_InputCompleted");
                        break;
                    case "EL_Back":                                         // 戻るボタン押下
                        StockStatusEntry.Text = "";
                        vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                        // In edit mode going back leaves the line unchanged and returns to the
                        // slip list.
                        if (operatingMode == Mode.Edit)
                        {
                            InputSlipListTransition(false);
                        }
                        else
                        {
                            // In input mode the back chain starts at location, then follows the
                            // same order as going back from location.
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
                            else if (vcHelper.Lot1BarType != 16385 &&
                                        CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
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
        #endregion // 在庫状態入力
        #endregion // ページステータス


    /// <summary>
    /// Input is 0, so a freshly constructed page starts in input mode; Edit is set only when a line
    /// picked from the slip list is loaded.
    /// </summary>
    private enum Mode
    {
        Edit = 1,
        Input = 0
    }

    /// <summary>
    /// Entry states in the order they are reached. The last two have no handler in PageStatusUpdate
    /// and no entry in GetCurrentEntry.
    /// </summary>
    private enum PageStatus
    {
        ArticleInput,
        Lot1Input,
        Lot2Input,
        LocationInput,
        StockStatusInput,
        QuantityInput,
        StockQuantityCheck,
        RegistedDetailCheck,
        RegistedSlipCheck
    }

    /// <summary>
    /// Handles quantity entry. Completion and scan parse the quantity and then go through
    /// ConfirmQuantity; assist opens the helper page; back steps to the previous used field;
    /// "EL_Register", sent by AddDetail, starts the next line. Any exception clears the quantity
    /// and, once the dialog closes, reactivates quantity entry.
    /// </summary>
    private void QuantityInputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                if (!vcHelper.IsEnabledNextEvent())
                    return;

            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOffQuantity)
                        QuantityScanButton.IsVisible = QuantityEntry.Text == "";
                    break;

                // If QuantityInputProcess throws, ConfirmQuantity is skipped and the catch below
                // takes over.
                case "EL_InputScan":
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    ConfirmQuantity();
                    break;

                case "EL_InputCompleted":
                    QuantityInputProcess(QuantityEntry.Text);
                    ConfirmQuantity();
                    break;

                case "EL_Assist":
                    QuantityInputAssist();
                    break;

                case "EL_Back":
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    // When editing a line, back goes to stock status if that step is used,
                    // otherwise to the slip list.
                    if (operatingMode == Mode.Edit)
                    {
                        //出荷明細編集時の数量編集画面の通常在庫状態
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                            StockStatusInputActivation();
                        else
                            InputSlipListTransition(false);
                    }
                    else
                    {
                        // When entering a line, back clears the typed quantity and the detail
                        // quantity, then steps back to stock status, location, lot 2, lot 1 or the
                        // article, in the same order used by the other back handlers.
                        QuantityEntry.Text = "";
                        vcHelper.resultDetail.Quantity = 0;

                        //出荷明細入力時の数量編集前の通常在庫状態
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                            StockStatusInputActivation();

                        else if(CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            LocationInputActivation();

                        else if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else if(vcHelper.Lot1BarType != 16385 && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            Lot2Entry.Text = "";
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                 CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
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
                    }

                    break;

                case "EL_Register":
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception e)
        {
            QuantityEntry.Text = "";
            ExceptionHandling(e, false, () => QuantityInputActivation());
        }
    }

    /// <summary>
    /// Finishes quantity entry: sets the status code "00" when status selection is off, then asks
    /// CommonFunc.CheckStockMinus whether the quantity is too large for the stock. When it is, the
    /// page moves to the negative-stock check and the line is added only if the operator continues;
    /// otherwise the line is added straight away.
    /// </summary>
    private void ConfirmQuantity()
    {
        //通常在庫状態が無効設定の時は:通常を設定
        if (!vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
            vcHelper.resultDetail.StockStatus.Code.CodeValue = "00";

        //1.0.6.0新機能 在庫マイナスチェック
        if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, vcHelper.resultDetail, vmodel.SystemSettings, (decimal)vcHelper.resultDetail.Quantity))
        {
            StockQuantityCheckActivation();
            return;
        }

        AddDetail();
    }

    /// <summary>
    /// Handles the negative-stock check: continuing adds the line anyway, going back returns to
    /// quantity entry, and "EL_Register" from AddDetail starts the next line.
    /// </summary>
    private void StockQuantityCheckOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted")
                if (!vcHelper.IsEnabledNextEvent())
                    return;

            switch (element)
            {
                case "EL_InputCompleted":
                    AddDetail();
                    break;

                case "EL_Back":
                    if (operatingMode == Mode.Input)
                        QuantityEntry.Text = "";
                    // In input mode the rejected quantity is cleared; in edit mode it is kept and
                    // fully selected so it can be retyped.
                    QuantityEntry.SelectionLength = 0;
                    pageStatus = PageStatus.QuantityInput;
                    EnableControls(pageStatus);
                    QuantityEntry.CursorPosition = 0;
                    QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                    vcHelper.QuantitySetFocus(QuantityEntry);
                    break;

                case "EL_Register":
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception e)
        {
            ExceptionHandling(e);
        }
    }

    /// <summary>
    /// Starts article entry and forces input mode, so any edit session ends here; this is where
    /// every completed or abandoned line comes back to.
    /// </summary>
    private void ArticleInputActivation()
    {
        operatingMode = Mode.Input;
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);

        //InputViewの場合、ファンクションを呼び出し、フォーカスを当てることは可能だが、
        //キーボード表示はしないため、PlatformServiceのパーシャルファンクションで、
        //直接フォーカスを当て、キーボード表示も同時に行っている
        ps.SetFocusAndHydeKeyboard(ArticleEntry);

        //Buggy対応、品番StackView内のLabelのfontsizeを変更した際に折り返し表示が無効になってしまう
        ArticleNameLabel.MaxLines = 2;

        //伝票スキップの場合、伝票番号入力切り替えとなっているため、ArticleEntryは戻さない
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }

    /// <summary>
    /// Clearing the parked GS1 lot quantity stops a value from an earlier lot 1 attempt from
    /// reaching DispQuantity.
    /// </summary>
    private void Lot1InputActivation()
    {
        operatingMode = Mode.Input;
        vcHelper.labelPackageQuantityStringLotInput = "";
        pageStatus = PageStatus.Lot1Input;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot1Entry);
    }

    private void Lot2InputActivation()
    {
        operatingMode = Mode.Input;
        pageStatus = PageStatus.Lot2Input;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot2Entry);
    }

    /// <summary>
    /// Resets to input mode and fills the location entry before EnableControls copies entries into
    /// their display labels, placing the cursor after any restored default.
    /// </summary>
    private void LocationInputActivation()
    {
        operatingMode = Mode.Input;

        //KeepMessageLocationの時：保管場所の前回入力値を画面表示
        //保管場所でバーコード0の時はEntryをクリアしたいため条件は別にした
        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
            LocationEntry.Text = locationCodeDefault;
        else
            LocationEntry.Text = "";

        pageStatus = PageStatus.LocationInput;
        LocationEntry.CursorPosition = LocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
    }

    /// <summary>
    /// Opens stock status selection. In input mode the first candidate is selected, so
    /// vcHelper.stockStatusList must hold at least one status; SearchStockTransition fills it
    /// before calling here. In edit mode the line's own status is kept.
    /// </summary>
    private void StockStatusInputActivation()
    {
        pageStatus = PageStatus.StockStatusInput;
        if (operatingMode == Mode.Input)
        {
            //初期化呼びだし時（起動時、伝票提示のEnter時、明細登録後、品番入力後に空文字入力）はマスタの先頭を設定
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
            StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
        }

        EnableControls(pageStatus);
        StockStatusSetFocus();
    }

    /// <summary>
    /// Fills the quantity entry through DispQuantity and opens quantity entry; focus and select-all
    /// are queued to the main thread so they run after EnableControls has made the entry visible.
    /// </summary>
    private void QuantityInputActivation(bool isWait = false)
    {
        DispQuantity();
        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);
        QuantityEntry.SelectionLength = 0;
        _ = Task.Run(async () =>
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
    /// Shows the negative-stock warning, then scrolls to the bottom so it is in view; for example
    /// content 900 high in a 600 high view scrolls to 300.
    /// </summary>
    private void StockQuantityCheckActivation()
    {
        pageStatus = PageStatus.StockQuantityCheck;
        EnableControls(pageStatus);

        //MainThreadでスクロールすることで、リスト消去後でのスクロールが可能
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            var offsetY = HeaderScrollView.Content.Height - HeaderScrollView.Height;
            await HeaderScrollView.ScrollToAsync(0, offsetY, true);
        });
    }

    // メッセージ設定
    private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
    {
        // Builds the error text: the helper's message first; failing that, the inner exception's
        // message (or the exception's own) plus any suffix from the helper. A message that is an
        // ErrInfo code name, such as the TEMP_TABLE_ERROR name thrown by AddDetail, is replaced by
        // that code's text.
        var title = "エラー";
        var errMessage = "";

        if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;

        //エラーコードの文字コードと、文字列を比較し、エラーコードの場合エラーメッセージを変換する
        var errInfo = new ErrInfo();
        var errCode = ErrInfo.Code(errMessage);
        if (errCode != ErrInfo.ErrCode.NONE)
            errMessage = errInfo.Message(errCode);

        // エラーメッセージ表示後のアクション
        // 10秒間操作がなかった場合、ヘルパーの内部でも、ログアウト処理に進む
        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {
            // The action after the dialog is chosen in order: a login conflict opens the logout
            // page; a MobileResultException, raised here or wrapped in a RestApiException from the
            // server, clears the page in detail-only mode or else closes it; a temporary-table
            // error opens the slip list; then closePage closes the page; otherwise afterAction
            // runs.
            if (errMessage.Contains("複数同時にログインすることはできません。") ||
                errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                await Navigation.PushAsync(new LogoutPage(), false);
            else if (ex is MobileResultException ||
                     (ex.InnerException as RestApiException)?.OriginalTypeName == typeof(MobileResultException).Name)
            {
                //すべてのエラーでクリアしてしまわないように分岐させる
                if (onlyDetailInput)
                {
                    AllClear();
                    ArticleInputActivation();
                }
                else
                    PopAsync();
            }
            else if (errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR))) //テンポラリーテーブルエラー
            {
                //ページを閉じずに、伝票一覧への画面遷移する。
                InputSlipListTransition(false);
            }
            else if (closePage)
                PopAsync(); // 伝票選択画面、伝票一覧画面から遷移した場合は、画面を閉じてOK
            else if (afterAction != null)
                afterAction();
        });
    }

    /// <summary>
    /// Commits the lines added so far by sending the subscription ID, the account ID and the token
    /// taken from the slip, joined with "&amp;"; the local token here shadows the field of the same
    /// name.
    /// </summary>
    private void RegistHT()
    {
        var token = vmodel.LoginStatus.Subscription.ID + "&" + vmodel.LoginStatus.Account.ID.CodeValue + "&" + this.token;
        ZSAPIAccess.Shipment_ResultAdd_Mobile(vmodel.LoginStatus, token);
        vcHelper.IsEnabledNextEventForRegister(true);
    }

    /// <summary>
    /// Sets titles and item names once at load and hides the rows for location, lot 1, lot 2 and
    /// stock status when they are not used. EnableControls only toggles these rows when they are in
    /// use, so hidden rows stay hidden.
    /// </summary>
    private void SetUIItems()
    {
        TitleLabel.Text = "出荷実績";

        ArticleTitleLabel.Text = ItemName.Instance[Items.ArticleCode];
        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

        Lot1Entry.Placeholder = ItemName.Instance[Items.Lot];
        Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2];

        //Buggy対応、品番StackView内のLabelのfontsizeを変更した際に折り返し表示が無効になってしまう
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        LocationEntry.Keyboard = Keyboard.Email; //ファンクション表示行が他のキーボードよりも上に表示されるため

        //保管場所が使われていないならレイアウトを設定
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }

        //ロット１が使われていないならレイアウトを設定
        if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }

        //ロット２が使われていないならレイアウトを設定
        if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }

        //@4.通常在庫状態を使用する設定でない場合
        if (!vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
        {
            DetailGrid3.IsVisible = false;
            StockStatusSpaceLabel.IsVisible = false;
            StockStatusTitleLabel.IsVisible = false;
            StockStatusChangeButton.IsVisible = false;
            StockStatusEntry.IsVisible = false;
            StockStatusDisplayLabel.IsVisible = false;
        }

        //1.0.6.0新機能 在庫数カラム用のラベル設定
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);
        // Both the stock status grid and the quantity grid get the same quantity-and-unit column
        // layout from the helper.
        vcHelper.SetQuantityAndUnitColumn(DetailGrid4);

        //iPad対応修正
        //[パーシャルメソッド iOS]
        //  アラビア数字6行目に★印エントリー設定キーが追加されており、Done押下でキーボードが閉じないため、バーコードスキャン後に前回値+連結するため
        //  事前にkeyboardをセットしておく
        ps.SetQuantityKeyboard(QuantityEntry);

        // The footer positions 1 to 4 given here match the F1 to F4 keys handled in
        // Vmodel_PropertyChanged.
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    /// Shows the article code and unit for a line loaded from the slip list, using the same code
    /// and barcode placement rules as AfterArticleInputProcess.
    /// </summary>
    private void DispArticle()
    {
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            //0021836:【出荷実績】明細入力_品番EntryがInputMethodTypeの場合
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

    /// <summary>
    /// Clears the article and everything derived from it, including the parked label quantities and
    /// stock quantity used by DispQuantity. Because the detail's Article becomes null and
    /// EnableControls reads it outside article entry, article entry has to be activated before any
    /// other state.
    /// </summary>
    private void ArticleDispClear()
    {
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        ArticleCodeLabel.Text = "　";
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
        AttentionMessageShipmentLabel.IsVisible = false;
    }

    // 伝票と登録数以外をクリアする
    private void AllClear()
    {
        // Starts a new slip: in detail-only mode the shared slip is dropped as well. When an
        // initial customer code is stored, that customer is looked up and a missing one throws
        // NO_MASTER_INITIAL_CUSTOMER. The fresh slip comes from the server as a pick slip; the
        // token, line count, default location and all entries are reset.
        if (onlyDetailInput)
            vmodel.SlipDict["Q_ShipmentSlip"] = null;

        //初期担当者コードがある場合、TOパターンであるため
        //M_Customer参照し、仮Customerに入れる
        var tempCustomer = new Customer();
        if (!string.IsNullOrEmpty(initialCustomerCode))
        {
            tempCustomer = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(initialCustomerCode));
            if (tempCustomer == null)
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_CUSTOMER.ToString());
        }

        shipmentResultSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
        shipmentResultSlip.SlipType = ShipmentResultSlipType.Pick;
        shipmentResultSlip.Customer = tempCustomer;

        vcHelper.resultDetail = new ResultSlipDetail();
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

        // Input mode returns to key-code entry under either search setting.
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch
            ? InputMode.KeyCode
            : InputMode.KeyCode;
    }

    /// <summary>
    /// Stock status has no typing entry, so focus moves to the change button after hiding any
    /// keyboard left open by quantity entry.
    /// </summary>
    private void StockStatusSetFocus()
    {
        QuantityEntry.HideSoftInputAsync(CancellationToken.None);
        StockStatusEntry.IsVisible = true;
        StockStatusChangeButton.IsVisible = true;
        StockStatusChangeButton.Focus();
    }

    /// <summary>
    /// Chooses the quantity to show: the stock or edited quantity first, then a quantity parsed
    /// during lot entry, then one from the article label. For example, with no stock quantity, a
    /// lot value of "6" and a label value of "12", the entry shows 6.
    /// </summary>
    private void DispQuantity()
    {
        //在庫や商品カードの数量が含まれている場合は、そちらを入れる
        QuantityEntry.Text = !string.IsNullOrEmpty(stockQuantityString)
            ? stockQuantityString
            : !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput)
                ? vcHelper.labelPackageQuantityStringLotInput
                : vcHelper.labelPackageQuantityString;
    }


    /// <summary>
    /// Rebuilds the screen for a state: copies entered values into their display labels, sets scan
    /// buttons, colours and title for input or edit mode, chooses the role of each footer button,
    /// swaps entries and labels, and finally passes the footer roles to the keyboard menu of the
    /// current entry. It reads vcHelper.resultDetail.Article outside article entry, so an article
    /// must be set then.
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        FooterMenuType backFmt = FooterMenuType.Space;
        FooterMenuType switchFmt = FooterMenuType.Space;
        FooterMenuType calendarOrStdLocFmt = FooterMenuType.Space;
        FooterMenuType skipOrAddFmt = FooterMenuType.Space;

        // 入力済みの値を表示ラベルにコピーしておく
        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
        {
            StockStatusDisplayLabel.Text = StockStatusEntry.Text;
        }
        if (!string.IsNullOrEmpty(QuantityEntry.Text))
        {
            // A value that does not parse shows as a formatted zero; for example "abc" is
            // displayed as the Quantity form of 0.
            decimal.TryParse(QuantityEntry.Text, out decimal value);
            Quantity formattedValue = value;// Text Formatつける
            QuantityDisplayLabel.Text = formattedValue.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }

        // With scan buttons turned off none are shown; otherwise only the active state's button is
        // shown. The quantity scan button has its own switch.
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

        // When article codes are not displayed, the code label still appears outside article entry
        // if an ITF/JAN code was obtained.
        if (vmodel.SystemSettings.DisplayArticleCode)
        {
            ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
        }
        else
        {
            // 備品コードの取得方法がITFJANの場合、コードが取得できていれば備品コードを表示する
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
        // ラベル順入力ボタン表示設定
        InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
        // ラベル順ラベル表示設定
        ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;
        //在庫マイナスラベル表示（出荷のみ）設定
        StockMinusLabel.IsVisible = status == PageStatus.StockQuantityCheck;
        StockMinusLabel.Text = "在庫マイナス！";

        // 画面モードによる色の変更
        if (operatingMode == Mode.Input)
        {
            // Input mode uses a transparent background with grey frames; edit mode uses the
            // item-info colour, dark frames and a "修正中" title so it is clear an existing line is
            // being changed.
            TitleLabel.Text = "出荷実績";
            ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("Transparent");
            ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid1.Background = vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("Transparent");

            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
            // Lot display frames switch to the second grey style when the article does not use
            // that lot, but only outside article entry, where an article is guaranteed.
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
            TitleLabel.Text = "出荷実績 - 修正中";
            ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid1.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }

        // 各ボタンの表示設定
        if (onlyDetailInput && status == PageStatus.ArticleInput)
        {
            BackLabel.Text = "メニュー";
            backFmt = FooterMenuType.Menu;
        }
        else
        {
            BackLabel.Text = "戻る";
            backFmt = FooterMenuType.Back;
        }

        // In the negative-stock check the label reads "続行" while skipOrAddFmt stays Space, so the
        // keyboard footer built at the end leaves the fourth slot empty in that state.
        if (status == PageStatus.ArticleInput)
        {
            SkipLabel.Text = "登録";
            skipOrAddFmt = FooterMenuType.Register;
        }
        else if (status == PageStatus.StockQuantityCheck)
        {
            SkipLabel.Text = "続行";
        }
        else
        {
            SkipLabel.Text = "SKIP";
            skipOrAddFmt = FooterMenuType.Skip;
        }
        ( string _skipImageFilePath, string _) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
        // The fourth button's icon is the register image in article entry and the skip image in
        // every other state.
        if (status == PageStatus.ArticleInput)
        {
            (_skipImageFilePath, _) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
        }
        SkipButton.Source = ImageSource.FromFile(_skipImageFilePath);

        //入力切替はデフォルトにし、状態により変更する
        switchFmt = FooterMenuType.InputChange;
        ( string _switchImageFilePath, string SwitchTitle) = CommonFunc.GetFotterImageAndTitle(switchFmt);
        // The second button offers stock reference in lot, location and stock status entry (stock
        // status only in input mode), quantity assist in quantity entry, and is hidden otherwise.
        if (status == PageStatus.Lot1Input || status == PageStatus.Lot2Input || status == PageStatus.LocationInput || (status == PageStatus.StockStatusInput && operatingMode == Mode.Input))
        {
            switchFmt = FooterMenuType.StockCall;
            (_switchImageFilePath, SwitchTitle) = CommonFunc.GetFotterImageAndTitle(switchFmt);
            SwitchLabel.Text = SwitchTitle;
            SwitchButton.Source = ImageSource.FromFile(_switchImageFilePath);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            switchFmt = FooterMenuType.InputAssist;
            (_switchImageFilePath, SwitchTitle) = CommonFunc.GetFotterImageAndTitle(switchFmt);
            SwitchLabel.Text = SwitchTitle;
            SwitchButton.Source = ImageSource.FromFile(_switchImageFilePath);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }
        // The third button is a date helper in a lot state whose date setting is on, a
        // standard-location button in location entry when the article has one, and is hidden
        // otherwise.
        if ((status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1) || (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2))
        {
            calendarOrStdLocFmt = FooterMenuType.CalendarInput;
            ( string _calendarImageFilePath, string _calendarTitle) = CommonFunc.GetFotterImageAndTitle(calendarOrStdLocFmt);
            StdLocationLabel.Text = _calendarTitle;
            StdLocationButton.Source = ImageSource.FromFile(_calendarImageFilePath);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else if (status == PageStatus.LocationInput && !string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
            // 標準ロケボタンのみ表示
            calendarOrStdLocFmt = FooterMenuType.StandardLocation;
            ( string _stdLocImageFilePath, string _stdLocTitle) = CommonFunc.GetFotterImageAndTitle(calendarOrStdLocFmt);
            StdLocationLabel.Text = _stdLocTitle;
            StdLocationButton.Source = ImageSource.FromFile(_stdLocImageFilePath);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else
        {
            StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
        }

        // Skip is hidden in quantity entry and in article entry until a line exists (where it acts
        // as register); a lot state hides it when that lot is required for the article.
        if ((status != PageStatus.ArticleInput || count > 0) && status != PageStatus.QuantityInput)
        {
            if (status == PageStatus.Lot1Input)
            {
                bool isVisible = vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required;
                SkipButton.IsVisible = isVisible;
                SkipLabel.IsVisible = isVisible;
            }
            else if (status == PageStatus.Lot2Input)
            {
                bool isVisible = vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required;
                SkipButton.IsVisible = isVisible;
                SkipLabel.IsVisible = isVisible;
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

        // In each used field exactly one of the entry and its display label is visible: the entry
        // in its own state, the label otherwise.
        ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
        ArticleDisplayLabel.IsVisible = status != PageStatus.ArticleInput;
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1Entry.IsVisible = status == PageStatus.Lot1Input;
            Lot1DisplayLabel.IsVisible = status != PageStatus.Lot1Input;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2Entry.IsVisible = status == PageStatus.Lot2Input;
            Lot2DisplayLabel.IsVisible = status != PageStatus.Lot2Input;
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = status == PageStatus.LocationInput;
            LocationDisplayLabel.IsVisible = status != PageStatus.LocationInput;
        }

        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
        {
            // 在庫状態変更ボタンの表示制御
            StockStatusChangeButton.IsVisible = status ==PageStatus.StockStatusInput;
            // 在庫状態 の値を入力するのエントリーボックスの表示制御
            StockStatusEntry.IsVisible = status ==PageStatus.StockStatusInput;
            // 在庫状態 の値を表示する のラベルボックスの制御
            StockStatusDisplayLabel.IsVisible = status != PageStatus.StockStatusInput;

            if (vcHelper.resultDetail != null && vcHelper.resultDetail.StockStatus.Code.CodeValue != "" )
            {
                // A code missing from stockStatusAllObjectList gives null, which the check below
                // draws as a white label.
                StockStatus status1 = stockStatusAllObjectList.FirstOrDefault(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
                // Status "00" and a status code not found in the master list both draw the label
                // white; any other status uses its master colour.
                if (status1 != null && status1.Code.CodeValue != "00" ) {
                    ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, new Color(status1.ColorR, status1.ColorG, status1.ColorB) );
                } else {
                    ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
                }
            }
            else
            {
                ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2,Colors.White);
            }
        }

        QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
        QuantityDisplayLabel.IsVisible = status != PageStatus.QuantityInput;
        // Only states with a typing entry update the keyboard footer; in stock status and the
        // negative-stock check there is no entry, so the menu is left as it was.
        Microsoft.Maui.Controls.InputView? ctrl = GetCurrentEntry();
        if (ctrl != null)
        {
            ps.SetFooterManu(ctrl, BackButton.IsVisible ? backFmt : FooterMenuType.Space,
                                   SwitchButton.IsVisible ? switchFmt : FooterMenuType.Space,
                                   StdLocationButton.IsVisible ? calendarOrStdLocFmt : FooterMenuType.Space,
                                   SkipButton.IsVisible ? skipOrAddFmt : FooterMenuType.Space);
        }
    }

    /// <summary>
    /// Returns the entry the operator types into for the current state, or null in states without
    /// one. The background tap, the scan button and EnableControls use it.
    /// </summary>
    public Microsoft.Maui.Controls.InputView? GetCurrentEntry()
    {
        Microsoft.Maui.Controls.InputView? view = null;
        switch (pageStatus)
        {
            case ShipmentResultPage.PageStatus.ArticleInput:
                view = ArticleEntry;
                break;
            case ShipmentResultPage.PageStatus.Lot1Input:
                view = Lot1Entry;
                break;
            case ShipmentResultPage.PageStatus.Lot2Input:
                view = Lot2Entry;
                break;
            case ShipmentResultPage.PageStatus.LocationInput:
                view = LocationEntry;
                break;
            case ShipmentResultPage.PageStatus.QuantityInput:
                view = QuantityEntry;
                break;
        }

        return view;
    }

    /// <summary>
    /// Tells the scanner page what the scan is for; in article entry the target follows the current
    /// input mode, and states without a field fall back to Default.
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        ScannerTargetItem scannerTargetItem = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case ShipmentResultPage.PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    scannerTargetItem = ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    scannerTargetItem = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    scannerTargetItem = ScannerTargetItem.Keycode;
                }
                break;
            case ShipmentResultPage.PageStatus.Lot1Input:
                scannerTargetItem = ScannerTargetItem.Lot1;
                break;
            case ShipmentResultPage.PageStatus.Lot2Input:
                scannerTargetItem = ScannerTargetItem.Lot2;
                break;
            case ShipmentResultPage.PageStatus.LocationInput:
                scannerTargetItem = ScannerTargetItem.Location;
                break;
            case ShipmentResultPage.PageStatus.QuantityInput:
                scannerTargetItem = ScannerTargetItem.Quantity;
                break;
        }
        return scannerTargetItem;
    }

    /// <summary>
    /// ヘッダの入力があるかどうか判定する
    /// </summary>
    /// <param name="slip"></param>
    /// <returns></returns>
    private bool IsInputHeader(ShipmentResultSlip slip)
    {
        // 出荷先（起動時の初期値がある場合）
        if (!string.IsNullOrEmpty(this.initialCustomerCode))
        {
            // Reports whether header data differs from a fresh slip. With an initial customer
            // code, only a different customer counts; without one, any customer code or name
            // counts. Any receiver, work number, original number or outline also counts. For
            // example, initial customer "C1", slip customer "C1" and all other fields blank gives
            // false.
            var code = new CustomerCode(this.initialCustomerCode);
            if (slip.Customer.Code.CodeValue != code.CodeValue) { return true; }
        }
        // 出荷先（コードもしくは予備3）
        else if (slip.Customer.Code.CodeValue != "" || slip.Customer.ShortNameOrCombinedName != "") { return true; }

        // 配送先（コードもしくは予備3）
        if (slip.Receiver.Code.CodeValue != "" || slip.Receiver.ShortNameOrCombinedName != "") { return true;}
        // 作業番号
        if (slip.WorkNo != "") { return true;}
        // 原票番号
        if (slip.OriginalNo != "") { return true; }
        // アウトラインデータ
        if (slip.Outline != "") { return true; }

        return false;
    }

    // 在庫照会遷移
    private void SearchStockTransition(bool isActivation = true)
    {
        // Finds the stock statuses available for the current article, lots and location. With at
        // least one candidate, the first is selected and, when activation is asked for, quantity
        // entry opens. With none, every master status becomes a candidate and stock status entry
        // opens.
        StockSearchCondition condition = new StockSearchCondition()
        {
            Warehouse = vmodel.LoginStatus.Warehouse,
            ArticleBarcodeEqual = vcHelper.resultDetail.Article.Barcode
        };

        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            condition.Lot1Equal = vcHelper.resultDetail.Lot;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            condition.Lot2Equal = vcHelper.resultDetail.Lot2;
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            condition.LocationCodeEqual = vcHelper.resultDetail.Location.LocationCode;
        }
        StockSearchResult result = ZSAPIAccess.Stock_Search(vmodel.LoginStatus, condition);

        vcHelper.stockStatusList = new List<StockStatus>();
        // Each status is kept once, and only from stock rows whose lots match when lots are used;
        // for example rows with statuses A, A and B give candidates A and B.
        foreach (DataModel.Stock.Stock stock in result.Results)
        {
            // 候補がすでにある場合は対象外とする
            if (vcHelper.stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue).Count != 0) { continue; }

            // ロットを使用するときはロットが一致するものだけを対象とする
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && stock.Lot != vcHelper.resultDetail.Lot) { continue; }
            // ロット２を使用するときはロット２が一致するものだけを対象とする
            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && stock.Lot2 != vcHelper.resultDetail.Lot2) { continue; }
            vcHelper.stockStatusList.Add(stock.Status);
        }

        // With no candidate from stock, the master statuses are copied as clones so later edits do
        // not change the master list; if that list is still empty, StockStatusInputActivation has
        // nothing to select.
        if (vcHelper.stockStatusList.Count >= 1)
        {
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
            StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
            if (isActivation)
            {
                this.QuantityInputActivation(false);
            }
        }
        else
        {
            //Stockstatus（所有者区分）
            stockStatusAllObjectList.ForEach(s => { vcHelper.stockStatusList.Add(s.Clone() as StockStatus); });

            if (isActivation)
            {
                this.StockStatusInputActivation();
            }

        }
    }

    /// <summary>
    /// Opens the slip list page; with isDataSet the current slip, its details and the entered
    /// articles are published to the shared dictionaries first. When the list closes,
    /// InputSlipListResult reads them back. In edit mode the form is cleared half a second after
    /// the push and article entry reactivated.
    /// </summary>
    async private void InputSlipListTransition(bool isDataSet = false)
    {
		try
		{
			TransitionButtonEnabled(false);
			if (isDataSet)
			{
				// 伝票リスト遷移
				vmodel.SlipDict["Q_ShipmentSlip"] = shipmentResultSlip;
                vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] = shipmentResultSlip.Details;
				vmodel.MasterListOfDict["Q_Article"] = articles.ToList<MelleLix.ZaikoSuite.DataModel.Master.Master>();
			}

			var inputSlipListPage = new Common.InputSlipListPage(Common.InputSlipListPage.Mode.ShipmentResult, false)
			{
				AfterDisappearing = InputSlipListResult
			};
			await Navigation.PushAsync(inputSlipListPage, false);
            // Edit mode ends here so the form behind the list does not still show the line that
            // was just saved.
            if (operatingMode == Mode.Edit)
            {
                // ページの切り替えを待ってから次の処理を行う
                await Task.Run(async() =>
                {
                    await Task.Delay(500);                

                    // 遅延してコードのクリア
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ArticleDispClear();

                        // 表示に使われるオブジェクトに直接クリアの値を入れる
                        Lot1Entry.Text = string.Empty;
                        Lot2Entry.Text = string.Empty;
                        LocationEntry.Text = string.Empty;
                        StockStatusEntry.Text = string.Empty;
                        QuantityEntry.Text = string.Empty;

                        // IBasePageの処理
                        ArticleInputActivation();
                    });
                });
            }

            // 遷移ボタンの解除
            await Task.Delay(1000).ContinueWith((t) => {
                // The footer buttons are re-enabled one second after the push, whether or not the
                // list is still open.
                MainThread.BeginInvokeOnMainThread(() =>
                    {
                        TransitionButtonEnabled(true);

                    }
                );
            });
		}
		catch (Exception)
		{
            TransitionButtonEnabled(true);
            throw;
		}

	}


        /// <summary>
        /// 出庫伝票
        /// </summary>
        private void InputSlipListResult()
        {
            // Reads back the slip and details the list page may have changed, restarts the current
            // line if an add had failed, and recalculates the counter. When the list chose a line
            // for editing, that line is loaded into the form in edit mode.
            if (vmodel.SlipDict["Q_ShipmentSlip"] != null)
            {
                shipmentResultSlip = vmodel.SlipDict["Q_ShipmentSlip"] as ShipmentResultSlip;
            }
            if (vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] != null)
            {
                shipmentResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ShipmentSlip"];
            }

            // A failed add leaves a half-finished line, so the form is cleared and article entry
            // restarted before continuing.
            if (isRetry)
            {
                vcHelper.resultDetail = new();

                // 表示クリア（商品情報）
                ArticleDispClear();

                // 表示クリア（入力系）
                Lot1Entry.Text = "";
                Lot2Entry.Text = "";
                LocationEntry.Text = "";
                StockStatusEntry.Text = "";
                QuantityEntry.Text = "";
                ArticleInputActivation();

                isRetry = false;
            }

            // 行数カウンタ表示
            count = shipmentResultSlip.Details.Count;
            int countForDisp = Math.Min(count, 999);
            CounterLabel.Text = countForDisp > 0 ? string.Format("{0}行", countForDisp) : "";

            // １行目商品情報取得チェック ※行が存在しない場合は空
            SlipDetail sd;
            // A detail with an article barcode placed under "Q_ShipmentSlip" in SlipDetailDict is
            // the line the operator chose to edit.
            if (vmodel.SlipDetailDict.TryGetValue("Q_ShipmentSlip", out sd) && sd != null && sd.Article.Barcode.CodeValue != "")
            {
                vmodel.DetailNo = sd.DetailNo;
                // The line is cloned so edits stay off the list object until AddDetail copies the
                // changed fields onto the matching detail.
                vcHelper.resultDetail = sd.Clone() as SlipDetail;

                // 商品情報の表示
                DispArticle();

                // （HT用）注意メッセージ（全体）
                if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                {
                    this.AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                    this.AttentionMessageCommonLabel.IsVisible = true;
                }

                // （HT用）注意メッセージ（出庫）
                if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
                {
                    this.AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                    this.AttentionMessageShipmentLabel.IsVisible = true;
                }

                // 商品画像取得
                string imageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
                // 商品画像表示可
                if (vmodel.SystemSettings.SearchConditionShowPicture && imageURL != "")
                {
                    this.ArticleNameLabel.MaxLines = 4;
                    this.ArticleBorder.IsVisible = true;
                    this.ArticleImage.IsVisible = true;
                    this.ArticleImage.Source = imageURL;
                }
                else
                {
                    this.ArticleBorder.IsVisible = false;
                    this.ArticleImage.IsVisible = false;
                    this.ArticleImage.Source = null;
                }

                // 商品名称
                this.ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

                // 商品情報ITF（箱）の初期化
                vcHelper.ArticleInputITFJANbowlData = "";

                // 手持ち倉庫からロット１を表示・入力ON
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    this.Lot1Entry.Text = vcHelper.resultDetail.Lot;
                }

                // 手持ち倉庫からロット２を表示・入力ON
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    this.Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                }

                // 手持ち倉庫から保管場所を表示・入力ON
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    this.LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
                    // The edited line's location becomes the default used by location skip and
                    // reactivation.
                    this.locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;
                }

                // 在庫数
                stockQuantityString = vcHelper.resultDetail.Quantity.ToString();

                // 数量
                DispQuantity();

                // 詳細伝票を１行目で初期化
                vmodel.SlipDetailDict["Q_ShipmentSlip"] = null;

                // The selection was already removed from SlipDetailDict above, so returning from
                // the list again does not reload the same line; from here AddDetail takes the
                // update path.
                operatingMode = Mode.Edit;

                // 出庫時の在庫状態は、システム区分で制御
                if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                {
                    // SearchStockTransition(false) selects the first candidate status, so the
                    // line's own status is saved before the call and restored after it.
                    string selectedStockStatusValue = vcHelper.resultDetail.StockStatus.Code.CodeValue;
                    // 在庫状態設定をアクティブに
                    SearchStockTransition(false);

                    vcHelper.resultDetail.StockStatus.Code.CodeValue = selectedStockStatusValue;
                    var stockStatus = stockStatusAllObjectList.FirstOrDefault(x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
                    // The name comes from the master list when the code is found there, otherwise
                    // from the line itself.
                    StockStatusEntry.Text = stockStatus != null ? stockStatus.Name : vcHelper.resultDetail.StockStatus.Name;

                    this.StockStatusInputActivation();
                }
                else
                {
                    QuantityInputActivation(false);
                }
            }
            else     // 次の出庫対象がない場合
            {
                // 下部ボタンの有効無効
                EnableControls(pageStatus);
            }
        }

        /// <summary>
        /// ページを閉じる
        /// </summary>
        private void PopAsync()
        {
            // Closing resets the slip (dropping the shared one in detail-only mode), removes the
            // view model subscription so this page stops reacting to shared events, releases the
            // helper, pops without animation and then calls the owner's OnPageResult.
            this.AllClear();
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;
            vcHelper.ViewUnloaded();
            Navigation.PopAsync(false);

            OnPageResult?.Invoke();
        }

        /// <summary>
        /// The initial customer code is read from preferences under "InitialCustomerCode", with
        /// empty meaning none; AllClear and IsInputHeader both depend on it.
        /// </summary>
        private void loadDefaultValues()
        {
            // 最後に入力された取引先
            initialCustomerCode = Microsoft.Maui.Storage.Preferences.Get("InitialCustomerCode", "");
        }


				/// <summary>
				/// Asks for a stock status with the scanned article's name in the prompt. The names
				/// are listed in the same order as vcHelper.stockStatusList, so the position of the
				/// chosen name is also its index there; cancelling returns without change.
				/// </summary>
				private async void StockerStatusInput(ShipmentResult scanned)
        {
            List<String> list = new List<String>();
            foreach (StockStatus s in vcHelper.stockStatusList)
            {
                list.Add(s.Name);
            }
            var selected = await DisplayActionSheet($"{scanned.ArticleNameRev}\n稼働状態を入力してください", "キャンセル", null, list.ToArray());
            string[] arraylist = list.ToArray();

            if (selected == "キャンセル") return;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                int num = Array.IndexOf(arraylist, selected);
                StockStatusPicker_Completed(num);
            });
        }
}
