using System;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;
using System.Linq;

using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Res;
using MelleLix.ZaikoSuite.Framework.Collections.Generic;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.ViewModels.Shipment;
using ZaikoSuite_Maui.Common;
using ZaikoSuite_Maui.Resources.Strings.StringNameSettings;
using ZaikoSuite_Maui.Resources.Strings.StringNameShipment;
using ZaikoSuite_Maui.ViewModels;
using static ZaikoSuite_Maui.ViewModels.ShipmentWarehouseModel;

using MelleLix.Android.Barcode;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentWarehousePage : ContentPage, IBasePage
{
    #region メソッド

    /// <summary>
    /// 明細を追加する
    /// 一意制御として、同じ明細を見たら上書き
    /// 伝票番号、伝票行番号は新規明細の時はhttp先で作成されるためここでは作らない。
    /// 更新するときは元の明細を保持して、新しい明細の保持する情報は、更新前の情報にて置き換える。
    /// </summary>
    private void AddDetail()
    {
        // Any exception in this method, including a failed server call, goes to ExceptionHandling,
        // so no later step (counter, field reset, beep) runs for a failed line.
        try
        {
            int ret = 0;
            var detail = vcHelper.resultDetail as ResultSlipDetail;

            //数量の判定
            Quantity inQty = 0;
            // inQty starts at 0 and only changes if QuantityInput calls the callback, so a
            // rejected or empty entry leaves the detail quantity at 0.
            vcHelper.QuantityInput(QuantityEntry.Text, "",
                (q) =>
                {
                    inQty = q;
                });

            detail.Quantity = inQty;

            //伝票追加後に戻るを入力された場合は登録処理が終了できないので再度アクセスする。
            string regist = shipmentResultSlip.RegistToken;
            // The token is only filled from the register token when it is still empty, taking the
            // third '&'-separated part; a register token with fewer than three parts makes Split
            // index out of range and the line is not sent.
            if (string.IsNullOrEmpty(token))
            {
                var splitToken = regist.Split('&');
                token = splitToken[2];
            }

            //新規以外の場合
            if (operatingMode != Mode.New)
            {
                // In edit mode the line is matched by DetailNo and must also agree on barcode, lot
                // 1, lot 2 and location, compared case-insensitively; any mismatch is treated as a
                // missing temporary record and throws.
                var tempdetail = shipmentResultSlip.Details.FirstOrDefault(x => x.DetailNo == detail.DetailNo);
                if (tempdetail != null && string.Compare(tempdetail.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0
                                    && string.Compare(tempdetail.Lot, detail.Lot, true) == 0 && string.Compare(tempdetail.Lot2, detail.Lot2, true) == 0
                                    && string.Compare(tempdetail.Location.Code.CodeValue, detail.Location.Code.CodeValue, true) == 0)
                {
                    // Only status, quantity and packaged quantity are copied onto the kept line,
                    // so its slip and line numbers stay as they were.
                    tempdetail.StockStatus = detail.StockStatus;
                    tempdetail.Quantity = detail.Quantity;
                    tempdetail.Article.PackagedQuantity = detail.Article.PackagedQuantity;

                    // The header is cloned and its details cleared so that only the header plus
                    // this single detail goes to the server, while the local slip keeps its full
                    // list.
                    var addslip = shipmentResultSlip.Clone() as ShipmentResultSlip;
                    addslip.Details.Clear();

                    // ret is the server's return value and later drives the line counter, in both
                    // edit and new modes.
                    ret = ZSAPIAccess.Shipment_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, addslip, detail);
                }
                else
                {
                    //一時テーブルが見つからない場合
                    throw new Exception(ErrInfo.ErrCode.TEMP_TABLE_ERROR.ToString());
                }
            }
            //新規の場合
            else
            {
                //明細登録
                //新規または途中から続けて登録の場合
                if (shipmentResultSlip.Details.Count == 0)
                {
                    //1行目はそもそも一時テーブルのレコードが存在しないので登録時は明細番号を1にする
                    detail.DetailNo = 1;
                }
                else
                {
                    //もともと登録していた伝票を取得する
                    var count = ZSAPIAccess.Shipment_ResultDetailCount_Mobile(vmodel.LoginStatus, regist);
                    // A count of 0 while local lines exist means the kept in-progress data has
                    // expired, so the line is refused.
                    if (count == 0)
                    {
                        //有効期限切れ
                        throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
                    }

                    // On the first mismatch the slip is reloaded from the server and numbered
                    // after its lines; for example, 3 lines on the server and 2 locally gives
                    // DetailNo 4 and replaces the local list.
                    if (count != shipmentResultSlip.Details.Count)
                    {
                        //1回やって差異がでたらもう一度(原則1回)

                        if (isRetry)
                        {
                            // Example: 5 local lines gives DetailNo 6 regardless of the server
                            // count.
                            detail.DetailNo = shipmentResultSlip.Details.Count + 1;
                        }
                        else
                        {
                            var wkShipmentResultSlip = ZSAPIAccess.Shipment_ResultSelect_Mobile2(vmodel.LoginStatus, regist);

                            // A null reload is treated the same as an expired record.
                            if (wkShipmentResultSlip == null)
                            {
                                //有効期限切れ
                                throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
                            }

                            shipmentResultSlip.Details = wkShipmentResultSlip.Details;
                            detail.DetailNo = wkShipmentResultSlip.Details.Count + 1;
                        }
                    }
                    else
                    {
                        //明細行はつじつまが合っているので、明細番号を設定
                        detail.DetailNo = count + 1;
                    }
                }

                // isRetry is set before the add and cleared only after it returns, so it stays
                // true exactly when the add threw.
                isRetry = true;
                // Same header-only clone as in edit mode, so one detail is sent per call.
                var addslip = shipmentResultSlip.Clone() as ShipmentResultSlip;
                addslip.Details.Clear();

                //明細登録
                ret = ZSAPIAccess.Shipment_ResultAddDetail_Mobile2(vmodel.LoginStatus, addslip, detail);
                isRetry = false;

                // The article list keeps one entry per article code; a repeat code is not added
                // again.
                if (!articles.Any(x => x.Code.CodeValue == detail.Article.Code.CodeValue)) //登録商品リスト未登録の場合
                {
                    articles.Add(detail.Article);
                }

                //常にリストに追加されるので、ここで明細数が変わる。
                shipmentResultSlip.Details.Add(detail);
            }

            count = ret;

            //カウンタ表示
            var dispCount = Math.Min(count, 999);
            CounterLabel.Text = dispCount > 0 ? $"{dispCount}行" : "";

            //常にロケーションは作り直さないとだめ
            var locationSET = vcHelper.resultDetail.Location.Clone() as Location;
            vcHelper.resultDetail = new MelleLix.ZaikoSuite.DataModel.Slip.ResultSlipDetail();

            // Only under the Standard default is the last location carried into the next line;
            // locationCodeDefault is what Skip in location input fills in.
            if (vmodel.SystemSettings.HT_LocationDefault == MelleLix.ZaikoSuite.DataModel.Setting.HT_LocationDefault.Standard)
            {
                vcHelper.resultDetail.Location = locationSET;
                locationCodeDefault = locationSET.Code.CodeValue;
            }

            // Passing true re-enables the next event that was held while this line was being
            // registered.
            vcHelper.IsEnabledNextEvent(true);

            //登録完了音
            vmodel.BeepLineEntry();

            //明細入力画面の場合
            if (operatingMode == Mode.New)
            {
                // In new mode every input field is cleared and the register event sends the page
                // back to article input.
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
                // In edit mode the page returns to the input list after saving.
                InputSlipListTransition(true);
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    #endregion メソッド

    #region 共通処理

    // 戻るボタン押下時の処理
    protected override bool OnBackButtonPressed()
    {
        // 何もせず戻るボタン無効
        return true;
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// The input-mode switch only acts during article input.
    /// </summary>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
    }

    /// <summary>
    /// During lot, location or status input this button opens the stock reference; during quantity
    /// input it opens the quantity assist instead.
    /// </summary>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input || pageStatus == PageStatus.LocationInput || pageStatus == PageStatus.StockStatusInput)
        {
            StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// The standard-location button only acts in lot or location input; both lots reach location
    /// input through EL_Assist in their own handlers.
    /// </summary>
    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input || pageStatus == PageStatus.LocationInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }

    //スキップボタンのアクティベート状況によりイベント処理変更
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        // The one Skip button means register during article input and confirm during the stock
        // check, and skip everywhere else.
        string eventStatus = "EL_Skip";

        if (pageStatus == PageStatus.ArticleInput)
            eventStatus = "EL_Register";
        else if (pageStatus == PageStatus.StockQuantityCheck)
            eventStatus = "EL_InputCompleted";

        PageStatusUpdate(eventStatus);
    }

    private void InputListIcon_Clicked(object sender, EventArgs e)
    {
        vmodel.BeepOK();

        InputSlipListTransition(true);

        // The input mode is restored 500 ms after the list opens, on the main thread; name search
        // is not kept and falls back to code or barcode input according to the setting.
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

    #endregion 共通処理

    #region スキャンボタン

    //
    // スキャンボタンのイベント
    //
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        // 入力欄の非表示化
        InputView entry = GetCurrentEntry();
        // The keyboard is hidden without waiting, before the scanner opens over it.
        entry?.HideSoftInputAsync(CancellationToken.None);

        // スキャン待ち受けモード推移
        vcHelper.ShowScannerPage(false);
    }

    #endregion

    #region 保管場所ボタン

    private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        StockStatus_ShowList(sender, e);
    }

    #endregion 保管場所ボタン

    #region ページステータスイベント

    //
    // 画面イベント来た時のステータス変更処理
    //
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // The flag is set for the whole dispatch and cleared in finally, so it never stays set
            // after an exception.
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
            ExceptionHandling(ex);
        }
        finally
        {
            // Every page event, including failed ones, restarts the auto-logout timer.
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    // 商品入力時の処理
    void ArticleInputOperation(string element)
    {
        try
        {
            // Events that move or leave the page are refused while the next event is disabled,
            // which stops double taps from sending twice.
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            // Register has its own additional gate on top of the general one.
            if (element == "EL_Register" && !vcHelper.IsEnabledNextEventForRegister(false))
            {
                return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    //単発バーコードスキャナ起動ボタン
                    if (!vmodel.ScanButtonOff)
                    {
                        // The single-scan button is visible only while the entry is empty.
                        ArticleScanButton.IsVisible = (ArticleEntry.Text == "");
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
                    // The slip is registered, then the page is closed.
                    RegistHT();
                    vmodel.BeepRegister();

                    PopAsync();

                    break;
                case "EL_Back":
                    // With a header entered but no lines, and with lines already sent, the user
                    // confirms before leaving, with different warnings; the false argument selects
                    // the second kind.
                    if (IsInputHeader(shipmentResultSlip) && count == 0)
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

    // ロット①入力時の処理
    void Lot1InputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            // 共通処理
            var commonProcess = new Action<string>(e =>
            {
                string lot = "";
                string barType = "";
                // EL_Skip leaves the lot empty, and EL_Assist reads the entry after the date
                // picker has written to it.
                if (e == "EL_InputCompleted" || e == "EL_Assist")
                {
                    lot = Lot1Entry.Text;
                }
                else if (e == "EL_InputScan")
                {
                    lot = vcHelper.scanData;
                    barType = vcHelper.barcodeType;
                }
                else if (e == "EL_Skip")
                {
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot1Entry.Text = "";
                }

                // When the lot came from a GS1 or QR code the second lot is not asked for;
                // otherwise the order is lot 2, then location, then stock search, each only if
                // enabled for the warehouse and article.
                Lot1InputProcess(lot, barType, isGS1Input =>
                {
                    // qr以外は、
                    if (!isGS1Input && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        // ロット②入力推移
                        Lot2InputActivation();
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        // ②がなければ、③に推移
                        LocationInputActivation();
                    }
                    else
                    {
                        // ③もなければ、④に推移
                        SearchStockTransition(true);
                    }
                });
            });

            switch (element)
            {
                case "EL_TextChange":
                    //単発バーコードスキャナ起動ボタン
                    if (!vmodel.ScanButtonOff)
                    {
                        Lot1ScanButton.IsVisible = (Lot1Entry.Text == "");
                    }
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);

                    vmodel.BeepOK();

                    // The picker callback runs after this method returns, outside its try block,
                    // so it catches its own exceptions.
                    vcHelper.LotDateSelect(Lot1Entry, vmodel.SystemSettings.DateFormatingLot1,
                        () =>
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
                // Going back from lot 1 clears the article and starts the line over.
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

    // ロット②入力時の処理
    void Lot2InputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            // 共通処理
            var commonProcess = new Action<string>(e =>
            {
                // Same rules as lot 1: Skip sends an empty lot and Assist reads the entry after
                // the date picker.
                string lot = "";
                string barType = "";
                if (e == "EL_InputCompleted" || e == "EL_Assist")
                {
                    lot = Lot2Entry.Text;
                }
                else if (e == "EL_InputScan")
                {
                    lot = vcHelper.scanData;
                    barType = vcHelper.barcodeType;
                }
                else if (e == "EL_Skip")
                {
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                }

                // After lot 2 the next step is location if used, otherwise the stock search.
                Lot2InputProcess(lot, barType, () =>
                {
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        // ③入力あったら③に推移
                        LocationInputActivation();
                    }
                    else
                    {
                        // なかったら④に
                        SearchStockTransition(true);
                    }
                });
            });

            switch (element)
            {
                case "EL_TextChange":
                    //単発バーコードスキャナ起動ボタン
                    if (!vmodel.ScanButtonOff)
                    {
                        Lot2ScanButton.IsVisible = (Lot2Entry.Text == "");
                    }
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);

                    vmodel.BeepOK();

                    vcHelper.LotDateSelect(Lot2Entry, vmodel.SystemSettings.DateFormatingLot2,
                        () =>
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
                // Going back from lot 2 returns to lot 1 only if lot 1 is used for this warehouse
                // and article; otherwise it starts the line over.
                case "EL_Back":
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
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

    // ロケーション入力時の処理
    void LocationInputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                case "EL_TextChange":
                    //単発バーコードスキャナ起動ボタン
                    if (!vmodel.ScanButtonOff)
                    {
                        LocationScanButton.IsVisible = (LocationEntry.Text == "");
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
                    // Assist takes the article's standard location instead of the typed text.
                    LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                    SearchStockTransition(true);
                    break;
                case "EL_Skip":
                    LocationEntry.HideSoftInputAsync(CancellationToken.None);
                
                    // Skip uses the carried-over location only under the Standard default;
                    // otherwise the location is sent empty.
                    if (vmodel.SystemSettings.HT_LocationDefault == MelleLix.ZaikoSuite.DataModel.Setting.HT_LocationDefault.Standard)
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
                    // Going back checks the earlier steps in reverse; when the article came from a
                    // QR or GS1 code the lots came with it, so the whole line is restarted.
                    if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        // ③にいたとしてもQRコードからの情報ならそもそも①、②はinputアクティベートしてはいけない。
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
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    // 保管場所入力時の処理
    void StockStatusInputOperation(string element)
    {
        try
        {
            // Only Skip is gated here; completion comes from the status picker.
            if (element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                case "EL_InputCompleted":
                    QuantityInputActivation(false);
                    break;
                case "EL_Skip":
                    vmodel.BeepOK();
                    // Skip in new mode takes the first status in the list; in edit mode the
                    // current status is kept and confirmed.
                    if (operatingMode == Mode.New)
                    {
                        StockStatusPicker_Completed(0);
                    }
                    else
                    {
                        PageStatusUpdate("EL_InputCompleted");
                    }
                    break;
                case "EL_Back":
                    StockStatusEntry.Text = "";
                    // The status code is cleared on the detail too, so going back leaves no stale
                    // status.
                    vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                    // In edit mode, back returns to the list instead of earlier fields.
                    if (operatingMode == Mode.Edit)
                    {
                        InputSlipListTransition(false);
                    }
                    else
                    {
                        // In new mode, back follows the same reverse order as location input,
                        // starting from location if it is used.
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
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    // 数量入力時の処理
    void QuantityInputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                case "EL_TextChange":
                    //単発バーコードスキャナ起動ボタン
                    if (!vmodel.ScanButtonOffQuantity)
                    {
                        QuantityScanButton.IsVisible = (QuantityEntry.Text == "");
                    }
                    break;
                case "EL_InputScan":
                    
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    ConfirmQuantity();
                    break;
                case "EL_InputCompleted":
                    QuantityInputProcess(QuantityEntry.Text, "");
                    ConfirmQuantity();
                    break;
                case "EL_Assist":
                    QuantityInputAssist();
                    break;
                case "EL_Back":
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    // In edit mode the entered quantity is kept on back; in new mode it is cleared
                    // and reset to 0.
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
                    // After a line is registered, input starts again at the article.
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            // On any quantity error the entry is cleared and quantity input is reopened after the
            // message.
            QuantityEntry.Text = "";
            ExceptionHandling(ex, false, () =>
            {
                QuantityInputActivation(false);
            });
        }
    }

    void ConfirmQuantity()
    {
        // If the quantity would take stock below zero, the line is held for confirmation instead
        // of being sent; confirming from that check sends it.
        if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, vcHelper.resultDetail, vmodel.SystemSettings, (decimal)vcHelper.resultDetail.Quantity))
        {
            //在庫がなくなるためホールド
            StockQuantityCheckActivation();
        }
        else
        {
            //在庫が0にならないので明細登録
            AddDetail();
        }
    }

    #endregion ページステータスイベント
}
