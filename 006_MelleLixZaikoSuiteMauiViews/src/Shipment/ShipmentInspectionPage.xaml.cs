/*
 * Runs shipment inspection of one indication slip from the view model: the user confirms an
 * article, then whichever of lot 1, lot 2, location, stock status and quantity are in use, and
 * each value narrows candidate lines by server search into detailList until Detailfixed picks
 * targetIndicationDetail. PageStatusUpdate routes every event string to the handler for the
 * current pageStatus, and the *Activation methods change step and redraw through EnableControls. A
 * confirmed quantity reaches RegistProcess, whose server working status either closes the page or
 * reloads the slip and, while the line stays open, sets isInspectionWorking to preload later
 * entries from it.
 */
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls.PlatformConfiguration;
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using Newtonsoft.Json.Linq;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Maui.Alerts;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using static MelleLix.ZaikoSuite.Maui.Common.ErrInfo;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System.Threading;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using static MelleLix.ZaikoSuite.Maui.CommonViewModel;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Login;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

    public partial class ShipmentInspectionPage : ContentPage,IBasePage,IArticleInputPage
    {
    #region フィールド・コンストラクタ
    /// <summary>
    /// 画面を閉じたときに呼ぶ処理
    /// </summary>
    public Action OnPageResult { get; set; }

    /// <summary>
    /// プラットフォームサービス
    /// </summary>
    private PlatformService ps;

    /// <summary>
    /// ロード完了
    /// </summary>
    private bool isLoaded = false;

    /// <summary>
    /// 検品登録中（二重登録防止）
    /// </summary>
    private bool isInspectionWorking = false;

    /// <summary>
    /// 検品対象の明細番号
    /// </summary>
    private int targetIndicationDetailNo = 0;

    /// <summary>
    /// 検品の作業状態（サーバーから返る）
    /// </summary>
    private ResultWorkingStatus workingStatus = ResultWorkingStatus.None;

    /// <summary>
    /// 検品開始日時（サーバー日時）
    /// </summary>
    private DateTime startTime = DateTime.MinValue;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ShipmentInspectionPage()
    {
        // InitializeComponent has to run first because every named control used below, and by the
        // Loaded handler, is created by it.
        InitializeComponent();
        // The view model is a process-wide singleton shared with other pages, so the handler
        // attached next stays subscribed until PopAsync detaches it; Vmodel_PropertyChanged
        // therefore checks that this page is the current one before reacting.
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        // VCHelper is built over this page and supplies the PlatformService kept in ps, so ps is
        // only usable after this line; both are used for entry styling, focus handling and footer
        // menus throughout the page.
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // Loaded can fire again when the page reappears, so isLoaded splits first-time setup (UI
        // items, slip, counter, start time, article input) from the later case, which only redraws
        // the controls for the step that was active.
        Loaded += (_, _) =>
        {
            // 入力ボックスの終了時イベントと枠
            List<Entry> entryList = [ArticleEntry, Lot1Entry, Lot2Entry, LocationEntry, QuantityEntry];
            // Every editable entry reports completion as the same EL_InputCompleted event, and
            // PageStatusUpdate decides from pageStatus which step it belongs to; StockStatusEntry
            // is not in this list, so its completion is not wired through this call.
            foreach (var entry in entryList)
            {
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            // The display labels stand in for the entries of steps that are not active; they get a
            // gray frame and are made unfocusable so a tap cannot put the cursor into them.
            foreach (var label in new InputView[] { ArticleDisplayLabel, Lot1DisplayLabel, Lot2DisplayLabel, LocationDisplayLabel, StockStatusDisplayLabel, QuantityDisplayLabel })
            {
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                ps.SetUnfocusableEntry(label);
            }

            if (!isLoaded)
            {
                // SetUIItems hides the lot and location rows that the warehouse settings switch
                // off before any step logic looks at their visibility.
                SetUIItems();
                vcHelper.ViewLoaded();

                // 伝票を取得して検品を始める
                if (vmodel.SlipDict.TryGetValue("Q_ShipmentSlip", out var slip) && slip != null)
                {
                    // The as cast leaves indicationSlip null when the stored slip is not a
                    // ShipmentIndicationSlip, and StartInspection then shows the counter as
                    // 000/000.
                    indicationSlip = slip as ShipmentIndicationSlip;
                }
                StartInspection(indicationSlip);
                // startTime comes from the server clock rather than the device and is sent with
                // every quantity registration in RegistHT.
                startTime = ZSAPIAccess.Helper_GetSystemDateTime(vmodel.LoginStatus);

                try
                {
                    // ArticleCodeInputSearch picks whether article entry starts in article-code or
                    // key-code mode; AllClear restores the same default when the page closes.
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    // A fresh resultDetail holds the values entered for the line being inspected;
                    // later steps write their confirmed values into it.
                    vcHelper.resultDetail = new ResultSlipDetail();
                    // 検品は品目から始める（ロケーションは品目・ロットで明細を絞った後に入力する）
                    ArticleInputActivation();
                }
                catch (Exception ex)
                {
                    // closePage is true here, so after the alert the page is popped unless the
                    // message is one of the login conflicts, which open the logout page instead.
                    ExceptionHandling(ex, true);
                }
                isLoaded = true;
            }
            else
            {
                // On a later Loaded only the controls are refreshed for the current pageStatus; no
                // data is reloaded and the step is not reset.
                EnableControls(pageStatus);
            }
        };
    }

    /// <summary>
    /// 倉庫間出荷（ブラインド指示）の検品が完了したとき、入荷先倉庫への入荷も登録できる完了画面を出す
    /// </summary>
    /// <param name="resultSlip">登録された出荷実績伝票</param>
    private Task ConvertBlindSlip(ShipmentResultSlip resultSlip)
    {
        // The message has to be shown on the main thread because RegistProcess starts this method
        // from Task.Run; the message also shows the result slip number, and its OK callback closes
        // the page through PopAsync.
        return MainThread.InvokeOnMainThreadAsync(() =>
        {
            vcHelper.ShowCompleteMessage2("検品完了", "全て検品済です", resultSlip.SlipNo, () =>
            {
                PopAsync();
            });
        });
    }

    /// <summary>
    /// 検品対象の指示明細（ロット未入力の可否判定に使う）
    /// </summary>
    public IndicationSlipDetail GetTargetIndicationDetail()
    {
        // Returns the shared field as it stands: the line chosen by the last Detailfixed, or the
        // blank IndicationSlipDetail that ArticleInputActivation sets outside inspection.
        return targetIndicationDetail;
    }

    /// <summary>
    /// 共有 ViewModel のプロパティ変更（機能キー、受信データ、入力確定）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Every page subscribed to the singleton view model receives the same notifications, so
        // only the shell's current page may act on them.
        var currentPage = (Application.Current?.MainPage as AppShell)?.CurrentPage;
        // Before the first Loaded finishes, the controls and the slip are not ready, so
        // notifications are ignored until isLoaded is set.
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
                // Each function key acts only while the matching footer button is visible, so a
                // key cannot trigger an action EnableControls hid for the current step; the
                // handlers get null sender and args, which none of them read.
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
                // Raw key data is passed straight to VCHelper.KeyRecv; the page itself moves
                // forward only when CompletedKeyData changes.
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            case nameof(vmodel.CompletedKeyData):
                // A completed key entry is treated like pressing Enter in the active entry, and
                // the current step's handler decides what that means.
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }
    #endregion

        /// <summary>
    /// 背景タップ時のイベント
    /// </summary>
    private void background_Tapped(object sender, TappedEventArgs e)
        {
            // A tap on the background first closes the soft keyboard of whichever entry belongs to
            // the current step; GetCurrentEntry returns null for stock status and stock check,
            // which skips this.
            InputView? entry = GetCurrentEntry();
            if (entry is ITextInput textInput)
            {
                textInput.HideSoftInputAsync(CancellationToken.None);
            }
            #region 入力されたポイントがどのGridの範囲かチェックする

            // Only the grid and scan button of the active step are hit-tested; StockStatusInput
            // and StockQuantityCheck have no scan button, so a tap there only hides the keyboard.
            Grid? grid = null; 
            Border? buttonBorder = null;
            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    grid = DetailGrid1;
                    buttonBorder = ArticleScanButton;
                    break;
                case PageStatus.Lot1Input:
                    grid = DetailGrid2;
                    buttonBorder = Lot1ScanButton;
                    break;
                case PageStatus.Lot2Input:
                    grid = DetailGrid3;
                    buttonBorder = Lot2ScanButton;
                    break;
                case PageStatus.LocationInput:
                    grid = DetailGrid4;
                    buttonBorder = LocationScanButton;
                    break;
                case PageStatus.QuantityInput:
                    grid = DetailGrid6;
                    buttonBorder = QuantityScanButton;
                    break;
                case PageStatus.StockQuantityCheck:
                    break;
                default:
                    break;
            }

            if (grid != null && buttonBorder != null)
            {
                // The scan button's bounds are widened by the medium horizontal margin on every
                // side, so a tap slightly outside the border still counts. Example: a 40x40 button
                // at (100,10) with margin 8 accepts taps from (92,2) to (148,58).
                double margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
                // GetPosition gives the tap relative to the step's grid, while Bounds is relative
                // to the button's parent, so the two match only while the scan button sits
                // directly in that grid.
                var gridTappedPoint = e.GetPosition(grid);
                Rect? buttonPoint = null;
                // A hidden scan button (for example with ScanButtonOff, or after text was typed)
                // leaves buttonPoint null, so the tap never opens the scanner.
                if (buttonBorder.IsVisible)
                {
                    buttonPoint = new Rect(buttonBorder.Bounds.X - margin, buttonBorder.Bounds.Y - margin, buttonBorder.Width + margin * 2, buttonBorder.Height + margin * 2);
                }

                if (gridTappedPoint != null && buttonPoint != null)
                {
                    if (buttonPoint.Value.Contains(gridTappedPoint.Value.X, gridTappedPoint.Value.Y))
                    {
                        // A hit is forwarded to the same handler the scan button uses, so tapping
                        // near the button behaves exactly like tapping it.
                        ScanButton_Clicked(sender, e);
                    }
                }
            }

            #endregion
        }

        #region ボタン制御 
        /// <summary>
        /// 遷移系ボタンの使用可不可を設定する
        /// </summary>
        /// <param name="isEnabled">true:使用可 / false:使用不可</param>
        private void TransitionButtonEnabled(bool isEnabled = true)
        {
            // The four footer buttons and their labels are switched together; StockReference and
            // QuantityInputAssist turn them off while a pushed page opens and back on one second
            // later, so a second tap cannot push another page meanwhile.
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


        #region 入力後の処理

        /// <summary>
        /// 品目の入力後処理
        /// </summary>
        private void ArticleInputProcess(string inputData, string bartype)
        {
            // Confirms an article entry: rejects an empty value, looks the article up through
            // VCHelper, then either opens the selection page for several hits or shows the article
            // and moves to the next step; any failure clears the entry and returns to article
            // input.
            try
            {
                // An empty entry is reported as a plain message, caught below, where the entry is
                // cleared and article input is re-entered.
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力してください");
                }

                // The OK beep is played here only when vcHelper.scanned is false.
                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }
                // ArticleInputAsync reports through the callback; false means no usable article,
                // so the entry is cleared and, unless an inspection line is in progress,
                // targetIndicationDetailNo is reset so the next article is not held to the old
                // line.
                vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (bool result) =>
                {
                    if (result == false)
                    {
                        ArticleEntry.Text = "";
                        if (!isInspectionWorking)
                        {
                            targetIndicationDetailNo = 0;
                        }
                        ArticleInputActivation();
                        return;
                    }
                    try
                    {
                        // When the selection page is opened, TransitionKeyCodeInputForInspection
                        // returns true and AfterArticleInputProcess is left to the
                        // EL_Article_Select event raised after the user picks an article.
                        if (!TransitionKeyCodeInputForInspection())
                        {
                            AfterArticleInputProcess();
                        }                        
                    }
                    catch (Exception e)
                    {
                        result = false;
                        ExceptionHandling(e);
                    }
                    // IsEnabledNextEvent(true) is the same helper the *InputOperation handlers
                    // query before acting on Enter, Skip, Register or Back; it is called after the
                    // callback's work, whether that work succeeded or failed.
                    vcHelper.IsEnabledNextEvent(true);
                });
                
            }
            catch (Exception e)
            {
                // A synchronous failure, such as the empty-entry message, is handled like a false
                // lookup result before the error alert is shown.
                ArticleEntry.Text = "";
                if (!isInspectionWorking)
                {
                    targetIndicationDetailNo = 0;
                }
                ArticleInputActivation();
                ExceptionHandling(e);
            }
        }

        /// <summary>
        /// 指示モード（入力キーコード）
        /// </summary>
        public bool TransitionKeyCodeInputForInspection()
        {
            // Returns true only when it has opened the article selection page; the work that
            // follows a pick runs later in that page's Disappearing handler.
            bool result = false;
            // The selection page is considered only when the article did not come from a QR/GS1
            // code that already resolved a barcode; a QR/GS1 scan with a known barcode returns
            // false at once.
            if (!CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType) || string.IsNullOrEmpty(vcHelper.resultDetail.Article.Barcode.CodeValue))
            {
                // Several search hits always need a choice, and in article-name mode even a single
                // hit goes through the list. Example: ArticleSearchCount 1 in KeyCode mode returns
                // false and the caller shows the article directly.
                if (vcHelper.ArticleSearchCount > 1 || (vcHelper.articleInputMode == InputMode.ArticleName && vcHelper.ArticleSearchCount == 1))
                {
                    // The selection page is pushed on the main thread; the rest of this method
                    // does not wait for it and returns true right away.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var mes = new InputHelp.ArticleSelectPage();
                        await Navigation.PushAsync(mes, false);
                        // The handler is attached after PushAsync returns, which is before the
                        // user can leave the selection page, so the pick is not missed.
                        mes.Disappearing += ((_, _) =>
                        {
                            // An auto-logout also closes the selection page; its result is then
                            // ignored so no server call runs during logout.
                            if (AutoLogoutManager.IsAutoLogOut)
                                return;

                            var selectedItem = mes.SelectedArticle;
                            // No selection means the user left the list; the page stays in its
                            // current step with the previous entry state.
                            if (selectedItem == null)
                            {
                                return;
                            }

                            try
                            {
                                // The chosen barcode is fetched again with Article_Select, and
                                // that record becomes the result article before it is checked
                                // against the slip.
                                vcHelper.resultDetail.Article = ZSAPIAccess.Article_Select(vmodel.LoginStatus, selectedItem.Barcode, vmodel.SystemSettings);
                                // CheckInputArticle rejects a barcode that differs from the target
                                // line and refreshes detailList before the callback runs, so the
                                // callback only runs for an accepted article.
                                CheckInputArticle(vcHelper.resultDetail.Article, () =>
                                {
                                    // For a QR/GS1 scan, lots that arrived with the code are
                                    // checked against the slip, but only those that both the
                                    // warehouse and the article use; lot 1 is checked first
                                    // because the lot 2 search reads resultDetail.Lot.
                                    if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                                    {
                                        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                        {
                                            if (CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                            {
                                                CheckInputLot1(vcHelper.resultDetail.Lot);
                                            }
                                        }

                                        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                        {
                                            if (CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                            {
                                                CheckInputLot2(vcHelper.resultDetail.Lot2);
                                            }
                                        }
                                    }

                                    #region ITF・JANbowlデータ変換
                                    // When DisplayITF is on and the bar type is one of the three
                                    // listed values, PackagedQuantity is taken from whichever of
                                    // the article's three ITF codes equals the kept input data;
                                    // with no match it stays unchanged.
                                    if (vmodel.SystemSettings.DisplayITF)
                                    {
                                        if (vcHelper.ArticleBarType == 64 ||
                                            vcHelper.ArticleBarType == 16384 ||
                                            vcHelper.ArticleBarType == 8192)
                                        {
                                            if (vcHelper.resultDetail.Article.ITFCode1 == vcHelper.ArticleInputITFJANbowlData)
                                            {
                                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                                            }
                                            else if (vcHelper.resultDetail.Article.ITFCode2 == vcHelper.ArticleInputITFJANbowlData)
                                            {
                                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                                            }
                                            else if (vcHelper.resultDetail.Article.ITFCode3 == vcHelper.ArticleInputITFJANbowlData)
                                            {
                                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                                            }
                                        }
                                    }
                                    // The JANbowl block works like the ITF one with its own bar
                                    // types and codes, but on no match it clears the kept data,
                                    // which EnableControls reads when deciding whether to show
                                    // ArticleCodeLabel.
                                    if (vmodel.SystemSettings.DisplayJANbowl)
                                    {
                                        if (vcHelper.ArticleBarType == 32 ||
                                            vcHelper.ArticleBarType == 16 ||
                                            vcHelper.ArticleBarType == 4 ||
                                            vcHelper.ArticleBarType == 8)
                                        {
                                            if (vcHelper.resultDetail.Article.JANbowlCode1 == vcHelper.ArticleInputITFJANbowlData)
                                            {
                                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                                            }
                                            else if (vcHelper.resultDetail.Article.JANbowlCode2 == vcHelper.ArticleInputITFJANbowlData)
                                            {
                                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                                            }
                                            else if (vcHelper.resultDetail.Article.JANbowlCode3 == vcHelper.ArticleInputITFJANbowlData)
                                            {
                                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                                            }
                                            else
                                            {
                                                vcHelper.ArticleInputITFJANbowlData = "";
                                            }
                                        }
                                    }
                                    #endregion

                                    // scanData is set to the chosen barcode before the event is
                                    // raised; PageStatusUpdate routes it by the current
                                    // pageStatus, and ArticleInputOperation handles the selection
                                    // by running AfterArticleInputProcess.
                                    vcHelper.scanData = selectedItem.Barcode.CodeValue;
                                    this.PageStatusUpdate(VCHelper.EL_ARTICLE_SELECT);
                                });
                            }
                            catch (Exception e)
                            {
                                // Errors raised inside the Disappearing handler are moved back
                                // onto the main thread, where the entry is cleared, the target is
                                // reset outside inspection, and article input is re-entered after
                                // the alert.
                                Task.Run(() => MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    ArticleEntry.Text = "";
                                    if (!isInspectionWorking)
                                    {
                                        targetIndicationDetailNo = 0;
                                    }

                                    ExceptionHandling(e, false, () =>
                                    {
                                        ArticleInputActivation();
                                    });
                                }));
                            }
                        });
                    });

                    // true is returned as soon as the page is scheduled, even though the pick
                    // happens later; the caller uses it only to skip AfterArticleInputProcess.
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// 品目の入力後処理（通常）
        /// </summary>
        private void AfterArticleInputProcess()
        {
            // Shows the confirmed article and picks the next step; it does nothing when no article
            // was resolved or its barcode is empty, leaving the page in article input.
            if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
            {
                #region 品目名の下に表示する情報
                // The picture is shown only when the setting is on and the article has an image
                // URL; the name then gets up to four lines beside it, and ArticleInputActivation
                // puts it back to two outside inspection.
                string iconUri = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
                if (vmodel.SystemSettings.SearchConditionShowPicture && iconUri != "")
                {
                    ArticleNameLabel.MaxLines = 4;
                    ArticleBorder.IsVisible = true;
                    ArticleImage.IsVisible = true;
                    ArticleImage.Source = iconUri;
                }
                else
                {
                    ArticleBorder.IsVisible = false;
                    ArticleImage.IsVisible = false;
                    ArticleImage.Source = null;
                }
                #endregion

                //マスタ表示
                if (vmodel.SystemSettings.ArticleCodeInputSearch)
                {
                    // With ArticleCodeInputSearch the entry shows the article code and the
                    // secondary label the barcode, otherwise the other way round; a single space
                    // is used when GetArticleCode returns an empty string.
                    ArticleDisplayLabel.Text = ArticleEntry.Text = (vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ");
                    ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                }
                else
                {
                    ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                    ArticleCodeLabel.Text = (vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ");
                }
                ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

                //共通注意メッセージ
                if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                {
                    // [CRLF] markers in the master text become real line breaks. These labels are
                    // only turned on here; ArticleDispClear is what hides them again.
                    AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                    AttentionMessageCommonLabel.IsVisible = true;
                }

                //出荷注意メッセージ
                if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
                {
                    AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                    AttentionMessageShipmentLabel.IsVisible = true;
                }

                ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

                #region ラベル票数の取得
                // For bar types that IsLabelQuantityBarcodeType accepts, a quantity read with the
                // article is moved into labelPackageQuantityString and cleared from the result, so
                // it only pre-fills the quantity entry through DispQuantity. Example: a decoded 12
                // becomes that string and resultDetail.Quantity becomes 0.
                if ((CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType)) && vcHelper.resultDetail.Quantity != 0)
                {
                    vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                    vcHelper.resultDetail.Quantity = 0;
                }
                else
                {
                    vcHelper.labelPackageQuantityString = "";
                }
                #endregion

                #region 不要なピッキングロット入力欄に値がセットされないようにするクリア
                // With QR/GS1 input the lots arrived with the article, so unused lots are cleared,
                // required lots are checked, the entries are filled, and the lot steps are skipped
                // in favour of location, stock status or quantity.
                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                {
                    CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
                    #region 必須入力ロットデータチェック

                    string messageText;
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        // A non-empty text from CheckLotRequired stops the step with that message;
                        // the caller's catch shows it and the page stays in article input.
                        if ((messageText = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1)) != "")
                        {
                            throw new Exception(messageText);
                        }
                    }
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        if ((messageText = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2)) != "")
                        {
                            throw new Exception(messageText);
                        }
                    }
                    #endregion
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
                        LocationInputActivation(false);
                    }
                    else
                    {
                        // The stock-status step is used when ShipmentNormalStockStatusSelectable
                        // is on or the slip type is not Normal; otherwise quantity input follows
                        // directly. The same test recurs across the page wherever the step order
                        // or stock-status display is decided.
                        if (!(vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || (indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)))
                        {
                            QuantityInputActivation(false);
                        }
                        else
                        {
                            StockStatusInputActivation(false);

                        }
                    }

                }
                else
                {
                    // For ordinary input the next step is the first one in use, in the order lot
                    // 1, lot 2, location, then stock status or quantity; a lot step needs both the
                    // warehouse setting and the article's own lot flag.
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1InputActivation(false);
                    }
                    else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2InputActivation(false);
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation(false);
                    }
                    else if (!(vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || (indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)))
                    {
                        QuantityInputActivation(false);
                    }
                    else
                    {
                        StockStatusInputActivation(false);

                    }
                }
                #endregion

                // Name search is a one-shot mode: once an article is confirmed, the mode falls
                // back to the default chosen by ArticleCodeInputSearch.
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                }
            }
        }


        /// <summary>
        /// QR/GS1品目バーコードのセット
        /// </summary>
        public void SetQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, InputMode inputMode, bool checkLot, Action<bool> afterSetData)
        {
            // Takes a decoded QR/GS1 code: finds the article, applies its quantity and ITF
            // packaged quantity, optionally validates the lots against the slip, and reports
            // through afterSetData whether the data was accepted.
            try
            {
                // The search result is also stored in ArticleSearchList on VCHelper before its
                // size decides the path.
                var articlelist = CommonFunc.GetArticle(vmodel.LoginStatus, qrGs1Data.barcode, inputMode, vmodel.SystemSettings);
                vcHelper.ArticleSearchList = articlelist;

                // No hit leaves an empty Article in the result and throws the UNMATCH_ARTICLE code
                // name; ExceptionHandling turns that into text and shows the mis-shipment alert.
                if (articlelist.Count == 0)
                {
                    #region エラー表示
                    vcHelper.resultDetail.Article = new();
                    ErrInfo.ErrCode errType = ErrInfo.ErrCode.UNMATCH_ARTICLE;

                   throw new Exception(errType.ToString());
                    #endregion
                }

                // A single hit is first checked by CheckInputArticle, which also fills detailList;
                // if that check throws, the callback and the lot handling below do not run.
                if (articlelist.Count == 1)
                {
                    CheckInputArticle(articlelist[0], () => 
                    {
                    vcHelper.resultDetail.Article = articlelist[0];
                    // TryParse leaves 0 when the code carries no quantity or a non-numeric one,
                    // and that value is passed to DecimalCheck before being stored.
                    decimal.TryParse(qrGs1Data.quantity, out decimal quantity);
                    vcHelper.DecimalCheck(quantity);
                    vcHelper.resultDetail.Quantity = quantity;
                        #region ITF・JANbowlデータ変換
                        // In this method GS1 input is matched against the article's ITF codes to
                        // set PackagedQuantity; QR input keeps the master value.
                        if (inputMode == InputMode.GS1)
                        {
                            if (vcHelper.resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
                            {
                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                            }
                            else if (vcHelper.resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
                            {
                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                            }
                            else if (vcHelper.resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
                            {
                                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                            }
                        }

                        #endregion
                    });
                    // Null lots from the code are turned into empty strings before they reach
                    // LotInputSub.
                    string lot1 = qrGs1Data.lot1 ?? "";
                    string lot2 = qrGs1Data.lot2 ?? "";
                    var lot1Required = vcHelper.resultDetail.Article?.Lot1Required ?? RequiredFlag.NotRequired;
                    var lot2Required = vcHelper.resultDetail.Article?.Lot2Required ?? RequiredFlag.NotRequired;
                    // A GS1 code carrying neither lot switches off both lot requirements, so the
                    // lot prompts accept blanks; a QR code keeps the article's flags.
                    if (inputMode == InputMode.GS1 && qrGs1Data.lot1 == "" && qrGs1Data.lot2 == "")
                    {
                        lot1Required = lot2Required = RequiredFlag.NotRequired;
                    }
                    if (checkLot)
                    {
                        //ロット1 入力処理
                        vcHelper.LotInputSub(LotID.Lot1, lot1, "", lot1Required, (string lot1) =>
                        {
                            try
                            {
                                // Lot 1 is validated against the slip before it is stored, and it
                                // must be stored before lot 2 is checked because CheckInputLot2
                                // searches with resultDetail.Lot.
                                CheckInputLot1(lot1);
                                vcHelper.resultDetail.Lot = lot1;
                                vcHelper.LotInputSub(LotID.Lot2, lot2, "", lot2Required, (string lot2) =>
                                {
                                    try
                                    {
                                        // Both entries and both result lots are written only after
                                        // lot 2 has also passed, so a rejected lot 2 leaves the
                                        // entries unchanged.
                                        CheckInputLot2(lot2);
                                        Lot1Entry.Text = vcHelper.resultDetail.Lot = lot1;
                                        Lot2Entry.Text = vcHelper.resultDetail.Lot2 = lot2;
                                        //入力されたITFを保存する
                                        if (inputMode == InputMode.GS1)
                                        {
                                            vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                        }
                                        else
                                        {
                                            vcHelper.ArticleInputITFJANbowlData = "";
                                        }
                                        // true is reported only when both lots passed; each catch
                                        // reports false and shows the error, so the caller learns
                                        // the outcome either way.
                                        afterSetData.Invoke(true);
                                    }
                                    catch (Exception e)
                                    {
                                        afterSetData.Invoke(false);
                                        ExceptionHandling(e);
                                    }
                                });
                            }
                            catch (Exception e)
                            {
                                afterSetData.Invoke(false);
                                ExceptionHandling(e);
                            }

                        });
                    }
                    else
                    {
                        // Without checkLot the lots are copied as given, including null, with no
                        // slip validation.
                        Lot1Entry.Text = vcHelper.resultDetail.Lot = qrGs1Data.lot1;
                        Lot2Entry.Text = vcHelper.resultDetail.Lot2 = qrGs1Data.lot2;
                        if (inputMode == InputMode.GS1)
                        {
                            vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                        }
                        else
                        {
                            vcHelper.ArticleInputITFJANbowlData = "";
                        }
                        afterSetData.Invoke(true);
                    }
                }
                else
                {
                    // Several hits leave an empty Article in the result, so the requirement flags
                    // below are those of a new Article unless the GS1 rule clears them.
                    vcHelper.resultDetail.Article = new();
                    if (checkLot)
                    {
                        //ロット1 入力処理
                        string lot1 = qrGs1Data.lot1 ?? "";
                        string lot2 = qrGs1Data.lot2 ?? "";
                        var lot1Required = vcHelper.resultDetail.Article?.Lot1Required ?? RequiredFlag.NotRequired;
                        var lot2Required = vcHelper.resultDetail.Article?.Lot2Required ?? RequiredFlag.NotRequired;
                        if (inputMode == InputMode.GS1 && qrGs1Data.lot1 == "" && qrGs1Data.lot2 == "")
                        {
                            lot1Required = lot2Required = RequiredFlag.NotRequired;
                        }

                        vcHelper.LotInputSub(LotID.Lot1, lot1, "", lot1Required, (string lot1) =>
                        {
                            try
                            {
                                // No CheckInputLot calls run on this path because no article has
                                // been chosen yet to search the slip with.
                                vcHelper.LotInputSub(LotID.Lot2, lot2, "", lot2Required, (string lot2) =>
                                {
                                    Lot1Entry.Text = vcHelper.resultDetail.Lot = lot1;
                                    Lot2Entry.Text = vcHelper.resultDetail.Lot2 = lot2;
                                    decimal.TryParse(qrGs1Data.quantity, out decimal quantity);
                                    vcHelper.DecimalCheck(quantity);
                                    vcHelper.resultDetail.Quantity = quantity;
                                    if (inputMode == InputMode.GS1)
                                    {
                                        vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                    }
                                    else
                                    {
                                        vcHelper.ArticleInputITFJANbowlData = "";
                                    }
                                    afterSetData.Invoke(true);

                                });
                            }
                            catch (Exception e)
                            {
                                afterSetData.Invoke(false);
                                ExceptionHandling(e);
                            }
                        });
                    }
                    else
                    {
                        // Without lot checking the quantity and kept GS1 data are stored and
                        // success is reported at once.
                        decimal.TryParse(qrGs1Data.quantity, out decimal quantity);
                        vcHelper.DecimalCheck(quantity);
                        vcHelper.resultDetail.Quantity = quantity;
                        if (inputMode == InputMode.GS1)
                        {
                            vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                        }
                        else
                        {
                            vcHelper.ArticleInputITFJANbowlData = "";
                        }
                        afterSetData.Invoke(true);
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

    /// <summary>
    /// Shared helper for input parsing, scanning, messages and the resultDetail being filled;
    /// created in the constructor together with ps.
    /// </summary>
    private VCHelper vcHelper;

    /// <summary>
    /// The process-wide view model; also the binding context, and the source of settings, login
    /// status and the dictionaries used to pass data between pages.
    /// </summary>
    private CommonViewModel vmodel;

    /// <summary>
    /// The slip under inspection; RegistProcess replaces it with a fresh server copy after each
    /// registration that does not complete the slip.
    /// </summary>
    private ShipmentIndicationSlip indicationSlip;

    /// <summary>
    /// Candidate indication lines left by the latest article, lot, location or stock-status search;
    /// Detailfixed reads its count and first item.
    /// </summary>
    private List<ShipmentIndicationSlipDetail> detailList;

    /// <summary>
    /// The current step; PageStatusUpdate, GetCurrentEntry, GetScannerTargetItem and
    /// background_Tapped all branch on it, and it is changed by the *Activation methods and by two
    /// quantity paths.
    /// </summary>
    private PageStatus pageStatus;

    /// <summary>
    /// Copy of the line being inspected, filled by Detailfixed and replaced by the server's copy in
    /// RegistProcess; a blank instance means no line is chosen.
    /// </summary>
    private IndicationSlipDetail targetIndicationDetail;

    public void ArticleKeyCodeInputProcessSub(string inputData, MelleLix.ZaikoSuite.Maui.Common.InputMode inputMode)
    {
        //入力桁数チェック
        int inputDataLength = 32;
        // Limits the input length by mode: 32 characters by default, 50 for article code and both
        // JANbowl modes, and Article.MAX_LENGTH_NAME1 for name search. Example: a 40-character key
        // code throws BARCODE_LENGTH_OVER while the same text in ArticleCode mode passes.
        if (inputMode == MelleLix.ZaikoSuite.Maui.Common.InputMode.ArticleCode)
        {
            inputDataLength = 50;
        }
        else if (inputMode == MelleLix.ZaikoSuite.Maui.Common.InputMode.ArticleName)
        {
            inputDataLength = Article.MAX_LENGTH_NAME1;
        }
        else if (inputMode == MelleLix.ZaikoSuite.Maui.Common.InputMode.JANbowl_KeyCode || inputMode == MelleLix.ZaikoSuite.Maui.Common.InputMode.JANbowl_ArticleCode)
        {
            inputDataLength = 50;
        }

        if (inputData.Length > inputDataLength)
        {
            string error = ErrInfo.ErrCode.BARCODE_LENGTH_OVER.ToString();
            throw new Exception(error);
        }

        //商品情報を取得
        List<Article> articles = CommonFunc.GetArticle(vmodel.LoginStatus, inputData, inputMode, vmodel.SystemSettings);
        // The hits are kept in ArticleSearchList on VCHelper before the empty-result check, so
        // they are stored even when no article matched.
        vcHelper.ArticleSearchList = articles;

        if (articles.Count == 0)
        {
            string error = ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString();
            throw new Exception(error);
        }

        // ITF and JANbowl input is kept in ArticleInputITFJANbowlData, used below to pick the
        // packaged quantity and by EnableControls to show the code label; other modes clear it.
        if (inputMode == MelleLix.ZaikoSuite.Maui.Common.InputMode.ITF || inputMode == MelleLix.ZaikoSuite.Maui.Common.InputMode.JANbowl_KeyCode || inputMode == MelleLix.ZaikoSuite.Maui.Common.InputMode.JANbowl_ArticleCode)
        {
            //入力されたITFコード・JANboコードをキープ
            vcHelper.ArticleInputITFJANbowlData = inputData;
        }
        else
        {
            vcHelper.ArticleInputITFJANbowlData = "";
        }


        // With several hits nothing more is done here and resultDetail.Article is left as it was.
        if (articles.Count == 1)
        {
            //対象品のデータがあるかチェック
            CheckInputArticle(articles[0], () =>
            {
                // The article is stored only after CheckInputArticle accepted it against the
                // target line and the slip search succeeded.
                vcHelper.resultDetail.Article = articles[0];

                // The entered ITF code picks which of the three ITF packaged quantities applies;
                // with no match the master's PackagedQuantity stays.
                if (inputMode == MelleLix.ZaikoSuite.Maui.Common.InputMode.ITF)
                {
                    //入力されたITFcodeより入数を設定
                    if (vcHelper.resultDetail.Article.ITFCode1 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode2 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                    }
                    else if (vcHelper.resultDetail.Article.ITFCode3 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                    }
                }
                else if (inputMode == MelleLix.ZaikoSuite.Maui.Common.InputMode.JANbowl_KeyCode || inputMode == MelleLix.ZaikoSuite.Maui.Common.InputMode.JANbowl_ArticleCode)
                {
                    //入力されたJANboコードより入数を設定
                    if (vcHelper.resultDetail.Article.JANbowlCode1 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                    }
                    else if (vcHelper.resultDetail.Article.JANbowlCode2 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                    }
                    else if (vcHelper.resultDetail.Article.JANbowlCode3 == inputData)
                    {
                        vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                    }
                    else
                    {
                        vcHelper.ArticleInputITFJANbowlData = "";
                    }
                }
            });
        }
    }

    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        // Hides the keyboard, lets VCHelper.Lot1Input parse the entry, possibly as a GS1 code
        // carrying both lots, checks the lots against the slip and passes isGS1Input on so the
        // caller can skip the lot 2 step.
        try
        {
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);

            vcHelper.Lot1Input(inputData, barType, (lot1, lot2, isGS1Input) =>
            {
                try
                {
                    // CheckInputLot1 rejects a lot that differs from the target line and narrows
                    // detailList; nothing is stored if it throws.
                    CheckInputLot1(lot1);

                    // For GS1 input lot 1 is stored before CheckInputLot2, because that search
                    // reads resultDetail.Lot.
                    if (isGS1Input)
                    {
                        vcHelper.resultDetail.Lot = lot1;
                        CheckInputLot2(lot2);
                    }

                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }

                    // Only an empty resultDetail.Lot takes the parsed value; a lot already held,
                    // such as the target line's lot preloaded by ArticleInputActivation during
                    // inspection, is kept and shown instead.
                    if (vcHelper.resultDetail.Lot == "")
                    {
                        Lot1Entry.Text = lot1;
                        Lot1DisplayLabel.Text = lot1;
                        vcHelper.resultDetail.Lot = lot1;
                    }
                    else
                    {
                        Lot1Entry.Text = vcHelper.resultDetail.Lot;
                        Lot1DisplayLabel.Text = vcHelper.resultDetail.Lot;
                    }

                    if (isGS1Input)
                    {
                        Lot2Entry.Text = lot2;
                        Lot2DisplayLabel.Text = lot2;
                        vcHelper.resultDetail.Lot2 = lot2;

                        // A quantity carried by the GS1 code moves into
                        // labelPackageQuantityStringLotInput, which DispQuantity prefers when
                        // quantity input opens, and the result quantity goes back to 0.
                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }
                    }

                    afterInput(isGS1Input);
                }
                catch (Exception ex)
                {
                    // A rejected lot clears both the result lot and the entry, and lot 1 input is
                    // re-entered after the alert.
                    vcHelper.resultDetail.Lot = "";
                    Lot1Entry.Text = "";

                    ExceptionHandling(ex, false, () =>
                    {
                        Lot1InputActivation(false);
                    });
                }
            }, () => 
            {
                Lot1Entry.Text = ""; //画面側入力は1回クリア
            });
        }
        catch (Exception ex)
        {
            vcHelper.resultDetail.Lot = "";
            Lot1Entry.Text = "";

            ExceptionHandling(ex, false, () =>
            {
                Lot1InputActivation(false);
            });
        }
    }

    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            // Works like Lot1InputProcess for lot 2 alone; VCHelper.Lot2Input hands back a single
            // lot and the caller continues with location, stock status or quantity.
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);

            vcHelper.Lot2Input(inputData, bartype, (lot) =>
            {
                try
                {
                    CheckInputLot2(lot);

                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }

                    // As with lot 1, an existing resultDetail.Lot2 wins; in that case only the
                    // display label is updated and the entry keeps its text.
                    if (vcHelper.resultDetail.Lot2 == "")
                    {
                        vcHelper.resultDetail.Lot2 = lot;
                        Lot2Entry.Text = lot;
                        Lot2DisplayLabel.Text = lot;
                    }
                    else
                    {
                        Lot2DisplayLabel.Text = vcHelper.resultDetail.Lot2;
                    }
                    afterInput();
                }
                catch (Exception ex)
                {
                    // A rejected lot 2 clears the result and the entry, and lot 2 input is
                    // re-entered after the alert.
                    vcHelper.resultDetail.Lot2 = "";
                    Lot2Entry.Text = "";

                    ExceptionHandling(ex, false, () =>
                    {
                        Lot2InputActivation(false);
                    });
                }
            });
        }
        catch (Exception ex)
        {
            vcHelper.resultDetail.Lot2 = "";
            Lot2Entry.Text = "";

            ExceptionHandling(ex, false, () =>
            {
                Lot2InputActivation(false);
            });
        }
    }

    private void LocationInputProcess(string inputData, string bartype)
    {
        // Parses the location through VCHelper.LocationInput, checks it against the target line,
        // the location master and the slip, and stores its code; exceptions that reach this method
        // clear the entry and go back to the caller.
        try
        {
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                // CheckInputLocation runs before anything is stored, so a rejected location leaves
                // resultDetail unchanged.
                CheckInputLocation(location);

                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }
                LocationEntry.Text = location.LocationCode.CodeValue;
                // The code is written into the existing resultDetail.Location.Code instead of
                // replacing the Location object.
                vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                LocationDisplayLabel.Text = LocationEntry.Text;
            }, true, null);
        }
        catch (Exception ex)
        {
            LocationEntry.Text = "";
            throw ex;
        }
    }

    private void StockReference()
    {
        // Opens the stock detail page in select mode for this warehouse and article; a picked
        // stock row is validated by CheckStockBrowse, its values fill lot, lot 2, stock status and
        // location, and quantity input opens.
        try
        {
            TransitionButtonEnabled(false);
            vmodel.BeepOK();

            // The warehouse and article are put into MasterDict under Q_Warehouse and Q_Article
            // before the stock page is created.
            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    StockDetailPage detailpage = new StockDetailPage(StockDetailPage.Mode.Select);

                    detailpage.AfterDisappearing = () =>
                    {
                        try
                        {
                            // During auto-logout the stock page's result is ignored so no
                            // validation or server search runs.
                            if (AutoLogoutManager.IsAutoLogOut) return;

                            MelleLix.ZaikoSuite.DataModel.Stock.Stock stock;
                            // The chosen stock comes back through StockDict under Q_Stock; a null
                            // entry or an empty article barcode counts as no choice and the step
                            // is left as it was.
                            if (vmodel.StockDict.TryGetValue("Q_Stock", out stock) &&
                            stock != null && stock.Article.Barcode.CodeValue != "")
                            {
                                // CheckStockBrowse throws on any mismatch with the target line, so
                                // none of the fields below are filled from a rejected row.
                                CheckStockBrowse(stock.Lot, stock.Lot2, stock.Location, stock.Status);

                                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    // A non-empty lot on the target line wins over the stock's
                                    // lot. Example: target lot a1 and stock lot A1 pass the
                                    // case-insensitive check, and a1 is kept.
                                    Lot1DisplayLabel.Text = vcHelper.resultDetail.Lot =
                                            (targetIndicationDetail.Lot != "" ? targetIndicationDetail.Lot : stock.Lot);

                                    Lot1Entry.Text = vcHelper.resultDetail.Lot;
                                }

                                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    Lot2DisplayLabel.Text = vcHelper.resultDetail.Lot2 =
                                        (targetIndicationDetail.Lot2 != "") ? targetIndicationDetail.Lot2 : stock.Lot2;

                                    Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                                }

                                // The stock status is taken from the target line, not from the
                                // stock row, and only when the stock-status step is in use.
                                if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable == true || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                                {
                                    StockStatusEntry.Text = targetIndicationDetail.StockStatus.Name;
                                    vcHelper.resultDetail.StockStatus.Code.CodeValue = targetIndicationDetail.StockStatus.Code.CodeValue;
                                    vcHelper.resultDetail.StockStatus.Name = targetIndicationDetail.StockStatus.Name;
                                }

                                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    // As with the lots, a non-empty location on the target line
                                    // wins over the stock's location.
                                    LocationDisplayLabel.Text = vcHelper.resultDetail.Location.Code.CodeValue = 
                                        (targetIndicationDetail.Location.Code.CodeValue != "") ? targetIndicationDetail.Location.Code.CodeValue : stock.Location.Code.CodeValue;
                                    LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
                                }

                                QuantityInputActivation(true);

                                // The pick is removed from StockDict so a later return from the
                                // stock page without a choice does not reuse it.
                                vmodel.StockDict["Q_Stock"] = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            Task.Run(() =>
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    //残数が0以下のデータのみの場合は入力するデータがないので
                                    if (ex.Message == ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString() &&
                                        detailList != null && detailList.Count == 1)
                                    {
                                        // Only when the already-done error comes with a single
                                        // candidate is detailList emptied; with several candidates
                                        // it is kept.
                                        detailList = new List<ShipmentIndicationSlipDetail>();
                                    }

                                    // After the alert the page re-enters whichever step pageStatus
                                    // names at that point, with the same entry behaviour as a
                                    // normal activation.
                                    ExceptionHandling(ex, false, () =>
                                    {
                                        if (pageStatus == PageStatus.ArticleInput)
                                        {
                                            ArticleInputActivation();
                                        }
                                        else if (pageStatus == PageStatus.Lot1Input)
                                        {
                                            Lot1InputActivation(false);
                                        }
                                        else if (pageStatus == PageStatus.Lot2Input)
                                        {
                                            Lot2InputActivation(false);
                                        }
                                        else if (pageStatus == PageStatus.LocationInput)
                                        {
                                            LocationInputActivation(false);
                                        }
                                        else if (pageStatus == PageStatus.StockStatusInput)
                                        {
                                            StockStatusInputActivation(false);
                                        }
                                        else if (pageStatus == PageStatus.QuantityInput)
                                        {
                                            QuantityInputActivation(false);
                                        }
                                        else if (pageStatus == PageStatus.StockQuantityCheck)
                                        {
                                            StockQuantityCheckActivation();
                                        }
                                    });
                                });
                            });
                        }
                    };

                    await this.Navigation.PushAsync(detailpage, false);

                    // The footer buttons come back one second after the push completes, on the
                    // main thread.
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
        catch (Exception ex)
        {
            TransitionButtonEnabled(true);
            ExceptionHandling(ex);
        }
    }

    private void QuantityInputProcess(string inputData, string barType)
    {
        // Empty input or a zero quantity gives an NG beep and stays; a line with nothing left
        // raises the already-done error; more than the remaining quantity either fails or asks for
        // confirmation; an accepted amount goes to ConfirmQuantity, with force true only after
        // that confirmation.
        try
        {
            if (inputData == null || inputData == "")
            {
                vmodel.BeepNG();
                return;
            }

            Quantity inQty = 0;

            // inQty is read right after QuantityInput returns, so only a value set by the callback
            // before then counts; otherwise it stays 0 and the NG beep below ends the step.
            vcHelper.QuantityInput(inputData, barType, (quantity) =>
            {
                QuantityEntry.Text = quantity.ToString();
                inQty = vcHelper.resultDetail.Quantity = quantity;
            });

            // The remaining-quantity check comes before the zero check, so a finished line is
            // reported even when nothing was entered.
            if (targetIndicationDetail.UndoneRealQuantity <= 0)
            {
                throw new Exception(ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            if (inQty == 0)
            {
                vmodel.BeepNG();
                return;
            }

            //通常出荷時に置場ステータス選択が不可能の場合は
            //置場ステータスを通常（00）
            if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable == false
                && indicationSlip.SlipType == ShipmentIndicationSlipType.Normal)
            {
                // RegistHT later replaces the stock status with the target line's own, so this
                // code is not what the registration sends.
                vcHelper.resultDetail.StockStatus.Code.CodeValue = "00";
            }

            //超過チェック
            if (inQty > targetIndicationDetail.UndoneRealQuantity)
            {
                // Over-quantity is refused outright unless ShipmentInspectionAllowExcessQuantity
                // is on; ExceptionHandling shows that code as a mis-shipment alert.
                if (vmodel.SystemSettings.ShipmentInspectionAllowExcessQuantity == false)
                {
                    throw new Exception(ErrCode.UNMATCH_BIGGER_QUANTITY.ToString());
                }

                //合計数
                var excessQuantity = inQty + targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity;

                //確認Window内容
                string windowText = "";
                //合計数表示する場合
                if (vmodel.SystemSettings.InspectionDisplayTotalQuantity == true)
                {
                    // excessQuantity is the total after this entry: already inspected (Quantity
                    // minus UndoneRealQuantity) plus inQty. Example: indicated 10, remaining 4,
                    // input 6 gives 6 + 10 - 4 = 12, shown against 10.
                    windowText = "合計数が指示数を超過しています。\r\n\r\n";
                    windowText += "合計数:" + excessQuantity.ToString() + "\r\n";
                    windowText += "指示数:" + IndicationQuantityDisplayLabel.Text + "\r\n\r\n";
                    windowText += "登録しますか？";
                }
                else
                {
                    //登録差し引きなし
                    if (targetIndicationDetail.UndoneRealQuantity == targetIndicationDetail.Quantity)
                    {
                        // While nothing is registered yet (remaining equals indicated) the message
                        // compares the input with the indicated quantity only.
                        windowText = "数量が指示数を超過しています。\r\n\r\n";
                        windowText += "指示数:" + IndicationQuantityDisplayLabel.Text + "\r\n";
                        windowText += "数量　:" + inQty.ToString() + "\r\n\r\n";
                        windowText += "登録しますか？";
                    }
                    else
                    {
                        // After partial registrations the message also shows the remaining
                        // quantity. Example: indicated 10, remaining 4, input 6 shows remaining 4,
                        // indicated 10, quantity 6.
                        windowText = "数量が残数を超過しています。\r\n\r\n";
                        windowText += "残数:" + targetIndicationDetail.UndoneRealQuantity.ToString() + "　指示数:" + IndicationQuantityDisplayLabel.Text + "\r\n";
                        windowText += "数量:" + inQty.ToString() + "\r\n\r\n";
                        windowText += "登録しますか？";
                    }
                }

                vcHelper.ShowWarningMessageNotice("数量超過",
                    windowText,
                    () => //OKボタン
                    {
                        //超過だとしても登録します。
                        try
                        {
                            // OK passes force true, which goes to RegistProcess if no stock-minus
                            // stop happens; a failure here is shown with no follow-up step.
                            ConfirmQuantity(true);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandling(ex);
                        }
                    },
                    () => //キャンセルボタン
                    {
                        // Cancel re-enters quantity input, where DispQuantity replaces the typed
                        // value with the pre-filled label quantity, empty unless a label quantity
                        // was read.
                        QuantityInputActivation(false);
                    });
            }
            else
            {
                // Within the remaining quantity, registration goes ahead without force.
                ConfirmQuantity(false);
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex, false, () =>
            {
                QuantityInputActivation(false);
            });
        }
    }

    private void QuantityInputAssist()
    {
        try
        {
            // Pushes QuantityInputPage with the packaged quantity and unit; a positive total is
            // written into QuantityEntry and quantity input is redrawn, but nothing is confirmed
            // until the user presses Enter.
            TransitionButtonEnabled(false);

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    QuantityInputPage page = new QuantityInputPage();
                    page.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    page.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                    await this.Navigation.PushAsync(page, false);

                    page.Disappearing += (object? sender, EventArgs e) =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        // A total of 0 or less leaves the entry as it was; the page's values are
                        // reset after being read.
                        if (page.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = page.TotalQuantity.ToString();
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }
                        
                        page.PackagedQuantity = "";
                        page.TotalQuantity = 0;
                    };

                    page.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // Focus and full selection return to the quantity entry 500 ms after
                            // the assist page has gone, on the main thread.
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

    private void ConfirmQuantity(bool force)
    {
        // ０チェック
        if (CommonFunc.CheckStockMinus(vmodel.LoginStatus,
                vcHelper.resultDetail,
                vmodel.SystemSettings,
                vcHelper.resultDetail.Quantity))
        {
            // CheckStockMinus returning true leads to StockQuantityCheck, the step whose label
            // reads 在庫マイナス！; Skip or Enter there registers with force true, Back returns to
            // quantity input. Otherwise RegistProcess runs now with the given force.
            if (vcHelper.scanned == false)
            {
                vmodel.BeepOK();
            }

            var input = GetCurrentEntry();
            if (input != null)
            {
                input.HideSoftInputAsync(CancellationToken.None);
            }
            // The keyboard is hidden first because the stock check step has no entry of its own to
            // hold focus.
            StockQuantityCheckActivation();
        }
        else
        {
            RegistProcess(force, false);
        }
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the hardware back button, so the page is left only through the
        // footer Back or F1 path, which runs the page's own clean-up.
        return true;
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        // The input-mode switch works only in article input; in other steps the press is ignored.
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
    }

    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        // The second footer button is a stock call in the lot and location steps and the quantity
        // assist in quantity input; other steps ignore it.
        if (pageStatus == PageStatus.Lot1Input ||
            pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationInput)
        {
            StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }

    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        //入力情報からロケーション情報を取得
        if (pageStatus == PageStatus.Lot1Input ||
            pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationInput)
        {
            // In the lot steps EL_Assist opens the date dialog, and in location it enters the
            // article's standard location.
            PageStatusUpdate("EL_Assist");
        }
        else
        {
            // Outside those steps the third button raises EL_Register, handled by article input
            // (shortage completion) and quantity input; the other handlers have no case for it.
            PageStatusUpdate("EL_Register");
        }
    }

    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        string phase = "EL_Skip";
        // In the stock check step Skip confirms instead, and that step's Enter registers with
        // force true despite negative stock.
        if (pageStatus == PageStatus.StockQuantityCheck)
        {
            phase = "EL_InputCompleted";
        }

        PageStatusUpdate(phase);
    }

    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        var input = GetCurrentEntry();
        if (input != null)
        {
            input.HideSoftInputAsync(CancellationToken.None);
        }
        // The scanner page is opened after the keyboard is asked to hide; what the scan fills is
        // decided later by the current step.
        vcHelper.ShowScannerPage(false);
    }

    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // isPageStatusUpdate is raised for the whole dispatch and cleared in finally, so
            // VCHelper can tell when a step event is being handled.
            vcHelper.isPageStatusUpdate = true;

            // Every event string is routed by the current step, so the same string means different
            // things per step; for example EL_Skip fills the target line's value in the lot and
            // location steps.
            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    {
                        ArticleInputOperation(element);
                        break;
                    }
                case PageStatus.Lot1Input:
                    {
                        Lot1InputOperation(element);
                        break;
                    }
                case PageStatus.Lot2Input:
                    {
                        Lot2InputOperation(element);
                        break;
                    }
                case PageStatus.LocationInput:
                    {
                        LocationInputOperation(element);
                        break;
                    }
                case PageStatus.StockStatusInput:
                    {
                        StockStatusInputOperation(element);
                        break;
                    }
                case PageStatus.QuantityInput:
                    {
                        QuantityInputOperation(element);
                        break;
                    }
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
            // The auto-logout timer is refreshed after every event, even a failed one.
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }


        /// <summary>
        /// 入力確定時のイベント共通イベント
        /// </summary>
        /// <param name="element"></param>
        private void ArticleInputOperation(string element)
        {
            try
            {
                // Enter, Skip, Register and Back first ask IsEnabledNextEvent; when it answers
                // false the event is dropped, which keeps a second press from acting while the
                // previous one is still open.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent()) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) break;
                        // The scan button shows only while the article entry is empty, unless
                        // ScanButtonOff hides it for good.
                        ArticleScanButton.IsVisible = ArticleEntry.Text == string.Empty;
                        break;

                    case "EL_InputScan":
                        // A scan uses the raw scan data and its bar type; typed input passes an
                        // empty bar type.
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    case "EL_InputCompleted":
                        // 検品開始していたら、引用データを参照できるように
                        if (isInspectionWorking && ArticleEntry.Text == string.Empty)
                        {
                            // During inspection an empty Enter re-uses the target line's code
                            // (article code in ArticleCode mode, barcode otherwise), so Enter
                            // alone confirms the expected article.
                            if (vcHelper.articleInputMode == InputMode.ArticleCode)
                            {
                                ArticleEntry.Text = targetIndicationDetail.Article.ArticleCode.CodeValue;
                                ArticleEntry.SelectionLength = ArticleEntry.Text.Length;
                            }
                            else
                            {
                                ArticleEntry.Text = targetIndicationDetail.Article.Barcode.CodeValue;
                            }
                        }
                        ArticleInputProcess(ArticleEntry.Text, "");
                        break;

                    case "EL_InputChange":
                        // NextInputMode picks the following article input mode, taking
                        // DisplayArticleCode into account, and article input is re-entered so
                        // entry and placeholder match the new mode.
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                        ArticleInputActivation();
                        break;

                    case "EL_Skip": // スキップボタンが押されたら、一番最初に検品対象になった商品コードをセットする
                        // Name mode is switched to KeyCode first so the target barcode is used,
                        // and the filled code then goes through the same ArticleInputProcess as a
                        // typed one.
                        if (vcHelper.articleInputMode == InputMode.ArticleName)
                        {
                            vcHelper.articleInputMode = InputMode.KeyCode;
                        }
                        if (vcHelper.articleInputMode == InputMode.ArticleCode)
                        {
                            ArticleEntry.Text = targetIndicationDetail.Article.ArticleCode.CodeValue;
                            ArticleEntry.SelectionLength = ArticleEntry.Text.Length;
                        }
                        else
                        {
                            ArticleEntry.Text = targetIndicationDetail.Article.Barcode.CodeValue;
                        }
                        ArticleInputProcess(ArticleEntry.Text, "");
                        break;

                    // Raised after the user picks from the article selection page; the article is
                    // already stored and checked, so only the display and next-step logic remain.
                    case "EL_Article_Select":

                        // 商品ポップアップ画面で商品が選択されたので、商品入力確定処理へ
                        AfterArticleInputProcess();
                        break;

                    case "EL_Register":
                        // The shortage confirmation shows the running total or the remaining
                        // figure, whichever InspectionDisplayTotalQuantity selects, taken from the
                        // displayed labels.
                        string message = "";
                        if (vmodel.SystemSettings.InspectionDisplayTotalQuantity)
                        {
                            message = "合計数が不足しています。\r\n\r\n";
                            message = $"{message}合計数:{TotalQuantityDisplayLabel.Text}\r\n";
                            message = $"{message}指示数:{IndicationQuantityDisplayLabel.Text}\r\n\r\n";
                            message = message + "検品済にしますか？";
                        }
                        else
                        {
                            message = "数量が不足しています。\r\n\r\n";
                            message = $"{message}残数:{TotalQuantityDisplayLabel.Text}　指示数:{IndicationQuantityDisplayLabel.Text}\r\n\r\n";
                            message = message + "検品済にしますか？";
                        }
                        vcHelper.ShowWarningMessageNotice("数量不足", message,
                            () => {
                                // OK registers a shortage for the target line through
                                // RegistHT_Shortage; Cancel returns to article input.
                                RegistProcess(false, true);
                            },
                            () => {
                                ArticleInputActivation();
                            });
                        break;

                    case "EL_Back":
                        // Back during inspection abandons the current line: SlipDetailClear turns
                        // isInspectionWorking off and the page stays with an NG beep; only outside
                        // inspection does Back close the page.
                        if (isInspectionWorking)
                        {
                            vmodel.BeepNG();
                            SlipDetailClear();
                            ArticleInputActivation();
                        }
                        else PopAsync();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// LOT入力確定時のイベント共通イベント
        /// </summary>
        /// <param name="element"></param>
        private void Lot1InputOperation(string element)
        {
            try
            {
                // Only Enter and Skip are gated here; scans and the date assist go straight
                // through.
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent()) return;
                }

                // 確定, スキップの共通処理
                var commonProcess = (string el) =>
                {
                    // 入力の確定に応じて次工程
                    string code = "";
                    string barcodeType = "";

                    // The lot source depends on the event: the entry text for Enter and for
                    // Assist, since the date dialog writes into the entry, the scan data and bar
                    // type for a scan, and for Skip the target line's lot during inspection or an
                    // empty entry outside it.
                    if (el == "EL_InputCompleted" || el == "EL_Assist") code = Lot1Entry.Text;
                    else if (el == "EL_InputScan")
                    {
                        code = vcHelper.scanData;
                        barcodeType = vcHelper.barcodeType;
                    }
                    else if (el == "EL_Skip")
                    {
                        Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                        // 検品中は指示データをセット
                        if (isInspectionWorking)
                        {
                            vcHelper.resultDetail.Lot = isInspectionWorking ? targetIndicationDetail.Lot : "";
                            Lot1Entry.Text = isInspectionWorking ? targetIndicationDetail.Lot : "";
                        }
                        code = Lot1Entry.Text;
                    }

                    // After lot 1 the next step is lot 2 unless it came from a GS1 code, then
                    // location, then stock status or quantity by the shared rule.
                    Lot1InputProcess(code, barcodeType, (isGS1Input) =>
                    {
                        // GS1入力でなく、LOT2を使用していたらここでLOT2を入力させる
                        if (!isGS1Input && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                                    && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            Lot2InputActivation(false);
                            return;
                        }

                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation(false);
                            return;
                        }

                        // 在庫状態を選択可能、または、引当以外の出荷ならば在庫状態入力へ
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation(false);
                            return;
                        }

                        // 上記以外ならば数量入力へ
                        QuantityInputActivation(false);
                    });
                };

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) break;
                        Lot1ScanButton.IsVisible = Lot1Entry.Text == string.Empty;
                        break;

                    case "EL_InputScan":
                    case "EL_InputCompleted":
                    case "EL_Skip":
                        commonProcess(element);
                        break;

                    case "EL_Assist":

                        // キーボードをすみやかに非表示に
                        Lot1Entry.HideSoftInputAsync(CancellationToken.None);

                        // ビープ音, 日付入力ダイヤログ
                        vmodel.BeepOK();
                        // The date dialog writes into Lot1Entry using the lot 1 date format, then
                        // the entry is confirmed like Enter; errors in that callback are shown
                        // here.
                        vcHelper.LotDateSelect(Lot1Entry, vmodel.SystemSettings.DateFormatingLot1,
                        () => {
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

                    case "EL_Back":
                        // Back clears lot 1; during inspection the entry shows the target lot
                        // again, otherwise the article display is cleared too, and article input
                        // is re-entered.
                        Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                        Lot1Entry.Text = "";
                        vcHelper.resultDetail.Lot = "";
                        if (isInspectionWorking) // 元画面から呼ばれて検品で使用しているときだけは入力済みデータをセット
                        {
                            Lot1Entry.Text = targetIndicationDetail.Lot;
                        }
                        else
                        {
                            ArticleDispClear();
                        }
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
        /// LOT2入力確定時のイベント共通イベント
        /// </summary>
        /// <param name="element"></param>
        private void Lot2InputOperation(string element)
        {
            try
            {
                // Same gating as lot 1: only Enter and Skip ask IsEnabledNextEvent.
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent()) return;
                }

                // 確定, スキップの共通処理
                var commonProcess = (string el) =>
                {
                    // 入力の確定に応じて次工程
                    string code = "";
                    string barcodeType = "";

                    // The lot 2 source follows the same rules as lot 1; Skip sets
                    // resultDetail.Lot2 even outside inspection, to an empty string.
                    if (el == "EL_InputCompleted" || el == "EL_Assist") code = Lot2Entry.Text;
                    else if (el == "EL_InputScan")
                    {
                        code = vcHelper.scanData;
                        barcodeType = vcHelper.barcodeType;
                    }
                    else if (el == "EL_Skip")
                    {
                        Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                        // 入力済みデータをクリア
                        vcHelper.resultDetail.Lot2 = isInspectionWorking ? targetIndicationDetail.Lot2 : "";
                        Lot2Entry.Text = isInspectionWorking ? targetIndicationDetail.Lot2 : "";
                        code = Lot2Entry.Text;
                    }

                    // After lot 2 the next step is location if in use, otherwise stock status or
                    // quantity by the shared rule.
                    Lot2InputProcess(code, barcodeType, () =>
                    {
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation(false);
                            return;
                        }

                        // 在庫状態を選択可能、または、引当以外の出荷ならば在庫状態入力へ
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation(false);
                            return;
                        }

                        // 上記以外ならば数量入力へ
                        QuantityInputActivation(false);
                    });
                };

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) break;
                        Lot2ScanButton.IsVisible = Lot2Entry.Text == string.Empty;
                        break;

                    case "EL_InputScan":
                    case "EL_InputCompleted":
                    case "EL_Skip":
                        commonProcess(element);
                        break;

                    case "EL_Assist":

                        // キーボードをすみやかに非表示に
                        Lot2Entry.HideSoftInputAsync(CancellationToken.None);

                        // ビープ音, 日付入力ダイヤログ
                        vmodel.BeepOK();
                        // The date dialog uses the lot 2 date format and then confirms the entry
                        // like Enter.
                        vcHelper.LotDateSelect(Lot2Entry, vmodel.SystemSettings.DateFormatingLot2,
                        () => {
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

                    case "EL_Back":
                        // Back clears lot 2, then returns to lot 1 when the article uses it,
                        // clearing lot 1 as well, or to article input otherwise.
                        Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                        Lot2Entry.Text = "";
                        vcHelper.resultDetail.Lot2 = "";
                        if (isInspectionWorking) // 元画面から呼ばれて検品で使用しているときだけは入力済みデータをセット
                        {
                            Lot2Entry.Text = targetIndicationDetail.Lot2;
                        }

                        // LOT1を使用している場合 ⇒ LOT1入力へ戻す
                        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                                  && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            vcHelper.resultDetail.Lot = "";
                            Lot1Entry.Text = "";
                            Lot1InputActivation(true);
                        }
                        else
                        {
                            if (!isInspectionWorking) ArticleDispClear();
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
        /// ロケーション入力確定時の共通イベント
        /// </summary>
        /// <param name="element"></param>
        private void LocationInputOperation(string element)
        {
            try
            {
                // As in the lot steps, only Enter and Skip ask IsEnabledNextEvent.
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent()) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) break;
                        LocationScanButton.IsVisible = LocationEntry.Text == string.Empty;
                        break;

                    case "EL_InputScan": // スキャン時
                        // Scan, Enter, Assist and Skip each run LocationInputProcess and then move
                        // on; an exception from it goes to the catch below and the step does not
                        // advance.
                        LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        // 在庫状態を選択可能、または、引当以外の出荷ならば在庫状態入力へ
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation(false);
                            break;
                        }

                        // 上記以外ならば数量入力へ
                        QuantityInputActivation(false);
                        break;

                    case "EL_InputCompleted": // 手入力確定時
                        LocationInputProcess(LocationEntry.Text, "");
                        // 在庫状態を選択可能、または、引当以外の出荷ならば在庫状態入力へ
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation(false);
                            break;
                        }

                        // 上記以外ならば数量入力へ
                        QuantityInputActivation(false);
                        break;

                    case "EL_Assist": // 補助入力ボタン

                        // Assist enters the article's standard location, which EnableControls only
                        // offers when the article has one.
                        LocationEntry.HideSoftInputAsync(CancellationToken.None);
                        // 商品の標準ロケーションをセットする
                        LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        // 在庫状態を選択可能、または、引当以外の出荷ならば在庫状態入力へ
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation(false);
                            break;
                        }

                        // 上記以外ならば数量入力へ
                        QuantityInputActivation(false);
                        break;

                    case "EL_Skip": // スキップ
                        LocationEntry.HideSoftInputAsync(CancellationToken.None);
                        // Skip uses the target line's location during inspection, otherwise an
                        // empty code, which then goes through the same master and slip checks.
                        LocationEntry.Text = isInspectionWorking ? targetIndicationDetail.Location.Code.CodeValue : "";
                        LocationInputProcess(LocationEntry.Text, "");

                        // 在庫状態を選択可能、または、引当以外の出荷ならば在庫状態入力へ
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation(false);
                            break;
                        }

                        // 上記以外ならば数量入力へ
                        QuantityInputActivation(false);
                        break;

                    case "EL_Back": // 戻る
                        // Back clears the location and goes to the previous step the article uses:
                        // article input for QR/GS1 input, otherwise lot 2, lot 1 or article input.
                        // When Lot1BarType equals 16385 the lot 2 branch is passed over.
                        LocationEntry.HideSoftInputAsync(CancellationToken.None);
                        LocationEntry.Text = "";
                        if (isInspectionWorking) // 元画面から呼ばれて検品で使用しているときだけは入力済みデータをセット
                        {
                            LocationEntry.Text = targetIndicationDetail.Location.Code.CodeValue;
                        }

                        // QR, GS1入力から来たとき
                        if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            if (!isInspectionWorking) ArticleDispClear();

                            vcHelper.resultDetail.Lot = "";
                            vcHelper.resultDetail.Lot2 = "";
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else if (vcHelper.Lot1BarType != 16385 && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                            && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            // Returning to lot 2 clears only lot 2; lot 1 keeps its value.
                            vcHelper.resultDetail.Lot2 = "";
                            Lot2Entry.Text = "";
                            Lot2InputActivation(true);
                        }
                        else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                            && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            // Returning to lot 1 clears both lots, since lot 2 is entered after
                            // lot 1.
                            vcHelper.resultDetail.Lot = "";
                            vcHelper.resultDetail.Lot2 = "";
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            Lot1InputActivation(true);
                        }
                        else
                        {
                            if (!isInspectionWorking) ArticleDispClear();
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
        /// 在庫状態確定時のイベント、共通イベント
        /// </summary>
        /// <param name="element"></param>
        private void StockStatusInputOperation(string element)
        {
            try
            {
                // Only Skip is gated here; Enter in this step needs no gate.
                if (element == "EL_Skip" && !vcHelper.IsEnabledNextEvent()) return;
                switch (element)
                {
                    case "EL_InputCompleted":
                    case "EL_Skip":
                        // The stock status is found by its display name among detailList, and the
                        // first match wins. The entry text therefore has to equal one of those
                        // names exactly. The result takes a copy, so Back cannot blank the line's own.
                        vcHelper.resultDetail.StockStatus = (detailList.Find(d => d.StockStatus.Name == StockStatusEntry.Text).Clone() as ShipmentIndicationSlipDetail).StockStatus;
                        // The OK beep is played unconditionally here, then quantity input follows.
                        vmodel.BeepOK();
                        QuantityInputActivation(false);
                        break;

                    case "EL_Back":
                        // Back clears the chosen stock status; during inspection the entry shows
                        // the target line's status again.
                        vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                        StockStatusEntry.Text = "";
                        StockStatusDisplayLabel.Text = "";
                        if (isInspectionWorking)
                        {
                            StockStatusEntry.Text = targetIndicationDetail.StockStatus.Name;
                        }

                        // 戻る前がロケーションを使用しているならば、ロケーション入力画面を表示
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            // Back from stock status goes to location when in use, then follows
                            // the same fallback order as the location step.
                            LocationInputActivation(true);
                        }
                        // QR, GS1入力から来たとき
                        else if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            if (!isInspectionWorking) ArticleDispClear();

                            vcHelper.resultDetail.Lot = "";
                            vcHelper.resultDetail.Lot2 = "";
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else if (vcHelper.Lot1BarType != 16385 && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                            && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            vcHelper.resultDetail.Lot2 = "";
                            Lot2Entry.Text = "";
                            Lot2InputActivation(true);
                        }
                        else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                            && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            vcHelper.resultDetail.Lot = "";
                            vcHelper.resultDetail.Lot2 = "";
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            Lot1InputActivation(true);
                        }
                        else
                        {
                            if (!isInspectionWorking) ArticleDispClear();
                            ArticleInputActivation();
                        }
                        break;

                    case "EL_TextChange":
                        // Any text change puts back the last selected name from the display label,
                        // so the entry cannot hold free text.
                        StockStatusEntry.Text = StockStatusDisplayLabel.Text;  // フォーカスが当たったら、どの在庫状態でも選択された実際のものを入力欄に戻す
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 数量確定時のイベント共通イベント
        /// </summary>
        /// <param name="element"></param>
        private void QuantityInputOperation(string element)
        {
            try
            {
                // Unlike the other steps, EL_Assist is gated too, so the assist page cannot be
                // opened twice in quick succession.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                {
                    if (!vcHelper.IsEnabledNextEvent()) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        // The quantity scan button has its own off switch, ScanButtonOffQuantity.
                        if (vmodel.ScanButtonOffQuantity) break;
                        QuantityScanButton.IsVisible = QuantityEntry.Text == string.Empty;
                        break;

                    case "EL_InputScan": // 完了（スキャン）
                        // A scan passes the scan data and bar type; Enter passes the typed text
                        // with an empty bar type.
                        QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);

                        break;

                    case "EL_InputCompleted": // 入力完了（確定）
                        QuantityInputProcess(QuantityEntry.Text, "");
                        break;

                    case "EL_Assist": // 補助（ウインドウ開き）

                        QuantityInputAssist();
                        break;

                    case "EL_Back": // 戻る
                        // Back clears the quantity and goes to the previous step in use: stock
                        // status, location, then the same fallback as the location step.
                        QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                        QuantityEntry.Text = "";
                        vcHelper.resultDetail.Quantity = 0;
                        // 在庫状態を選択可能、または、引当以外の出荷ならば在庫状態入力へ
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                        {
                            StockStatusInputActivation(false);
                        }
                        else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation(true);
                        }
                        else if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            if (!isInspectionWorking) ArticleDispClear();
                            vcHelper.resultDetail.Lot = "";
                            vcHelper.resultDetail.Lot2 = "";
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else if (vcHelper.Lot1BarType != 16385 && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                            && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            vcHelper.resultDetail.Lot2 = "";
                            Lot2Entry.Text = "";
                            Lot2InputActivation(true);
                        }
                        else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                            && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            vcHelper.resultDetail.Lot = "";
                            vcHelper.resultDetail.Lot2 = "";
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            Lot1InputActivation(true);
                        }
                        else
                        {
                            if (!isInspectionWorking) ArticleDispClear();
                            ArticleInputActivation();
                        }
                        break;

                    case "EL_Register":
                        // EL_Register here returns to article input without registering anything.
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                // 数量クリア処理
                QuantityEntry.Text = "";
                // Any failure in this step clears the quantity and re-enters quantity input after
                // the alert.
                ExceptionHandling(ex, false, () =>
                {
                    QuantityInputActivation(false);
                });
            }
        }

        /// <summary>
        /// 在庫数量確定チェックボタン確定時のイベント共通イベント
        /// </summary>
        /// <param name="element"></param>
        private void StockQuantityCheckOperation(string element)
        {
            try
            {
                // Only Enter is gated; Back needs no gate.
                if (element == "EL_InputCompleted" && !vcHelper.IsEnabledNextEvent()) return;
                switch (element)
                {
                    case "EL_Back":
                        // Back goes to quantity input without QuantityInputActivation, so no
                        // pre-fill or line selection runs; the entry is emptied and focused.
                        QuantityEntry.Text = "";
                        QuantityEntry.SelectionLength = 0;
                        pageStatus = PageStatus.QuantityInput;
                        EnableControls(pageStatus);
                        QuantityEntry.CursorPosition = 0;
                        QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                        vcHelper.QuantitySetFocus(QuantityEntry);
                        break;

                    case "EL_InputCompleted":
                        // Enter accepts the negative stock and registers with force true.
                        RegistProcess(true, false);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }


    private void EnableControls(PageStatus status)
    {
        MelleLix.ZaikoSuite.Maui.Common.FooterMenuType footerBack;
        MelleLix.ZaikoSuite.Maui.Common.FooterMenuType footerSwitch;
        MelleLix.ZaikoSuite.Maui.Common.FooterMenuType footerStdLocaiton;
        MelleLix.ZaikoSuite.Maui.Common.FooterMenuType footerSkip;

        // Redraws the whole screen for a step: copies each entry into its display label, shows the
        // entry only for the active step and the label otherwise, sets scan and footer buttons,
        // then colours the rows that come from the target line. It changes no data and not
        // pageStatus, which is why Loaded can call it again.
        footerBack = MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Space;
        footerSwitch = MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Space;
        footerStdLocaiton = MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Space;
        footerSkip = MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Space;

        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        StockStatusDisplayLabel.Text = StockStatusEntry.Text;

        // The quantity label is reformatted through the Quantity type; non-numeric text leaves
        // TryParse at 0, so the label shows the Quantity form of 0.
        if (!String.IsNullOrEmpty(QuantityEntry.Text))
        {
            decimal num = 0;
            decimal.TryParse(QuantityEntry.Text, out num);
            Quantity quantity = num;
            QuantityDisplayLabel.Text = quantity.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }

        // With ScanButtonOff the four scan buttons stay hidden in every step; otherwise only the
        // active step's button is shown.
        if (vmodel.ScanButtonOff == true)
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

        if (vmodel.ScanButtonOffQuantity == true)
        {
            QuantityScanButton.IsVisible = false;
        }
        else
        {
            QuantityScanButton.IsVisible = status == PageStatus.QuantityInput;
        }

        // With DisplayArticleCode the code label shows in every step except article input, and in
        // article input too during inspection.
        if (vmodel.SystemSettings.DisplayArticleCode == true)
        {
            if (status != PageStatus.ArticleInput || isInspectionWorking == true)
            {
                ArticleCodeLabel.IsVisible = true;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
        }
        else
        {
            // Without DisplayArticleCode the code label follows the same step rule, but only while
            // an ITF or JANbowl code is kept; the dummy mode label and the name label are only set
            // on this branch and keep their previous visibility otherwise.
            if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                if (status != PageStatus.ArticleInput || isInspectionWorking == true)
                {
                    ArticleCodeLabel.IsVisible = true;
                }
                else
                {
                    ArticleCodeLabel.IsVisible = false;
                }
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
            ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput && isInspectionWorking == false;
            if (status != PageStatus.ArticleInput || isInspectionWorking == true)
            {
                ArticleNameLabel.IsVisible = true;
            }
            else
            {
                ArticleNameLabel.IsVisible = false;
            }
        }

        // The mode switch and mode label belong to article input only.
        InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
        ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;

        // The stock minus warning is visible only in the stock check step.
        StockMinusLabel.IsVisible = status == PageStatus.StockQuantityCheck;
        StockMinusLabel.Text = "在庫マイナス！";

        BackLabel.Text = "戻る";
        footerBack = MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Back;

        footerSwitch = MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.InputChange;
        // The second button defaults to the input-change footer type and is hidden outside the
        // lot, location and quantity steps.
        var footer = MelleLix.ZaikoSuite.Maui.Common.CommonFunc.GetFotterImageAndTitle(footerSwitch);
        if (status == PageStatus.Lot1Input ||
            status == PageStatus.Lot2Input ||
            status == PageStatus.LocationInput)
        {
            // Lot and location steps offer the stock call, matching what SwitchButton_Clicked does
            // in those steps.
            footerSwitch = MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.StockCall;
            footer = MelleLix.ZaikoSuite.Maui.Common.CommonFunc.GetFotterImageAndTitle(footerSwitch);
            SwitchLabel.Text = footer.title;
            SwitchButton.Source = ImageSource.FromFile(footer.ImageName);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            footerSwitch = MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.InputAssist;
            footer = MelleLix.ZaikoSuite.Maui.Common.CommonFunc.GetFotterImageAndTitle(footerSwitch);
            SwitchLabel.Text = footer.title;
            SwitchButton.Source = ImageSource.FromFile(footer.ImageName);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }

        // The third button has three meanings: Done for shortage completion in article input
        // during inspection when SIAllowShortageQuantity is on, a calendar in lot steps with the
        // date helper, and the standard location when the article has one.
        if (status == PageStatus.ArticleInput && isInspectionWorking == true && vmodel.SystemSettings.SIAllowShortageQuantity == true)
        {
            footerStdLocaiton = MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Done;
            var footer1 = MelleLix.ZaikoSuite.Maui.Common.CommonFunc.GetFotterImageAndTitle(footerStdLocaiton);
            StdLocationLabel.Text = footer1.title;
            StdLocationButton.Source = ImageSource.FromFile(footer1.ImageName);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else if (status == PageStatus.Lot1Input
                            && vmodel.SystemSettings.UseDateInputHelperForLot1 == true ||
                status == PageStatus.Lot2Input
                            && vmodel.SystemSettings.UseDateInputHelperForLot2 == true)
        {
            // && binds tighter than || in the condition above, so it reads as lot 1 with its
            // helper or lot 2 with its helper.
            footerStdLocaiton = MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.CalendarInput;
            var footer2 = MelleLix.ZaikoSuite.Maui.Common.CommonFunc.GetFotterImageAndTitle(footerStdLocaiton);
            StdLocationLabel.Text = footer2.title;
            StdLocationButton.Source = ImageSource.FromFile(footer2.ImageName);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else if (status == PageStatus.LocationInput && !string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
        {
            footerStdLocaiton = MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.StandardLocation;
            var footer3 = MelleLix.ZaikoSuite.Maui.Common.CommonFunc.GetFotterImageAndTitle(footerStdLocaiton);
            StdLocationLabel.Text = footer3.title;
            StdLocationButton.Source = ImageSource.FromFile(footer3.ImageName);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else
        {
            StdLocationButton.IsVisible = false;
            StdLocationLabel.IsVisible = false;
        }

        // Skip is hidden in article input outside inspection and in quantity input; in the lot
        // steps it depends on the lot requirement; in every other step it is shown.
        footerSkip = MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Skip;
        var footer4 = MelleLix.ZaikoSuite.Maui.Common.CommonFunc.GetFotterImageAndTitle(footerSkip);
        SkipLabel.Text = footer4.title;
        SkipButton.Source = ImageSource.FromFile(footer4.ImageName);
        if (status == PageStatus.ArticleInput && isInspectionWorking == false ||
            status == PageStatus.QuantityInput)
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
        }
        else if (status == PageStatus.Lot1Input)
        {
            // A required lot hides Skip unless a line is targeted and blank entry is allowed.
            // Example: Lot1Required, targetIndicationDetailNo 5, EnableBlankEnterLot1 true gives
            // !(true && (false || false)), so Skip is shown.
            var res = !(vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Required
                      && (targetIndicationDetailNo == 0
                          || vmodel.SystemSettings.EnableBlankEnterLot1 == false));
            SkipButton.IsVisible = res;
            SkipLabel.IsVisible = res;
        }
        else if (status == PageStatus.Lot2Input)
        {
            var res = !(vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Required
                      && (targetIndicationDetailNo == 0
                          || vmodel.SystemSettings.EnableBlankEnterLot2 == false));
            SkipButton.IsVisible = res;
            SkipLabel.IsVisible = res;
        }
        else
        {
            SkipButton.IsVisible = true;
            SkipLabel.IsVisible = true;
        }

        ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
        ArticleDisplayLabel.IsVisible = status != PageStatus.ArticleInput;

        // Entries of lot and location fields that are not in use are not touched, leaving them
        // hidden as SetUIItems set them.
        if (MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1Entry.IsVisible = status == PageStatus.Lot1Input;
            Lot1DisplayLabel.IsVisible = status != PageStatus.Lot1Input;
        }

        if (MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2Entry.IsVisible = status == PageStatus.Lot2Input;
            Lot2DisplayLabel.IsVisible = status != PageStatus.Lot2Input;
        }

        if (MelleLix.ZaikoSuite.Maui.Common.CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = status == PageStatus.LocationInput;
            LocationDisplayLabel.IsVisible = status != PageStatus.LocationInput;
        }

        // Stock status is shown only when the stock-status step is in use by the shared rule.
        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable ||
            indicationSlip.SlipType != DataModel.Slip.ShipmentIndicationSlipType.Normal)
        {
            StockStatusEntry.IsVisible = status == PageStatus.StockStatusInput;
            StockStatusDisplayLabel.IsVisible = status != PageStatus.StockStatusInput;
        }

        QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
        QuantityDisplayLabel.IsVisible = status != PageStatus.QuantityInput;

        // The platform footer menu for the active entry gets the same four items, with hidden
        // buttons passed as Space; steps without an entry get no footer menu here.
        var currentEntry = GetCurrentEntry();
        if (currentEntry != null)
        {
            ps.SetFooterManu(
                currentEntry,
                BackButton.IsVisible ? footerBack : MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Space,
                SwitchButton.IsVisible ? footerSwitch : MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Space,
                StdLocationButton.IsVisible ? footerStdLocaiton : MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Space,
                SkipButton.IsVisible ? footerSkip : MelleLix.ZaikoSuite.Maui.Common.FooterMenuType.Space);
        }

        // With a target line the indicated quantity is shown, plus either the running total
        // (indicated minus remaining) or the remaining figure. Example: indicated 10, remaining 4
        // shows total 6, or remaining 4 which is visible because 10 - 4 > 0; before any
        // registration the remaining figure is hidden.
        if (targetIndicationDetailNo > 0)
        {
            Quantity quantity = targetIndicationDetail.Quantity;
            Quantity undoneQuantity = targetIndicationDetail.UndoneRealQuantity;

            IndicationQuantityDisplayLabel.Text = quantity.ToString();

            if (vmodel.SystemSettings.InspectionDisplayTotalQuantity == true)
            {
                TotalQuantityTitleLabel.Text = "計";
                TotalQuantityDisplayLabel.Text = (quantity - undoneQuantity).ToString();
                TotalQuantitySpaceLabel.IsVisible = true;
                TotalQuantityTitleLabel.IsVisible = true;
                TotalQuantityDisplayLabel.IsVisible = true;
            }
            else
            {
                TotalQuantityTitleLabel.Text = "残";
                TotalQuantityDisplayLabel.Text = undoneQuantity.ToString();
                var isVisible = (quantity - undoneQuantity) > 0;
                TotalQuantitySpaceLabel.IsVisible = isVisible;
                TotalQuantityTitleLabel.IsVisible = isVisible;
                TotalQuantityDisplayLabel.IsVisible = isVisible;
            }

            // The article row is highlighted whenever a line is targeted; lot, lot 2 and location
            // rows are highlighted only when the target line specifies them.
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            ps.SetDrawble(ArticleDisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.DarkGrayFrameStyle);

            if (targetIndicationDetail.Lot != "")
            {
                ps.SetDrawble(Lot1DisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.DarkGrayFrameStyle);
                DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
            else
            {
                ps.SetDrawble(Lot1DisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.GrayFrameStyle);
                DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            }

            if (targetIndicationDetail.Lot2 != "")
            {
                ps.SetDrawble(Lot2DisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.DarkGrayFrameStyle);
                DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
            else
            {
                ps.SetDrawble(Lot2DisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.GrayFrameStyle);
                DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            }

            if (targetIndicationDetail.Location.Code.CodeValue != "")
            {
                ps.SetDrawble(LocationDisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.DarkGrayFrameStyle);
                DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
            else
            {
                ps.SetDrawble(LocationDisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.GrayFrameStyle);
                DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            }

            if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable ||
                indicationSlip.SlipType != DataModel.Slip.ShipmentIndicationSlipType.Normal)
            {
                ps.SetDrawble(StockStatusDisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.DarkGrayFrameStyle);
                StockStatusGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
        }
        else
        {
            // Without a target line both quantity figures are cleared and every row returns to the
            // plain frame and transparent background.
            if (vmodel.SystemSettings.InspectionDisplayTotalQuantity == true)
            {
                TotalQuantityTitleLabel.Text = "計";
                TotalQuantitySpaceLabel.IsVisible = true;
                TotalQuantityTitleLabel.IsVisible = true;
                TotalQuantityDisplayLabel.IsVisible = true;
            }
            else
            {
                TotalQuantitySpaceLabel.IsVisible = false;
                TotalQuantityTitleLabel.IsVisible = false;
                TotalQuantityDisplayLabel.IsVisible = false;
            }

            TotalQuantityDisplayLabel.Text = "";
            IndicationQuantityDisplayLabel.Text = "";
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            StockStatusGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");

            ps.SetDrawble(ArticleDisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.GrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.GrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.GrayFrameStyle);
            ps.SetDrawble(StockStatusDisplayLabel, MelleLix.ZaikoSuite.Maui.Common.DrawbleType.GrayFrameStyle);
        }

        // When the total is visible the two value columns take the free width; otherwise all four
        // columns are sized to content.
        if (TotalQuantityTitleLabel.IsVisible == true)
        {
            DetailGrid5.ColumnDefinitions = new ColumnDefinitionCollection()
            {
                new ColumnDefinition(){ Width = GridLength.Auto },
                new ColumnDefinition(){ Width = GridLength.Star },
                new ColumnDefinition(){ Width = GridLength.Auto },
                new ColumnDefinition(){ Width = GridLength.Star },
            };
        }
        else
        {
            DetailGrid5.ColumnDefinitions = new ColumnDefinitionCollection()
            {
                new ColumnDefinition(){ Width = GridLength.Auto },
                new ColumnDefinition(){ Width = GridLength.Auto },
                new ColumnDefinition(){ Width = GridLength.Auto },
                new ColumnDefinition(){ Width = GridLength.Auto },
            };
        }
    }

    public InputView GetCurrentEntry()
    {
        // Returns the entry of the active step, or null for StockStatusInput and
        // StockQuantityCheck, which callers check before hiding the keyboard or setting footers.
        InputView retEntryView = null;
        
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                retEntryView = ArticleEntry;
                break;
            case PageStatus.Lot1Input:
                retEntryView = Lot1Entry;
                break;
            case PageStatus.Lot2Input:
                retEntryView = Lot2Entry;
                break;
            case PageStatus.LocationInput:
                retEntryView = LocationEntry;
                break;
            case PageStatus.QuantityInput:
                retEntryView = QuantityEntry;
                break;
        }
        return retEntryView;
    }

    public MelleLix.ZaikoSuite.Maui.Common.ScannerTargetItem GetScannerTargetItem()
    {
        // In article input the scanner target follows the input mode, with key code as the
        // fallback; steps without a case keep Default.
        MelleLix.ZaikoSuite.Maui.Common.ScannerTargetItem target = MelleLix.ZaikoSuite.Maui.Common.ScannerTargetItem.Default;

        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == MelleLix.ZaikoSuite.Maui.Common.InputMode.ArticleName)
                {
                    target = MelleLix.ZaikoSuite.Maui.Common.ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == MelleLix.ZaikoSuite.Maui.Common.InputMode.ArticleCode)
                {
                    target = MelleLix.ZaikoSuite.Maui.Common.ScannerTargetItem.ArticleCode;
                }
                else
                {
                    target = MelleLix.ZaikoSuite.Maui.Common.ScannerTargetItem.Keycode;
                }
                break;
            case PageStatus.Lot1Input:
                target = MelleLix.ZaikoSuite.Maui.Common.ScannerTargetItem.Lot1;
                break;
            case PageStatus.Lot2Input:
                target = MelleLix.ZaikoSuite.Maui.Common.ScannerTargetItem.Lot2;
                break;
            case PageStatus.LocationInput:
                target = MelleLix.ZaikoSuite.Maui.Common.ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                target = MelleLix.ZaikoSuite.Maui.Common.ScannerTargetItem.Quantity;
                break;
        }

        return target;
    }

    private void StartInspection(DataModel.Slip.ShipmentIndicationSlip? slip)
    {
        // Only updates the counter: lines that are done or shortage-done over all lines, three
        // digits with leading zeros. Example: 2 of 15 done gives 002/015; a null slip gives
        // 000/000; counts above 999 print all their digits.
        int count = 0;
        if (slip != null)
        {
            foreach (var detail in slip.Details)
            {
                if (detail.IsDone == true || detail.IsShortageDone == true)
                {
                    ++count;
                }
            }
        }
        CounterLabel.Text = count.ToString("000") + "/" + (slip?.Details.Count ?? 0).ToString("000");
    }

    private void CheckInputArticle(DataModel.Master.Article article, Action postProcess)
    {
        // While a line is targeted, an article whose barcode differs from the line's non-empty
        // barcode, ignoring case, is rejected with UNMATCH_ARTICLE2 before any server search.
        if (targetIndicationDetailNo > 0
            && string.Compare(
                    article.Barcode.CodeValue,
                    targetIndicationDetail.Article.Barcode.CodeValue,
                    true) != 0
            && targetIndicationDetail.Article.Barcode.CodeValue != "")
        {
            throw new Exception(MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
        }

        var cond = new DataModel.SearchCondition.SlipDetailSearchCondition();
        cond.SlipNo = indicationSlip.SlipNo.ToString();
        cond.KeyCode = article.Barcode.CodeValue;

        // The slip's lines for this barcode are fetched and narrowed by DetailExtractionKeyCode
        // into detailList; if that throws, postProcess does not run.
        var targetDetails = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, cond);
        detailList = DetailExtractionKeyCode(targetDetails, article.Barcode.CodeValue);

        postProcess();
    }


    /* メソッド ------------------------------------------------------------*/

    /// <summary>
    /// ロット1を調べてリスト抽出
    /// </summary>
    /// <param name="lot1">ロット1</param>
    private void CheckInputLot1(string lot1)
    {
        try
        {
            // Checks a lot 1 against the target line and the slip, then narrows detailList to
            // lines that match it.
            bool enableBlankEnterLot1 = vmodel.SystemSettings.EnableBlankEnterLot1;

            // 確定済みの出荷指示MT明細から検索したかどうか
            if (targetIndicationDetailNo > 0)
            {
                // A lot that differs from the target line's non-empty lot is rejected unless it is
                // blank and blank entry is allowed. Example: target lot L5 and blank input with
                // EnableBlankEnterLot1 is accepted.
                if (string.Compare(lot1, targetIndicationDetail.Lot, true) != 0 && targetIndicationDetail.Lot != "" && !(lot1 == "" && enableBlankEnterLot1))
                {
                    throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT1.ToString());
                }
            }
           
            SlipDetailSearchCondition condition = new SlipDetailSearchCondition();

            condition.SlipNo = indicationSlip.SlipNo.ToString();
            condition.KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue;
            // A blank lot with blank entry allowed is sent as null, so the server search does not
            // filter on lot 1.
            condition.Lot1 = lot1 == "" && enableBlankEnterLot1 ? null : lot1;

            //指示明細情報取得
            List<ShipmentIndicationSlipDetail> lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
            // DetailExtractionLot1 then keeps the lines with that lot or with no lot of their own,
            // and throws when none fits.
            detailList = DetailExtractionLot1(lists, lot1);

        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// ロット2を調べてリスト抽出
    /// </summary>
    /// <param name="lot2">ロット2</param>
    private void CheckInputLot2(string lot2)
    {
        try
        {
            // Lot 2 follows the lot 1 rules; the search also carries resultDetail.Lot, so lot 1
            // must be stored before this runs.
            bool enableBlankEnterLot1 = vmodel.SystemSettings.EnableBlankEnterLot1;
            bool enableBlankEnterLot2 = vmodel.SystemSettings.EnableBlankEnterLot2;

            if (targetIndicationDetailNo > 0)
            {
                if (string.Compare(lot2, targetIndicationDetail.Lot2, true) != 0 && targetIndicationDetail.Lot2 != "" && !(lot2 == "" && enableBlankEnterLot2))
                {
                    throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT2.ToString());
                }
            }

            SlipDetailSearchCondition condition = new SlipDetailSearchCondition();

            condition.SlipNo = indicationSlip.SlipNo.ToString();
            condition.KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue;
            // The lot 1 filter is null, meaning no lot filter, when the stored lot 1 is blank and
            // blank entry is allowed.
            condition.Lot1 = vcHelper.resultDetail.Lot == "" && enableBlankEnterLot1 ? null : vcHelper.resultDetail.Lot;
            condition.Lot2 = lot2 == "" && enableBlankEnterLot2 ? null : lot2;

            //指示明細情報取得
            List<ShipmentIndicationSlipDetail> lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
            // DetailExtractionLot2 keeps lines with that lot 2 or with none, and throws when none
            // fits.
            detailList = DetailExtractionLot2(lists, lot2);

        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// ロケーションコードを調べてリスト抽出
    /// </summary>
    /// <param name="location">ロケーション</param>
    private void CheckInputLocation(Location location)
    {
        try
        {
            // 確定済みの出荷指示MT明細から検索したかどうか
            if (targetIndicationDetailNo > 0)
            {
                // Unlike the lots, a location that differs from the target line's non-empty
                // location has no blank exemption.
                if (string.Compare(location.Code.CodeValue, targetIndicationDetail.Location.Code.CodeValue, true) != 0
                    && targetIndicationDetail.Location.Code.CodeValue != "")
                {
                    throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
                }
            }

            //ロケーションマスタの存在チェック
            Location locationMaster = ZSAPIAccess.Location_Select(vmodel.LoginStatus, vmodel.LoginStatus.Warehouse.Code as WarehouseCode, location.Code as LocationCode);
            // The location has to exist in the location master of the login warehouse before the
            // slip is searched.
            if (locationMaster == null)
            {
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_LOCATION.ToString());
            }

            //ロケーション指定あり:一致条件はロケーション
            bool enableBlankEnterLot1 = vmodel.SystemSettings.EnableBlankEnterLot1;
            // The slip search combines article, both lots, stock status when set, and location,
            // each blank lot turned into no filter when blank entry is allowed.
            bool enableBlankEnterLot2 = vmodel.SystemSettings.EnableBlankEnterLot2;

            //指示明細情報取得
            SlipDetailSearchCondition condition = new SlipDetailSearchCondition();

            condition.SlipNo = indicationSlip.SlipNo.ToString();
            condition.KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue;
            condition.Lot1 = vcHelper.resultDetail.Lot == "" && enableBlankEnterLot1 ? null : vcHelper.resultDetail.Lot;
            condition.Lot2 = vcHelper.resultDetail.Lot2 == "" && enableBlankEnterLot2 ? null : vcHelper.resultDetail.Lot2;

            if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
            {
                // The stock status filter is added only when the stock-status step is in use and a
                // status has already been chosen.
                condition.StockStatusCode = vcHelper.resultDetail.StockStatus.Code.CodeValue == "" ? null : vcHelper.resultDetail.StockStatus.Code.CodeValue;
            }

            condition.LocationCode = location.Code.CodeValue;

            List<ShipmentIndicationSlipDetail> lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
            // DetailExtractionLocation keeps lines at that location or with no location, and may
            // cut several open lines to one on Normal slips.
            detailList = DetailExtractionLocation(lists, location.Code.CodeValue);

        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// 入力された情報で出荷MT明細情報の取得し、リストをフィルター
    /// </summary>
    /// <param name="lot1"></param>
    /// <param name="lot2"></param>
    /// <param name="location"></param>
    /// <param name="status"></param>
    private void CheckStockBrowse(string lot1, string lot2, Location location, StockStatus status)
    {
        try
        {
            bool enableBlankEnterLot1 = vmodel.SystemSettings.EnableBlankEnterLot1;
            bool enableBlankEnterLot2 = vmodel.SystemSettings.EnableBlankEnterLot2;

            // 確定済みの出荷指示MT明細から検索したかどうか
            if (targetIndicationDetailNo > 0)
            {
                // While a line is targeted, each field of the picked stock row is compared with
                // it, but only for features in use; lots allow blanks when blank entry is on,
                // location and stock status do not.
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if (string.Compare(lot1, targetIndicationDetail.Lot, true) != 0 && targetIndicationDetail.Lot != "" && !(lot1 == "" && enableBlankEnterLot1))
                    {
                        throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT1.ToString());
                    }
                }

                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if (string.Compare(lot2, targetIndicationDetail.Lot2, true) != 0 && targetIndicationDetail.Lot2 != "" && !(lot2 == "" && enableBlankEnterLot2))
                    {
                        throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT2.ToString());
                    }
                }

                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if (string.Compare(location.Code.CodeValue, targetIndicationDetail.Location.Code.CodeValue, true) != 0
                        && targetIndicationDetail.Location.Code.CodeValue != "")
                    {
                        throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
                    }
                }

                if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
                {
                    if (string.Compare(status.Code.CodeValue, targetIndicationDetail.StockStatus.Code.CodeValue, true) != 0)
                    {
                        throw new Exception(ErrInfo.ErrCode.UNMATCH_STOCKSTATUS.ToString());
                    }
                }
            }

            // After validation, detailList is narrowed step by step with one server search per
            // feature in use, each adding its field to the same condition. Example: with lot 1 and
            // location in use, two searches run: lot 1 only, then lot 1, lot 2 and location.
            List<ShipmentIndicationSlipDetail> lists = new List<ShipmentIndicationSlipDetail>();

            //指示明細情報取得（条件下段階毎に絞る検索）
            SlipDetailSearchCondition condition = new SlipDetailSearchCondition();

            condition.SlipNo = indicationSlip.SlipNo.ToString();
            condition.KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue;
            condition.Lot1 = lot1 == "" && enableBlankEnterLot1 ? null : lot1;

            // ロット１
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
                detailList = DetailExtractionLot1(lists, lot1);
            }

            // The lot 2 filter is set even when lot 2 is not in use, so later searches include it
            // too.
            condition.Lot2 = lot2 == "" && enableBlankEnterLot2 ? null : lot2;

            // ロット２
            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
                detailList = DetailExtractionLot2(lists, lot2);
            }

            condition.LocationCode = location.Code.CodeValue;

            // ロケーション
            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
                detailList = DetailExtractionLocation(lists, location.Code.CodeValue);
            }

            // 在庫状態
            if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal)
            {
                // 条件に在庫状態追加
                condition.StockStatusCode = status.Code.CodeValue;
                // The stock status search uses the row's status code as given, without a blank
                // exemption.
                lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
                detailList = DetailExtractionStockStatus(lists, status.Code.CodeValue);
            }

        }
        catch (Exception ex)
        {
            // Outside inspection a failure empties detailList so no stale candidates remain;
            // during inspection the list is kept for the target line.
            if (targetIndicationDetailNo == 0)
                detailList = new List<ShipmentIndicationSlipDetail>();
            throw ex;
        }
    }

    /// <summary>
    /// 抽出した出荷指示MT明細のリスト数によって実行される処理
    /// </summary>
    /// <param name="detailListCount" > リスト数</param>
    private void Detailfixed(int detailListCount)
    {
        // １行目：一行の場合や、確認作業抽出の場合
        // 確定登録回数で出荷済み以下
        if (
            (detailListCount == 1) ||
            (
                (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.Normal) && pageStatus == PageStatus.StockStatusInput ||
                 pageStatus == PageStatus.QuantityInput)
           )
        {
            //対象の出荷指示MT明細
            targetIndicationDetail = new IndicationSlipDetail();
            // A line counts as chosen with exactly one candidate, or at any count in quantity
            // input or in stock-status input when that step is in use (&& binds before ||). The
            // first candidate is then copied field by field into a new targetIndicationDetail, and
            // its number into targetIndicationDetailNo.
            targetIndicationDetail.DetailNo = targetIndicationDetailNo = detailList[0].DetailNo;
            targetIndicationDetail.Article = detailList[0].Article;
            targetIndicationDetail.Lot = detailList[0].Lot;
            targetIndicationDetail.Lot2 = detailList[0].Lot2;
            targetIndicationDetail.Location = detailList[0].Location;
            targetIndicationDetail.StockStatus = detailList[0].StockStatus;
            targetIndicationDetail.Quantity = detailList[0].Quantity;
            targetIndicationDetail.UndoneRealQuantity = detailList[0].UndoneRealQuantity;

            //出荷明細情報画像取得
            if ((vmodel.SystemSettings.SearchConditionShowPicture &&
                CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article) != "" &&
                ArticleNameLabel.Text == ""))
            {


            }
            else
            {//画像設定項目OFF
                if (vcHelper.resultDetail.Article != null)
                {

                    if (targetIndicationDetailNo > 0)
                    {
                        ArticleNameLabel.Text = targetIndicationDetail.Article.ShortNameOrCombinedName;
                    }
                    else
                    {
                        ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
                    }
                }
            }

            ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;

            // With blank entry allowed, an empty lot entry takes the chosen line's lot, so a blank
            // lot resolves to the indicated one once a single line is known.
            if (Lot1Entry.Text == "" && vmodel.SystemSettings.EnableBlankEnterLot1)
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot = targetIndicationDetail.Lot;
            }
            if (Lot2Entry.Text == "" && vmodel.SystemSettings.EnableBlankEnterLot2)
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2 = targetIndicationDetail.Lot2;
            }
        }
        else
        {
            // Outside inspection, losing the single match drops any earlier target so the later
            // checks no longer compare against it.
            if (!isInspectionWorking && targetIndicationDetailNo > 0)
            {
                targetIndicationDetailNo = 0;
                targetIndicationDetail = new IndicationSlipDetail();

            }

            //出荷明細情報画像取得
            if (vcHelper.resultDetail.Article != null)
            {

                // The name and unit come from the target line when one is set, otherwise from the
                // scanned article.
                if (targetIndicationDetailNo > 0)
                {
                    ArticleNameLabel.Text = targetIndicationDetail.Article.ShortNameOrCombinedName;
                }
                else
                {
                    ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
                }
            }
            if(targetIndicationDetailNo > 0)
            {
                ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit; 
            }
            else
            {
                ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
            }

        }
    }

    /// <summary>
    /// キーコードで絞り込む
    /// </summary>
    /// <param name="list">ShipmentIndicationSlipDetailリスト</param>
    /// <param name="keyCode">キーコード</param>
    /// <returns>絞り込みしたリスト</returns>
    private List<ShipmentIndicationSlipDetail> DetailExtractionKeyCode(List<ShipmentIndicationSlipDetail> list, string keyCode)
    {
        //一致したERPNO
        List<ShipmentIndicationSlipDetail> detailStock = new List<ShipmentIndicationSlipDetail>();
        //一致したERPNOの中から未出荷と過剰を抽出
        List<ShipmentIndicationSlipDetail> detailExtraction = new List<ShipmentIndicationSlipDetail>();

        //keycodeで絞り込む
        foreach (var item in list)
        {
            // Rules shared by the DetailExtraction methods: matches are collected ignoring case,
            // and open lines (neither done nor shortage-done) are kept apart. No match throws the
            // field's UNMATCH code; matches without an open line throw the already-done code; one
            // match returns that line; several return only the open ones.
            if (string.Compare(item.Article.Barcode.CodeValue, keyCode, true) == 0)
            {
                detailStock.Add(item);

                if (!item.IsDone && !item.IsShortageDone)
                {
                    detailExtraction.Add(item);
                }
            }
        }
        //keyコードの一致が0件
        if (detailStock.Count == 0)
        {

            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString());
        }
        else if (detailStock.Count == 1)
        {//keyコードの一致が1件

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            // With one match that line is returned; the check above has already made sure it is
            // still open.
            return detailStock;
        }
        else if (detailStock.Count > 1)
        {//複数件一致

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            // Example: three lines carry this barcode and one is done, so the two open lines are
            // returned.
            return detailExtraction;
        }
        return null;
    }

    /// <summary>
    /// ロット１で絞り込む
    /// </summary>
    /// <param name="list">ShipmentIndicationSlipDetailリスト</param>
    /// <param name="lot1">ロット１</param>
    /// <returns>絞り込みしたリスト</returns>
    private List<ShipmentIndicationSlipDetail> DetailExtractionLot1(List<ShipmentIndicationSlipDetail> list, string lot1)
    {
        //一致したERPNO
        List<ShipmentIndicationSlipDetail> detailStock = new List<ShipmentIndicationSlipDetail>();
        //一致したERPNOの中から未出荷と過剰を抽出
        List<ShipmentIndicationSlipDetail> detailExtraction = new List<ShipmentIndicationSlipDetail>();

        var enableBlankEnterLot1 = vmodel.SystemSettings.EnableBlankEnterLot1;

        //lot1で絞り込む
        foreach (var item in list)
        {
            // A line matches on an equal lot ignoring case, on having no lot of its own, or on any
            // lot when blank input is allowed. Example: lots A, empty and B with input a match the
            // first two.
            if (string.Compare(item.Lot, lot1, true) == 0 || item.Lot == "" || (enableBlankEnterLot1 && lot1 == ""))
            {
                detailStock.Add(item);

                if (!item.IsDone && !item.IsShortageDone)
                {
                    detailExtraction.Add(item);
                }
            }
        }
        //lot1の一致が0件
        if (detailStock.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT1.ToString());
        }
        else if (detailStock.Count == 1)
        {//lot1の一致が1件

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            return detailStock;
        }
        else if (detailStock.Count > 1)
        {//複数件一致

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            return detailExtraction;
        }
        return null;
    }

    /// <summary>
    /// ロット２で絞り込む
    /// </summary>
    /// <param name="list">ShipmentIndicationSlipDetailリスト</param>
    /// <param name="lot2">ロット２</param>
    /// <returns>絞り込みしたリスト</returns>
    private List<ShipmentIndicationSlipDetail> DetailExtractionLot2(List<ShipmentIndicationSlipDetail> list, string lot2)
    {
        //一致したERPNO
        List<ShipmentIndicationSlipDetail> detailStock = new List<ShipmentIndicationSlipDetail>();
        //一致したERPNOの中から未出荷と過剰を抽出
        List<ShipmentIndicationSlipDetail> detailExtraction = new List<ShipmentIndicationSlipDetail>();

        var enableBlankEnterLot2 = vmodel.SystemSettings.EnableBlankEnterLot2;

        //lot2で絞り込む
        foreach (var item in list)
        {
            // Lot 2 uses the same matching as lot 1: equal ignoring case, no lot 2 on the line, or
            // blank input with blank entry allowed.
            if (string.Compare(item.Lot2, lot2, true) == 0 || item.Lot2 == "" || (enableBlankEnterLot2 && lot2 == ""))
            {
                detailStock.Add(item);

                if (!item.IsDone && !item.IsShortageDone)
                {
                    detailExtraction.Add(item);
                }
            }
        }
        //lot2の一致が0件
        if (detailStock.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT2.ToString());
        }
        else if (detailStock.Count == 1)
        {//lot2の一致が1件

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            return detailStock;
        }
        else if (detailStock.Count > 1)
        {//複数件一致

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            return detailExtraction;
        }
        return null;
    }

    /// <summary>
    /// ロケーションで絞り込む
    /// </summary>
    /// <param name="list">ShipmentIndicationSlipDetailリスト</param>
    /// <param name="location">ロケーション</param>
    /// <returns>絞り込みしたリスト</returns>
    private List<ShipmentIndicationSlipDetail> DetailExtractionLocation(List<ShipmentIndicationSlipDetail> list, string location)
    {
        //一致したERPNO
        List<ShipmentIndicationSlipDetail> detailStock = new List<ShipmentIndicationSlipDetail>();
        //一致したERPNOの中から未出荷と過剰を抽出
        List<ShipmentIndicationSlipDetail> detailExtraction = new List<ShipmentIndicationSlipDetail>();

        //Locationで絞り込む
        foreach (var item in list)
        {
            // A line matches when its LocationCode equals the input ignoring case or when it has
            // no location.
            if (string.Compare(item.Location.LocationCode.CodeValue, location, true) == 0
                 || item.Location.LocationCode.CodeValue == "")
            {
                detailStock.Add(item);

                if (!item.IsDone && !item.IsShortageDone)
                {
                    detailExtraction.Add(item);
                }
            }
        }
        //Locationの一致が0件
        if (detailStock.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
        }
        else if (detailStock.Count == 1)
        {//Locationの一致が1件

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            return detailStock;
        }
        else if (detailStock.Count > 1)
        {//複数件一致

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            // Several open lines are cut to the first on Normal slips and all kept on other slip
            // types. Example: three open lines on a Normal slip leave one.
            int dtCnt = detailExtraction.Count;

            if (dtCnt == 1)
            {
                return detailExtraction;
            }
            else if (dtCnt > 1)
            {
                //出荷出庫
                if (indicationSlip.SlipType == ShipmentIndicationSlipType.Normal)
                {
                    return detailExtraction.Take(1).ToList();
                }
                else
                {
                    return detailExtraction;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 在庫状態で絞り込む
    /// </summary>
    /// <param name="list">ShipmentIndicationSlipDetailリスト</param>
    /// <param name="stockStatusCode">在庫状態Code</param>
    /// <returns>絞り込みしたリスト</returns>
    private List<ShipmentIndicationSlipDetail> DetailExtractionStockStatus(List<ShipmentIndicationSlipDetail> list, string stockStatusCode)
    {
        //一致したERPNO
        List<ShipmentIndicationSlipDetail> detailStock = new List<ShipmentIndicationSlipDetail>();
        //一致したERPNOの中から未出荷と過剰を抽出
        List<ShipmentIndicationSlipDetail> detailExtraction = new List<ShipmentIndicationSlipDetail>();

        //在庫状態で絞り込む
        foreach (var item in list)
        {
            // Stock status has no wildcard: only lines whose status code equals the given code
            // count.
            if (string.Compare(item.StockStatus.Code.CodeValue, stockStatusCode, true) == 0)
            {
                detailStock.Add(item);

                if (!item.IsDone && !item.IsShortageDone)
                {
                    detailExtraction.Add(item);
                }
            }
        }
        //StockStatusの一致が0件
        if (detailStock.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_STOCKSTATUS.ToString());
        }
        else if (detailStock.Count == 1)
        {//StockStatusの一致が1件

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            return detailStock;
        }
        else if (detailStock.Count > 1)
        {//複数件一致

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            // Several open lines with this status are always cut to the first, whatever the slip
            // type.
            int dtCnt = detailExtraction.Count;
            if (dtCnt == 1)
            {
                return detailExtraction;
            }
            else if (dtCnt > 1)
            {
                //出荷出庫
                return detailExtraction.Take(1).ToList();
            }
        }
        return null;
    }

    /// <summary>
    /// ページを戻る
    /// </summary>
    private void PopAsync()
    {
        // 値判定を終わらせるため、ここに記述
        AllClear();

        // プロパティ変更イベント削除
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        // ページ非表示前処理
        vcHelper.ViewUnloaded();

        // 前のページに戻る
        Navigation.PopAsync(false);

        // Navigation.PopAsync is not awaited, so OnPageResult is called as soon as the pop has
        // started.
        OnPageResult?.Invoke();
    }


    private void ClosePage()
    {
        // Closes the page through the same clean-up path as PopAsync.
        PopAsync();
    }
    private enum PageStatus
    {
        /// <summary>
        /// Steps in screen order; StockQuantityCheck is the extra confirmation stage after a
        /// quantity that CheckStockMinus stops.
        /// </summary>
        ArticleInput,
        Lot1Input,
        Lot2Input,
        LocationInput,
        StockStatusInput,
        QuantityInput,
        StockQuantityCheck
    }


    #region 各ページ状態移行処理

    #region 商品入力

    private void ArticleInputActivation()
    {
        // During inspection the new resultDetail keeps only the scanned barcode and is preloaded
        // with the target line's lots and location, so later steps start from the indicated
        // values; outside inspection the target and result are reset.
        if (isInspectionWorking)
        {
            if (vcHelper.articleInputMode == InputMode.ArticleCode)
            {
                // The placeholder hints the expected value: the target line's article code in
                // ArticleCode mode, the last scanned barcode in KeyCode mode, nothing in other
                // modes.
                ArticleEntry.Placeholder = targetIndicationDetail.Article.ArticleCode.CodeValue;
            }
            else if (vcHelper.articleInputMode == InputMode.KeyCode)
            {
                ArticleEntry.Placeholder = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleEntry.Placeholder = "";
            }

            // The scanned barcode survives the reset because RegistHT copies it onto the target
            // line's article before registering.
            var wBarcode = vcHelper.resultDetail.Article.Barcode.CodeValue;
            vcHelper.resultDetail = new ResultSlipDetail();
            vcHelper.resultDetail.Article.Barcode.CodeValue = wBarcode;
            ArticleEntry.Text = "";

            vcHelper.resultDetail.Lot = Lot1Entry.Text = targetIndicationDetail.Lot;
            vcHelper.resultDetail.Lot2 = Lot2Entry.Text = targetIndicationDetail.Lot2;
            LocationEntry.Text = targetIndicationDetail.Location.Code.CodeValue;

            vcHelper.ArticleInputITFJANbowlData = "";
        }
        else
        {
            targetIndicationDetailNo = 0;
            targetIndicationDetail = new IndicationSlipDetail();
            ArticleEntry.Placeholder = "";
            Lot1Entry.Text = "";
            Lot2Entry.Text = "";
            // The name goes back to two lines, undoing the four lines used next to an article
            // picture.
            ArticleNameLabel.MaxLines = 2;
            vcHelper.resultDetail = new ResultSlipDetail();
        }

        pageStatus = PageStatus.ArticleInput;

        EnableControls(pageStatus);
        // Focus goes to the article entry while the soft keyboard stays hidden, and the current
        // mode is shown in the mode label.
        ps.SetFocusAndHydeKeyboard(ArticleEntry);

        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
        ArticleEntry.SelectionLength = ArticleEntry.Text.Length;
    }

    #endregion

    #region ロット1入力

    private void Lot1InputActivation(bool isBack = false)
    {
        //リトライ、戻り時、と個数表示エリアの表示をクリア
        vcHelper.labelPackageQuantityStringLotInput = "";

        // pageStatus is set before Detailfixed because Detailfixed's choice depends on the current
        // step.
        pageStatus = PageStatus.Lot1Input;

        if (isInspectionWorking)
        {
            //検品するタグの表示情報
            Detailfixed(detailList.Count);

            Lot1Entry.Text = targetIndicationDetail.Lot;
        }
        else
        {
            // Outside inspection, a return through Back first re-runs the article search so
            // detailList again holds every line for the article, since later steps had narrowed
            // it.
            if (isBack)
            {
                CheckInputArticle(vcHelper.resultDetail.Article, () => { });
            }

            //読み取った商品データの表示
            Detailfixed(detailList.Count);

            // Outside inspection both lot entries start empty; during inspection lot 1 shows the
            // target line's lot.
            Lot1Entry.Text = "";
            Lot2Entry.Text = "";
        }

        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot1Entry);
        Lot1Entry.SelectionLength = Lot1Entry.Text.Length;
    }

    #endregion

    #region ロット2入力

    private void Lot2InputActivation(bool isBack = false)
    {
        pageStatus = PageStatus.Lot2Input;

        if (isInspectionWorking)
        {
            //検品するタグの表示情報
            Detailfixed(detailList.Count);

            Lot2Entry.Text = targetIndicationDetail.Lot2;
        }
        else
        {
            // Back into lot 2 re-runs the lot 1 search when the article uses lot 1, otherwise the
            // article search, to undo later narrowing.
            if (isBack)
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    CheckInputLot1(vcHelper.resultDetail.Lot);
                }
                else
                {
                    CheckInputArticle(vcHelper.resultDetail.Article, () => { });
                }
            }

            //読み取った商品データの表示
            Detailfixed(detailList.Count);

            Lot2Entry.Text = "";
        }

        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot2Entry);
        Lot2Entry.SelectionLength = Lot2Entry.Text.Length;
    }

    #endregion

    #region ロケ入力

    private void LocationInputActivation(bool isBack = false)
    {
        pageStatus = PageStatus.LocationInput;

        if (isInspectionWorking)
        {
            //検品するタグの表示情報
            Detailfixed(detailList.Count);

            LocationEntry.Text = targetIndicationDetail.Location.Code.CodeValue;
        }
        else
        {
            // Back into location re-runs the search of the nearest earlier step in use: lot 2, lot
            // 1, or the article.
            if (isBack)
            {
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    CheckInputLot2(vcHelper.resultDetail.Lot2);
                }
                else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    CheckInputLot1(vcHelper.resultDetail.Lot);
                }
                else
                {
                    CheckInputArticle(vcHelper.resultDetail.Article, () => { });
                }
            }

            //読み取った商品データの表示
            Detailfixed(detailList.Count);

            LocationEntry.Text = "";
        }

        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
        LocationEntry.SelectionLength = LocationEntry.Text.Length;
    }

    #endregion

    #region 在庫状態入力

    private void StockStatusInputActivation(bool isBack = false)
    {
        pageStatus = PageStatus.StockStatusInput;

        if (isInspectionWorking)
        {
            //検品するタグの表示情報
            Detailfixed(detailList.Count);
            // During inspection the target line's stock status is shown; outside it the first
            // candidate's status is offered.
            StockStatusEntry.Text = StockStatusDisplayLabel.Text = targetIndicationDetail.StockStatus.Name;
        }
        else
        {
            if (isBack)
            {
                // Back into stock status re-runs the nearest earlier search: location, lot 2, lot
                // 1, or the article.
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    CheckInputLocation(vcHelper.resultDetail.Location);
                }
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    CheckInputLot2(vcHelper.resultDetail.Lot2);
                }
                else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    CheckInputLot1(vcHelper.resultDetail.Lot);
                }
                else
                {
                    CheckInputArticle(vcHelper.resultDetail.Article, () => { });
                }
            }

            //読み取った商品データの表示
            Detailfixed(detailList.Count);
            StockStatusEntry.Text = StockStatusDisplayLabel.Text = detailList[0].StockStatus.Name;
        }

        EnableControls(pageStatus);
        StockStatusSetFocus();
    }

    #endregion

    #region 数量入力

    private void QuantityInputActivation(bool isWait = false)
    {
        // The entry is pre-filled before the step is set, from the lot-input label quantity or
        // else the article label quantity.
        DispQuantity();

        pageStatus = PageStatus.QuantityInput;

        //検品するタグの表示情報
        Detailfixed(detailList.Count);

        EnableControls(pageStatus);
        // Selection is reset now and the text is selected again once focus is set, so typing
        // replaces the pre-filled value.
        QuantityEntry.SelectionLength = 0;
        //少量がテンキーに表示されるため、TaskでIsVisibleが更新された後にフォーカスを当てる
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

    #endregion

    #region 在庫数チェック

    private void StockQuantityCheckActivation()
    {
        // The stock check step only sets the status and redraws; its actions come from Skip, Enter
        // and Back.
        pageStatus = PageStatus.StockQuantityCheck;

        //検品するタグの表示情報
        EnableControls(pageStatus);

        //在庫確認一覧が6行を超えている時にスクロール処理にてArticleCodeLabelを表示する
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // The scroll target is the content height minus the visible height, so the view
            // scrolls to its bottom.
            double height = HeaderScrollView.Content.Height - HeaderScrollView.Height;
            await HeaderScrollView.ScrollToAsync(0, height, true);
        });
    }

    #endregion

    #endregion

    #region サブルーチン

    /// <summary>
    /// 処理失敗時にメッセージを表示するメソッド
    /// </summary>
    /// <param name="ex">例外オブジェクト</param>
    /// <param name="closePage">アラートOKボタン押下後、ページを閉じるか</param>
    /// <param name="afterAction">OKボタン押下後に実行する任意のメソッド。<paramref name="closePage"/>が有効な場合は無視される</param>
    private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
    {
        //共通化するためにメソッド化
        string title = "エラー";
        // Turns an exception into an alert. VCHelper.GetErrorMessage gets the first chance at the
        // title and text; otherwise the message, or the inner exception's, is used.
        string errMessage = "";

        //API用のエラーメッセージ取得とタイトルの変更を行う
        if (vcHelper.GetErrorMessage(ex, ref title, ref errMessage) == false)
        {
            errMessage = (ex.InnerException is null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        //エラーコードの場合はエラーコードから文字列に変換する
        var errInfo = new ErrInfo();
        // A message that equals an ErrCode name is replaced by that code's text, which is how the
        // code-name exceptions thrown across the page become readable.
        ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
        if (errCode != ErrInfo.ErrCode.None)
        {
            errMessage = errInfo.Message(errCode);
            //数量超過エラー時のメッセージを文言を置き換える
            if (ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString())
            {
                // For over-quantity the shared wording is adjusted to say indicated quantity
                // instead of planned quantity.
                errMessage = errMessage.Replace("予定数", "指示数");
            }
        }

        //商品、ロット1、ロット2、ロケ、在庫状態、数量超過の場合は誤出荷アラート
        if (ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_LOT1.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_LOT2.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_LOCATION.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_STOCKSTATUS.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString())
        {
            // Mismatch and over-quantity errors use the mis-shipment alert and only run
            // afterAction, even when closePage is true.
            title = "誤 出 荷";
            //バーコードのどこで間違ったかを伝えるメッセージ輸出力する
            vcHelper.ShowInspectionErrorMessage(title, errMessage, () =>
            {
                afterAction?.Invoke();
            });
            return;
        }

        vcHelper.ShowErrorMessage(title, errMessage, async () =>
        {
            // 多重ログインや他の端末からログアウトされた場合の処理
            if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                // The two login-conflict messages open the logout page and skip both closePage and
                // afterAction.
                await this.Navigation.PushAsync(new LogoutPage(), false);
            }
            else
            {
                if (closePage)
                {
                    this.PopAsync();
                }
                else
                {
                    afterAction?.Invoke();
                }
            }
        });
    }

    /// <summary>
    /// 登録処理を行う
    /// </summary>
    /// <param name="force">強制的に行うかどうか</param>
    private void RegistProcess(bool force, bool shortage = false)
    {
        try
        {
            // Registers either a shortage for the target line or the entered quantity; both store
            // the server's working status, which decides whether the page closes or the slip is
            // reloaded.
            ShipmentResultSlip? resultSlip;

            if (shortage)
            {
                //欠品登録
                resultSlip = RegistHT_Shortage();
            }
            else
            {
                //スキャンした単位の登録(基準入力数での登録)
                resultSlip = RegistHT(force);
            }

            // Completed means the whole slip is inspected, so the page closes after the completion
            // message.
            if (workingStatus == ResultWorkingStatus.Completed)
            {
                //検品が完了しているので、画面を閉じる

                //ブラインド指示の場合
                if (resultSlip is not null && resultSlip.SlipType == ShipmentResultSlipType.WarehouseTransfer
                    && ShipmentResultSlip.EnabledConcurrentRegisterWarehouse
                        (vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, indicationSlip.TargetWarehouse))
                {
                    // Warehouse-transfer results whose target warehouse allows concurrent
                    // registration get ConvertBlindSlip's message, which also shows the result
                    // slip number.
                    _ = Task.Run(() => ConvertBlindSlip(resultSlip));
                }
                else
                {
                    _ = Task.Run(async () =>
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            vcHelper.ShowCompleteMessage("検品完了", "全て検品済です", () =>
                            {
                                PopAsync();
                            });
                        });
                    });
                }
            }
            else
            {
                //展解していた指示データの取得を行う
                //検品は使いまわす。状態が変わった可能性がるから再取得を行う
                ShipmentIndicationSlip? newIndicationSlip = ZSAPIAccess.ShipmentIndication_Select(vmodel.LoginStatus, indicationSlip.SlipNo);
                // The slip is fetched again because the registration may have changed its lines;
                // if it cannot be read, the error is shown and the page stays.
                if (newIndicationSlip == null)
                {
                    //取得に失敗したときは検品メニューに戻るようにする
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString());
                }
                this.indicationSlip = newIndicationSlip;

                //取得した指示明細でTargetWorkingStatusが変わっているかもしれないから、どの明細を検品していたか特定する
                foreach (ShipmentIndicationSlipDetail wDetail in newIndicationSlip.Details)
                {
                    // The target line is found again by number. If it is now done or
                    // shortage-done, inspection of it ends; otherwise the server's copy replaces
                    // targetIndicationDetail and isInspectionWorking becomes true, the only place
                    // it is turned on.
                    if (wDetail.DetailNo == targetIndicationDetailNo)
                    {
                        //対象の指示明細の状態が検品作業できる状態じゃなくなっていた場合（もう検品されている）
                        if (wDetail.IsDone || wDetail.IsShortageDone)
                        {
                            SlipDetailClear();
                            break;
                        }
                        else
                        {
                            //再取得した指示明細から対象の情報を書き換える
                            QuantityEntry.Text = "";
                            targetIndicationDetail = wDetail;
                            // From here the next article entry expects the same line, with its
                            // lots and location preloaded and the remaining figure from the
                            // server's UndoneRealQuantity.
                            isInspectionWorking = true;
                            break;
                        }
                    }
                }

                //取得した指示明細で検品処理を行う
                StartInspection(newIndicationSlip);

                // The gate is reopened after the slip reload, before the next article entry.
                vcHelper.IsEnabledNextEvent(true);

                //基準数検品後は次ローケーション数の入力を行うのでビープ音の再生
                vmodel.BeepLineEntry();

                //商品入力画面へ遷移（ブラインド指示だったなら一部クリア、通常指示なら遷移せず入力済み情報を消すだけ）
                ArticleInputActivation();
            }
        }
        catch (Exception ex)
        {
            //errInfoをとおることによって文字列に変換している
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 検品明細情報をクリアする
    /// </summary>
    private void SlipDetailClear()
    {
        // Clears all fields of the current line and drops the target, then turns
        // isInspectionWorking off so the next ArticleInputActivation resets everything.
        ArticleDispClear();
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";
        TotalQuantityDisplayLabel.Text = "";
        IndicationQuantityDisplayLabel.Text = "";

        targetIndicationDetailNo = 0;
        vcHelper.resultDetail = new ResultSlipDetail();

        //検品作業中フラグをOFFにしてから、指示情報を取得し直す
        isInspectionWorking = false;
    }

    /// <summary>
    /// 入力内容によって検品登録を行う
    /// </summary>
    /// <returns></returns>
    private ShipmentResultSlip RegistHT(bool force)
    {
        //検品対象の指示明細を取得
        ShipmentIndicationSlipDetail wTargetDetail = ZSAPIAccess.ShipmentIndication_SelectDetail(vmodel.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);

        //Zaikoのdllにちょっと後付けでメンバを追加するようなことはしないので、関連を持って行っとく
        var resultSlipDetail = vcHelper.resultDetail as ResultSlipDetail;
        // The result line is linked to the indication line by slip number and detail number, read
        // fresh from the server.
        resultSlipDetail.RelatedSlipNo = wTargetDetail.SlipNo;
        resultSlipDetail.RelatedDetailNo = wTargetDetail.DetailNo;

        //これで完璧って訳でもない。赤伝作り直して理由区分にぶち込んであるので、関連の指示情報だけど一応残しておいてやる
        resultSlipDetail.Reason = wTargetDetail.Reason;
        // Reason, remark, sales parameters and stock status come from the indication line; the
        // stock status replaces any chosen in the stock-status step.
        resultSlipDetail.Remark = wTargetDetail.Remark;

        //これがある事によって内部的に絡んでいた現品票を持ってこれる
        resultSlipDetail.SalesDetailParams = wTargetDetail.SalesDetailParams;
        //在庫状態も持ってくる
        resultSlipDetail.StockStatus = wTargetDetail.StockStatus;
        //商品情報は指示明細から複製し、読み取ったバーコードの値を残す
        var barcodeVal = resultSlipDetail.Article.Barcode.CodeValue;
        // The article is cloned from the target line so the line's master data is sent, and only
        // the scanned barcode value is put back on it.
        resultSlipDetail.Article = targetIndicationDetail.Article.Clone() as Article;
        resultSlipDetail.Article.Barcode.CodeValue = barcodeVal;

        //検品できました
        ShipmentResultSlip resultSlip = ZSAPIAccess.Shipment_AddInspectionDetail(vmodel.LoginStatus, resultSlipDetail, startTime, force);
        //戻ってきた実績の状態がこの後の方向を決める
        if (resultSlip != null)
        {
            // The registration sends the server-clock startTime and the force flag; a null result
            // leaves workingStatus unchanged.
            workingStatus = resultSlip.WorkingStatus;
        }

        return resultSlip;
    }

    /// <summary>
    /// 欠品登録
    /// </summary>
    /// <returns></returns>
    private ShipmentResultSlip RegistHT_Shortage()
    {
        //検品できました
        ShipmentResultSlip resultSlip = ZSAPIAccess.Shipment_AddInspectionDetailShortage(vmodel.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);
        //戻ってきた実績の状態がこの後の方向を決める
        if (resultSlip != null)
        {
            // A shortage is registered from the slip number and line number alone, with no
            // quantity.
            workingStatus = resultSlip.WorkingStatus;
        }

        return resultSlip;
    }

    /// <summary>
    /// 表示要素に任意の画面情報を代入
    /// </summary>
    private void SetUIItems()
    {
        // Titles and placeholders for the lots come from ItemName, so they follow the configured
        // item names.
        TitleLabel.Text = "出荷検品";
        ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

        Lot1Entry.Placeholder = ItemName.Instance[Items.Lot];
        Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2];

        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;

        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        //ロケーションはキーボード切り替え
        LocationEntry.Keyboard = Keyboard.Email;

        // Rows of features the warehouse does not use are hidden once here; EnableControls leaves
        // them hidden.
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

        // Both the stock status row and the quantity row get the shared quantity-and-unit column
        // layout.
        vcHelper.SetQuantityAndUnitColumn(StockStatusGrid);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid6);

        ps.SetQuantityKeyboard(QuantityEntry);

        // Each footer button and label gets the background of its position, 1 to 4, which the
        // function keys F1 to F4 follow.
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    /// 商品情報を表示する
    /// </summary>
    private void DispArticle()
    {
        // Shows the article the same way as AfterArticleInputProcess: article code or barcode in
        // the entry by ArticleCodeInputSearch, the other in the code label.
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            ArticleEntry.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
            ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
        }

        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
    }

    /// <summary>
    /// 商品情報をクリアする
    /// </summary>
    private void ArticleDispClear()
    {
        // Setting the article to null marks that no article is shown; AfterArticleInputProcess
        // checks for null before using it.
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        ArticleCodeLabel.Text = "　";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;

        //ロット入力取得エリア
        vcHelper.labelPackageQuantityString = "";
        vcHelper.labelPackageQuantityStringLotInput = "";
        // The label quantities and the kept ITF or JANbowl data are cleared along with the
        // article, since DispQuantity and EnableControls read them.
        vcHelper.ArticleInputITFJANbowlData = "";
        //表示をリセットする
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageShipmentLabel.IsVisible = false;
    }

    /// <summary>
    /// 入力情報等をクリアして戻るボタン押されたときと一緒にしている
    /// </summary>
    private void AllClear()
    {
        // The slip is removed from SlipDict so the next opening of this page does not pick up this
        // slip.
        vmodel.SlipDict["Q_ShipmentSlip"] = null;

        vcHelper.resultDetail = new ResultSlipDetail();
        CounterLabel.Text = "";
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";

        // The article display is cleared last, after the entries and counter, and the input mode
        // then goes back to its default.
        ArticleDispClear();

        //入力モードは毎回初期値に戻す
        vcHelper.articleInputMode = (InputMode)(vmodel.SystemSettings.ArticleCodeInputSearch ? 1 : 0);
    }

    /// <summary>
    /// 在庫状態エントリーを活性化する処理
    /// </summary>
    private void StockStatusSetFocus()
    {
        // Hides the keyboard and shows the stock status entry; no focus is set, since the entry
        // only mirrors the chosen name.
        QuantityEntry.HideSoftInputAsync(new CancellationToken());
        StockStatusEntry.IsVisible = true;
    }

    /// <summary>
    /// LotInputによって表示する個数（数量）を切り替える
    /// </summary>
    private void DispQuantity()
    {
        // The lot-input label quantity wins over the article's. Example: an article code that gave
        // 12 followed by a GS1 lot code that gave 6 pre-fills 6.
        QuantityEntry.Text = !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput)
            ? vcHelper.labelPackageQuantityStringLotInput
            : vcHelper.labelPackageQuantityString;
    }

    #endregion
}
