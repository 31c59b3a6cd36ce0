/*
 * Drives the handheld screen that records stock moves between locations as a step-by-step state
 * machine: article, optional lot 1 and lot 2, stock status, source location, destination location,
 * quantity, and a minus-stock confirmation. Scans, function keys and entry completion all become
 * element strings passed to PageStatusUpdate, which routes them to the handler for the current
 * pageStatus. The Activation methods switch the step, and EnableControls redraws controls and
 * footer from it. AddDetail sends each confirmed line to the server against the shared
 * transferSlip, and RegistHT registers the slip. The line list page shares the slip through
 * CommonViewModel dictionaries and can hand a line back for Edit mode.
 */
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using System;
using System.Linq;
using System.Timers;
using Timer = System.Timers.Timer;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Platform;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Maui.Controls.Xaml;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.Maui.Views.Inventory;
using FFImageLoading.Maui;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

/// <summary>
/// 場所間移動作業入力ページ
/// </summary>
public partial class LocationMovePage : ContentPage, IBasePage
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
    /// 移動先ロケーションの初期値
    /// </summary>
    private string destLocationCodeDefault = "";

    /// <summary>
    /// transferSlip
    /// </summary>
    private TransferSlip transferSlip;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public LocationMovePage()
    {
        // InitializeComponent must run first so the named XAML controls exist. The shared
        // CommonViewModel instance is subscribed here and only unsubscribed in PopAsync, so its
        // notifications reach this page for its whole life and are filtered in
        // Vmodel_PropertyChanged.
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // Everything before the isLoaded check runs on each Loaded event; the guarded part (UI
        // setup, slip setup and the status list load) runs only on the first one.
        Loaded += (_, _) =>
        {
            // 入力ボックスの終了時イベントと枠
            List<Entry> entryList = [ArticleEntry, Lot1Entry, Lot2Entry, LocationEntry, DestLocationEntry, QuantityEntry];
            foreach (var entry in entryList)
            {
                // Pressing the keyboard's completion key on any of these entries becomes the same
                // EL_InputCompleted element, so which step it completes is decided by pageStatus,
                // not by the entry.
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            // These read-only boxes stand in for the entries of steps that are not active;
            // EnableControls switches each pair so only the active step shows its editable entry.
            foreach (var label in new InputView[] { ArticleDisplayLabel, DestLocationDisplayLabel, LocationDisplayLabel, Lot1DisplayLabel, Lot2DisplayLabel, QuantityDisplayLabel, StockStatusDisplayLabel })
            {
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                ps.SetUnfocusableEntry(label);
            }

            if (!isLoaded)
            {
                // SetUIItems reads LoginStatus and SystemSettings to hide unused lot rows, and
                // must run before the first EnableControls call, which ArticleInputActivation
                // makes below.
                SetUIItems();
                vcHelper.ViewLoaded();
                try
                {
                    // 明細だけの入力なら新しい伝票、ヘッダ画面からなら共有の伝票で始める
                    if (!onlyDetailInput && vmodel.SlipDict.TryGetValue("Q_TransferSlip", out var slip) && slip != null)
                    {
                        // Coming from the header screen, the slip prepared there is reused with
                        // its header and RegistToken; in every other case AllClear asks the server
                        // for a fresh initial slip.
                        transferSlip = slip as TransferSlip;
                    }
                    else
                    {
                        AllClear();
                    }
                    // The article entry starts in article-code or key-code mode depending on
                    // ArticleCodeInputSearch; RegistHT, AllClear and InputListIcon_Clicked reapply
                    // the same choice.
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    // resultDetail is the line being built; each later step writes its article,
                    // lots, status, locations and quantity into this object until AddDetail sends
                    // it.
                    vcHelper.resultDetail = new TransferSlipDetail();
                    ArticleInputActivation();

                    // 在庫状態の一覧を読み込む
                    Task.Run(() =>
                    {
                        try
                        {
                            // A status list already cached on the shared view model is reused;
                            // only when it is null is the list fetched from the server, off the UI
                            // thread. SearchStockTransition falls back to this full list when the
                            // article has no stock, and EnableControls takes the status colour
                            // from it.
                            stockStatusAllObjectList = vmodel.StockStatusList ?? ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);
                        }
                        catch (Exception ex)
                        {
                            // Errors from the background thread are marshalled to the main thread
                            // because ExceptionHandling opens a dialog.
                            MainThread.BeginInvokeOnMainThread(() => ExceptionHandling(ex));
                        }
                    });
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex);
                }
                // Set even when setup threw, so a later Loaded event does not run the setup again.
                isLoaded = true;
            }
        };
    }

    /// <summary>
    /// 共有 ViewModel のプロパティ変更（機能キー、受信データ、入力確定）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // vmodel is shared by every page, so key and scanner notifications are ignored unless the
        // shell is showing this page and its first load has finished.
        var currentPage = (Application.Current?.MainPage as AppShell)?.CurrentPage;
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
                // F1 to F4 press Back, Switch, the standard location or calendar button, and Skip,
                // but only while that button is visible, so a key does nothing in a step whose
                // footer slot is empty.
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
                // Raw key data is left to vcHelper.KeyRecv; CompletedKeyData is treated the same
                // as the keyboard's completion key for the current step.
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            case nameof(vmodel.CompletedKeyData):
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }
    #endregion

    #region イベントハンドラ
    /// <summary>
    /// Handles taps on the page background: it closes any open soft keyboard and, when the tap
    /// lands on or near the active step's scan button, acts as if that button was pressed. The
    /// point is measured in the detail grid that holds the button, and the button bounds grow by
    /// the medium horizontal margin on each side, so a 40×40 button at (100, 10) with margin 8
    /// accepts taps inside (92, 2, 56, 56). In the status step the tap opens the status list; the
    /// minus-stock check has no target.
    /// </summary>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        // 開いていたらキーボード非表示
        if (GetCurrentEntry() is InputView entry) entry.HideSoftInputAsync(CancellationToken.None);

        // タップされた座標を取得
        Grid? taped_sender = null;
        Border? scan_button = null;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                taped_sender = DetailGrid1;
                scan_button = ArticleScanButton;
                break;
            case PageStatus.Lot1Input:
                taped_sender = DetailGrid2;
                scan_button = Lot1ScanButton;
                break;
            case PageStatus.Lot2Input:
                taped_sender = DetailGrid2;
                scan_button = Lot2ScanButton;
                break;
            case PageStatus.StockStatusInput:
                taped_sender = DetailGrid3;
                scan_button = StockStatusChangeButton;
                break;
            case PageStatus.LocationSourceInput:
                taped_sender = DetailGrid4;
                scan_button = LocationScanButton;
                break;
            case PageStatus.LocationDestinationInput:
                taped_sender = DetailGrid4;
                scan_button = DestLocationScanButton;
                break;
            case PageStatus.QuantityInput:
                taped_sender = DetailGrid5;
                scan_button = QuantityScanButton;
                break;
            case PageStatus.StockQuantityCheck:
                break;
        }
        // 条件に合致する場合処理実行
        if (taped_sender != null && scan_button != null)
        {
            double scan_button_padding = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var point = e.GetPosition(taped_sender);
            // A hidden button yields no rectangle, so a scan button turned off by settings, or
            // belonging to another step, never triggers.
            Rect? buttonBounds = scan_button.IsVisible ? new Rect(scan_button.Bounds.X - scan_button_padding, scan_button.Bounds.Y - scan_button_padding, scan_button.Width + scan_button_padding * 2, scan_button.Height + scan_button_padding * 2) : null;
            if (point is Point pointData && buttonBounds is Rect buttonBoundData
                && buttonBoundData.Contains(pointData.X, pointData.Y))
            {
                if (pageStatus == PageStatus.StockStatusInput) StockStatus_ShowList(sender, e);
                else ScanButton_Clicked(sender, e);
            }
        }
    }
    #endregion    
    #region 移動画面遷移

    /// <summary>
    /// 画面遷移用ボタン活性・非活性設定
    /// </summary>
    /// <param name="isEnabled">true:活性/false:非活性</param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Disables the footer and list icon while another page is being pushed, so a second tap or
        // key cannot start a second navigation; callers turn them back on about one second after
        // the push.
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

    #region 品目入力

    /// <summary>
    /// 品目入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="bartype">読取バーコード形態</param>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            // An empty article entry is raised as an error so the catch below clears the article
            // area, restarts the article step and shows the message.
            if (String.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            //効果音再生
            if (!vcHelper.scanned)
            {
                vmodel.BeepOK();
            }

            // The lookup is asynchronous and the callback gets whether an article was found. On
            // failure the article area is cleared and the step restarted without the
            // IsEnabledNextEvent(true) call made at the end of the success path. On success
            // TransitionKeyCodeInput may move to key-code entry instead; otherwise
            // AfterArticleInputProcess fills the display and picks the next step.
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
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            AfterArticleInputProcess();
                        }
                    }
                    catch (Exception error)
                    {
                        result = false;
                        ArticleDispClear();
                        ArticleInputActivation();
                        // closePage is false, so after the dialog nothing more happens; the
                        // article step has already been restarted above.
                        ExceptionHandling(error,false);
                    }
                }
                // Pairs with the IsEnabledNextEvent(false) check ArticleInputOperation makes
                // before accepting another completion, letting the next event through once the
                // article is handled.
                vcHelper.IsEnabledNextEvent(true);
            });
        }
        catch (Exception err)
        {
            // Synchronous failures, including the empty-input error, end here with the same reset
            // as a failed lookup.
            ArticleDispClear();
            ArticleInputActivation();
            ExceptionHandling(err, false);
        }
    }

    /// <summary> 品目入力後の処理 </summary>
    private void AfterArticleInputProcess()
    {
        // Runs only when the lookup left an article with a non-empty barcode; otherwise nothing
        // changes and the article step stays active.
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            string ImagePath = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            // The picture is shown only when pictures are enabled and the article has an image
            // URL; the name then gets four lines instead of the two ArticleInputActivation sets.
            if (vmodel.SystemSettings.SearchConditionShowPicture && ImagePath != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = ImagePath;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }

            // With ArticleCodeInputSearch on, the entry and display box show the article code and
            // the small label shows the barcode; with it off the two are swapped. DispArticle
            // keeps the same rule.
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

            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // Stored messages mark line breaks with the literal text [CRLF], which is replaced
                // by the platform newline before display.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

            // Quantity-label barcodes carry a quantity. For a label read with quantity 24, its
            // ToStringHT text is kept in labelPackageQuantityString and the line quantity set to
            // 0; DispQuantity later offers that text in the quantity entry when no stock quantity
            // was chosen.
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
            {
                // 入数ラベル -> 明細数量0検索チェックを行わないようにして数量0を保存しておく
                vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                vcHelper.resultDetail.Quantity = 0;
            }

            // QR and GS1 codes already carry the lots, so the lot steps are skipped: lots the
            // warehouse does not use are cleared, each used lot is checked against the article's
            // required flag, the lot entries are filled and the stock search runs. A failed check
            // throws into the caller's catch, which clears the article.
            if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
            {
                CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                string lotCheckMsg;
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    // CheckLotRequired returns an empty string when the lot passes and an error
                    // text otherwise; that text becomes the exception message shown to the
                    // operator.
                    if ((lotCheckMsg = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1)) != "")
                    {
                        // ﾛｯﾄ単位必須項目チェックエラー
                        throw new Exception(lotCheckMsg);
                    }
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if ((lotCheckMsg = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2)) != "")
                    {
                        // ﾛｯﾄ単位必須項目チェックエラー
                        throw new Exception(lotCheckMsg);
                    }
                }

                // ロットがリーダ取得時は画面も更新しておく
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    Lot1Entry.Text = vcHelper.resultDetail.Lot;
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                }
                SearchStockTransition(true);
            }
            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
            {
                // Without lots in the barcode, the first lot that both the warehouse and the
                // article use is asked for next; when neither lot applies, the stock search runs
                // at once and chooses between the status and source location steps.
                Lot1InputActivation();
            }
            else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
            {
                Lot2InputActivation();
            }
            else
            {
                SearchStockTransition(true);
            }
            // After a name-mode lookup the entry falls back to article-code mode for the next
            // article.
            if (vcHelper.articleInputMode == InputMode.ArticleName) vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ?  InputMode.ArticleCode : InputMode.ArticleCode;
        }
    }
    #endregion

    #region ロット１入力

    /// <summary>
    /// ロット１入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="barType">読取バーコード形態</param>
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        // vcHelper.Lot1Input checks the typed or scanned value and calls back with lot 1, lot 2
        // and whether the input was GS1. A GS1 read can fill both lots and carry a quantity, which
        // is moved into labelPackageQuantityStringLotInput and zeroed on the line just as for
        // quantity labels. afterInput gets the GS1 flag so the caller can skip the lot 2 step. Any
        // exception here clears the entry, restarts lot 1 and is rethrown to the state handler.
        try
        {
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot1Input(inputData, barType,
                (lot1, lot2, isGS1Input) =>
                {
                    // 効果音再生
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }
                    Lot1Entry.Text = lot1;
                    Lot1DisplayLabel.Text = lot1;
                    vcHelper.resultDetail.Lot = lot1;
                    if (isGS1Input)
                    {
                        Lot2Entry.Text = lot2;
                        Lot2DisplayLabel.Text = lot2;
                        vcHelper.resultDetail.Lot2 = lot2;
                        // ロットが含まれるＧＳ１での数量入力対応
                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }
                    }
                    afterInput(isGS1Input);
                },
                () =>
                {
                    Lot1Entry.Text = "";
                });
        }
        catch
        {
            Lot1Entry.Text = "";
            Lot1InputActivation();
            // Rethrown so Lot1InputOperation's catch shows the error; the step has already been
            // reset.
            throw;
        }
    }
    #endregion

    #region ロット２入力

    /// <summary>
    /// ロット２入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="bartype">読取バーコード形態</param>
    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        // Same pattern as lot 1 without the GS1 branch: the callback stores lot 2 in the entry,
        // the display box and the line, then afterInput runs the stock search. Failures clear the
        // entry, restart lot 2 and rethrow.
        try
        {
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot2Input(inputData, bartype,
                (lot) =>
                {
                    // 効果音再生
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }
                    Lot2Entry.Text = lot;
                    Lot2DisplayLabel.Text = lot;
                    vcHelper.resultDetail.Lot2 = lot;
                    afterInput();
                });
        }
        catch
        {
            Lot2Entry.Text = "";
            Lot2InputActivation();
            throw;
        }
    }
    #endregion

    #region ロケーション入力

    /// <summary>
    /// ロケーション入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="bartype">読取バーコード形態</param>
    private void LocationInputProcess(string inputData, string bartype)
    {
        // vcHelper.LocationInput resolves the text or scan to a location and calls back with it;
        // its code is copied into the entry, the line's source location and the display box.
        // Callers move to the destination step only after this returns, so a throw leaves the
        // source step active with an empty entry.
        try
        {
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                // 効果音再生
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                LocationEntry.Text = location.LocationCode.CodeValue;
                vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                LocationDisplayLabel.Text = LocationEntry.Text;
            });
        }
        catch
        {
            LocationEntry.Text = "";
            LocationInputActivation();
            throw;
        }
    }
    #endregion

    #region 変更先ロケーション入力

    /// <summary>
    /// 変更先ロケーション入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="bartype">読取バーコード形態</param>
    private void LocationDestinationInputProcess(string inputData, string bartype)
    {
        try
        {
            // A destination equal to the source already on the line is rejected. SAME_LOCATION is
            // thrown by its enum name so ExceptionHandling can turn the name back into display
            // text through ErrInfo.Code.
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                if (vcHelper.resultDetail.Location.Code.CodeValue == location.Code.CodeValue)
                {
                    throw new Exception(ErrInfo.ErrCode.SAME_LOCATION.ToString());
                }
                // 効果音再生
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                TransferSlipDetail resultDetail = (TransferSlipDetail)vcHelper.resultDetail;
                DestLocationEntry.Text = DestLocationDisplayLabel.Text = location.Code.CodeValue;
                // The destination is kept in ChangedLocation of the transfer detail, alongside
                // Location for the source.
                resultDetail.ChangedLocation.Code.CodeValue = location.Code.CodeValue;
            });
        }
        catch (Exception error)
        {
            DestLocationEntry.Text = "";
            // A same-location error sends the operator back to the source step; other errors
            // restart the destination step. Either way the error is rethrown for the state handler
            // to show.
            if (error.Message == ErrInfo.ErrCode.SAME_LOCATION.ToString())
            {
                LocationInputActivation();
            }
            else
            {
                LocationDestinationInputActivation();
            }
            throw error;
        }
    }
    #endregion

    #region 在庫照会（入力ヘルプ）
    /// <summary>
    /// 在庫照会（入力ヘルプ）
    /// ※在庫照会画面で読み込んだ在庫情報を基にした入力の代替処理
    /// </summary>
    private void StockReference()
    {
        // Opens the stock inquiry page filtered by the login warehouse and the current article,
        // and uses the stock row picked there instead of typed input. The footer is disabled first
        // and re-enabled one second after the push. When the inquiry closes, the row is read from
        // StockDict["Q_Stock"]: in the destination step only the destination location is taken; in
        // other steps lots, stock status, source location and the unreserved quantity are taken
        // and the destination step follows.
        try
        {
            TransitionButtonEnabled(false);
            vmodel.BeepOK();
            // 絞込条件
            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;
            // フォーカスイベントが早く動いてしまうので遅らせて呼び出し元の画面を保持しておく
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    StockDetailPage stockListPage = new StockDetailPage(StockDetailPage.Mode.SelectIncludeQuantity);
                    stockListPage.AfterDisappearing = () =>
                    {
                        // 自動ログオフへ遷移中はスキップする
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        try
                        {
                            // 戻ってきたらvmodelから情報を取得して、すでに入力済みの情報以外を入力エリアに表示
                            if (vmodel.StockDict.TryGetValue("Q_Stock", out var stockInfo) &&
                                stockInfo != null && stockInfo.Article.Barcode.CodeValue != "")
                            {
                                // In the destination step the picked row's location becomes the
                                // destination; picking the source location itself clears the
                                // destination, returns to the source step and shows SAME_LOCATION.
                                if (pageStatus == PageStatus.LocationDestinationInput)
                                {
                                    // ロケーション移動時
                                    if (vcHelper.resultDetail.Location.Code.CodeValue == stockInfo.Location.Code.CodeValue)
                                    {
                                        DestLocationEntry.Text = "";
                                        LocationInputActivation();
                                        throw new Exception(ErrInfo.ErrCode.SAME_LOCATION.ToString());
                                    }
                                    // The chained assignment writes the code to both the line's
                                    // ChangedLocation and the destination entry;
                                    // QuantityInputActivation then fills and focuses the quantity.
                                    DestLocationEntry.Text = ((TransferSlipDetail)vcHelper.resultDetail).ChangedLocation.Code.CodeValue = stockInfo.Location.Code.CodeValue;
                                    QuantityInputActivation(true);
                                }
                                else
                                {
                                    // 修正時は検索した情報と入力済みの情報が異なるとエラー
                                    if (this.operatingMode == Mode.Edit)
                                    {
                                        // In Edit mode the lots of the line cannot change, so a
                                        // row whose lot 1 or lot 2 differs (for each lot in use)
                                        // is rejected with NO_HIT_LOT_EDIT_MODE.
                                        if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && vcHelper.resultDetail.Lot != stockInfo.Lot)
                                            || (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && vcHelper.resultDetail.Lot2 != stockInfo.Lot2))
                                        {
                                            throw new Exception(ErrInfo.ErrCode.NO_HIT_LOT_EDIT_MODE.ToString());
                                        }
                                    }
                                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                    {
                                        Lot1Entry.Text = Lot1DisplayLabel.Text = vcHelper.resultDetail.Lot = stockInfo.Lot;
                                    }
                                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                    {
                                        Lot2Entry.Text = Lot2DisplayLabel.Text = vcHelper.resultDetail.Lot2 = stockInfo.Lot2;
                                    }
                                    // Rebuilds the status list for the new lots without changing
                                    // the step; the picked row's status then overwrites the first
                                    // status the search preselected.
                                    SearchStockTransition(false);
                                    StockStatusEntry.Text = stockInfo.Status.Name;
                                    vcHelper.resultDetail.StockStatus.Code.CodeValue = stockInfo.Status.Code.CodeValue;
                                    LocationEntry.Text = LocationDisplayLabel.Text = vcHelper.resultDetail.Location.Code.CodeValue = stockInfo.Location.Code.CodeValue;
                                    // The unreserved quantity is kept as stockQuantityString,
                                    // which DispQuantity prefers over label quantities; in Input
                                    // mode it appears when the quantity step is reached, in Edit
                                    // mode right away.
                                    stockQuantityString = stockInfo.UnreservedQuantity.ToStringHT();
                                    if (this.operatingMode == Mode.Edit)
                                    {
                                        DispQuantity();
                                    }
                                    LocationDestinationInputActivation();
                                    // Clearing Q_Stock stops the same row from being applied again
                                    // the next time the inquiry page closes.
                                    vmodel.StockDict["Q_Stock"] = null;
                                }
                            }
                        }
                        catch (Exception err)
                        {
                            ExceptionHandling(err, false);
                        }
                    };
                    // The page is pushed without animation; the footer stays disabled during the
                    // push and for about one second after it.
                    await this.Navigation.PushAsync(stockListPage, false);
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
        catch
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }
    #endregion

    #region 在庫状態変更
    /// <summary>
    /// 在庫状態変更 候補一覧表示処理
    /// </summary>
    /// <param name="sender">発生元</param>
    /// <param name="e">イベント情報</param>
    private async void StockStatus_ShowList(object sender, EventArgs e)
    {
        // 変換リストを作成
        var list = new List<string>();
        // Names are listed in the order of vcHelper.stockStatusList, so a position in this array
        // is also the position in that list.
        vcHelper.stockStatusList.ForEach(s => list.Add(s.Name));
        var arraylist = list.ToArray();

        // 一覧表示
        var selected = await this.DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);

        // 選択時の反応
        if (selected != null && selected != "キャンセル")
        {
            // This is the selected name itself; its index in the list is worked out below for the stock status
            // picker.
            var value = arraylist.FirstOrDefault(s => s == selected);

            // 変換して格納
            StockStatusEntry.Text = value.ToString();

            // 改行コード(\n)でコードが取得できないため、遅延実行される android の事象に合わせて遅延待ち処理を実行
            Thread.Sleep(400);
            // Both null and the cancel text leave the status unchanged. Otherwise completion is
            // posted to the main thread about 50 ms later. Array.IndexOf returns the first entry
            // with the chosen name: with names [A, B, C] and B chosen, StockStatusPicker_Completed
            // receives 1, and duplicate names resolve to the first of them.
            _ = Task.Run(async () =>
            {
                // 自動ログオフへ遷移中はスキップする
                if (AutoLogoutManager.IsAutoLogOut) return;

                await Task.Delay(50);
                MainThread.BeginInvokeOnMainThread(() => StockStatusPicker_Completed(Array.IndexOf(arraylist, value)));
            });
        }
    }

    /// <summary>
    /// 在庫状態の変更完了時処理
    /// </summary>
    ///<param name="stockStatusIndex">選択された在庫状態のインデックス</param>
    private void StockStatusPicker_Completed(int stockStatusIndex)
    {
        // Stores the chosen status name and code on the line, then sends EL_InputCompleted, which
        // in the status step moves on to the source location. An index outside the list throws and
        // is only shown as an error, leaving the step as it was.
        try
        {
            StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;
            PageStatusUpdate("EL_InputCompleted");
        }
        catch (Exception error)
        {
            ExceptionHandling(error, false);
        }
    }
    #endregion

    #region 数量入力

    /// <summary>
    /// 数量入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="barType">読取バーコード形態</param>
    private void QuantityInputProcess(string inputData, string barType)
    {
        // An empty quantity only gives the error beep and keeps the quantity step; nothing is
        // thrown.
        if (String.IsNullOrEmpty(inputData))
        {
            vmodel.BeepNG();
            return;
        }
        // vcHelper.QuantityInput parses the text or scan and calls back with the quantity. In Edit
        // mode it is also kept as stockQuantityString so DispQuantity shows the edited value if
        // the quantity step is shown again.
        vcHelper.QuantityInput(inputData, barType,
            (quantity) =>
            {
                // 効果音再生
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                QuantityEntry.Text = quantity.ToString();
                vcHelper.resultDetail.Quantity = quantity;
                if (operatingMode == Mode.Edit)
                {
                    stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
                }
                // 在庫マイナスチェック
                if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, vcHelper.resultDetail, vmodel.SystemSettings, (decimal)vcHelper.resultDetail.Quantity))
                {
                    // When CheckStockMinus returns true the line is not sent; the page switches to
                    // the StockQuantityCheck step, where Skip (labelled 続行) sends
                    // EL_InputCompleted to add it anyway and Back returns to the quantity.
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    StockQuantityCheckActivation();
                    return;
                }
                // Otherwise the line is sent right away.
                AddDetail();
            });
    }
    /// <summary>
    /// 数量入力アシスト
    /// </summary>
    private void QuantityInputAssist()
    {
        // Pushes the quantity helper page seeded with the article's packaged quantity and unit.
        // When it disappears with a total above zero, the total goes into the quantity entry and
        // the quantity step is redrawn; a total of 0 leaves the entry as it was. The helper's
        // fields are reset, and 500 ms after it has gone the whole entry text is selected and
        // focused so the next key replaces it.
        try
        {
            TransitionButtonEnabled(false);
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    QuantityInputPage quantityInputPage = new QuantityInputPage();
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;
                    await this.Navigation.PushAsync(quantityInputPage, false);
                    quantityInputPage.Disappearing += (sender, e) =>
                    {
                        // 自動ログオフへ遷移中はスキップする
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        // 入力した数量があったら入力値を入力欄に入れて値を返す
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }
                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = 0;
                    };
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        // 自動ログオフへ遷移中はスキップする
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await Task.Delay(500);
                            QuantityEntry.CursorPosition = 0;
                            QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                            vcHelper.QuantitySetFocus(QuantityEntry);
                        });
                    };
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
        catch
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }
    #endregion

    #region override Methods

    ///<summary>
    ///ハードウェア戻るボタンの処理
    ///</summary>
    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the hardware back button, so the page is closed only by this
        // page's own PopAsync, reached through EL_Back (which asks first when lines are
        // unregistered) or an error with closePage.
        return true;
    }

    #endregion

    #region UIイベント処理

    /// <summary>
    /// Back button and F1: the current step's handler decides whether this means the previous step,
    /// the menu or the line list.
    /// </summary>
    void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// The input-mode switch works only in the article step, where it cycles the article entry
    /// mode.
    /// </summary>
    void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
    }

    /// <summary>
    /// Switch button and F2: stock inquiry in the lot, status and location steps, the quantity
    /// helper in the quantity step; other steps ignore it.
    /// </summary>
    void SwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input ||
            pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.StockStatusInput ||
            pageStatus == PageStatus.LocationSourceInput ||
            pageStatus == PageStatus.LocationDestinationInput)
        {
            StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// Third footer button and F3: calendar help in the lot steps and standard location in the
    /// location steps, both sent as EL_Assist.
    /// </summary>
    void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input ||
            pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationSourceInput ||
            pageStatus == PageStatus.LocationDestinationInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// Fourth footer button and F4: register in the article step, continue in the minus-stock check
    /// and skip elsewhere, matching the labels EnableControls gives it.
    /// </summary>
    void SkipButton_Clicked(object sender, EventArgs e)
    {
        string element = "EL_Skip";
        if (pageStatus == PageStatus.ArticleInput)
        {
            element = "EL_Register";
        }
        else if (pageStatus == PageStatus.StockQuantityCheck)
        {
            element = "EL_InputCompleted";
        }
        PageStatusUpdate(element);
    }

    /// <summary>
    /// Opens the line list with the current slip published to the shared dictionaries; half a
    /// second later a name-mode article entry is put back to the default code mode and the mode
    /// label redrawn.
    /// </summary>
    void InputListIcon_Clicked(object sender, EventArgs e)
    {
        vmodel.BeepOK();
        InputSlipListTransition(true);
        //一テンポ遅く切り替える
        Task.Run(async () =>
        {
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
    /// Closes the soft keyboard of the active entry, if any, before the scanner page is shown.
    /// </summary>
    void ScanButton_Clicked(object sender, EventArgs e)
    {

        var ent = GetCurrentEntry();
        if (ent != null)
            ent.HideSoftInputAsync(System.Threading.CancellationToken.None);
        vcHelper.ShowScannerPage(false);
    }

    void StockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        StockStatus_ShowList(sender, e);
    }

    #endregion

    #region ページ制御

    /// <summary>
    /// Entry point for every input event; an element string means whatever the handler for the
    /// current pageStatus makes of it, and an element a step has no case for is ignored.
    /// vcHelper.isPageStatusUpdate is true during dispatch and cleared in finally, and the
    /// auto-logout timer restarts after every event, even a failed one.
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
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
                case PageStatus.LocationSourceInput:
                    LocationInputOperation(element);
                    break;
                case PageStatus.LocationDestinationInput:
                    LocationDestinationInputOperation(element);
                    break;
                case PageStatus.StockStatusInput:
                    StockStatusInputOperation(element);
                    break;
                case PageStatus.QuantityInput:
                    QuantityInputOperation(element);
                    break;
                case PageStatus.StockQuantityCheck:
                    StockQuantityCheckOperation(element);
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
        finally
        {
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    void ArticleInputOperation(string element)
    {
        try
        {
            // Completion, skip, register and back are refused while
            // vcHelper.IsEnabledNextEvent(false) returns false; register also needs
            // IsEnabledNextEventForRegister(false). The article callback and RegistHT call the
            // matching methods afterwards.
            if ((element == "EL_InputCompleted"
                || element == "EL_Skip"
                || element == "EL_Register"
                || element == "EL_Back")
                && !vcHelper.IsEnabledNextEvent(false))
                return;

            if (element == "EL_Register" && !vcHelper.IsEnabledNextEventForRegister(false))
                return;
            switch (element)
            {
                case "EL_TextChange":
                    // While the entry has text its scan button is hidden; when scan buttons are
                    // turned off the button is left as EnableControls set it.
                    if (vmodel.ScanButtonOff) break;
                    ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                    break;
                case "EL_InputScan":
                    ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    ArticleInputProcess(ArticleEntry.Text, "");
                    break;
                case "EL_InputChange":
                    // NextInputMode picks the next article entry mode, taking DisplayArticleCode
                    // into account; the mode label and entry are redrawn and the step restarted.
                    vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation();
                    break;
                // EL_Article_Select skips the lookup and runs only the display and next-step logic
                // on the article already in resultDetail.
                case "EL_Article_Select": //商品選択
                    AfterArticleInputProcess();
                    break;
                case "EL_Register":
                    // Registration posts the slip under its token, then AllClear fetches a fresh
                    // initial slip for the next transfer.
                    RegistHT();
                    vmodel.BeepRegister();
                    AllClear();
                    ArticleInputActivation();
                    break;
                case "EL_Back":
                    // With lines sent but not registered, Back asks first; declining restarts the
                    // article step.
                    if (count > 0) //未送信データがあるとき(戻りますか？)
                    {
                        vcHelper.ShowWarningDispose(() => this.PopAsync(),
                                            () => ArticleInputActivation(),
                                            false);
                    }
                    else
                        this.PopAsync();
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    void Lot1InputOperation(string element)
    {
        try
        {
            if ((element == "EL_InputCompleted"
                || element == "EL_Skip")
                && !vcHelper.IsEnabledNextEvent(false))
                return;

            // Picks the input source per element: entry text for completion and calendar help,
            // scanner data and barcode type for a scan, an emptied entry for skip. After a valid
            // lot 1, lot 2 is asked for only when GS1 did not already fill it and both warehouse
            // and article use it; otherwise the stock search runs.
            void commonProcess(string el)
            {
                string scanData = "";
                string barType = "";
                if (el == "EL_InputCompleted" ||
                    el == "EL_Assist")
                {
                    scanData = Lot1Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    scanData = vcHelper.scanData;
                    barType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot1Entry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                    Lot1Entry.Text = "";
                }
                Lot1InputProcess(scanData, barType, (bool isGS1Input) =>
                {
                    if (!isGS1Input && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2InputActivation();
                    }
                    else
                    {
                        SearchStockTransition(true);
                    }
                });
            }

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff) break;
                    Lot1ScanButton.IsVisible = Lot1Entry.Text == "";
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist": //日付支援機能
                    Lot1Entry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                    vmodel.BeepOK();
                    // LotDateSelect gets the entry and the lot 1 date format; its callback runs
                    // commonProcess, which reads the entry text, and carries its own try because
                    // it may run after this method's try has ended.
                    vcHelper.LotDateSelect(Lot1Entry,
                                            this.vmodel.SystemSettings.DateFormatingLot1,
                                            () => { try { commonProcess(element); } catch (Exception ex) { ExceptionHandling(ex); } }
                    );
                    break;
                case "EL_Back":
                    // Back from lot 1 discards the article and returns to the article step.
                    Lot1Entry.HideSoftInputAsync(System.Threading.CancellationToken.None);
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

    void Lot2InputOperation(string element)
    {
        try
        {
            if ((element == "EL_InputCompleted"
                || element == "EL_Skip")
                && !vcHelper.IsEnabledNextEvent(false))
                return;

            // Same flow as lot 1, but a valid lot 2 always continues to the stock search, and the
            // calendar uses the lot 2 date format.
            void commonProcess(string el)
            {
                string scanData = "";
                string barType = "";
                if (el == "EL_InputCompleted" ||
                    el == "EL_Assist")
                {
                    scanData = Lot2Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    scanData = vcHelper.scanData;
                    barType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot2Entry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                    Lot2Entry.Text = "";
                }
                Lot2InputProcess(scanData, barType, () => SearchStockTransition(true));
            }

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff) break;
                    Lot2ScanButton.IsVisible = Lot2Entry.Text == "";
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist": //日付支援機能
                    Lot2Entry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                    vmodel.BeepOK();
                    vcHelper.LotDateSelect(Lot2Entry,
                                            this.vmodel.SystemSettings.DateFormatingLot2,
                                            () => { try { commonProcess(element); } catch (Exception ex) { ExceptionHandling(ex); } }
                    );
                    break;
                case "EL_Back":
                    Lot2Entry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                    Lot2Entry.Text = "";
                    // Back goes to lot 1 when both warehouse and article use it, otherwise to the
                    // article step with the article cleared.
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

    void StockStatusInputOperation(string element)
    {
        try
        {
            // EL_InputCompleted, sent by StockStatusPicker_Completed or by skip in Edit mode,
            // moves to the source location. Skip in Input mode takes the first status in the list;
            // in Edit mode it keeps the line's status.
            if (element == "EL_Skip" && !vcHelper.IsEnabledNextEvent(false)) return;
            switch (element)
            {
                case "EL_InputCompleted":
                    LocationInputActivation();
                    break;

                case "EL_Skip":
                    vmodel.BeepOK();
                    if (operatingMode == Mode.Input)
                        StockStatusPicker_Completed(0);
                    else
                        PageStatusUpdate("EL_InputCompleted");
                    break;

                case "EL_Back":
                    StockStatusEntry.Text = "";
                    vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                    // Back in Input mode returns to the last step that took input: the article for
                    // QR or GS1 reads, else lot 2 or lot 1 when used, else the article. In Edit
                    // mode Back reopens the line list without publishing the slip again.
                    if (operatingMode != Mode.Edit)
                    {
                        if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else if (vcHelper.Lot1BarType != 16385 && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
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
                    else
                        InputSlipListTransition(false);
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    void LocationInputOperation(string element)
    {
        try
        {
            // Completion and skip pass the same next-event gate as the other steps; after a valid
            // source location the destination step follows.
            if ((element == "EL_InputCompleted"
                || element == "EL_Skip")
                && !vcHelper.IsEnabledNextEvent(false))
                return;

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff) break;
                    LocationScanButton.IsVisible = LocationEntry.Text == "";
                    break;
                case "EL_InputScan":
                    LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    LocationDestinationInputActivation();
                    break;
                case "EL_InputCompleted":
                    LocationInputProcess(LocationEntry.Text, "");
                    LocationDestinationInputActivation();
                    break;
                case "EL_Assist": //標準棚番
                    LocationEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                    // Standard location help feeds the article's standard location code through
                    // the same check as typed input.
                    LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                    LocationDestinationInputActivation();
                    break;
                case "EL_Skip":
                    LocationEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                    // Skip in Input mode re-enters the previous line's source under
                    // ContinuedEntry, otherwise empty text; in Edit mode the entry keeps the
                    // line's location. The value is then checked like typed input.
                    if (operatingMode == Mode.Input)
                    {
                        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                            LocationEntry.Text = locationCodeDefault;
                        else
                            LocationEntry.Text = "";
                    }
                    LocationInputProcess(LocationEntry.Text, "");
                    LocationDestinationInputActivation();
                    break;
                case "EL_Back": //ステータス選択入力に戻る
                    LocationEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                    // The entry keeps its value in Edit mode; in Input mode
                    // StockStatusInputActivation resets the status to the first in the list.
                    if (operatingMode == Mode.Input)
                        LocationEntry.Text = "";
                    StockStatusInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    void LocationDestinationInputOperation(string element)
    {
        try
        {
            // Completion and skip pass the next-event gate; after a valid destination the quantity
            // step follows.
            if ((element == "EL_InputCompleted"
                || element == "EL_Skip")
                && !vcHelper.IsEnabledNextEvent(false))
                return;

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff) break;
                    DestLocationScanButton.IsVisible = DestLocationEntry.Text == "";
                    break;
                case "EL_InputScan":
                    LocationDestinationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    QuantityInputActivation(false);
                    break;
                case "EL_InputCompleted":
                    LocationDestinationInputProcess(DestLocationEntry.Text, "");
                    QuantityInputActivation(false);
                    break;
                case "EL_Assist": //標準棚番
                    LocationDestinationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                    QuantityInputActivation(false);
                    break;
                // Skip uses the previous line's destination under ContinuedEntry, as the source
                // step does.
                case "EL_Skip":
                    if (operatingMode == Mode.Input)
                    {
                        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                            DestLocationEntry.Text = destLocationCodeDefault;
                        else
                            DestLocationEntry.Text = "";
                    }
                    LocationDestinationInputProcess(DestLocationEntry.Text, "");
                    QuantityInputActivation(false);
                    break;
                case "EL_Back": //場所元入力に戻る
                    // Only Input mode clears the destination; Edit mode keeps the line's value.
                    if (operatingMode == Mode.Input)
                        DestLocationEntry.Text = "";
                    LocationInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    #endregion

    #region データ制御

    void AddDetail()
    {
        // Sends the finished line and resets the step flow. Input mode numbers the line and adds
        // it through Transfer_ResultAddDetail_Mobile2; Edit mode updates the line with the same
        // detail number through Transfer_ResultUpdateDetail_Mobile2. Both send a clone of the slip
        // with its details removed plus this single line, and return the line count shown in
        // CounterLabel.
        try
        {
            int cnt = 0;
            TransferSlipDetail newDetail = vcHelper.resultDetail as TransferSlipDetail;

            Quantity inQty = 0;
            // The entry is parsed again so the sent value matches what is shown, including values
            // from the quantity helper or the minus-stock continue; inQty stays 0 if the callback
            // is not called.
            vcHelper.QuantityInput(QuantityEntry.Text, "", (qty) => inQty = qty);

            newDetail.Quantity = inQty;

            // The token is the third '&'-separated field of the slip's RegistToken and is taken
            // once per slip: for "a&b&c" it is "c". RegistHT rebuilds a slip ID from subscription,
            // account and this token.
            string regToken = transferSlip.RegistToken;
            if (string.IsNullOrEmpty(token))
            {
                var sdatas = regToken.Split('&');
                token = sdatas[2];
            }

            if (operatingMode == Mode.Input)
            {
                // The first line of an empty slip is 1. Otherwise the server's line count is
                // compared with the local one: equal counts give count+1, so 3 and 3 give 4. A
                // zero from the server means the stored draft has expired. A different count
                // reloads the details from the server and numbers after them, unless isRetry is
                // set, in which case the local count+1 is used.
                if (transferSlip.Details.Count == 0)
                {
                    newDetail.DetailNo = 1;
                }
                else
                {
                    int maxDetailNo = ZSAPIAccess.Transfer_ResultDetailCount_Mobile(vmodel.LoginStatus, regToken);
                    if (maxDetailNo == 0)
                    {
                        throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
                    }

                    if (maxDetailNo != transferSlip.Details.Count)
                    {
                        if (isRetry)
                        {
                            newDetail.DetailNo = transferSlip.Details.Count + 1;
                        }
                        else
                        {
                            var updateResult = ZSAPIAccess.Transfer_ResultSelect_Mobile2(vmodel.LoginStatus, regToken);
                            if (updateResult == null)
                            {
                                throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
                            }

                            transferSlip.Details = updateResult.Details;
                            newDetail.DetailNo = updateResult.Details.Count + 1;
                        }
                    }
                    else
                    {
                        newDetail.DetailNo = maxDetailNo + 1;
                    }
                }

                // isRetry is true only while the add request runs; if it throws, the flag stays
                // set, and the next AddDetail and InputSlipListResult treat the line as a retry.
                isRetry = true;

                var addResult = transferSlip.Clone() as TransferSlip;
                addResult.Details.Clear(); //実績登録用にクリア
                cnt = ZSAPIAccess.Transfer_ResultAddDetail_Mobile2(vmodel.LoginStatus, addResult, newDetail);

                isRetry = false;

                // Articles are collected once per barcode for the list page, which receives them
                // through MasterListOfDict.
                if (!articles.Any(x => x.Barcode.CodeValue == newDetail.Article.Barcode.CodeValue))
                    articles.Add(newDetail.Article);

                // The local slip keeps every line, while the server received only this one.
                transferSlip.Details.Add(newDetail);
            }

            else
            {
                // Edit mode may change status, locations, quantity and packaged quantity, but the
                // line found by detail number must keep the same article barcode and lots,
                // compared ignoring case; otherwise TEMP_TABLE_ERROR is raised, and
                // ExceptionHandling answers it by reopening the line list.
                var targetDetail = transferSlip.Details.FirstOrDefault(x => x.DetailNo == newDetail.DetailNo) as TransferSlipDetail;

                if (targetDetail != null &&
                    string.Compare(targetDetail.Article.Barcode.CodeValue, newDetail.Article.Barcode.CodeValue, true) == 0
                    && string.Compare(targetDetail.Lot, newDetail.Lot, true) == 0
                    && string.Compare(targetDetail.Lot2, newDetail.Lot2, true) == 0)
                {
                    targetDetail.StockStatus = newDetail.StockStatus;
                    targetDetail.Location = newDetail.Location;
                    targetDetail.ChangedLocation = newDetail.ChangedLocation;
                    targetDetail.Quantity = newDetail.Quantity;
                    targetDetail.Article.PackagedQuantity = newDetail.Article.PackagedQuantity;

                    var updateResult = transferSlip.Clone() as TransferSlip;
                    updateResult.Details.Clear(); //実績登録用にクリア
                    cnt = ZSAPIAccess.Transfer_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, updateResult, newDetail);
                }
                else
                {
                    throw new Exception(ErrInfo.ErrCode.TEMP_TABLE_ERROR.ToString());
                }
            }

            // count follows the server's answer, not the local list. The label is capped at 999:
            // 1200 lines show "999行" and 0 shows nothing.
            count = cnt;
            int displayCount = Math.Min(count, 999);
            CounterLabel.Text = displayCount > 0 ? $"{displayCount}行" : "";

            // The locations are cloned before resultDetail is replaced; under ContinuedEntry their
            // codes become the defaults that prefill the next line's location steps, for example
            // source A-01 and destination B-02.
            Location location = (vcHelper.resultDetail.Location as Location).Clone() as Location;
            Location ChangedLocation = (newDetail.ChangedLocation as Location).Clone() as Location;

            vcHelper.resultDetail = new TransferSlipDetail();

            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
            {
                newDetail.Location = location;
                newDetail.ChangedLocation = ChangedLocation;
                locationCodeDefault = location.Code.CodeValue;
                destLocationCodeDefault = ChangedLocation.Code.CodeValue;
            }

            // Lets the state handlers accept the next event so the next line can be entered.
            vcHelper.IsEnabledNextEvent(true);


            vmodel.BeepLineEntry();
            // In Input mode the fields are cleared and EL_Register goes to the handler of the
            // current quantity or minus-check step, not the article step, so RegistHT is not
            // called here. In Edit mode the list page reopens with the updated slip.
            if (operatingMode == Mode.Input)
            {
                ArticleDispClear();
                Lot1Entry.Text = "";
                Lot2Entry.Text = "";
                LocationEntry.Text = "";
                DestLocationEntry.Text = "";
                StockStatusEntry.Text = "";
                QuantityEntry.Text = "";
                PageStatusUpdate("EL_Register");
            }
            else
            {
                InputSlipListTransition(true);
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    #endregion

    //***************************************************************
    //ハードキーからの入力イベント処理
    //***************************************************************
    private void QuantityInputOperation(string element)
    {
        try
        {
            // Completion, skip and assist are refused while vcHelper.IsEnabledNextEvent() returns
            // false. Back clears the quantity only in Input mode and returns to the destination
            // step.
            if (element == VCHelper.EL_INPUT_COMP || element == VCHelper.EL_SKIP || element == VCHelper.EL_ASSIST)
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }
            switch (element)
            {
                case VCHelper.EL_TEXT_CHANGE:
                    // The quantity scan button follows ScanButtonOffQuantity, separate from the
                    // ScanButtonOff switch used by the other entries.
                    if (!vmodel.ScanButtonOffQuantity) QuantityScanButton.IsVisible = QuantityEntry.Text == "" ? true : false;
                    break;
                case VCHelper.EL_INPUT_SCAN:
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case VCHelper.EL_INPUT_COMP:
                    QuantityInputProcess(QuantityEntry.Text, "");
                    break;
                case VCHelper.EL_ASSIST:
                    QuantityInputAssist();
                    break;
                case VCHelper.EL_BACK:
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    if (operatingMode == Mode.Input) { QuantityEntry.Text = ""; vcHelper.resultDetail.Quantity = 0; }
                    LocationDestinationInputActivation();
                    break;
                case VCHelper.EL_REGISTER:
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            QuantityEntry.Text = "";
            // After the dialog, afterAction restarts the quantity step with the entry already
            // emptied.
            ExceptionHandling(ex, false, () => {  QuantityInputActivation(); });
        }
    }
    private void StockQuantityCheckOperation(string element)
    {
        try
        {
            // Completion here is the continue button: the line is sent despite the minus-stock
            // warning.
            if (element == VCHelper.EL_INPUT_COMP)
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }
            switch (element)
            {
                case VCHelper.EL_BACK:
                    // Back sets the step directly instead of calling QuantityInputActivation, so
                    // DispQuantity does not refill the entry; in Input mode the entry is cleared,
                    // then all its text is selected and focused.
                    if (operatingMode == Mode.Input) { QuantityEntry.Text = ""; }
                    QuantityEntry.SelectionLength = 0;
                    pageStatus = PageStatus.QuantityInput;
                    EnableControls(pageStatus);
                    QuantityEntry.CursorPosition = 0;
                    QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                    vcHelper.QuantitySetFocus(QuantityEntry);
                    break;
                case VCHelper.EL_INPUT_COMP:
                    AddDetail();
                    break;
                case VCHelper.EL_REGISTER:
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }
    //***************************************************************
    //入力アクティベーション
    //***************************************************************
    private void ArticleInputActivation()
    {
        // Every return to the article step ends Edit mode because operatingMode is reset here; the
        // lot activations do the same.
        operatingMode = Mode.Input;
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        ArticleNameLabel.MaxLines = 2;
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }
    private void Lot1InputActivation()
    {
        operatingMode = Mode.Input;
        // A GS1 quantity kept from an earlier lot read is dropped each time lot 1 input starts.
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
    private void LocationInputActivation()
    {
        // Only Input mode prefills: the previous line's location under ContinuedEntry, otherwise
        // empty; Edit mode keeps the line's value. The cursor goes to the end of whatever text
        // remains.
        if (operatingMode == Mode.Input) { 
            if(vmodel.SystemSettings.HT_LocationDefault== HT_LocationDefault.ContinuedEntry)
                LocationEntry.Text = locationCodeDefault;
            else LocationEntry.Text = "";
        }
        pageStatus = PageStatus.LocationSourceInput;
        LocationEntry.CursorPosition = LocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
    }
    private void LocationDestinationInputActivation()
    {
        // Same prefill rule as the source step, using the previous line's destination.
        if (operatingMode == Mode.Input) { 
            if(vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                DestLocationEntry.Text = destLocationCodeDefault;
            else DestLocationEntry.Text = "";
        }
        pageStatus = PageStatus.LocationDestinationInput;
        DestLocationEntry.CursorPosition = DestLocationEntry.Text.Length;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(DestLocationEntry);
    }
    private void StockStatusInputActivation()
    {
        pageStatus = PageStatus.StockStatusInput;
        // In Input mode the first status in vcHelper.stockStatusList is preselected; Edit mode
        // keeps the line's status.
        if (operatingMode == Mode.Input)
        {
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
            StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
        }
        EnableControls(pageStatus);
        StockStatusSetFocus();
    }
    private void QuantityInputActivation(bool isWait = false)
    {
        // DispQuantity fills the entry before EnableControls copies it to the display box.
        // Selecting all text lets the next key replace the value, for example all of "12".
        DispQuantity();
        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);
        QuantityEntry.SelectionLength = 0;
        Task.Run(async () =>
        {
            //本処理の前にTaskが挟まるとイベントが上記処理の後に動くので，イベントの前にシグナルを置いて強引にやる
            MainThread.BeginInvokeOnMainThread(() =>
            {
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
            });
        });
    }
    private void StockQuantityCheckActivation()
    {
        pageStatus = PageStatus.StockQuantityCheck;
        EnableControls(pageStatus);
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Scrolls the header to its bottom so the minus-stock warning shows: content 900 high
            // in a 600-high view scrolls to 300.
            double adjust = (HeaderScrollView.Content.Height - HeaderScrollView.Height);
            await HeaderScrollView.ScrollToAsync(0, adjust, true);
        });
    }
    //***************************************************************
    //例外処理
    //***************************************************************
    private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
    {
        // Title and text come from vcHelper.GetErrorMessage; when it declines, the inner
        // exception's message, or the exception's own, is put before whatever errMessage holds. A
        // message that is an ErrInfo code name, as thrown for SAME_LOCATION, is replaced by its
        // text. After the dialog: login-conflict messages open the logout page,
        // MobileResultException (direct or named by a wrapped RestApiException) resets the slip,
        // TEMP_TABLE_ERROR reopens the line list, else closePage, else afterAction.
        string title = "エラー";
        string errMessage = "";
        if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
        {
            //APIでエラーはスロー.ユーザーエラーは InnerExceptionに設定されているので念のため取り出す.(スローされているので来ないはず)
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage; //エラー番号(デバッグ用)
        }
        ErrInfo ei = new ErrInfo();
        var errCode = ErrInfo.Code(errMessage);
        if (errCode != ErrInfo.ErrCode.None) { errMessage = ei.Message(errCode); }
        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {

            if (errMessage.Contains("複数同時にログインすることはできません。")
                    || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                await Navigation.PushAsync(new LogoutPage(), false);
            }
            else if (ex is MobileResultException
                   || (ex.InnerException as RestApiException) is RestApiException mex && mex.OriginalTypeName == typeof(MobileResultException).Name
                   )
            {
                //これは他の場所の画面に遷移しているためページリセット
                AllClear();
                ArticleInputActivation();
            }
            else
            {
                if (errMessage.Contains(ei.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR))) { InputSlipListTransition(false); }
                else if (closePage) PopAsync();
                else if (afterAction != null) afterAction();
            }
        });
    }
    //***************************************************************
    //登録結果をHTに反映
    //***************************************************************
    private void RegistHT()
    {
        // The slip ID joins subscription ID, account ID and token with '&', giving S&A&T for S, A
        // and T. After the post the line, token, location defaults and counter are reset; on the
        // register path AllClear then replaces the counter text.
        string slipID = $"{vmodel.LoginStatus.Subscription.ID}&{vmodel.LoginStatus.Account.ID.CodeValue}&{token}";
        ZSAPIAccess.Transfer_ResultAdd_Mobile(vmodel.LoginStatus, slipID);
        vcHelper.IsEnabledNextEventForRegister();
        vcHelper.resultDetail = new TransferSlipDetail();
        token = "";
        locationCodeDefault = "";
        destLocationCodeDefault = "";
        count = 0;
        CounterLabel.Text = count.ToString("000");
        ArticleDispClear();
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
    }

    private void SetUIItems()
    {
        // Titles and placeholders for article and lots come from ItemName. Lot rows are hidden
        // entirely when the warehouse does not use that lot, and EnableControls then leaves those
        // entries and boxes hidden. Footer colours are set by slot position 1 to 4.
        TitleLabel.Text = "移動";
        ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];
        Lot1Entry.Placeholder = ItemName.Instance[Items.Lot];
        Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2];
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;
        LocationEntry.Keyboard = Keyboard.Email;
        DestLocationEntry.Keyboard = Keyboard.Email;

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
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid5);
        ps.SetQuantityKeyboard(QuantityEntry);

        //フッターボタンの背景色を設定
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }
    private void DispArticle()
    {
        // Used when a line comes back from the list; code and barcode are placed by the same
        // ArticleCodeInputSearch rule as in AfterArticleInputProcess.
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
    private void ArticleDispClear()
    {
        // Clears the article from the shared dictionary, the line and the screen, together with
        // every remembered quantity (label, GS1 lot, stock) so none is offered for the next
        // article; resultDetail.Article stays null until the next lookup.
        vmodel.MasterListOfDict["Q_Article"] = null;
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
    }
    private void AllClear()
    {
        // Drops the shared slip and detail list, then asks the server for a new initial mobile
        // slip of type ArticleToArticle, so a failed call throws from here. Token, counter,
        // entries and article are reset.
        vmodel.SlipDict["Q_TransferSlip"] = null;
        vmodel.SlipDetailListOfDict["Q_TransferSlip"] = null;
        transferSlip = ZSAPIAccess.Transfer_GetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
        transferSlip.SlipType = TransferSlipType.ArticleToArticle;
        vcHelper.resultDetail = new TransferSlipDetail();
        token = "";
        locationCodeDefault = "";
        count = 0;
        CounterLabel.Text = "";
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        DestLocationEntry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";
        ArticleDispClear();
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
    }
    private void StockStatusSetFocus()
    {
        // The status is picked from an action sheet, so the keyboard is closed and the change
        // button takes focus instead of an entry.
        QuantityEntry.HideSoftInputAsync(CancellationToken.None);
        StockStatusEntry.IsVisible = true;
        StockStatusChangeButton.IsVisible = true;
        StockStatusChangeButton.Focus();
    }
    private void DispQuantity()
    {
        // Takes the first non-empty of the stock quantity (from the inquiry or the line being
        // edited), the quantity from a GS1 lot read and the quantity-label value: with no stock
        // quantity, GS1 "10" and label "24", the entry shows "10".
        QuantityEntry.Text = !string.IsNullOrEmpty(stockQuantityString) ? stockQuantityString : !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) ? vcHelper.labelPackageQuantityStringLotInput : vcHelper.labelPackageQuantityString;
    }

	/// <summary>
	/// コントロールの使用可不可の切り替え
	/// </summary>
	/// <param name="status"></param>
	private void EnableControls(PageStatus status)
	{
		// Redraws the page for one step: copies every entry into its display box, shows the entry
		// only for the active step, sets scan buttons, Edit-mode colours, footer labels and icons,
		// and hands the visible footer slots to ps.SetFooterManu for the current entry. The four
		// menu types start as Space and stay so for slots not assigned below.
		FooterMenuType skipButton = FooterMenuType.Space;
		FooterMenuType switchButton = FooterMenuType.Space;
		FooterMenuType calendarButton = FooterMenuType.Space;
        FooterMenuType previoutButton = FooterMenuType.Space;

        ArticleDisplayLabel.Text = ArticleEntry.Text;
		Lot1DisplayLabel.Text = Lot1Entry.Text;
		Lot2DisplayLabel.Text = Lot2Entry.Text;
		LocationDisplayLabel.Text = LocationEntry.Text;
		DestLocationDisplayLabel.Text = DestLocationEntry.Text;
		StockStatusDisplayLabel.Text = StockStatusEntry.Text;

		// The quantity box shows the entry parsed as decimal and converted to Quantity; text that
		// does not parse shows as the Quantity of 0.
		if (!string.IsNullOrEmpty(QuantityEntry.Text))
		{
			decimal d = new decimal();
			decimal.TryParse(QuantityEntry.Text, out d);
			DataModel.Common.Quantity q = (DataModel.Common.Quantity)d;
			QuantityDisplayLabel.Text = q.ToString();
		}
		else
		{
			QuantityDisplayLabel.Text = QuantityEntry.Text;
		}

		//アイコンボタンの表示
		if (vmodel.ScanButtonOff)
		{
			ArticleScanButton.IsVisible = false;//商品バーコード
			Lot1ScanButton.IsVisible = false;
			Lot2ScanButton.IsVisible = false;
			LocationScanButton.IsVisible = false;
			DestLocationScanButton.IsVisible = false;
		}
		else
		{
			// Only the active step's scan button is shown.
			ArticleScanButton.IsVisible = status == PageStatus.ArticleInput;//商品バーコード
			Lot1ScanButton.IsVisible = status == PageStatus.Lot1Input;
			Lot2ScanButton.IsVisible = status == PageStatus.Lot2Input;
			LocationScanButton.IsVisible = status == PageStatus.LocationSourceInput;
			DestLocationScanButton.IsVisible = status == PageStatus.LocationDestinationInput;
		}

		//数量のバーコードボタン非表示
		if (vmodel.ScanButtonOffQuantity)
		{
			QuantityScanButton.IsVisible = false;
		}
		else
		{
			QuantityScanButton.IsVisible = status == PageStatus.QuantityInput;
		}

		// With DisplayArticleCode the secondary code label appears outside the article step;
		// otherwise it appears only when ArticleInputITFJANbowlData is set, and the name label is
		// hidden during article entry.
		if (vmodel.SystemSettings.DisplayArticleCode)
		{
			//ボタン切り替えは商品コード優先
			ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
		}
		else
		{
            //商品情報に商品コードがある場合は、表示
			if (vcHelper.ArticleInputITFJANbowlData != "")
			{
				ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;   //ITFのテキストボックスは表示不要
			}
			else
			{
				ArticleCodeLabel.IsVisible = false;
			}
			ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput;
			ArticleNameLabel.IsVisible = status != PageStatus.ArticleInput;        //商品名称
		}

		InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
		ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;

		//在庫マイナス警告
		StockMinusLabel.IsVisible = status == PageStatus.StockQuantityCheck;
		StockMinusLabel.Text = "在庫マイナス！";
		// The list icon appears only once at least one line has been sent.
		InputListImage.IsVisible = count > 0;

		//モードによって背景とラベルを切り替え
		if (operatingMode == Mode.Input)
		{
			TitleLabel.Text = "移動";
			ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("Transparent");
			ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("Transparent");
			DetailGrid1.Background = vmodel.GetResourceDictionaryColors("Transparent");
			DetailGrid2.Background = vmodel.GetResourceDictionaryColors("Transparent");
			ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
			// Outside the article step, a lot the article does not use gets the second gray frame
			// style; this reads resultDetail.Article, which is set in every step after the article
			// step.
			if ((status != PageStatus.ArticleInput) && (vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.NotUse))
			{
				ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
			}
			else
			{
				ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
			}
			if ((status != PageStatus.ArticleInput) && (vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.NotUse))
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
			TitleLabel.Text = "移動 - 修正中";
			ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			DetailGrid1.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			DetailGrid2.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
			ps.SetDrawble(Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
			ps.SetDrawble(Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
		}

		//ボタンの割り当て
		if (status == PageStatus.ArticleInput) { BackLabel.Text = "メニュー";	previoutButton = FooterMenuType.Menu; }
		else { BackLabel.Text = "戻る"; previoutButton = FooterMenuType.Back; }
		// Skip slot: register in the article step, continue in the minus-stock check (its menu
		// type stays Space), skip elsewhere.
		if (status == PageStatus.ArticleInput) { SkipLabel.Text = "登録"; skipButton = FooterMenuType.Register; }
		else if (status == PageStatus.StockQuantityCheck) { SkipLabel.Text = "続行"; }
		else { SkipLabel.Text = "SKIP";	skipButton = FooterMenuType.Skip; }

		var skipIconPath = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
		if (status == PageStatus.ArticleInput)
		{
			skipIconPath = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
		}
		SkipButton.Source = ImageSource.FromFile(skipIconPath.ImageName);

		switchButton = FooterMenuType.InputChange;
		var switchInfo = CommonFunc.GetFotterImageAndTitle(switchButton);
		// Switch slot: stock inquiry in lot and location steps and in the status step in Input
		// mode, the quantity helper in the quantity step, hidden otherwise, so F2 does nothing
		// there.
		if ((status == PageStatus.Lot1Input) || (status == PageStatus.Lot2Input) || (status == PageStatus.LocationSourceInput) || (status == PageStatus.LocationDestinationInput) || ((status == PageStatus.StockStatusInput) && (operatingMode== Mode.Input)) )
		{
			switchButton = FooterMenuType.StockCall;
			switchInfo = CommonFunc.GetFotterImageAndTitle(switchButton);
            SwitchLabel.Text = switchInfo.title;
            SwitchButton.Source = ImageSource.FromFile(switchInfo.ImageName);
			SwitchButton.IsVisible = true;
			SwitchLabel.IsVisible = true;
		}
		else if (status == PageStatus.QuantityInput)
		{
			switchButton = FooterMenuType.InputAssist;
			switchInfo = CommonFunc.GetFotterImageAndTitle(switchButton);
			SwitchLabel.Text = switchInfo.title;
			SwitchButton.Source = ImageSource.FromFile(switchInfo.ImageName);
			SwitchButton.IsVisible = true;
			SwitchLabel.IsVisible = true;
		}
		else
		{
			SwitchButton.IsVisible = false;
			SwitchLabel.IsVisible = false;
		}

		// Third slot: calendar help for a lot whose date helper is enabled, standard location in
		// the location steps when the article has one, otherwise hidden.
		if ((status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1 == true) ||
			(status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2 == true))
		{
			calendarButton = FooterMenuType.CalendarInput;
			var calendarInfo = CommonFunc.GetFotterImageAndTitle(calendarButton);
			StdLocationLabel.Text = calendarInfo.title;
			StdLocationButton.Source = ImageSource.FromFile(calendarInfo.ImageName);
			StdLocationButton.IsVisible = true;
			StdLocationLabel.IsVisible = true;
		}
		else if ((status == PageStatus.LocationSourceInput || status == PageStatus.LocationDestinationInput) &&
		 		 (!string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue)))
		{
			calendarButton = FooterMenuType.StandardLocation;
			var standardInfo = CommonFunc.GetFotterImageAndTitle(calendarButton);
			StdLocationLabel.Text = standardInfo.title;
			StdLocationButton.Source = ImageSource.FromFile(standardInfo.ImageName);
			StdLocationButton.IsVisible = true;
			StdLocationLabel.IsVisible = true;
		}
		else
		{
			StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
		}

		//SKIPボタンは使用しない対応
		if ((status == PageStatus.ArticleInput && count <= 0) || (status == PageStatus.QuantityInput))
		{
			SkipButton.IsVisible = false;
			SkipLabel.IsVisible = false;
		}
		else if ((status == PageStatus.Lot1Input) && (vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Required))
		{
			SkipButton.IsVisible = false;
			SkipLabel.IsVisible = false;
		}
		else if ((status == PageStatus.Lot2Input) && (vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Required))
		{
			SkipButton.IsVisible = false;
			SkipLabel.IsVisible = false;
		}
		else
		{
			SkipButton.IsVisible = true;
			SkipLabel.IsVisible = true;
		}

		ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
		ArticleDisplayLabel.IsVisible = status != PageStatus.ArticleInput;
		if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			Lot1Entry.IsVisible = status == PageStatus.Lot1Input;
			Lot1DisplayLabel.IsVisible = !(status == PageStatus.Lot1Input);
		}
		if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			Lot2Entry.IsVisible = status == PageStatus.Lot2Input;
			Lot2DisplayLabel.IsVisible = !(status == PageStatus.Lot2Input);
		}
		LocationEntry.IsVisible = status == PageStatus.LocationSourceInput;
		LocationDisplayLabel.IsVisible = !(status == PageStatus.LocationSourceInput);
		DestLocationEntry.IsVisible = status == PageStatus.LocationDestinationInput;
		DestLocationDisplayLabel.IsVisible = !(status == PageStatus.LocationDestinationInput);
		StockStatusChangeButton.IsVisible = status == PageStatus.StockStatusInput;
		StockStatusEntry.IsVisible = status == PageStatus.StockStatusInput;
		StockStatusDisplayLabel.IsVisible = !(status == PageStatus.StockStatusInput);
		// 背景色を変える
		if (vcHelper.resultDetail != null &&
			vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
		{
			// リストから該当する在庫状態マスタを取得
			var selectedStt = stockStatusAllObjectList.FirstOrDefault(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
			// A status with a code other than 00 is framed in the colour stored on the status; 00,
			// an unknown code or no status gets white.
			if (selectedStt != null &&
				selectedStt.Code.CodeValue != "00")
			{
				// 00:通常以外
				ps.SetBackColor(StockStatusDisplayLabel, 
								new Microsoft.Maui.Graphics.Color(221, 221, 221),
								2,
								new Microsoft.Maui.Graphics.Color(selectedStt.ColorR, selectedStt.ColorG, selectedStt.ColorB));
			}
			else
			{
				// 00:通常
				ps.SetBackColor(StockStatusDisplayLabel,
								new Microsoft.Maui.Graphics.Color(221, 221, 221),
								2,
                                Colors.White);
			}
		}
		else
		{
			ps.SetBackColor(StockStatusDisplayLabel,
				new Microsoft.Maui.Graphics.Color(221, 221, 221),
				2,
                Colors.White);
		}
		QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
		QuantityDisplayLabel.IsVisible = !(status == PageStatus.QuantityInput);

		// The status and minus-check steps get no footer update here because GetCurrentEntry
		// returns null for them.
		InputView control = GetCurrentEntry();
		if (control != null)
		{
			ps.SetFooterManu(control,
				BackButton.IsVisible ? previoutButton : FooterMenuType.Space,
				SwitchButton.IsVisible ? switchButton : FooterMenuType.Space,
				StdLocationButton.IsVisible ? calendarButton : FooterMenuType.Space,
				SkipButton.IsVisible ? skipButton : FooterMenuType.Space);
		}
	}

    /// <summary>
    /// フォーカスが入っているEntryを返す
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
	{
		// Returns the entry of the active step, or null in the status and minus-check steps; each
		// caller checks for null.
		InputView result = null;
		switch (pageStatus)
		{
			case PageStatus.ArticleInput:
				result = ArticleEntry;
				break;

			case PageStatus.Lot1Input:
				result = Lot1Entry;
				break;

			case PageStatus.Lot2Input:
				result = Lot2Entry;
				break;

			case PageStatus.LocationSourceInput:
				result = LocationEntry;
				break;

			case PageStatus.LocationDestinationInput:
				result = DestLocationEntry;
				break;

			case PageStatus.QuantityInput:
				result = QuantityEntry;
				break;
		}
		return result;
	}

	/// <summary>
	/// バーコード読み取り先のアイテムを返す
	/// </summary>
	/// <returns></returns>
	public ScannerTargetItem GetScannerTargetItem()
	{
		// Tells the scanner which kind of value the active step expects: the article step follows
		// its input mode, both location steps share Location, and steps without an entry return
		// Default.
		ScannerTargetItem result = ScannerTargetItem.Default;
		switch (pageStatus)
		{
			case PageStatus.ArticleInput:
				if (vcHelper.articleInputMode == InputMode.ArticleName)
				{
					result = ScannerTargetItem.ArticleName;
				}
				else if (vcHelper.articleInputMode == InputMode.ArticleCode)
				{
					result = ScannerTargetItem.ArticleCode;
				}
				else
				{
					result = ScannerTargetItem.Keycode;
				}
				break;

			case PageStatus.Lot1Input:
				result = ScannerTargetItem.Lot1;
				break;

			case PageStatus.Lot2Input:
				result = ScannerTargetItem.Lot2;
				break;

			case PageStatus.LocationSourceInput:
			case PageStatus.LocationDestinationInput:
				result = ScannerTargetItem.Location;
				break;

			case PageStatus.QuantityInput:
				result = ScannerTargetItem.Quantity;
				break;
		}
		return result;
	}

	/// <summary>
	/// 在庫検索
	/// </summary>
	private void SearchStockTransition(bool isActivation = true)
	{
		//在庫検索
		StockSearchCondition condition = new StockSearchCondition();
		// Searches stock for the warehouse, article barcode and each lot in use, then builds
		// vcHelper.stockStatusList from the distinct statuses of rows whose lots match exactly.
		// Rows with statuses A, A, B give [A, B], A is preselected and the source location step
		// follows. With no row, every known status is offered and the status step opens.
		// isActivation false only refreshes the list and preselection.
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
		StockSearchResult result = ZSAPIAccess.Stock_Search(vmodel.LoginStatus, condition, null);
		vcHelper.stockStatusList = new List<StockStatus>();
		foreach (DataModel.Stock.Stock stock in result.Results)
		{
			//在庫状態リストに既にあればスキップ
			if (vcHelper.stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue).Count == 0)
			{
				//入力された条件で抽出
				if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? (stock.Lot == vcHelper.resultDetail.Lot) : true) &&
					(CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? (stock.Lot2 == vcHelper.resultDetail.Lot2) : true))
				{
					vcHelper.stockStatusList.Add(stock.Status);
				}
			}
		}
		if (vcHelper.stockStatusList.Count >= 1)
		{
			//先頭の在庫状態を画面表示する
			vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
			StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
			if (isActivation == true)
			{
				LocationInputActivation();
			}
		}
		else
		{
			//在庫状態が見つからない場合は、在庫状態入力とする
            stockStatusAllObjectList.ForEach(s => vcHelper.stockStatusList.Add(s.Clone() as StockStatus));
            if (isActivation == true)
			{
				StockStatusInputActivation();
			}
		}
	}

	/// <summary>
	/// 入力一時保存
	/// </summary>
	/// <returns></returns>
	private async void InputSlipListTransition(bool isDataSet = false)
	{
		try
		{
			// isDataSet publishes the slip, its details and the collected articles to the shared
			// dictionaries before the list opens; false reuses what is already there.
			// InputSlipListResult runs when the list page closes.
			TransitionButtonEnabled(false);

			//コンボの取り込みの場合
			if (isDataSet)
			{
				//コンボから伝票情報を取得　ハンディ用に分けるのが大変なだけ
				vmodel.SlipDict["Q_TransferSlip"] = transferSlip;
				vmodel.SlipDetailListOfDict["Q_TransferSlip"] = transferSlip.Details;
				vmodel.MasterListOfDict["Q_Article"] = articles.ToList<Master>();
			}

			//取り込みリスト表示
			InputSlipListPage nxtPage = new InputSlipListPage(InputSlipListPage.Mode.LocationMove, false);
			nxtPage.AfterDisappearing = InputSlipListResult;
			await Navigation.PushAsync(nxtPage, false); // 取り込みリスト

			// 修正モードならその次のページに戻ることはできないようにしておく
			if (operatingMode == Mode.Edit)
			{
				// In Edit mode the fields are cleared and the article step restored half a second
				// after the push, so closing the list does not return into the half-edited line.
				await Task.Run(async () =>
				{
					await Task.Delay(500);
					MainThread.BeginInvokeOnMainThread(() => {
						ArticleDispClear();
						Lot1Entry.Text = "";
						Lot2Entry.Text = "";
						LocationEntry.Text = "";
						DestLocationEntry.Text = "";
						StockStatusEntry.Text = "";
						QuantityEntry.Text = "";
						ArticleInputActivation();
					});
				});
			}

			// The footer is re-enabled one second after the push, as in the other navigations.
			await Task.Delay(1000).ContinueWith(_ =>
			{
				MainThread.BeginInvokeOnMainThread(() => {
					TransitionButtonEnabled(true);
				});
			});
		}
		catch (Exception ex)
		{
			// The footer is re-enabled before the error is rethrown.
			TransitionButtonEnabled(true);
			throw;
		}
	}

    void InputSlipListResult()
    {
        // Takes back the detail list the list page may have changed. If the last add did not
        // finish (isRetry), the half-entered line is discarded and the flag cleared.
        if (vmodel.SlipDetailListOfDict["Q_TransferSlip"] != null)
        {
            transferSlip.Details = vmodel.SlipDetailListOfDict["Q_TransferSlip"];
        }

        // 不正QR読取時リトライ 2024/6/4
        if (isRetry)
        {
            vcHelper.resultDetail = new TransferSlipDetail();
            ArticleDispClear();
            Lot1Entry.Text = "";
            Lot2Entry.Text = "";
            LocationEntry.Text = "";
            DestLocationEntry.Text = "";
            StockStatusEntry.Text = "";
            QuantityEntry.Text = "";
            ArticleInputActivation();
            isRetry = false;
        }

        // 明細行数
        count = transferSlip.Details.Count;
        // Here the counter follows the local detail count, capped at 999 as in AddDetail.
        var displayCount = Math.Min(count, 999);
        CounterLabel.Text = displayCount > 0 ? $"{displayCount}行" : "";

        // A line picked on the list page arrives in SlipDetailDict; its DetailNo goes to vmodel, a
        // clone becomes resultDetail, and every field is filled from it before Edit mode starts at
        // the status step.
        if (vmodel.SlipDetailDict.TryGetValue("Q_TransferSlip", out var slipDetail)
            && slipDetail != null
            && slipDetail.Article.Barcode.CodeValue != "")
        {
            // 明細の設定
            vmodel.DetailNo = slipDetail.DetailNo; // （Webサーバ送信時点の）正しい明細行番号 2024/5/7 仕様変更対象

            // 基本情報部の表示
            vcHelper.resultDetail = slipDetail.Clone() as TransferSlipDetail;
            DispArticle();

            // 共通注意メッセージ 2023/5/19
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            // 商品画像の設定
            string sArticleImageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && sArticleImageURL != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = sArticleImageURL;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            // JANバーコードITFスキャンの（カートン数の）読み替えを行っていた場合の退避値をクリア
            vcHelper.ArticleInputITFJANbowlData = "";

            // ロット１使用モードの場合は、ロット番号を設定
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot;
            }
            // ロット２使用モードの場合は、ロット番号を設定
            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2;
            }

            LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
            // The picked line's source location also becomes the ContinuedEntry default.
            locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;
            DestLocationEntry.Text = (vcHelper.resultDetail as TransferSlipDetail).ChangedLocation.Code.CodeValue;
            // The line's quantity is kept as stockQuantityString so DispQuantity and the quantity
            // step show it.
            stockQuantityString = vcHelper.resultDetail.Quantity.ToString();

            DispQuantity();

            // Memo: ドリルダウン時に先頭に戻す
            vmodel.SlipDetailDict["Q_TransferSlip"] = null;

            // SearchStockTransition overwrites the line's status with the first one found, so the
            // saved code is restored; its name is looked up in the full status list, falling back
            // to the name stored on the line.
            var cdSave = vcHelper.resultDetail.StockStatus.Code.CodeValue;
            SearchStockTransition(false);
            vcHelper.resultDetail.StockStatus.Code.CodeValue = cdSave;

            var first = stockStatusAllObjectList.FirstOrDefault(
                x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            StockStatusEntry.Text = first != null ? first.Name : vcHelper.resultDetail.StockStatus.Name;

            // 明細内容の詳細表示に移行
            operatingMode = Mode.Edit;
            // operatingMode is set before activation so the status step keeps the line's status
            // and EnableControls draws the Edit colours.
            StockStatusInputActivation();
        }
        else
        {
            // プロパティの変更による再描画
            EnableControls(pageStatus);
        }
    }

    /// <summary>
    /// Closes the page: AllClear resets the slip (asking the server for a new one), the shared view
    /// model is unsubscribed so later events no longer reach this page, vcHelper is released, and
    /// the page pops without animation before OnPageResult is called.
    /// </summary>
    void PopAsync()
    {
        AllClear();
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }

        #region 入力モードはNUM/アルファのみ＋エディット画面あり
        // Default will be Input mode
        public enum Mode
        {
            /// <summary>
            /// Input adds new lines; Edit changes a line picked on the list page and shows 修正中 in
            /// the title with darker colours.
            /// </summary>
            Input = 0,
            Edit = 1,
        }
        #endregion

        private enum PageStatus
        {
            /// <summary>
            /// The values do not follow entry order, which is article, lots, stock status (skipped
            /// when stock was found), source location, destination location, quantity, then the
            /// minus-stock check.
            /// </summary>
            ArticleInput = 0,
            Lot1Input = 1,
            Lot2Input = 2,
            LocationSourceInput = 3,
            LocationDestinationInput = 4,
            StockStatusInput = 5,
            QuantityInput = 6,
            StockQuantityCheck = 7,
        }
}
