namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.UIControls.CodeListPopUpPage;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using Microsoft.Maui.Controls;
using Plugin.Maui.Audio;
using ZSFramework.Common;
using static MelleLix.ZaikoSuite.Maui.Common.ComFunction;

public partial class ShipmentReturnPage : ContentPage, IBasePage
{
	private void EnableControls(PageStatus status)
	{
		FooterMenuType backButtonIconType = FooterMenuType.Space;
		FooterMenuType switchButtonIconType = FooterMenuType.Space;
		FooterMenuType StdLocationButtonIconType = FooterMenuType.Space;
		FooterMenuType skipButtonIconType = FooterMenuType.Space;

		// 全エントリをラベルに格納する
		ArticleDisplayLabel.Text = this.ArticleEntry.Text;
		Lot1DisplayLabel.Text = this.Lot1Entry.Text;
		Lot2DisplayLabel.Text = this.Lot2Entry.Text;
		LocationDisplayLabel.Text = this.LocationEntry.Text;
		StockStatusDisplayLabel.Text = this.StockStatusEntry.Text;
		// An empty entry is copied as is. Otherwise the text is parsed and cast to Quantity so the
		// label uses Quantity's formatting. Text that does not parse leaves _valNum at 0.
		if (!string.IsNullOrEmpty(this.QuantityEntry.Text))
		{
			decimal _valNum;
			decimal.TryParse(this.QuantityEntry.Text, out _valNum);
			var _dispNum = (Quantity)_valNum;
			QuantityDisplayLabel.Text = _dispNum.ToString();
		}
		else
		{
			QuantityDisplayLabel.Text = this.QuantityEntry.Text;
		}

		// ScanButtonOff hides the scan buttons for article, lots and location. The quantity scan
		// button is controlled only by ScanButtonOffQuantity.
		if (vmodel.ScanButtonOff)
		{
			ArticleScanButton.IsVisible = false;
			Lot1ScanButton.IsVisible = false;
			Lot2ScanButton.IsVisible = false;
			LocationScanButton.IsVisible = false;
		}
		else
		{
			ArticleScanButton.IsVisible = status == PageStatus.ArticleInput;
			Lot1ScanButton.IsVisible = status == PageStatus.Lot1Input;
			Lot2ScanButton.IsVisible = status == PageStatus.Lot2Input;
			LocationScanButton.IsVisible = status == PageStatus.LocationInput;
		}
		if (vmodel.ScanButtonOffQuantity)
		{
			QuantityScanButton.IsVisible = false;
		}
		else
		{
			QuantityScanButton.IsVisible = status == PageStatus.QuantityInput;
		}

		// 商品表示モードの場合、品目コード行を非表示にして品目名を表示する
		if (vmodel.SystemSettings.DisplayArticleCode)
		{
			// The code row is hidden while the article is being entered and shown on every later
			// step.
			ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
		}
		else
		{
			// 品目入力モード切替えで品コードが入っていたら品目コードを表示する
			if (vcHelper.ArticleInputITFJANbowlData != "")
			{
				ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
			}
			else
			{
				ArticleCodeLabel.IsVisible = false;
			}
			ArticleInputModeDammyLabel.IsVisible = (status == PageStatus.ArticleInput);
			ArticleNameLabel.IsVisible = status != PageStatus.ArticleInput;
		}

		// 品目入力モード切替えボタン
		InputSwitchButton.IsVisible = (status == PageStatus.ArticleInput);
		ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput);

		if (this.operatingMode == Mode.Receiving)
		{
			TitleLabel.Text = "出荷返品";
			ScoreStackLayout.Background = (Brush)this.vmodel.GetResourceDictionaryColors("Transparent");
			ArticleInfoGrid.Background = (Brush)this.vmodel.GetResourceDictionaryColors("Transparent");
			DetailGrid1.Background = (Brush)this.vmodel.GetResourceDictionaryColors("Transparent");
			DetailGrid2.Background = (Brush)this.vmodel.GetResourceDictionaryColors("Transparent");

			// Drawable
			ps.SetDrawble(this.ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
			ps.SetDrawble(this.LocationDisplayLabel, DrawbleType.GrayFrameStyle);
			// Once an article is known, a lot it does not use gets the second grey frame style.
			// During article input no article is resolved yet, so the normal style is kept.
			if (status != PageStatus.ArticleInput && this.vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.NoInput)
			{
				ps.SetDrawble(this.Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
			}
			else
			{
				ps.SetDrawble(this.Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
			}
			if (status != PageStatus.ArticleInput && this.vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.NoInput)
			{
				ps.SetDrawble(this.Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
			}
			else
			{
				ps.SetDrawble(this.Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
			}
		}
		else
		{
			TitleLabel.Text = "出荷返品 - 修正中";
			this.ScoreStackLayout.Background = (Brush)this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			this.ArticleInfoGrid.Background = (Brush)this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			this.DetailGrid1.Background = (Brush)this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			this.DetailGrid2.Background = (Brush)this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

			// Drawable
			ps.SetDrawble(this.ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
			ps.SetDrawble(this.Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
			ps.SetDrawble(this.Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
			ps.SetDrawble(this.LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
		}

		// In detail-only input the first step has nothing to go back to, so Back becomes Menu.
		if (this.onlyDetailInput && status == PageStatus.ArticleInput)
		{
			BackLabel.Text = "メニュー";
			backButtonIconType = FooterMenuType.Menu;
		}
		else
		{
			BackLabel.Text = "戻る";
			backButtonIconType = FooterMenuType.Back;
		}

		// 登録画面にしたら明細入力ヘッダーのSKIPボタンを登録ボタンに差し替える
		if (status == PageStatus.ArticleInput)
		{
			SkipLabel.Text = "登録";
			skipButtonIconType = FooterMenuType.Register;
		}
		else
		{
			SkipLabel.Text = "SKIP";
			skipButtonIconType = FooterMenuType.Skip;
		}

		// The skip icon is chosen here from the same status test as the label text above, so the
		// two must be changed together.
		var pairSKip = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
		if (status == PageStatus.ArticleInput)
		{
			pairSKip = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
		}
		SkipButton.Source = ImageSource.FromFile(pairSKip.icon);

		// 入力切替ボタン
		var _switchpair = (icon: "", title: "");
		switchButtonIconType = FooterMenuType.InputChange;
		_switchpair = CommonFunc.GetFotterImageAndTitle(switchButtonIconType);
		// Stock call is offered on the lot and location steps, and on stock status only in
		// Receiving mode. In Edit mode the stock status step gets no switch button.
		if (status == PageStatus.Lot1Input || status == PageStatus.Lot2Input || status == PageStatus.LocationInput ||
				(status == PageStatus.StockStatusInput && this.operatingMode == Mode.Receiving))
		{
			switchButtonIconType = FooterMenuType.StockCall;
			_switchpair = CommonFunc.GetFotterImageAndTitle(switchButtonIconType);
			SwitchLabel.Text = _switchpair.title;
			SwitchButton.Source = ImageSource.FromFile(_switchpair.icon);
			SwitchButton.IsVisible = true;
			SwitchLabel.IsVisible = true;
		}
		else if (status == PageStatus.QuantityInput)
		{
			switchButtonIconType = FooterMenuType.InputAssist;
			_switchpair = CommonFunc.GetFotterImageAndTitle(switchButtonIconType);
			SwitchLabel.Text = _switchpair.title;
			SwitchButton.Source = ImageSource.FromFile(_switchpair.icon);
			SwitchButton.IsVisible = true;
			SwitchLabel.IsVisible = true;
		}
		else
		{
			SwitchButton.IsVisible = false;
			SwitchLabel.IsVisible = false;
		}

		// 日付ヘルパー
		if ((status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1) ||
			 (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2))
		{
			// The date helper takes over the standard location slot on lot steps when it is
			// enabled for that lot. The two actions never show at once.
			StdLocationButtonIconType = FooterMenuType.CalendarInput;
			var _pair = CommonFunc.GetFotterImageAndTitle(StdLocationButtonIconType);
			StdLocationLabel.Text = _pair.title;
			StdLocationButton.Source = ImageSource.FromFile(_pair.icon);
			StdLocationButton.IsVisible = true;
			StdLocationLabel.IsVisible = true;
		}
		else
		{
			// 標準ロケボタン
			if (status == PageStatus.LocationInput)
			{
				// Standard location is offered only when the article has a non-empty standard
				// location code.
				if (!string.IsNullOrEmpty(this.vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
				{
					StdLocationButtonIconType = FooterMenuType.StandardLocation;
					var _pair = CommonFunc.GetFotterImageAndTitle(StdLocationButtonIconType);
					StdLocationLabel.Text = _pair.title;
					StdLocationButton.Source = ImageSource.FromFile(_pair.icon);
					StdLocationButton.IsVisible = true;
					StdLocationLabel.IsVisible = true;
				}
				else
				{
					StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
				}

			}
			else
			{
				StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
			}
		}
		// スキップボタン
		if ((status == PageStatus.ArticleInput && this.count <= 0) || status == PageStatus.QuantityInput)
		{
			SkipButton.IsVisible = false;
			SkipLabel.IsVisible = false;
		}
		else
		{
			if (status == PageStatus.Lot1Input)
			{
				// Lot skip is allowed unless the article marks that lot as Required, so optional
				// and not-used lots can be passed over.
				var visiblity = this.vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required;
				SkipButton.IsVisible = visiblity;
				SkipLabel.IsVisible = visiblity;
			}
			else if (status == PageStatus.Lot2Input)
			{
				var visiblity = this.vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required;
				SkipButton.IsVisible = visiblity;
				SkipLabel.IsVisible = visiblity;
			}
			else
			{
				SkipButton.IsVisible = true;
				SkipLabel.IsVisible = true;
			}
		}

		// 品目
		this.ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
		this.ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);

		// ロット1
		if (CommonFunc.UseLot1(this.vmodel.LoginStatus.Warehouse, this.vmodel.SystemSettings))
		{
			this.Lot1Entry.IsVisible = (status == PageStatus.Lot1Input);
			this.Lot1DisplayLabel.IsVisible = (status != PageStatus.Lot1Input);
		}

		// ロット2
		if (CommonFunc.UseLot2(this.vmodel.LoginStatus.Warehouse, this.vmodel.SystemSettings))
		{
			this.Lot2Entry.IsVisible = (status == PageStatus.Lot2Input);
			this.Lot2DisplayLabel.IsVisible = (status != PageStatus.Lot2Input);
		}

		// ロケーション
		if (CommonFunc.UseLocation(this.vmodel.LoginStatus.Warehouse, this.vmodel.SystemSettings))
		{
			this.LocationEntry.IsVisible = (status == PageStatus.LocationInput);
			this.LocationDisplayLabel.IsVisible = (status != PageStatus.LocationInput);
		}

		// 在庫状態
		StockStatusChangeButton.IsVisible = status == PageStatus.StockStatusInput;
		if ((status == PageStatus.StockStatusInput))
		{
			this.StockStatusEntry.IsVisible = true;
		}
		else
		{
			this.StockStatusEntry.IsVisible = false;
		}
		this.StockStatusDisplayLabel.IsVisible = (status != PageStatus.StockStatusInput);

		// The display label is tinted with the matching stock status colour only when a status
		// code is set and its code is not "00". Otherwise it gets a white background inside the
		// same grey frame.
		if (this.vcHelper.resultDetail != null && this.vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
		{
			StockStatus target = this.vcHelper.stockStatusList.First(x => x.StockStatusCode.CodeValue == this.vcHelper.resultDetail.StockStatus.Code.CodeValue);
			if (target != null && target.Code.CodeValue != "00")
			{
				ps.SetBackColor(this.StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(221, 221, 221), 2, new Microsoft.Maui.Graphics.Color(target.ColorR, target.ColorG, target.ColorB));
			}
			else
			{
				ps.SetBackColor(this.StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(221, 221, 221), 2, Colors.White);
			}
		}
		else
		{
			ps.SetBackColor(this.StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(221, 221, 221), 2, Colors.White);
		}

		// 数量
		this.QuantityEntry.IsVisible = (status == PageStatus.QuantityInput);
		this.QuantityDisplayLabel.IsVisible = (status != PageStatus.QuantityInput);

		// アクティブなエントリフィールドを取得
		var activeEntryField = GetCurrentEntry();

		// フッターメニュー表示
		if (activeEntryField != null)
		{
			// The footer mirrors the buttons' actual visibility. A hidden button is passed as
			// Space even if its icon type was set above, so the footer never offers an action the
			// page hides.
			var bb = BackButton.IsVisible ? backButtonIconType : FooterMenuType.Space;
			var sb = SwitchButton.IsVisible ? switchButtonIconType : FooterMenuType.Space;
			var dp = StdLocationButton.IsVisible ? StdLocationButtonIconType : FooterMenuType.Space;
			var sk = SkipButton.IsVisible ? skipButtonIconType : FooterMenuType.Space;
			ps.SetFooterManu(activeEntryField, bb, sb, dp, sk);
		}
	}


	/// <summary>
	/// Returns null for stock status input, which has no case here. In that state EnableControls
	/// skips the footer update and the previous footer stays in place.
	/// </summary>
	public Microsoft.Maui.Controls.InputView GetCurrentEntry()
	{
		Microsoft.Maui.Controls.InputView? result = null;
		switch (this.pageStatus)
		{
			case PageStatus.ArticleInput:
				result = this.ArticleEntry;
				break;
			case PageStatus.Lot1Input:
				result = Lot1Entry;
				break;
			case PageStatus.Lot2Input:
				result = Lot2Entry;
				break;
			case PageStatus.LocationInput:
				result = LocationEntry;
				break;
			case PageStatus.QuantityInput:
				result = this.QuantityEntry;
				break;
		}
		return result;
	}

	/// <summary>
	/// The article step picks its scanner target from the current input mode. Any mode other than
	/// name or code falls back to Keycode. Steps without a case use Default.
	/// </summary>
	public ScannerTargetItem GetScannerTargetItem()
	{
		var target = ScannerTargetItem.Default;
		switch (this.pageStatus)
		{
			case PageStatus.ArticleInput:
				if (vcHelper.articleInputMode == InputMode.ArticleName)
				{
					target = ScannerTargetItem.ArticleName;
				}
				else if (vcHelper.articleInputMode == InputMode.ArticleCode)
				{
					target = ScannerTargetItem.ArticleCode;
				}
				else
				{
					target = ScannerTargetItem.Keycode;
				}
				break;
			case PageStatus.Lot1Input:
				target = ScannerTargetItem.Lot1;
				break;
			case PageStatus.Lot2Input:
				target = ScannerTargetItem.Lot2;
				break;
			case PageStatus.LocationInput:
				target = ScannerTargetItem.Location;
				break;
			case PageStatus.QuantityInput:
				target = ScannerTargetItem.Quantity;
				break;
		}
		return target;
	}

	/// <summary>
	/// Reports whether any header field was entered. With an initial customer code, only a customer
	/// code different from it counts, and the customer name is not checked. Without one, any
	/// customer code or name counts.
	/// </summary>
	private bool IsInputHeader(ShipmentResultSlip slip)
	{

		if (!string.IsNullOrEmpty(this.initialCustomerCode))
		{
			CustomerCode checkTarget = new CustomerCode(this.initialCustomerCode);
			if (slip.Customer.Code.CodeValue != checkTarget.CodeValue)
			{
				return true;
			}
		}
		else
		{
			if (slip.Customer.Code.CodeValue != "" || slip.Customer.ShortNameOrCombinedName != "")
			{
				return true;
			}

		}
		if (slip.Receiver.Code.CodeValue != "" || slip.Receiver.ShortNameOrCombinedName != "")
		{
			return true;
		}

		if (slip.WorkNo != "")
		{
			return true;
		}
		if (slip.OriginalNo != "")
		{
			return true;
		}
		if (slip.Outline != "")
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// async void, so the rethrown exception reaches the UI context rather than a caller. The
	/// transition buttons are disabled first so a second tap cannot push the page twice.
	/// </summary>
	private async void InputSlipListTransition(bool isDataSet = false)
	{
		try
		{
			this.TransitionButtonEnabled(false);
			if (isDataSet)
			{
				// リスト側の出荷伝票をtempに保存
				vmodel.SlipDict["Q_ShipmentSlip"] = this.shipmentResultSlip;

				// 明細リストも保存
				vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] = shipmentResultSlip.Details;

				//品目リスト
				vmodel.MasterListOfDict["Q_Article"] = this.articles.ToList<Master>();

			}
			InputSlipListPage tpage = new(InputSlipListPage.Mode.ShipmentReturn, false);
			// The list page's result is handled by InputSlipListResult when that page disappears.
			tpage.AfterDisappearing = this.InputSlipListResult;
			await this.Navigation.PushAsync(tpage, animated: false);

			// In Edit mode the fields are cleared only after the list page has been pushed. The
			// 500 ms delay keeps the old values from visibly vanishing before navigation, and the
			// clearing is marshalled back to the main thread.
			if (operatingMode == Mode.Edit)
			{
				//　修正時は次ページに遷移したら画面をすぐさまクリアする
				await Task.Run(async () =>
				{
					await Task.Delay(500);
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ArticleDispClear();

						this.Lot1Entry.Text = "";
						this.Lot2Entry.Text = "";
						this.LocationEntry.Text = "";
						this.StockStatusEntry.Text = "";
						this.QuantityEntry.Text = "";

						ArticleInputActivation();
					});
				});
			}
			// The buttons come back on after about one second, on the main thread, which also
			// covers the time the push animation would take.
			await Task.Delay(1000).ContinueWith((_) =>
			{
				MainThread.BeginInvokeOnMainThread(() =>
				{
					this.TransitionButtonEnabled(true);
				});
			});
		}
		catch (Exception)
		{
			// The buttons are re-enabled before rethrowing so a failed push does not leave the
			// page locked.
			this.TransitionButtonEnabled(true);
			throw;
		}
	}
}
