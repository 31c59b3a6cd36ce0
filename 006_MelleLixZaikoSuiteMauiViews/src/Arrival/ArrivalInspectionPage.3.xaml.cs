using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls.Shapes;
using System.Security.Cryptography;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

/// <summary>受入検品ページ</summary>
public partial class ArrivalInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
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
                        _ = PopAsync();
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
                    _ = Lot1Entry.HideSoftInputAsync();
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
                    _ = Lot1Entry.HideSoftInputAsync();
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
                    _ = Lot1Entry.HideSoftInputAsync();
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
                    _ = Lot2Entry.HideSoftInputAsync();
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
                    _ = Lot2Entry.HideSoftInputAsync();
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
                    _ = Lot2Entry.HideSoftInputAsync();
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
                    _ = LocationEntry.HideSoftInputAsync();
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
                    _ = LocationEntry.HideSoftInputAsync();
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
                    _ = LocationEntry.HideSoftInputAsync();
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
                    else if (vcHelper.Lot1BarType != LabelLotKinds.NONE &&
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
                    else if (vcHelper.Lot1BarType != LabelLotKinds.NONE &&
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
                    _ = QuantityEntry.HideSoftInputAsync();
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
                    else if (vcHelper.Lot1BarType != LabelLotKinds.NONE &&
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
            ExceptionHandling(exc, handler: () =>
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
                CheckInputArticle(vcHelper.resultDetail.Article, handlerSucceed: () => { });
            }
            Detailfixed(detailList.Count);
            Lot1Entry.Text = "";
            Lot2Entry.Text = "";
        }
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot1Entry);
        Lot1Entry.SelectionLength = Lot1Entry.Text.Length;
    }
}
