using MelleLix.ZaikoSuite.Maui.PrintReport.PrintReport;
using Microsoft.Maui.Controls;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Code;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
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
                // Only the entry text is set here; the detail's stock status code is not changed
                // on this path.
                var choicestatus = arraylist.FirstOrDefault(x => x == selected);
                this.StockStatusEntry.Text = choicestatus.ToString();

                // The UI thread pauses briefly before the status is advanced.
                Thread.Sleep(400);
                Task.Run(async () => { await Task.Run(() => { this.PageStatusUpdate("EL_InputCompleted"); }); });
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
}
