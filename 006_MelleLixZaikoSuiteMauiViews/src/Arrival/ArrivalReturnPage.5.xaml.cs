using CommunityToolkit.Maui.Core.Primitives;
using CommunityToolkit.Maui.Extensions;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using System;
using System.Linq;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalReturnPage : ContentPage, IBasePage
{
    private void InputSlipListResult()
    {
        // 要求取得用スリップがあれば取得
        if (vmodel.SlipDict["Q_ArrivalSlip"] != null)
            arrivalResultSlip = vmodel.SlipDict["Q_ArrivalSlip"] as ArrivalResultSlip;
        if (vmodel.SlipDetailListOfDict["Q_ArrivalSlip"] != null)
            arrivalResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ArrivalSlip"];

        // On retry, reset the working detail and the input fields before the slip is shown again.
        if (isRetry == true)
        {
            vcHelper.resultDetail = new ResultSlipDetail();
            ArticleDispClear();
            Lot1Entry.Text = "";
            Lot2Entry.Text = "";
            LocationEntry.Text = "";
            StockStatusEntry.Text = "";
            QuantityEntry.Text = "";
            ArticleInputActivation();
            isRetry = false;
        }

        count = arrivalResultSlip.Details.Count;
        // The counter is capped at 999 lines, and it stays blank when there are no lines.
        int printNum = Math.Min(count, 999);
        CounterLabel.Text = printNum > 0 ? $"{printNum}行" : "";
        if (vmodel.SlipDetailDict.TryGetValue("Q_ArrivalSlip", out SlipDetail slipDetail) && slipDetail != null && slipDetail.Article.Barcode.CodeValue != "")
        {
            // 商品情報が渡された場合
            vmodel.DetailNo = slipDetail.DetailNo;
            // Edit a clone so changes on this screen do not touch the passed line until they are
            // saved.
            vcHelper.resultDetail = slipDetail.Clone() as SlipDetail;
            DispArticle();

            // 商品共通注意事項
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // The stored text marks line breaks as "[CRLF]", which is turned into real
                // newlines for display.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            var imageUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && imageUrl != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = imageUrl;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            vcHelper.ArticleInputITFJANbowlData = "";

            // ロットあり倉庫の場合
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot;
            }
            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2;
            }
            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
                // Keep the location shown at load so a changed location can be detected later.
                locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;    // 初期表示ロケ保持
            }

            // 初期表示保持
            stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
            DispQuantity();
            // Clear the passed line so a later call to this method does not reopen it in edit
            // mode.
            vmodel.SlipDetailDict["Q_ArrivalSlip"] = null;

            operatingMode = Mode.Edit;

            // 在庫情報取得
            // 渡された情報のままだと在庫状態遷移が不正しくなるのでとりなおし
            var stockStatusCodePassed = vcHelper.resultDetail.StockStatus.Code.CodeValue;
            // Re-reading stock data resets the status code, so the passed code is saved first and
            // written back after the lookup.
            SearchStockTransition(false);
            vcHelper.resultDetail.StockStatus.Code.CodeValue = stockStatusCodePassed;
            // Show the master name for the restored code; if it is not in the loaded list, fall
            // back to the name carried on the passed detail.
            var stockStatus = stockStatusAllObjectList.FirstOrDefault(x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            StockStatusEntry.Text = stockStatus != null ? stockStatus.Name : vcHelper.resultDetail.StockStatus.Name;

            StockStatusInputActivation();
        }
        else
        {
            // With no line passed in, the controls follow the current page status.
            EnableControls(pageStatus);
        }
    }
    private void PopAsync()
    {
        AllClear();
        // Unsubscribe before leaving so the view model no longer holds a reference to this page.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged; //解除しておかないと素朴なメモリリーク
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        // Report back only after the page has been cleared and popped.
        OnPageResult?.Invoke();
    }

    private void loadDefaultValues()
    {
        initialSupplierCode = Preferences.Get("InitialSupplierCode", "");
    }
}
