using MelleLix.ZaikoSuite.DataModel.Code.Barcode;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.DTO;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.User;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Models;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment
{
    public partial class ShipmentResultPage : IBasePage
    {
        #region 明細追加

        /// <summary>
        /// 明細を追加・更新する
        /// </summary>
        private void AddDetail()
        {
            // Any exception from the input steps or server calls below goes to ExceptionHandling.
            // The line count, the input fields and the page state are then left as they were
            // before the call.
            try
            {
                int detailCount = 0;
                var detail = vcHelper.resultDetail as ResultSlipDetail;

                // Stays 0 if QuantityInput never calls back with a value. The detail is then saved
                // with quantity 0.
                Quantity inputQuantity = (Quantity)0;
                vcHelper.QuantityInput(QuantityEntry.Text, "", (decimal qty) =>
                {
                    inputQuantity = (Quantity)qty;
                });
                detail.Quantity = inputQuantity;

                // The same registration token keys every server call for this slip. The server
                // uses it to find the pending entry data.
                string registToken = shipmentResultSlip.RegistToken;
                // The token is taken only once, from the third '&'-separated field of RegistToken.
                // For example, "a&b&c" gives "c". Later calls reuse it.
                if (string.IsNullOrEmpty(token))
                {
                    string[] tokens = registToken.Split('&');
                    token = tokens[2];
                }

                // In Add mode the new line needs a DetailNo before it is sent. In Edit mode the
                // DetailNo the line already has is kept.
                if (operatingMode == Mode.Add)
                {
                    // The first line of an empty slip is always number 1, with no server round
                    // trip.
                    if (shipmentResultSlip.Details.Count == 0)
                    {
                        detail.DetailNo = 1;
                    }
                    else
                    {
                        // The server count is checked so the new number follows what the server
                        // really holds, not only the local list.
                        int serverCount = ZSAPIAccess.Shipment_ResultDetailCount_Mobile(vmodel.LoginStatus, registToken);
                        // A count of 0 on a slip that has local lines means the server no longer
                        // holds the pending data, so registration stops.
                        if (serverCount == 0)
                            throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");

                        if (serverCount != shipmentResultSlip.Details.Count)
                        {
                            // isRetry is still true only when the previous add threw before it
                            // could be reset. In that case the local list is trusted and numbering
                            // continues from it, without a reload.
                            if (isRetry)
                            {
                                detail.DetailNo = shipmentResultSlip.Details.Count + 1;
                            }
                            else
                            {
                                // Otherwise the local list has drifted from the server, so it is
                                // replaced with the server's lines and numbering continues after
                                // them. For example, 3 lines on the server gives DetailNo 4.
                                var latestSlip = ZSAPIAccess.Shipment_ResultSelect_Mobile2(vmodel.LoginStatus, registToken);
                                if (latestSlip == null)
                                    throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");

                                shipmentResultSlip.Details = latestSlip.Details;
                                detail.DetailNo = latestSlip.Details.Count + 1;
                            }
                        }
                        else
                        {
                            // The counts agree, so the next number follows the server count. For
                            // example, a count of 5 gives DetailNo 6.
                            detail.DetailNo = serverCount + 1;
                        }
                    }

                    // isRetry is set before the call and cleared only after it returns. If the
                    // call throws, the flag stays true for the next attempt.
                    isRetry = true;
                    // A clone with no details is sent, so the request carries the slip header plus
                    // only this one line. The local Details list is not emptied.
                    var addSlip = shipmentResultSlip.Clone() as ShipmentResultSlip;
                    addSlip.Details.Clear();
                    // The server returns the total number of lines, which becomes the running
                    // count shown.
                    detailCount = ZSAPIAccess.Shipment_ResultAddDetail_Mobile2(vmodel.LoginStatus, addSlip, detail);
                    isRetry = false;

                    // Each article code is kept once in the articles list, however many lines use
                    // it.
                    if (!articles.Any(x => x.Code.CodeValue == detail.Article.Code.CodeValue))
                        articles.Add(detail.Article);

                    // The line is added locally only after the server accepts it. A failed add
                    // leaves the local list unchanged.
                    shipmentResultSlip.Details.Add(detail);
                }
                else
                {
                    // An edit may only change an existing line whose barcode, lots and location
                    // still match, ignoring case. Only stock status, quantity and packaged
                    // quantity are copied onto it.
                    var target = shipmentResultSlip.Details.FirstOrDefault(x => x.DetailNo == detail.DetailNo);
                    if (target != null
                        && string.Compare(target.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0
                        && string.Compare(target.Lot, detail.Lot, true) == 0
                        && string.Compare(target.Lot2, detail.Lot2, true) == 0
                        && string.Compare(target.Location.Code.CodeValue, detail.Location.Code.CodeValue, true) == 0)
                    {
                        target.StockStatus = detail.StockStatus;
                        target.Quantity = detail.Quantity;
                        target.Article.PackagedQuantity = detail.Article.PackagedQuantity;

                        // As with adding, only the header and this single line are sent.
                        var updateSlip = shipmentResultSlip.Clone() as ShipmentResultSlip;
                        updateSlip.Details.Clear();
                        detailCount = ZSAPIAccess.Shipment_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, updateSlip, detail);
                    }
                    else
                    {
                        // A missing line, or one whose key fields changed, is reported as a
                        // temp-table error instead of being saved.
                        throw new Exception(ErrInfo.ErrCode.TEMP_TABLE_ERROR.ToString());
                    }
                }

                count = detailCount;
                // The label never shows more than 999. For example, a count of 1200 shows "999行",
                // and a count of 0 leaves the label empty.
                int displayCount = Math.Min(count, 999);
                CounterLabel.Text = displayCount > 0 ? $"{displayCount}行" : "";

                // The location is copied before resultDetail is replaced, so the next line can
                // start from it.
                var lastLocation = vcHelper.resultDetail.Location.Clone() as DataModel.Master.Location;
                vcHelper.resultDetail = new ResultSlipDetail();
                // With the Last setting, the next line's location and the location skip default
                // both become this line's location.
                if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.Last)
                {
                    vcHelper.resultDetail.Location = lastLocation;
                    locationCodeDefault = lastLocation.Code.CodeValue;
                }

                // Next-step events are enabled again so the following input can go forward.
                vcHelper.IsEnabledNextEvent(true);
                vmodel.BeepLineEntry();

                // Add mode clears the fields and runs EL_Register while still in article input.
                // Edit mode returns to the line list instead.
                if (operatingMode == Mode.Add)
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
                    InputSlipListTransition(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        #endregion // 明細追加

        #region イベントハンドラ
        /// <summary>
        /// 端末の戻るボタンを無効にする
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed() => true;

        /// <summary>
        /// 「戻る」ボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Clicked(object sender, EventArgs e) => PageStatusUpdate("EL_Back");

        /// <summary>
        /// 入力モード切替ボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputSwitchButton_Clicked(object sender, EventArgs e)
        {
            // Switching the input mode only applies to article input.
            if (pageStatus == PageStatus.ArticleInput)
                PageStatusUpdate("EL_InputChange");
        }

        /// <summary>
        /// 照会・補助ボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // In the lot, location and stock status steps this button opens the stock reference.
            // In the quantity step it runs the assist action instead.
            if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input ||
                pageStatus == PageStatus.LocationInput || pageStatus == PageStatus.StockStatusInput)
            {
                StockReference();
            }
            else if (pageStatus == PageStatus.QuantityInput) // 数量入力
            {
                PageStatusUpdate("EL_Assist");
            }
        }

        /// <summary>
        /// 標準在庫ボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StdLocationButton_Clicked(object sender, EventArgs e)
        {
            // Standard stock applies only to the lot and location steps. There, EL_Assist fills in
            // the article's standard location.
            if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input || pageStatus == PageStatus.LocationInput)
                PageStatusUpdate("EL_Assist");
        }

        /// <summary>
        /// スキップボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // Skip means "register" during article input and "input completed" during the stock
            // quantity check. In every other step it is a plain EL_Skip.
            string element = "EL_Skip";
            if (pageStatus == PageStatus.ArticleInput)
                element = "EL_Register";
            else if (pageStatus == PageStatus.StockQuantityCheck)
                element = "EL_InputCompleted";

            PageStatusUpdate(element);
        }

        /// <summary>
        /// 明細一覧リストアイコンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputListIcon_Clicked(object sender, EventArgs e)
        {
            vmodel.BeepOK();
            InputSlipListTransition();
            // The input mode is refreshed after a 500 ms delay, on the main thread, after the list
            // transition has started. Article-name mode is not kept, and falls back to QR or
            // barcode depending on ArticleCodeInputSearch.
            Task.Run(async () =>
            {
                await Task.Delay(500);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (vcHelper.articleInputMode == InputMode.ArticleName)
                        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.QR : InputMode.BarCode;
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                });
            });
        }

        /// <summary>
        /// スキャンボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The soft keyboard is hidden before the scanner page opens.
            var entry = GetCurrentEntry();
            if (entry != null)
                entry.HideSoftInputAsync(CancellationToken.None);

            vcHelper.ShowScannerPage();
        }

        /// <summary>
        /// 在庫状態変更ボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
        {
            StockStatus_ShowList(sender, e);
        }

        #endregion // イベントハンドラ

        #region ページステータス

        /// <summary>
        /// 画面入力イベント(ページステータスで更新)ハンドラ
        /// </summary>
        /// <param name="element">エレメント</param>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                // isPageStatusUpdate is true only while one event is dispatched. The finally block
                // clears it even when the step throws.
                vcHelper.isPageStatusUpdate = true;
                // A page status with no case here ignores the event.
                switch (pageStatus)
                {
                    case PageStatus.ArticleInput:       ArticleInputOperation(element); break;
                    case PageStatus.Lot1Input:          Lot1InputOperation(element); break;
                    case PageStatus.Lot2Input:          Lot2InputOperation(element); break;
                    case PageStatus.LocationInput:      LocationInputOperation(element); break;
                    case PageStatus.StockStatusInput:   StockStatusInputOperation(element); break;
                    case PageStatus.QuantityInput:      QuantityInputOperation(element); break;
                    case PageStatus.StockQuantityCheck: StockQuantityCheckOperation(element); break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                // 自動ログオフ時間を更新
                AutoLogoutManager.UpdateAutoLogoutTimer();
                vcHelper.isPageStatusUpdate = false;
            }
        }

        #region 商品コード入力

        /// <summary>
        /// 商品コード入力時の操作
        /// </summary>
        /// <param name="element">エレメント</param>
        void ArticleInputOperation(string element)
        {
            try
            {
                // Going forward, going back and registering are all ignored while next events are
                // disabled.
                if ((element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back") && vcHelper.IsEnabledNextEvent() == false)
                    return;

                // Registering has its own extra guard on top of the general one.
                if (element == "EL_Register" && vcHelper.IsEnabledNextEventForRegister() == false)
                    return;

                switch (element)
                {
                    case "EL_TextChange":
                        // When scan buttons are hidden, text changes need no handling.
                        if (vmodel.ScanButtonOff) // スキャンボタン非表示モード
                            return;
                        // The scan button shows only while the entry is empty.
                        ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                        break;
                    case "EL_InputScan":                                    // スキャン入力
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":                               // 入力完了
                        ArticleInputProcess(ArticleEntry.Text);
                        break;
                    case "EL_InputChange":                                  // 入力切替
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode);
                        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                        ArticleInputActivation();
                        break;
                    case "EL_Article_Select":                               // 選択リストから画面再開
                        AfterArticleInputProcess();                         //  入力完了の処理
                        break;
                    case "EL_Register":                                     // 登録ボタン押下
                        RegistHT();
                        vmodel.BeepRegister();
                        // When only detail input is being done, the page stays open and is reset
                        // for the next slip instead of closing.
                        if (onlyDetailInput)
                        {
                            AllClear();
                            ArticleInputActivation();
                            break;
                        }

                        _ = PopAsync();                                     // 前の画面に戻る
                        break;
                    case "EL_Back":                                         // 戻るボタン押下
                        // Leaving with header data but no lines asks for confirmation before
                        // closing.
                        if (onlyDetailInput == false && IsInputHeader(shipmentResultSlip) && count == 0)
                        {
                            vcHelper.ShowWarningDispose(() =>
                            {
                                _ = PopAsync();
                            }, ArticleInputActivation);
                        }
                        else if (count > 0)
                        {
                            // When lines exist, the final false keeps the screen contents if the
                            // user cancels.
                            vcHelper.ShowWarningDispose(() =>
                            {
                                _ = PopAsync();
                            }, ArticleInputActivation, false);// 表示を消してはいけない為、クリアしない
                        }
                        else
                        {
                            //明細データがないのでそのまま戻る
                            _ = PopAsync();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
        #endregion // 商品コード入力

        #region ロット1入力

        /// <summary>
        /// ロット1入力時の操作
        /// </summary>
        /// <param name="element">エレメント</param>
        void Lot1InputOperation(string element)
        {
            try
            {
                if ((element == "EL_InputCompleted" || element == "EL_Skip") && vcHelper.IsEnabledNextEvent() == false)
                    return;

                // Completing, scanning, skipping and assist all share this logic. Skip sends an
                // empty lot with no code type.
                var commonProcess = new Action<string>((el) =>
                {
                    var lot1 = "";
                    var codetype = "";
                    if (el == "EL_InputCompleted" || el == "EL_Assist")
                    {
                        lot1 = Lot1Entry.Text;
                    }
                    else if (el == "EL_InputScan")
                    {
                        lot1 = vcHelper.scanData;
                        codetype = vcHelper.barcodeType;
                    }
                    else if (el == "EL_Skip")
                    {
                        Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                        Lot1Entry.Text = "";
                    }

                    Lot1InputProcess(lot1, codetype, (isGS1Input) =>
                    {
                        // A GS1 read of lot 1 skips the lot 2 step. Otherwise the next step is the
                        // first one that applies: lot 2, then location, then stock status search,
                        // then quantity.
                        if (isGS1Input == false && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition(true);
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                    });
                });

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) // スキャンボタン非表示モード
                            return;
                        Lot1ScanButton.IsVisible = Lot1Entry.Text == "";
                        break;
                    case "EL_InputScan":                                    // スキャン入力
                    case "EL_InputCompleted":                               // 入力完了
                    case "EL_Skip":                                         // スキップ(フォーカス移動)
                        commonProcess(element);
                        break;
                    case "EL_Assist":                                       // 補助ボタン押下
                        Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                        vmodel.BeepOK();
                        // The date picker's callback runs on its own, so it catches its own
                        // exceptions. The outer try block is gone by then.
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
                    case "EL_Back":                                         // 戻るボタン押下
                        // Going back clears lot 1 and the article, and restarts from article
                        // input.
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
        #endregion // ロット1入力

        #region ロット2入力

        /// <summary>
        /// ロット2入力時の操作
        /// </summary>
        /// <param name="element">エレメント</param>
        void Lot2InputOperation(string element)
        {
            try
            {
                if ((element == "EL_InputCompleted" || element == "EL_Skip") && vcHelper.IsEnabledNextEvent() == false)
                    return;

                var commonProcess = new Action<string>((el) =>
                {
                    var lot2 = "";
                    var codetype = "";
                    if (el == "EL_InputCompleted" || el == "EL_Assist")
                    {
                        lot2 = Lot2Entry.Text;
                    }
                    else if (el == "EL_InputScan")
                    {
                        lot2 = vcHelper.scanData;
                        codetype = vcHelper.barcodeType;
                    }
                    else if (el == "EL_Skip")
                    {
                        Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                        Lot2Entry.Text = "";
                    }

                    // After lot 2 the next step is location, then stock status search, then
                    // quantity, whichever applies first.
                    Lot2InputProcess(lot2, codetype, () =>
                    {
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition(true);
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                    });
                });

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) // スキャンボタン非表示モード
                            return;
                        Lot2ScanButton.IsVisible = Lot2Entry.Text == "";
                        break;
                    case "EL_InputScan":                                    // スキャン入力
                    case "EL_InputCompleted":                               // 入力完了
                    case "EL_Skip":                                         // スキップ(フォーカス移動)
                        commonProcess(element);
                        break;
                    case "EL_Assist":                                       // 補助ボタン押下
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
                        });
                        break;
                    case "EL_Back":                                         // 戻るボタン押下
                        Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                        Lot2Entry.Text = "";
                        // Going back returns to lot 1 only when both the warehouse and the article
                        // use lot 1. Otherwise it returns to article input.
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
        #endregion // ロット2入力

        #region ロケーション入力

        /// <summary>
        /// ロケーション入力時の操作
        /// </summary>
        /// <param name="element">エレメント</param>
        void LocationInputOperation(string element)
        {
            try
            {
                if ((element == "EL_InputCompleted" || element == "EL_Skip") && vcHelper.IsEnabledNextEvent() == false)
                    return;

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) // スキャンボタン非表示モード
                            return;
                        LocationScanButton.IsVisible = LocationEntry.Text == "";
                        break;
                    case "EL_InputScan":                                    // スキャン入力
                        LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        // Every way of finishing location input moves on to stock status search if
                        // that can be selected, and to quantity if not.
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition(true);
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    case "EL_InputCompleted":                               // 入力完了
                        LocationInputProcess(LocationEntry.Text);
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition(true);
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    case "EL_Assist":                                       // 補助ボタン押下
                        LocationEntry.HideSoftInputAsync(CancellationToken.None);
                        // Assist fills in the article's standard location code.
                        LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue);
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition(true);
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    case "EL_Skip":                                         // スキップ(フォーカス移動)
                        LocationEntry.HideSoftInputAsync(CancellationToken.None);
                        // With the Last setting, skipping reuses the previous line's location.
                        // Otherwise it submits an empty location.
                        if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.Last)
                        {
                            LocationEntry.Text = locationCodeDefault;
                        }
                        else
                        {
                            LocationEntry.Text = "";
                        }
                        LocationInputProcess(LocationEntry.Text);

                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                        {
                            SearchStockTransition(true);
                        }
                        else
                        {
                            QuantityInputActivation();
                        }
                        break;
                    case "EL_Back":                                         // 戻るボタン押下
                        LocationEntry.HideSoftInputAsync(CancellationToken.None);
                        LocationEntry.Text = "";
                        // A QR or GS1 article read filled the later fields too, so going back
                        // clears everything and returns to article input.
                        if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else if (vcHelper.Lot1BarType != 16385 &&
                                 CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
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
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
        #endregion // ロケーション入力

        #region 在庫状態入力

        /// <summary>
        /// 在庫状態入力時の操作
        /// </summary>
        /// <param name="element">エレメント</param>
        void StockStatusInputOperation(string element)
        {
            try
            {
                if (element == "EL_Skip" && vcHelper.IsEnabledNextEvent() == false)
                    return;

                switch (element)
                {
                    case "EL_InputCompleted":                               // 入力完了
                        QuantityInputActivation();
                        break;
                    case "EL_Skip":                                         // スキップ(フォーカス移動)
                        vmodel.BeepOK();
                        // In Add mode, skipping picks stock status 0. In Edit mode it goes
                        // straight on to quantity input.
                        if (operatingMode == Mode.Add)
                            StockStatusPicker_Completed(0);
                        else
                            PageStatusUpdate("EL_InputCompleted");
                        break;
                    case "EL_Back":                                         // 戻るボタン押下
                        StockStatusEntry.Text = "";
                        // The chosen stock status code is cleared as well, so a stale value does
                        // not carry into the next pass.
                        vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                        // Going back in Edit mode returns to the line list. In Add mode it steps
                        // back through the same chain used by location input, with location
                        // checked first.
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
                            else if (vcHelper.Lot1BarType != 16385 &&
                                        CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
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
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
        #endregion // 在庫状態入力
        #endregion // ページステータス
    }
}
