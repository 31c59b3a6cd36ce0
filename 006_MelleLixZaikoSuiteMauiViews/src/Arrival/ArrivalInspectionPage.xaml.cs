using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.User;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Common.Reports;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels.Arrival;
using MelleLix.ZaikoSuite.Maui.Views.Allocation;
using MelleLix.ZaikoSuite.Maui.Views.ErrorHandling;
using MelleLix.ZaikoSuite.Maui.Views.Indication;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.Maui.Views.Logout;
using QRCodeService.Interface;
using MelleLix.ZaikoSuite.Maui.Views.Reports;
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using static MelleLix.ZaikoSuite.Maui.Common.ErrInfo;
using static MelleLix.ZaikoSuite.Maui.Common.Reports.ReportHandling;
using static MelleLix.ZaikoSuite.Maui.Common.Reports.Report;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
#if WINDOWS
using Microsoft.MoS.BarcodeScanner;
#endif

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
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
                                    if (vcHelper.ArticleBarType == (int)Common.ErrInfo.BarType.ITF14 || vcHelper.ArticleBarType == (int)Common.ErrInfo.BarType.ITF16 || vcHelper.ArticleBarType == (int)Common.ErrInfo.BarType.GS1_DATABAR)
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

                                    ExceptionHandling(ex, action: () =>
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
            vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.Code;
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
}
