using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.History;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Common;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using ZSDataModel.ZSDataClass;
using ZSDataModel.ZSDataClass.API;
using Article = MelleLix.ZaikoSuite.DataModel.Master.Article;
using ArticleByLocation = MelleLix.ZaikoSuite.DataModel.Master.ArticleByLocation;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentWarehousePage : ContentPage, IBasePage
{
	private void StockQuantityCheckOperation(string element)
 {
	 try
	 {
		 switch (element)
		 {
			 case "EL_Back":
				 // Only in input mode is the quantity cleared; otherwise the current value is kept
				 // and reselected for editing.
				 if ((operatingMode) == Mode.Input)
				 {
					 QuantityEntry.Text = "";
				 }
				 QuantityEntry.SelectionLength = 0;
				 pageStatus = PageStatus.QuantityInput;
				 EnableControls(pageStatus);           
				 QuantityEntry.CursorPosition = 0;
				 // Reselecting the whole text lets the next typed digit replace it.
				 QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
				 vcHelper.QuantitySetFocus(QuantityEntry);
				 break;
			 case "EL_InputCompleted":
				 // Returns without adding a detail when the next event is not enabled.
				 if (!vcHelper.IsEnabledNextEvent(false))
				 {
					 return;
				 }
				 AddDetail();
				 break;
			 case "EL_Register":
				 ArticleInputActivation();
				 break;
		 }
        
	 }
	 catch (Exception exception)
	 {
		 ExceptionHandling(exception);
	 }
 }

	private void ArticleInputActivation()
	{
		operatingMode = Mode.Input;
		pageStatus = PageStatus.ArticleInput;
		EnableControls(pageStatus);
		ps.SetFocusAndHydeKeyboard(ArticleEntry);
		// レイアウト崩れの対策として指定行数以上は表示しない
		ArticleNameLabel.MaxLines = 2;
		vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
	}

	private void Lot1InputActivation()
	{
		operatingMode = Mode.Input;
		vcHelper.labelPackageQuantityStringLotInput = "";
		pageStatus = PageStatus.Lot1Input;
		EnableControls(pageStatus);
		ps.SetFocusAndHydeKeyboard(Lot1Entry);
	}
  
	private void Lot2InputActivation()
	{
		operatingMode = Mode.Input;
		pageStatus = PageStatus.Lot2Input;
		EnableControls(pageStatus);
		ps.SetFocusAndHydeKeyboard(Lot2Entry);
	}

	private void LocationInputActivation()
	{
		operatingMode = Mode.Input;
		// The default location is prefilled only when the setting asks for the same location as
		// the article; otherwise the field starts empty.
		if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.SameAsArticle)
		{
			LocationEntry.Text = locationCodeDefault;
		}
		else
		{
			LocationEntry.Text = "";
		}
		pageStatus = PageStatus.LocationInput;
		// The cursor goes to the end so scanned or typed text appends to the prefilled code.
		LocationEntry.CursorPosition = LocationEntry.Text.Length;
		EnableControls(pageStatus);
		ps.SetFocusAndHydeKeyboard(LocationEntry);
	}

	private void StockStatusInputActivation()
	{
		pageStatus = PageStatus.StockStatusInput;
		// Only in input mode is the status reset to the first list entry; the list must hold at
		// least one item.
		if (operatingMode == Mode.Input)
		{
			vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
			StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
		}
		EnableControls(pageStatus);
		StockStatusSetFocus();
	}

	private void QuantityInputActivation(bool isWait = false)
	{
		DispQuantity();
		pageStatus = PageStatus.QuantityInput;
		EnableControls(pageStatus);
		QuantityEntry.SelectionLength = 0;

		// The quantity text is filled synchronously above, so the deferred main-thread call
		// selects the whole text only after EnableControls has taken effect; isWait is not read
		// here.
		Task.Run(async () =>
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				QuantityEntry.CursorPosition = 0;
				QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
				vcHelper.QuantitySetFocus(QuantityEntry);
			});
		});
	}

	private void StockQuantityCheckActivation()
	{
		pageStatus = PageStatus.StockQuantityCheck;
		EnableControls(pageStatus);
		// なぜかEntryの表示位置がズレてしまうので利用可能数部分までスクロールしておく
		MainThread.BeginInvokeOnMainThread(async () =>
		{
			// Scrolls to the bottom: content height minus viewport height is the largest offset,
			// e.g. 900 - 600 = 300.
			var margin = HeaderScrollView.Content.Height - HeaderScrollView.Height;
			await HeaderScrollView.ScrollToAsync(0, margin, true);
		});
	}

	private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
	{
		string title = "エラー";
		var errMessage = string.Empty;
		
		if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
		{
			// Falls back to the inner exception's message when one exists, then appends whatever
			// GetErrorMessage left in errMessage.
			errMessage = (ex.InnerException == null ? (ex.Message) : (ex.InnerException.Message)) + errMessage;
		}
		ErrInfo errInfo = new ErrInfo();
		ErrInfo.ErrCode code = ErrInfo.Code(errMessage);
		// Known error codes are replaced by their fixed message, so the text checks below compare
		// against those messages.
		if (code != ErrInfo.ErrCode.UNKNOWN)
		{
			errMessage = errInfo.Message(code);
		}
		vcHelper.ShowErrorMessage(title, errMessage, async () =>
		{
			// These session messages take priority over every other branch and log the user out
			// instead of closing or returning.
			if (errMessage.Contains("複数同時にログインすることはできません。") || 
			    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
			{
				await Navigation.PushAsync(new LogoutPage(), false);
			}
			else
			{
				// A MobileResultException, raised directly or passed through the REST layer by
				// type name, closes the page before closePage or afterAction are considered.
				if (ex is MobileResultException || (
					    ex.InnerException is RestApiException restApiException &&
					    restApiException.OriginalTypeName == typeof(MobileResultException).Name))
				{
					// APIでExceptionの場合は画面終了。但しMobileResultExceptionを移譲してきた場合は、互換性を保つため従来処理を採用
					PopAsync();
				}
				else if (errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR)))
				{
					// A temp-table error returns to the slip list instead of closing the page.
					InputSlipListTransition(false);
				}
				else if (closePage)
				{
					PopAsync();
				}
				else if (afterAction != null)
				{
					afterAction();
				}
			}
		});  
	}

	private void RegistHT()
	{
		// The request code joins subscription ID, account ID and token with "&", e.g.
		// "12&A01&tok".
		var reqCode =
			vmodel.LoginStatus.Subscription.ID + "&" + vmodel.LoginStatus.Account.ID.CodeValue +
			"&" + token;
		
		ZSAPIAccess.Shipment_ResultAdd_Mobile2(vmodel.LoginStatus, reqCode);
		
		// Re-enables the next event after the shipment is registered.
		vcHelper.IsEnabledNextEventForRegister(true);
	}
	
	private void SetUIItems()
	{
		// 画面固有のタイトルを設定
		TitleLabel.Text = "倉庫間出荷";

		// 入力項目名を設定
		ArticleTitleLabel.Text = ItemName.Instance[Framework.Definition.Items.article];
		Lot1TitleLabel.Text = ItemName.Instance[Framework.Definition.Items.lotNo1];
		Lot2TitleLabel.Text = ItemName.Instance[Framework.Definition.Items.lotNo2];

		// Placeholderを設定
		Lot1Entry.Placeholder = ItemName.Instance[Framework.Definition.Items.inputLotNo1];
		Lot2Entry.Placeholder = ItemName.Instance[Framework.Definition.Items.inputLotNo2];

		// 品目名称を省略表示
		ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
		ArticleNameLabel.MaxLines = 2;

		// 単位を省略表示
		ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
		ArticleUnitLabel.MaxLines = 1;

		// 倉庫ロケーション入力キーボード設定
		LocationEntry.Keyboard = Microsoft.Maui.Keyboard.Email;

		// 倉庫ロケーション入力項目の表示制御
		if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			LocationSpaceLabel.IsVisible = false;
			LocationTitleLabel.IsVisible = false;
			LocationDisplayLabel.IsVisible = false;
			LocationEntry.IsVisible = false;
			LocationScanButton.IsVisible = false;
		}

		// ロット１入力項目の表示制御
		if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			Lot1SpaceLabel.IsVisible = false;
			Lot1TitleLabel.IsVisible = false;
			Lot1DisplayLabel.IsVisible = false;
			Lot1Entry.IsVisible = false;
			Lot1ScanButton.IsVisible = false;
		}

		// ロット2入力項目の表示制御
		if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			Lot2SpaceLabel.IsVisible = false;
			Lot2TitleLabel.IsVisible = false;
			Lot2DisplayLabel.IsVisible = false;
			Lot2Entry.IsVisible = false;
			Lot2ScanButton.IsVisible = false;
		}
  
		// 数量とその列幅を設定
		vcHelper.SetQuantityAndUnitColumn(DetailGrid3);

		// 数量とその列幅を設定
		vcHelper.SetQuantityAndUnitColumn(DetailGrid4);

		// 数量入力のキーボードを設定
		ps.SetQuantityKeyboard(QuantityEntry);

		// フッターメニューの背景色を設定
		vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
		vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
		vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
		vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
	}
	
	private void DispArticle()
	{
		if (vmodel.SystemSettings.ArticleCodeInputSearch) {
			ArticleEntry.Text = vcHelper.GetArticleCode();
			// The setting decides which value goes in the entry and which in the label; the two
			// are swapped in the else branch.
			ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
		}
		else
		{
			ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;    
			ArticleCodeLabel.Text = vcHelper.GetArticleCode();
		}
		ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
	}

	private void ArticleDispClear()
	{
		vcHelper.resultDetail.Article = null;
		ArticleEntry.Text = "";
		// A full-width space keeps the empty code label at one line of height.
		ArticleCodeLabel.Text = "\u3000";
		ArticleNameLabel.Text = "";
		ArticleUnitLabel.Text = "";
		ArticleBorder.IsVisible = false;
		ArticleImage.IsVisible = false;
		ArticleImage.Source = null;
		vcHelper.labelPackageQuantityString = "";
		vcHelper.labelPackageQuantityStringLotInput = "";
		this.stockQuantityString = "";
		vcHelper.ArticleInputITFJANbowlData = "";
		// 注意メッセージを非表示
		AttentionMessageCommonLabel.IsVisible = false;
		AttentionMessageShipmentLabel.IsVisible = false;
	}

	private void StockStatusSetFocus()
	{
		// The soft keyboard is hidden because the stock status is chosen with a button, not typed.
		QuantityEntry.HideSoftInputAsync(CancellationToken.None);
		StockStatusEntry.IsVisible = true;
		StockStatusChangeButton.IsVisible = true;
		StockStatusChangeButton.Focus();
	}

	private void DispQuantity()
	{
		// Precedence: stock quantity, then the lot-input package quantity, then the article
		// package quantity.
		QuantityEntry.Text = !String.IsNullOrEmpty(this.stockQuantityString)
			?
			this.stockQuantityString
			: !String.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput)
				?
				vcHelper.labelPackageQuantityStringLotInput
				:
				vcHelper.labelPackageQuantityString;
	}
}
