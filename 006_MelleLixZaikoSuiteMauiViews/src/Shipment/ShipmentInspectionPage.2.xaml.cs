using CommunityToolkit.Maui.Views;

using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Repository.ServiceProxy;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Stock;

using Newtonsoft.Json.Linq;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using MelleLix.ZaikoSuite.DataModel.Packing;
using System.Collections.Generic;
using MelleLix.ZaikoSuite.Maui.Logging;
using System.Linq;
using Microsoft.Maui.Controls.PlatformConfiguration;
using MelleLix.ZaikoSuite.Maui.Views.Warehousing;
using MelleLix.ZaikoSuite.Maui.Views.Inspection;
using CommunityToolkit.Maui.Alerts;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.Maui.Views.System;
using static MelleLix.ZaikoSuite.Maui.Common.ErrInfo;


namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    private VCHelper vcHelper;

    private CommonViewModel vmodel;

    private ShipmentIndicationSlip indicationSlip;

    private List<ShipmentIndicationSlipDetail> detailList;

    private PageStatus pageStatus;

    private IndicationSlipDetail targetIndicationDetail;

    public void ArticleKeyCodeInputProcessSub(string inputData, Common.InputMode inputMode)
    {
        //入力桁数チェック
        int inputDataLength = 32;
        if (inputMode == Common.InputMode.ArticleCode)
        {
            inputDataLength = 50;
        }
        else if (inputMode == Common.InputMode.ArticleName)
        {
            inputDataLength = Article.MAX_LENGTH_NAME1;
        }
        else if (inputMode == Common.InputMode.JANbowl_KeyCode || inputMode == Common.InputMode.JANbowl_ArticleCode)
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
        vcHelper.ArticleSearchList = articles;

        // An empty result is an error; more than one match leaves the list in ArticleSearchList
        // without selecting an item here.
        if (articles.Count == 0)
        {
            string error = ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString();
            throw new Exception(error);
        }

        // The scanned code is kept only for modes where it can set the packaged quantity; other
        // modes clear it so an earlier scan does not carry over.
        if (inputMode == Common.InputMode.ITF || inputMode == Common.InputMode.JANbowl_KeyCode || inputMode == Common.InputMode.JANbowl_ArticleCode)
        {
            //入力されたITFコード・JANboコードをキープ
            vcHelper.ArticleInputITFJANbowlData = inputData;
        }
        else
        {
            vcHelper.ArticleInputITFJANbowlData = "";
        }


        if (articles.Count == 1)
        {
            //対象品のデータがあるかチェック
            CheckInputArticle(articles[0], () =>
            {
                vcHelper.resultDetail.Article = articles[0];

                // The packaged quantity comes from whichever of the three ITF or JAN bowl codes
                // equals the input; if none matches, the article's existing value stays.
                if (inputMode == Common.InputMode.ITF)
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
                else if (inputMode == Common.InputMode.JANbowl_KeyCode || inputMode == Common.InputMode.JANbowl_ArticleCode)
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
                        // For JAN bowl modes with no matching code the kept scan data is cleared,
                        // unlike ITF mode, where it stays.
                        vcHelper.ArticleInputITFJANbowlData = "";
                    }
                }
            });
        }
    }

    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);

            vcHelper.Lot1Input(inputData, barType, (lot1, lot2, isGS1Input) =>
            {
                try
                {
                    CheckInputLot1(lot1);

                    // A GS1 barcode carries both lots, so lot 2 is validated and stored in the
                    // same step.
                    if (isGS1Input)
                    {
                        vcHelper.resultDetail.Lot = lot1;
                        CheckInputLot2(lot2);
                    }

                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }

                    // A lot already set, for example by a GS1 scan or a stock pick, is kept and
                    // only redisplayed; the newly read value is used only when the field is empty.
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

                        // A quantity read together with the GS1 lots is moved into the label text
                        // and reset to 0, so it is offered as a packed count instead of being
                        // taken as the entered quantity.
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
                    // On any failure the lot is cleared both in the detail and on screen so a
                    // rejected value cannot be registered.
                    vcHelper.resultDetail.Lot = "";
                    Lot1Entry.Text = "";

                    ExceptionHandling(ex, false, () =>
                    {
                        Lot1InputActivation(false);
                    });
                }
            }, () => 
            {
                // This callback only clears the on-screen entry; the lot held in resultDetail is
                // left unchanged.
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

                    // As with lot 1, an existing lot 2 is kept and only the label is refreshed;
                    // the entry text is left as typed.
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
        try
        {
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                CheckInputLocation(location);

                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }
                LocationEntry.Text = location.LocationCode.CodeValue;
                vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                LocationDisplayLabel.Text = LocationEntry.Text;
            }, true, null);
        }
        catch (Exception ex)
        {
            LocationEntry.Text = "";
            // The entry is cleared before the error is passed on, so the caller's handler decides
            // where focus returns.
            throw ex;
        }
    }

    private void StockReference()
    {
        try
        {
            // Buttons are disabled before navigating; both the delayed re-enable and the catch
            // turn them back on.
            TransitionButtonEnabled(false);
            vmodel.BeepOK();

            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

            // The push is posted to the main thread from a background task so this click handler
            // returns before navigation begins.
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    StockDetailPage detailpage = new StockDetailPage(StockDetailPage.Mode.Select);

                    detailpage.AfterDisappearing = () =>
                    {
                        try
                        {
                            // Nothing is applied once auto logout has started, since the page is
                            // being left.
                            if (AutoLogoutManager.IsAutoLogOut) return;

                            MelleLix.ZaikoSuite.DataModel.Stock.Stock stock;
                            if (vmodel.StockDict.TryGetValue("Q_Stock", out stock) &&
                            stock != null && stock.Article.Barcode.CodeValue != "")
                            {
                                CheckStockBrowse(stock.Lot, stock.Lot2, stock.Location, stock.Status);

                                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    // A lot fixed on the indication detail wins over the lot of
                                    // the stock picked in the reference page; the stock value is
                                    // used only when the detail leaves it blank.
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

                                // Stock status is copied from the indication detail unless the
                                // slip is a sample and normal status selection is disabled; in
                                // that case QuantityInputProcess later sets the status code
                                // itself.
                                if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable == true || indicationSlip.SlipType != ShipmentIndicationSlipType.Sample)
                                {
                                    StockStatusEntry.Text = targetIndicationDetail.StockStatus.Name;
                                    vcHelper.resultDetail.StockStatus.Code.CodeValue = targetIndicationDetail.StockStatus.Code.CodeValue;
                                    vcHelper.resultDetail.StockStatus.Name = targetIndicationDetail.StockStatus.Name;
                                }

                                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    LocationDisplayLabel.Text = vcHelper.resultDetail.Location.Code.CodeValue = 
                                        (targetIndicationDetail.Location.Code.CodeValue != "") ? targetIndicationDetail.Location.Code.CodeValue : stock.Location.Code.CodeValue;
                                    LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
                                }

                                QuantityInputActivation(true);

                                // The picked stock is cleared so a later return from the reference
                                // page without a new selection does not reapply the same stock.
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
                                        detailList = new List<ShipmentIndicationSlipDetail>();
                                    }

                                    // After the error is shown, focus goes back to whichever input
                                    // step the page was in, so the user can retry from the same
                                    // point.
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

                    // Buttons stay disabled for one second after navigation so a repeated tap
                    // cannot push a second page.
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
        try
        {
            if (inputData == null || inputData == "")
            {
                vmodel.BeepNG();
                return;
            }

            Quantity inQty = 0;

            vcHelper.QuantityInput(inputData, barType, (quantity) =>
            {
                QuantityEntry.Text = quantity.ToString();
                inQty = vcHelper.resultDetail.Quantity = quantity;
            });

            // This check runs after QuantityInput has stored the value in resultDetail, so a line
            // with nothing left still has its typed quantity kept in the detail when the error is
            // raised.
            if (targetIndicationDetail.UndoneRealQuantity <= 0)
            {
                throw new Exception(ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            // inQty stays 0 when the QuantityInput callback never runs or the value parses to
            // zero; both end with a beep and no registration.
            if (inQty == 0)
            {
                vmodel.BeepNG();
                return;
            }

            //通常出荷時に置場ステータス選択が不可能の場合は
            //置場ステータスを通常（00）
            if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable == false
                && indicationSlip.SlipType == ShipmentIndicationSlipType.Sample)
            {
                vcHelper.resultDetail.StockStatus.Code.CodeValue = "00";
            }

            //超過チェック
            if (inQty > targetIndicationDetail.UndoneRealQuantity)
            {
                // With excess not allowed by the settings, the quantity is rejected outright and
                // no confirmation window is shown.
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
                        windowText = "数量が指示数を超過しています。\r\n\r\n";
                        windowText += "指示数:" + IndicationQuantityDisplayLabel.Text + "\r\n";
                        windowText += "数量　:" + inQty.ToString() + "\r\n\r\n";
                        windowText += "登録しますか？";
                    }
                    else
                    {
                        windowText = "数量が残数を超過しています。\r\n\r\n";
                        windowText += "残数:" + targetIndicationDetail.UndoneRealQuantity.ToString() + "　指示数:" + IndicationQuantityDisplayLabel.Text + "\r\n";
                        windowText += "数量:" + inQty.ToString() + "\r\n\r\n";
                        windowText += "登録しますか？";
                    }
                }

                // The OK handler registers with force set to true so the excess is accepted;
                // cancel returns to quantity input without registering.
                vcHelper.ShowWarningMessageNotice("数量超過",
                    windowText,
                    () => //OKボタン
                    {
                        //超過だとしても登録します。
                        try
                        {
                            // Errors here come after the quantity step's own try block has
                            // finished, so they are handled inside the dialog callback.
                            ConfirmQuantity(true);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandling(ex);
                        }
                    },
                    () => //キャンセルボタン
                    {
                        QuantityInputActivation(false);
                    });
            }
            else
            {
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
            TransitionButtonEnabled(false);

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    QuantityInputPage page = new QuantityInputPage();
                    page.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    page.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                    await this.Navigation.PushAsync(page, false);

                    // Disappearing copies the total before AfterDisappearing runs; a total of 0 or
                    // less leaves the quantity entry unchanged.
                    page.Disappearing += (object? sender, EventArgs e) =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        if (page.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = page.TotalQuantity.ToString();
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }
                        
                        // The assist page values are reset after reading so a later reuse of the
                        // page starts empty.
                        page.PackagedQuantity = "";
                        page.TotalQuantity = 0;
                    };

                    page.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // The short delay lets the page return finish before selecting the
                            // text and focusing; without it the selection may not hold.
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
            if (vcHelper.scanned == false)
            {
                vmodel.BeepOK();
            }

            var input = GetCurrentEntry();
            if (input != null)
            {
                input.HideSoftInputAsync(CancellationToken.None);
            }
            StockQuantityCheckActivation();
        }
        else
        {
            // The second argument is always false from this path; force carries whether the user
            // already accepted an excess.
            RegistProcess(force, false);
        }
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the hardware back key; leaving the page goes through the
        // on-screen back button and the page state logic.
        return true;
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
    }

    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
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
            PageStatusUpdate("EL_Assist");
        }
        else
        {
            PageStatusUpdate("EL_Register");
        }
    }

    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        string phase = "EL_Skip";
        // In the stock quantity check step, skip means the input is complete rather than skipping
        // a field.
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
        vcHelper.ShowScannerPage(false);
    }

    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // The flag marks that a state transition is running; it is reset in finally so an
            // exception cannot leave it set.
            vcHelper.isPageStatusUpdate = true;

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
            // Every button-driven transition counts as user activity for the auto logout timer,
            // even when it fails.
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }
}
