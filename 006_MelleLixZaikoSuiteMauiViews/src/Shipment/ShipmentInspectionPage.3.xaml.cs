using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System.Threading;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment
{
    public partial class ShipmentInspectionPage : ContentPage, IBasePage, IArticleInputPage
    {
        /// <summary>
        /// 入力確定時のイベント共通イベント
        /// </summary>
        /// <param name="element"></param>
        private void ArticleInputOperation(string element)
        {
            try
            {
                // Only confirm, skip, register and back go through IsEnabledNextEvent, and a false
                // result drops the event. Text changes, scans, assist and popup selection always
                // pass through.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent()) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) break;
                        ArticleScanButton.IsVisible = ArticleEntry.Text == string.Empty;
                        break;

                    case "EL_InputScan":
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    case "EL_InputCompleted":
                        // 検品開始していたら、引用データを参照できるように
                        if (isInspectionWorking && ArticleEntry.Text == string.Empty)
                        {
                            // Once inspection has started, an empty confirm reuses the instructed
                            // line's article. In code mode the whole text is selected so the next
                            // keystroke replaces it. In every other mode the barcode value is
                            // filled instead.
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
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                        ArticleInputActivation();
                        break;

                    case "EL_Skip": // スキップボタンが押されたら、一番最初に検品対象になった商品コードをセットする
                        // Name mode has no value to fill from the instruction, so skip first
                        // switches to KeyCode. That mode then falls into the barcode branch below,
                        // and the article code is used only in code mode.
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

                    case "EL_Article_Select":

                        // 商品ポップアップ画面で商品が選択されたので、商品入力確定処理へ
                        AfterArticleInputProcess();
                        break;

                    case "EL_Register":
                        // The shortfall warning has two layouts, chosen by
                        // InspectionDisplayTotalQuantity. One shows total and instructed
                        // quantities on separate lines, the other shows remaining and instructed
                        // on one line. Both read the values straight from the display labels.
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
                        // Confirming registers with RegistProcess(false, true). Cancelling returns
                        // to article input and registers nothing.
                        vcHelper.ShowWarningMessageNotice("数量不足", message,
                            () => {
                                RegistProcess(false, true);
                            },
                            () => {
                                ArticleInputActivation();
                            });
                        break;

                    case "EL_Back":
                        // During inspection, back stays on the page: it beeps NG, clears the slip
                        // detail and reopens article input. Only when no inspection is running
                        // does it leave the page.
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

                    // After the lot is processed, the next step is tried in a fixed order: LOT2,
                    // then location, then stock status, then quantity. Each step runs only when
                    // its setting applies, and the first one that applies wins.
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
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.出荷引当)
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
                        // The date dialog calls back later, outside the outer try. The callback
                        // therefore carries its own try so a failure still reaches
                        // ExceptionHandling. commonProcess then reads whatever date the dialog
                        // wrote into Lot1Entry.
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
                        Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                        // Back always clears both the entry and the result lot first. During
                        // inspection the entry is then refilled from the instruction, but the
                        // result lot stays empty.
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

                    Lot2InputProcess(code, barcodeType, () =>
                    {
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation(false);
                            return;
                        }

                        // 在庫状態を選択可能、または、引当以外の出荷ならば在庫状態入力へ
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.出荷引当)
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
                        // Scan, confirm, assist and skip share the same follow-on rule: stock
                        // status when it is selectable or the slip is not 出荷引当, otherwise
                        // quantity. The rule runs right after LocationInputProcess returns.
                        LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        // 在庫状態を選択可能、または、引当以外の出荷ならば在庫状態入力へ
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.出荷引当)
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
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.出荷引当)
                        {
                            StockStatusInputActivation(false);
                            break;
                        }

                        // 上記以外ならば数量入力へ
                        QuantityInputActivation(false);
                        break;

                    case "EL_Assist": // 補助入力ボタン

                        LocationEntry.HideSoftInputAsync(CancellationToken.None);
                        // 商品の標準ロケーションをセットする
                        LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        // 在庫状態を選択可能、または、引当以外の出荷ならば在庫状態入力へ
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.出荷引当)
                        {
                            StockStatusInputActivation(false);
                            break;
                        }

                        // 上記以外ならば数量入力へ
                        QuantityInputActivation(false);
                        break;

                    case "EL_Skip": // スキップ
                        LocationEntry.HideSoftInputAsync(CancellationToken.None);
                        // Outside inspection, skip passes an empty location on to processing.
                        LocationEntry.Text = isInspectionWorking ? targetIndicationDetail.Location.Code.CodeValue : "";
                        LocationInputProcess(LocationEntry.Text, "");

                        // 在庫状態を選択可能、または、引当以外の出荷ならば在庫状態入力へ
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.出荷引当)
                        {
                            StockStatusInputActivation(false);
                            break;
                        }

                        // 上記以外ならば数量入力へ
                        QuantityInputActivation(false);
                        break;

                    case "EL_Back": // 戻る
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
                // Only skip is gated here. Confirm is not checked against IsEnabledNextEvent.
                if (element == "EL_Skip" && !vcHelper.IsEnabledNextEvent()) return;
                switch (element)
                {
                    case "EL_InputCompleted":
                    case "EL_Skip":
                        // The stock status is found by its display name among detailList, and the
                        // first match wins. The entry text therefore has to equal one of those
                        // names exactly.
                        vcHelper.resultDetail.StockStatus = detailList.Find(d => d.StockStatus.Name == StockStatusEntry.Text).StockStatus;
                        vmodel.BeepOK();
                        QuantityInputActivation(false);
                        break;

                    case "EL_Back":
                        // This blanks the code on the StockStatus object already held by the
                        // result detail, rather than replacing the object.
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
                        // Any text change puts back the label's value. The entry therefore always
                        // shows the status actually chosen, and free typing does not stick.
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
                // Assist is gated here as well as confirm and skip, so the quantity helper cannot
                // open twice from one tap.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
                {
                    if (!vcHelper.IsEnabledNextEvent()) return;
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOffQuantity) break;
                        QuantityScanButton.IsVisible = QuantityEntry.Text == string.Empty;
                        break;

                    case "EL_InputScan": // 完了（スキャン）
                        QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);

                        break;

                    case "EL_InputCompleted": // 入力完了（確定）
                        QuantityInputProcess(QuantityEntry.Text, "");
                        break;

                    case "EL_Assist": // 補助（ウインドウ開き）

                        QuantityInputAssist();
                        break;

                    case "EL_Back": // 戻る
                        QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                        QuantityEntry.Text = "";
                        vcHelper.resultDetail.Quantity = 0;
                        // 在庫状態を選択可能、または、引当以外の出荷ならば在庫状態入力へ
                        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.出荷引当)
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

                    // Register from quantity input registers nothing here; it only reopens article
                    // input.
                    case "EL_Register":
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                // 数量クリア処理
                QuantityEntry.Text = "";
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
                // Only confirm is gated, and back always runs.
                if (element == "EL_InputCompleted" && !vcHelper.IsEnabledNextEvent()) return;
                switch (element)
                {
                    case "EL_Back":
                        // The text is emptied and the selection reset before the controls switch
                        // back to quantity input. After the switch the cursor is placed at 0 and
                        // the selection covers the text, whose length is 0 here, before focus is
                        // set.
                        QuantityEntry.Text = "";
                        QuantityEntry.SelectionLength = 0;
                        pageStatus = PageStatus.QuantityInput;
                        EnableControls(pageStatus);
                        QuantityEntry.CursorPosition = 0;
                        QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                        vcHelper.QuantitySetFocus(QuantityEntry);
                        break;

                    case "EL_InputCompleted":
                        // Confirming registers with RegistProcess(true, false). This is the
                        // reverse flag pair from the shortfall warning's confirm.
                        RegistProcess(true, false);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
    }
}
