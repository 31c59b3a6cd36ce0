using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Xaml;

using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.BarcodeReader;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.Maui.Views.Inventory;
using MelleLix.ZaikoSuite.Maui.Views.Random;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;
public partial class LocationMovePage : ContentPage, IBasePage
{
	/// <summary>
	/// コントロールの使用可不可の切り替え
	/// </summary>
	/// <param name="status"></param>
	private void EnableControls(PageStatus status)
	{
		FooterMenuType skipButton = FooterMenuType.Space;
		FooterMenuType switchButton = FooterMenuType.Space;
		FooterMenuType calendarButton = FooterMenuType.Space;
        FooterMenuType previoutButton = FooterMenuType.Space;

        // Copy every entry into its read-only label on each refresh, so leaving a step shows the
        // value just typed.
        ArticleDisplayLabel.Text = ArticleEntry.Text;
		Lot1DisplayLabel.Text = Lot1Entry.Text;
		Lot2DisplayLabel.Text = Lot2Entry.Text;
		LocationDisplayLabel.Text = LocationEntry.Text;
		DestLocationDisplayLabel.Text = DestLocationEntry.Text;
		StockStatusDisplayLabel.Text = StockStatusEntry.Text;

		if (!string.IsNullOrEmpty(QuantityEntry.Text))
		{
			// If TryParse fails, d is 0, so text that is not a number shows as a zero Quantity
			// rather than the raw text.
			decimal d = new decimal();
			decimal.TryParse(QuantityEntry.Text, out d);
			DataModel.Common.Quantity q = (DataModel.Common.Quantity)d;
			QuantityDisplayLabel.Text = q.ToString();
		}
		else
		{
			QuantityDisplayLabel.Text = QuantityEntry.Text;
		}

		//アイコンボタンの表示
		if (vmodel.ScanButtonOff)
		{
			ArticleScanButton.IsVisible = false;//商品バーコード
			Lot1ScanButton.IsVisible = false;
			Lot2ScanButton.IsVisible = false;
			LocationScanButton.IsVisible = false;
			DestLocationScanButton.IsVisible = false;
		}
		else
		{
			ArticleScanButton.IsVisible = status == PageStatus.ArticleInput;//商品バーコード
			Lot1ScanButton.IsVisible = status == PageStatus.Lot1Input;
			Lot2ScanButton.IsVisible = status == PageStatus.Lot2Input;
			LocationScanButton.IsVisible = status == PageStatus.LocationSourceInput;
			DestLocationScanButton.IsVisible = status == PageStatus.LocationDestinationInput;
		}

		//数量のバーコードボタン非表示
		if (vmodel.ScanButtonOffQuantity)
		{
			QuantityScanButton.IsVisible = false;
		}
		else
		{
			QuantityScanButton.IsVisible = status == PageStatus.QuantityInput;
		}

		if (vmodel.SystemSettings.DisplayArticleCode)
		{
			//ボタン切り替えは商品コード優先
			ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
		}
		else
		{
            //商品情報に商品コードがある場合は、表示
			if (vcHelper.ArticleInputITFJANbowlData != "")
			{
				ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;   //ITFのテキストボックスは表示不要
			}
			else
			{
				ArticleCodeLabel.IsVisible = false;
			}
			ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput;
			ArticleNameLabel.IsVisible = status != PageStatus.ArticleInput;        //商品名称
		}

		InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
		ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;

		//在庫マイナス警告
		StockMinusLabel.IsVisible = status == PageStatus.StockQuantityCheck;
		StockMinusLabel.Text = "在庫マイナス！";
		// The list icon appears only after at least one move has been entered.
		InputListImage.IsVisible = count > 0;

		//モードによって背景とラベルを切り替え
		if (operatingMode == Mode.New)
		{
			TitleLabel.Text = "移動";
			ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("Transparent");
			ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("Transparent");
			DetailGrid1.Background = vmodel.GetResourceDictionaryColors("Transparent");
			DetailGrid2.Background = vmodel.GetResourceDictionaryColors("Transparent");
			ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
			// Once an article is chosen, a lot the article does not use gets the second gray frame
			// to mark it as not applicable.
			if ((status != PageStatus.ArticleInput) && (vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Disabled))
			{
				ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
			}
			else
			{
				ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
			}
			if ((status != PageStatus.ArticleInput) && (vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Disabled))
			{
				ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
			}
			else
			{
				ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
			}
		}
		else
		{
			TitleLabel.Text = "移動 - 修正中";
			ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			DetailGrid1.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			DetailGrid2.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
			ps.SetDrawble(Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
			ps.SetDrawble(Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
		}

		//ボタンの割り当て
		if (status == PageStatus.ArticleInput) { BackLabel.Text = "メニュー";	previoutButton = FooterMenuType.Menu; }
		else { BackLabel.Text = "戻る"; previoutButton = FooterMenuType.Back; }
		// In StockQuantityCheck, skipButton stays Space. The label reads 続行, but no Skip or
		// Register action is handed to the footer.
		if (status == PageStatus.ArticleInput) { SkipLabel.Text = "登録"; skipButton = FooterMenuType.Register; }
		else if (status == PageStatus.StockQuantityCheck) { SkipLabel.Text = "続行"; }
		else { SkipLabel.Text = "SKIP";	skipButton = FooterMenuType.Skip; }

		// The icon follows the same rule as the label: Register on article input, Skip icon in
		// every other step.
		var skipIconPath = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
		if (status == PageStatus.ArticleInput)
		{
			skipIconPath = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
		}
		SkipButton.Source = ImageSource.FromFile(skipIconPath.image);

		switchButton = FooterMenuType.InputChange;
		var switchInfo = CommonFunc.GetFotterImageAndTitle(switchButton);
		// Stock call is offered for the lot and location steps in both modes, but for stock status
		// only in New mode.
		if ((status == PageStatus.Lot1Input) || (status == PageStatus.Lot2Input) || (status == PageStatus.LocationSourceInput) || (status == PageStatus.LocationDestinationInput) || ((status == PageStatus.StockStatusInput) && (operatingMode== Mode.New)) )
		{
			switchButton = FooterMenuType.StockCall;
			switchInfo = CommonFunc.GetFotterImageAndTitle(switchButton);
            SwitchLabel.Text = switchInfo.title;
            SwitchButton.Source = ImageSource.FromFile(switchInfo.image);
			SwitchButton.IsVisible = true;
			SwitchLabel.IsVisible = true;
		}
		else if (status == PageStatus.QuantityInput)
		{
			switchButton = FooterMenuType.InputAssist;
			switchInfo = CommonFunc.GetFotterImageAndTitle(switchButton);
			SwitchLabel.Text = switchInfo.title;
			SwitchButton.Source = ImageSource.FromFile(switchInfo.image);
			SwitchButton.IsVisible = true;
			SwitchLabel.IsVisible = true;
		}
		else
		{
			SwitchButton.IsVisible = false;
			SwitchLabel.IsVisible = false;
		}

		// The third footer slot is shared: calendar for lot steps that use the date helper,
		// standard location for location steps when the article has one, otherwise hidden.
		if ((status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1 == true) ||
			(status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2 == true))
		{
			calendarButton = FooterMenuType.CalendarInput;
			var calendarInfo = CommonFunc.GetFotterImageAndTitle(calendarButton);
			StdLocationLabel.Text = calendarInfo.title;
			StdLocationButton.Source = ImageSource.FromFile(calendarInfo.image);
			StdLocationButton.IsVisible = true;
			StdLocationLabel.IsVisible = true;
		}
		else if ((status == PageStatus.LocationSourceInput || status == PageStatus.LocationDestinationInput) &&
		 		 (!string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue)))
		{
			calendarButton = FooterMenuType.StandardLocation;
			var standardInfo = CommonFunc.GetFotterImageAndTitle(calendarButton);
			StdLocationLabel.Text = standardInfo.title;
			StdLocationButton.Source = ImageSource.FromFile(standardInfo.image);
			StdLocationButton.IsVisible = true;
			StdLocationLabel.IsVisible = true;
		}
		else
		{
			StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
		}

		//SKIPボタンは使用しない対応
		if ((status == PageStatus.ArticleInput && count <= 0) || (status == PageStatus.QuantityInput))
		{
			SkipButton.IsVisible = false;
			SkipLabel.IsVisible = false;
		}
		else if ((status == PageStatus.Lot1Input) && (vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.DisabledAndDefaultInput))
		{
			SkipButton.IsVisible = false;
			SkipLabel.IsVisible = false;
		}
		else if ((status == PageStatus.Lot2Input) && (vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.DisabledAndDefaultInput))
		{
			SkipButton.IsVisible = false;
			SkipLabel.IsVisible = false;
		}
		else
		{
			SkipButton.IsVisible = true;
			SkipLabel.IsVisible = true;
		}

		ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
		ArticleDisplayLabel.IsVisible = status != PageStatus.ArticleInput;
		// When a lot is not used in this warehouse, its entry and label visibility are left as
		// they are.
		if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			Lot1Entry.IsVisible = status == PageStatus.Lot1Input;
			Lot1DisplayLabel.IsVisible = !(status == PageStatus.Lot1Input);
		}
		if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			Lot2Entry.IsVisible = status == PageStatus.Lot2Input;
			Lot2DisplayLabel.IsVisible = !(status == PageStatus.Lot2Input);
		}
		LocationEntry.IsVisible = status == PageStatus.LocationSourceInput;
		LocationDisplayLabel.IsVisible = !(status == PageStatus.LocationSourceInput);
		DestLocationEntry.IsVisible = status == PageStatus.LocationDestinationInput;
		DestLocationDisplayLabel.IsVisible = !(status == PageStatus.LocationDestinationInput);
		StockStatusChangeButton.IsVisible = status == PageStatus.StockStatusInput;
		StockStatusEntry.IsVisible = status == PageStatus.StockStatusInput;
		StockStatusDisplayLabel.IsVisible = !(status == PageStatus.StockStatusInput);
		// 背景色を変える
		if (vcHelper.resultDetail != null &&
			vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
		{
			// リストから該当する在庫状態マスタを取得
			var selectedStt = stockStatusAllObjectList.FirstOrDefault(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
			// Status "00" and an unknown status both get a white background. Any other status gets
			// the color stored on its master.
			if (selectedStt != null &&
				selectedStt.Code.CodeValue != "00")
			{
				// 00:通常以外
				ps.SetBackColor(StockStatusDisplayLabel, 
								new Microsoft.Maui.Graphics.Color(221, 221, 221),
								2,
								new Microsoft.Maui.Graphics.Color(selectedStt.ColorR, selectedStt.ColorG, selectedStt.ColorB));
			}
			else
			{
				// 00:通常
				ps.SetBackColor(StockStatusDisplayLabel,
								new Microsoft.Maui.Graphics.Color(221, 221, 221),
								2,
                                Colors.White);
			}
		}
		else
		{
			ps.SetBackColor(StockStatusDisplayLabel,
				new Microsoft.Maui.Graphics.Color(221, 221, 221),
				2,
                Colors.White);
		}
		QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
		QuantityDisplayLabel.IsVisible = !(status == PageStatus.QuantityInput);

		// GetCurrentEntry returns null for the stock status and stock check steps, so the footer
		// menu is not reassigned in those steps.
		InputView control = GetCurrentEntry();
		if (control != null)
		{
			// Only visible buttons are passed to the footer menu. A hidden button becomes Space,
			// so its action can't be reached through the footer either.
			ps.SetFooterManu(control,
				BackButton.IsVisible ? previoutButton : FooterMenuType.Space,
				SwitchButton.IsVisible ? switchButton : FooterMenuType.Space,
				StdLocationButton.IsVisible ? calendarButton : FooterMenuType.Space,
				SkipButton.IsVisible ? skipButton : FooterMenuType.Space);
		}
	}

    /// <summary>
    /// フォーカスが入っているEntryを返す
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
	{
		// Only the steps with a text entry map to a control. StockStatusInput and
		// StockQuantityCheck return null.
		InputView result = null;
		switch (pageStatus)
		{
			case PageStatus.ArticleInput:
				result = ArticleEntry;
				break;

			case PageStatus.Lot1Input:
				result = Lot1Entry;
				break;

			case PageStatus.Lot2Input:
				result = Lot2Entry;
				break;

			case PageStatus.LocationSourceInput:
				result = LocationEntry;
				break;

			case PageStatus.LocationDestinationInput:
				result = DestLocationEntry;
				break;

			case PageStatus.QuantityInput:
				result = QuantityEntry;
				break;
		}
		return result;
	}

	/// <summary>
	/// バーコード読み取り先のアイテムを返す
	/// </summary>
	/// <returns></returns>
	public ScannerTargetItem GetScannerTargetItem()
	{
		// Steps not listed here read barcodes as Default.
		ScannerTargetItem result = ScannerTargetItem.Default;
		switch (pageStatus)
		{
			case PageStatus.ArticleInput:
				// On article input, the scanner target follows the chosen input mode. Any mode
				// other than name or code is treated as a keycode.
				if (vcHelper.articleInputMode == InputMode.ArticleName)
				{
					result = ScannerTargetItem.ArticleName;
				}
				else if (vcHelper.articleInputMode == InputMode.ArticleCode)
				{
					result = ScannerTargetItem.ArticleCode;
				}
				else
				{
					result = ScannerTargetItem.Keycode;
				}
				break;

			case PageStatus.Lot1Input:
				result = ScannerTargetItem.Lot1;
				break;

			case PageStatus.Lot2Input:
				result = ScannerTargetItem.Lot2;
				break;

			// Source and destination share one scanner target. The current page step decides which
			// entry gets the value.
			case PageStatus.LocationSourceInput:
			case PageStatus.LocationDestinationInput:
				result = ScannerTargetItem.Location;
				break;

			case PageStatus.QuantityInput:
				result = ScannerTargetItem.Quantity;
				break;
		}
		return result;
	}

	/// <summary>
	/// 在庫検索
	/// </summary>
	private void SearchStockTransition(bool isActivation = true)
	{
		//在庫検索
		StockSearchCondition condition = new StockSearchCondition();
		condition.Warehouse = vmodel.LoginStatus.Warehouse;
		condition.ArticleBarcodeEqual = vcHelper.resultDetail.Article.Barcode;
		if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			condition.Lot1Equal = vcHelper.resultDetail.Lot;
		}
		if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			condition.Lot2Equal = vcHelper.resultDetail.Lot2;
		}
		StockSearchResult result = ZSAPIAccess.Stock_Search(vmodel.LoginStatus, condition, null);
		// The list is rebuilt from scratch on each search, so statuses from an earlier article or
		// lot never remain.
		vcHelper.stockStatusList = new List<StockStatus>();
		foreach (Stock stock in result.Results)
		{
			//在庫状態リストに既にあればスキップ
			if (vcHelper.stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue).Count == 0)
			{
				//入力された条件で抽出
				if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? (stock.Lot == vcHelper.resultDetail.Lot) : true) &&
					(CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? (stock.Lot2 == vcHelper.resultDetail.Lot2) : true))
				{
					vcHelper.stockStatusList.Add(stock.Status);
				}
			}
		}
		// When stock exists, its first status is set automatically and the flow goes straight to
		// location input.
		if (vcHelper.stockStatusList.Count >= 1)
		{
			//先頭の在庫状態を画面表示する
			vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
			StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
			// With isActivation false, only the status list and the shown status are refreshed,
			// and the step does not change.
			if (isActivation == true)
			{
				LocationInputActivation();
			}
		}
		else
		{
			//在庫状態が見つからない場合は、在庫状態入力とする
            stockStatusAllObjectList.ForEach(s => vcHelper.stockStatusList.Add(s.Clone() as StockStatus));
            if (isActivation == true)
			{
				StockStatusInputActivation();
			}
		}
	}

	/// <summary>
	/// 入力一時保存
	/// </summary>
	/// <returns></returns>
	private async void InputSlipListTransition(bool isDataSet = false)
	{
		try
		{
			// Navigation buttons stay disabled during the transition, so a second tap cannot push
			// the list page twice.
			TransitionButtonEnabled(false);

			//コンボの取り込みの場合
			if (isDataSet)
			{
				//コンボから伝票情報を取得　ハンディ用に分けるのが大変なだけ
				vmodel.SlipDict["Q_TransferSlip"] = transferSlip;
				vmodel.SlipDetailListOfDict["Q_TransferSlip"] = transferSlip.Details;
				vmodel.MasterListOfDict["Q_Article"] = articles.ToList<Master>();
			}

			//取り込みリスト表示
			InputSlipListPage nxtPage = new InputSlipListPage(InputSlipListPage.Mode.LocationMove, false);
			// When the list page closes, InputSlipListResult handles what was chosen there.
			nxtPage.AfterDisappearing = InputSlipListResult;
			await Navigation.PushAsync(nxtPage, false); // 取り込みリスト

			// 修正モードならその次のページに戻ることはできないようにしておく
			if (operatingMode == Mode.Edit)
			{
				await Task.Run(async () =>
				{
					await Task.Delay(500);
					// UI changes made after the background delay must go back to the main thread.
					MainThread.BeginInvokeOnMainThread(() => {
						ArticleDispClear();
						Lot1Entry.Text = "";
						Lot2Entry.Text = "";
						LocationEntry.Text = "";
						DestLocationEntry.Text = "";
						StockStatusEntry.Text = "";
						QuantityEntry.Text = "";
						ArticleInputActivation();
					});
				});
			}

			// Buttons are enabled again only after one second, which covers the page animation.
			await Task.Delay(1000).ContinueWith(_ =>
			{
				MainThread.BeginInvokeOnMainThread(() => {
					TransitionButtonEnabled(true);
				});
			});
		}
		catch (Exception ex)
		{
			// On failure, the buttons are re-enabled before rethrowing, so the screen is not left
			// locked. Because the method is async void, the rethrown exception goes to the
			// synchronization context, not to the caller.
			TransitionButtonEnabled(true);
			throw;
		}
	}
}
