using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;


namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionHeaderPage : ContentPage, IBasePage
{
    /// <summary>指示No入力画面の現在の状態を示す値を格納する列挙体</summary>
    enum PageStatus
    {
        /// <summary>指示No入力状態</summary>
        IndicationNoInput,
        /// <summary>指示選択状態</summary>
        IndicationSelect,
        /// <summary>指示確認状態</summary>
        IndicationConfirm
    };

    #region 指示No

    /// <summary>
    /// 指示No検索（検品）
    /// </summary>
    /// <param name="inputdata"></param>
    /// <exception cref="Exception"></exception>
    private void getIndicationSlip(string inputdata)
    {
        ShipmentIndicationSlipSearchCondition searchCondition = new();
        searchCondition.IsSelectMode = true;
        searchCondition.WorkingStatus = ResultWorkingStatus.Completed;
        searchCondition.WorkWarehouse = vmodel.LoginStatus.Warehouse;
        searchCondition.MaxRecordCount = 1000;
        // Slip numbers and external numbers are searched differently. Only the external-number
        // path retries with a different zero-trimming and can return several matches.
        if (targetInputMode == InspectionStartKey.SlipNo)
        {
            searchCondition.SlipNoStart = searchCondition.SlipNoEnd = new SlipNo(inputdata);
        }
        else
        {
            // The first try follows originalNoSearchType. For example, "00123" is sent as "123"
            // under TrimPreviousZero, and as "00123" otherwise.
            searchCondition.OriginalNoStart = searchCondition.OriginalNoEnd = 
                originalNoSearchType == OriginalNoSearchType.TrimPreviousZero ? inputdata.TrimStart('0') : inputdata;
        }

        ShipmentIndicationSlipSearchResult result =
            ZSAPIAccess.ShipmentIndication_Search(vmodel.LoginStatus, searchCondition);

        // Nothing was found among Completed-status records, so the fallbacks below decide which
        // error to show, or whether a retry succeeds.
        if (result is null || result.ResultCount == 0)
        {
            // This retry uses the opposite zero-trimming from the first try. For "00123" that is
            // "00123" if the first try sent "123", and the other way round.
            if (targetInputMode == InspectionStartKey.ExternalReceiptNo)
            {
                //先頭の0を除いての検索
                searchCondition.OriginalNoStart = searchCondition.OriginalNoEnd = 
                    originalNoSearchType != OriginalNoSearchType.TrimPreviousZero ? inputdata.TrimStart('0') : inputdata;

                result =
                    ZSAPIAccess.ShipmentIndication_Search(vmodel.LoginStatus, searchCondition);

                // Both forms of the external number failed. One last search with the raw input and
                // Working status tells "already done" apart from "not found".
                if (result is null || result.ResultCount == 0)
                {
                    //先頭の0を除いての検索で検出できなければ、入力値のまま状態を変えて検索する
                    searchCondition.OriginalNoStart = searchCondition.OriginalNoEnd = inputdata;
                    // This call reuses the same condition object, so the status is switched here
                    // after the number has been reset.
                    searchCondition.WorkingStatus = ResultWorkingStatus.Working;

                    result = ZSAPIAccess.ShipmentIndication_Search(vmodel.LoginStatus, searchCondition);

                    // 完了済データを検索
                    if (result is not null && result.ResultCount > 0)
                    {
                        // A hit under Working status is reported as already done. Both paths end
                        // in an exception, so the caller never receives an empty list.
                        throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_ALREADY.ToString());
                    }
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString());
                }
                // The retry found matches, so the trimming setting is flipped. The next scan then
                // tries first the form that worked last time.
                originalNoSearchType = originalNoSearchType == OriginalNoSearchType.NotTrimPreviousZero ?
                    OriginalNoSearchType.TrimPreviousZero : OriginalNoSearchType.NotTrimPreviousZero;
            }
            else
            {
                // Slip numbers have no zero-trim retry. Only the Working-status check is done to
                // pick the right error.
                searchCondition.WorkingStatus = ResultWorkingStatus.Working;

                result = ZSAPIAccess.ShipmentIndication_Search(vmodel.LoginStatus, searchCondition);

                // 完了済データを検索
                if (result is not null && result.ResultCount > 0)
                {
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_ALREADY.ToString());
                }
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString());
            }
        }

        // More than one record for a slip number is an error. Several records for an external
        // number are allowed and paged through on the select screen.
        if (result.ResultCount > 1 && targetInputMode == InspectionStartKey.SlipNo)
        {
            throw new Exception(ErrInfo.ErrCode.SHIPMENT_INSPECTION_SLIP_MULTIPLEX.ToString());
        }
        // The list is sorted by slip number so that Prev and Next step through matches in a stable
        // order.
        result.Results.Sort((a, b) => a.SlipNo.CodeValue.CompareTo(b.SlipNo.CodeValue));

        // マイナス在庫登録区分をセットする
        result.Results.ForEach(iSlip =>
        {
            if (iSlip.SlipType == ShipmentIndicationSlipType.Shipment)
            {
                // The warehouse is matched by code, ignoring case. Only Shipment-type slips get
                // the negative-stock registration flag copied from the warehouse list.
                var target = warehouseList.FirstOrDefault(w => string.Compare(w.WarehouseCode.CodeValue, iSlip.TargetWarehouse.WarehouseCode.CodeValue, true) == 0);
                iSlip.TargetWarehouse.ConcurrentRegisterWarehouse = target.ConcurrentRegisterWarehouse;
            }
        });
            
        // The list, the current slip and the page index are replaced together, so paging always
        // starts at the first match of the new search.
        indicationList = result.Results;
        slip = indicationList[0];
        PageIndex = 0;
        //画面表示は999件固定とする
        maxCount = indicationList.Count > 999 ? 999 : indicationList.Count;
    }

    /// <summary>
    /// 指示No検索結果確定（検品）
    /// </summary>
    /// <param name="index"></param>
    private void getIndicationSlip(int index)
    {
        // The index comes from PageIndex, which Prev and Next keep between 0 and maxCount - 1.
        slip = indicationList[index];
    }


    /// <summary>
    /// 指示No検索（予約検品）
    /// </summary>
    /// <param name="inputdata"></param>
    /// <exception cref="Exception"></exception>
    private void getReservationSlip(bool listDisp, string inputdata)
    {
        ShipmentReservationSearchCondition searchCondition = new();
        searchCondition.IsSelectMode = true;
        searchCondition.WorkingStatus = ResultWorkingStatus.Completed;
        searchCondition.WorkWarehouse = vmodel.LoginStatus.Warehouse;
        // The server sorts reservations by slip number, so this path does not sort on the client.
        searchCondition.SearchOrder = " ORDER BY SKNO ASC";
        searchCondition.MaxRecordCount = 1000;
        // When listDisp is true, no number filter is set. The search returns every matching
        // reservation in the work warehouse.
        if (!listDisp)
        {
            if (targetInputMode == InspectionStartKey.SlipNo)
            { searchCondition.SlipNoStart = searchCondition.SlipNoEnd = new SlipNo(inputdata); }
            else { searchCondition.OriginalNoStart = searchCondition.OriginalNoEnd = 
                    originalNoSearchType == OriginalNoSearchType.TrimPreviousZero ? inputdata.TrimStart('0') : inputdata;
            }
        }

        ShipmentReservationSearchResult result =
            ZSAPIAccess.ShipmentReservation_Search(vmodel.LoginStatus, searchCondition);

        // 指示データがない場合
        if (result is null || result.ResultCount == 0)
        {
            // An empty full list has its own error, because no number was entered to retry with.
            if (listDisp)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ALL_SHIPMENT_RESERVATION_SLIP.ToString());
            }
            else if (targetInputMode == InspectionStartKey.ExternalReceiptNo)
            {
                // 頭の"0"を含まないで検索
                searchCondition.OriginalNoStart = searchCondition.OriginalNoEnd = 
                    originalNoSearchType != OriginalNoSearchType.TrimPreviousZero ? inputdata.TrimStart('0') : inputdata;
                result =
                    ZSAPIAccess.ShipmentReservation_Search(vmodel.LoginStatus, searchCondition);

                if (result is null || result.ResultCount == 0)
                {
                    // 出荷結果データに存在するかを確認する
                    ShipmentResultSlipSearchCondition searchCondition2 = new();
                    searchCondition2.IsSelectMode = true;
                    searchCondition2.WorkWarehouse = vmodel.LoginStatus.Warehouse;
                    // The result search uses the raw input, not the trimmed form.
                    searchCondition2.OriginalNoStart = searchCondition2.OriginalNoEnd = inputdata;
                    searchCondition2.SlipType = ShipmentResultSlipType.NormalConnect;

                    ShipmentResultSlipSearchResult result2 =
                        ZSAPIAccess.Shipment_ResultSearch(vmodel.LoginStatus, searchCondition2);

                    // 出荷結果データに検出があり、元となる指示Noがあった場合
                    if (result2 != null && result2.ResultCount > 0)
                    {
                        // Only the first result is examined. If its indication slip number is set,
                        // the "already done" error is raised instead of "not found".
                        ShipmentResultSlip iSlip = result2.Results[0];
                        if (iSlip.IndicationSlipNo.CodeValue != "")
                        {
                            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP_ALREADY.ToString());
                        }
                    }
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
                }
                // The reservation retry succeeded, so the trimming setting is flipped as in the
                // instruction search.
                originalNoSearchType = originalNoSearchType == OriginalNoSearchType.NotTrimPreviousZero ?
                    OriginalNoSearchType.TrimPreviousZero : OriginalNoSearchType.NotTrimPreviousZero;
            }
            else
            {
                // 出荷結果データに存在するかを確認する
                ShipmentResultSlipSearchCondition searchCondition2 = new();
                searchCondition2.IsSelectMode = true;
                searchCondition2.WorkWarehouse = vmodel.LoginStatus.Warehouse;
                searchCondition2.SlipNoStart = searchCondition2.SlipNoEnd = new SlipNo(inputdata);

                ShipmentResultSlipSearchResult result2 =
                    ZSAPIAccess.Shipment_ResultSearch(vmodel.LoginStatus, searchCondition2);

                // 出荷結果データに検出があり、元となる指示Noがあった場合
                if (result2 != null && result2.ResultCount > 0)
                {
                    ShipmentResultSlip iSlip = result2.Results[0];
                    if (iSlip.IndicationSlipNo.CodeValue != "")
                    {
                        throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP_ALREADY.ToString());
                    }
                }
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
            }
        }

        // Several reservations are an error only for a single entered number. The full list
        // (listDisp) is meant to be paged.
        if (result.ResultCount > 1 && !listDisp)
        {
            throw new Exception(ErrInfo.ErrCode.SHIPMENT_RESERVATION_SLIP_MULTIPLEX.ToString());
        }
        // マイナス在庫登録区分をセットする
        result.Results.ForEach(iSlip =>
        {
            if (iSlip.SlipType == ShipmentReservationSlipType.Shipment)
            {
                var target = warehouseList.FirstOrDefault(w => string.Compare(w.WarehouseCode.CodeValue, iSlip.TargetWarehouse.WarehouseCode.CodeValue, true) == 0);
                iSlip.TargetWarehouse.ConcurrentRegisterWarehouse = target.ConcurrentRegisterWarehouse;
            }
        });
        reservationList = result.Results;
        slip = reservationList[0];
        PageIndex = 0;
        //画面表示は999件固定とする
        maxCount = reservationList.Count > 999 ? 999 : reservationList.Count;
    }
    /// <summary>
    /// 指示No検索結果確定（予約検品）
    /// </summary>
    /// <param name="index"></param>
    private void getReservationSlip(int index)
    {
        slip = reservationList[index];
    }

    #endregion

    /// <summary>
    /// 戻るボタンの許可
    /// </summary>
    /// <returns></returns>
    protected override bool OnBackButtonPressed() => true;
    /// <summary>
    /// 戻るキー押下処理
    /// ・指示No読込前:APPの終了
    /// ・指示No読込済:読取待
    /// </summary>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// 次へボタン／検品開始ボタン タップ時の処理
    /// ・検品開始キー
    /// 　伝票番号の場合　⇒　種類選択切替
    /// 　外部入庫No・出荷先No　⇒　顧客受付切替 or 検品No切替
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        // The same button switches the input mode on the entry screen and pages forward on the
        // select screen. On the confirm screen it does nothing.
        if (pageStatus == PageStatus.IndicationNoInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
        else if (pageStatus == PageStatus.IndicationSelect)
        {
            PageStatusUpdate("EL_Next");
        }
    }

    /// <summary>
    /// 前へボタン
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PrevButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.IndicationSelect)
        {
            PageStatusUpdate("EL_Prev");
        }
    }

    /// <summary>
    /// スキップ、OKボタン押下処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ConfirmButton_Clicked(object sender, EventArgs e)
    {
        // On the entry screen this button acts as Skip and sends an empty number. On the other
        // screens it confirms the current slip.
        if (pageStatus == PageStatus.IndicationNoInput)
        {
            PageStatusUpdate("EL_Skip");
            return;
        }
        PageStatusUpdate("EL_InputCompleted");
    }

    /// <summary>
    /// 指示Noスキャンボタン押下時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        // The soft keyboard is hidden before the scanner page opens so it does not cover the
        // scanner view.
        TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
        vcHelper.ShowScannerPage();
    }


    /// <summary>
    /// 指示No入力画面の状態を更新する
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        // 状態更新メソッドの実施開始
        try
        {
            // ============================================
            // 状態更新開始
            // ============================================
            // フラグを引数に渡し、元に戻さないように指示
            vcHelper.isPageStatusUpdate = true;

            switch (pageStatus)
            {
                case PageStatus.IndicationNoInput:
                    // 指示No入力
                    TargetSlipNoInputOperation(element);
                    break;

                case PageStatus.IndicationSelect:
                    // 指示選択
                    IndicationSelectOperation(element);
                    break;

                case PageStatus.IndicationConfirm:
                    // 指示確認
                    IndicationConfirmOperation(element);
                    break;
            }

            return;
        }
        catch (Exception ex)
        {
            // Errors from the handlers are shown here. The finally block still refreshes the
            // auto-logout timer, so any button press counts as activity.
            vcHelper.ExceptionHandling(ex);
        }
        finally
        {
            // 自動ログアウトの更新処理
            AutoLogoutManager.UpdateAutoLogoutTimer();
            // ============================================
            // 状態更新終了
            // ============================================
            // falseに切り替え
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// 検品No入力
    /// </summary>
    private void TargetSlipNoInputActivation(bool keepInputMode = false)
    {
        pageStatus = PageStatus.IndicationNoInput;
        // A mode switch passes keepInputMode so the toggled mode survives. Every other return to
        // the entry screen resets to the system default start key.
        if (!keepInputMode) { targetInputMode = vmodel.SystemSettings.StartKeyOfShipmentInspection; }

        // 状態に適したコントロールの使用可否を設定
        EnableControls(pageStatus);

        // Focus is set after a short delay on the main thread so it is applied after the current
        // UI work has finished. Setting it straight away could be overridden.
        Task.Run(async () =>
        {
            // ④アプリですべての処理が終了後、UIスレッドに対してフォーカスをセットする
            await Task.Delay(100);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ps.SetFocusAndHydeKeyboard(TargetSlipNoEntry);
                // カーソルを一番後ろに持っていく
                TargetSlipNoEntry.CursorPosition = TargetSlipNoEntry.Text.Length;
            });
        });
    }
    /// <summary>
    /// 指示選択
    /// </summary>
    private void IndicationSelectActivation()
    {
        pageStatus = PageStatus.IndicationSelect;
        EnableControls(pageStatus);
    }
    /// <summary>
    /// 指示確認
    /// </summary>
    private void IndicationConfirmActivation()
    {
        pageStatus = PageStatus.IndicationConfirm;
        EnableControls(pageStatus);
    }

    /// <summary>
    /// 指示No入力操作
    /// </summary>
    /// <param name="element">操作要素</param>
    private void TargetSlipNoInputOperation(string element)
    {
        try
        {
            // 次へ押した場合のみイベント移行を許可し、スキップボタンを押した場合はfalseを渡す
            if (((element == "EL_InputCompleted") || (element == "EL_Skip") || (element == "EL_Back")) && !vcHelper.IsEnabledNextEvent(false))
            {
                return;
            }
            // アクション別に分岐
            // テキスト変更
            switch (element)
            {
                case "EL_TextChange":
                    // When the scan button is turned off by settings, its visibility is left
                    // alone. Otherwise it shows only while the entry is empty.
                    if (!vmodel.ScanButtonOff) // スキャンボタン非表示の場合は、データに触らない
                    {
                        if (TargetSlipNoEntry.Text == "")
                        {
                            TargetSlipNoScanButton.IsVisible = true;
                        }
                        else
                        {
                            TargetSlipNoScanButton.IsVisible = false;
                        }
                    }
                    break;
                case "EL_InputScan":
                    // スキャンする
                    TargetSlipNoInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    // OKボタン押下時

                    // OKSEを鳴らす
                    vmodel.BeepOK();

                    // 入力されたバーコード情報で読み込む
                    TargetSlipNoInputProcess(TargetSlipNoEntry.Text);
                    break;
                case "EL_Skip":
                    // スキップボタン押下時

                    // OKSEを鳴らす
                    vmodel.BeepOK();

                    // 空欄で読み込む
                    TargetSlipNoInputProcess("");
                    break;
                case "EL_InputChange":
                    // This toggles between slip number and external number. The activation call
                    // then applies the control state for the new mode.
                    targetInputMode = targetInputMode == InspectionStartKey.SlipNo ? InspectionStartKey.ExternalReceiptNo : InspectionStartKey.SlipNo;
                    TargetSlipNoInputActivation(true);
                    break;
                case "EL_Back":
                    TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                    PopAsync();
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }
    /// <summary>
    /// 指示選択操作
    /// </summary>
    /// <param name="element">操作要素</param>
    private void IndicationSelectOperation(string element)
    {
        // 次へ押した場合のみイベント移行を許可する
        if (element == "EL_InputCompleted" && !vcHelper.IsEnabledNextEvent(false))
        {
            return;
        }
        try
        {
            // アクション別に分岐
            switch (element)
            {
                case "EL_Back":
                    TargetSlipNoEntry.Text = "";
                    TargetSlipNoInputActivation();
                    break;
                case "EL_Prev":
                    // Prev and Next are clamped instead of wrapping. At index 0, Prev stays at 0,
                    // and with maxCount 3, Next stays at 2.
                    PageIndex = Math.Max(PageIndex - 1, 0);
                    // workType 1 pages through reservations and any other value pages through
                    // shipping instructions. The matching list must already have been filled by
                    // the search.
                    if (workType == 1)
                        getReservationSlip(PageIndex);
                    else
                        getIndicationSlip(PageIndex);
                    IndicationSelectActivation();
                    break;
                case "EL_Next":
                    PageIndex = Math.Min(PageIndex + 1, maxCount - 1);
                    if (workType == 1)
                        getReservationSlip(PageIndex);
                    else
                        getIndicationSlip(PageIndex);
                    IndicationSelectActivation();
                    break;
                case "EL_InputCompleted":
                    if (workType == 1)
                        ReservationInspectionStartCheck();
                    else
                        InspectionStartCheck();
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            // Any failure while selecting or starting clears the entry and returns to number
            // input, so the screen never stays on a half-loaded slip.
            vcHelper.ExceptionHandling(ex);
            TargetSlipNoEntry.Text = "";
            TargetSlipNoInputActivation();

        }
    }
    /// <summary>
    /// 指示確認操作
    /// </summary>
    /// <param name="element">操作要素</param>
    private void IndicationConfirmOperation(string element)
    {
        // 次へ押した場合のみイベント移行を許可する
        if (element == "EL_InputCompleted" && !vcHelper.IsEnabledNextEvent(false))
        {
            return;
        }

        try
        {
            // アクション別に分岐
            switch (element)
            {
                case "EL_Back":
                    TargetSlipNoEntry.Text = "";
                    TargetSlipNoInputActivation();
                    break;
                case "EL_InputCompleted":
                    if (workType == 1)
                        ReservationInspectionStartCheck();
                    else
                        InspectionStartCheck();
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            // This behaves the same as on the select screen. After an error, the operator starts
            // again from an empty number entry.
            vcHelper.ExceptionHandling(ex);
            TargetSlipNoEntry.Text = "";
            TargetSlipNoInputActivation();

        }
    }

    /// <summary>
    /// 指示Noの画面のクリア
    /// </summary>
    private void IndicationDispClear()
    {
        TargetSlipNoEntry.Text = "";
        // The label is set to a full-width space instead of being emptied.
        TargetSlipNoDisplayLabel.Text = "　";
    }

}
