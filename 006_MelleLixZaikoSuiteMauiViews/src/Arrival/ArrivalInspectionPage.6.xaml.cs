using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels;
using MemoryToolkit.Maui;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

/// <summary>
/// 入荷検品画面クラス
/// </summary>
public partial class ArrivalInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    /// <summary>
    /// 商品の入力内容に関する処理を行います
    /// </summary>
    /// <param name="article">商品</param>
    void CheckInputArticle(Article article, Action postProcess)
    {
        //
        // 必要な伝票明細があるかチェック
        // 
        if (targetIndicationDetailNo > 0 && string.Compare(
            article.Barcode.CodeValue,
            targetIndicationDetail.Article.Barcode.CodeValue,
            true) != 0 && targetIndicationDetail.Article.Barcode.CodeValue != "")
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
        }
        //
        // ここで検索して、ステータスの範囲内のものを数え、指示伝票数と指示伝票明細数で
        // 画面遷移を振り分ける

        // 検索条件の設定
        SlipDetailSearchCondition sdSearchCondition = new()
        {
            SlipNo = indicationSlip.SlipNo.ToString(),
            KeyCode = article.Barcode.CodeValue
        };
        //
        // 伝票を伝票明細あわせて検索する
        List<ArrivalIndicationSlipDetail> indicationSlipDetails = ZSAPIAccess.ArrivalIndication_SearchDetail2(
            vmodel.LoginStatus, sdSearchCondition);
        // The search result is filtered again on the client; the filter throws when nothing usable
        // remains, so detailList is replaced only on success and postProcess runs only then.
        detailList = DetailExtractionKeyCode(indicationSlipDetails, article.Barcode.CodeValue);
        postProcess.Invoke();

    }

    /// <summary>
    /// LOT1の入力内容に関する処理を行います
    /// </summary>
    /// <param name="lot1">LOT1</param>
    void CheckInputLot1(string lot1)
    {
        try
        {
            bool chkOK = vmodel.SystemSettings.AIEnableBlankEnterLot1;

            // An input lot differing from the fixed line's lot is rejected unless that lot is
            // empty or the input is blank and blank Enter is allowed.
            if (targetIndicationDetailNo > 0 && string.Compare(
                lot1,
                targetIndicationDetail.Lot,
                 true) != 0 && targetIndicationDetail.Lot != "" && !(lot1 == "" && chkOK))
            {
                throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT1.ToString());
            }

            // 検索条件の設定
            SlipDetailSearchCondition sdSearchCondition = new()
            {
                SlipNo = indicationSlip.SlipNo.ToString(),
                KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue,
                Lot1 = (lot1 == "" && chkOK) ? null : lot1
            };
            //
            // 伝票を伝票明細あわせて検索する
            List<ArrivalIndicationSlipDetail> indicationSlipDetails = ZSAPIAccess.ArrivalIndication_SearchDetail2(
                vmodel.LoginStatus, sdSearchCondition);
            detailList = DetailExtractionLot1(indicationSlipDetails, lot1);
        }
        catch (Exception)
        {
            throw;
        }
    }


    /// <summary>
    /// LOT2の入力内容に関する処理を行います
    /// </summary>
    /// <param name="lot2">LOT2</param>
    void CheckInputLot2(string lot2)
    {
        try
        {
            bool chkOK1 = vmodel.SystemSettings.AIEnableBlankEnterLot1;
            bool chkOK2 = vmodel.SystemSettings.AIEnableBlankEnterLot2;

            if (targetIndicationDetailNo > 0 && string.Compare(
                lot2,
                targetIndicationDetail.Lot2,
                 true) != 0 && targetIndicationDetail.Lot2 != "" && !(lot2 == "" && chkOK2))
            {
                throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT2.ToString());
            }

            // 検索条件の設定
            SlipDetailSearchCondition sdSearchCondition = new()
            {
                SlipNo = indicationSlip.SlipNo.ToString(),
                KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue,
                Lot1 = ((vcHelper.resultDetail.Lot == "" && chkOK1)? null : vcHelper.resultDetail.Lot),
                Lot2 = ((lot2 == "" && chkOK2) ? null : lot2)

            };
            //
            // 伝票を伝票明細あわせて検索する
            List<ArrivalIndicationSlipDetail> indicationSlipDetails = ZSAPIAccess.ArrivalIndication_SearchDetail2(
                vmodel.LoginStatus, sdSearchCondition);
            detailList = DetailExtractionLot2(indicationSlipDetails, lot2);
        }
        catch (Exception)
        {
            throw;
        }
    }


    /// <summary>
    /// ロケーションの入力内容に関する処理を行います
    /// </summary>
    /// <param name="location">ロケーション</param>
    void CheckInputLocation(Location location)
    {
        try
        {
            // The location is matched against the fixed line before the master lookup, so a
            // mismatch is reported before a missing master entry.
            if (targetIndicationDetailNo > 0 && string.Compare(
                location.Code.CodeValue,
                targetIndicationDetail.Location.Code.CodeValue,
                 true) != 0 && targetIndicationDetail.Location.Code.CodeValue != "")
            {
                throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
            }

            //
            // 必要な伝票明細があるかチェック
            // 

            var res = ZSAPIAccess.Location_Select(
                vmodel.LoginStatus,vmodel.LoginStatus.Warehouse.Code as WarehouseCode, location.Code as LocationCode);
            // A location absent from the master for the login warehouse is rejected before any
            // slip search.
            if (res == null)
            {
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_LOCATION.ToString());
            }
            else
            {
                bool chkOK1,chkOK2;
                SlipDetailSearchCondition sdSearchCondition;
                List<ArrivalIndicationSlipDetail> indicationSlipDetails;

                chkOK1 = vmodel.SystemSettings.AIEnableBlankEnterLot1;
                chkOK2 = vmodel.SystemSettings.AIEnableBlankEnterLot2;

                // 検索条件の設定
                sdSearchCondition = new()
                {
                    SlipNo = indicationSlip.SlipNo.ToString(),
                    KeyCode = vcHelper.resultDetail.Article.Barcode.CodeValue,
                    Lot1 = ((vcHelper.resultDetail.Lot == "" && chkOK1) ? null : vcHelper.resultDetail.Lot),
                    Lot2 = ((vcHelper.resultDetail.Lot2 == "" && chkOK2) ? null : vcHelper.resultDetail.Lot2),
                    LocationCode = location.Code.CodeValue
                };
                //
                // 伝票を伝票明細あわせて検索する
                indicationSlipDetails = ZSAPIAccess.ArrivalIndication_SearchDetail2(
                    vmodel.LoginStatus, sdSearchCondition);
                detailList = DetailExtractionLocation(indicationSlipDetails, location.Code.CodeValue);
            }
        }

        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// 対象となる伝票明細を確定し、表示を更新します
    /// </summary>
    /// <param name="detailListCount">伝票明細の件数</param>
    void Detailfixed(int detailListCount)
    {
        // A line is fixed when exactly one remains, and also in the stock-status or quantity input
        // states, where the first line of the list is taken even if several remain.
        if (detailListCount == 1 || (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable
            && pageStatus == PageStatus.StockStatusInput) ||
            pageStatus == PageStatus.QuantityInput)
        {
            targetIndicationDetail = new();
            // The line number is copied into both the field and the new detail, so later checks
            // that test targetIndicationDetailNo > 0 compare input against this line.
            targetIndicationDetail.DetailNo = 
                targetIndicationDetailNo = detailList[0].DetailNo;
            targetIndicationDetail.Article = detailList[0].Article;
            targetIndicationDetail.Lot = detailList[0].Lot;
            targetIndicationDetail.Lot2 = detailList[0].Lot2;
            targetIndicationDetail.Location = detailList[0].Location;
            targetIndicationDetail.StockStatus = detailList[0].StockStatus;
            targetIndicationDetail.Quantity = detailList[0].Quantity;
            targetIndicationDetail.UndoneRealQuantity = detailList[0].UndoneRealQuantity;

            // The name label is left alone only when pictures are shown, an image URL exists and
            // the label is still empty.
            if (!vmodel.SystemSettings.SearchConditionShowPicture ||
                CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article) == "" || ArticleNameLabel.Text != "")
            {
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
            }

            ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;
            // A lot left blank under the blank Enter setting is filled from the fixed line, so
            // later searches use the line's real lot and not a null wildcard.
            if (Lot1Entry.Text == "" && vmodel.SystemSettings.AIEnableBlankEnterLot1)
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot = targetIndicationDetail.Lot;
            }
            if (Lot2Entry.Text == "" && vmodel.SystemSettings.AIEnableBlankEnterLot2)
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2 = targetIndicationDetail.Lot2;
            }

        }
        else
        {

            //
            // 検品作業中でなければ、対象となる指示伝票明細をクリアする
            //
            if (!isInspectionWorking && targetIndicationDetailNo > 0)
            {
                targetIndicationDetailNo = 0;
                targetIndicationDetail = new();
            }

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
            //
            if (targetIndicationDetailNo > 0)
            {
                ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;
            }
            else
            {
                // With no fixed line the unit comes from the scanned item, so resultDetail.Article
                // must be set here; it is not checked for null as the name is.
                ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
            }
        }
    }

    /// <summary>
    /// 商品が一致する明細のみを残す
    /// </summary>
    List<ArrivalIndicationSlipDetail> DetailExtractionKeyCode(List<ArrivalIndicationSlipDetail> list,string keyCode)
    {
        List<ArrivalIndicationSlipDetail> detailList = new();
        List<ArrivalIndicationSlipDetail> lst1items = new();

        int count = list.Count;

        foreach (var item in list)
        {
            if (string.Compare(item.Article.Barcode.CodeValue,keyCode,true) == 0)
            {
                detailList.Add(item);
                // A line counts as open only if it is neither done nor closed as short.
                if (!item.IsDone && !item.IsShortageDone)
                {
                    lst1items.Add(item);
                }
            }
        }

        // No matching line at all is reported as an item mismatch, which is kept apart from the
        // case where lines match but all are finished.
        if (detailList.Count == 0)
        {
            //
            // 商品がマッチしない場合、エラーにする
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString());
        }

        // With one matching line it is returned as matched, but only if it is still open; with
        // several, only the open ones are returned, so lines done or closed as short never reach
        // the caller.
        if (detailList.Count == 1)
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return detailList;
            }
        }
        else
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return lst1items;
            }
        }
    }


    /// <summary>
    /// LOT1が一致する明細のみを残す
    /// </summary>
    List<ArrivalIndicationSlipDetail> DetailExtractionLot1(List<ArrivalIndicationSlipDetail> list,string lot1)
    {
        List<ArrivalIndicationSlipDetail> detailList = new();
        List<ArrivalIndicationSlipDetail> lst1items = new();

        int count = list.Count;
        var chkEmpty = vmodel.SystemSettings.AIEnableBlankEnterLot1;

        foreach (var item in list)
        {
            // A line with an empty lot, or an empty input when blank Enter is allowed, passes the
            // filter; with blank Enter on, an empty lot1 keeps every line returned by the search.
            if (string.Compare(item.Lot, lot1, true) == 0 || 
                item.Lot == "" ||
                (chkEmpty && (lot1 == "")))
            {
                detailList.Add(item);
                if (!item.IsDone && !item.IsShortageDone)
                {
                    lst1items.Add(item);
                }    
            }
        }

        if (detailList.Count == 0)
        {
            //
            // LOT1がマッチしない場合、エラーにする
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT1.ToString());
        }

        if (detailList.Count == 1)
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return detailList;
            }
        }
        else
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return lst1items;
            }
        }
    }

    /// <summary>
    /// LOT2が一致する明細のみを残す
    /// </summary>
    List<ArrivalIndicationSlipDetail> DetailExtractionLot2(List<ArrivalIndicationSlipDetail> list,string lot2)
    {
        List<ArrivalIndicationSlipDetail> detailList = new();
        List<ArrivalIndicationSlipDetail> lst1items = new();

        int count = list.Count;
        var chkEmpty = vmodel.SystemSettings.AIEnableBlankEnterLot2;

        foreach (var item in list)
        {
            // Same rule as the lot1 filter: an empty line lot2, or an empty input with blank Enter
            // allowed for lot2, matches.
            if (string.Compare(item.Lot2, lot2, true) == 0 ||
                item.Lot2 == "" ||
                (chkEmpty && lot2 == ""))
            {
                detailList.Add(item);
                if (!item.IsDone && !item.IsShortageDone)
                {
                    lst1items.Add(item);
                }
           }
        }

        if (detailList.Count == 0)
        {
            //
            // LOT2がマッチしない場合、エラーにする
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOT2.ToString());
        }

        if (detailList.Count == 1)
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return detailList;
            }
        }
        else
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return lst1items;
            }
        }
    }

    /// <summary>
    /// ロケーションが一致する明細のみを残す
    /// </summary>
    List<ArrivalIndicationSlipDetail> DetailExtractionLocation(List<ArrivalIndicationSlipDetail> list,string location)
    {
        List<ArrivalIndicationSlipDetail> detailList = new();
        List<ArrivalIndicationSlipDetail> lst1items = new();

        int count = list.Count;

        foreach (var item in list)
        {
            // A line whose location code is empty matches any scanned location, so it survives
            // every location filter.
            if (string.Compare(item.Location.LocationCode.CodeValue, location, true) == 0 ||
                item.Location.LocationCode.CodeValue == "")
            {
                detailList.Add(item);
                if (!item.IsDone && !item.IsShortageDone)
                {
                    lst1items.Add(item);
                }
            }
        }

        if (detailList.Count == 0)
        {
            //
            // ロケーションがマッチしない場合、エラーにする
            throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
        }

        if (detailList.Count == 1)
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else
            {
                return detailList;
            }
        }
        else
        {
            if (lst1items.Count == 0)
            {
                throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY.ToString());
            }
            else if (lst1items.Count == 1)
            {
                //
                // 単独明細の場合はそのままにしておく
                //
                return lst1items;
            }
            else
            {
                if (indicationSlip.SlipType == ArrivalIndicationSlipType.明細型)
                {
                    //
                    // 先頭の1件のみを対象とする
                    //
                    List<ArrivalIndicationSlipDetail> retList = new();
                    // Only on a 明細型 slip is the list cut to its first open line; for example,
                    // three open lines at one location leave just the first, so the later lines
                    // are not offered for this scan.
                    retList.Add(lst1items.Take(1).ToList()[0]);
                    return retList;
                }
                else
                {
                    return lst1items;
                }
            }
        }
    }
    /// <summary>
    /// ポップして画面から抜け出す
    /// </summary>
    void PopAsync()
    {
        // The screen is cleared and unhooked from the view model before leaving, so no property
        // change updates a page that is gone.
        AllClear();
        
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();

        // The pop is not awaited, so the caller's callback can run before the page has left the
        // stack.
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }
}
