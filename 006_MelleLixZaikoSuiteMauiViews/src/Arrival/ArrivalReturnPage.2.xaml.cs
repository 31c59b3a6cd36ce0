using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Common;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Framework.Log;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Common.BarScan;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Plan;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalReturnPage : ContentPage, IBasePage
{
    #region AddDetail

    private void AddDetail()
    {
        try
        {
            int cnt = 0;
            MelleLix.ZaikoSuite.DataModel.Master.Location? mLocation;
            // The working line is the shared vcHelper.resultDetail object itself; it is replaced
            // with a fresh instance below only after the server accepts the line, so a failure
            // leaves the typed values in place for another try.
            ResultSlipDetail detail = (ResultSlipDetail)vcHelper.resultDetail!;
            Quantity inQty = 0;
            vcHelper.QuantityInput(QuantityEntry.Text, "", (decimal qty) => { inQty = (Quantity)qty; });
            detail.Quantity = inQty;    // 数量

            string registToken = arrivalResultSlip.RegistToken;
            if (string.IsNullOrEmpty(token))
            {
                // The draft token is taken as the third '&'-separated part of RegistToken and
                // cached in token; a RegistToken with fewer than three parts throws here and is
                // reported through ExceptionHandling.
                string[] registTokens = registToken.Split('&');
                token = registTokens[2];
            }

            if (operatingMode == Mode.Register)
            {
                if (arrivalResultSlip.Details.Count == 0)
                {
                    detail.DetailNo = 1;
                }
                else
                {
                    // The server's count of draft lines decides the next DetailNo; zero means the
                    // drafts held on the server no longer exist, so the line cannot be added.
                    int resultCount = ZSAPIAccess.Arrival_ResultDetailCount_Mobile(vmodel.LoginStatus, registToken);
                    if (resultCount == 0)
                    {
                        throw new MobileResultException(
                            2, "入力途中データの保持期限切れのため登録できません。");
                    }
                    else if (resultCount != arrivalResultSlip.Details.Count) //入力途中データがある場合
                    {
                        // isRetry is still true when the previous add call threw before returning,
                        // so the local list is taken as current and the number simply follows it
                        // instead of reloading from the server.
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
                            // The local lines are replaced by the server's copy so numbering
                            // continues from what is really stored, e.g. 3 local lines against 5
                            // on the server gives DetailNo 6.
                            arrivalResultSlip.Details = resultSlip.Details;
                            detail.DetailNo = resultSlip.Details.Count + 1;
                        }
                    }
                    else
                    {
                        detail.DetailNo = resultCount + 1;
                    }
                }

                // isRetry stays true if the add call below throws; the next attempt then skips the
                // reload above. It is cleared only after the server call returns.
                isRetry = true;
                // The slip is sent as a header-only copy with no lines, so only the new line
                // travels with it and the local Details list is left untouched.
                ArrivalResultSlip tempArrivalResultSlip = arrivalResultSlip.Clone() as ArrivalResultSlip;
                tempArrivalResultSlip.Details.Clear();

                cnt = ZSAPIAccess.Arrival_ResultAddDetail_Mobile2(vmodel.LoginStatus, tempArrivalResultSlip, detail);
                isRetry = false;

                // articles keeps one entry per article code, used as the set of distinct articles
                // entered on this slip.
                if (!articles.Any(x => x.Code.CodeValue == detail.Article.Code.CodeValue))
                {
                    articles.Add(detail.Article);
                }
                // The line joins the local list only after the server accepted it, keeping the
                // local count in step with the server's drafts.
                arrivalResultSlip.Details.Add(detail);
            }
            else
            {
                // 入力詳細差替え
                SlipDetail? d = arrivalResultSlip.Details
                    .FirstOrDefault(x => x.DetailNo == detail.DetailNo);

                // An edit may only change status, quantity and packaged quantity; barcode, both
                // lots and location are compared case-insensitively, and any difference, or a
                // missing DetailNo, is treated as a draft table error.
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

                    // The changed values are copied onto the stored line first, then the edited
                    // line is sent with a header-only copy of the slip.
                    cnt = ZSAPIAccess.Arrival_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, tempArrivalResultSlip, detail);
                }
                else
                {
                    throw new Exception(ErrInfo.ErrCode.TEMP_TABLE_ERROR.ToString());
                }
            }
            // count holds the line count returned by the server, not the local list size.
            count = cnt;

            // 入力件数表示
            int rCount = Math.Min(count, 999);
            // The counter shows at most 999; zero or a negative count clears the label.
            if (rCount > 0)
            {
                CounterLabel.Text = $"{rCount}行";
            }
            else
            {
                CounterLabel.Text = "";
            }

            // The location is copied before resultDetail is replaced, so the next line can start
            // from it when the default is the last entered location.
            mLocation = vcHelper.resultDetail.Location.Clone() as MelleLix.ZaikoSuite.DataModel.Master.Location;

            vcHelper.resultDetail = new ResultSlipDetail();
            //入荷（返品）詳細・初期ロケーションが「入力中データ」の場合
            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.LastData)
            {
                vcHelper.resultDetail.Location = mLocation;
                // locationCodeDefault is what a skipped location entry falls back to under the
                // LastData setting.
                locationCodeDefault = mLocation.Code.CodeValue;
            }

            vcHelper.IsEnabledNextEvent(true);
            vmodel.BeepLineEntry();

            if (operatingMode == Mode.Register)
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
                // After an edit the page returns to the line list rather than clearing the fields
                // for a new entry.
                InputSlipListTransition(true);
            }

        }
        catch (Exception ex)
        {
            // Any failure, including an expired draft, ends here without clearing the fields.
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
        // Returning true swallows the hardware back key; backing out is done only through the
        // on-screen back button and its state handling.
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
        // The same skip button means register on the article step and input completed on the stock
        // quantity check; everywhere else it is a skip.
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
        vmodel.BeepOK();
        InputSlipListTransition(true);

        // The mode label is reset after a short delay on the main thread; name search is not kept
        // as the mode once the list is opened.
        Task.Run(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.Barcode;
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
        InputView? entry = GetCurrentEntry();
        if (entry != null)
        {
            // The keyboard is hidden before the scanner page opens; the returned task is not
            // awaited.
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
        try
        {
            // isPageStatusUpdate marks that a state change is running and is always cleared in
            // finally, even when a handler throws.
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
            // Every state event, handled or not, counts as activity and restarts the auto-logout
            // timer.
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
            // Moving forward or back from the article step is ignored while the next-event gate is
            // closed, which stops repeated taps or scans from firing twice.
            if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back") && !vcHelper.IsEnabledNextEvent(false))
            {
                return;
            }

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
                        // buttons are turned off in settings.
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
                    RegistHT();
                    vmodel.BeepRegister();
                    if (onlyDetailInput)
                    {
                        AllClear();
                        ArticleInputActivation();
                    }
                    else
                    {
                        _ = PopAsync();
                    }
                    break;

                case "EL_Back":

                    // Leaving with header data entered but no saved lines, or with saved lines,
                    // asks for confirmation first; the flag passed differs between the two cases.
                    if (!onlyDetailInput && IsInputHeader(arrivalResultSlip) && count == 0)
                    {
                        vcHelper.ShowWarningDispose(() => _ = PopAsync()
                        , ArticleInputActivation, true);

                    }
                    else if (count > 0)
                    {
                        vcHelper.ShowWarningDispose(() => _ = PopAsync()
                        , ArticleInputActivation, false);
                    }
                    else
                    {
                        _ = PopAsync();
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

            // Shared by scan, typed, date-assist and skip input; only where the text comes from
            // differs, and skip sends an empty value.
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
                     // A GS1 lot scan skips the Lot2 step; otherwise the next step is Lot2 when
                     // used by warehouse and article, then location, then the stock search.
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

                    // The date picker calls back later, so its own try/catch is needed; the
                    // surrounding try has already returned by then.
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

                case "EL_Back":
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";

                    // Going back lands on Lot1 only when the warehouse and the article both use
                    // it; otherwise it returns to the article step.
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
                    // The assist button fills the location with the article's standard location
                    // code.
                    LocationInputProcess(vcHelper.resultDetail!.Article.StandardLocation.Code.CodeValue, "");
                    SearchStockTransition(true);
                    break;

                case "EL_Skip":
                    LocationEntry.HideSoftInputAsync(CancellationToken.None);

                    // Skipping the location uses the last entered location when the setting says
                    // so, otherwise an empty location.
                    if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.LastData)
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

                case "EL_Back":
                    LocationEntry.HideSoftInputAsync(CancellationToken.None);
                    LocationEntry.Text = "";

                    // After a QR or GS1 article scan the lots came from that scan, so going back
                    // returns straight to the article step and clears both lots.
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
            // Only skip is gated here; completing the picker moves on to quantity without checking
            // the gate.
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
                    if (operatingMode == Mode.Register)
                    {
                        // In register mode a skip picks the first stock status entry; in edit mode
                        // the current status is kept.
                        StockStatusPicker_Completed(0);
                    }
                    else
                    {
                        PageStatusUpdate("EL_InputCompleted");
                    }
                    break;

                case "EL_Back":
                    StockStatusEntry.Text = "";
                    // The status code is cleared so a later pass through this step does not carry
                    // the old status.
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

                    // In edit mode going back keeps the quantity already entered; in register mode
                    // it is reset to zero.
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

                case "EL_Register":
                    ArticleInputActivation();
                    break;

            }

        }
        catch (Exception ex)
        {
            // A bad quantity clears the entry and reopens the quantity step once the error has
            // been shown.
            QuantityEntry.Text = "";
            ExceptionHandling(ex, false, () =>
            {
                QuantityInputActivation(false);
            });
        }
    }

    #endregion 内部メソッド（PageStatusUpdateの各ステータス処理）
}
