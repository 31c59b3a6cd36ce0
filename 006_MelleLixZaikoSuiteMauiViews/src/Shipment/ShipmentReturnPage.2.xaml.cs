using static MelleLix.ZaikoSuite.Maui.Views.Shipment.ShipmentPage2;
using Microsoft.Maui.Storage;
using MelleLix.ZaikoSuite.Maui.Views.Master.Search;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;
public partial class ShipmentReturnPage : ContentPage, IBasePage
{
    /// <summary>
    /// 明細を追加・更新
    /// </summary>
    private void AddDetail()
    {
        try
        {
            // Stays zero if neither server call runs, so count and the counter label are reset in
            // that case.
            int getCount = 0;
            var detail = vcHelper.resultDetail as ResultSlipDetail;

            //数量を取得
            Quantity qty = 0;
            // QuantityInput reports the parsed value through the callback; qty stays zero if the
            // callback is not invoked.
            vcHelper.QuantityInput(QuantityEntry.Text, "", (qtyData) =>
            {
                qty = qtyData;
            });
            detail.Quantity = qty;
            string token = shipmentResultSlip.RegistToken;
            // The token's third ampersand-separated part is cached once per page; a token with
            // fewer than three parts throws here.
            if (string.IsNullOrEmpty(this.token))
            {
                string[] strToken = token.Split('&');
                this.token = strToken[2];
            }

            if (operatingMode == Mode.Input)
            {
                //行Noを設定する。
                if (shipmentResultSlip.Details.Count == 0)
                {
                    detail.DetailNo = 1;
                }
                else
                {
                    // Line numbers are only computed locally when the slip has no lines yet;
                    // otherwise the server's line count for this token is the reference, because
                    // the local Details list can lag behind what was actually saved as drafts.
                    int count = ZSAPIAccess.Shipment_ResultDetailCount_Mobile(vmodel.LoginStatus, token);
                    // A server count of zero while local lines exist means the draft data behind
                    // the token is gone, so saving is refused rather than restarting numbering at
                    // 1.
                    if (count == 0)
                    {
                        throw new MobileResultException((int)ErrCode.TEMP_TABLE_ERROR, "入力途中データの保持期限切れのため登録できません。");
                    }

                    // When the server count and local list disagree, either a previous send got
                    // through without the local list catching up, or the local list is stale; the
                    // two branches below handle these cases differently.
                    if (count != shipmentResultSlip.Details.Count)
                    {
                        // isRetry is still true only when the previous add threw before it was
                        // reset, so the local list is treated as authoritative and numbering
                        // continues from it.
                        if (isRetry)
                        {
                            detail.DetailNo = shipmentResultSlip.Details.Count + 1;
                        }
                        else
                        {
                            // Otherwise the local list is replaced by the server's copy so the new
                            // line number follows what the server holds, for example 4 saved lines
                            // give DetailNo 5.
                            ShipmentResultSlip resultSlip2 = ZSAPIAccess.Shipment_ResultSelect_Mobile2(vmodel.LoginStatus, token);
                            if (resultSlip2 == null)
                            {
                                throw new MobileResultException((int)ErrCode.TEMP_TABLE_ERROR, "入力途中データの保持期限切れのため登録できません。");
                            }

                            shipmentResultSlip.Details = resultSlip2.Details;
                            detail.DetailNo = resultSlip2.Details.Count + 1;

                        }
                    }
                    else
                    {
                        // Counts agree, so the next number is simply the count plus one, for
                        // example 3 gives 4.
                        detail.DetailNo = count + 1;
                    }
                }

                // 再送出来るように戻す
                isRetry = true;

                // A clone with empty Details is sent so only the header and the single new detail
                // go over the wire; the local slip keeps its full list.
                ShipmentResultSlip resultSlip = shipmentResultSlip.Clone() as ShipmentResultSlip;
                resultSlip.Details.Clear();
                // If this call throws, isRetry stays true and the next attempt takes the retry
                // branch above instead of reloading from the server.
                getCount = ZSAPIAccess.Shipment_ResultAddDetail_Mobile2(vmodel.LoginStatus, resultSlip, detail);

                // 再送出来るように戻す
                isRetry = false;

                // The article is recorded once per code value, so repeated lines for the same
                // article do not duplicate entries in articles.
                if (!articles.Any(x => x.Code.CodeValue == detail.Article.Code.CodeValue)) { articles.Add(detail.Article); }
                // The detail is added locally only after the server call succeeds, keeping the
                // local count in step with the server on success.
                shipmentResultSlip.Details.Add(detail);
            }
            else      //編集時
            {
                // In edit mode only stock status, quantity and packaged quantity may change; the
                // line is matched by DetailNo and must still have the same barcode, lots and
                // location, compared ignoring case.
                var modifyTargetDetail = shipmentResultSlip.Details.FirstOrDefault(x => x.DetailNo == detail.DetailNo);
                if (modifyTargetDetail != null &&
                    string.Compare(modifyTargetDetail.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0 &&
                    string.Compare(modifyTargetDetail.Lot, detail.Lot, true) == 0 &&
                    string.Compare(modifyTargetDetail.Lot2, detail.Lot2, true) == 0 &&
                    string.Compare(modifyTargetDetail.Location.Code.CodeValue, detail.Location.Code.CodeValue, true) == 0)
                {
                    modifyTargetDetail.StockStatus = detail.StockStatus;
                    modifyTargetDetail.Quantity = detail.Quantity;
                    modifyTargetDetail.Article.PackagedQuantity = detail.Article.PackagedQuantity;
                    ShipmentResultSlip resultSlip = shipmentResultSlip.Clone() as ShipmentResultSlip;
                    resultSlip.Details.Clear();
                    getCount = ZSAPIAccess.Shipment_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, resultSlip, detail);
                }
                else
                {
                    // A missing line or a changed key field is reported as a temp table error
                    // instead of silently saving a different line.
                    throw new Exception($"{ErrInfo.ErrCode.TEMP_TABLE_ERROR.ToString()}");
                }
            }

            // The count returned by the server add or update call becomes the page-wide line count
            // used by the back handling and the counter label.
            count = getCount;
            // The label shows at most 999 and is blank at zero, for example a count of 1200 shows
            // as 999行.
            var dispCount = Math.Min(count, 999);
            CounterLabel.Text = dispCount > 0 ? $"{dispCount}行" : "";

            // The location is copied before the working detail is replaced so it can be carried
            // into the next line when the setting asks to keep the previous location.
            var initLocation = vcHelper.resultDetail.Location.Clone() as Location;
            vcHelper.resultDetail = new ResultSlipDetail();
            if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.BeforeChange)
            {
                vcHelper.resultDetail.Location = initLocation;
                // locationCodeDefault is what a skip on the location field fills in, so it must
                // follow the last saved location.
                locationCodeDefault = initLocation.Code.CodeValue;
            }
            // Input events are re-enabled only after the line is saved and the working detail
            // reset, so the next scan starts on a fresh detail.
            vcHelper.IsEnabledNextEvent(true);

            vmodel.BeepLineEntry();
            // After input the page clears every field and moves to article entry; after an edit it
            // returns to the list of entered lines instead.
            if (operatingMode == Mode.Input)
            {
                ArticleDispClear();
                Lot1Entry.Text = "";
                Lot2Entry.Text = "";
                LocationEntry.Text = "";
                StockStatusEntry.Text = "";
                QuantityEntry.Text = "";
                // With the status still at quantity input, EL_Register only moves focus back to
                // article entry.
                PageStatusUpdate("EL_Register");
            }
            else
            {
                InputSlipListTransition(true);
            }

        }
        catch (Exception exc)
        {
            ExceptionHandling(exc);
        }
    }

    /// <summary>
    /// 戻るキー押下時
    /// </summary>
    /// <returns></returns>
    protected override bool OnBackButtonPressed()
    {
        //戻り・終了キーを無効化
        return true;
    }

    //////////////////////////////////////////////////////////////////
    // キー入力
    //////////////////////////////////////////////////////////////////

    /// <summary>
    /// 戻るボタンを押した時のイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }
    /// <summary>
    /// 商品名入力でのコード⇔名称切り替えイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
    }
    /// <summary>
    /// ロット入力・ロケーション入力・在庫状態入力・数量入力での切り替えイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        // In the lot, location and stock status fields this button opens the stock reference; in
        // quantity input it acts as assist instead.
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input || pageStatus == PageStatus.LocationInput || pageStatus == PageStatus.StockStatusInput)
        {
            this.StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }
    /// <summary>
    /// 標準ロケーションボタンイベント
    /// </summary>
    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input || pageStatus == PageStatus.LocationInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }
    /// <summary>
    /// 省略ボタンイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        string target = "EL_Skip";
        // In article entry the skip button registers the whole slip rather than skipping a field.
        if (pageStatus == PageStatus.ArticleInput)
        {
            target = "EL_Register";
        }
        PageStatusUpdate(target);
    }
    /// <summary>
    /// 入力内容確認ボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputListIcon_Clicked(object sender, EventArgs e)
    {
        vmodel.BeepOK();
        this.InputSlipListTransition(true);
        // The input mode label is refreshed after a half-second delay on a worker thread and then
        // marshalled back to the UI thread, so the list transition is not blocked; name-only mode
        // is reset to code or code-and-name.
        Task.Run(async () =>
        {
            // UIスレッドをブロックせずに実行
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCodeAndName : InputMode.Code;
                }
                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
            });
        });
    }
    /// <summary>
    /// スキャナーページを表示
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        var currentEntry = GetCurrentEntry();
        currentEntry?.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
        vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// 在庫状態変更ボタンイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        StockStatus_ShowList(sender, e);
    }

    //////////////////////////////////////////////////////////////////
    // ページ切り替え実行
    //////////////////////////////////////////////////////////////////

    /// <summary>
    /// ページ切り替え実行
    /// </summary>
    /// <param name="element">イベント元</param>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // The flag is set for the whole dispatch and cleared in finally so it never stays set
            // after an exception.
            vcHelper.isPageStatusUpdate = true;
            switch (this.pageStatus)
            {
                case PageStatus.ArticleInput:
                    ArticleInputOperation(element); // 商品入力欄
                    break;
                case PageStatus.Lot1Input:
                    Lot1InputOperation(element);      // ロット①入力欄
                    break;
                case PageStatus.Lot2Input:
                    Lot2InputOperation(element);      // ロット②入力欄
                    break;
                case PageStatus.LocationInput:
                    LocationInputOperation(element);   // ロケーション入力欄
                    break;
                case PageStatus.StockStatusInput:
                    StockStatusInputOperation(element);   // 在庫状態入力欄
                    break;
                case PageStatus.QuantityInput:
                    QuantityInputOperation(element);   // 数量入力欄
                    break;
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(exc);
        }
        finally
        {
            // 自動ログアウトタイマーをリトリガー
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// 商品入力
    /// </summary>
    /// <param name="element"></param>
    private void ArticleInputOperation(string element)
    {
        try
        {
            // Events that advance or leave the page are ignored while input is disabled, which
            // blocks double submits during saving.
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }

            if (element == "EL_Register")
            {
                if (!vcHelper.IsEnabledNextEventForRegister()) { return; }
            }

            //Entry変更
            if (element == "EL_TextChange")
            {
                if (!this.vmodel.ScanButtonOff) { ArticleScanButton.IsVisible = ArticleEntry.Text == ""; }
            }
            //スキャン
            else if (element == "EL_InputScan")
            {
                ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
            }
            //キー入力後コード
            else if (element == "EL_InputCompleted")
            {
                ArticleInputProcess(ArticleEntry.Text, "");
            }
            //コード・名称入力切換
            else if (element == "EL_InputChange")
            {
                vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                ArticleInputActivation();
            }
            else if (element == "EL_Article_Select")
            {
                this.AfterArticleInputProcess();
            }
            //登録ボタン
            else if (element == "EL_Register")
            {
                // The slip is registered before the beep and navigation, so a failure in RegistHT
                // skips both and goes to exception handling.
                this.RegistHT();
                vmodel.BeepRegister();
                if (this.onlyDetailInput)
                {
                    this.AllClear();
                    ArticleInputActivation();
                }
                else
                {
                    PopAsync();
                }
            }
            //戻るボタン
            else if (element == "EL_Back")
            {
                // Leaving with a header entered but no lines, or with saved lines, asks for
                // confirmation first; the last argument selects which warning is shown.
                if (!this.onlyDetailInput && IsInputHeader(shipmentResultSlip) && count == 0)
                {
                    vcHelper.ShowWarningDispose(new Action(() =>
                    {
                        PopAsync();
                    }), new Action(() =>
                    {
                        ArticleInputActivation();
                    }), true);
                }
                else if (count > 0)
                {
                    vcHelper.ShowWarningDispose(new Action(() =>
                    {
                        PopAsync();
                    }), new Action(() =>
                    {
                        ArticleInputActivation();
                    }), false);
                }
                else
                {
                    PopAsync();
                }
            }
        }
        catch (Exception exc)
        {
            ExceptionHandling(exc);
        }
    }

    /// <summary>
    /// ロット1入力
    /// </summary>
    /// <param name="element"></param>
    private void Lot1InputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }

            // Scan, typed input, assist and skip all share this step; skip clears the field and
            // passes empty input.
            Action<string> commonProcess = (el) =>
            {
                string inputData = "";
                string barcodeType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    inputData = Lot1Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    inputData = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None); // ソフトキーボードを非表示
                    Lot1Entry.Text = "";
                }
                Lot1InputProcess(inputData, barcodeType, (isGS1Input) =>
                {
                    // A GS1 scan skips lot 2 entry, so the flow goes straight to location or stock
                    // status.
                    if (!isGS1Input && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2InputActivation();
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        StockStatusInputActivation();
                    }
                });
            };

            //Entry変更
            if (element == "EL_TextChange")
            {
                if (!this.vmodel.ScanButtonOff) { Lot1ScanButton.IsVisible = Lot1Entry.Text == ""; }
            }
            else if (element == "EL_InputScan" || element == "EL_InputCompleted" || element == "EL_Skip")
            {
                commonProcess(element);
            }
            else if (element == "EL_Assist")
            {
                Lot1Entry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                vmodel.BeepOK();
                // The date picker runs its callback later, so exceptions there are caught inside
                // it because the outer try has already returned.
                vcHelper.LotDateSelect(Lot1Entry, this.vmodel.SystemSettings.DateFormatingLot1, () =>
                {
                    try
                    {
                        commonProcess(element);
                    }
                    catch (Exception exc)
                    {
                        ExceptionHandling(exc);
                    }
                });
            }
            else if (element == "EL_Back")
            {
                Lot1Entry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                Lot1Entry.Text = "";
                this.ArticleDispClear();
                ArticleInputActivation();
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(exc);
        }
    }

    /// <summary>
    /// ロット2入力
    /// </summary>
    /// <param name="element"></param>
    private void Lot2InputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }

            Action<string> commonProcess = (el) =>
            {
                string inputData = "";
                string barcodeType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    inputData = Lot2Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    inputData = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None); // ソフトキーボードを非表示
                    Lot2Entry.Text = "";
                }
                Lot2InputProcess(inputData, barcodeType, () =>
                {
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        StockStatusInputActivation();
                    }
                });
            };

            //Entry変更
            if (element == "EL_TextChange")
            {
                if (!this.vmodel.ScanButtonOff) { Lot2ScanButton.IsVisible = Lot2Entry.Text == ""; }
            }
            else if (element == "EL_InputScan" || element == "EL_InputCompleted" || element == "EL_Skip")
            {
                commonProcess(element);
            }
            else if (element == "EL_Assist")
            {
                Lot2Entry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                vmodel.BeepOK();
                vcHelper.LotDateSelect(Lot2Entry, vmodel.SystemSettings.DateFormatingLot2, () =>
                {
                    try
                    {
                        commonProcess(element);
                    }
                    catch (Exception exc)
                    {
                        ExceptionHandling(exc);
                    }
                });
            }
            else if (element == "EL_Back")
            {
                Lot2Entry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                Lot2Entry.Text = "";
                // Going back returns to lot 1 only when both the warehouse and the article use it;
                // otherwise the article is cleared.
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    Lot1Entry.Text = "";
                    Lot1InputActivation();
                }
                else
                {
                    this.ArticleDispClear();
                    ArticleInputActivation();
                }
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(exc);
        }
    }

    //ロケーション入力
    private void LocationInputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }
            //Entry変更
            if (element == "EL_TextChange")
            {
                if (!vmodel.ScanButtonOff)
                {
                    LocationScanButton.IsVisible = LocationEntry.Text == "";
                }
            }
            else if (element == "EL_InputScan")
            {
                LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                this.StockStatusInputActivation();
            }
            else if (element == "EL_InputCompleted")
            {
                LocationInputProcess(LocationEntry.Text, "");
                this.StockStatusInputActivation();
            }
            else if (element == "EL_Assist")
            {
                LocationEntry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                // Assist fills in the article's standard location.
                LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                this.StockStatusInputActivation();
            }
            else if (element == "EL_Skip")
            {
                LocationEntry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                // Skipping keeps the previous location only when the setting asks for it;
                // otherwise an empty location is processed.
                if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.BeforeChange)
                {
                    LocationEntry.Text = locationCodeDefault;
                }
                else
                {
                    LocationEntry.Text = "";
                }
                LocationInputProcess(LocationEntry.Text, "");
                this.StockStatusInputActivation();
            }
            else if (element == "EL_Back")
            {
                LocationEntry.HideSoftInputAsync(new CancellationTokenSource().Token);     // ソフトキーボードを非表示
                LocationEntry.Text = "";
                // A QR or GS1 article scan filled the lots as well, so going back clears them and
                // returns to article entry.
                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                {
                    this.ArticleDispClear();
                    Lot1Entry.Text = "";
                    Lot2Entry.Text = "";
                    ArticleInputActivation();
                }
                else if (vcHelper.Lot1BarType != (int)ZSSBarcode.CustomBarcodeType2 && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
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
                    this.ArticleDispClear();
                    ArticleInputActivation();
                }
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(exc);
        }
    }

    //在庫状態
    private void StockStatusInputOperation(string element)
    {
        try
        {
            if (element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }
            if (element == "EL_InputCompleted")
            {
                QuantityInputActivation();
            }
            else if (element == "EL_Skip")
            {
                vmodel.BeepOK();
                if (operatingMode == Mode.Input)
                {
                    // In input mode skipping picks the first stock status entry; in edit mode it
                    // continues with the current value.
                    StockStatusPicker_Completed(0);     //正常を選択していた事にして次に進む
                }
                else
                {
                    PageStatusUpdate("EL_InputCompleted");
                }
            }
            else if (element == "EL_Back")
            {
                StockStatusEntry.Text = "";
                // The stored code is cleared along with the display so a stale stock status is not
                // saved.
                vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                if (operatingMode == Mode.Edit)
                {
                    this.InputSlipListTransition(false);
                }
                else
                {
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        this.ArticleDispClear();
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                    }
                    else if (vcHelper.Lot1BarType != (int)ZSSBarcode.CustomBarcodeType2 && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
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
                        this.ArticleDispClear();
                        ArticleInputActivation();
                    }
                }
            }
        }
        catch (Exception exc)
        {
            this.ExceptionHandling(exc);
        }
    }

    //数量
    private void QuantityInputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }
            //Entry変更
            if (element == "EL_TextChange")
            {
                if (!this.vmodel.ScanButtonOffQuantity) { QuantityScanButton.IsVisible = QuantityEntry.Text == ""; }
            }
            else if (element == "EL_InputScan")
            {
                QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
            }
            else if (element == "EL_InputCompleted")
            {
                QuantityInputProcess(QuantityEntry.Text, "");
            }
            else if (element == "EL_Assist")
            {
                QuantityInputAssist();
            }
            else if (element == "EL_Back")
            {
                QuantityEntry.HideSoftInputAsync(new CancellationTokenSource().Token); // ソフトキーボードを非表示
                // In edit mode the quantity is kept when moving back; in input mode it is reset to
                // zero.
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
            }
            else if (element == "EL_Register")
            {
                this.ArticleInputActivation();
            }
        }
        catch (Exception exc)
        {
            // On failure the entry is cleared and focus returns to quantity input after the error
            // is shown.
            QuantityEntry.Text = "";
            ExceptionHandling(exc, false, () =>
            {
                QuantityInputActivation(false);
            });
        }
    }

    private void ArticleInputActivation()
    {
        // Every activation switches back to input mode, so leaving an edit through these steps
        // ends the edit.
        operatingMode = Mode.Input;
        this.pageStatus = PageStatus.ArticleInput;
        this.EnableControls(this.pageStatus);
        this.ps.SetFocusAndHydeKeyboard(this.ArticleEntry);
        this.ArticleNameLabel.MaxLines = 2;
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }
    private void Lot1InputActivation()
    {
        operatingMode = Mode.Input;
        // The package quantity text shown during lot input is cleared whenever lot 1 entry
        // restarts.
        vcHelper.labelPackageQuantityStringLotInput = "";
        this.pageStatus = PageStatus.Lot1Input;
        this.EnableControls(this.pageStatus);
        this.ps.SetFocusAndHydeKeyboard(this.Lot1Entry);
    }
    private void Lot2InputActivation()
    {
        operatingMode = Mode.Input;
        this.pageStatus = PageStatus.Lot2Input;
        this.EnableControls(this.pageStatus);
        this.ps.SetFocusAndHydeKeyboard(this.Lot2Entry);
    }
}
