using Microsoft.Maui.Storage;
using Microsoft.Maui.Controls;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Maui.Core.Primitives;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Dialog;
using MelleLix.ZaikoSuite.Maui.Resources.Language;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

/// <summary>
/// 出荷返品スリップ用ページクラス
/// Shipment Return Slip Page Class
/// </summary>
public partial class ShipmentReturnPage : ContentPage, IBasePage
{
    #region Manupulate for view

    /// <summary>
    /// 渡されたデータをUIに反映する
    /// </summary>
    void InputSlipListResult()
    {
        if (vmodel.SlipDict["Q_ShipmentSlip"] != null)
        {
            shipmentResultSlip = vmodel.SlipDict["Q_ShipmentSlip"] as ShipmentResultSlip;
        }

        if (vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] != null)
        {
            shipmentResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ShipmentSlip"];
        }

        // A retry drops the previous detail and empties every input before the line count and the
        // next detail are applied.
        if (isRetry)
        {
            vcHelper.resultDetail = new ResultSlipDetail();

            //初期化
            ArticleDispClear();
            Lot1Entry.Text = "";
            Lot2Entry.Text = "";
            LocationEntry.Text = "";
            StockStatusEntry.Text = "";
            QuantityEntry.Text = "";

            ArticleInputActivation();
            isRetry = false;
        }

        count = shipmentResultSlip.Details.Count;

        // The count shown is capped at 999, and nothing is shown for zero lines. For example, 1200
        // lines displays "999行".
        int d1 = Math.Min(count, 999);
        CounterLabel.Text = d1 > 0 ? $"{d1}行" : "";


        // Only a detail with a non-empty article barcode is loaded for editing. Otherwise the page
        // falls back to the plain control state for the current page status.
        if (vmodel.SlipDetailDict.TryGetValue("Q_ShipmentSlip", out var tmpresultDetail) &&
            tmpresultDetail != null &&
            tmpresultDetail.Article.Barcode.CodeValue != "")
        {
            vmodel.DetailNo = tmpresultDetail.DetailNo;
            // Edits go to a clone, so the stored detail stays unchanged until it is saved.
            vcHelper.resultDetail = tmpresultDetail.Clone() as SlipDetail;
            DispArticle();
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            //商品画像
            string GetArticleImageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);

            if (vmodel.SystemSettings.SearchConditionShowPicture && GetArticleImageURL != "")
            {
                // The name gets up to four lines only when a picture is shown beside it.
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = GetArticleImageURL;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }

            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            #region ITF/nbowl
            vcHelper.ArticleInputITFJANbowlData = "";
            #endregion
            if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)))
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot;
            }

            if ((CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)))
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2;
            }

            if ((CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)))
            {
                LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
                // The loaded location code is kept as the default to compare with or restore
                // later.
                locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;
            }

            stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
            DispQuantity();

            // The pending detail is cleared after it is taken, so the same line is not loaded into
            // edit mode again on the next call.
            vmodel.SlipDetailDict["Q_ShipmentSlip"] = null;
            operatingMode = Mode.Edit;


            // The code is matched against the current stock status list so the list's name is
            // shown. When there is no match, the name stored on the detail is used instead.
            StockStatus StockStatus = vcHelper.stockStatusList.FirstOrDefault(x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            StockStatusEntry.Text = StockStatus != null ? StockStatus.Name : vcHelper.resultDetail.StockStatus.Name;

            StockStatusInputActivation();
        }
        else
        {
            //エラー（商品が未検索）のときに呼び出す
            EnableControls(pageStatus);
        }
    }

    /// <summary>
    /// Listeners are detached and the helper is unloaded before popping the page. The caller's
    /// result callback runs last.
    /// </summary>
    private void PopAsync()
    {
        AllClear();
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }
    #endregion

    private void loadDefaultValues()
    {
        // An empty string is used when no customer default has been saved.
        initialCustomerCode = Preferences.Get("InitialCustomerCode", "");
    }
}
