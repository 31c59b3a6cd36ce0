using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using System;
using System.Linq;
using System.Timers;
using Timer = System.Timers.Timer;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

/// <summary>
/// 場所間移動作業入力ページ
/// </summary>
public partial class LocationMovePage : ContentPage, IBasePage
{
    #region override Methods

    ///<summary>
    ///ハードウェア戻るボタンの処理
    ///</summary>
    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the hardware back key, so leaving the page only goes through
        // BackButton_Clicked and the per-state EL_Back handling, which warns about unsent lines.
        return true;
    }

    #endregion

    #region UIイベント処理

    void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
    }

    void SwitchButton_Clicked(object sender, EventArgs e)
    {
        // Stock reference is only available on the lot, status and location steps. On the quantity
        // step the same button acts as assist.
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

    void SkipButton_Clicked(object sender, EventArgs e)
    {
        string element = "EL_Skip";
        // On article input, Skip commits the whole slip, and on the stock quantity check it
        // confirms the input. On every other step it is a plain skip.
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
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.JanCode;
                }
                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
            });
        });
    }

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

    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // This flag is raised for the whole dispatch and always cleared in finally, even when
            // a handler throws. The auto-logout timer is also reset on every UI event routed
            // through here.
            vcHelper.isPageStatusUpdate = true;

            // Each element is handled only by the operation for the current pageStatus, so the
            // same element name, such as EL_Assist, means something different on each step.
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
            // These are the navigation and commit elements. Each one is blocked while
            // IsEnabledNextEvent(false) reports that a previous step is still running, which
            // prevents double taps from acting twice.
            if ((element == "EL_InputCompleted"
                || element == "EL_Skip"
                || element == "EL_Register"
                || element == "EL_Back")
                && !vcHelper.IsEnabledNextEvent(false))
                return;

            // Register has an extra gate of its own on top of the general next-event check.
            if (element == "EL_Register" && !vcHelper.IsEnabledNextEventForRegister(false))
                return;
            switch (element)
            {
                case "EL_TextChange":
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
                    vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation();
                    break;
                case "EL_Article_Select": //商品選択
                    AfterArticleInputProcess();
                    break;
                case "EL_Register":
                    RegistHT();
                    vmodel.BeepRegister();
                    AllClear();
                    ArticleInputActivation();
                    break;
                case "EL_Back":
                    // If there are unsent lines, the page asks before popping. Cancelling puts
                    // focus back on article input.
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
                    // When lot 1 was read from a GS1 code, the lot 2 step is skipped even if the
                    // warehouse and the article use lot 2, and the page goes straight to the stock
                    // search.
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
                    // The callback runs after a date is chosen and re-reads Lot1Entry.Text. It
                    // carries its own catch because it runs outside this method's try block.
                    vcHelper.LotDateSelect(Lot1Entry,
                                            this.vmodel.SystemSettings.DateFormatingLot1,
                                            () => { try { commonProcess(element); } catch (Exception ex) { ExceptionHandling(ex); } }
                    );
                    break;
                case "EL_Back":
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
            if (element == "EL_Skip" && !vcHelper.IsEnabledNextEvent(false)) return;
            switch (element)
            {
                case "EL_InputCompleted":
                    LocationInputActivation();
                    break;

                case "EL_Skip":
                    vmodel.BeepOK();
                    // In add mode, skipping selects the first status entry. In edit mode, the
                    // status already on the line is kept.
                    if (operatingMode == Mode.Add)
                        StockStatusPicker_Completed(0);
                    else
                        PageStatusUpdate("EL_InputCompleted");
                    break;

                case "EL_Back":
                    StockStatusEntry.Text = "";
                    // On going back, the status code on the working detail is cleared as well as
                    // the text shown, so a stale status is not carried forward.
                    vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                    if (operatingMode != Mode.Edit)
                    {
                        // Going back from the status step returns to the earliest step that still
                        // needs input. After a QR or GS1 article read, everything is re-entered
                        // from the article. Lot 2 is offered again only when lot 1 was not of
                        // barcode type 16385.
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
                    LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                    LocationDestinationInputActivation();
                    break;
                case "EL_Skip":
                    LocationEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                    // Skipping in add mode fills in the last-input default or an empty value. In
                    // edit mode the value already in the entry is kept.
                    if (operatingMode == Mode.Add)
                    {
                        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.LastInput)
                            LocationEntry.Text = locationCodeDefault;
                        else
                            LocationEntry.Text = "";
                    }
                    LocationInputProcess(LocationEntry.Text, "");
                    LocationDestinationInputActivation();
                    break;
                case "EL_Back": //ステータス選択入力に戻る
                    LocationEntry.HideSoftInputAsync(System.Threading.CancellationToken.None);
                    // In edit mode the source location text is left as it is when going back, so
                    // it survives a return to this step.
                    if (operatingMode == Mode.Add)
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
                case "EL_Skip":
                    if (operatingMode == Mode.Add)
                    {
                        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.LastInput)
                            DestLocationEntry.Text = destLocationCodeDefault;
                        else
                            DestLocationEntry.Text = "";
                    }
                    LocationDestinationInputProcess(DestLocationEntry.Text, "");
                    QuantityInputActivation(false);
                    break;
                case "EL_Back": //場所元入力に戻る
                    if (operatingMode == Mode.Add)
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
        try
        {
            int cnt = 0;
            TransferSlipDetail newDetail = vcHelper.resultDetail as TransferSlipDetail;

            Quantity inQty = 0;
            // The entry text is parsed through the same quantity routine used for input. If the
            // callback is never invoked, the quantity stays 0.
            vcHelper.QuantityInput(QuantityEntry.Text, "", (qty) => inQty = qty);

            newDetail.Quantity = inQty;

            string regToken = transferSlip.RegistToken;
            // The token is only parsed once per page. It is taken as the third '&'-separated field
            // of RegistToken, so a token with fewer than three fields throws
            // IndexOutOfRangeException here.
            if (string.IsNullOrEmpty(token))
            {
                var sdatas = regToken.Split('&');
                token = sdatas[2];
            }

            if (operatingMode == Mode.Add)
            {
                if (transferSlip.Details.Count == 0)
                {
                    newDetail.DetailNo = 1;
                }
                else
                {
                    // The server's detail count is compared with the local list to find lines
                    // added elsewhere. A result of 0 means the server no longer holds the pending
                    // slip, so adding a line is refused rather than starting a fresh numbering at
                    // 1.
                    int maxDetailNo = ZSAPIAccess.Transfer_ResultDetailCount_Mobile(vmodel.LoginStatus, regToken);
                    if (maxDetailNo == 0)
                    {
                        throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
                    }

                    // When the counts differ, the local details are reloaded from the server.
                    // DetailNo then continues after the server's list, e.g. 4 rows on the server
                    // and 3 locally gives DetailNo 5.
                    if (maxDetailNo != transferSlip.Details.Count)
                    {
                        // isRetry stays true when the previous add call threw before it could be
                        // reset. In that case the local count is used as-is and no reload is done,
                        // so the retried line keeps the number it was first given.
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

                // This is set before the server call and cleared only after it returns, so an
                // exception in between leaves the retry path armed for the next attempt.
                isRetry = true;

                // The add call gets a copy of the slip with its details emptied. That way only the
                // header and newDetail are sent, and the local transferSlip.Details list is left
                // untouched.
                var addResult = transferSlip.Clone() as TransferSlip;
                addResult.Details.Clear(); //実績登録用にクリア
                cnt = ZSAPIAccess.Transfer_ResultAddDetail_Mobile2(vmodel.LoginStatus, addResult, newDetail);

                isRetry = false;

                // Articles are kept once per barcode, compared case-sensitively, so repeated lines
                // of the same article do not add duplicates.
                if (!articles.Any(x => x.Barcode.CodeValue == newDetail.Article.Barcode.CodeValue))
                    articles.Add(newDetail.Article);

                transferSlip.Details.Add(newDetail);
            }

            else
            {
                // In edit mode the line is matched by DetailNo, then checked against the same
                // article barcode, Lot and Lot2, compared case-insensitively. Only status,
                // locations, quantity and packaged quantity may change; any other mismatch throws
                // TEMP_TABLE_ERROR.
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

            // count holds the pending line count returned by the server. EL_Back on article input
            // uses it to decide whether to ask before leaving.
            count = cnt;
            // The label is capped at 999, so 1200 lines shows "999行", and it is blank when there
            // are 0 lines.
            int displayCount = Math.Min(count, 999);
            CounterLabel.Text = displayCount > 0 ? $"{displayCount}行" : "";

            // The locations are cloned before resultDetail is replaced, so the defaults kept below
            // do not share objects with the next line being entered.
            Location location = (vcHelper.resultDetail.Location as Location).Clone() as Location;
            Location ChangedLocation = (newDetail.ChangedLocation as Location).Clone() as Location;

            vcHelper.resultDetail = new TransferSlipDetail();

            // With the LastInput setting, the source and destination codes of this line become the
            // values filled in when the next line's location steps are skipped.
            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.LastInput)
            {
                newDetail.Location = location;
                newDetail.ChangedLocation = ChangedLocation;
                locationCodeDefault = location.Code.CodeValue;
                destLocationCodeDefault = ChangedLocation.Code.CodeValue;
            }

            vcHelper.IsEnabledNextEvent(true);


            vmodel.BeepLineEntry();
            // In add mode the fields are cleared and EL_Register is raised from article input. In
            // edit mode the page goes back to the slip list instead.
            if (operatingMode == Mode.Add)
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
}
