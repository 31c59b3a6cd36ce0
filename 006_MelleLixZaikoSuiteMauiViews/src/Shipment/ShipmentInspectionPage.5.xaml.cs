using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Search;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.ViewModels;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using static MelleLix.ZaikoSuite.Maui.ViewModels.CommonViewModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

/// <summary>
/// 出荷検品登録
/// </summary>
public partial class ShipmentInspectionPage : ContentPage, UIControls.IBasePage, UIControls.IArticleInputPage
{
    /* メソッド ------------------------------------------------------------*/

    /// <summary>
    /// ロット1を調べてリスト抽出
    /// </summary>
    /// <param name="lot1">ロット1</param>
    private void CheckInputLot1(string lot1)
    {
        try
        {
            bool enableBlankEnterLot1 = vmodel.SystemSettings.EnableBlankEnterLot1;

            // 確定済みの出荷指示MT明細から検索したかどうか
            if (targetIndicationDetailNo > 0)
            {
                // Runs only after a line is confirmed. The scan passes if it equals the confirmed
                // lot 1 ignoring case, if the line has no lot 1, or if it is blank and blank entry
                // is allowed.
                if (string.Compare(lot1, targetIndicationDetail.Lot, true) != 0 && targetIndicationDetail.Lot != "" && !(lot1 == "" && enableBlankEnterLot1))
                {
                    throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT1.ToString());
                }
            }
           
            SlipDetailSearchCondition condition = new SlipDetailSearchCondition();

            condition.SlipNo = indicationSlip.SlipNo.ToString();
            condition.KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue;
            // A blank lot with blank entry allowed becomes null, so the search is not narrowed by
            // lot 1.
            condition.Lot1 = lot1 == "" && enableBlankEnterLot1 ? null : lot1;

            //指示明細情報取得
            List<ShipmentIndicationSlipDetail> lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
            detailList = DetailExtractionLot1(lists, lot1);

        }
        catch (Exception)
        {
            // Rethrows with the original stack, so the caller receives the error code.
            throw;
        }
    }

    /// <summary>
    /// ロット2を調べてリスト抽出
    /// </summary>
    /// <param name="lot2">ロット2</param>
    private void CheckInputLot2(string lot2)
    {
        try
        {
            bool enableBlankEnterLot1 = vmodel.SystemSettings.EnableBlankEnterLot1;
            bool enableBlankEnterLot2 = vmodel.SystemSettings.EnableBlankEnterLot2;

            if (targetIndicationDetailNo > 0)
            {
                if (string.Compare(lot2, targetIndicationDetail.Lot2, true) != 0 && targetIndicationDetail.Lot2 != "" && !(lot2 == "" && enableBlankEnterLot2))
                {
                    throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT2.ToString());
                }
            }

            SlipDetailSearchCondition condition = new SlipDetailSearchCondition();

            condition.SlipNo = indicationSlip.SlipNo.ToString();
            condition.KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue;
            // Reuses the lot 1 already accepted on the result detail, with the same rule for
            // turning blank into null.
            condition.Lot1 = vcHelper.resultDetail.Lot == "" && enableBlankEnterLot1 ? null : vcHelper.resultDetail.Lot;
            condition.Lot2 = lot2 == "" && enableBlankEnterLot2 ? null : lot2;

            //指示明細情報取得
            List<ShipmentIndicationSlipDetail> lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
            detailList = DetailExtractionLot2(lists, lot2);

        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// ロケーションコードを調べてリスト抽出
    /// </summary>
    /// <param name="location">ロケーション</param>
    private void CheckInputLocation(Location location)
    {
        try
        {
            // 確定済みの出荷指示MT明細から検索したかどうか
            if (targetIndicationDetailNo > 0)
            {
                // A confirmed line with a blank location accepts any scanned location.
                if (string.Compare(location.Code.CodeValue, targetIndicationDetail.Location.Code.CodeValue, true) != 0
                    && targetIndicationDetail.Location.Code.CodeValue != "")
                {
                    throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
                }
            }

            //ロケーションマスタの存在チェック
            Location locationMaster = ZSAPIAccess.Location_Select(vmodel.LoginStatus, vmodel.LoginStatus.Warehouse.Code as WarehouseCode, location.Code as LocationCode);
            // The location must exist in the master for the login warehouse before the order lines
            // are searched.
            if (locationMaster == null)
            {
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_LOCATION.ToString());
            }

            //ロケーション指定あり:一致条件はロケーション
            bool enableBlankEnterLot1 = vmodel.SystemSettings.EnableBlankEnterLot1;
            bool enableBlankEnterLot2 = vmodel.SystemSettings.EnableBlankEnterLot2;

            //指示明細情報取得
            SlipDetailSearchCondition condition = new SlipDetailSearchCondition();

            condition.SlipNo = indicationSlip.SlipNo.ToString();
            condition.KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue;
            condition.Lot1 = vcHelper.resultDetail.Lot == "" && enableBlankEnterLot1 ? null : vcHelper.resultDetail.Lot;
            condition.Lot2 = vcHelper.resultDetail.Lot2 == "" && enableBlankEnterLot2 ? null : vcHelper.resultDetail.Lot2;

            // Status is added only under the same settings and slip type rule used in the other
            // checks. A blank status becomes null and does not narrow the search.
            if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.NORMAL)
            {
                condition.StockStatusCode = vcHelper.resultDetail.StockStatus.Code.CodeValue == "" ? null : vcHelper.resultDetail.StockStatus.Code.CodeValue;
            }

            condition.LocationCode = location.Code.CodeValue;

            List<ShipmentIndicationSlipDetail> lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
            detailList = DetailExtractionLocation(lists, location.Code.CodeValue);

        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// 入力された情報で出荷MT明細情報の取得し、リストをフィルター
    /// </summary>
    /// <param name="lot1"></param>
    /// <param name="lot2"></param>
    /// <param name="location"></param>
    /// <param name="status"></param>
    private void CheckStockBrowse(string lot1, string lot2, Location location, StockStatus status)
    {
        try
        {
            bool enableBlankEnterLot1 = vmodel.SystemSettings.EnableBlankEnterLot1;
            bool enableBlankEnterLot2 = vmodel.SystemSettings.EnableBlankEnterLot2;

            // 確定済みの出荷指示MT明細から検索したかどうか
            if (targetIndicationDetailNo > 0)
            {
                // Against a confirmed line, each value is checked only if that field is in use for
                // this warehouse. A blank value on the confirmed line accepts any input.
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if (string.Compare(lot1, targetIndicationDetail.Lot, true) != 0 && targetIndicationDetail.Lot != "" && !(lot1 == "" && enableBlankEnterLot1))
                    {
                        throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT1.ToString());
                    }
                }

                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if (string.Compare(lot2, targetIndicationDetail.Lot2, true) != 0 && targetIndicationDetail.Lot2 != "" && !(lot2 == "" && enableBlankEnterLot2))
                    {
                        throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT2.ToString());
                    }
                }

                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if (string.Compare(location.Code.CodeValue, targetIndicationDetail.Location.Code.CodeValue, true) != 0
                        && targetIndicationDetail.Location.Code.CodeValue != "")
                    {
                        throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
                    }
                }

                // Status is part of the check only when the settings let normal shipments pick a
                // status, or when the slip is not a normal one.
                if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.NORMAL)
                {
                    // The status must match the confirmed line exactly, with case ignored. A blank
                    // status gets no allowance.
                    if (string.Compare(status.Code.CodeValue, targetIndicationDetail.StockStatus.Code.CodeValue, true) != 0)
                    {
                        throw new Exception(ErrInfo.ErrCode.UNMATCH_STOCKSTATUS.ToString());
                    }
                }
            }

            List<ShipmentIndicationSlipDetail> lists = new List<ShipmentIndicationSlipDetail>();

            //指示明細情報取得（条件下段階毎に絞る検索）
            SlipDetailSearchCondition condition = new SlipDetailSearchCondition();

            condition.SlipNo = indicationSlip.SlipNo.ToString();
            condition.KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue;
            // The same condition object is reused and gains one criterion per stage: lot 1, then
            // lot 2, then location, then status. Each search is narrower than the one before. Lot
            // 1 is set even when lot 1 is not in use, so later stages still carry it.
            condition.Lot1 = lot1 == "" && enableBlankEnterLot1 ? null : lot1;

            // ロット１
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                // Each enabled stage overwrites detailList. The list left behind comes from the
                // last enabled stage.
                lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
                detailList = DetailExtractionLot1(lists, lot1);
            }

            condition.Lot2 = lot2 == "" && enableBlankEnterLot2 ? null : lot2;

            // ロット２
            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
                detailList = DetailExtractionLot2(lists, lot2);
            }

            // The location goes into the condition even when locations are not in use, so later
            // searches carry it.
            condition.LocationCode = location.Code.CodeValue;

            // ロケーション
            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
                detailList = DetailExtractionLocation(lists, location.Code.CodeValue);
            }

            // 在庫状態
            if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.NORMAL)
            {
                // 条件に在庫状態追加
                condition.StockStatusCode = status.Code.CodeValue;
                lists = ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, condition);
                detailList = DetailExtractionStockStatus(lists, status.Code.CodeValue);
            }

        }
        catch (Exception ex)
        {
            // When no line has been confirmed, a failure leaves an empty list instead of a partly
            // narrowed one. A confirmed line keeps its list.
            if (targetIndicationDetailNo == 0)
                detailList = new List<ShipmentIndicationSlipDetail>();
            throw ex;
        }
    }

    /// <summary>
    /// 抽出した出荷指示MT明細のリスト数によって実行される処理
    /// </summary>
    /// <param name="detailListCount" > リスト数</param>
    private void Detailfixed(int detailListCount)
    {
        // １行目：一行の場合や、確認作業抽出の場合
        // 確定登録回数で出荷済み以下
        if (
            (detailListCount == 1) ||
            (
                (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable || indicationSlip.SlipType != ShipmentIndicationSlipType.NORMAL) && pageStatus == PageStatus.StockStatusInput ||
                 pageStatus == PageStatus.QuantityInput)
           )
        {
            //対象の出荷指示MT明細
            targetIndicationDetail = new IndicationSlipDetail();
            // Assumes detailList holds at least one line. The first line becomes the confirmed
            // target, and targetIndicationDetailNo becomes non-zero, which turns on the mismatch
            // checks in the Check methods.
            targetIndicationDetail.DetailNo = targetIndicationDetailNo = detailList[0].DetailNo;
            targetIndicationDetail.Article = detailList[0].Article;
            targetIndicationDetail.Lot = detailList[0].Lot;
            targetIndicationDetail.Lot2 = detailList[0].Lot2;
            targetIndicationDetail.Location = detailList[0].Location;
            targetIndicationDetail.StockStatus = detailList[0].StockStatus;
            targetIndicationDetail.Quantity = detailList[0].Quantity;
            targetIndicationDetail.UndoneRealQuantity = detailList[0].UndoneRealQuantity;

            //出荷明細情報画像取得
            if ((vmodel.SystemSettings.SearchConditionShowPicture &&
                CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article) != "" &&
                ArticleNameLabel.Text == ""))
            {


            }
            else
            {//画像設定項目OFF
                if (vcHelper.resultDetail.Article != null)
                {

                    if (targetIndicationDetailNo > 0)
                    {
                        // Once a line is confirmed, its own article name is shown. Otherwise the
                        // scanned article's name is used.
                        ArticleNameLabel.Text = targetIndicationDetail.Article.ShortNameOrCombinedName;
                    }
                    else
                    {
                        ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
                    }
                }
            }

            ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;

            // When blank lot entry is allowed and the field was left empty, the confirmed line's
            // lot is written into both the entry and the result detail. Later searches then use
            // the real lot.
            if (Lot1Entry.Text == "" && vmodel.SystemSettings.EnableBlankEnterLot1)
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot = targetIndicationDetail.Lot;
            }
            if (Lot2Entry.Text == "" && vmodel.SystemSettings.EnableBlankEnterLot2)
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2 = targetIndicationDetail.Lot2;
            }
        }
        else
        {
            // While inspection is not in progress, a match count other than one drops the
            // confirmed line, so the mismatch checks stop applying.
            if (!isInspectionWorking && targetIndicationDetailNo > 0)
            {
                targetIndicationDetailNo = 0;
                targetIndicationDetail = new IndicationSlipDetail();

            }

            //出荷明細情報画像取得
            if (vcHelper.resultDetail.Article != null)
            {

                if (targetIndicationDetailNo > 0)
                {
                    ArticleNameLabel.Text = targetIndicationDetail.Article.ShortNameOrCombinedName;
                }
                else
                {
                    ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
                }
            }
            if(targetIndicationDetailNo > 0)
            {
                ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit; 
            }
            else
            {
                // With no confirmed line, the unit comes from the scanned article, and that
                // article is read without a null check.
                ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
            }

        }
    }

    /// <summary>
    /// キーコードで絞り込む
    /// </summary>
    /// <param name="list">ShipmentIndicationSlipDetailリスト</param>
    /// <param name="keyCode">キーコード</param>
    /// <returns>絞り込みしたリスト</returns>
    private List<ShipmentIndicationSlipDetail> DetailExtractionKeyCode(List<ShipmentIndicationSlipDetail> list, string keyCode)
    {
        //一致したERPNO
        List<ShipmentIndicationSlipDetail> detailStock = new List<ShipmentIndicationSlipDetail>();
        //一致したERPNOの中から未出荷と過剰を抽出
        List<ShipmentIndicationSlipDetail> detailExtraction = new List<ShipmentIndicationSlipDetail>();

        //keycodeで絞り込む
        foreach (var item in list)
        {
            if (string.Compare(item.Article.Barcode.CodeValue, keyCode, true) == 0)
            {
                detailStock.Add(item);

                if (!item.IsDone && !item.IsShortageDone)
                {
                    detailExtraction.Add(item);
                }
            }
        }
        //keyコードの一致が0件
        if (detailStock.Count == 0)
        {

            // Thrown when no line on this order carries the scanned barcode, whether the lines are
            // open or finished.
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString());
        }
        else if (detailStock.Count == 1)
        {//keyコードの一致が1件

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                // Thrown when the only matching line is already done or closed as short.
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            // With exactly one match, the list returned holds that line, and the check above
            // guarantees it is still open.
            return detailStock;
        }
        else if (detailStock.Count > 1)
        {//複数件一致

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            // With several matches, only the lines that are neither done nor closed as short are
            // returned, so finished lines drop out of later narrowing.
            return detailExtraction;
        }
        return null;
    }

    /// <summary>
    /// ロット１で絞り込む
    /// </summary>
    /// <param name="list">ShipmentIndicationSlipDetailリスト</param>
    /// <param name="lot1">ロット１</param>
    /// <returns>絞り込みしたリスト</returns>
    private List<ShipmentIndicationSlipDetail> DetailExtractionLot1(List<ShipmentIndicationSlipDetail> list, string lot1)
    {
        //一致したERPNO
        List<ShipmentIndicationSlipDetail> detailStock = new List<ShipmentIndicationSlipDetail>();
        //一致したERPNOの中から未出荷と過剰を抽出
        List<ShipmentIndicationSlipDetail> detailExtraction = new List<ShipmentIndicationSlipDetail>();

        var enableBlankEnterLot1 = vmodel.SystemSettings.EnableBlankEnterLot1;

        //lot1で絞り込む
        foreach (var item in list)
        {
            // A line with no lot 1 matches any scanned lot, and when blank entry is allowed an
            // empty scan matches every line. The comparison ignores case.
            if (string.Compare(item.Lot, lot1, true) == 0 || item.Lot == "" || (enableBlankEnterLot1 && lot1 == ""))
            {
                detailStock.Add(item);

                if (!item.IsDone && !item.IsShortageDone)
                {
                    detailExtraction.Add(item);
                }
            }
        }
        //lot1の一致が0件
        if (detailStock.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT1.ToString());
        }
        else if (detailStock.Count == 1)
        {//lot1の一致が1件

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            return detailStock;
        }
        else if (detailStock.Count > 1)
        {//複数件一致

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            return detailExtraction;
        }
        return null;
    }

    /// <summary>
    /// ロット２で絞り込む
    /// </summary>
    /// <param name="list">ShipmentIndicationSlipDetailリスト</param>
    /// <param name="lot2">ロット２</param>
    /// <returns>絞り込みしたリスト</returns>
    private List<ShipmentIndicationSlipDetail> DetailExtractionLot2(List<ShipmentIndicationSlipDetail> list, string lot2)
    {
        //一致したERPNO
        List<ShipmentIndicationSlipDetail> detailStock = new List<ShipmentIndicationSlipDetail>();
        //一致したERPNOの中から未出荷と過剰を抽出
        List<ShipmentIndicationSlipDetail> detailExtraction = new List<ShipmentIndicationSlipDetail>();

        var enableBlankEnterLot2 = vmodel.SystemSettings.EnableBlankEnterLot2;

        //lot2で絞り込む
        foreach (var item in list)
        {
            // Same wildcard rules as lot 1: a line with no lot 2 matches any value, and an empty
            // scan matches all lines when blank entry is allowed.
            if (string.Compare(item.Lot2, lot2, true) == 0 || item.Lot2 == "" || (enableBlankEnterLot2 && lot2 == ""))
            {
                detailStock.Add(item);

                if (!item.IsDone && !item.IsShortageDone)
                {
                    detailExtraction.Add(item);
                }
            }
        }
        //lot2の一致が0件
        if (detailStock.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT2.ToString());
        }
        else if (detailStock.Count == 1)
        {//lot2の一致が1件

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            return detailStock;
        }
        else if (detailStock.Count > 1)
        {//複数件一致

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            return detailExtraction;
        }
        return null;
    }

    /// <summary>
    /// ロケーションで絞り込む
    /// </summary>
    /// <param name="list">ShipmentIndicationSlipDetailリスト</param>
    /// <param name="location">ロケーション</param>
    /// <returns>絞り込みしたリスト</returns>
    private List<ShipmentIndicationSlipDetail> DetailExtractionLocation(List<ShipmentIndicationSlipDetail> list, string location)
    {
        //一致したERPNO
        List<ShipmentIndicationSlipDetail> detailStock = new List<ShipmentIndicationSlipDetail>();
        //一致したERPNOの中から未出荷と過剰を抽出
        List<ShipmentIndicationSlipDetail> detailExtraction = new List<ShipmentIndicationSlipDetail>();

        //Locationで絞り込む
        foreach (var item in list)
        {
            // A line with no location code matches any scanned location. Unlike the lot filters,
            // an empty scan gets no special treatment here.
            if (string.Compare(item.Location.LocationCode.CodeValue, location, true) == 0
                 || item.Location.LocationCode.CodeValue == "")
            {
                detailStock.Add(item);

                if (!item.IsDone && !item.IsShortageDone)
                {
                    detailExtraction.Add(item);
                }
            }
        }
        //Locationの一致が0件
        if (detailStock.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
        }
        else if (detailStock.Count == 1)
        {//Locationの一致が1件

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            return detailStock;
        }
        else if (detailStock.Count > 1)
        {//複数件一致

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            int dtCnt = detailExtraction.Count;

            if (dtCnt == 1)
            {
                return detailExtraction;
            }
            else if (dtCnt > 1)
            {
                //出荷出庫
                if (indicationSlip.SlipType == ShipmentIndicationSlipType.NORMAL)
                {
                    // On a normal slip, several open lines at one location are cut down to the
                    // first, so the caller sees a single candidate. Other slip types keep them
                    // all, and a later step must choose.
                    return detailExtraction.Take(1).ToList();
                }
                else
                {
                    return detailExtraction;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 在庫状態で絞り込む
    /// </summary>
    /// <param name="list">ShipmentIndicationSlipDetailリスト</param>
    /// <param name="stockStatusCode">在庫状態Code</param>
    /// <returns>絞り込みしたリスト</returns>
    private List<ShipmentIndicationSlipDetail> DetailExtractionStockStatus(List<ShipmentIndicationSlipDetail> list, string stockStatusCode)
    {
        //一致したERPNO
        List<ShipmentIndicationSlipDetail> detailStock = new List<ShipmentIndicationSlipDetail>();
        //一致したERPNOの中から未出荷と過剰を抽出
        List<ShipmentIndicationSlipDetail> detailExtraction = new List<ShipmentIndicationSlipDetail>();

        //在庫状態で絞り込む
        foreach (var item in list)
        {
            // Stock status has no blank wildcard. The line's status must equal the scanned status,
            // ignoring case.
            if (string.Compare(item.StockStatus.Code.CodeValue, stockStatusCode, true) == 0)
            {
                detailStock.Add(item);

                if (!item.IsDone && !item.IsShortageDone)
                {
                    detailExtraction.Add(item);
                }
            }
        }
        //StockStatusの一致が0件
        if (detailStock.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_STOCKSTATUS.ToString());
        }
        else if (detailStock.Count == 1)
        {//StockStatusの一致が1件

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            return detailStock;
        }
        else if (detailStock.Count > 1)
        {//複数件一致

            //出荷済みはない
            if (detailExtraction.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }

            int dtCnt = detailExtraction.Count;
            if (dtCnt == 1)
            {
                return detailExtraction;
            }
            else if (dtCnt > 1)
            {
                //出荷出庫
                return detailExtraction.Take(1).ToList();
            }
        }
        return null;
    }

    /// <summary>
    /// ページを戻る
    /// </summary>
    private void PopAsync()
    {
        // 値判定を終わらせるため、ここに記述
        AllClear();

        // プロパティ変更イベント削除
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        // ページ非表示前処理
        vcHelper.ViewUnloaded();

        // 前のページに戻る
        Navigation.PopAsync(false);

        // Invoked right after the pop starts, without waiting for the navigation to finish.
        OnPageResult?.Invoke();
    }
}
