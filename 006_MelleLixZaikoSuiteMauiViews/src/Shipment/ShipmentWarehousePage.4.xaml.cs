using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Bases;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.DrawableStyle;
using MelleLix.ZaikoSuite.Maui.Management;
using MelleLix.ZaikoSuite.Maui.Properties;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.MasterExplore;
using Microsoft.Maui.Controls;
using System.Linq;
using Master = MelleLix.ZaikoSuite.DataModel.Master.Master;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using MelleLix.ZaikoSuite.Maui.Views.BaseSetting;
using MelleLix.ZaikoSuite.DataModel.Common;
using Newtonsoft.Json;
using MelleLix.ZaikoSuite.Api.Machine;
using MelleLix.ZaikoSuite.Maui.Resources.Animations;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
#if __ANDROID__
using MelleLix.ZaikoSuite.Maui.Platforms.Android.ExtensionMethods;
using Android.Content;
using Android.Views.InputMethods;
#endif

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentWarehousePage : ContentPage, IBasePage
{
	private void EnableControls(PageStatus status)
	{
		var fotterBackType = FooterMenuType.Space;
		var fotterSwitch = FooterMenuType.Space;
		var fotterStdType = FooterMenuType.Space;
		var fotterEnterType = FooterMenuType.Space;

		ArticleDisplayLabel.Text = ArticleEntry.Text;
		Lot1DisplayLabel.Text = Lot1Entry.Text;
		Lot2DisplayLabel.Text = Lot2Entry.Text;
		LocationDisplayLabel.Text = LocationEntry.Text;
		StockStatusDisplayLabel.Text = StockStatusEntry.Text;

		if (!String.IsNullOrEmpty(QuantityEntry.Text))
		{
			Decimal value = 0.00M;
			Decimal.TryParse(QuantityEntry.Text, out value);
			Quantity quantity = value;
			QuantityDisplayLabel.Text = quantity.ToString();
		}
		else
		{
			QuantityDisplayLabel.Text = QuantityEntry.Text;
		}

		//ScanBarcodeReader を要求しているのでスキャンボタン非表示設定時も戻さないように実施
		if (vmodel.ScanButtonOff)
		{
			ArticleScanButton.IsVisible = false;
			Lot1ScanButton.IsVisible = false;
			Lot2ScanButton.IsVisible = false;
			LocationScanButton.IsVisible = false;
		}
		else
		{
			ArticleScanButton.IsVisible = (status == PageStatus.ArticleInput);
			Lot1ScanButton.IsVisible = (status == PageStatus.Lot1Input);
			Lot2ScanButton.IsVisible = (status == PageStatus.Lot2Input);
			LocationScanButton.IsVisible = (status == PageStatus.LocationInput);
		}

		if (vmodel.ScanButtonOffQuantity)
		{
			QuantityScanButton.IsVisible = false;
		}
		else
		{
			QuantityScanButton.IsVisible = (status == PageStatus.QuantityInput);
		}

		if (vmodel.SystemSettings.DisplayArticleCode)
		{
			this.ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput);
		}
		else
		{
			if (vcHelper.ArticleInputITFJANbowlData != "")
			{
				this.ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput);
			} else
			{
				this.ArticleCodeLabel.IsVisible = false;
			}
			this.ArticleInputModeDammyLabel.IsVisible = (status == PageStatus.ArticleInput);
			this.ArticleNameLabel.IsVisible = (status != PageStatus.ArticleInput);
		}

		this.InputSwitchButton.IsVisible = (status == PageStatus.ArticleInput);
		this.ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput);

		//在庫マイナスラベル表示設定
		this.StockMinusLabel.IsVisible = (status == PageStatus.StockQuantityCheck);
		StockMinusLabel.Text = "在庫マイナス！";

		if (this.operatingMode == Mode.Normal)
		{
			this.TitleLabel.Text = "倉庫間出荷";
			base.ps.SetDrawble(this.ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
			base.ps.SetDrawble(this.LocationDisplayLabel, DrawbleType.GrayFrameStyle);

			//背景色調整
			this.ScoreStackLayout.Background = this.vmodel.GetResourceDictionaryColors("Transparent");
			this.ArticleInfoGrid.Background = this.vmodel.GetResourceDictionaryColors("Transparent");
			this.DetailGrid1.Background = this.vmodel.GetResourceDictionaryColors("Transparent");
			this.DetailGrid2.Background = this.vmodel.GetResourceDictionaryColors("Transparent");

			//Entryフレーム背景色設定
			if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.NotRequired)
			{
				//Lot1がNotRequiredの場合灰色
				base.ps.SetDrawble(this.Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
			}
			else
			{
				base.ps.SetDrawble(this.Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
			}
			if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.NotRequired)
			{
				base.ps.SetDrawble(this.Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
			}
			else
			{
				base.ps.SetDrawble(this.Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
			}
		}
		else
		{
			this.TitleLabel.Text = "倉庫間出荷 - 修正中";

			//背景色調整
			this.ScoreStackLayout.Background = this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			this.ArticleInfoGrid.Background = this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			this.DetailGrid1.Background = this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			this.DetailGrid2.Background = this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

			//Entryの背景色調整
			base.ps.SetDrawble(this.ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
			base.ps.SetDrawble(this.Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
			base.ps.SetDrawble(this.Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
			base.ps.SetDrawble(this.LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
		}

		BackLabel.Text = "戻る";
		fotterBackType = FooterMenuType.Back;

		if (status == PageStatus.ArticleInput)
		{
			SkipLabel.Text = "登録";
			fotterEnterType = FooterMenuType.Register;
		}
		else if(status == PageStatus.StockQuantityCheck)
		{
			SkipLabel.Text = "続行";
		}
		else
		{
			SkipLabel.Text = "SKIP";
			fotterEnterType = FooterMenuType.Skip;
		}
		(string Image, string MenuName) Skip;
		Skip = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
		if (status == PageStatus.ArticleInput)
		{
			Skip = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
		}

		SkipButton.Source = ImageSource.FromFile(@Skip.Image);

		fotterSwitch = FooterMenuType.InputChange;
		(string Image, string MenuName) InputChange;
		InputChange = CommonFunc.GetFotterImageAndTitle(fotterSwitch);

		//Lot1/2、ロケーションで在庫呼出ボタンを表示する
		if (status == PageStatus.Lot1Input ||
		status == PageStatus.Lot2Input ||
		status == PageStatus.LocationInput ||
		(status == PageStatus.StockStatusInput && operatingMode == Mode.Normal))
		{
			fotterSwitch = FooterMenuType.StockCall;
			InputChange = CommonFunc.GetFotterImageAndTitle(fotterSwitch);
			SwitchLabel.Text = InputChange.MenuName;
			SwitchButton.Source = ImageSource.FromFile(@InputChange.Image);
			SwitchButton.IsVisible = true;
			SwitchLabel.IsVisible = true;
		}
		//QuantityInputの時のみ支援ボタンを表示する
		else if (status == PageStatus.QuantityInput)
		{
			fotterSwitch = FooterMenuType.InputAssist;
			InputChange = CommonFunc.GetFotterImageAndTitle(fotterSwitch);
			SwitchLabel.Text = InputChange.MenuName;
			SwitchButton.Source = ImageSource.FromFile(@InputChange.Image);
			SwitchButton.IsVisible = true;
			SwitchLabel.IsVisible = true;
		}
		else
		{
			SwitchButton.IsVisible = false;
			SwitchLabel.IsVisible = false;
		}

		bool IsEnableCalendarInput = false;
		if (status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1)
		{
			IsEnableCalendarInput = true;
		}
		else if (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2)
		{
			IsEnableCalendarInput = true;
		}
		if (IsEnableCalendarInput)
		{
			//日付ヘルパーボタン表示
			fotterStdType = FooterMenuType.CalendarInput;
			var CalendarInput = CommonFunc.GetFotterImageAndTitle(fotterStdType);
			StdLocationLabel.Text = CalendarInput.MenuName;
			StdLocationButton.Source = ImageSource.FromFile(@CalendarInput.Image);
			StdLocationButton.IsVisible = true;
			StdLocationLabel.IsVisible = true;
		}
		else if (status == PageStatus.LocationInput && !string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
		{
			//標準ロケ呼出ボタン表示
			fotterStdType = FooterMenuType.StandardLocation;
			var CalendarInput = CommonFunc.GetFotterImageAndTitle(fotterStdType);
			StdLocationLabel.Text = CalendarInput.MenuName;
			StdLocationButton.Source = ImageSource.FromFile(@CalendarInput.Image);
			StdLocationButton.IsVisible = true;
			StdLocationLabel.IsVisible = true;
		}
		else
		{
			//他室は不要
			StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
		}

		if (status == PageStatus.QuantityInput ||
			(status == PageStatus.ArticleInput && count <= 0))
		{
			SkipButton.IsVisible = false;
			SkipLabel.IsVisible = false;
		}
		else if (status == PageStatus.Lot1Input)
		{
			SkipButton.IsVisible = SkipLabel.IsVisible = vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required; //必須の場合はスキップを出さない
		}
		else if (status == PageStatus.Lot2Input)
		{
			SkipButton.IsVisible = SkipLabel.IsVisible = vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required; //必須の場合はスキップを出さない
		}
		else
		{
			SkipButton.IsVisible = SkipLabel.IsVisible = true;
		}

		ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
		ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);
		if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			Lot1Entry.IsVisible = (status == PageStatus.Lot1Input);
			Lot1DisplayLabel.IsVisible = !(status == PageStatus.Lot1Input);
		}
		if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			Lot2Entry.IsVisible = (status == PageStatus.Lot2Input);
			Lot2DisplayLabel.IsVisible = !(status == PageStatus.Lot2Input);
		}
		if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			LocationEntry.IsVisible = (status == PageStatus.LocationInput);
			LocationDisplayLabel.IsVisible = !(status == PageStatus.LocationInput);
		}
		StockStatusChangeButton.IsVisible = (status == PageStatus.StockStatusInput);
		StockStatusEntry.IsVisible = (status == PageStatus.StockStatusInput);
		StockStatusDisplayLabel.IsVisible = !(status == PageStatus.StockStatusInput);

		if (this.vcHelper.resultDetail != null && this.vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
		{
			StockStatus? stockstatus = stockStatusAllObjectList.First(x => x.StockStatusCode.CodeValue == this.vcHelper.resultDetail.StockStatus.Code.CodeValue);

			if (stockstatus != null && stockstatus.Code.CodeValue != "00")
			{
				base.ps.SetBackColor(this.StockStatusDisplayLabel, Microsoft.Maui.Graphics.Color.FromRgb(221, 221, 221), 2, Microsoft.Maui.Graphics.Color.FromRgb(stockstatus.ColorR, stockstatus.ColorG, stockstatus.ColorB));
			}
			else
			{
				base.ps.SetBackColor(this.StockStatusDisplayLabel, Microsoft.Maui.Graphics.Color.FromRgb(221, 221, 221), 2, Microsoft.Maui.Graphics.Colors.White);
			}
		}
		else
		{
			base.ps.SetBackColor(this.StockStatusDisplayLabel, Microsoft.Maui.Graphics.Color.FromRgb(221, 221, 221), 2, Microsoft.Maui.Graphics.Colors.White);
		}

		QuantityEntry.IsVisible = (status == PageStatus.QuantityInput);
		QuantityDisplayLabel.IsVisible = !(status == PageStatus.QuantityInput);

		Microsoft.Maui.Controls.InputView entry = this.GetCurrentEntry();

		if (entry != null)
		{
			base.ps.SetFooterManu(entry,
				BackButton.IsVisible ? fotterBackType : FooterMenuType.Space,
				SwitchButton.IsVisible ? fotterSwitch : FooterMenuType.Space,
				StdLocationButton.IsVisible ? fotterStdType : FooterMenuType.Space,
				SkipButton.IsVisible ? fotterEnterType : FooterMenuType.Space);
		}
	}

	public Microsoft.Maui.Controls.InputView GetCurrentEntry()
	{
		Microsoft.Maui.Controls.InputView input = null;

		switch (this.pageStatus)
		{
			case PageStatus.ArticleInput: input = ArticleEntry; break;
			case PageStatus.Lot1Input: input = Lot1Entry; break;
			case PageStatus.Lot2Input: input = Lot2Entry; break;
			case PageStatus.LocationInput: input = LocationEntry; break;
			case PageStatus.QuantityInput: input = QuantityEntry; break;
		}

		return input;
	}

    //BarcodeScannerView使用開始に伴い下記メソッドを追加20231027
    /// <summary>
    /// 読み取り対象バーコード指定
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
	{
		//条件に応じてスキャナーで読み取る対象のバーコードを指定する
		var Item = ScannerTargetItem.Default; //初期値

		switch (this.pageStatus)
		{
			case PageStatus.ArticleInput:
				//商品入力の場合、入力方法の状態を確認し、入力方式に当てはまるモードを設定する
				if (vcHelper.articleInputMode == InputMode.ArticleName)
				{
					Item = ScannerTargetItem.ArticleName; //商品名モードの場合は商品名バーコード対象
				}
				else if (vcHelper.articleInputMode == InputMode.ArticleCode)
				{
					Item = ScannerTargetItem.ArticleCode; //品番モードの場合は品番バーコード対象
				}
				else
				{
					Item = ScannerTargetItem.Keycode; //それ以外の場合はAll
				}
				break;
			case PageStatus.Lot1Input:
				Item = ScannerTargetItem.Lot1;
				break;
			case PageStatus.Lot2Input:
				Item = ScannerTargetItem.Lot2;
				break;
			case PageStatus.LocationInput:
				Item = ScannerTargetItem.Location;
				break;
			case PageStatus.QuantityInput:
				Item = ScannerTargetItem.Quantity; //数量バーコード対象
				break;
		}


		return Item;
	}

	private bool IsInputHeader(ShipmentResultSlip slip)
	{
		//ヘッダーに登録されてるかどうか
		if (slip.TargetWarehouse.Code.CodeValue != "") return true;
		if (slip.WorkNo != "") return true;
		if (slip.OriginalNo != "") return true;
		if (slip.Outline != "") return true;
		return false;
	}

	private void SearchStockTransition(bool isActivation = true)
	{
		StockSearchCondition sc = new StockSearchCondition();
		sc.Warehouse = vmodel.LoginStatus.Warehouse;
		sc.ArticleBarcodeEqual = vcHelper.resultDetail.Article.Barcode;
		if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			sc.Lot1Equal = vcHelper.resultDetail.Lot;
		}
		if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			sc.Lot2Equal = vcHelper.resultDetail.Lot2;
		}
		if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			sc.LocationCodeEqual = vcHelper.resultDetail.Location.LocationCode;
		}
		var StockSearchResult = ZSAPIAccess.Stock_Search(vmodel.LoginStatus, sc);
		vcHelper.stockStatusList = new List<StockStatus>();
		foreach (var stock in StockSearchResult.Results)
		{
			if (vcHelper.stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue).Count == 0 &&
				(CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? stock.Lot == vcHelper.resultDetail.Lot : true) &&
				(CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? stock.Lot2 == vcHelper.resultDetail.Lot2 : true))
			{
				vcHelper.stockStatusList.Add(stock.Status);
			}
		}
		if(vcHelper.stockStatusList.Count >= 1)
		{
			vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
			StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
			//QuantityInputActivationを移動20240120
			if (isActivation)
				QuantityInputActivation(false);
		}
		else
		{
			stockStatusAllObjectList.ForEach(s => vcHelper.stockStatusList.Add(s.Clone() as StockStatus));
            if (isActivation)
            {
				StockStatusInputActivation();
			}
		}
	}

	private async void InputSlipListTransition(bool isDataSet = false)
	{
		try
		{
			TransitionButtonEnabled(false);

			if (isDataSet)
			{
				vmodel.SlipDict["Q_ShipmentSlip"] = this.shipmentResultSlip;
				vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] = shipmentResultSlip.Details;
				vmodel.MasterListOfDict["Q_Article"] = articles.ToList<Master>();//参照データ
			}

			InputSlipListPage page = new InputSlipListPage(InputSlipListPage.Mode.ShipmentWarehouse);
			// ページが入力伝票一覧ページから戻ってきたら実行するコードを指定しておく
			page.AfterDisappearing = InputSlipListResult;
			await Navigation.PushAsync(page, false);

			if (this.operatingMode == Mode.Edit)
			{
			    await Task.Run(async () => {
					await Task.Delay(500);
					MainThread.BeginInvokeOnMainThread(() => {
						//前画面では倉庫間出荷伝票が編集された可能性があるので、戻ってきたら倉庫間出荷を再表示する
						ArticleDispClear();
						Lot1Entry.Text = "";
						Lot2Entry.Text = "";
						LocationEntry.Text = "";
						StockStatusEntry.Text = "";
						QuantityEntry.Text = "";
						ArticleInputActivation();

					});
				});
			}

			await Task.Delay(1000).ContinueWith((_) => {
				MainThread.BeginInvokeOnMainThread(() => {
					TransitionButtonEnabled(true);
				});
			});

		}
		catch (Exception)
		{
			TransitionButtonEnabled(true);
			throw;
		}
	}
}
