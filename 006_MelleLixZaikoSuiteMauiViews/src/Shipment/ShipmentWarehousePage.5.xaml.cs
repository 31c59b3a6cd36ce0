using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentWarehousePage : ContentPage, IBasePage
{
    #region スリップ一覧結果
    //--------------------------
    // スリップ一覧結果
    //--------------------------
    private void InputSlipListResult()
    {
        //出荷スリップ
        if (vmodel.SlipDict["Q_ShipmentSlip"] is not null)
        {
            shipmentResultSlip = vmodel.SlipDict["Q_ShipmentSlip"] as ShipmentResultSlip;
        }
        //出荷スリップ明細
        if (vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] is not null)
        {
            shipmentResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ShipmentSlip"];
        }

        //リトライの場合はここで画面初期化（正常時は終了処理している）
        if(isRetry)
        {
            // A fresh detail and cleared entries ensure a retry never carries the previous line's
            // lot, location, status or quantity into the next edit.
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

        //件数
        count = shipmentResultSlip.Details.Count;
        // The counter shows at most 999 lines; a slip with 1200 lines still reads "999行", and an
        // empty slip leaves the label blank.
        int listCount = Math.Min(count, 999);
        CounterLabel.Text = $"{(listCount > 0 ? $"{listCount}行" : "")}";

        //品番バーコード指示
        if (vmodel.SlipDetailDict.TryGetValue("Q_ShipmentSlip", out SlipDetail scanSlipDetail)
            && scanSlipDetail is not null
            &&  scanSlipDetail.Article.Barcode.CodeValue != "")
        {
            vmodel.DetailNo = scanSlipDetail.DetailNo;
            // 明細を取得
            vcHelper.resultDetail = scanSlipDetail.Clone() as SlipDetail;

            //表示
            DispArticle();

            //注意事項
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // Stored messages mark line breaks with the literal token "[CRLF]", which is
                // turned into real newlines for display.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
            {
                AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageShipmentLabel.IsVisible = true;
            }

            // 現品票画像の表示
            string ImageUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && ImageUrl != "")
            {
                //品番画像MaxLineを4行に変更
                ArticleNameLabel.MaxLines = 4;
                
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                //★CachedImageで画像ダウンロード
                ArticleImage.Source = ImageUrl;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                // Clearing the source stops a picture from an earlier line staying on screen when
                // this line has no image or pictures are turned off.
                ArticleImage.Source = null;
            }

            //品番
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            //梱数ITF読込データ
            vcHelper.ArticleInputITFJANbowlData = "";

            //ロット
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot;
            }
            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2;
            }

            //ロケーション
            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
                // A separate copy of the line's location code is kept as the default, apart from
                // the entry text, which the user may edit.
                locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;
            }

            //数量
            stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
            DispQuantity();

            //バーコード読取りデータクリア
            vmodel.SlipDetailDict["Q_ShipmentSlip"] = null;

            //編集モード
            operatingMode = Mode.Edit;

            //在庫状態
            string codeValue = vcHelper.resultDetail.StockStatus.Code.CodeValue;
            //在庫状態遷移のセット（在庫状態の値を変更しないためブールも渡す）
            SearchStockTransition(false);

            // SearchStockTransition may overwrite the stock status code, so the scanned value is
            // saved beforehand and put back here to keep the line's original status.
            vcHelper.resultDetail.StockStatus.Code.CodeValue = codeValue;

            var workStockStatus = stockStatusAllObjectList.FirstOrDefault(x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            StockStatusEntry.Text = workStockStatus is not null ? workStockStatus.Name : vcHelper.resultDetail.StockStatus.Name;

            //在庫状態入力アクティベート
            StockStatusInputActivation();

            // Returning here skips EnableControls, so a scanned line leaves
            // StockStatusInputActivation in charge of which controls are active.
            return;
        }

        //ボタン活性化
        EnableControls(pageStatus);

    }

    private void PopAsync()
    {
        // The handler is detached before leaving so this page no longer reacts to view model
        // changes after it is popped.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        // The result callback runs after navigation has started, and only when a listener is
        // attached.
        OnPageResult?.Invoke();
    }
    #endregion スリップ一覧結果
}
