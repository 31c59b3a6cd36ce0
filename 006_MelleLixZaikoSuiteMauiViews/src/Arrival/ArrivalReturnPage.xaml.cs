/*
 * Runs a handheld, step-by-step entry of arrival-return detail lines. Each line moves through
 * article, optional lot 1, lot 2 and location, then stock status and quantity, and pageStatus
 * records which step is current. Most input (function keys, scanner data, entry completion, footer
 * buttons) goes through PageStatusUpdate, which calls the Operation method for the current step.
 * That method validates through the *InputProcess methods and VCHelper, then calls an *Activation
 * method, which sets pageStatus and redraws through EnableControls. The line being built lives in
 * vcHelper.resultDetail and the slip in arrivalResultSlip; lines go to the server through
 * ZSAPIAccess, and the shared CommonViewModel dictionaries carry slips, stocks and details to and
 * from other pages.
 */
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Login;

using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;

using ZSDataModel = MelleLix.ZaikoSuite.DataModel;
using ZSCommon = MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using Microsoft.Maui.Layouts;
using static Microsoft.Maui.ApplicationModel.Permissions;
using static Microsoft.Maui.ApplicationModel.MainThread;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Transaction;
using static MelleLix.ZaikoSuite.Maui.Views.Arrival.ArrivalReturnPage;


namespace MelleLix.ZaikoSuite.Maui.Views.Arrival
{
    public partial class ArrivalReturnPage : ContentPage, IBasePage
    {
    #region フィールド・コンストラクタ
    /// <summary>
    /// 明細一覧から戻ったとき入力をやり直すか
    /// </summary>
    private bool isRetry = false;
    /// <summary>
    /// 画面を閉じたときに呼ぶ処理
    /// </summary>
    public Action OnPageResult { get; set; }

    /// <summary>
    /// ロード完了
    /// </summary>
    private bool isLoaded;

    /// <summary>
    /// 入力した品目（明細一覧へ渡す）
    /// </summary>
    private List<Article> articles = new List<Article>();

    /// <summary>
    /// 在庫状態の一覧
    /// </summary>
    private List<StockStatus> stockStatusAllObjectList = new List<StockStatus>();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ArrivalReturnPage(bool onlyDetail = false)
    {
        InitializeComponent();
        // vmodel is the shared CommonViewModel singleton. The handler subscribed here stays
        // attached until PopAsync removes it, which is why Vmodel_PropertyChanged checks that this
        // page is on top before acting.
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;
        // onlyDetailInput decides three things: whether loading starts from the header slip in
        // SlipDict or from a fresh slip, whether register clears the page or pops it, and whether
        // the back label reads as a menu exit.
        onlyDetailInput = onlyDetail;

        // The entry completion actions and frame styles are applied on every Loaded raise. The
        // isLoaded guard below limits slip setup and server calls to the first raise.
        Loaded += (_, _) =>
        {
            // 入力ボックスの終了時イベントと枠
            List<Entry> entryList = [ArticleEntry, Lot1Entry, Lot2Entry, LocationEntry, QuantityEntry];
            foreach (var entry in entryList)
            {
                // Every entry's completion goes to the same EL_InputCompleted event. The current
                // pageStatus, not the entry that raised it, decides what the Enter key does.
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            foreach (var label in new InputView[] { ArticleDisplayLabel, LocationDisplayLabel, Lot1DisplayLabel, Lot2DisplayLabel, QuantityDisplayLabel, StockStatusDisplayLabel })
            {
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                ps.SetUnfocusableEntry(label);
            }

            // Order matters here. SetUIItems hides unused lot and location rows first, and
            // loadDefaultValues must run before AllClear because AllClear reads
            // initialSupplierCode to pick the initial supplier.
            if (!isLoaded)
            {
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
                        // AllClear asks the server for a new initial slip and may throw when the
                        // preferred supplier is missing; the catch below shows the error and the
                        // page stays open.
                        AllClear();
                    }
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    vcHelper.resultDetail = new ResultSlipDetail();
                    // The page always opens on the article step, whichever slip it started from.
                    ArticleInputActivation();

                    // 在庫状態の一覧を読み込む
                    Task.Run(() =>
                    {
                        try
                        {
                            // The cached list on the view model is used when present; otherwise
                            // the list is fetched off the UI thread. Until this finishes,
                            // stockStatusAllObjectList is the empty list from its initializer, so
                            // status colouring and the fallback status list in
                            // SearchStockTransition see no entries.
                            stockStatusAllObjectList = vmodel.StockStatusList ?? ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);
                        }
                        catch (Exception ex)
                        {
                            // The error dialog has to be shown on the UI thread, so the exception
                            // is posted there instead of being handled on the worker.
                            MainThread.BeginInvokeOnMainThread(() => ExceptionHandling(ex));
                        }
                    });
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex);
                }
                // isLoaded is set even when setup threw, so key and scanner events are still
                // handled afterwards.
                isLoaded = true;
            }
        };
    }

    /// <summary>
    /// 共有 ViewModel のプロパティ変更（機能キー、受信データ、入力確定）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Every page shares one view model. This check stops a key pressed while another page is
        // on top from driving this one, and drops events that arrive before loading completes.
        var currentPage = (Application.Current?.MainPage as AppShell)?.CurrentPage;
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
                // F1 to F4 map to the four footer buttons. A hidden button cannot be triggered by
                // its key, so the visibility EnableControls sets also controls the keys.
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
                // Raw key data goes to vcHelper.KeyRecv, which handles it outside
                // PageStatusUpdate.
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            case nameof(vmodel.CompletedKeyData):
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }
    #endregion

        /// <summary>
        /// Treats a tap on the page background as a press of the current step's scan button, or of
        /// the status list button on the stock status step, when the tap falls inside that button's
        /// bounds widened by the medium horizontal margin on every side. Example: a 40x40 button at
        /// X=100, Y=10 with a margin of 8 accepts taps from X 92 to 148 and Y 2 to 58.
        /// </summary>
        private void background_Tapped(object sender, TappedEventArgs e)
        {
            // 入力キーボードを隠す
            var entry = GetCurrentEntry();
            // The keyboard hide is started without waiting, and the tap check continues at once.
            if (entry != null) entry.HideSoftInputAsync(System.Threading.CancellationToken.None);

            Grid parentGrid = null;
            Border scanButton = null;

            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    parentGrid = DetailGrid1;
                    scanButton = ArticleScanButton;
                    break;
                case PageStatus.Lot1Input:
                    parentGrid = DetailGrid2;
                    scanButton = Lot1ScanButton;
                    break;
                case PageStatus.Lot2Input:
                    parentGrid = DetailGrid2;
                    scanButton = Lot2ScanButton;
                    break;
                case PageStatus.LocationInput:
                    parentGrid = DetailGrid2;
                    scanButton = LocationScanButton;
                    break;
                case PageStatus.StockStatusInput:
                    parentGrid = DetailGrid3;
                    scanButton = StockStatusChangeButton;
                    break;
                case PageStatus.QuantityInput:
                    parentGrid = DetailGrid4;
                    scanButton = QuantityScanButton;
                    break;
                // The stock-shortage step has no scan button, so a background tap there does
                // nothing beyond hiding the keyboard.
                case PageStatus.StockQuantityCheck:
                    break;
            }

            if (parentGrid != null && scanButton != null)
            {
                var margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
                var fPoint = e.GetPosition(parentGrid);
                Rect? rect = null;

                // rect stays null for a hidden button, so a hidden scan button is never triggered
                // through a background tap.
                if (scanButton.IsVisible) rect = new Rect(scanButton.Bounds.X - margin, scanButton.Bounds.Y - margin, scanButton.Width + margin * 2, scanButton.Height + margin * 2);

                if (fPoint != null && rect != null && rect.Value.Contains(fPoint.Value.X, fPoint.Value.Y))
                {
                    if (pageStatus == PageStatus.StockStatusInput)
                        StockStatus_ShowList(sender, e);
                    else
                        ScanButton_Clicked(sender, e);
                }
            }
        }

        /// <summary>
        /// Turns the list icon and all four footer buttons and labels on or off together. Page
        /// pushes switch them off and switch them back on about a second later, or at once in their
        /// catch blocks.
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

        private void ArticleInputProcess(string inputData, string bartype)
        {
            try
            {
                // An empty article input throws here. The catch below clears the article display
                // and returns to the article step before showing the message.
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力してください");
                }

                // The confirmation beep is given here only for input where vcHelper.scanned is
                // false.
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                // The article lookup reports through the callback. A false result clears the
                // article fields and stays on the article step.
                vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, async (result) =>
                {
                    if (!result)
                    {
                        ArticleDispClear();
                        ArticleInputActivation();
                        return;
                    }

                    try
                    {
                        // キー連打制御通らない時は
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            AfterArticleInputProcess();
                        }
                    }
                    catch (Exception cmnex)
                    {
                        // Errors thrown by AfterArticleInputProcess, such as a missing required
                        // lot on a label scan, land here. They clear the article and return to the
                        // article step.
                        result = false;
                        ArticleDispClear();
                        ArticleInputActivation();
                        ExceptionHandling(cmnex);
                    }
                    // The next-event gate is opened again after the callback, whether or not the
                    // follow-up failed.
                    vcHelper.IsEnabledNextEvent(true);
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
        /// Fills the article display from vcHelper.resultDetail and moves to the first later step
        /// that is in use. It does nothing when no article is set or the article's barcode is
        /// empty.
        /// </summary>
        private void AfterArticleInputProcess()
        {
            if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
            {
                var ImageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);

                // The image appears only when pictures are enabled and the article has an image
                // URL. The name label then gets four lines; ArticleInputActivation sets it back to
                // two.
                if (vmodel.SystemSettings.SearchConditionShowPicture && ImageURL != "")
                {
                    ArticleNameLabel.MaxLines = 4;
                    ArticleBorder.IsVisible = true;
                    ArticleImage.IsVisible = true;
                    ArticleImage.Source = ImageURL;
                }
                else
                {
                    ArticleBorder.IsVisible = false;
                    ArticleImage.IsVisible = false;
                    ArticleImage.Source = null;
                }

                // 品目コード入力検索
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

                //注意表示メッセージ
                if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                {
                    // The literal marker [CRLF] in the stored message is turned into a real line
                    // break for display.
                    AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                    AttentionMessageCommonLabel.IsVisible = true;
                }

                ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
                // For quantity-carrying label barcodes, the scanned quantity is kept as a string
                // and the detail quantity is reset to zero. Example: a label with quantity 12
                // leaves labelPackageQuantityString "12" and Quantity 0. DispQuantity later falls
                // back to that string.
                if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
                {
                    //　【保留対応】標準QRの場合、QR内の数量は梱包数量となり、画面上に表示されるのは総数量のため、
                    // 梱包数量は別途保持しておき画面上に表示されるのは総数量とする。
                    // これはQR複写機能でも同じ仕様
                    vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                    vcHelper.resultDetail.Quantity = 0;
                }

                // 品目ラベルQR又は、GS1-128(NA HIBCC）の場合は、ロット１、ロット２、在庫場所まで取得しています。
                // 後で次のフィールドに遷移する処理があるのでロット１，ロット2，在庫場所を空白にしない
                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                {
                    // Lot values the warehouse settings do not use are cleared from the detail
                    // before the required checks run.
                    CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                    string message;
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        // ロット１が必要
                        if ((message = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, ZSDataModel.Setting.LotID.Lot1)) != "")
                        {
                            throw new Exception(message);
                        }
                    }
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        // ロット２が必要
                        if((message = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, ZSDataModel.Setting.LotID.Lot2)) != "")
                        {
                            throw new Exception(message);
                        }
                    }

                    // フィールドにデータをセット
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = vcHelper.resultDetail.Lot;
                    }
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                    }
                    // After a label scan the lot steps are skipped. The flow goes to location
                    // entry when locations are used, otherwise straight to the stock lookup.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();  // 基本の在庫場所
                    }
                    else
                    {
                        // 在庫の再検索
                        SearchStockTransition(true);
                    }
                }
                else
                {
                    // ロット１を使用し、かつ、使用設定
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1InputActivation();
                    }
                    // ロット２を使用し、かつ、使用設定
                    else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                             CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2InputActivation();
                    }
                    // 在庫場所を使用
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        // 在庫の再検索
                        SearchStockTransition(true);
                    }
                }
                // 品目を再度入力モードの初期値に戻す
                if (vcHelper.articleInputMode == ZSCommon.InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? ZSCommon.InputMode.ArticleCode : ZSCommon.InputMode.KeyCode;
                }
            }
        }

        /// <summary>
        /// Validates a lot 1 value through vcHelper.Lot1Input. On success the value is written to
        /// the entry, the detail and the display label, and afterInput is called with the GS1 flag
        /// so the caller can skip the lot 2 step. The second callback blanks the entry.
        /// </summary>
        private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
        {
            try
            {
                // 入力キーボードを隠す
                Lot1Entry.HideSoftInputAsync(System.Threading.CancellationToken.None);

                vcHelper.Lot1Input(inputData, barType, (lot1, lot2, isGS1Input) =>
                {
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }

                    Lot1Entry.Text = lot1;
                    vcHelper.resultDetail.Lot = lot1;
                    Lot1DisplayLabel.Text = lot1;

                    // A GS1 lot read also carries lot 2 and a quantity. Lot 2 is filled here, and
                    // a non-zero quantity is moved into labelPackageQuantityStringLotInput, which
                    // DispQuantity prefers over the article label value.
                    if (isGS1Input)
                    {
                        Lot2Entry.Text = lot2;
                        vcHelper.resultDetail.Lot2 = lot2;
                        Lot2DisplayLabel.Text = lot2;

                        // GS1-128の場合、梱包数量は"0"でQR＋GS1-128と同じとするが、単体のロット読取り後の数量は梱包数量となるので対応
                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }
                    }

                    afterInput(isGS1Input);

                }, () =>
                {
                    Lot1Entry.Text = "";
                });
            }
            catch (Exception)
            {
                Lot1Entry.Text = "";
                Lot1InputActivation();
                throw;
            }
        }

        /// <summary>
        /// Validates a lot 2 value the same way as lot 1 but with no GS1 branch. afterInput takes
        /// no argument because the next step depends only on whether locations are used.
        /// </summary>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            try
            {
                // 入力キーボードを隠す
                Lot2Entry.HideSoftInputAsync(System.Threading.CancellationToken.None);

                vcHelper.Lot2Input(inputData, bartype, (lot) =>
                {
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }

                    Lot2Entry.Text = lot;
                    vcHelper.resultDetail.Lot2 = lot;
                    Lot2DisplayLabel.Text = lot;

                    afterInput();
                });
            }
            catch (Exception)
            {
                // The field is cleared and the step reactivated before rethrowing, so the user
                // stays on lot 2 after the error dialog.
                Lot2Entry.Text = "";
                Lot2InputActivation();
                throw;
            }
        }

        /// <summary>
        /// 場所入力処理（バーコード、QR読み取り、直接入力後）
        /// </summary>
        /// <param name="inputData">入力したコード</param>
        /// <param name="bartype">バーコード種別</param>
        private void LocationInputProcess(string inputData, string bartype)
        {
            try
            {
                // Only the location code value is copied into resultDetail.Location; its other
                // fields are left untouched.
                vcHelper.LocationInput(inputData, bartype, (location) =>
                {
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }

                    LocationEntry.Text = location.LocationCode.CodeValue;
                    vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                    LocationDisplayLabel.Text = LocationEntry.Text;
                }, true);
            }
            catch (Exception)
            {
                LocationEntry.Text = "";
                LocationInputActivation();
                throw;
            }
        }

        // Stock Reference
        private void StockReference()
        {
            try
            {
                TransitionButtonEnabled(false);

                vmodel.BeepOK();

                // These dictionary entries are how the stock detail page receives its search
                // scope; they must be set before the page is created.
                vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
                vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

                // The push is posted to the UI thread from a worker, so this method returns before
                // navigation happens. Only exceptions raised before Task.Run reach the catch
                // below.
                var _ = Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var stockDetailPage = new Stock.StockDetailPage(Stock.StockDetailPage.Mode.SelectIncludeQuantity);

                        // 照会画面から戻ってきたときの処理を登録
                        stockDetailPage.AfterDisappearing = new Action(() =>
                        {
                            // After an automatic logout, nothing is written back to the page.
                            if (AutoLogoutManager.IsAutoLogOut)
                            {
                                return;
                            }

                            ZSDataModel.Stock.Stock stock;
                            if (vmodel.StockDict.TryGetValue("Q_Stock", out stock))
                            {
                                if (stock != null && stock.Article.Barcode.CodeValue != "")
                                {
                                    string value;
                                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                    {
                                        Lot1Entry.Text = Lot1DisplayLabel.Text = vcHelper.resultDetail.Lot = value = stock.Lot;
                                    }
                                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                    {
                                        Lot2Entry.Text = Lot2DisplayLabel.Text = vcHelper.resultDetail.Lot2 = value = stock.Lot2;
                                    }
                                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                    {
                                        LocationEntry.Text = LocationDisplayLabel.Text = vcHelper.resultDetail.Location.Code.CodeValue = value = stock.Location.Code.CodeValue;
                                    }
                                    // The stock lookup runs first, and then the picked stock's
                                    // status and unreserved quantity overwrite what the lookup
                                    // chose. Example: if the lookup picks status A but the picked
                                    // stock has status B, the entry ends on B.
                                    SearchStockTransition(true);
                                    StockStatusEntry.Text = stock.Status.Name;
                                    vcHelper.resultDetail.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                                    // stockQuantityString has the highest priority in
                                    // DispQuantity, so the picked stock's unreserved quantity
                                    // becomes the suggested quantity.
                                    stockQuantityString = stock.UnreservedQuantity.ToStringHT();
                                    QuantityInputActivation();
                                    // The returned stock is cleared so a later return from the
                                    // stock page does not apply it again.
                                    vmodel.StockDict["Q_Stock"] = null;
                                }
                            }
                        });

                        await Navigation.PushAsync(stockDetailPage, false);
                        // The footer is re-enabled one second after the push, which blocks
                        // repeated presses during navigation.
                        await Task.Delay(1000).ContinueWith(_ =>
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                TransitionButtonEnabled();
                            });
                        });
                    }
                    );
                });
            }
            catch (Exception)
            {
                TransitionButtonEnabled();
                throw;   // 呼出し元のcatch（Exception ex）でメッセージを出す
            }
        }

        /// <summary>
        /// Shows the current vcHelper.stockStatusList as an action sheet of each status's ToString
        /// text. Cancel or dismissal leaves the status unchanged.
        /// </summary>
        private async void StockStatus_ShowList(object sender, EventArgs e)
        {
            List<string> list = new List<string>();
            vcHelper.stockStatusList.ForEach(x => list.Add(x.ToString()));
            string[] arraylist = list.ToArray();
            var selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist.ToArray());
            if (selected != null && selected != "キャンセル")
            {
                // The selection is mapped back to a list position with Array.IndexOf, so when two
                // statuses share the same text the first one is used.
                string stockStatusName = arraylist.FirstOrDefault(x => x == selected);
                StockStatusEntry.Text = stockStatusName.ToString();
                // The current thread pauses for 400 ms before the completion is queued.
                Thread.Sleep(400);
                
                var _ = Task.Run(async () =>
                    {
                        // The completion is posted back to the UI thread because it updates
                        // controls and moves to the next step.
                        MainThread.BeginInvokeOnMainThread(() => StockStatusPicker_Completed(Array.IndexOf(arraylist, selected)));
                    });
            }
        }

        /// <summary>
        /// Applies the status at stockStatusIndex to the entry and detail, then raises
        /// EL_InputCompleted, which moves the stock status step on to quantity. An index outside
        /// the list, such as 0 on an empty list, throws and is shown as an error.
        /// </summary>
        private void StockStatusPicker_Completed(int stockStatusIndex)
        {
            try
            {
                StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;  
                vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;
                PageStatusUpdate("EL_InputCompleted");
            }
            catch (Exception cmnex)
            {
                ExceptionHandling(cmnex);
            }
        }

        private void QuantityInputProcess(string inputData, string barType)
        {
            // This has no catch of its own; a rejected quantity propagates to
            // QuantityInputOperation, which clears the field and reactivates the quantity step.
            vcHelper.QuantityInput(inputData, barType, (quantity) =>
            {
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                QuantityEntry.Text = quantity.ToString();
                vcHelper.resultDetail.Quantity = quantity;

                // 変更時は数量を保持しておく（保持しておいて、画面遷移時の同一状態判定に使う）
                if (operatingMode == Mode.Edit)
                {
                    stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
                }
            });
        }

        // 数量入力補助（履歴Code:0015,0023）
        private void QuantityInputAssist()
        {
            try
            {
                TransitionButtonEnabled(false);

                var _ = Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // 数量入力補助画面生成
                        var pg = new InputHelp.QuantityInputPage();
                        // 画面に梱包数量/単位を表示
                        pg.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                        pg.ArticleUnit = vcHelper.resultDetail.Article.Unit;
                        // 数量入力補助画面遷移
                        await Navigation.PushAsync(pg, false);

                        // 数量入力補助画面から戻ってきたときの処理を登録
                        pg.Disappearing += (sender, e) =>
                        {
                            if (AutoLogoutManager.IsAutoLogOut)
                            {
                                return;
                            }

                            // 数量補助画面の計算値が0より大きい場合はその値を数量入力項目に設定する
                            var totalQuantity = pg.TotalQuantity;
                            // A total of zero or less leaves the existing quantity text as it was.
                            if (totalQuantity > 0)
                            {
                                QuantityEntry.Text = pg.TotalQuantity.ToString();
                                pageStatus = PageStatus.QuantityInput;
                                EnableControls(pageStatus);
                            }
                            // The helper page's values are reset after being read.
                            pg.PackagedQuantity = "";
                            pg.TotalQuantity = 0;
                        };

                        // 画面遷移アニメーションが終了した認識で待機SPINを制御しているので、画面から戻ってきたタイミングで処理
                        pg.AfterDisappearing = new Action(() =>
                        {
                            if (AutoLogoutManager.IsAutoLogOut)
                            {
                                return;
                            }
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                // 少し待つ。これがないとカーソル位置再現されない。
                                await Task.Delay(500);

                                // 数量の先頭にカーソルを合わせる
                                QuantityEntry.CursorPosition = 0;

                                // 数量全文を選択状態にする
                                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;

                                // フォーカス
                                vcHelper.QuantitySetFocus(QuantityEntry);
                            });
                        });

                        // As in StockReference, the footer is enabled again one second later.
                        await Task.Delay(1000).ContinueWith(_ =>
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                TransitionButtonEnabled();
                            });
                        });
                    });
                });
            }
            catch (Exception)
            {
                TransitionButtonEnabled();
                throw;   // 呼出し元のcatch（Exception ex）でメッセージを出す
            }
        }

    #region AddDetail

    /// <summary>
    /// Saves the current detail to the server and to the local slip, then resets for the next
    /// article. In Input mode it adds a new line with a computed DetailNo; in Edit mode it updates
    /// the matching line. The caller reaches this only after the quantity and stock checks.
    /// </summary>
    private void AddDetail()
    {
        try
        {
            int cnt = 0;
            MelleLix.ZaikoSuite.DataModel.Master.Location? mLocation;
            ResultSlipDetail detail = (ResultSlipDetail)vcHelper.resultDetail!;
            Quantity inQty = 0;
            // The entry text is parsed again through vcHelper.QuantityInput. If the callback is
            // not called, inQty stays 0.
            vcHelper.QuantityInput(QuantityEntry.Text, "", (decimal qty) => { inQty = (Quantity)qty; });
            detail.Quantity = inQty;    // 数量

            string registToken = arrivalResultSlip.RegistToken;
            if (string.IsNullOrEmpty(token))
            {
                // Only the third '&'-separated part of the slip's registration token is kept, and
                // it is kept once per slip. Example: "s&a&t1" stores "t1". RegistHT later rebuilds
                // the full token from the login IDs. A token with fewer than three parts throws
                // here.
                string[] registTokens = registToken.Split('&');
                token = registTokens[2];
            }

            if (operatingMode == Mode.Input)
            {
                // The first line of a new slip is numbered 1 without asking the server.
                if (arrivalResultSlip.Details.Count == 0)
                {
                    detail.DetailNo = 1;
                }
                else
                {
                    // The server's count of saved lines is compared with the local count. A count
                    // of 0 means the server no longer holds the unfinished data, and the slip
                    // cannot be completed.
                    int resultCount = ZSAPIAccess.Arrival_ResultDetailCount_Mobile(vmodel.LoginStatus, registToken);
                    if (resultCount == 0)
                    {
                        throw new MobileResultException(
                            2, "入力途中データの保持期限切れのため登録できません。");
                    }
                    else if (resultCount != arrivalResultSlip.Details.Count) //入力途中データがある場合
                    {
                        // A count that does not match either follows a failed send (isRetry),
                        // where numbering continues from the local lines, or means the server
                        // holds other lines. In the second case they are reloaded. Example: 3
                        // local lines, 5 on the server, so 5 are loaded and the new line is 6.
                        if (isRetry)
                        {
                            detail.DetailNo = arrivalResultSlip.Details.Count + 1;
                        }
                        else
                        {
                            ArrivalResultSlip? resultSlip
                                = ZSAPIAccess.Arrival_ResultSelect_Mobile2(vmodel.LoginStatus, registToken);

                            if (resultSlip == null)
                            {
                                throw new MobileResultException(
                                    2,
                                    "入力途中データの保持期限切れのため登録できません。");
                            }
                            arrivalResultSlip.Details = resultSlip.Details;
                            detail.DetailNo = resultSlip.Details.Count + 1;
                        }
                    }
                    else
                    {
                        detail.DetailNo = resultCount + 1;
                    }
                }

                // isRetry is set before the server call and cleared only after it succeeds. A
                // throwing call leaves it true, which changes the numbering above and makes
                // InputSlipListResult clear the input.
                isRetry = true;
                // A clone with no details is sent so the request carries the header and only the
                // new line.
                ArrivalResultSlip tempArrivalResultSlip = arrivalResultSlip.Clone() as ArrivalResultSlip;
                tempArrivalResultSlip.Details.Clear();

                cnt = ZSAPIAccess.Arrival_ResultAddDetail_Mobile2(vmodel.LoginStatus, tempArrivalResultSlip, detail);
                isRetry = false;

                // articles holds one entry per article code, for the list page.
                if (!articles.Any(x => x.Code.CodeValue == detail.Article.Code.CodeValue))
                {
                    articles.Add(detail.Article);
                }
                arrivalResultSlip.Details.Add(detail);
            }
            else
            {
                // 入力詳細差替え
                SlipDetail? d = arrivalResultSlip.Details
                    .FirstOrDefault(x => x.DetailNo == detail.DetailNo);

                if (d != null &&
                    string.Compare(d.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0 &&
                    string.Compare(d.Lot, detail.Lot, true) == 0 &&
                    string.Compare(d.Lot2, detail.Lot2, true) == 0 &&
                    string.Compare(d.Location.Code.CodeValue, detail.Location.Code.CodeValue, true) == 0)
                {
                    d.StockStatus = detail.StockStatus;
                    d.Quantity = detail.Quantity;
                    d.Article.PackagedQuantity = detail.Article.PackagedQuantity;

                    ArrivalResultSlip tempArrivalResultSlip = arrivalResultSlip.Clone() as ArrivalResultSlip;
                    tempArrivalResultSlip.Details.Clear();

                    cnt = ZSAPIAccess.Arrival_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, tempArrivalResultSlip, detail);
                }
                else
                {
                    // The error code's name is thrown as the message text. ExceptionHandling maps
                    // that text back to the code and opens the list page.
                    throw new Exception(ErrInfo.ErrCode.TEMP_TABLE_ERROR.ToString());
                }
            }
            // The displayed count comes from the server call's return value, not from the local
            // detail list.
            count = cnt;

            // 入力件数表示
            int rCount = Math.Min(count, 999);
            if (rCount > 0)
            {
                CounterLabel.Text = $"{rCount}行";
            }
            else
            {
                CounterLabel.Text = "";
            }

            // The location is cloned before resultDetail is replaced. With the ContinuedEntry
            // setting, the next line starts from the same location and locationCodeDefault.
            mLocation = vcHelper.resultDetail.Location.Clone() as MelleLix.ZaikoSuite.DataModel.Master.Location;

            vcHelper.resultDetail = new ResultSlipDetail();
            //入荷（返品）詳細・初期ロケーションが「入力中データ」の場合
            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
            {
                vcHelper.resultDetail.Location = mLocation;
                locationCodeDefault = mLocation.Code.CodeValue;
            }

            vcHelper.IsEnabledNextEvent(true);
            vmodel.BeepLineEntry();

            // In Input mode, EL_Register is raised while pageStatus is still quantity or stock
            // check. Both of those steps handle it by returning to the article step.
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
                // In Edit mode the updated slip is republished and the list page opens again.
                InputSlipListTransition(true);
            }

        }
        catch (Exception ex)
        {
            ExceptionHandling(ex, false);
        }
    }

    #endregion AddDetail

    #region 内部メソッド

    /// <summary>
    /// 戻るボタン
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the hardware back button; the page is left through the footer
        // back action or F1.
        return true;
    }

    /// <summary>
    /// 戻るボタン
    /// </summary>
    private void BackButton_Clicked(object sender, System.EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// 入力切り替えボタン
    /// </summary>
    private void InputSwitchButton_Clicked(object sender, System.EventArgs e)
    {
        // The input mode switch works only on the article step.
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
    }

    /// <summary>
    /// 切替（調査/入力開始ボタン）
    /// </summary>
    private void SwitchButton_Clicked(object sender, System.EventArgs e)
    {
        // In the lot, location and status steps this button opens the stock reference; in the
        // quantity step it raises EL_Assist. EnableControls shows the stock call on the status
        // step only in Input mode.
        if (pageStatus == PageStatus.Lot1Input ||
            pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationInput ||
            pageStatus == PageStatus.StockStatusInput)
        {
            StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }
    /// <summary>
    /// ロケーション補助ボタン（Lot1,Lot2,Location入力画面の時のみ表示）
    /// </summary>
    private void StdLocationButton_Clicked(object sender, System.EventArgs e)
    {
        // Lot1入力・Lot2入力・ロケーション入力
        if (pageStatus == PageStatus.Lot1Input ||
            pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// 省略（次へ/登録ボタン）
    /// </summary>
    private void SkipButton_Clicked(object sender, System.EventArgs e)
    {
        // One footer button serves three roles: register on the article step, continue past the
        // shortage warning on the stock check step, and skip everywhere else.
        string el = "EL_Skip";

        if (pageStatus == PageStatus.ArticleInput)
        {
            el = "EL_Register";
        }
        else if (pageStatus == PageStatus.StockQuantityCheck)
        {
            el = "EL_InputCompleted";
        }
        PageStatusUpdate(el);
    }

    /// <summary>
    /// 入力一覧ボタン
    /// </summary>
    private void InputListIcon_Clicked(object sender, System.EventArgs e)
    {
        // Publishes the current slip and opens the list page. Half a second later the article
        // input mode label is refreshed, resetting name mode as elsewhere.
        vmodel.BeepOK();
        InputSlipListTransition(true);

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
    /// スキャン起動ボタン
    /// </summary>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        // The keyboard of the active entry is hidden before the scanner page is shown; steps with
        // no entry skip that.
        InputView? entry = GetCurrentEntry();
        if (entry != null)
        {
            entry.HideSoftInputAsync(CancellationToken.None);
        }
        vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// 在庫状態一覧表示
    /// </summary>
    private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        StockStatus_ShowList(sender, e);
    }

    #endregion 内部メソッド

    #region 外部公開メソッド

    /// <summary>
    /// ページの状態を次の状態にする
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        // Central dispatcher: element names the event, such as EL_TextChange, EL_InputScan,
        // EL_InputCompleted, EL_InputChange, EL_Article_Select, EL_Register, EL_Back, EL_Skip or
        // EL_Assist, and pageStatus picks the handler. isPageStatusUpdate is true while a handler
        // runs.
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
                case PageStatus.LocationInput:
                    LocationInputOperation(element);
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
            ExceptionHandling(ex, false);
        }
        finally
        {
            // The finally block resets the auto-logout timer and clears the flag even after an
            // exception. A nested call, such as the stock status skip in Edit mode, clears the
            // flag before the outer call returns.
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    #endregion 外部公開メソッド

    #region 内部メソッド（PageStatusUpdateの各ステータス処理）

    /// <summary>
    /// 商品情報入力操作時の動作
    /// </summary>
    /// <param name="element"></param>

    private void ArticleInputOperation(string element)
    {
        try
        {
            // IsEnabledNextEvent(false) acts as a gate for moving events. When it returns false
            // the event is dropped, and the gate is reopened with IsEnabledNextEvent(true) after
            // an article lookup or a saved line.
            if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back") && !vcHelper.IsEnabledNextEvent(false))
            {
                return;
            }

            // Registration has a second gate of its own, which RegistHT reopens after a successful
            // server call.
            if (element == "EL_Register" && !vcHelper.IsEnabledNextEventForRegister(false))
            {
                return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOff)
                    {
                        // The scan button is shown only while the entry is empty, unless scan
                        // buttons are turned off.
                        ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                    }
                    break;

                case "EL_InputScan":
                    ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;

                case "EL_InputCompleted":
                    ArticleInputProcess(ArticleEntry.Text, "");
                    break;

                case "EL_InputChange":
                    vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation();
                    break;

                case "EL_Article_Select":
                    AfterArticleInputProcess();
                    break;

                case "EL_Register":
                    // If RegistHT throws, the beep and the clear or pop that follow are skipped
                    // and the error dialog is shown.
                    RegistHT();
                    vmodel.BeepRegister();
                    if (onlyDetailInput)
                    {
                        AllClear();
                        ArticleInputActivation();
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;

                case "EL_Back":

                    // Back on a header-launched page warns before discarding when the header has
                    // data but no lines, with a different flag when lines exist, and pops at once
                    // otherwise. Pages opened for detail entry only skip the header check.
                    if (!onlyDetailInput && IsInputHeader(arrivalResultSlip) && count == 0)
                    {
                        vcHelper.ShowWarningDispose(() => PopAsync()
                        , ArticleInputActivation, true);

                    }
                    else if (count > 0)
                    {
                        vcHelper.ShowWarningDispose(() => PopAsync()
                        , ArticleInputActivation, false);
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
            ExceptionHandling(ex, false);
        }
    }

    /// <summary>
    /// Lot1入力操作時の動作
    /// </summary>
    /// <param name="element"></param>
    void Lot1InputOperation(string element)
    {
        try
        {
            if ((element == "EL_InputCompleted" || element == "EL_Skip") && !vcHelper.IsEnabledNextEvent(false))
            {
                return;
            }

            // commonProcess takes the value from the entry for typed or date-helper input, from
            // the scanner for scans, or uses an empty string for skip. It then chooses the next
            // step: lot 2 unless a GS1 read already filled it, then location, then the stock
            // lookup.
            Action<string> commonProcess = (el) =>
            {
                string barcode = "";
                string barType = "";

                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    barcode = Lot1Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    barcode = vcHelper.scanData;
                    barType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot1Entry.Text = "";
                }
                Lot1InputProcess(barcode, barType,
                 isGS1Input =>
                 {
                     if (!isGS1Input && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                         && CommonFunc.ArticleUseLot2(vcHelper.resultDetail!.Article, vmodel.SystemSettings))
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
                 });
            };

            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOff)
                    {
                        Lot1ScanButton.IsVisible = Lot1Entry.Text == "";
                    }
                    break;

                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;

                case "EL_Assist":

                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    vmodel.BeepOK();       // ピッ！

                    // The date helper writes into the entry and then runs commonProcess. That
                    // callback runs outside this method's try, so it has its own catch.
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

                // Back from lot 1 always returns to the article step and clears the article.
                case "EL_Back":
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

    /// <summary>
    /// Lot2入力操作時の動作
    /// </summary>
    /// <param name="element"></param>
    void Lot2InputOperation(string element)
    {
        try
        {
            if ((element == "EL_InputCompleted" || element == "EL_Skip") && !vcHelper.IsEnabledNextEvent(false))
            {
                return;
            }

            // Same source selection as lot 1. After lot 2 the next step is location when locations
            // are used, otherwise the stock lookup.
            Action<string> commonProcess = (el) =>
            {
                string barcode = "";
                string barType = "";

                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    barcode = Lot2Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    barcode = vcHelper.scanData;
                    barType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                }
                Lot2InputProcess(barcode, barType,
                    () =>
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
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOff)
                    {
                        Lot2ScanButton.IsVisible = Lot2Entry.Text == "";
                    }
                    break;

                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;

                case "EL_Assist":

                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    vmodel.BeepOK();       // ピッ！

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

                // Back from lot 2 goes to lot 1 when both warehouse and article use it, otherwise
                // to the article step.
                case "EL_Back":
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";

                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                        && CommonFunc.ArticleUseLot1(vcHelper.resultDetail!.Article, vmodel.SystemSettings))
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

    /// <summary>
    /// ロケーション入力操作時の動作
    /// </summary>
    /// <param name="element"></param>
    void LocationInputOperation(string element)
    {
        try
        {
            if ((element == "EL_InputCompleted" || element == "EL_Skip") && !vcHelper.IsEnabledNextEvent(false))
            {
                return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    if (!vmodel.ScanButtonOff)
                    {
                        LocationScanButton.IsVisible = LocationEntry.Text == "";
                    }
                    break;

                // If LocationInputProcess throws, the stock lookup on the following line does not
                // run.
                case "EL_InputScan":
                    LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    SearchStockTransition(true);
                    break;

                case "EL_InputCompleted":
                    LocationInputProcess(LocationEntry.Text, "");
                    SearchStockTransition(true);
                    break;

                case "EL_Assist":
                    LocationEntry.HideSoftInputAsync(CancellationToken.None);
                    // The assist uses the article's standard location code; EnableControls shows
                    // the button only when that code is not empty.
                    LocationInputProcess(vcHelper.resultDetail!.Article.StandardLocation.Code.CodeValue, "");
                    SearchStockTransition(true);
                    break;

                case "EL_Skip":
                    LocationEntry.HideSoftInputAsync(CancellationToken.None);

                    // Skip fills the carried-over location under the ContinuedEntry setting, and
                    // an empty code otherwise, before validating.
                    if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                    {
                        LocationEntry.Text = locationCodeDefault;
                    }
                    else
                    {
                        LocationEntry.Text = "";
                    }
                    LocationInputProcess(LocationEntry.Text, "");
                    SearchStockTransition(true);
                    break;

                // Back from location unwinds to the step the user came from: the article for label
                // scans (their lots came from the label), lot 2 when Lot1BarType is not 16385 and
                // lot 2 is in use, then lot 1, otherwise the article.
                case "EL_Back":
                    LocationEntry.HideSoftInputAsync(CancellationToken.None);
                    LocationEntry.Text = "";

                    if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        ArticleDispClear();
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                    }
                    else if (vcHelper.Lot1BarType != 16385 
                        && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                        && CommonFunc.ArticleUseLot2(vcHelper.resultDetail!.Article, vmodel.SystemSettings))
                    {
                        Lot2Entry.Text = "";
                        Lot2InputActivation();
                    }
                    else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                        && CommonFunc.ArticleUseLot1(vcHelper.resultDetail!.Article, vmodel.SystemSettings))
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
    /// 在庫状態入力操作時の動作
    /// </summary>
    /// <param name="element"></param>
    private void StockStatusInputOperation(string element)
    {
        try
        {
            // Only skip is gated here, because completion comes from the status list or an
            // internal call rather than a typed key.
            if ((element == "EL_Skip") && !vcHelper.IsEnabledNextEvent(false))
            {
                return;
            }

            switch (element)
            {
                case "EL_InputCompleted":
                    QuantityInputActivation(false);
                    break;

                case "EL_Skip":
                    vmodel.BeepOK();
                    // In Input mode skip takes the first status in the list; in Edit mode it keeps
                    // the line's current status and moves on.
                    if (operatingMode == Mode.Input)
                    {
                        StockStatusPicker_Completed(0);
                    }
                    else
                    {
                        PageStatusUpdate("EL_InputCompleted");
                    }
                    break;

                // Back clears the chosen status. Edit returns to the list without republishing the
                // slip; Input goes to location first when used, otherwise unwinds like the
                // location step.
                case "EL_Back":
                    StockStatusEntry.Text = "";
                    vcHelper.resultDetail!.StockStatus.Code.CodeValue = "";

                    if (operatingMode == Mode.Edit)
                    {
                        InputSlipListTransition(false);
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
                        else if (vcHelper.Lot1BarType != 16385 
                            && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail!.Article, vmodel.SystemSettings))
                        {
                            Lot2Entry.Text = "";
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                            && CommonFunc.ArticleUseLot1(vcHelper.resultDetail!.Article, vmodel.SystemSettings))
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

    /// <summary>
    /// 数量入力操作時の動作
    /// </summary>
    /// <param name="element"></param>
    private void QuantityInputOperation(string element)
    {
        try
        {
            if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist") && !vcHelper.IsEnabledNextEvent(false))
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
                    //数量です。
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    // ConfirmQuantity either stops on the shortage step or saves the line with
                    // AddDetail.
                    ConfirmQuantity();
                    break;

                case "EL_InputCompleted":
                    //数量です。
                    QuantityInputProcess(QuantityEntry.Text, "");
                    ConfirmQuantity();
                    break;

                case "EL_Assist":
                    QuantityInputAssist();
                    break;

                case "EL_Back":
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);

                    // Back in Edit mode keeps the typed quantity; in Input mode it is cleared from
                    // both the entry and the detail.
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
                    break;

                // Raised by AddDetail after a line is saved in Input mode.
                case "EL_Register":
                    ArticleInputActivation();
                    break;

            }

        }
        catch (Exception ex)
        {
            // Any failure clears the quantity, and after the dialog the quantity step is
            // reactivated.
            QuantityEntry.Text = "";
            ExceptionHandling(ex, false, () =>
            {
                QuantityInputActivation(false);
            });
        }
    }

    #endregion 内部メソッド（PageStatusUpdateの各ステータス処理）

        /// <summary>
        /// 読み取りデータ格納用
        /// </summary>
        private VCHelper vcHelper;

        /// <summary>
        /// プラットフォームによる機能の振り分け用
        /// </summary>
        private PlatformService ps;

        /// <summary>
        /// CommonViewModelの参照取得
        /// </summary>
        private CommonViewModel vmodel;
        
        /// <summary>
        /// 現在の動作モード
        /// </summary>
        private Mode operatingMode = Mode.Input;

        /// <summary>
        /// 荷姿入数(IN数)の数字用
        /// </summary>
        private string stockQuantityString;

        /// <summary>
        /// スロットの初期値用ロケーションコード格納用
        /// </summary>
        private string locationCodeDefault;

        /// <summary>
        /// 現在の表示状態
        /// </summary>
        private PageStatus pageStatus = PageStatus.ArticleInput;

        /// <summary>
        /// トークン格納用
        /// </summary>
        private string token;

        /// <summary>
        /// 初期入力. グループ管理対応対応
        /// </summary>
        private string initialSupplierCode;

		/// <summary>
		/// 処理対象の伝票情報格納用
		/// </summary>
		private ArrivalResultSlip arrivalResultSlip;

        /// <summary>
        /// 明細入力単独モードフラグ
        /// </summary>
        private bool onlyDetailInput = false;

        /// <summary>
        /// 登録明細数
        /// </summary>
        private int count = 0;

        /// <summary>
        /// Handles the shortage warning step reached from ConfirmQuantity. Continue saves the line
        /// anyway, back returns to quantity with its text selected, and the register event from
        /// AddDetail returns to the article step.
        /// </summary>
        private void StockQuantityCheckOperation(string element)
        {
            // 次へ：在庫数未充足チェックNG時
            if (element == "EL_InputCompleted")
            {
                // As in the other steps, a closed gate drops the continue event.
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            try
            {
                switch (element)
                {
                    case "EL_Back":
                        {
                            // In Input mode going back clears the quantity; in Edit mode the
                            // entered value stays for correction.
                            if (this.operatingMode == Mode.Input)
                            {
                                // 入力時：数量入力へ
                                this.QuantityEntry.Text = "";
                            }
                            this.QuantityEntry.SelectionLength = 0;
                            this.pageStatus = PageStatus.QuantityInput;
                            this.ps.SetFocusAndHydeKeyboard(this.QuantityEntry);
                            this.EnableControls(pageStatus);
                            this.QuantityEntry.CursorPosition = 0;
                            this.QuantityEntry.SelectionLength = this.QuantityEntry.Text.Length;
                        }
                        break;
                    case "EL_InputCompleted":
                        {
                            // 在庫数が未充足でも登録
                            this.AddDetail();
                        }
                        break;
                    case "EL_Register":
                        {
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
        /// 数量の在庫数をチェック
        /// </summary>
        private void ConfirmQuantity()
        {
            // CheckStockMinus decides whether the quantity would leave stock short. The detail
            // quantity is passed as a decimal.
            if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, vcHelper.resultDetail, vmodel.SystemSettings, (decimal)vcHelper.resultDetail.Quantity))
            {
                // 在庫数が未充足
                this.StockQuantityCheckActivation();
                return;
            }

            // 問題なければ登録できる状態なので、明細に追加し読み取りを許可する
            this.AddDetail();
        }

        /// <summary>
        /// 品目コード入力アクティベーション
        /// </summary>
        private void ArticleInputActivation()
        {
            // Each lot, location and article activation puts the page back in Input mode, so
            // leaving an edited line through these steps ends edit mode and restores the normal
            // title and colours.
            this.operatingMode = Mode.Input;
            this.pageStatus = PageStatus.ArticleInput;
            this.EnableControls(this.pageStatus);
            this.ps.SetFocusAndHydeKeyboard(this.ArticleEntry);
            ArticleNameLabel.MaxLines = 2;
            vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
        }

        /// <summary>
        /// Lot1入力アクティベーション
        /// </summary>
        private void Lot1InputActivation()
        {
            this.operatingMode = Mode.Input;
            // The quantity taken from an earlier lot label is dropped so it cannot be suggested
            // for a new lot.
            vcHelper.labelPackageQuantityStringLotInput = "";
            this.pageStatus = PageStatus.Lot1Input;
            this.EnableControls(this.pageStatus);
            this.ps.SetFocusAndHydeKeyboard(this.Lot1Entry);
        }

        /// <summary>
        /// Lot2入力アクティベーション
        /// </summary>
        private void Lot2InputActivation()
        {
            this.operatingMode = Mode.Input;
            this.pageStatus = PageStatus.Lot2Input;
            this.EnableControls(this.pageStatus);
            this.ps.SetFocusAndHydeKeyboard(this.Lot2Entry);
        }

        /// <summary>
        /// ロケーション入力アクティベーション
        /// </summary>
        private void LocationInputActivation()
        {
            this.operatingMode = Mode.Input;

            // ロケーション入力デフォルト値
            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
            {
                // The carried-over location is prefilled only under the ContinuedEntry setting,
                // and the cursor is placed at its end.
                this.LocationEntry.Text = locationCodeDefault;
            }
            else
            {
                this.LocationEntry.Text = "";
            }

            this.pageStatus = PageStatus.LocationInput;
            this.LocationEntry.CursorPosition = this.LocationEntry.Text.Length;
            this.EnableControls(this.pageStatus);
            this.ps.SetFocusAndHydeKeyboard(this.LocationEntry);
        }


        /// <summary>
        /// 在庫状態入力アクティベーション
        /// </summary>
        private void StockStatusInputActivation()
        {
            this.pageStatus = PageStatus.StockStatusInput;

            // Unlike the other activations this keeps operatingMode. In Input mode it preselects
            // the first status in vcHelper.stockStatusList, which throws when that list is empty.
            if (this.operatingMode == Mode.Input)
            {
                // 入力時、初期在庫状態(無条件でリストの１番目)
                this.vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
                this.StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
            }
            this.EnableControls(this.pageStatus);
            this.StockStatusSetFocus();
        }


        /// <summary>
        /// 数量入力アクティベーション
        /// </summary>
        private void QuantityInputActivation(bool isWait = false)
        {
            // DispQuantity fills the entry before EnableControls, so the display label shows the
            // suggested value.
            this.DispQuantity();

            this.pageStatus = PageStatus.QuantityInput;
            this.EnableControls(this.pageStatus);

            QuantityEntry.SelectionLength = 0;//在庫状態から数量にかわる時には選択解除しないと点滅続けてしまう

            // Cursor, selection and focus are queued to the UI thread so they apply after the
            // entry becomes visible.
            _ = Task.Run(async () =>
            {

                BeginInvokeOnMainThread(() =>
                {

                    this.QuantityEntry.CursorPosition = 0;
                    this.QuantityEntry.SelectionLength = this.QuantityEntry.Text.Length;
                    this.vcHelper.QuantitySetFocus(this.QuantityEntry);
                    return;

                });

                return;
            });
        }

        /// <summary>
        /// 在庫数チェックアクティベーション
        /// </summary>
        private void StockQuantityCheckActivation()
        {
            this.pageStatus = PageStatus.StockQuantityCheck;
            this.EnableControls(this.pageStatus);

            // Scrolls the header to its bottom so the shortage label is in view. Example: content
            // 900 high in a 600 high view scrolls to y 300.
            BeginInvokeOnMainThread(async () =>
            {
                // スロール位置調整
                var y = HeaderScrollView.Content.Height - HeaderScrollView.Height;
                await HeaderScrollView.ScrollToAsync(0, y, true);
            });
        }

        /// <summary>
        /// 各ページの例外処理
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="closePage">エラー後にページを閉じるか</param>
        private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
        {
            string title = "エラー";
            string errMessage = "";

            // Message resolution: use vcHelper's own message when it has one; otherwise use the
            // inner exception's message, or the exception's own, followed by any text
            // GetErrorMessage set.
            if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
            {
                // 独自エラーメッセージオブジェクトがない場合は内部例外優先でメッセージ表示
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            var msg = new ErrInfo();
            // Text that names an ErrInfo code, such as the code string thrown by AddDetail, is
            // replaced with that code's message.
            var code = ErrInfo.Code(errMessage);               // 相互変換処理
            if (code != ErrInfo.ErrCode.NONE)
            {
                errMessage = msg.Message(code);
            }

            this.vcHelper.ShowErrorMessage(title, errMessage, async () =>
            {

                // Messages about another login or a logout from another device go to the logout
                // page instead of the usual handling.
                if (
                    errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。")
                    )
                {
                    await Navigation.PushAsync(new LogoutPage(), false);
                }
                else
                {
                    // 保存データ存在エラー処置
                    if (ex is MobileResultException || (ex.InnerException as RestApiException)?.OriginalTypeName == typeof(MobileResultException).Name)
                    {
                        if (this.onlyDetailInput)
                        {
                            // データ取り込み画面から呼び出された場合は画面遷移させない
                            AllClear();                     // 画面クリア
                            this.ArticleInputActivation();  // 最初に戻す（呼び出し元画面ができていないので・・・）
                            return;
                        }

                        PopAsync();
                    }
                    else
                    {
                        // エラー解消待ち状態
                        if (errMessage.Contains(msg.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR)))
                        {
                            this.InputSlipListTransition(false);    // 入庫伝票入力未処理リストページに遷移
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
                }

                return;
            });
        }

        /// <summary>
        /// HT登録ボタン押下時処理
        /// </summary>
        private void RegistHT()
        {
            // Builds the full registration token as subscription ID, account code and stored token
            // joined by '&', mirroring the split in AddDetail.
            string resultToken = vmodel.LoginStatus.Subscription.ID + "&"
                + ((DataModel.Code.Code)vmodel.LoginStatus.Account.ID).CodeValue + "&" + token;

            ZSAPIAccess.Arrival_ResultAdd_Mobile(vmodel.LoginStatus, resultToken);

            // The register gate opens only when the call succeeded; a throw leaves it as
            // IsEnabledNextEventForRegister(false) set it.
            this.vcHelper.IsEnabledNextEventForRegister(true);
        }

        /// <summary>
        /// UIの設定
        /// </summary>
        private void SetUIItems()
        {
            // Sets captions and layout once at load. Rows for lot 1, lot 2 and location are hidden
            // when the warehouse settings do not use them, and EnableControls leaves hidden rows
            // alone because it checks the same settings.
            TitleLabel.Text = "入荷返品";
            ArticleTitleLabel.Text = ItemName.Instance[Items.ArticleCode];
            Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
            Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];
            Lot1Entry.Placeholder = ItemName.Instance[Items.Lot];
            Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2];

            // 品名は２行表示
            ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;              //無効表現(…)をケアする必要がある
            ArticleNameLabel.MaxLines = 2;

            // 基準単位は１行
            ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;              //無効表現(…)をケアする必要がある
            ArticleUnitLabel.MaxLines = 1;


            LocationEntry.Keyboard = Keyboard.Email; // 半角英数のキーボードを出す
            if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {   // ロケーション表示なし
                LocationSpaceLabel.IsVisible = false;
                LocationTitleLabel.IsVisible = false;
                LocationDisplayLabel.IsVisible = false;
                LocationEntry.IsVisible = false;
                LocationScanButton.IsVisible = false;
            }

            if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {   // Lot１表示なし
                Lot1SpaceLabel.IsVisible = false;
                Lot1TitleLabel.IsVisible = false;
                Lot1DisplayLabel.IsVisible = false;
                Lot1Entry.IsVisible = false;
                Lot1ScanButton.IsVisible = false;
            }

            if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {   // Lot２表示なし
                Lot2SpaceLabel.IsVisible = false;
                Lot2TitleLabel.IsVisible = false;
                Lot2DisplayLabel.IsVisible = false;
                Lot2Entry.IsVisible = false;
                Lot2ScanButton.IsVisible = false;
            }

            vcHelper.SetQuantityAndUnitColumn(DetailGrid3);
            vcHelper.SetQuantityAndUnitColumn(DetailGrid4);
            ps.SetQuantityKeyboard(QuantityEntry);
            vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);            // 戻るボタン
            vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);          // 切り替えボタン
            vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3); // 標準棚ボタン
            vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);                 // スキップボタン

        }
        /// <summary>
        /// 品目コード表示
        /// </summary>
        private void DispArticle()
        {
            // Same code and barcode placement as AfterArticleInputProcess, used when an existing
            // line is loaded for editing.
            if (vmodel.SystemSettings.ArticleCodeInputSearch)
            {
                // 品目コード入力検索が有効の場合は、バーコードはラベル表示
                this.ArticleEntry.Text = vcHelper.GetArticleCode();
                this.ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;

            }
            else
            {
                // 通常はバーコードがテキストボックス表示
                this.ArticleEntry.Text = this.vcHelper.resultDetail.Article.Barcode.CodeValue;
                this.ArticleCodeLabel.Text = vcHelper.GetArticleCode();
            }

            this.ArticleUnitLabel.Text = this.vcHelper.resultDetail.Article.Unit;
        }

        /// <summary>
        /// 品目コードのみデータを消す。
        /// </summary>
        private void ArticleDispClear()
        {
            // Clears the article and every quantity suggestion tied to it. EnableControls reads
            // resultDetail.Article on non-article steps, so an article must be set again before
            // leaving the article step.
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

            AttentionMessageCommonLabel.IsVisible = false;              //通常時は注意事項非表示
        }


        /// <summary>
        /// 入力内容を全て初期化
        /// </summary>
        private void AllClear()
        {
            // 明細のみで呼ばれた時は親画面の伝票を初期化
            if (this.onlyDetailInput)
            {
                // A page opened for detail entry only also clears the shared slip so the header
                // page does not keep stale data.
                this.vmodel.SlipDict["Q_ArrivalSlip"] = null;
            }

            // グループ管理対応. 初期値.
            Supplier supplier = new Supplier();
            // With a preferred supplier code saved on the device, the supplier is loaded and must
            // exist; otherwise the new slip starts with an empty supplier.
            if (!String.IsNullOrEmpty(initialSupplierCode))
            {
                supplier = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus, new SupplierCode(initialSupplierCode));
                if (supplier == null)
                {
                    throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_SUPPLIER.ToString());
                }
            }

            // 結果登録情報取得(HT 結果入力一括 取得API)
            this.arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
            this.arrivalResultSlip.SlipType = ArrivalResultSlipType.Return;
            arrivalResultSlip.Supplier = supplier;

            vcHelper.resultDetail = new ResultSlipDetail();

            // The token is emptied so AddDetail takes it from the new slip's registration token.
            this.token = "";
            this.locationCodeDefault = "";
            this.count = 0;
            CounterLabel.Text = "";
            this.Lot1Entry.Text = "";
            this.Lot2Entry.Text = "";
            this.LocationEntry.Text = "";
            this.StockStatusEntry.Text = "";
            this.QuantityEntry.Text = "";

            this.ArticleDispClear();
            vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ?
                                        InputMode.ArticleCode : InputMode.KeyCode;
        }


        /// <summary>
        /// 在庫状態選択にフォーカスを移動
        /// </summary>
        private void StockStatusSetFocus()
        {
            // The status step has no text entry, so the keyboard is hidden and focus goes to the
            // change button.
            this.QuantityEntry.HideSoftInputAsync(new System.Threading.CancellationToken());
            this.StockStatusEntry.IsVisible = true;
            this.StockStatusChangeButton.IsVisible = true;
            this.StockStatusChangeButton.Focus();
        }

        
        /// <summary>
        /// 数量表示
        /// ロット入力優先
        /// </summary>
        private void DispQuantity()
        {
            // ロット入力が優先
            this.QuantityEntry.Text = !String.IsNullOrEmpty(this.stockQuantityString) ?
                                        this.stockQuantityString :
                                      !String.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) ?
                                        vcHelper.labelPackageQuantityStringLotInput :
                                      vcHelper.labelPackageQuantityString;
        }

    /// <summary>
    /// Redraws the whole page for status: copies entry text to the display labels, chooses which
    /// entry or label and which scan buttons show, sets edit-mode colours and lot frame styles,
    /// sets the four footer roles, and passes them to the platform footer for the active entry.
    /// </summary>
    void EnableControls(PageStatus status)
    {
        FooterMenuType footerBack = FooterMenuType.Space;
        FooterMenuType footerSwitch = FooterMenuType.Space;
        FooterMenuType footerStdLocation = FooterMenuType.Space;
        FooterMenuType footerSkip = FooterMenuType.Space;

        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        StockStatusDisplayLabel.Text = StockStatusEntry.Text;

        // Typed quantity text is parsed for display; text that does not parse shows as a quantity
        // of 0.
        if (!string.IsNullOrEmpty(QuantityEntry.Text))
        {
            decimal qty = 0;
            decimal.TryParse(QuantityEntry.Text, out qty);
            var quantity = (DataModel.Common.Quantity)qty;
            QuantityDisplayLabel.Text = quantity.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }
        if (vmodel.ScanButtonOff == true) // スキャンボタンを非表示にする
        {
            ArticleScanButton.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        else
        {
            ArticleScanButton.IsVisible = (status == PageStatus.ArticleInput);
            Lot1ScanButton.IsVisible = (status == PageStatus.Lot1Input);
            Lot2ScanButton.IsVisible = (status == PageStatus.Lot2Input);
            LocationScanButton.IsVisible = (status == PageStatus.LocationInput);
        }
        if (vmodel.ScanButtonOffQuantity == true) // 数量のスキャンボタンを非表示にする
        {
            QuantityScanButton.IsVisible = false;
        }
        else
        {
            QuantityScanButton.IsVisible = (status == PageStatus.QuantityInput);
        }

        // The code label appears only off the article step. When codes are not displayed by
        // setting, it appears only after an ITF/JAN read, and the name label and dummy label
        // switch places.
        if (vmodel.SystemSettings.DisplayArticleCode == true)
        {
            ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput) ? true : false;
        }
        else
        {
            if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput) ? true : false;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
            ArticleInputModeDammyLabel.IsVisible = (status == PageStatus.ArticleInput) ? true : false;
            ArticleNameLabel.IsVisible = (status != PageStatus.ArticleInput) ? true : false;
        }

        InputSwitchButton.IsVisible = (status == PageStatus.ArticleInput) ? true : false;
        ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput) ? true : false;

        StockMinusLabel.IsVisible = (status == PageStatus.StockQuantityCheck) ? true : false;
        StockMinusLabel.Text = "在庫マイナス！";

        // Edit mode changes the title, tints the info areas and uses darker frames for the fixed
        // fields.
        if (operatingMode != Mode.Input)
        {
            TitleLabel.Text = "入荷返品 - 修正中";
            ScoreStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }
        else
        {
            TitleLabel.Text = "入荷返品";
            ScoreStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");

            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);

            // On non-article steps a lot the article does not use gets the second gray frame
            // style.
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

        // On a detail-only page the back button on the article step becomes a menu exit.
        if (onlyDetailInput == true && status == PageStatus.ArticleInput)
        {
            BackLabel.Text = "メニュー";
            footerBack = FooterMenuType.Menu;
        }
        else
        {
            BackLabel.Text = "戻る";
            footerBack = FooterMenuType.Back;
        }

        if (status == PageStatus.ArticleInput)
        {
            SkipLabel.Text = "登録";
            footerSkip = FooterMenuType.Register;
        }
        else
        {
            if (status == PageStatus.StockQuantityCheck)
            {
                SkipLabel.Text = "続行";
                footerSkip = FooterMenuType.Continue;
            }
            else
            {
                SkipLabel.Text = "SKIP";
                footerSkip = FooterMenuType.Skip;
            }
        }
        (string imageFile, string imageTitle) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
        if (status == PageStatus.ArticleInput)
        {
            (imageFile, imageTitle) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
        }
        SkipButton.Source = ImageSource.FromFile(imageFile);

        // 在庫呼出または入力切替ボタン制御
        footerSwitch = FooterMenuType.InputChange; // 入力切替
        (imageFile, imageTitle) = CommonFunc.GetFotterImageAndTitle(footerSwitch);
        // The stock call appears in the lot and location steps, and in the status step only in
        // Input mode.
        if (status == PageStatus.Lot1Input || status == PageStatus.Lot2Input || status == PageStatus.LocationInput || (status == PageStatus.StockStatusInput && operatingMode == Mode.Input))
        {
            footerSwitch = FooterMenuType.StockCall; // 在庫呼出
            (imageFile, imageTitle) = CommonFunc.GetFotterImageAndTitle(footerSwitch);
            SwitchLabel.Text = imageTitle;
            SwitchButton.Source = ImageSource.FromFile(imageFile);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            footerSwitch = FooterMenuType.InputAssist; // 入力アシスト
            (imageFile, imageTitle) = CommonFunc.GetFotterImageAndTitle(footerSwitch);
            SwitchLabel.Text = imageTitle;
            SwitchButton.Source = ImageSource.FromFile(imageFile);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }

        // 標準ロケーションまたは日付ヘルパーボタン制御
        if ((status == PageStatus.Lot1Input &&
            vmodel.SystemSettings!.UseDateInputHelperForLot1 == true) ||
            (status == PageStatus.Lot2Input &&
            vmodel.SystemSettings!.UseDateInputHelperForLot2 == true))
        {
            footerStdLocation = FooterMenuType.CalendarInput;
            (imageFile, imageTitle) = CommonFunc.GetFotterImageAndTitle(footerStdLocation);
            StdLocationLabel.Text = imageTitle;
            StdLocationButton.Source = ImageSource.FromFile(imageFile);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else if (status == PageStatus.LocationInput && !string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
        {
            footerStdLocation = FooterMenuType.StandardLocation;
            (imageFile, imageTitle) = CommonFunc.GetFotterImageAndTitle(footerStdLocation);
            StdLocationLabel.Text = imageTitle;
            StdLocationButton.Source = ImageSource.FromFile(imageFile);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else
        {
            StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
        }

        // Skip is hidden on the article step until at least one line exists, and always on the
        // quantity step; in the lot steps it is hidden when that lot is required.
        if ((status == PageStatus.ArticleInput && count <= 0) || status == PageStatus.QuantityInput)
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
        }
        else
        {
            if (status == PageStatus.Lot1Input)
            {
                SkipButton.IsVisible = (vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Required) ? false : true;
                SkipLabel.IsVisible = (vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Required) ? false : true;
            }
            else if (status == PageStatus.Lot2Input)
            {
                SkipButton.IsVisible = (vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Required) ? false : true;
                SkipLabel.IsVisible = (vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Required) ? false : true;
            }
            else
            {
                SkipButton.IsVisible = true;
                SkipLabel.IsVisible = true;
            }
        }

        ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
        ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);

        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1Entry.IsVisible = (status == PageStatus.Lot1Input);
            Lot1DisplayLabel.IsVisible = (status != PageStatus.Lot1Input);
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2Entry.IsVisible = (status == PageStatus.Lot2Input);
            Lot2DisplayLabel.IsVisible = (status != PageStatus.Lot2Input);
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = (status == PageStatus.LocationInput);
            LocationDisplayLabel.IsVisible = (status != PageStatus.LocationInput);
        }
        StockStatusChangeButton.IsVisible = (status == PageStatus.StockStatusInput);
        StockStatusEntry.IsVisible = (status == PageStatus.StockStatusInput);
        StockStatusDisplayLabel.IsVisible = (status != PageStatus.StockStatusInput);
        // Statuses with code "00", or codes not found in the full list, get a white background;
        // other statuses use their own RGB colour inside a fixed gray border.
        if (vcHelper.resultDetail != null && vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
        {
            // FirstOrDefault gives null when the detail's status code is missing from
            // stockStatusAllObjectList, and that status keeps the white background.
            var stockStatus = stockStatusAllObjectList.Where(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue)
                .FirstOrDefault();
            if (stockStatus != null && stockStatus.Code.CodeValue != "00")
            {
                ps.SetBackColor(StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xDD, 0xDD, 0xDD), 2, new Microsoft.Maui.Graphics.Color(stockStatus.ColorR, stockStatus.ColorG, stockStatus.ColorB));
            }
            else
            {
                ps.SetBackColor(StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xDD, 0xDD, 0xDD), 2, Colors.White);
            }
        }
        else
        {
            ps.SetBackColor(StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xDD, 0xDD, 0xDD), 2, Colors.White);
        }

        QuantityEntry.IsVisible = (status == PageStatus.QuantityInput);
        QuantityDisplayLabel.IsVisible = (status != PageStatus.QuantityInput);

        // The status and stock check steps return no entry, so the platform footer is not updated
        // on them.
        var entryObject = GetCurrentEntry();
        if (entryObject is not null)
        {
            ps.SetFooterManu(entryObject, (BackButton.IsVisible) ? footerBack : FooterMenuType.Space,
                (SwitchButton.IsVisible) ? footerSwitch : FooterMenuType.Space,
                (StdLocationButton.IsVisible) ? footerStdLocation : FooterMenuType.Space,
                (SkipButton.IsVisible) ? footerSkip : FooterMenuType.Space);
        }
    }

    public InputView? GetCurrentEntry()
    {
        // Maps the current step to its entry. The status and stock check steps return null, and
        // callers skip keyboard work for them.
        InputView? entryObject = null;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                entryObject = ArticleEntry;
                break;
            case PageStatus.Lot1Input:
                entryObject = Lot1Entry;
                break;
            case PageStatus.Lot2Input:
                entryObject = Lot2Entry;
                break;
            case PageStatus.LocationInput:
                entryObject = LocationEntry;
                break;
            case PageStatus.QuantityInput:
                entryObject = QuantityEntry;
                break;
            default:
                break;
        }
        return entryObject;
    }

    public ScannerTargetItem GetScannerTargetItem()
    {
        // Tells the scanner page which field it is reading for. On the article step this follows
        // the current article input mode.
        var sti = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    sti = ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    sti = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    sti = ScannerTargetItem.Keycode;
                }
                break;

            case PageStatus.Lot1Input:
                sti = ScannerTargetItem.Lot1;
                break;
            case PageStatus.Lot2Input:
                sti = ScannerTargetItem.Lot2;
                break;
            case PageStatus.LocationInput:
                sti = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                sti = ScannerTargetItem.Quantity;
                break;
        }
        return sti;
    }

    private bool IsInputHeader(ArrivalResultSlip slip)
    {
        // Reports whether the slip header holds user data: a supplier differing from the preferred
        // one, or any supplier when none is preferred, or a non-empty work number, original number
        // or outline. Back uses it to decide whether to warn.
        if (!string.IsNullOrEmpty(initialSupplierCode))
        {
            var initialSupplierCodeObj = new SupplierCode(initialSupplierCode);
            
            if (slip.Supplier.Code.CodeValue != initialSupplierCodeObj.CodeValue)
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

    void SearchStockTransition(bool isActivation = true)
    {
        // 入荷返品時、在庫照会を行い、在庫状態を調べる。

        var stockSearchCondition = new StockSearchCondition();
        stockSearchCondition.Warehouse = vmodel.LoginStatus.Warehouse;
        stockSearchCondition.ArticleBarcodeEqual = vcHelper.resultDetail!.Article.Barcode;

        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            stockSearchCondition.Lot1Equal = vcHelper.resultDetail!.Lot;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            stockSearchCondition.Lot2Equal = vcHelper.resultDetail!.Lot2;
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            stockSearchCondition.LocationCodeEqual = vcHelper.resultDetail!.Location.LocationCode;
        }

        var ret = ZSAPIAccess.Stock_Search(vmodel.LoginStatus, stockSearchCondition, null);

        vcHelper.stockStatusList = new List<StockStatus>();
        foreach (var stock in ret.Results)
        {
            // A status is skipped once it is in the list. Stocks whose lots do not match the
            // entered lots exactly are also skipped. Example: A (lot X), A (lot X), B (lot Y) with
            // lot X entered gives [A].
            var stockStatusList = vcHelper.stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue);
            if (stockStatusList.Count == 0)
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    // ロットを検索軸にした在庫一覧と入力ロットは一致すること
                    if (stock.Lot != vcHelper.resultDetail!.Lot)
                    {
                        continue;
                    }
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if (stock.Lot2 != vcHelper.resultDetail!.Lot2)
                    {
                        continue;
                    }
                }
                vcHelper.stockStatusList.Add(stock.Status);
            }
        }

        if (vcHelper.stockStatusList.Count >= 1)
        {
            vcHelper.resultDetail!.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
            StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;

            if (isActivation == true)
            {
                QuantityInputActivation(isWait: false);
            }
        }
        else
        {
            // With no matching stock, copies of all known statuses are offered. If that list has
            // not finished loading it is empty, and the status activation then throws.
            stockStatusAllObjectList.ForEach(s => vcHelper.stockStatusList!.Add(s.Clone() as StockStatus));

            if (isActivation == true)
            {
                StockStatusInputActivation();
            }
        }
    }

    /// <summary>
    /// Opens the list page. With isDataSet it first publishes the slip, its details and the entered
    /// articles; returning runs InputSlipListResult.
    /// </summary>
    async void InputSlipListTransition(bool isDataSet = false)
    {
        try
        {
            TransitionButtonEnabled(false);

            if (isDataSet == true)
            {
                vmodel.SlipDict["Q_ArrivalSlip"] = arrivalResultSlip;

                vmodel.SlipDetailListOfDict["Q_ArrivalSlip"] = arrivalResultSlip.Details;

                vmodel.MasterListOfDict["Q_Article"] = articles.Cast<Master>().ToList();
            }

            var inputSlipListPage = new Views.Common.InputSlipListPage(Views.Common.InputSlipListPage.Mode.ArrivalReturn, false);
            inputSlipListPage.AfterDisappearing = InputSlipListResult;
            await Navigation.PushAsync(inputSlipListPage, animated: false);

            // In edit mode the fields are cleared half a second after the push, so the page is
            // back on the article step when the list closes.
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
            await Task.Delay(1000).ContinueWith(t => // ボタン連打対策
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
    /// Pulls back any slip and details the list page changed and refreshes the line count. If the
    /// user chose a line, it is loaded in edit mode and placed on the status step.
    /// </summary>
    private void InputSlipListResult()
    {
        // 要求取得用スリップがあれば取得
        if (vmodel.SlipDict["Q_ArrivalSlip"] != null)
            arrivalResultSlip = vmodel.SlipDict["Q_ArrivalSlip"] as ArrivalResultSlip;
        if (vmodel.SlipDetailListOfDict["Q_ArrivalSlip"] != null)
            arrivalResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ArrivalSlip"];

        // A failed send left isRetry true; the half-entered line is dropped and isRetry is reset.
        if (isRetry == true)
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

        count = arrivalResultSlip.Details.Count;
        int printNum = Math.Min(count, 999);
        CounterLabel.Text = printNum > 0 ? $"{printNum}行" : "";
        if (vmodel.SlipDetailDict.TryGetValue("Q_ArrivalSlip", out SlipDetail slipDetail) && slipDetail != null && slipDetail.Article.Barcode.CodeValue != "")
        {
            // 商品情報が渡された場合
            vmodel.DetailNo = slipDetail.DetailNo;
            vcHelper.resultDetail = slipDetail.Clone() as SlipDetail;
            DispArticle();

            // 商品共通注意事項
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            var imageUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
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
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            vcHelper.ArticleInputITFJANbowlData = "";

            // ロットあり倉庫の場合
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
                // The edited line's location becomes the default for a skipped location entry.
                locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;    // 初期表示ロケ保持
            }

            // 初期表示保持
            stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
            DispQuantity();
            // The passed detail is consumed so returning again does not reopen it.
            vmodel.SlipDetailDict["Q_ArrivalSlip"] = null;

            operatingMode = Mode.Edit;

            // 在庫情報取得
            // 渡された情報のままだと在庫状態遷移が不正しくなるのでとりなおし
            var stockStatusCodePassed = vcHelper.resultDetail.StockStatus.Code.CodeValue;
            SearchStockTransition(false);
            vcHelper.resultDetail.StockStatus.Code.CodeValue = stockStatusCodePassed;
            var stockStatus = stockStatusAllObjectList.FirstOrDefault(x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            StockStatusEntry.Text = stockStatus != null ? stockStatus.Name : vcHelper.resultDetail.StockStatus.Name;

            StockStatusInputActivation();
        }
        else
        {
            EnableControls(pageStatus);
        }
    }
    private void PopAsync()
    {
        // Clears the page, which fetches a new slip, before detaching from the shared view model
        // and popping; OnPageResult runs last.
        AllClear();
        vmodel.PropertyChanged -= Vmodel_PropertyChanged; //解除しておかないと素朴なメモリリーク
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }

    private void loadDefaultValues()
    {
        // An empty preferred supplier code means no preferred supplier.
        initialSupplierCode = Preferences.Get("InitialSupplierCode", "");
    }

        /// <summary>
        /// Step order matches the normal input flow; StockQuantityCheck is entered only from a
        /// quantity that would leave stock short.
        /// </summary>
        private enum PageStatus
        {
            ArticleInput,       // 条件入力
            Lot1Input,          // ロット入力欄1
            Lot2Input,          // ロット入力欄2
            LocationInput,      // ロケーション入力欄
            StockStatusInput,   // 在庫ステータス入力欄
            QuantityInput,      // 数量入力欄
            StockQuantityCheck  // 在庫数量再確認
        }

        /// <summary>
        /// Input adds new lines; Edit changes a line loaded from the list page.
        /// </summary>
        public enum Mode
        {
            Input, Edit
        }
}
}
