using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using System;
using System.Linq;
using MemoryToolkit.Maui;


#if ANDROID
using MelleLix.ZaikoSuite.Maui.Platforms.Android;
#endif

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment
{
    public partial class ShipmentResultPage : ContentPage, IBasePage
    {
        /// <summary>
        /// 出庫伝票
        /// </summary>
        private void InputSlipListResult()
        {
            if (vmodel.SlipDict["Q_ShipmentSlip"] != null)
            {
                shipmentResultSlip = vmodel.SlipDict["Q_ShipmentSlip"] as ShipmentResultSlip;
            }
            if (vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] != null)
            {
                shipmentResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ShipmentSlip"];
            }

            if (isRetry)
            {
                vcHelper.resultDetail = new();

                // 表示クリア（商品情報）
                ArticleDispClear();

                // 表示クリア（入力系）
                Lot1Entry.Text = "";
                Lot2Entry.Text = "";
                LocationEntry.Text = "";
                StockStatusEntry.Text = "";
                QuantityEntry.Text = "";
                ArticleInputActivation();

                isRetry = false;
            }

            // 行数カウンタ表示
            count = shipmentResultSlip.Details.Count;
            int countForDisp = Math.Min(count, 999);
            CounterLabel.Text = countForDisp > 0 ? string.Format("{0}行", countForDisp) : "";

            // １行目商品情報取得チェック ※行が存在しない場合は空
            SlipDetail sd;
            if (vmodel.SlipDetailDict.TryGetValue("Q_ShipmentSlip", out sd) && sd != null && sd.Article.Barcode.CodeValue != "")
            {
                vmodel.DetailNo = sd.DetailNo;
                vcHelper.resultDetail = sd.Clone() as SlipDetail;

                // 商品情報の表示
                DispArticle();

                // （HT用）注意メッセージ（全体）
                if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                {
                    this.AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                    this.AttentionMessageCommonLabel.IsVisible = true;
                }

                // （HT用）注意メッセージ（出庫）
                if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
                {
                    this.AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                    this.AttentionMessageShipmentLabel.IsVisible = true;
                }

                // 商品画像取得
                string imageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
                // 商品画像表示可
                if (vmodel.SystemSettings.SearchConditionShowPicture && imageURL != "")
                {
                    this.ArticleNameLabel.MaxLines = 4;
                    this.ArticleBorder.IsVisible = true;
                    this.ArticleImage.IsVisible = true;
                    this.ArticleImage.Source = imageURL;
                }
                else
                {
                    this.ArticleBorder.IsVisible = false;
                    this.ArticleImage.IsVisible = false;
                    this.ArticleImage.Source = null;
                }

                // 商品名称
                this.ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

                // 商品情報ITF（箱）の初期化
                vcHelper.ArticleInputITFJANbowlData = "";

                // 手持ち倉庫からロット１を表示・入力ON
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    this.Lot1Entry.Text = vcHelper.resultDetail.Lot;
                }

                // 手持ち倉庫からロット２を表示・入力ON
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    this.Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                }

                // 手持ち倉庫から保管場所を表示・入力ON
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    this.LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
                    this.locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;
                }

                // 在庫数
                stockQuantityString = vcHelper.resultDetail.Quantity.ToString();

                // 数量
                DispQuantity();

                // 詳細伝票を１行目で初期化
                vmodel.SlipDetailDict["Q_ShipmentSlip"] = null;

                operatingMode = Mode.Edit;

                // 出庫時の在庫状態は、システム区分で制御
                if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                {
                    string selectedStockStatusValue = vcHelper.resultDetail.StockStatus.Code.CodeValue;
                    // 在庫状態設定をアクティブに
                    SearchStockTransition(false);

                    vcHelper.resultDetail.StockStatus.Code.CodeValue = selectedStockStatusValue;
                    var stockStatus = stockStatusAllObjectList.FirstOrDefault(x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
                    StockStatusEntry.Text = stockStatus != null ? stockStatus.Name : vcHelper.resultDetail.StockStatus.Name;

                    this.StockStatusInputActivation();
                }
                else
                {
                    QuantityInputActivation(false);
                }
            }
            else     // 次の出庫対象がない場合
            {
                // 下部ボタンの有効無効
                EnableControls(pageStatus);
            }
        }

        /// <summary>
        /// ページを閉じる
        /// </summary>
        private void PopAsync()
        {
            this.AllClear();
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;
            vcHelper.ViewUnloaded();
            Navigation.PopAsync(false);

            OnPageResult?.Invoke();
        }

        private void loadDefaultValues()
        {
            // 最後に入力された取引先
            initialCustomerCode = Microsoft.Maui.Storage.Preferences.Get("InitialCustomerCode", "");
        }



    }
}
