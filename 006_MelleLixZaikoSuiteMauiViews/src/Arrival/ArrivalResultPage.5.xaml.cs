using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Services;
using MelleLix.ZaikoSuite.Maui.UIControls;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Plugin.Maui.Audio;
using BarcodeScanning;
using FFImageLoading.Maui;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalResultPage : ContentPage, IBasePage
{
    #region 入荷仮伝リストからの戻り
	private void InputSlipListResult()
	{
		if (vmodel.SlipDict["Q_ArrivalSlip"] != null)
		{
			arrivalResultSlip = vmodel.SlipDict["Q_ArrivalSlip"] as ArrivalResultSlip;
		}

		if (vmodel.SlipDetailListOfDict["Q_ArrivalSlip"] != null)
		{
			arrivalResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ArrivalSlip"];
		}

		// After a retry the half-entered item, lot, location, status and quantity are wiped and
		// input restarts at the item field.
		if (isRetry)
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

		// 明細カウンターの表示
		count = arrivalResultSlip.Details.Count;
		// The counter is capped at 999 lines; for example 1200 lines shows "999行", and zero lines
		// shows nothing.
		var c = Math.Min(count, 999);
		CounterLabel.Text = (c > 0) ? $"{c}行" : "";

		SlipDetail detail;
		// Edit mode only when a detail was handed back with a non-empty barcode; otherwise the
		// page keeps its current status.
		if (vmodel.SlipDetailDict.TryGetValue("Q_ArrivalSlip", out detail) && detail != null
			&& detail.Article.Barcode.CodeValue != "")
		{
			vmodel.DetailNo = detail.DetailNo;
			// Works on a copy so edits are not written into the slip's line list until saved.
			vcHelper.resultDetail = detail.Clone() as SlipDetail;

			DispArticle();

			// 注意情報
			if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled
				&& vcHelper.resultDetail.Article.AttentionMessageCommon != "")
			{
				// Stored messages mark line breaks with "[CRLF]", replaced here by the platform
				// newline.
				AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
				AttentionMessageCommonLabel.IsVisible = true;
			}

			if (vmodel.SystemSettings.HT_AttentionMessageArrivalEnabled
				&& vcHelper.resultDetail.Article.AttentionMessageArrival != "")
			{
				AttentionMessageArrivalLabel.Text = vcHelper.resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", Environment.NewLine);
				AttentionMessageArrivalLabel.IsVisible = true;
			}

			// 品目画像
			string articleImageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
			if (vmodel.SystemSettings.SearchConditionShowPicture && articleImageURL != "")
			{
				ArticleNameLabel.MaxLines = 4;
				ArticleBorder.IsVisible = true;
				ArticleImage.IsVisible = true;

				ArticleImage.Source = articleImageURL;
			}
			else
			{
				ArticleBorder.IsVisible = false;
				ArticleImage.IsVisible = false;

				ArticleImage.Source = null;
			}

			ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
			vcHelper.ArticleInputITFJANbowlData = "";

			// ロット		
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
				// Keeps the loaded location so a later change can be compared against the
				// original.
				locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;
			}

			stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
			DispQuantity();

			// Clearing the handed-back detail stops the same line being reopened for editing on
			// the next return.
			vmodel.SlipDetailDict["Q_ArrivalSlip"] = null;
			operatingMode = Mode.Edit;

			// When stock status is selectable, focus goes to it first; if the code is not in the
			// list, the detail's own name is shown.
			if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
			{
				StockStatus target = vcHelper.stockStatusList.FirstOrDefault(x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
				StockStatusEntry.Text = target != null ? target.Name : vcHelper.resultDetail.StockStatus.Name;
				StockStatusInputActivation();
			}
			else
			{
				QuantityInputActivation(false);
			}

			return;
		}

		EnableControls(pageStatus);
	}
    #endregion

    #region 画面の遷移
	private void PopAsync()
	{
		AllClear();

		// Unsubscribes before popping so the departed page no longer reacts to shared view-model
		// changes.
		vmodel.PropertyChanged -= Vmodel_PropertyChanged;
		vcHelper.ViewUnloaded();

		Navigation.PopAsync(false);
		// The caller's callback runs after the pop is started, without waiting for it to finish.
		OnPageResult?.Invoke();
	}
	#endregion

    #region 各入力要素に値を転送する
	private void loadDefaultValues()
	{
		initialSupplierCode = Preferences.Get("InitialSupplierCode", "");
	}
    #endregion
}
