using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using static MelleLix.ZaikoSuite.Maui.Common.ErrInfo;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using System.Security.Cryptography;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
#if WINDOWS
#endif

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    #region フィールド・コンストラクタ
    /// <summary>
    /// 画面を閉じたときに呼ぶ処理
    /// </summary>
    public Action OnPageResult { get; set; }

    private VCHelper vcHelper;
    private PlatformService ps;
    private CommonViewModel vmodel;

    /// <summary>
    /// ロード完了
    /// </summary>
    private bool isLoaded = false;

    /// <summary>
    /// 画面状態
    /// </summary>
    private PageStatus pageStatus;

    /// <summary>
    /// 検品中の入荷予定伝票
    /// </summary>
    private ArrivalIndicationSlip indicationSlip;

    /// <summary>
    /// 入力に合う入荷予定明細の候補
    /// </summary>
    private List<ArrivalIndicationSlipDetail> detailList = new List<ArrivalIndicationSlipDetail>();

    /// <summary>
    /// 検品対象の指示明細
    /// </summary>
    private IndicationSlipDetail targetIndicationDetail = new IndicationSlipDetail();

    /// <summary>
    /// 検品対象の明細番号
    /// </summary>
    private int targetIndicationDetailNo = 0;

    /// <summary>
    /// 検品登録中（二重登録防止）
    /// </summary>
    private bool isInspectionWorking = false;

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
    public ArrivalInspectionPage()
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        Loaded += (_, _) =>
        {
            // 入力ボックスの終了時イベントと枠
            List<Entry> entryList = [ArticleEntry, Lot1Entry, Lot2Entry, LocationEntry, QuantityEntry];
            foreach (var entry in entryList)
            {
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            foreach (var label in new InputView[] { ArticleDisplayLabel, Lot1DisplayLabel, Lot2DisplayLabel, LocationDisplayLabel, StockStatusDisplayLabel, QuantityDisplayLabel })
            {
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                ps.SetUnfocusableEntry(label);
            }

            if (!isLoaded)
            {
                SetUIItems();
                vcHelper.ViewLoaded();

                // 伝票を取得して検品を始める
                if (vmodel.SlipDict.TryGetValue("Q_ArrivalSlip", out var slip) && slip != null)
                {
                    indicationSlip = slip as ArrivalIndicationSlip;
                }
                StartInspection(indicationSlip);
                startTime = ZSAPIAccess.Helper_GetSystemDateTime(vmodel.LoginStatus);
                // 在庫状態の一覧
                vcHelper.stockStatusList = vmodel.StockStatusList ?? ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);

                try
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    ArticleInputActivation();
                    vcHelper.resultDetail = new ResultSlipDetail();
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex);
                }
                isLoaded = true;
            }
            else
            {
                EnableControls(pageStatus);
            }
        };
    }

    /// <summary>
    /// 検品対象の指示明細（ロット未入力の可否判定に使う）
    /// </summary>
    public IndicationSlipDetail GetTargetIndicationDetail()
    {
        return targetIndicationDetail;
    }

    /// <summary>
    /// 共有 ViewModel のプロパティ変更（機能キー、受信データ、入力確定）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var currentPage = (Application.Current?.MainPage as AppShell)?.CurrentPage;
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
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
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            case nameof(vmodel.CompletedKeyData):
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }
    #endregion

    #region タップによるフォーカス遷移
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
        Grid? detailGrid = null;
        Border? scanButton = null;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                detailGrid = DetailGrid1;
                scanButton = ArticleScanButton;
                break;
            case PageStatus.Lot1Input:
                detailGrid = DetailGrid2;
                scanButton = Lot1ScanButton;
                break;
            case PageStatus.Lot2Input:
                detailGrid = DetailGrid3;
                scanButton = Lot2ScanButton;
                break;
            case PageStatus.LocationInput:
                detailGrid = DetailGrid4;
                scanButton = LocationScanButton;
                break;
            case PageStatus.StockStatusInput:
                detailGrid = StockStatusGrid;
                scanButton = StockStatusChangeButton;
                break;
            case PageStatus.QuantityInput:
                detailGrid = DetailGrid6;
                scanButton = QuantityScanButton;
                break;
        }
        Point? scanButtonPosition = null;
        Rect? buttonRect = null;
        if (detailGrid != null && scanButton != null)
        {
            double margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            scanButtonPosition = e.GetPosition(detailGrid);
            if (scanButton.IsVisible)
            {
                buttonRect = new Rect(scanButton.Bounds.X - margin, scanButton.Bounds.Y - margin, scanButton.Width + (margin * 2), scanButton.Height + (margin * 2));
            }
            if (scanButtonPosition != null && buttonRect != null && buttonRect.Value.Contains(scanButtonPosition.Value.X, scanButtonPosition.Value.Y))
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
    #endregion

    #region 遷移ボタンのIsEnable切り替え
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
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

    #region 品目入力処理
    private void ArticleInputProcess(string inputData, string bartype)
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

            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
            {
                if (!result)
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
                    if (!TransitionKeyCodeInputForInspection())
                    {
                        AfterArticleInputProcess();
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    ExceptionHandling(ex);
                }

                vcHelper.IsEnabledNextEvent(true);
                return;
            });
        }
        catch (Exception ex)
        {
            ArticleEntry.Text = "";
            if (!isInspectionWorking)
            {
                targetIndicationDetailNo = 0;
            }
            ArticleInputActivation();
            ExceptionHandling(ex);
        }
    }

    public bool TransitionKeyCodeInputForInspection()
    {
        bool isKeyCodeInput = false;
        if (!IsQRorGS1Input(vcHelper.ArticleBarType) || string.IsNullOrEmpty(vcHelper.resultDetail.Article.Barcode.CodeValue))
        {
            if (vcHelper.ArticleSearchCount > 1 || (vcHelper.articleInputMode == InputMode.ArticleName && vcHelper.ArticleSearchCount == 1))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    ArticleSelectPage articleSelectPage = new ArticleSelectPage();
                    await Navigation.PushAsync(articleSelectPage, false);
                    articleSelectPage.Disappearing += (sender, e) =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        Article article = articleSelectPage.SelectedArticle;
                        if (article == null)
                        {
                            return;
                        }
                        vcHelper.resultDetail.Article = ZSAPIAccess.Article_Select(vmodel.LoginStatus, article.Barcode, vmodel.SystemSettings);
                        try
                        {
                            CheckInputArticle(vcHelper.resultDetail.Article, () =>
                            {
                                if (IsQRorGS1Input(vcHelper.ArticleBarType))
                                {
                                    if (UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                    {
                                        CheckInputLot1(vcHelper.resultDetail.Lot);
                                    }
                                    if (UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                                    {
                                        CheckInputLot2(vcHelper.resultDetail.Lot2);
                                    }
                                }
                                if (vmodel.SystemSettings.DisplayITF)
                                {
                                    if (vcHelper.ArticleBarType == (int)MelleLix.ZaikoSuite.Maui.Common.ErrInfo.BarType.ITF14 || vcHelper.ArticleBarType == (int)MelleLix.ZaikoSuite.Maui.Common.ErrInfo.BarType.ITF16 || vcHelper.ArticleBarType == (int)MelleLix.ZaikoSuite.Maui.Common.ErrInfo.BarType.GS1_DATABAR)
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
                                if (vmodel.SystemSettings.DisplayJANbowl)
                                {
                                    if (vcHelper.ArticleBarType == (int)BarType.JAN8 || vcHelper.ArticleBarType == (int)BarType.JAN13 || vcHelper.ArticleBarType == (int)BarType.EAN8 || vcHelper.ArticleBarType == (int)BarType.EAN13)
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

                                vcHelper.scanData = article.Barcode.CodeValue;
                                PageStatusUpdate("EL_Article_Select");
                                return;
                            });
                        }
                        catch (Exception ex)
                        {
                            Task.Run(() =>
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    ArticleEntry.Text = "";
                                    if (!isInspectionWorking)
                                    {
                                        targetIndicationDetailNo = 0;
                                    }

                                    ExceptionHandling(ex, afterAction: () =>
                                    {
                                        ArticleInputActivation();
                                        return;
                                    });
                                    return;

                                });
                                return;
                            });
                        }

                        return;
                    };
                    return;
                });
                isKeyCodeInput = true;
            }
        }
        return isKeyCodeInput;
    }

    private void AfterArticleInputProcess()
    {
        if (vcHelper.resultDetail.Article == null || vcHelper.resultDetail.Article.Barcode.CodeValue == "")
        {
            return;
        }

        string urlString = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
        if (vmodel.SystemSettings.SearchConditionShowPicture && urlString != "")
        {
            ArticleNameLabel.MaxLines = 4;
            ArticleBorder.IsVisible = true;
            ArticleImage.IsVisible = true;
            ArticleImage.Source = urlString;
        }
        else
        {
            ArticleBorder.IsVisible = false;
            ArticleImage.IsVisible = false;
            ArticleImage.Source = null;
        }

        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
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
            AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
            AttentionMessageCommonLabel.IsVisible = true;
        }

        if (vmodel.SystemSettings.HT_AttentionMessageArrivalEnabled && vcHelper.resultDetail.Article.AttentionMessageArrival != "")
        {
            AttentionMessageArrivalLabel.Text = vcHelper.resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", Environment.NewLine);
            AttentionMessageArrivalLabel.IsVisible = true;
        }

        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
        if (IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
        {
            vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
            vcHelper.resultDetail.Quantity = 0;
        }
        else
        {
            vcHelper.labelPackageQuantityString = "";
        }

        if (IsQRorGS1Input(vcHelper.ArticleBarType))
        {
            ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
            string lotRequiredErrorMessage = "";
            if (UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                if ((lotRequiredErrorMessage = CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1)) != "")
                {
                    throw new Exception(lotRequiredErrorMessage);
                }
            }
            if (UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                if ((lotRequiredErrorMessage = CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2)) != "")
                {
                    throw new Exception(lotRequiredErrorMessage);
                }
            }
            if (UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot;
            }
            if (UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2;
            }

            if (UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                LocationInputActivation();
            }
            else if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
            {
                StockStatusInputActivation();
            }
            else
            {
                QuantityInputActivation();
            }
        }
        else
        {
            if (UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings) && !LotArrivalDateAutoInput(1, Lot1Entry, Lot1DisplayLabel))
            {
                Lot1InputActivation();
            }
            else if (UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings) && !LotArrivalDateAutoInput(2, Lot2Entry, Lot2DisplayLabel))
            {
                Lot2InputActivation();
            }
            else if (UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                LocationInputActivation();
            }
            else if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
            {
                StockStatusInputActivation();
            }
            else
            {
                QuantityInputActivation();
            }
        }

        if (vcHelper.articleInputMode == InputMode.ArticleName)
        {
            vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
        }

    }

    public void SetQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, InputMode inputMode, bool checkLot, Action<bool> afterSetData)
    {
        try
        {
            List<Article> resultList = CommonFunc.GetArticle(vmodel.LoginStatus, qrGs1Data.barcode, inputMode, vmodel.SystemSettings);
            vcHelper.ArticleSearchList = resultList;
            if (resultList.Count == 0)
            {
                vcHelper.resultDetail.Article = new Article();
                ErrCode errCode = ErrCode.UNMATCH_ARTICLE;
                throw new Exception(errCode.ToString());
            }
            if (resultList.Count == 1)
            {
                CheckInputArticle(resultList[0], () =>
                {
                    vcHelper.resultDetail.Article = resultList[0];
                    if (!decimal.TryParse(qrGs1Data.quantity, out Decimal quantity))
                    {
                        quantity = 0;
                    }
                    vcHelper.DecimalCheck(quantity);
                    vcHelper.resultDetail.Quantity = quantity;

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
                });

                string chkLot1 = qrGs1Data.lot1 ?? "";
                string chkLot2 = qrGs1Data.lot2 ?? "";
                RequiredFlag chkLot1Required = vcHelper.resultDetail.Article?.Lot1Required ?? 0;
                RequiredFlag chkLot2Required = vcHelper.resultDetail.Article?.Lot2Required ?? 0;
                if (inputMode == InputMode.GS1 && qrGs1Data.lot1 == "" && qrGs1Data.lot2 == "")
                {
                    chkLot2Required = chkLot1Required = 0;
                }
                if (checkLot)
                {
                    vcHelper.LotInputSub(LotID.Lot1, chkLot1, "", chkLot1Required, (lot1) =>
                    {
                        try
                        {
                            CheckInputLot1(lot1);

                            vcHelper.resultDetail.Lot = lot1;
                            vcHelper.LotInputSub(LotID.Lot2, chkLot2, "", chkLot2Required, (lot2) =>
                            {
                                try
                                {
                                    CheckInputLot2(lot2);
                                    Lot1Entry.Text = vcHelper.resultDetail.Lot = lot1;
                                    Lot2Entry.Text = vcHelper.resultDetail.Lot2 = lot2;

                                    if (inputMode == InputMode.GS1)
                                    {
                                        vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
                                    }
                                    else
                                    {
                                        vcHelper.ArticleInputITFJANbowlData = "";
                                    }

                                    afterSetData(true);
                                    return;
                                }
                                catch (Exception ex)
                                {
                                    afterSetData(false);
                                    ExceptionHandling(ex);
                                    return;
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            afterSetData(false);
                            ExceptionHandling(ex);
                            return;
                        }
                    });
                }
                else
                {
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

                    afterSetData(true);
                }
            }
            else
            {
                vcHelper.resultDetail.Article = new Article();

                if (checkLot)
                {
                    string chkLot1 = qrGs1Data.lot1 ?? "";
                    string chkLot2 = qrGs1Data.lot2 ?? "";
                    RequiredFlag chkLot1Required = vcHelper.resultDetail.Article?.Lot1Required ?? 0;
                    RequiredFlag chkLot2Required = vcHelper.resultDetail.Article?.Lot2Required ?? 0;
                    if (inputMode == InputMode.GS1 && qrGs1Data.lot1 == "" && qrGs1Data.lot2 == "")
                    {
                        chkLot2Required = chkLot1Required = 0;
                    }
                    vcHelper.LotInputSub(LotID.Lot1, chkLot1, "", chkLot1Required, (lot1) =>
                    {
                        try
                        {

                            vcHelper.LotInputSub(LotID.Lot2, chkLot2, "", chkLot2Required, (lot2) =>
                            {
                                Lot1Entry.Text = vcHelper.resultDetail.Lot = lot1;
                                Lot2Entry.Text = vcHelper.resultDetail.Lot2 = lot2;

                                if (!decimal.TryParse(qrGs1Data.quantity, out Decimal quantity))
                                {
                                    quantity = 0;
                                }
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

                                afterSetData(true);
                                return;
                            });
                        }
                        catch (Exception ex)
                        {
                            afterSetData(false);
                            ExceptionHandling(ex);
                        }
                    });
                }
                else
                {
                    if (!decimal.TryParse(qrGs1Data.quantity, out Decimal quantity))
                    {
                        quantity = 0;
                    }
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

                    afterSetData(true);
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }
    #endregion

    /// <summary>
    /// 商品コード入力後の共通処理
    /// </summary>
    /// <param name="inputData">商品検索キー</param>
    public void ArticleKeyCodeInputProcessSub(string inputData, InputMode inputMode)
    {
        // Default length limit for key codes; the modes below raise it to 50 or to the article
        // name limit.
        int maxLength = 32;

        if (inputMode == InputMode.ArticleCode) maxLength = 50;
        else if (inputMode == InputMode.ArticleName) maxLength = Article.MAX_LENGTH_NAME1;
        else if (inputMode == InputMode.JANbowl_KeyCode ||
                 inputMode == InputMode.JANbowl_ArticleCode) maxLength = 50;

        // Input longer than the mode's limit is rejected before any lookup. The error code name is
        // carried as the exception message.
        if (inputData.Length > maxLength)
        {
            throw new Exception(ErrInfo.ErrCode.BARCODE_LENGTH_OVER.ToString());
        }
        else
        {
            List<Article> resultsArticle = CommonFunc.GetArticle(vmodel.LoginStatus, inputData, inputMode, vmodel.SystemSettings);

            // The search result is stored even when it is empty or has several hits. Only a single
            // hit is applied to the detail below.
            vcHelper.ArticleSearchList = resultsArticle;

            if (resultsArticle.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString());
            }
            else
            {
                // The scanned code is kept only for ITF and JANbowl modes, because they set the
                // packaged quantity from the code that matched.
                if (inputMode == InputMode.ITF ||
                    inputMode == InputMode.JANbowl_KeyCode ||
                    inputMode == InputMode.JANbowl_ArticleCode)
                {
                    vcHelper.ArticleInputITFJANbowlData = inputData;
                }
                else
                {
                    vcHelper.ArticleInputITFJANbowlData = "";
                }

                // With several matches nothing is applied here, and the article stays unset until
                // one is chosen from ArticleSearchList.
                if (resultsArticle.Count == 1)
                {
                    this.CheckInputArticle(resultsArticle[0], () =>
                    {
                        vcHelper.resultDetail.Article = resultsArticle[0];

                        // The article has up to three ITF codes, each with its own packaged
                        // quantity. The first match wins. With no match, PackagedQuantity keeps
                        // the article's own value.
                        if (inputMode == InputMode.ITF)
                        {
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
                        else if (inputMode == InputMode.JANbowl_KeyCode ||
                                 inputMode == InputMode.JANbowl_ArticleCode)
                        {
                            // Same rule for the three JANbowl codes.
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
                                // No JANbowl code matched, so the kept scan is cleared and does
                                // not look like a package code later.
                                vcHelper.ArticleInputITFJANbowlData = "";
                            }
                        }
                    });
                }
            }
        }
    }
    /// <summary>
    /// ロット①入力後の共通処理
    /// </summary>
    /// <param name="inputData">ロット①</param>
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            // The keyboard is closed before processing so it does not cover any error or
            // confirmation shown afterwards.
            this.Lot1Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot1Input(inputData, barType, (lot1, lot2, isGS1Input) =>
            {
                try
                {
                    this.CheckInputLot1(lot1);

                    if (isGS1Input)
                    {
                        // For a GS1 scan, lot 1 is stored before lot 2 is checked, so the lot 2
                        // check sees the lot 1 it arrived with.
                        vcHelper.resultDetail.Lot = lot1;
                        this.CheckInputLot2(lot2);
                    }

                    // A scan already gave its own feedback, so the OK beep sounds only for typed
                    // input.
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }
                    // A lot that is already set, for example by the GS1 step above or by stock
                    // reference, is kept. The new value only fills an empty lot.
                    if (vcHelper.resultDetail.Lot == "")
                    {
                        this.Lot1Entry.Text = lot1;
                        this.Lot1DisplayLabel.Text = lot1;
                        vcHelper.resultDetail.Lot = lot1;
                    }
                    else
                    {
                        this.Lot1Entry.Text = vcHelper.resultDetail.Lot;
                        this.Lot1DisplayLabel.Text = vcHelper.resultDetail.Lot;
                    }

                    if (isGS1Input)
                    {
                        this.Lot2Entry.Text = lot2;
                        this.Lot2DisplayLabel.Text = lot2;
                        vcHelper.resultDetail.Lot2 = lot2;

                        // A GS1 scan can carry a quantity. It is moved into the lot-input label
                        // value and the detail quantity is reset to 0, so it is shown but not yet
                        // committed.
                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }
                    }

                    // Tells the caller whether lot 2 was already filled by a GS1 scan, so it can
                    // skip the lot 2 step.
                    afterInput(isGS1Input);
                }
                catch (Exception ex)
                {
                    // On failure the lot is cleared in both the detail and the entry, so no partly
                    // checked value stays behind. Input then returns to lot 1.
                    vcHelper.resultDetail.Lot = "";
                    this.Lot1Entry.Text = "";
                    this.ExceptionHandling(ex, false, () =>
                    {
                        this.Lot1InputActivation(false);
                    });
                }
            }, () =>
            {
                // Called by Lot1Input when it ends without a lot, leaving the entry empty.
                this.Lot1Entry.Text = "";
            });
        }
        catch (Exception ex)
        {
            vcHelper.resultDetail.Lot = "";
            this.Lot1Entry.Text = "";
            this.ExceptionHandling(ex, false, () =>
            {
                this.Lot1InputActivation(false);
            });
        }
    }

    /// <summary>
    /// ロット②入力後の共通処理
    /// </summary>
    /// <param name="inputData">ロット②</param>
    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            this.Lot2Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot2Input(inputData, bartype, (lot) =>
            {
                try
                {
                    this.CheckInputLot2(lot);
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }
                    // A lot 2 that is already set, for example from a GS1 lot 1 scan, is kept.
                    // Only the label is refreshed.
                    if (vcHelper.resultDetail.Lot2 == "")
                    {
                        vcHelper.resultDetail.Lot2 = lot;
                        this.Lot2Entry.Text = lot;
                        this.Lot2DisplayLabel.Text = lot;
                    }
                    else
                    {
                        this.Lot2DisplayLabel.Text = vcHelper.resultDetail.Lot2;
                    }

                    afterInput();
                }
                catch (Exception ex)
                {
                    // On failure lot 2 is cleared and input returns to the lot 2 step.
                    vcHelper.resultDetail.Lot2 = "";
                    this.Lot2Entry.Text = "";
                    this.ExceptionHandling(ex, false, () =>
                    {
                        this.Lot2InputActivation(false);
                    });
                }
            });
        }
        catch (Exception ex)
        {
            vcHelper.resultDetail.Lot2 = "";
            this.Lot2Entry.Text = "";
            this.ExceptionHandling(ex, false, () =>
            {
                this.Lot2InputActivation(false);
            });
        }
    }

    /// <summary>
    /// ロケーション入力後の共通処理
    /// </summary>
    /// <param name="inputData">ロケーション</param>
    private void LocationInputProcess(string inputData, string bartype)
    {
        try
        {
            vcHelper.LocationInput(inputData, bartype,
            location =>
            {
                // The location is stored only after CheckInputLocation accepts it. A throw skips
                // the beep and all assignments.
                this.CheckInputLocation(location);
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                this.LocationEntry.Text = location.LocationCode.CodeValue;
                vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                this.LocationDisplayLabel.Text = this.LocationEntry.Text;
            }, true, null);
        }
        catch (Exception ex)
        {
            // The entry is cleared before rethrowing; error display is left to the caller.
            this.LocationEntry.Text = "";
            throw ex;
        }
    }

    /// <summary>
    /// 在庫確認ボタンの処理
    /// </summary>
    private void StockReference()
    {
        try
        {
            // Disabling the button stops a second tap from pushing the stock page twice. It is
            // enabled again one second after the push.
            this.TransitionButtonEnabled(false);
            vmodel.BeepOK();

            // The stock detail page reads its search conditions from these shared dictionary keys.
            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var stockRef = new Stock.StockDetailPage(Stock.StockDetailPage.Mode.Select);
                    stockRef.AfterDisappearing = () =>
                    {
                        try
                        {
                            // After an automatic logout the page is being torn down, so the
                            // selection is ignored.
                            if (AutoLogoutManager.IsAutoLogOut)
                            {
                                return;
                            }
                            // A picked stock is recognised by a non-empty article barcode. An
                            // entry that is null or has an empty barcode means nothing was chosen.
                            if (vmodel.StockDict.TryGetValue("Q_Stock", out var result) &&
                                result != null &&
                                result.Article.Barcode.CodeValue != "")
                            {
                                // Each value from the stock row is checked only when that feature
                                // is enabled for the warehouse (and for lots, for the article). A
                                // failed check throws before the fields below change.
                                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                    CommonFunc.ArticleUseLot1(result.Article, vmodel.SystemSettings))
                                {
                                    this.CheckInputLot1(result.Lot);
                                    vcHelper.resultDetail.Lot = result.Lot;
                                }
                                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                    CommonFunc.ArticleUseLot2(result.Article, vmodel.SystemSettings))
                                {
                                    this.CheckInputLot2(result.Lot2);
                                    vcHelper.resultDetail.Lot2 = result.Lot2;
                                }
                                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    this.CheckInputLocation(result.Location);
                                }

                                // Values from the arrival instruction take precedence over the
                                // chosen stock. The stock value is used only when the instruction
                                // leaves the field empty.
                                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    this.Lot1DisplayLabel.Text = this.Lot1Entry.Text = vcHelper.resultDetail.Lot =
                                        targetIndicationDetail.Lot != "" ? targetIndicationDetail.Lot : result.Lot;
                                }
                                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    this.Lot2DisplayLabel.Text = this.Lot2Entry.Text = vcHelper.resultDetail.Lot2 =
                                        targetIndicationDetail.Lot2 != "" ? targetIndicationDetail.Lot2 : result.Lot2;
                                }
                                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    this.LocationDisplayLabel.Text = this.LocationEntry.Text =
                                        vcHelper.resultDetail.Location.Code.CodeValue =
                                            targetIndicationDetail.Location.Code.CodeValue != "" ?
                                            targetIndicationDetail.Location.Code.CodeValue : result.Location.Code.CodeValue;
                                }

                                // The entry shows the stock's status name, but the detail takes
                                // the instruction's status code and name.
                                if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                                {
                                    this.StockStatusEntry.Text = result.Status.Name;
                                    vcHelper.resultDetail.StockStatus.Code.CodeValue =
                                        targetIndicationDetail.StockStatus.Code.CodeValue;
                                    vcHelper.resultDetail.StockStatus.Name =
                                        targetIndicationDetail.StockStatus.Name;
                                }

                                this.QuantityInputActivation(true);
                                // The shared result is cleared so a later return from the stock
                                // page does not apply the same row again.
                                vmodel.StockDict["Q_Stock"] = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            // The callback may run off the UI thread, so the error display is
                            // moved onto the main thread.
                            Task.Run(() =>
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    this.ExceptionHandling(ex, false);
                                });
                            });
                        }
                    };
                    await this.Navigation.PushAsync(stockRef, false);
                    await Task.Delay(1000).ContinueWith((_) =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            this.TransitionButtonEnabled(true);
                        });
                    });
                });
            });
        }
        catch (Exception ex)
        {
            this.TransitionButtonEnabled(true);
            this.ExceptionHandling(ex, false);
        }
    }

    /// <summary>
    /// 在庫状態リストボタンの処理
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private async void StockStatus_ShowList(object sender, EventArgs e)
    {
        List<string> list = new List<string>();
        vcHelper.stockStatusList.ForEach(status => list.Add(status.Name));

        var arraylist = list.ToArray();

        // The cancel label is also compared below, so the two strings must stay the same.
        string selected = await this.DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist.ToArray());

        if (selected != null)
        {
            if (selected != "キャンセル")
            {
                // The entry text and the detail's stock status code are both set from the chosen
                // entry, whose place in the list matches its place in stockStatusList.
                var choicestatus = arraylist.FirstOrDefault(x => x == selected);
                this.StockStatusEntry.Text = choicestatus.ToString();
                vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[Array.IndexOf(arraylist, selected)].Code.CodeValue;

                // The UI thread pauses briefly before the status is advanced.
                Thread.Sleep(400);
                Task.Run(async () => { await MainThread.InvokeOnMainThreadAsync(() => { this.PageStatusUpdate("EL_InputCompleted"); }); });
            }
        }
    }

    /// <summary>
    /// 在庫状態Picker入力後の共通処理
    /// </summary>
    /// <param name="stockStatusIndex">The stock status index.</param>
    private void StockStatusPicker_Completed(int stockStatusIndex)
    {
        try
        {
            // The index must be within stockStatusList. An out-of-range index throws and is
            // reported through ExceptionHandling.
            this.StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;
            this.PageStatusUpdate("EL_InputCompleted");
        }
        catch (Exception ex)
        {
            this.ExceptionHandling(ex, false);
        }
    }

    /// <summary>
    /// 数量入力後の共通処理
    /// </summary>
    /// <param name="inputData">数量</param>
    private void QuantityInputProcess(string inputData, string barType)
    {
        try
        {
            // Empty input only beeps and stays in quantity entry, without error handling.
            if (string.IsNullOrEmpty(inputData))
            {
                vmodel.BeepNG();
                return;
            }

            // If QuantityInput does not call back, inQty stays 0 and the zero check below beeps
            // and stops.
            Quantity inQty = 0;

            vcHelper.QuantityInput(inputData, barType, (quantity) =>
            {
                this.QuantityEntry.Text = quantity.ToString();
                inQty = vcHelper.resultDetail.Quantity = quantity;
            });

            // A line with nothing left to receive is refused before any quantity check.
            if (this.targetIndicationDetail.UndoneRealQuantity <= 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                if (inQty == 0)
                {
                    vmodel.BeepNG();
                    return;
                }
                else
                {
                    // When status selection is off, the result always takes the system's initial
                    // stock status.
                    if (!vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable) 
                        vcHelper.resultDetail.StockStatus.Code.CodeValue = vmodel.SystemSettings.InitialStockStatusCode;

                    // Over-receipt is allowed, but only after confirmation. Registration with the
                    // over flag set happens only on the OK path.
                    if (inQty > this.targetIndicationDetail.UndoneRealQuantity)
                    {
                        // Total received if this quantity is accepted. Example: planned 100 with
                        // 40 left (60 already received) and input 50 gives 50 + 100 - 40 = 110.
                        Quantity totalQty = inQty +
                                            targetIndicationDetail.Quantity -
                                            targetIndicationDetail.UndoneRealQuantity;

                        string message = "";

                        if (vmodel.SystemSettings.InspectionDisplayTotalQuantity)
                        {
                            message = "合計数が予定数を超過しています。\r\n\r\n";
                            message += "合計数:" + totalQty.ToString() + "\r\n";
                            message += "予定数:" + this.IndicationQuantityDisplayLabel.Text + "\r\n\r\n";
                            message += "登録しますか？";
                        }
                        else if (this.targetIndicationDetail.UndoneRealQuantity
                            == this.targetIndicationDetail.Quantity)
                        {
                            message = "数量が予定数を超過しています。\r\n\r\n";
                            message += "予定数:" + this.IndicationQuantityDisplayLabel.Text + "\r\n";
                            message += "数量　:" + inQty.ToString() + "\r\n\r\n";
                            message += "登録しますか？";
                        }
                        else
                        {
                            message = "数量が残数を超過しています。\r\n\r\n";
                            message += "残数:" + this.targetIndicationDetail.UndoneRealQuantity.ToString()
                                + "　予定数:" + this.IndicationQuantityDisplayLabel.Text + "\r\n";
                            message += "数量:" + inQty.ToString() + "\r\n\r\n";
                            message += "登録しますか？";
                        }

                        vcHelper.ShowWarningMessageNotice("数量超過", message,
                        () =>
                        {
                            this.RegistProcess(true, false);
                        },
                        () =>
                        {
                            // Declining returns to quantity entry without registering.
                            this.QuantityInputActivation(false);
                        });

                        return;
                    }
                    else
                    {
                        this.RegistProcess(false, false);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            this.ExceptionHandling(ex, false, () =>
            {
                this.QuantityInputActivation(false);
            });
        }
    }

    /// <summary>
    /// 数量入力支援
    /// </summary>
    private void QuantityInputAssist()
    {
        try
        {
            this.TransitionButtonEnabled(false);

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var quantityInputPage = new QuantityInputPage();
                    // The assist page works from the packaged quantity, which an ITF or JANbowl
                    // scan may have set.
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;
                    await this.Navigation.PushAsync(quantityInputPage, false);
                    // The handler is attached after the push and copies the total back only when
                    // it is positive. It then resets the assist page's values.
                    quantityInputPage.Disappearing += (sender, e) =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            this.QuantityEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            this.pageStatus = PageStatus.QuantityInput;
                            this.EnableControls(this.pageStatus);
                        }
                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = 0;
                    };
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        // Selecting all the text after a short delay lets the next scan or typed
                        // value replace the quantity.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await Task.Delay(500);
                            this.QuantityEntry.CursorPosition = 0;
                            this.QuantityEntry.SelectionLength = this.QuantityEntry.Text.Length;
                            vcHelper.QuantitySetFocus(this.QuantityEntry);
                        });
                    };
                    // The transition button is enabled again after a fixed one second, the same
                    // guard as in stock reference.
                    await Task.Delay(1000).ContinueWith((_) =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            this.TransitionButtonEnabled(true);
                        });
                    });
                });
            });
        }
        catch (Exception)
        {
            this.TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// 戻ボタンが押された時の処理
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // 無効
        return true;
    }

    /// <summary>
    /// 戻る時の共通処理
    /// </summary>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        // Leaving the page goes through the state machine, which is why the hardware back button
        // is disabled above.
        this.PageStatusUpdate("EL_Back");
    }

    /// <summary>
    ///  入力ボタンが押された時の処理(テスト仕様書対策：入力替え)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (this.pageStatus == PageStatus.ArticleInput)
        {
            this.PageStatusUpdate("EL_InputChange");
        }
    }

    /// <summary>
    /// 切換ボタンが押された時の共通処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        // In the lot, location and stock status steps this button opens stock reference. In
        // quantity entry it opens the quantity assist.
        if (this.pageStatus == PageStatus.Lot1Input ||
            this.pageStatus == PageStatus.Lot2Input ||
            this.pageStatus == PageStatus.LocationInput ||
            this.pageStatus == PageStatus.StockStatusInput)
        {
            this.StockReference();
        }
        else if (this.pageStatus == PageStatus.QuantityInput)
        {
            this.PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// 専用ボタンが押された時の共通処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        // In the lot and location steps this button requests assist. In every other step it
        // requests registration.
        if (this.pageStatus == PageStatus.Lot1Input ||
            this.pageStatus == PageStatus.Lot2Input ||
            this.pageStatus == PageStatus.LocationInput)
        {
            this.PageStatusUpdate("EL_Assist");
        }
        else
        {
            this.PageStatusUpdate("EL_Register");
        }
    }

    /// <summary>
    /// 省略ボタンを押された時の処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        string status = "EL_Skip";
        PageStatusUpdate(status);
    }

    /// <summary>
    /// スキャンボタンを押された時の処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        var entry = this.GetCurrentEntry();
        entry?.HideSoftInputAsync(CancellationToken.None);
        vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// 在庫状態選択ボタンが押された時の共通処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        StockStatus_ShowList(sender, e);     
    }

    /// <summary>
    /// ページの状態を更新
    /// </summary>
    /// <param name="element">開始要素</param>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // The flag is raised for the whole dispatch and always cleared in finally, even when
            // the step throws.
            vcHelper.isPageStatusUpdate = true;

            switch (this.pageStatus)
            {
                case PageStatus.ArticleInput:
                    this.ArticleInputOperation(element);
                    break;
                case PageStatus.Lot1Input:
                    this.Lot1InputOperation(element);
                    break;
                case PageStatus.Lot2Input:
                    this.Lot2InputOperation(element);
                    break;
                case PageStatus.LocationInput:
                    this.LocationInputOperation(element);
                    break;
                case PageStatus.StockStatusInput:
                    this.StockStatusInputOperation(element);
                    break;
                case PageStatus.QuantityInput:
                    this.QuantityInputOperation(element);
                    break;
            }
        }
        catch (Exception ex)
        {
            this.ExceptionHandling(ex, false);
        }
        finally
        {
            // Any state change counts as user activity and postpones automatic logout.
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }
    /// <summary>
    /// The current step picks which handler receives the event name in PageStatusUpdate.
    /// </summary>
    private enum PageStatus
    {
        /// <summary>
        ///商品入力中
        /// </summary>
        ArticleInput,
        /// <summary>
        ///ロット①入力中
        /// </summary>
        Lot1Input,
        /// <summary>
        ///ロット②入力中
        /// </summary>
        Lot2Input,
        /// <summary>
        ///ロケーション入力中
        /// </summary>
        LocationInput,
        /// <summary>
        ///在庫状態入力中
        /// </summary>
        StockStatusInput,
        /// <summary>
        ///数量入力
        /// </summary>
        QuantityInput
    }

    /// <summary>受入検品ページ</summary>

    /// <summary>商品入力操作</summary>
    /// <param name="element">入力要素</param>
    private void ArticleInputOperation(string element)
    {
        try
        {
            // 入力完了、空で決定、検品済み、単票登録、戻るイベントは遷移可否を確認する
            if (element is "EL_InputCompleted" or "EL_Skip" or "EL_Register" or "EL_Back")
            {
                // Completion, skip, register and back can arrive in quick succession from the
                // keyboard, the scanner or buttons. The helper decides whether a new event may
                // run, and a refused event is simply dropped.
                if (!vcHelper.IsEnabledNextEvent())
                {
                    // イベント発行不可、以降の処理は実行しない
                    return;
                }
            }

            switch (element)
            {
                case "EL_TextChange":
                    // 入力テキスト変更
                    if (vmodel.ScanButtonOff)
                    {
                        // スキャンボタンを使わない場合
                        return;
                    }
                    // The scan button is shown only while the entry is empty, so it never appears
                    // next to typed text.
                    ArticleScanButton.IsVisible = ArticleEntry.Text.Equals("");
                    break;

                case "EL_InputScan":
                    //　商品入力スキャン入力
                    ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);

                    break;

                case "EL_InputCompleted":
                    // 商品入力完了
                    if (isInspectionWorking && ArticleEntry.Text.Equals(""))
                    {
                        if (vcHelper.articleInputMode == InputMode.ArticleCode)
                        {
                            // An empty Enter while a line is in progress accepts the expected
                            // article. The code that gets filled in must match the current input
                            // mode, or the lookup will fail.
                            ArticleEntry.Text = targetIndicationDetail.Article.ArticleCode.CodeValue;
                            // Selecting the whole prefilled text means the next keystroke or scan
                            // replaces it rather than appending to it.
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
                    // 商品入力方法切り替え
                    vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation();
                    break;

                case "EL_Skip":
                    // 空で決定
                    if (vcHelper.articleInputMode == InputMode.ArticleName)
                    {
                        // Skip falls back to the expected line's code. Name mode has no code to
                        // fill in, so it switches to key-code mode and takes the barcode branch
                        // below. The input mode stays changed after the skip.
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

                case "EL_Article_Select":
                    AfterArticleInputProcess();
                    break;
                case "EL_Register":
                    string messageNotice = "";
                    //数量不足
                    if (vmodel.SystemSettings.InspectionDisplayTotalQuantity)
                    {
                        //管理メニューの合計数表示する場合
                        messageNotice = "合計数が不足しています。\r\n\r\n";
                        // With the total-quantity setting on, this shows the total counted so far
                        // against the expected quantity. Both values come from the page labels as
                        // they are displayed, not from recalculated numbers.
                        messageNotice += "合計数:" + TotalQuantityDisplayLabel.Text + "\r\n";
                        messageNotice += "予定数:" + IndicationQuantityDisplayLabel.Text + "\r\n\r\n";
                        messageNotice += "検品済にしますか？";
                    }
                    else
                    {
                        //管理メニューの合計数表示しない場合
                        messageNotice = "数量が不足しています。\r\n\r\n";
                        // With the setting off, the same TotalQuantityDisplayLabel is shown under
                        // the remaining-quantity caption. The message therefore depends on what
                        // that label holds in this mode.
                        messageNotice += "残数:" + TotalQuantityDisplayLabel.Text + "　予定数:" + IndicationQuantityDisplayLabel.Text + "\r\n\r\n";
                        messageNotice += "検品済にしますか？";
                    }
                    // The confirm dialog offers two outcomes. Yes registers the line despite the
                    // shortfall. No leaves the line unconfirmed and returns focus to article
                    // input, so the worker can keep scanning.
                    vcHelper.ShowWarningMessageNotice("数量不足", messageNotice, () =>
                    {
                        RegistProcess(false, true);
                    }, () =>
                    {
                        //いいえ押下
                        ArticleInputActivation();
                    });
                    break;
                case "EL_Back":
                    // 戻る
                    if (isInspectionWorking)
                    {
                        // 検品ワークが処理中の場合、予定明細選択を返却する
                        vmodel.BeepNG();
                        SlipDetailClear();
                        ArticleInputActivation();
                    }
                    else
                    {
                        // The pop is fire-and-forget. The navigation result is not awaited, and
                        // any fault in it does not reach the catch below.
                        PopAsync();
                    }
                    break;
                default:
                    break;
            }
        }
        catch (Exception exc)
        {
            ExceptionHandling(exc);
        }
    }

    /// <summary>ロット1入力操作</summary>
    /// <param name="element">入力要素</param>
    private void Lot1InputOperation(string element)
    {
        try
        {
            // 入力完了、日付選択、空で決定イベントは遷移可否を確認する
            if (element is "EL_InputCompleted" or "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    // イベント発行不可、以降の処理は実行しない
                    return;
                }
            }

            // This is shared by scan, Enter, skip and the date picker. Each source supplies the
            // lot text in its own way, but all of them continue into the same next-step routing.
            System.Action<string> commonProcess = (el) =>
            {
                string inputStr = "";
                string barcodeType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    inputStr = Lot1Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    inputStr = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    _ = Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    if (isInspectionWorking)
                    {
                        // Both ternaries are inside the isInspectionWorking check, so they always
                        // pick the expected lot. Outside inspection, skip keeps whatever text the
                        // entry already holds.
                        vcHelper.resultDetail.Lot = isInspectionWorking ? targetIndicationDetail.Lot : "";
                        Lot1Entry.Text = isInspectionWorking ? targetIndicationDetail.Lot : "";
                    }
                    inputStr = Lot1Entry.Text;
                }

                // The callback runs only once the lot has been accepted. Next comes lot 2 if the
                // warehouse and the article both use it, then location, then stock status if it is
                // selectable, and quantity last.
                Lot1InputProcess(inputStr, barcodeType,
                    (isGS1Input) =>
                    {
                        //入力後の自動遷移処理
                        if (!isGS1Input)
                        {
                            //GS1以外の商品
                            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                            {
                                //ロット2を使用する場合
                                if (!LotArrivalDateAutoInput(2, Lot2Entry, Lot2DisplayLabel))
                                {
                                    Lot2InputActivation();
                                    return;
                                }
                            }
                        }
                        //ロケーションを使用する場合
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation();
                            return;
                        }
                        //在庫ステータスを使用する場合
                        if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                        {
                            StockStatusInputActivation();
                            return;
                        }
                        QuantityInputActivation();
                    });
                return;
            };
            switch (element)
            {
                case "EL_TextChange":
                    // 入力テキスト変更
                    if (vmodel.ScanButtonOff)
                    {
                        // スキャンボタンを使わない場合
                        return;
                    }
                    Lot1ScanButton.IsVisible = Lot1Entry.Text.Equals("");
                    break;

                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;

                case "EL_Assist":
                    // 日付選択
                    _ = Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    vmodel.BeepOK();
                    // The picker callback can run after this method's try block has already
                    // finished, so it needs its own exception handling.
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
                case "EL_Back":
                    // 戻る
                    _ = Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    // The entry is cleared first and then refilled with the expected lot when a
                    // line is in progress. This way an abandoned typed value never survives going
                    // back.
                    Lot1Entry.Text = "";
                    vcHelper.resultDetail.Lot = "";
                    if (isInspectionWorking)
                    {
                        Lot1Entry.Text = targetIndicationDetail.Lot;
                    }
                    else
                    {
                        // Going back from lot 1 without an expected line drops the article display
                        // as well, because the article has to be entered again.
                        ArticleDispClear();
                    }
                    ArticleInputActivation();
                    break;
                default:
                    break;
            }
        }
        catch (Exception exc)
        {
            ExceptionHandling(exc);
        }
    }

    /// <summary>ロット2入力操作</summary>
    /// <param name="element">入力要素</param>
    private void Lot2InputOperation(string element)
    {
        try
        {
            // 入力完了、日付選択、空で決定イベントは遷移可否を確認する
            if (element is "EL_InputCompleted" or "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    // イベント発行不可、以降の処理は実行しない
                    return;
                }
            }

            System.Action<string> commonProcess = (el) =>
            {
                string inputStr = "";
                string barcodeType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    inputStr = Lot2Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    inputStr = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    _ = Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    // Skip always overwrites lot 2, with the expected value during inspection and
                    // with an empty string otherwise. Lot 1's skip does not clear its value in
                    // this way.
                    vcHelper.resultDetail.Lot2 = isInspectionWorking ? targetIndicationDetail.Lot2 : "";
                    Lot2Entry.Text = isInspectionWorking ? targetIndicationDetail.Lot2 : "";
                    inputStr = Lot2Entry.Text;
                }
                Lot2InputProcess(inputStr, barcodeType,
                    () =>
                    {
                        //入力後自動遷移
                        //ロケーションを使用する場合
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            //ロケーション頁へ
                            LocationInputActivation();
                            return;
                        }
                        //在庫ステータスを使用する場合
                        if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                        {
                            StockStatusInputActivation();
                            return;
                        }
                        QuantityInputActivation();
                    });
            };
            switch (element)
            {
                case "EL_TextChange":
                    // 入力テキスト変更
                    if (vmodel.ScanButtonOff)
                    {
                        // スキャンボタンを使わない場合
                        break;
                    }
                    Lot2ScanButton.IsVisible = Lot2Entry.Text.Equals("");
                    break;

                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);

                    break;

                case "EL_Assist":
                    // 日付選択
                    _ = Lot2Entry.HideSoftInputAsync(CancellationToken.None);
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
                case "EL_Back":
                    // 戻る
                    _ = Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                    vcHelper.resultDetail.Lot2 = "";
                    if (isInspectionWorking)
                    {
                        Lot2Entry.Text = targetIndicationDetail.Lot2;
                    }
                    // Back from lot 2 goes to lot 1 only if both the warehouse and the article use
                    // lot 1. Lot 1 is cleared so that it is entered afresh.
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        vcHelper.resultDetail.Lot = "";
                        Lot1Entry.Text = "";
                        Lot1InputActivation(isBack: true);
                    }
                    else
                    {
                        if (!isInspectionWorking)
                        {
                            ArticleDispClear();
                        }
                        ArticleInputActivation();
                    }
                    break;
                default:
                    break;
            }
        }
        catch (Exception exc)
        {
            ExceptionHandling(exc);
        }
    }

    /// <summary>ロケーション入力操作</summary>
    /// <param name="element">入力要素</param>
    private void LocationInputOperation(string element)
    {
        try
        {
            // 入力完了、空で決定
            if (element is "EL_InputCompleted" or "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    // イベント発行不可、以降の処理は実行しない
                    return;
                }
            }

            switch (element)
            {
                case "EL_TextChange":
                    // 入力テキスト変更
                    if (vmodel.ScanButtonOff)
                    {
                        // スキャンボタンを使わない場合
                        return;
                    }
                    LocationScanButton.IsVisible = LocationEntry.Text.Equals("");
                    break;

                case "EL_InputScan":
                    // ロケーション入力スキャン入力
                    LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    // The process call does not report success here, so the page moves to stock
                    // status or quantity regardless of the location result. Any error stops the
                    // flow only by throwing.
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        //在庫ステータスが有効の場合
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation();
                    }
                    break;

                case "EL_InputCompleted":
                    // ロケーション入力完了
                    LocationInputProcess(LocationEntry.Text, "");
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        //在庫ステータスが有効の場合
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation();
                    }
                    break;

                case "EL_Assist":
                    // 既定値
                    _ = LocationEntry.HideSoftInputAsync(CancellationToken.None);
                    // The assist button uses the article's standard location as the default.
                    LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        //在庫ステータスが有効の場合
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation();
                    }
                    break;

                case "EL_Skip":
                    // 空で決定
                    _ = LocationEntry.HideSoftInputAsync(CancellationToken.None);
                    // Outside inspection, skip submits an empty location.
                    LocationEntry.Text = isInspectionWorking ? targetIndicationDetail.Location.Code.CodeValue : "";
                    LocationInputProcess(LocationEntry.Text, "");
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        //在庫ステータスが有効の場合
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation();
                    }
                    break;

                case "EL_Back":
                    // 戻る
                    _ = LocationEntry.HideSoftInputAsync(CancellationToken.None);
                    LocationEntry.Text = "";
                    if (isInspectionWorking)
                    {
                        LocationEntry.Text = targetIndicationDetail.Location.Code.CodeValue;
                    }
                    // When the article came from a QR or GS1 code, the lots were taken from that
                    // code. Going back therefore skips the lot steps and returns to article input,
                    // clearing both lots.
                    if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        if(!isInspectionWorking)
                        {
                            ArticleDispClear();
                        }
                        vcHelper.resultDetail.Lot = "";
                        vcHelper.resultDetail.Lot2 = "";
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                    }
                    else if (vcHelper.Lot1BarType != CommonFunc.BARCORD_TYPE_UNKNOWN &&
                            CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                            CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        vcHelper.resultDetail.Lot2 = "";
                        Lot2Entry.Text = "";
                        Lot2InputActivation(isBack: true);
                    }
                    else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                            CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        vcHelper.resultDetail.Lot = "";
                        vcHelper.resultDetail.Lot2 = "";
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        Lot1InputActivation(isBack: true);
                    }
                    else
                    {
                        if (!isInspectionWorking)
                        {
                            ArticleDispClear();
                        }
                        ArticleInputActivation();
                    }
                    break;

                default:
                    break;
            }
        }
        catch (Exception exc)
        {
            ExceptionHandling(exc);
        }
    }

    /// <summary>在庫ステータス入力操作</summary>
    /// <param name="element">入力要素</param>
    private void StockStatusInputOperation(string element)
    {
        try
        {
            // 空で決定
            if (element is "EL_Skip")
            {
                // 遷移可否を確認する
                if (!vcHelper.IsEnabledNextEvent())
                {
                    // イベント発行不可、以降の処理は実行しない
                    return;
                }
            }

            switch (element)
            {
                case "EL_InputCompleted":
                    // 在庫ステータス入力完了
                    QuantityInputActivation();
                    break;

                case "EL_Skip":
                    // 空で決定
                    vmodel.BeepOK();
                    // Skip picks the configured initial stock status. FindIndex returns -1 when no
                    // code matches, and that -1 is passed on to the picker handler unchanged.
                    var initialIndex = vcHelper.stockStatusList.FindIndex(s => s.Code.CodeValue == vmodel.SystemSettings.InitialStockStatusCode);
                    StockStatusPicker_Completed(initialIndex);
                    break;

                case "EL_Back":
                    // 戻る
                    vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                    StockStatusEntry.Text = "";
                    StockStatusDisplayLabel.Text = "";
                    // Back from stock status follows the forward route in reverse: location, then
                    // the lot steps, then article input.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation(isBack: true);
                        break;
                    }
                    else if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        if (!isInspectionWorking)
                        {
                            ArticleDispClear();
                        }
                        vcHelper.resultDetail.Lot = "";
                        vcHelper.resultDetail.Lot2 = "";
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                    }
                    else if (vcHelper.Lot1BarType != CommonFunc.BARCORD_TYPE_UNKNOWN &&
                            CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                            CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        vcHelper.resultDetail.Lot2 = "";
                        Lot2Entry.Text = "";
                        Lot2InputActivation(isBack: true);
                    }
                    else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                            CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        vcHelper.resultDetail.Lot = "";
                        vcHelper.resultDetail.Lot2 = "";
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        Lot1InputActivation(isBack: true);
                    }
                    else
                    {
                        if (!isInspectionWorking)
                        {
                            ArticleDispClear();
                        }
                        ArticleInputActivation();
                    }
                    break;
                case "EL_TextChange":
                    // The entry only mirrors the label. Any text typed into it is overwritten with
                    // the label's text.
                    StockStatusEntry.Text = StockStatusDisplayLabel.Text;
                    break;
                default:
                    break;
            }
        }
        catch (Exception exc)
        {
            ExceptionHandling(exc);
        }
    }

    /// <summary>数量入力</summary>
    /// <param name="element">入力要素</param>
    private void QuantityInputOperation(string element)
    {
        try
        {
            // 入力完了、空で決定、助数詞は遷移可否を確認する
            if (element is "EL_InputCompleted" or "EL_Skip" or "EL_Assist")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    // イベント発行不可、以降の処理は実行しない
                    return;
                }
            }

            switch (element)
            {
                case "EL_TextChange":
                    // 入力テキスト変更
                    if (vmodel.ScanButtonOffQuantity)
                    {
                        // スキャンボタンを使わない場合
                        return;
                    }
                    QuantityScanButton.IsVisible = QuantityEntry.Text.Equals("");
                    break;

                case "EL_InputScan":
                    // 数量入力スキャン入力
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;

                case "EL_InputCompleted":
                    // 数量入力完了
                    QuantityInputProcess(QuantityEntry.Text, "");
                    break;

                case "EL_Assist":
                    // 助数詞
                    QuantityInputAssist();
                    break;

                case "EL_Back":
                    // 戻る
                    _ = QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    QuantityEntry.Text = "";
                    // The quantity is reset to zero so that going back leaves no stale count on
                    // the result line.
                    vcHelper.resultDetail.Quantity = (Quantity)0;
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        //在庫ステータスが有効の場合
                        StockStatusInputActivation();
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation(isBack: true);
                    }
                    else if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        if (!isInspectionWorking)
                        {
                            ArticleDispClear();
                        }
                        vcHelper.resultDetail.Lot = "";
                        vcHelper.resultDetail.Lot2 = "";
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                    }
                    else if (vcHelper.Lot1BarType != CommonFunc.BARCORD_TYPE_UNKNOWN &&
                            CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                            CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        vcHelper.resultDetail.Lot2 = "";
                        Lot2Entry.Text = "";
                        Lot2InputActivation(isBack: true);
                    }
                    else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                            CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        vcHelper.resultDetail.Lot = "";
                        vcHelper.resultDetail.Lot2 = "";
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        Lot1InputActivation(isBack: true);
                    }
                    else
                    {
                        if (!isInspectionWorking)
                        {
                            ArticleDispClear();
                        }
                        ArticleInputActivation();
                    }
                    break;

                case "EL_Register":
                    // 単票登録
                    ArticleInputActivation();
                    break;
                default:
                    break;
            }
        }
        catch (Exception exc)
        {
            // After an error the quantity text is cleared, and the handler returns focus to
            // quantity entry so the worker can enter it again.
            QuantityEntry.Text = "";
            ExceptionHandling(exc, afterAction: () =>
            {
                QuantityInputActivation();
            });
        }
    }

    /// <summary>商品入力有効化処理</summary>
    private void ArticleInputActivation()
    {
        if (isInspectionWorking)
        {
            // 検品開始している場合　
            if (vcHelper.articleInputMode == InputMode.ArticleCode)
            {
                ArticleEntry.Placeholder = targetIndicationDetail.Article.ArticleCode.CodeValue;
            }
            else if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                ArticleEntry.Placeholder = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleEntry.Placeholder = "";
            }
            // Rebuilding resultDetail clears every field of the result line. Only the scanned
            // barcode is carried over, so the article-name placeholder and the lookups keep
            // working.
            var keepBarcode = vcHelper.resultDetail.Article.Barcode.CodeValue;
            // 以下は商品再入入力するときに検品明細でクリアされているものを（既定値）を
            //　表示する　下記処理を以下(明細以下)Createした方がスマートだが、遷移元に影響があるかもしれないので見合わせ。
            vcHelper.resultDetail = new ResultSlipDetail();
            vcHelper.resultDetail.Article.Barcode.CodeValue = keepBarcode;

            ArticleEntry.Text = "";
            // Lot 1 and lot 2 are reset to the expected line's values in both the entry and the
            // result, so skip or re-entry starts from the expected lot.
            Lot1Entry.Text = vcHelper.resultDetail.Lot = targetIndicationDetail.Lot;
            Lot2Entry.Text = vcHelper.resultDetail.Lot2 = targetIndicationDetail.Lot2;
            LocationEntry.Text = targetIndicationDetail.Location.Code.CodeValue;
            StockStatusEntry.Text = "";
            vcHelper.ArticleInputITFJANbowlData = "";
        }
        else
        {
            // 検品開始していない場合
            targetIndicationDetailNo = 0;
            targetIndicationDetail = new IndicationSlipDetail();
            ArticleEntry.Placeholder = "";
            Lot1Entry.Text = "";
            Lot2Entry.Text = "";

            // Two lines give a long article name room on screen.
            ArticleNameLabel.MaxLines = 2;

            vcHelper.resultDetail = new ResultSlipDetail();

        }
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);

        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
        // Selecting all of the text means a rescan replaces the entry instead of appending to it.
        ArticleEntry.SelectionLength = ArticleEntry.Text.Length;
    }

    /// <summary>ロット1入力有効化処理</summary>
    /// <param name="isBack">戻る操作の場合はtrue</param>
    private void Lot1InputActivation(bool isBack = false)
    {
        // This clears the package-quantity text carried over from an earlier lot scan, so it
        // cannot leak into this entry.
        vcHelper.labelPackageQuantityStringLotInput = "";
        pageStatus = PageStatus.Lot1Input;

        if (isInspectionWorking)
        {
            // This runs with the current detail count whether or not a line is in progress.
            Detailfixed(detailList.Count);
            Lot1Entry.Text = targetIndicationDetail.Lot;
        }
        else
        {
            if (isBack)
            {
                // On going back without an expected line, the article is checked again, so that
                // the display and the lot rules reflect the current article. The success handler
                // does nothing.
                CheckInputArticle(vcHelper.resultDetail.Article, postProcess: () => { });
            }
            Detailfixed(detailList.Count);
            Lot1Entry.Text = "";
            Lot2Entry.Text = "";
        }
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot1Entry);
        Lot1Entry.SelectionLength = Lot1Entry.Text.Length;
    }

    #region "WMS40_LotInputLogic 追 加 メ ソ ッ ド"

    /// <summary>
    /// ロット２入力へ入力変更
    /// </summary>
    /// <param name="isBack">戻りかどうか</param>
    private void Lot2InputActivation(bool isBack = false)
    {
        // 検品状態を更新
        pageStatus = PageStatus.Lot2Input;

        // While a line is being worked on, its stored lot 2 is shown again; otherwise the field
        // starts empty.
        if (isInspectionWorking)
        {
            Detailfixed(detailList.Count);
            Lot2Entry.Text = ((SlipDetail)targetIndicationDetail).Lot2;
        }
        else
        {
            // 戻る場合はチェックあり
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
            Detailfixed(detailList.Count);
            Lot2Entry.Text = "";
        }
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot2Entry);
        // Selecting the whole text lets a new scan overwrite it.
        Lot2Entry.SelectionLength = Lot2Entry.Text.Length;
    }

    /// <summary>
    /// ロケーション入力へ入力変更
    /// </summary>
    /// <param name="isBack">戻りかどうか</param>
    private void LocationInputActivation(bool isBack = false)
    {
        // 検品状態を更新
        pageStatus = PageStatus.LocationInput;

        // The article's standard location is offered as a hint only; the entry text itself is
        // filled only from the line being worked on.
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue != "")
        {
            LocationEntry.Placeholder = vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue;
        }
        else
        {
            LocationEntry.Placeholder = "";
        }
        if (isInspectionWorking)
        {
            Detailfixed(detailList.Count);
            LocationEntry.Text = ((SlipDetail)targetIndicationDetail).Location.Code.CodeValue;
        }
        else
        {
            // 戻る場合はチェックあり
            if (isBack)
            {
                // Coming back re-checks the nearest enabled earlier step: lot 2, then lot 1, then
                // the article.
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
            Detailfixed(detailList.Count);
            LocationEntry.Text = "";
        }
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
        LocationEntry.SelectionLength = LocationEntry.Text.Length;
    }

    /// <summary>
    /// 在庫状態入力へ入力変更
    /// </summary>
    private void StockStatusInputActivation()
    {
        // 検品状態を更新
        pageStatus = PageStatus.StockStatusInput;
        // The configured initial code is written into the result before the lookup; if no stock
        // status has that code, FindIndex returns -1 and the indexer on the next line throws.
        vcHelper.resultDetail.StockStatus.Code.CodeValue = vmodel.SystemSettings.InitialStockStatusCode;
        // 在庫状態入力欄に名称を表示
        int index = vcHelper.stockStatusList.FindIndex(s => s.Code.CodeValue == vmodel.SystemSettings.InitialStockStatusCode);
        StockStatusEntry.Text = vcHelper.stockStatusList[index].Name;
        Detailfixed(detailList.Count);
        EnableControls(pageStatus);
        StockStatusSetFocus();
    }

    /// <summary>
    /// 数量入力へ入力変更
    /// </summary>
    private void QuantityInputActivation(bool isWait = false)
    {
        DispQuantity();

        // 検品状態を更新
        pageStatus = PageStatus.QuantityInput;
        Detailfixed(detailList.Count);
        EnableControls(pageStatus);
        QuantityEntry.SelectionLength = 0;
        // The cursor and selection are set again on the main thread after the switch to quantity
        // input, so the whole displayed quantity ends up selected and a new entry replaces it
        // rather than being appended.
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
        string title = "エラー";
        string errMessage = "";
        if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
        {
            // The inner exception's message is preferred when one exists, since it usually holds
            // the server's text; any text already in errMessage is appended.
            errMessage = ((ex.InnerException == null) ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        // エラーコード変換
        ErrInfo errInfo = new ErrInfo();
        // Messages that map to a known error code are replaced by that code's display text;
        // anything else is shown as received.
        switch (ErrInfo.Code(errMessage))
        {
            case ErrInfo.ErrCode.NONE:
                break;
            default:
                errMessage = errInfo.Message(ErrInfo.Code(errMessage));
                break;
        }

        // メッセージを作り直す
        if (ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString() ||
                   ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString() ||
                   ex.Message == ErrInfo.ErrCode.UNMATCH_LOT1.ToString() ||
                   ex.Message == ErrInfo.ErrCode.UNMATCH_LOT2.ToString() ||
                   ex.Message == ErrInfo.ErrCode.UNMATCH_LOCATION.ToString() ||
                   ex.Message == ErrInfo.ErrCode.UNMATCH_STOCKSTATUS.ToString() ||
                   ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString())
        {
            title = "誤 入 荷";
            vcHelper.ShowInspectionErrorMessage(title, errMessage, () => { if (afterAction != null) afterAction.Invoke(); });
        }
        else
        {
            vcHelper.ShowErrorMessage(title, errMessage, async () =>
            {
                // These two login messages mean the session is no longer valid, so the user is
                // sent to the logout page instead of closing the page or running afterAction.
                if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    await Navigation.PushAsync(new LogoutPage(), false);
                }
                else if (closePage)
                {
                    PopAsync();
                }
                else
                {
                    if (afterAction != null) afterAction.Invoke();
                }
            });
        }
    }

    /// <summary>
    /// 検品登録処理
    /// </summary>
    /// <param name="force">true:強制締め true以外:通常登録</param>
    private void RegistProcess(bool force, bool shortage = false)
    {
        try
        {
            if (shortage)
            {
                // 欠品登録
                RegistHT_Shortage();
            }
            else
            {
                // 通常登録
                RegistHT(force);
            }

            // 作業状態が完了なら画面を抜ける
            if (workingStatus == ResultWorkingStatus.Completed)
            {
                // A finished slip shows the completion message and closes the page; the slip is
                // not reloaded in that case.
                Task.Run(async () =>
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        vcHelper.ShowCompleteMessage("検品完了", "全て検品済です", () => { PopAsync(); });
                    });
                });
            }
            else
            {
                // 検品指示明細をHTから取得する
                ArrivalIndicationSlip refIndicationSlip = ZSAPIAccess.ArrivalIndication_Select(vmodel.LoginStatus, indicationSlip.SlipNo);
                if (refIndicationSlip == null)
                {
                    throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INSPECTION_SLIP.ToString());
                }
                indicationSlip = refIndicationSlip;
                // 対象伝票明細取得
                foreach (var det in refIndicationSlip.Details)
                {
                    if (det.DetailNo == targetIndicationDetailNo)
                    {
                        // A line that is now done or short is cleared so input starts fresh;
                        // otherwise it stays the target and inspection continues on it with an
                        // empty quantity.
                        if (det.IsDone || det.IsShortageDone)
                        {
                            // Clearing also resets targetIndicationDetailNo to 0 and
                            // isInspectionWorking to false, so no line is targeted any more.
                            SlipDetailClear();
                        }
                        else
                        {
                            QuantityEntry.Text = "";
                            targetIndicationDetail = det as IndicationSlipDetail;
                            isInspectionWorking = true;
                        }
                        break;
                    }
                }

                StartInspection(refIndicationSlip);

                // 情報更新ボタンを活性化する
                vcHelper.IsEnabledNextEvent(true);

                vmodel.BeepLineEntry();
                ArticleInputActivation();
            }
        }
        catch (Exception ex)
        {
            // Any failure in registration or reloading, including a missing slip, ends up in the
            // common error dialog and leaves the page open.
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 伝票明細のクリア
    /// </summary>
    private void SlipDetailClear()
    {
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
        isInspectionWorking = false;
    }


    /// <summary>
    /// 入荷検品登録処理
    /// </summary>
    /// <returns>結果</returns>
    private ArrivalResultSlip? RegistHT(bool force)
    {
        // 結果明細から、指示明細を取得
        ArrivalIndicationSlipDetail indicationDetail = ZSAPIAccess.ArrivalIndication_SelectDetail(vmodel.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);

        ResultSlipDetail resultDetail = vcHelper.resultDetail as ResultSlipDetail;
        resultDetail.RelatedSlipNo = indicationDetail.SlipNo;
        resultDetail.RelatedDetailNo = indicationDetail.DetailNo;
        resultDetail.Reason = indicationDetail.Reason;
        resultDetail.Remark = indicationDetail.Remark;
        resultDetail.SalesDetailParams = indicationDetail.SalesDetailParams;
        // 通常在庫品としない場合に在庫状態選択不可から入荷指示（Q_ArrivalSlip）の在庫状態を結果検品にセットする。
        // 既に手入力して代入してる場合は上書きしないようにしている。
        if (!vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
        {
            // Only when the normal stock status is not selectable is the indication's status
            // copied in; otherwise a status the operator chose stays as it is.
            resultDetail.StockStatus = indicationDetail.StockStatus;
        }

        // 現品に記載されたバーコードが別売りの場合もあるので、バーコードはキープして後で入れなおす
        string orgBarcode = resultDetail.Article.Barcode.CodeValue;

        //商品のコピー
        resultDetail.Article = ((Master)targetIndicationDetail.Article).Clone() as Article;
        // The article is replaced by a copy of the indication's article, so the barcode actually
        // scanned would be lost; it is put back here because the item may carry a different
        // selling barcode.
        resultDetail.Article.Barcode.CodeValue = orgBarcode;

        // The force flag is passed through; the server's working status from the reply decides
        // whether RegistProcess leaves the page or reloads the slip.
        ArrivalResultSlip result = ZSAPIAccess.Arrival_AddInspectionDetail(vmodel.LoginStatus, resultDetail, startTime, force);
        if (result != null)
        {
            workingStatus = result.WorkingStatus;
        }
        return result;
    }

    /// <summary>
    /// 入荷検品登録処理
    /// </summary>
    /// <returns>結果</returns>
    private ArrivalResultSlip? RegistHT_Shortage()
    {
        ArrivalResultSlip result = ZSAPIAccess.Arrival_AddInspectionDetailShortage(vmodel.LoginStatus,
                                                indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);
        if (result != null)
        {
            workingStatus = result.WorkingStatus;
        }
        return result;
    }

    /// <summary>
    /// 指示明細情報からLot1.2入力アシストの入荷日ボックスを作る
    /// </summary>
    /// <param name="lotID">処理フラグ(1:Lot1 2:Lot2)</param>
    /// <param name="field">標準入力欄</param>
    /// <param name="display">グレー表示欄</param>
    /// <returns>true:ロット入荷日ボックスの作成に成功、false:ロット入荷日ボックスの作成に失敗</returns>
    private bool LotArrivalDateAutoInput(int lotID, Entry? field = null, GrayDisplayEditor? display = null)
    {
        bool isSuccess = vcHelper.LotArrivalDateAutoInput(lotID, field, display);

        //別LTがあった場合は、中身を空にする
        if (isSuccess)
        {
            bool isAnotherLot;
            if (lotID == 1)
            {
                // If another line of the slip holds the same article with a different non-empty
                // lot, the auto-filled arrival date could belong to the wrong line, so it is
                // cleared and false is returned.
                isAnotherLot = indicationSlip.Details.Any(idetail => idetail.Article.Equals(vcHelper.resultDetail.Article)
                                    && !String.IsNullOrEmpty(idetail.Lot) && idetail.Lot != vcHelper.resultDetail.Lot);
            }
            else
            {
                isAnotherLot = indicationSlip.Details.Any(idetail => idetail.Article.Equals(vcHelper.resultDetail.Article)
                                    && !String.IsNullOrEmpty(idetail.Lot2) && idetail.Lot2 != vcHelper.resultDetail.Lot2);
            }
            if (isAnotherLot)
            {
                if (field != null)
                {
                    field.Text = "";
                }
                if (display != null)
                {
                    display.Text = "";
                }
                // Only lot IDs 1 and 2 clear a stored lot; any other value still clears the fields
                // shown on screen and returns false.
                switch (lotID)
                {
                    case 1:
                        vcHelper.resultDetail.Lot = "";
                        break;
                    case 2:
                        vcHelper.resultDetail.Lot2 = "";
                        break;
                }
                isSuccess = false;
            }
        }
        return isSuccess;
    }

    #endregion

    #region "WMS40_LotInputLogic 共 通 メ ソ ッ ド 関 連 改 修 メ ソ ッ ド"

    /// <summary>
    /// 表題整形・表内固定項目のセット
    /// ※他の関数からは、原則としてこのメソッドを呼び出すことでTextの設定がなされる
    /// </summary>
    private void SetUIItems()
    {
        TitleLabel.Text = "入荷検品";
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

        // 倉庫により「ロケーション」を非表示
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        // 倉庫によりロット1を非表示
        if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }
        // 倉庫によりロット2を非表示
        if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }
        vcHelper.SetQuantityAndUnitColumn(StockStatusGrid);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid6);
        ps.SetQuantityKeyboard(QuantityEntry);
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    /// 商品情報を表示
    /// </summary>
    private void DispArticle()
    {
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            // A single space is shown instead of an empty string when no article code exists,
            // which keeps the label in place.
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
    /// 商品情報をクリアして、商品コード入力へ戻す
    /// </summary>
    private void ArticleDispClear()
    {
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        // This is a full-width space, so the code label keeps its height while empty.
        ArticleCodeLabel.Text = "　";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.labelPackageQuantityString = ""; // 格納変数初期化
        vcHelper.labelPackageQuantityStringLotInput = ""; // 格納変数初期化
        vcHelper.ArticleInputITFJANbowlData = ""; // 格納変数初期化
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageArrivalLabel.IsVisible = false;
    }

    /// <summary>
    /// 明細で表示、保持していた情報を削除して新品状態に近づける
    /// </summary>
    private void AllClear()
    {
        // Dropping the stored arrival slip makes the next start load it from scratch.
        vmodel.SlipDict["Q_ArrivalSlip"] = null;
        vcHelper.resultDetail = new ResultSlipDetail();
        CounterLabel.Text = "";
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";
        ArticleDispClear();
        // The input mode is reset to match the article-code search setting.
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.KeyCode : InputMode.ArticleCode;
    }

    /// <summary>
    /// 在庫状態フォーカス移動
    /// </summary>
    private void StockStatusSetFocus()
    {
        QuantityEntry.HideSoftInputAsync(new CancellationToken());
        StockStatusEntry.IsVisible = true;
    }


    /// <summary>
    /// 表示処理で変更がほとんどなので処理を共通化
    /// </summary>
    private void DispQuantity()
    {
        // The lot-input package quantity is used first; the general package quantity is the
        // fallback when it is empty.
        QuantityEntry.Text = !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput) 
                                ? vcHelper.labelPackageQuantityStringLotInput : vcHelper.labelPackageQuantityString;

    }
    #endregion

    #region Methods

    private void EnableControls(PageStatus status)
    {
        FooterMenuType menuBackId = FooterMenuType.Space;
        FooterMenuType menuSwitchId = FooterMenuType.Space;
        FooterMenuType menuStdLocationId = FooterMenuType.Space;
        FooterMenuType menuSkipId = FooterMenuType.Space;

        //葫ｨ遉ｺ繝ｩ繝吶Ν蛟､謖ｿ蜈･
        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        StockStatusDisplayLabel.Text = StockStatusEntry.Text;

        if (!string.IsNullOrEmpty(QuantityEntry.Text))
        {
            decimal val = 0;
            // A failed parse leaves val at 0, so unparsable text is shown as a zero quantity and
            // no error is raised.
            decimal.TryParse(QuantityEntry.Text, out val);
            Quantity qty = (Quantity)val;
            QuantityDisplayLabel.Text = qty.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }

        //繝懊→繝ｳ遘ｻ蜍繝｢繝ｼ繝迚ｹ蛻･蜃ｦ逅
        if (vmodel.ScanButtonOff)
        {
            ArticleScanButton.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        else
        {
            // Only the scan button of the field being edited is shown, unless a setting turns scan
            // buttons off.
            ArticleScanButton.IsVisible = status == PageStatus.ArticleInput;
            Lot1ScanButton.IsVisible = status == PageStatus.Lot1Input;
            Lot2ScanButton.IsVisible = status == PageStatus.Lot2Input;
            LocationScanButton.IsVisible = status == PageStatus.LocationInput;
        }

        // The quantity scan button has its own separate off switch.
        if (vmodel.ScanButtonOffQuantity)
        {
            QuantityScanButton.IsVisible = false;
        }
        else
        {
            QuantityScanButton.IsVisible = status == PageStatus.QuantityInput;
        }

        if (vmodel.SystemSettings.DisplayArticleCode)
        {
            ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput || isInspectionWorking;
        }
        else
        {
            // With item codes hidden by setting, the code label still shows once
            // ArticleInputITFJANbowlData holds a value.
            if(vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput || isInspectionWorking;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }

            // The placeholder label and the name label switch against each other. The placeholder
            // shows only while an item is being typed and no inspection is running.
            ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput && !isInspectionWorking;
            ArticleNameLabel.IsVisible = status != PageStatus.ArticleInput || isInspectionWorking;
        }
        InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
        ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;

        //蜈･蜉帷ｮ謇蛻･繝輔ャ繧ｿ繝ｼ繝｡繝九Η繝ｼ險ｭ螳
        BackLabel.Text = "戻る";
        menuBackId = FooterMenuType.Back;
        menuSwitchId = FooterMenuType.InputChange;
        (string, string) InputChangeFooterMenu = CommonFunc.GetFotterImageAndTitle(menuSwitchId);
        // On the lot, location and stock status steps the switch slot becomes StockCall. On the
        // quantity step it becomes InputAssist, and on the remaining steps it is hidden.
        if (status == PageStatus.Lot1Input || status == PageStatus.Lot2Input || status == PageStatus.LocationInput || status == PageStatus.StockStatusInput)
        {
            menuSwitchId = FooterMenuType.StockCall;
            InputChangeFooterMenu = CommonFunc.GetFotterImageAndTitle(menuSwitchId);
            SwitchLabel.Text = InputChangeFooterMenu.Item2;
            SwitchButton.Source = ImageSource.FromFile(InputChangeFooterMenu.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            menuSwitchId = FooterMenuType.InputAssist;
            InputChangeFooterMenu = CommonFunc.GetFotterImageAndTitle(menuSwitchId);
            SwitchLabel.Text = InputChangeFooterMenu.Item2;
            SwitchButton.Source = ImageSource.FromFile(InputChangeFooterMenu.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }
        // Done takes the standard-location slot only on the item step while an inspection is
        // running, and only if shortage quantities are allowed. This branch is tested first, so it
        // wins over the calendar and standard-location options.
        if (status == PageStatus.ArticleInput && isInspectionWorking && vmodel.SystemSettings.AIAllowShortageQuantity)
        {
            menuStdLocationId = FooterMenuType.Done;
            (string, string) StdLocationFooterMenu = CommonFunc.GetFotterImageAndTitle(menuStdLocationId);
            StdLocationLabel.Text = StdLocationFooterMenu.Item2;
            StdLocationButton.Source = ImageSource.FromFile(StdLocationFooterMenu.Item1);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else if (status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1 ||
                status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2)
        {
            menuStdLocationId = FooterMenuType.CalendarInput;
            (string, string) DateHelperMenu = CommonFunc.GetFotterImageAndTitle(menuStdLocationId);
            StdLocationLabel.Text = DateHelperMenu.Item2;
            StdLocationButton.Source = ImageSource.FromFile(DateHelperMenu.Item1);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else if (status == PageStatus.LocationInput)
        {
            // The standard-location button is offered only when the item has a non-empty standard
            // location code. The ?. makes a missing StandardLocation count as empty.
            if (!string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
                menuStdLocationId = FooterMenuType.StandardLocation;
                (string, string) StdLocationFooterMenu = CommonFunc.GetFotterImageAndTitle(menuStdLocationId);
                StdLocationLabel.Text = StdLocationFooterMenu.Item2;
                StdLocationButton.Source = ImageSource.FromFile(StdLocationFooterMenu.Item1);
                StdLocationButton.IsVisible = true;
                StdLocationLabel.IsVisible = true;
            }
            else
            {
                StdLocationButton.IsVisible = false;
                StdLocationLabel.IsVisible = false;
            }
        }
        else
        {
            StdLocationButton.IsVisible = false;
            StdLocationLabel.IsVisible = false;
        }

        //邨らｦ√・繧ｿ繝ｳ陦ｨ遉ｺ
        menuSkipId = FooterMenuType.Skip;
        (string, string) SkipFooterMenu = CommonFunc.GetFotterImageAndTitle(menuSkipId);
        SkipLabel.Text = SkipFooterMenu.Item2;
        SkipButton.Source = ImageSource.FromFile(SkipFooterMenu.Item1);
        // While an inspection is running on the item step, Skip always shows. In every other state
        // the per-step switch below decides.
        if (status != PageStatus.ArticleInput || !isInspectionWorking)
        {
            switch (status)
            {
                case PageStatus.ArticleInput:
                case PageStatus.QuantityInput:
                    SkipButton.IsVisible = false;
                    SkipLabel.IsVisible = false;
                    break;
                case PageStatus.Lot1Input:
                    // Skip is hidden for a required Lot1 when no indication line is targeted
                    // (number 0), or when blank entry of Lot1 is off; otherwise it shows. The
                    // button and its label share the same test and must stay in step.
                    SkipButton.IsVisible = vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Required && (targetIndicationDetailNo == 0 || !vmodel.SystemSettings.AIEnableBlankEnterLot1) ? false : true;
                    SkipLabel.IsVisible = vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Required && (targetIndicationDetailNo == 0 || !vmodel.SystemSettings.AIEnableBlankEnterLot1) ? false : true;
                    break;
                case PageStatus.Lot2Input:
                    // The same rule as Lot1, checked against Lot2Required and
                    // AIEnableBlankEnterLot2.
                    SkipButton.IsVisible = vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Required && (targetIndicationDetailNo == 0 || !vmodel.SystemSettings.AIEnableBlankEnterLot2) ? false : true;
                    SkipLabel.IsVisible = vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Required && (targetIndicationDetailNo == 0 || !vmodel.SystemSettings.AIEnableBlankEnterLot2) ? false : true;
                    break;
                default:
                    SkipButton.IsVisible = true;
                    SkipLabel.IsVisible = true;
                    break;
            }
        }
        else
        {
            SkipButton.IsVisible = true;
            SkipLabel.IsVisible = true;
        }

        //蜈･蜉帶ｬ・append莉倥″繧ｨ繝ｳ繝医Μ繝ｼ逋ｻ骭ｲ
        ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
        ArticleDisplayLabel.IsVisible = status != PageStatus.ArticleInput;
        //雉・園迚ｩ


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

        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = status == PageStatus.LocationInput;
            LocationDisplayLabel.IsVisible = !(status == PageStatus.LocationInput);
        }
        
        // The stock status field is switched only when selecting a normal stock status is allowed
        // by setting.
        if(vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
        {
            StockStatusChangeButton.IsVisible = status == PageStatus.StockStatusInput;
            StockStatusEntry.IsVisible = status == PageStatus.StockStatusInput;
            StockStatusDisplayLabel.IsVisible = !(status == PageStatus.StockStatusInput);

            //菴髱帙き繝ｩ繝ｼ諡｡蠑ｵ
            if ((vcHelper.resultDetail != null) && vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
            {
                // FirstOrDefault gives null when no list entry has the detail's stock status code,
                // and that status gets the white fill below.
                StockStatus selectedStatus = vcHelper.stockStatusList.FirstOrDefault(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
                // Status code "00" and a missing status both get a white fill. Any other status is
                // filled with its own RGB color inside a gray border of width 2.
                if ((selectedStatus != null) && selectedStatus.Code.CodeValue != "00")     //蜈･蜉粂eシ繝・ヵ繧ｩ繝ｫ繝医・讓呎ｺ門惠
                {
                    ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, new Color(selectedStatus.ColorR, selectedStatus.ColorG, selectedStatus.ColorB));
                }
                else
                {
                    ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
                }
            }
            else
            {
                ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
            }
        }

        QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
        QuantityDisplayLabel.IsVisible = !(status == PageStatus.QuantityInput);

        //繝輔ャ繧ｿ繝ｼ隕∫ｴ蛻ｶ蠕｡
        Microsoft.Maui.Controls.InputView? entry = GetCurrentEntry();
        // GetCurrentEntry returns null on the stock status step, so the footer menu is not updated
        // there.
        if (entry != null)
        {
            // The footer gets a menu id only for buttons that are visible after the steps above,
            // and Space for hidden ones. This call must therefore come after every IsVisible
            // assignment for Back, Switch, StdLocation and Skip.
            ps.SetFooterManu(entry, BackButton.IsVisible ? menuBackId : FooterMenuType.Space, SwitchButton.IsVisible ? menuSwitchId : FooterMenuType.Space
                            , StdLocationButton.IsVisible ? menuStdLocationId : FooterMenuType.Space
                            , SkipButton.IsVisible ? menuSkipId : FooterMenuType.Space);
        }


        //謖螳壽ュ蝣ｱ陦ｨ遉ｺ・井ｸ願ｵ､阡・峪・・
        if (targetIndicationDetailNo > 0)
        {
            Quantity IndicationQty = targetIndicationDetail!.Quantity;
            Quantity UndoneRealQty = targetIndicationDetail.UndoneRealQuantity;

            IndicationQuantityDisplayLabel.Text = IndicationQty.ToString();

            if (vmodel.SystemSettings.InspectionDisplayTotalQuantity)
            {
                TotalQuantityTitleLabel.Text = "計";
                // "計" shows the quantity already done, which is indication minus undone. For
                // example, with 10 indicated and 3 undone it shows 7.
                TotalQuantityDisplayLabel.Text = (IndicationQty - UndoneRealQty).ToString();
                TotalQuantitySpaceLabel.IsVisible = true;
                TotalQuantityTitleLabel.IsVisible = true;
                TotalQuantityDisplayLabel.IsVisible = true;
            }
            else
            {
                TotalQuantityTitleLabel.Text = "残";
                TotalQuantityDisplayLabel.Text = UndoneRealQty.ToString();
                // "残" shows the undone quantity, and only after some of the line is done. For
                // example, with 10 indicated and 10 undone, 10 - 10 = 0, so the row stays hidden.
                // With 10 indicated and 3 undone, it shows 3.
                var qtyFlag = IndicationQty - UndoneRealQty > 0;
                TotalQuantitySpaceLabel.IsVisible = qtyFlag;
                TotalQuantityTitleLabel.IsVisible = qtyFlag;
                TotalQuantityDisplayLabel.IsVisible = qtyFlag;
            }

            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);

            // Fields that the indication fixes (lot, second lot, location) get the darker frame
            // and the indication background, so the expected values stand out. Empty ones keep the
            // plain style.
            if (targetIndicationDetail!.Lot != "")
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
                DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
            else
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
                DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            }

            if (targetIndicationDetail!.Lot2 != "")
            {
                ps.SetDrawble(Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
                DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
            else
            {
                ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
                DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            }

            if (targetIndicationDetail!.Location.Code.CodeValue != "")
            {
                ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
            else
            {
                ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
                DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            }
        }
        else
        {
            if (vmodel.SystemSettings.InspectionDisplayTotalQuantity)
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
            // With no indication line selected, both quantity labels are cleared so no value from
            // an earlier line stays on screen.
            TotalQuantityDisplayLabel.Text = "";
            IndicationQuantityDisplayLabel.Text = "";
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            StockStatusGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(StockStatusDisplayLabel, DrawbleType.GrayFrameStyle);
        }

        // Star widths are used only while the total is visible, so the two value columns share the
        // row. When it is hidden, all columns size to their content.
        if (TotalQuantityTitleLabel.IsVisible)
            DetailGrid5.ColumnDefinitions = new ColumnDefinitionCollection
        {
            new ColumnDefinition { Width = GridLength.Auto },     //蟆乗焚蜀鬆梛
        new ColumnDefinition { Width = GridLength.Star },     //隕∫ｴ蛟､
        new ColumnDefinition { Width = GridLength.Auto },     //蟆乗焚蜀鬆梛
        new ColumnDefinition { Width = GridLength.Star }      //隕∫ｴ蛟､
        };
        else
        {
            DetailGrid5.ColumnDefinitions = new ColumnDefinitionCollection
        {
            new ColumnDefinition { Width = GridLength.Auto },     //蟆乗焚蜀鬆梛
            new ColumnDefinition { Width = GridLength.Auto },     //蟆乗焚蜀鬆梛
            new ColumnDefinition { Width = GridLength.Auto },     //蟆乗焚蜀鬆梛
            new ColumnDefinition { Width = GridLength.Auto }      //蟆乗焚蜀鬆梛
        };
        }
    }

    /// <summary>
    /// Returns the entry for the current step, or null for a step without one, such as stock status
    /// input.
    /// </summary>
    public Microsoft.Maui.Controls.InputView? GetCurrentEntry()
    {
        Microsoft.Maui.Controls.InputView? ret = null;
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
            case PageStatus.LocationInput:
                ret = LocationEntry;
                break;
            case PageStatus.QuantityInput:
                ret = QuantityEntry;
                break;
        }
        return ret;
    }

    /// <summary>
    /// Maps the current step to the field a scan fills. On the item step, the article input mode
    /// picks name, code, or key code. Any step not listed falls back to Default.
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
            case PageStatus.LocationInput:
                ret = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                ret = ScannerTargetItem.Quantity;
                break;
        }
        return ret;
    }
    /// <summary>
    /// Counts finished lines, whether fully done or closed as a shortage, out of all lines in the
    /// slip.
    /// </summary>
    private void StartInspection(ArrivalIndicationSlip? slip)
    {
        int count = 0;
        if (slip != null)
        {
            foreach (ArrivalIndicationSlipDetail detail in slip!.Details)
            {
                if (detail.IsDone || detail.IsShortageDone)
                {
                    count++;
                }
            }
        }
        // Both numbers are zero-padded to three digits, for example "004/012". A null slip shows
        // "000/000". Counts above 999 simply print wider.
        CounterLabel.Text = count.ToString("000") + "/" + (slip?.Details.Count ?? 0).ToString("000");

    }
    #endregion

    /// <summary>
    /// 入荷検品画面クラス
    /// </summary>

    /// <summary>
    /// 商品の入力内容に関する処理を行います
    /// </summary>
    /// <param name="article">商品</param>
    void CheckInputArticle(Article article, Action postProcess)
    {
        //
        // 必要な伝票明細があるかチェック
        // 
        if (targetIndicationDetailNo > 0 && string.Compare(
            article.Barcode.CodeValue,
            targetIndicationDetail.Article.Barcode.CodeValue,
            true) != 0 && targetIndicationDetail.Article.Barcode.CodeValue != "")
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
        }
        //
        // ここで検索して、ステータスの範囲内のものを数え、指示伝票数と指示伝票明細数で
        // 画面遷移を振り分ける

        // 検索条件の設定
        SlipDetailSearchCondition sdSearchCondition = new()
        {
            SlipNo = indicationSlip.SlipNo.ToString(),
            KeyCode = article.Barcode.CodeValue
        };
        //
        // 伝票を伝票明細あわせて検索する
        List<ArrivalIndicationSlipDetail> indicationSlipDetails = ZSAPIAccess.ArrivalIndication_SearchDetail2(
            vmodel.LoginStatus, sdSearchCondition);
        // The search result is filtered again on the client; the filter throws when nothing usable
        // remains, so detailList is replaced only on success and postProcess runs only then.
        detailList = DetailExtractionKeyCode(indicationSlipDetails, article.Barcode.CodeValue);
        postProcess.Invoke();

    }

    /// <summary>
    /// LOT1の入力内容に関する処理を行います
    /// </summary>
    /// <param name="lot1">LOT1</param>
    void CheckInputLot1(string lot1)
    {
        try
        {
            bool chkOK = vmodel.SystemSettings.AIEnableBlankEnterLot1;

            // An input lot differing from the fixed line's lot is rejected unless that lot is
            // empty or the input is blank and blank Enter is allowed.
            if (targetIndicationDetailNo > 0 && string.Compare(
                lot1,
                targetIndicationDetail.Lot,
                 true) != 0 && targetIndicationDetail.Lot != "" && !(lot1 == "" && chkOK))
            {
                throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT1.ToString());
            }

            // 検索条件の設定
            SlipDetailSearchCondition sdSearchCondition = new()
            {
                SlipNo = indicationSlip.SlipNo.ToString(),
                KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue,
                Lot1 = (lot1 == "" && chkOK) ? null : lot1
            };
            //
            // 伝票を伝票明細あわせて検索する
            List<ArrivalIndicationSlipDetail> indicationSlipDetails = ZSAPIAccess.ArrivalIndication_SearchDetail2(
                vmodel.LoginStatus, sdSearchCondition);
            detailList = DetailExtractionLot1(indicationSlipDetails, lot1);
        }
        catch (Exception)
        {
            throw;
        }
    }


    /// <summary>
    /// LOT2の入力内容に関する処理を行います
    /// </summary>
    /// <param name="lot2">LOT2</param>
    void CheckInputLot2(string lot2)
    {
        try
        {
            bool chkOK1 = vmodel.SystemSettings.AIEnableBlankEnterLot1;
            bool chkOK2 = vmodel.SystemSettings.AIEnableBlankEnterLot2;

            if (targetIndicationDetailNo > 0 && string.Compare(
                lot2,
                targetIndicationDetail.Lot2,
                 true) != 0 && targetIndicationDetail.Lot2 != "" && !(lot2 == "" && chkOK2))
            {
                throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT2.ToString());
            }

            // 検索条件の設定
            SlipDetailSearchCondition sdSearchCondition = new()
            {
                SlipNo = indicationSlip.SlipNo.ToString(),
                KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue,
                Lot1 = ((vcHelper.resultDetail.Lot == "" && chkOK1)? null : vcHelper.resultDetail.Lot),
                Lot2 = ((lot2 == "" && chkOK2) ? null : lot2)

            };
            //
            // 伝票を伝票明細あわせて検索する
            List<ArrivalIndicationSlipDetail> indicationSlipDetails = ZSAPIAccess.ArrivalIndication_SearchDetail2(
                vmodel.LoginStatus, sdSearchCondition);
            detailList = DetailExtractionLot2(indicationSlipDetails, lot2);
        }
        catch (Exception)
        {
            throw;
        }
    }


    /// <summary>
    /// ロケーションの入力内容に関する処理を行います
    /// </summary>
    /// <param name="location">ロケーション</param>
    void CheckInputLocation(Location location)
    {
        try
        {
            // The location is matched against the fixed line before the master lookup, so a
            // mismatch is reported before a missing master entry.
            if (targetIndicationDetailNo > 0 && string.Compare(
                location.Code.CodeValue,
                targetIndicationDetail.Location.Code.CodeValue,
                 true) != 0 && targetIndicationDetail.Location.Code.CodeValue != "")
            {
                throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
            }

            //
            // 必要な伝票明細があるかチェック
            // 

            var res = ZSAPIAccess.Location_Select(
                vmodel.LoginStatus,vmodel.LoginStatus.Warehouse.Code as WarehouseCode, location.Code as LocationCode);
            // A location absent from the master for the login warehouse is rejected before any
            // slip search.
            if (res == null)
            {
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_LOCATION.ToString());
            }
            else
            {
                bool chkOK1,chkOK2;
                SlipDetailSearchCondition sdSearchCondition;
                List<ArrivalIndicationSlipDetail> indicationSlipDetails;

                chkOK1 = vmodel.SystemSettings.AIEnableBlankEnterLot1;
                chkOK2 = vmodel.SystemSettings.AIEnableBlankEnterLot2;

                // 検索条件の設定
                sdSearchCondition = new()
                {
                    SlipNo = indicationSlip.SlipNo.ToString(),
                    KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue,
                    Lot1 = ((vcHelper.resultDetail.Lot == "" && chkOK1) ? null : vcHelper.resultDetail.Lot),
                    Lot2 = ((vcHelper.resultDetail.Lot2 == "" && chkOK2) ? null : vcHelper.resultDetail.Lot2),
                    LocationCode = location.Code.CodeValue
                };
                //
                // 伝票を伝票明細あわせて検索する
                indicationSlipDetails = ZSAPIAccess.ArrivalIndication_SearchDetail2(
                    vmodel.LoginStatus, sdSearchCondition);
                detailList = DetailExtractionLocation(indicationSlipDetails, location.Code.CodeValue);
            }
        }

        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// 対象となる伝票明細を確定し、表示を更新します
    /// </summary>
    /// <param name="detailListCount">伝票明細の件数</param>
    void Detailfixed(int detailListCount)
    {
        // A line is fixed when exactly one remains, and also in the stock-status or quantity input
        // states, where the first line of the list is taken even if several remain.
        if (detailListCount == 1 || (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable
            && pageStatus == PageStatus.StockStatusInput) ||
            pageStatus == PageStatus.QuantityInput)
        {
            targetIndicationDetail = new();
            // The line number is copied into both the field and the new detail, so later checks
            // that test targetIndicationDetailNo > 0 compare input against this line.
            targetIndicationDetail.DetailNo = 
                targetIndicationDetailNo = detailList[0].DetailNo;
            targetIndicationDetail.Article = detailList[0].Article;
            targetIndicationDetail.Lot = detailList[0].Lot;
            targetIndicationDetail.Lot2 = detailList[0].Lot2;
            targetIndicationDetail.Location = detailList[0].Location;
            targetIndicationDetail.StockStatus = detailList[0].StockStatus;
            targetIndicationDetail.Quantity = detailList[0].Quantity;
            targetIndicationDetail.UndoneRealQuantity = detailList[0].UndoneRealQuantity;

            // The name label is left alone only when pictures are shown, an image URL exists and
            // the label is still empty.
            if (!vmodel.SystemSettings.SearchConditionShowPicture ||
                CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article) == "" || ArticleNameLabel.Text != "")
            {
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
            // A lot left blank under the blank Enter setting is filled from the fixed line, so
            // later searches use the line's real lot and not a null wildcard.
            if (Lot1Entry.Text == "" && vmodel.SystemSettings.AIEnableBlankEnterLot1)
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot = targetIndicationDetail.Lot;
            }
            if (Lot2Entry.Text == "" && vmodel.SystemSettings.AIEnableBlankEnterLot2)
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2 = targetIndicationDetail.Lot2;
            }

        }
        else
        {

            //
            // 検品作業中でなければ、対象となる指示伝票明細をクリアする
            //
            if (!isInspectionWorking && targetIndicationDetailNo > 0)
            {
                targetIndicationDetailNo = 0;
                targetIndicationDetail = new();
            }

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
            //
            if (targetIndicationDetailNo > 0)
            {
                ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;
            }
            else
            {
                // With no fixed line the unit comes from the scanned item, so resultDetail.Article
                // must be set here; it is not checked for null as the name is.
                ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
            }
        }
    }

    /// <summary>
    /// 商品が一致する明細のみを残す
    /// </summary>
    List<ArrivalIndicationSlipDetail> DetailExtractionKeyCode(List<ArrivalIndicationSlipDetail> list,string keyCode)
    {
        List<ArrivalIndicationSlipDetail> detailList = new();
        List<ArrivalIndicationSlipDetail> lst1items = new();

        int count = list.Count;

        foreach (var item in list)
        {
            if (string.Compare(item.Article.Barcode.CodeValue,keyCode,true) == 0)
            {
                detailList.Add(item);
                // A line counts as open only if it is neither done nor closed as short.
                if (!item.IsDone && !item.IsShortageDone)
                {
                    lst1items.Add(item);
                }
            }
        }

        // No matching line at all is reported as an item mismatch, which is kept apart from the
        // case where lines match but all are finished.
        if (detailList.Count == 0)
        {
            //
            // 商品がマッチしない場合、エラーにする
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString());
        }

        // With one matching line it is returned as matched, but only if it is still open; with
        // several, only the open ones are returned, so lines done or closed as short never reach
        // the caller.
        if (detailList.Count == 1)
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return detailList;
            }
        }
        else
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return lst1items;
            }
        }
    }


    /// <summary>
    /// LOT1が一致する明細のみを残す
    /// </summary>
    List<ArrivalIndicationSlipDetail> DetailExtractionLot1(List<ArrivalIndicationSlipDetail> list,string lot1)
    {
        List<ArrivalIndicationSlipDetail> detailList = new();
        List<ArrivalIndicationSlipDetail> lst1items = new();

        int count = list.Count;
        var chkEmpty = vmodel.SystemSettings.AIEnableBlankEnterLot1;

        foreach (var item in list)
        {
            // A line with an empty lot, or an empty input when blank Enter is allowed, passes the
            // filter; with blank Enter on, an empty lot1 keeps every line returned by the search.
            if (string.Compare(item.Lot, lot1, true) == 0 || 
                item.Lot == "" ||
                (chkEmpty && (lot1 == "")))
            {
                detailList.Add(item);
                if (!item.IsDone && !item.IsShortageDone)
                {
                    lst1items.Add(item);
                }    
            }
        }

        if (detailList.Count == 0)
        {
            //
            // LOT1がマッチしない場合、エラーにする
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT1.ToString());
        }

        if (detailList.Count == 1)
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return detailList;
            }
        }
        else
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return lst1items;
            }
        }
    }

    /// <summary>
    /// LOT2が一致する明細のみを残す
    /// </summary>
    List<ArrivalIndicationSlipDetail> DetailExtractionLot2(List<ArrivalIndicationSlipDetail> list,string lot2)
    {
        List<ArrivalIndicationSlipDetail> detailList = new();
        List<ArrivalIndicationSlipDetail> lst1items = new();

        int count = list.Count;
        var chkEmpty = vmodel.SystemSettings.AIEnableBlankEnterLot2;

        foreach (var item in list)
        {
            // Same rule as the lot1 filter: an empty line lot2, or an empty input with blank Enter
            // allowed for lot2, matches.
            if (string.Compare(item.Lot2, lot2, true) == 0 ||
                item.Lot2 == "" ||
                (chkEmpty && lot2 == ""))
            {
                detailList.Add(item);
                if (!item.IsDone && !item.IsShortageDone)
                {
                    lst1items.Add(item);
                }
           }
        }

        if (detailList.Count == 0)
        {
            //
            // LOT2がマッチしない場合、エラーにする
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT2.ToString());
        }

        if (detailList.Count == 1)
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return detailList;
            }
        }
        else
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return lst1items;
            }
        }
    }

    /// <summary>
    /// ロケーションが一致する明細のみを残す
    /// </summary>
    List<ArrivalIndicationSlipDetail> DetailExtractionLocation(List<ArrivalIndicationSlipDetail> list,string location)
    {
        List<ArrivalIndicationSlipDetail> detailList = new();
        List<ArrivalIndicationSlipDetail> lst1items = new();

        int count = list.Count;

        foreach (var item in list)
        {
            // A line whose location code is empty matches any scanned location, so it survives
            // every location filter.
            if (string.Compare(item.Location.LocationCode.CodeValue, location, true) == 0 ||
                item.Location.LocationCode.CodeValue == "")
            {
                detailList.Add(item);
                if (!item.IsDone && !item.IsShortageDone)
                {
                    lst1items.Add(item);
                }
            }
        }

        if (detailList.Count == 0)
        {
            //
            // ロケーションがマッチしない場合、エラーにする
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
        }

        if (detailList.Count == 1)
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return detailList;
            }
        }
        else
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else if (lst1items.Count == 1)
            {
                //
                // 単独明細の場合はそのままにしておく
                //
                return lst1items;
            }
            else
            {
                if (indicationSlip.SlipType == ArrivalIndicationSlipType.明細型)
                {
                    //
                    // 先頭の1件のみを対象とする
                    //
                    List<ArrivalIndicationSlipDetail> retList = new();
                    // Only on a 明細型 slip is the list cut to its first open line; for example,
                    // three open lines at one location leave just the first, so the later lines
                    // are not offered for this scan.
                    retList.Add(lst1items.Take(1).ToList()[0]);
                    return retList;
                }
                else
                {
                    return lst1items;
                }
            }
        }
    }
    /// <summary>
    /// ポップして画面から抜け出す
    /// </summary>
    void PopAsync()
    {
        // The screen is cleared and unhooked from the view model before leaving, so no property
        // change updates a page that is gone.
        AllClear();
        
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();

        // The pop is not awaited, so the caller's callback can run before the page has left the
        // stack.
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }
}
