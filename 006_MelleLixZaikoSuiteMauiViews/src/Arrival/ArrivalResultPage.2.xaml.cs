using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Common.Exceptions;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.ApplicationModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalResultPage : ContentPage, IBasePage
{
    #region 明細追加処理 AddDetail

    /// <summary>
    /// Saves the line being entered (vcHelper.resultDetail) to the server, then resets the form for
    /// the next line. Every failure, including the server rejecting the line, is passed to
    /// ExceptionHandling, so the form is only reset after a successful save.
    /// </summary>
    private void AddDetail()
    {
        try
        {
            var lineCount = 0;
            var detail = vcHelper.resultDetail as ResultSlipDetail;
            #region 画面入力外チェック項目の入力
            // inQty stays 0 unless QuantityInput invokes the callback, so the line then carries a
            // quantity of zero.
            Quantity inQty = 0;
            vcHelper.QuantityInput(QuantityEntry.Text, "", (qty) =>
            {
                inQty = qty;
            });
            detail!.Quantity = inQty;
            #endregion
            var registToken = arrivalResultSlip.RegistToken;
            // The token is parsed from the third '&'-separated part of RegistToken, and only the
            // first time. A RegistToken with fewer than three parts throws here, and the save is
            // aborted through ExceptionHandling.
            if (string.IsNullOrEmpty(token))
            {
                var values = registToken.Split('&');
                token = values[2];
            }
            // An edit may only change stock status, quantity and packaged quantity. The line is
            // looked up by DetailNo, and its article barcode, lots and location must match
            // case-insensitively. Anything else is rejected as TEMP_TABLE_ERROR.
            if (operatingMode == Mode.Edit)
            {
                var newD = arrivalResultSlip.Details.FirstOrDefault(x =>
                                    x.DetailNo == detail.DetailNo);
                if (newD != null &&
                   (string.Compare(newD.Article.Barcode.CodeValue,
                                    detail.Article.Barcode.CodeValue, true) == 0) &&
                   (string.Compare(newD.Lot, detail.Lot, true) == 0) &&
                   (string.Compare(newD.Lot2, detail.Lot2, true) == 0) &&
                   (string.Compare(newD.Location.Code.CodeValue,
                                    detail.Location.Code.CodeValue, true) == 0))
                {
                    newD.StockStatus = detail.StockStatus;
                    newD.Quantity = detail.Quantity;
                    newD.Article.PackagedQuantity = detail.Article.PackagedQuantity;
                    // The server receives the slip header with an empty detail list plus the one
                    // changed line, not the whole list. Clearing a clone leaves the local Details
                    // untouched.
                    var resultArticle = arrivalResultSlip.Clone() as ArrivalResultSlip;
                    resultArticle!.Details.Clear();
                    lineCount = ZSAPIAccess.Arrival_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, resultArticle, detail);
                }
                else
                {
                    throw new Exception(ErrInfo.ErrCode.TEMP_TABLE_ERROR.ToString());
                }
            }
            else
            {
                // The line number is the position after the server's held lines, so the local list
                // must agree with the server before a number is assigned.
                if (!arrivalResultSlip.Details.Any())
                {   // リストの件数がゼロ 
                    // 詳細Noは常に1
                    detail.DetailNo = 1;
                }
                else
                {
                    // 保持SV上の詳細行リスト件数
                    var detailCnt = ZSAPIAccess.Arrival_ResultDetailCount_Mobile(vmodel.LoginStatus, registToken);
                    // A zero count while the local list still has lines means the server no longer
                    // holds the slip in progress, so the save is refused.
                    if (detailCnt == 0)
                    {
                        throw new MelleLix.ZaikoSuite.Framework.Exceptions.MobileResultException((int)DefineValue.MobileResultReturnValues.HaveNoLines,
                                                                $"入力途中データの保持期限切れのため登録できません。");
                    }
                    else if (detailCnt != arrivalResultSlip.Details.Count)
                    {   // stockResultSlipを再取得（selectかdetailSelect）してリストを作る
                        // A retry follows a failed add, so the list was already compared with the
                        // server, and the local count plus one is used without fetching again.
                        if (isRetry)
                        {
                            detail.DetailNo = arrivalResultSlip.Details.Count + 1;
                        }
                        else
                        {
                            // The counts differ, so the server's copy replaces the local list.
                            // With 4 lines on the server, the new line becomes number 5.
                            var resultArticle = ZSAPIAccess.Arrival_ResultSelect_Mobile2(vmodel.LoginStatus, registToken);
                            if (resultArticle == null)
                            {
                                throw new MelleLix.ZaikoSuite.Framework.Exceptions.MobileResultException((int)DefineValue.MobileResultReturnValues.HaveNoLines,
                                                            $"入力途中データの保持期限切れのため登録できません。");
                            }
                            arrivalResultSlip.Details = resultArticle.Details;
                            detail.DetailNo = resultArticle.Details.Count + 1;
                        }
                    }
                    else
                    {
                        // The lists agree, so with 3 lines held the new line becomes number 4.
                        detail.DetailNo = detailCnt + 1;
                    }
                }
                // リトライできるのはここまで
                isRetry = true;
                var tmp = arrivalResultSlip.Clone() as ArrivalResultSlip;
                tmp!.Details.Clear();
                lineCount = ZSAPIAccess.Arrival_ResultAddDetail_Mobile2(vmodel.LoginStatus, tmp, detail);
                isRetry = false;
                // Each article is kept once in articles, keyed by its code.
                if (!articles.Any(x => x.Code.CodeValue == detail.Article.Code.CodeValue))
                {
                    articles.Add(detail.Article);
                }
                arrivalResultSlip.Details.Add(detail);
            }
            // count takes the line count reported by the server, not the local list size.
            count = lineCount;
            // The label is capped at 999, so 1200 lines show as "999行", and zero lines show
            // nothing.
            var ct = Math.Min(count, 999);
            CounterLabel.Text = ct > 0 ? $"{ct}行" : "";
            // The location is copied before resultDetail is replaced, so it can carry over to the
            // next line when InputTimeUseLocation is set.
            var loc = vcHelper.resultDetail.Location.Clone() as Location;
            vcHelper.resultDetail = new ResultSlipDetail();
            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.InputTimeUseLocation)
            {
                vcHelper.resultDetail.Location = loc!;
                // The Skip case in LocationInputOperation fills the entry with
                // locationCodeDefault.
                locationCodeDefault = loc!.Code.CodeValue;
            }
            vcHelper.IsEnabledNextEvent(true);
            vmodel.BeepLineEntry();
            // A new line returns the form to article input. An edited line returns to the line
            // list.
            if (operatingMode == Mode.New)
            {
                ArticleDispClear();
                Lot1Entry.Text = "";
                Lot2Entry.Text = "";
                LocationEntry.Text = "";
                StockStatusEntry.Text = "";
                QuantityEntry.Text = "";
                PageStatusUpdate(DefineValue.EnterOperationText[(int)EnterOperation.Register]);
            }
            else if (operatingMode == Mode.Edit)
            {
                InputSlipListTransition(isChanging: true);
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    #endregion

    #region 画面遷移処理

    #region 前のページ
    // 明示的にイベント追加（Shell.BackButtonBehavior）は効かないので、下記に決めた
    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the hardware back key. Leaving the page goes only through
        // BackButton_Clicked, so the unsaved-input warning in ArticleInputOperation still applies.
        return true;
    }
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate(DefineValue.EnterOperationText[(int)EnterOperation.Back]);
    }
    #endregion

    #region 入力切替ボタン
    /// <summary>
    /// Only the quantity step responds to the input-mode switch.
    /// </summary>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate(DefineValue.EnterOperationText[(int)EnterOperation.InputChange]);
        }
    }
    #endregion

    #region 入庫先アシスト、基準棚指定 
    /// <summary>
    /// Lot, location and stock status steps open the stock reference. The quantity step treats the
    /// same button as Assist.
    /// </summary>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {   // Lot1Input,Lot2Input,LocationInput,QuantityInput,StockStatusInput
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationInput || pageStatus == PageStatus.StockStatusInput)
        {
            StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate(DefineValue.EnterOperationText[(int)EnterOperation.Assist]);
        }
    }
    // 棚番のアシスト指定
    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input ||
            pageStatus == PageStatus.LocationInput)
        {
            PageStatusUpdate(DefineValue.EnterOperationText[(int)EnterOperation.Assist]);
        }
    }

    #endregion

    #region 任意

    /// <summary>
    /// At the quantity step, Skip registers the line instead of skipping it.
    /// </summary>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        var key = DefineValue.EnterOperationText[(int)EnterOperation.Skip];
        if (pageStatus == PageStatus.QuantityInput)
        {
            key = DefineValue.EnterOperationText[(int)EnterOperation.Register];
        }
        PageStatusUpdate(key);
    }
    #endregion

    #region リストアイコン

    /// <summary>
    /// The list opens first. After 500 ms the article input mode is restored on the main thread,
    /// and name input falls back to code search or code match according to settings.
    /// </summary>
    private void InputListIcon_Clicked(object sender, EventArgs e)
    {
        vmodel.BeepOK();
        InputSlipListTransition(isChanging: true);
        Task.Run(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // ToggleButton、ラベルは表示状態を戻します
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch
                            ? InputMode.ArticleCodeSearch : InputMode.ArticleCodeMatch;
                }
                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
            });
        });
    }
    #endregion
    #endregion

    #region ScanButton
    private void ScanButton_Clicked(object sender, System.EventArgs e)
    {
        var focusedEntry = GetCurrentEntry();
        if (focusedEntry != null)
        {
            focusedEntry!.HideSoftInputAsync(CancellationToken.None);
        }
        vcHelper.ShowScannerPage();
    }

    #endregion
    #region ステータス管理関連処理

    private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        StockStatus_ShowList(sender, e);
    }
    /// <summary>
    /// Sends an operation to the handler for the current input step. isPageStatusUpdate is true
    /// only while that handler runs, and the finally block clears it and resets the auto-logout
    /// timer even when the handler throws.
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        try
        {   // 再入力防止の仕掛けを解除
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
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
        finally
        {   // 自動ログアウトカウンターリセット
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    #region 品番入力
    /// <summary>
    /// 品番入力
    /// </summary>
    /// <param name="element"></param>
    private void ArticleInputOperation(string element)
    {
        try
        {
            // Completion, Skip, Register and Back are dropped while IsEnabledNextEvent(false)
            // reports that the next event is not allowed.
            if (element == DefineValue.EnterOperationText[(int)EnterOperation.InputCompleted] ||
                element == DefineValue.EnterOperationText[(int)EnterOperation.Skip] ||
                element == DefineValue.EnterOperationText[(int)EnterOperation.Register] ||
                element == DefineValue.EnterOperationText[(int)EnterOperation.Back])
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            // Register is also checked by IsEnabledNextEventForRegister.
            if (element == DefineValue.EnterOperationText[(int)EnterOperation.Register])
            {
                if (!vcHelper.IsEnabledNextEventForRegister(false))
                {
                    return;
                }
            }
            switch (element)
            {
                case DefineValue.EL_TextChange:
                    if (vmodel.ScanButtonOff)
                    {
                        break;
                    }

                    // The scan button is shown only while the entry is empty, unless scan buttons
                    // are turned off.
                    ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                    break;
                case DefineValue.EL_InputScan:
                    // 読み取ったデータを処理する
                    ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case DefineValue.EL_InputCompleted:
                    ArticleInputProcess(ArticleEntry.Text);
                    break;
                case DefineValue.EL_InputChange:
                    vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode,
                                            vmodel.SystemSettings.DisplayArticleCode);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation();
                    break;
                case DefineValue.EL_Article_Select:
                    AfterArticleInputProcess();
                    break;
                case DefineValue.EL_Register:
                    // After the slip is registered, detail-only input starts a fresh slip on this
                    // page. Otherwise the page closes.
                    RegistHT();
                    vmodel.BeepRegister();
                    if (onlyDetailInput == true)
                    {
                        AllClear();
                        ArticleInputActivation();
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
                case DefineValue.EL_Back:
                    // ヘッダー入力無 & 明細行ゼロ
                    if (!onlyDetailInput && IsInputHeader(arrivalResultSlip) && count == 0)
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
                        }, ArticleInputActivation, false);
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
            ExceptionHandling(ex);
        }
    }
    #endregion

    #region ロット１入力

    /// <summary>
    /// Handles the first lot step, which then moves to lot 2, location, stock status or quantity,
    /// in that order, depending on settings.
    /// </summary>
    private void Lot1InputOperation(string element)
    {
        try
        {
            if (element == DefineValue.EnterOperationText[(int)EnterOperation.InputCompleted] ||
                element == DefineValue.EnterOperationText[(int)EnterOperation.Skip])
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            Action<string> commonProcess = (el) =>
            {
                string inData = "";
                string barcodeType = "";
                if (el == DefineValue.EnterOperationText[(int)EnterOperation.InputCompleted]
                    || el == DefineValue.EnterOperationText[(int)EnterOperation.Assist])
                {
                    inData = Lot1Entry.Text;
                }
                else if (el == DefineValue.EnterOperationText[(int)EnterOperation.InputScan])
                {
                    inData = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == DefineValue.EnterOperationText[(int)EnterOperation.Skip])
                {
                    // Skip clears the entry and passes an empty value to Lot1InputProcess.
                    Lot1Entry!.HideSoftInputAsync(CancellationToken.None);
                    Lot1Entry.Text = "";
                }
                Lot1InputProcess(inData, barcodeType, (isGS1Input) =>
                {
                    // GS1 input skips lot 2. Lot 2 input is also skipped when
                    // LotArrivalDateAutoInput fills it.
                    if (!isGS1Input
                        && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                        && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings)
                        && !vcHelper.LotArrivalDateAutoInput(2, Lot2Entry, Lot2DisplayLabel))
                    {
                        LotInputActivation(Lot2Entry, Lot2DisplayLabel);
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation(false);
                    }
                });
            };

            switch (element)
            {
                case DefineValue.EL_TextChange:
                    if (vmodel.ScanButtonOff)
                    {
                        break;
                    }

                    Lot1ScanButton.IsVisible = Lot1Entry.Text == "";
                    break;
                case DefineValue.EL_InputScan:
                case DefineValue.EL_InputCompleted:
                case DefineValue.EL_Skip:
                    commonProcess(element);
                    break;
                case DefineValue.EL_Assist:
                    // The date picker closes without moving on if the user cancels. Only its
                    // callback continues to the next step, and exceptions raised there are handled
                    // inside it, not by the outer catch.
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    vmodel.BeepOK();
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
                    }

                    );
                    break;
                case DefineValue.EL_Back:
                    // Going back clears lot 1 and the article, returning to article input.
                    Lot1Entry!.HideSoftInputAsync(CancellationToken.None);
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
    #endregion

    #region ロット２入力

    /// <summary>
    /// Handles the second lot step, then moves to location, stock status or quantity, in that
    /// order, depending on settings.
    /// </summary>
    private void Lot2InputOperation(string element)
    {
        try
        {
            if (element == DefineValue.EnterOperationText[(int)EnterOperation.InputCompleted] ||
                element == DefineValue.EnterOperationText[(int)EnterOperation.Skip])
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            Action<string> commonProcess = (el) =>
            {
                string inData = "";
                string barcodeType = "";
                if (el == DefineValue.EnterOperationText[(int)EnterOperation.InputCompleted] ||
                    el == DefineValue.EnterOperationText[(int)EnterOperation.Assist])
                {
                    inData = Lot2Entry.Text;
                }
                else if (el == DefineValue.EnterOperationText[(int)EnterOperation.InputScan])
                {
                    inData = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == DefineValue.EnterOperationText[(int)EnterOperation.Skip])
                {
                    Lot2Entry!.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                }
                Lot2InputProcess(inData, barcodeType, () =>
                {
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation(false);
                    }
                });
            };
            switch (element)
            {
                case DefineValue.EL_TextChange:
                    if (vmodel.ScanButtonOff)
                    {
                        break;
                    }

                    Lot2ScanButton.IsVisible = Lot2Entry.Text == "";
                    break;
                case DefineValue.EL_InputScan:
                case DefineValue.EL_InputCompleted:
                case DefineValue.EL_Skip:
                    commonProcess(element);
                    break;
                case DefineValue.EL_Assist:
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
                    }
                    );
                    break;
                case DefineValue.EL_Back:
                    Lot2Entry!.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                    // Back returns to lot 1 only when both the warehouse and the article use it.
                    // Otherwise it goes to article input.
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                        && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        LotInputActivation(Lot1Entry, Lot1DisplayLabel);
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
    #endregion

    #region 入庫先入力
    /// <summary>
    /// 入庫先入力
    /// </summary>
    /// <param name="element"></param>
    private void LocationInputOperation(string element)
    {
        try
        {
            if (element == DefineValue.EnterOperationText[(int)EnterOperation.InputCompleted] ||
                element == DefineValue.EnterOperationText[(int)EnterOperation.Skip])
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            switch (element)
            {
                case DefineValue.EL_TextChange:
                    if (vmodel.ScanButtonOff)
                    {
                        break;
                    }

                    LocationScanButton.IsVisible = LocationEntry.Text == "";
                    break;
                case DefineValue.EL_InputScan:
                    LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation(false);
                    }
                    break;
                case DefineValue.EL_InputCompleted:
                    LocationInputProcess(LocationEntry.Text, "");
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation(false);
                    }
                    break;
                case DefineValue.EL_Assist:
                    LocationEntry!.HideSoftInputAsync(CancellationToken.None);
                    // Assist uses the article's standard location as the input.
                    LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation(false);
                    }
                    break;

                case DefineValue.EL_Skip:
                    LocationEntry!.HideSoftInputAsync(CancellationToken.None);
                    // Skip reuses the previous line's location only under InputTimeUseLocation.
                    // Otherwise it sends an empty location.
                    if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.InputTimeUseLocation)
                    {
                        LocationEntry.Text = locationCodeDefault!;
                    }
                    else
                    {
                        LocationEntry.Text = "";
                    }

                    LocationInputProcess(LocationEntry.Text, "");
                    if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityInputActivation(false);
                    }
                    break;

                case DefineValue.EL_Back:
                    LocationEntry!.HideSoftInputAsync(CancellationToken.None);
                    LocationEntry.Text = "";
                    // A QR or GS1 article scan filled article and lots together, so Back clears
                    // all of them and returns to article input.
                    if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        ArticleDispClear();
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                    }
                    else if (vcHelper.Lot1BarType != (int)DefineValue.Lot1BarCodeDefineNumber.NotInput &&
                        CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2Entry.Text = "";
                        LotInputActivation(Lot2Entry, Lot2DisplayLabel);
                    }
                    else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                             CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        LotInputActivation(Lot1Entry, Lot1DisplayLabel);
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
    #endregion

    #region 在庫状態入力
    /// <summary>
    /// Handles the stock status step. Completion moves to quantity.
    /// </summary>
    private void StockStatusInputOperation(string element)
    {
        try
        {
            if (element == DefineValue.EnterOperationText[(int)EnterOperation.Skip])
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }
            switch (element)
            {
                case DefineValue.EL_InputCompleted:
                    QuantityInputActivation(false);
                    break;
                case DefineValue.EL_Skip:
                    vmodel.BeepOK();
                    if (operatingMode == Mode.New)
                    {
                        // For a new line, Skip selects the configured initial stock status.
                        var index = vcHelper.stockStatusList.FindIndex((StockStatus s) =>
                                s.Code.CodeValue == vmodel.SystemSettings.InitialStockStatusCode);
                        StockStatusPicker_Completed(index);
                    }
                    else
                    {   // 編集は確定線扱い
                        PageStatusUpdate(DefineValue.EnterOperationText[(int)EnterOperation.InputCompleted]);
                    }
                    break;
                case DefineValue.EL_Back:
                    StockStatusEntry.Text = "";
                    vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                    // Back during an edit returns to the line list without changing the line.
                    if (operatingMode == Mode.Edit)
                    {
                        InputSlipListTransition(isChanging: false);
                    }
                    else
                    {
                        // For a new line, Back returns to the previous step in the order location,
                        // lots, then article, following the same rules as Back in
                        // LocationInputOperation.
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
                        else if (vcHelper.Lot1BarType != (int)DefineValue.Lot1BarCodeDefineNumber.NotInput &&
                           CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                           CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            Lot2Entry.Text = "";
                            LotInputActivation(Lot2Entry, Lot2DisplayLabel);
                        }
                        else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                                 CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            LotInputActivation(Lot1Entry, Lot1DisplayLabel);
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
    #endregion

    #endregion
}
