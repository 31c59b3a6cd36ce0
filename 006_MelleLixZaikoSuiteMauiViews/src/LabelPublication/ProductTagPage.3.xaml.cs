namespace MelleLix.ZaikoSuite.Maui.Views.LabelPublication;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Layouts;

/// <summary>
/// 商品ラベル発行ページ
/// </summary>
public partial class ProductTagPage : ContentPage, IBasePage
{
    /// <summary>
    /// ページの状態に応じてコントロールの表示を切り替える
    /// </summary>
    /// <param name="status">ページの状態</param>
    private void EnableControls(PageStatus status)
	{
		var backMenu = FooterMenuType.Space;	// 戻るメニュー
		var switchMenu = FooterMenuType.Space;	// 切り替えメニュー
		var layoutMenu = FooterMenuType.Space;  // レイアウトメニュー
		var skipMenu = FooterMenuType.Space;    // スキップメニュー

		// 表示用入力欄に値を表示
		ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
		PackagedQuantityDisplayLabel.Text = PackagedQuantityEntry.Text;

		// 製品ラベルアイコンの取得
		if (labelTemplateSetting.LayoutIconType == 1)
		{
			LabelLayoutImage.Source = "qrcode.png";
		}
		else
		{
			LabelLayoutImage.Source = "barcode.png";
		}

		// 箱数の編集
		if (!string.IsNullOrEmpty(NumberEntry.Text))
		{
			// If the text does not parse, TryParse leaves 0 and the label shows "0". Digits are
			// grouped, so 1234 shows as "1,234".
			var num = 0M;
			decimal.TryParse(NumberEntry.Text, out num);
			NumberDisplayLabel.Text = num.ToString("#,##0");
		}
		else
		{
			// Null or empty text is copied as is, so an empty box count shows blank instead of
			// "0".
			NumberDisplayLabel.Text = NumberEntry.Text;
		}

		// 画面スキャンボタンの表示の設定
		if (vmodel.ScanButtonOff)
		{
			// 設定で無効の時は非表示
			ArticleScanButton.IsVisible = false;

			// 設定で無効の時は非表示
			Lot1ScanButton.IsVisible = false;

			// 設定で無効の時は非表示
			Lot2ScanButton.IsVisible = false;
		}
		else
		{
			// 入力中の欄は表示
			ArticleScanButton.IsVisible = (status == PageStatus.ArticleInput);

			// 入力中の欄は表示
			Lot1ScanButton.IsVisible = (status == PageStatus.Lot1Input);

			// 入力中の欄は表示
			Lot2ScanButton.IsVisible = (status == PageStatus.Lot2Input);
		}

		// 画面スキャンボタンの表示の設定（数量、箱数）
		if (vmodel.ScanButtonOffQuantity)
		{
			// 設定で無効の時は非表示
			PackagedQuantityScanButton.IsVisible = false;

			// 設定で無効の時は非表示
			NumberScanButton.IsVisible = false;
		}
		else
		{
			// 入力中の欄は表示
			PackagedQuantityScanButton.IsVisible = (status == PageStatus.PackagedQuantityInput);

			// 入力中の欄は表示
			NumberScanButton.IsVisible = (status == PageStatus.NumberInput);
		}


		// 商品コードのラベルの表示
		if (vmodel.SystemSettings.DisplayArticleCode)
		{
			// 商品コードの入力中はラベルを表示しない
			ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput);
		}
		else
		{
			// Without DisplayArticleCode, the code label shows only after an ITF/JAN scan has
			// produced data.
			if (vcHelper.ArticleInputITFJANbowlData != "")
			{
				// ITF・JANの読み取りデータがある場合
				ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput);
			}
			else
			{
				ArticleCodeLabel.IsVisible = false;
			}
			// While the item is being entered, a placeholder label stands in for the hidden code
			// label.
			ArticleInputModeDammyLabel.IsVisible = (status == PageStatus.ArticleInput);

			// 商品コードの入力中は品目名のラベルを表示しない
			ArticleNameLabel.IsVisible = (status != PageStatus.ArticleInput);
		}

		// 商品入力の品番・JANボタンの表示の設定
		InputSwitchButton.IsVisible = (status == PageStatus.ArticleInput);
		ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput);

		// ロット１
		if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Allow)
        {
            // 任意入力の場合
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
        }
        else
        {
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
        }

        // ロット２
        if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Allow)
        {
            // 任意入力の場合
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
        }
        else
        {
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
        }

		// On the first step there is nothing to go back to, so the back key opens the menu.
		if (status == PageStatus.ArticleInput)
		{
			BackLabel.Text = "メニュー";
            backMenu = FooterMenuType.Menu;
        }
		else
		{
			BackLabel.Text = "戻る";
            backMenu = FooterMenuType.Back;
        }

        // 戻るボタン画像
        BackButton.IsVisible = (status != PageStatus.PackagedQuantityInput);
        // The back button and its label are hidden while the pack size is being entered, even
        // though backMenu was set above.
        BackLabel.IsVisible = (status != PageStatus.PackagedQuantityInput);

        // 切り替えボタン画像
        if (status == PageStatus.Lot1Input || status == PageStatus.Lot2Input)
        {
            switchMenu = FooterMenuType.StockCall;
            var fbtn = CommonFunc.GetFotterImageAndTitle(switchMenu);
            SwitchLabel.Text = fbtn.Item2;
            SwitchButton.Source = ImageSource.FromFile(fbtn.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.PackagedQuantityInput || status == PageStatus.NumberInput && labelTemplateSetting.DisplayItemType == 1)
        {
            // 包装数編集・箱数入力のボタンの場合
            switchMenu = FooterMenuType.PackagedQuantityChange;
            var fbtn = CommonFunc.GetFotterImageAndTitle(switchMenu);
            SwitchLabel.Text = fbtn.Item2;
            SwitchButton.Source = ImageSource.FromFile(fbtn.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }

        // レイアウト
        if (status == PageStatus.ArticleInput)
		{
            layoutMenu = FooterMenuType.Layout;
            var fbtn = CommonFunc.GetFotterImageAndTitle(layoutMenu);
            LayoutLabel.Text = fbtn.Item2;
            LayoutButton.Source = ImageSource.FromFile(fbtn.Item1);
            LayoutButton.IsVisible = true;
            LayoutLabel.IsVisible = true;
        }
        else if ((status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1) ||
            (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2))
        {
            // ロットの日付入力補助を使う場合
            layoutMenu = FooterMenuType.CalendarInput;
            var fbtn = CommonFunc.GetFotterImageAndTitle(layoutMenu);
            LayoutLabel.Text = fbtn.Item2;
            LayoutButton.Source = ImageSource.FromFile(fbtn.Item1);
            LayoutButton.IsVisible = true;
            LayoutLabel.IsVisible = true;
        }
        else if (status == PageStatus.NumberInput)
        {
            // 箱数入力 でかつ包装数がロット→品目の順で既定値かつ、箱数入力が
            // 扱われる場合は包装数変更ボタンが表示される
            Quantity baseVal = LabelPackagedQuantityArticle;

            // A lot default of zero means there is none, so the item default stays as the base.
            if (this.LabelPackagedQuantityLot != 0)
            {
                // ロットの既定値があればそれを使う
                baseVal = this.LabelPackagedQuantityLot;
            }

            // The pack-size switch appears only when the lot default, or else the item default if
            // the lot default is zero, is nonzero and differs from the item's current pack size.
            // For example, with a lot default of 0, an item default of 12 and a current pack size
            // of 24, the switch shows.
            if (labelTemplateSetting.DisplayItemType == 1 && baseVal != 0 && vcHelper.resultDetail.Article.PackagedQuantity != baseVal)
            {
                layoutMenu = FooterMenuType.PackagedQuantitySwitch;
                var buttonInfo = CommonFunc.GetFotterImageAndTitle(layoutMenu);
                LayoutLabel.Text = buttonInfo.Item2;
                LayoutButton.Source = ImageSource.FromFile(buttonInfo.Item1);
                LayoutButton.IsVisible = true;
                LayoutLabel.IsVisible = true;
            }
            else
            {
                LayoutButton.IsVisible = LayoutLabel.IsVisible = false;
            }
        }
        else
        {
            LayoutButton.IsVisible = LayoutLabel.IsVisible = false;
        }

        // スキップボタン画像
        if (status == PageStatus.ArticleInput && labelTemplateSetting.DisplayItemType == 1)
		{
			skipMenu = FooterMenuType.PackagedQuantitySetting;
		}
		else if (status == PageStatus.DetailConfirm)
		{
			skipMenu = FooterMenuType.Print;
		}
		else
		{
			skipMenu = FooterMenuType.Skip;
		}

		// The skip slot's image and title are set for every status, even when the button ends up
		// hidden.
		var b = CommonFunc.GetFotterImageAndTitle(skipMenu);

		SkipLabel.Text = b.Item2;
		SkipButton.Source = ImageSource.FromFile(b.Item1);

		// スキップボタン
		if (
			(status == PageStatus.ArticleInput && labelTemplateSetting.DisplayItemType == 1)
			|| status == PageStatus.DetailConfirm
		)
		{
			// 包装数設定・印刷のときは表示
			SkipButton.IsVisible = true;
			SkipLabel.IsVisible = true;
		}
		else if (status == PageStatus.Lot1Input)
		{
			// A lot marked Reference cannot be skipped; any other required flag shows Skip.
			SkipButton.IsVisible = SkipLabel.IsVisible = vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Reference;
		}
		else if (status == PageStatus.Lot2Input)
		{
			SkipButton.IsVisible = SkipLabel.IsVisible = vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Reference;
		}
		else
		{
			SkipButton.IsVisible = false;
			SkipLabel.IsVisible = false;
		}

		// 商品コードと品目名
		ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
		ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);

		// DisplayItemType 1 shows the lot and pack-size rows. Otherwise they are all hidden and
		// only the box count stays.
		if (labelTemplateSetting.DisplayItemType == 1)
		{
			// ロット１
			if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
			{
				// These are only turned on and never turned off here when the lot is unused, so
				// the previous visibility is kept.
				Lot1SpaceLabel.IsVisible = true;
				Lot1TitleLabel.IsVisible = true;

				Lot1Entry.IsVisible = (status == PageStatus.Lot1Input);
				Lot1DisplayLabel.IsVisible = (status != PageStatus.Lot1Input);
			}

			// ロット２
			if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
			{
				Lot2SpaceLabel.IsVisible = true;
				Lot2TitleLabel.IsVisible = true;

				Lot2Entry.IsVisible = (status == PageStatus.Lot2Input);
				Lot2DisplayLabel.IsVisible = (status != PageStatus.Lot2Input);
			}

			// 包装数
			PackagedQuantitySpaceLabel.IsVisible = true;
			PackagedQuantityTitleLabel.IsVisible = true;

			PackagedQuantityEntry.IsVisible = (status == PageStatus.PackagedQuantityInput);
			PackagedQuantityDisplayLabel.IsVisible = (status != PageStatus.PackagedQuantityInput);
		}
		else
		{
			// ロット１
			Lot1SpaceLabel.IsVisible = false;
			Lot1TitleLabel.IsVisible = false;

			Lot1Entry.IsVisible = false;
			Lot1DisplayLabel.IsVisible = false;

			// ロット２
			Lot2SpaceLabel.IsVisible = false;
			Lot2TitleLabel.IsVisible = false;

			Lot2Entry.IsVisible = false;
			Lot2DisplayLabel.IsVisible = false;

			// 包装数
			PackagedQuantitySpaceLabel.IsVisible = false;
			PackagedQuantityTitleLabel.IsVisible = false;

			PackagedQuantityEntry.IsVisible = false;
			PackagedQuantityDisplayLabel.IsVisible = false;
		}

		// 箱数
		NumberTitleLabel.IsVisible = true;

		NumberEntry.IsVisible = (status == PageStatus.NumberInput);
		NumberDisplayLabel.IsVisible = (status != PageStatus.NumberInput);

		// This must come after every IsVisible assignment above, since the footer menus are chosen
		// from the final visibility.
		var ce = GetCurrentEntry();
		if (ce != null)
		{
			// Each footer slot passes its menu only when its button ended up visible and Space
			// otherwise, so the hardware footer keys match what is drawn. This runs only when the
			// status has an input; DetailConfirm has none, so its Print action is not bound here.
			ps.SetFooterManu(ce, 
                BackButton.IsVisible ? backMenu : FooterMenuType.Space, 
                SwitchButton.IsVisible ? switchMenu : FooterMenuType.Space, 
                LayoutButton.IsVisible ? layoutMenu : FooterMenuType.Space, 
                SkipButton.IsVisible ? skipMenu : FooterMenuType.Space);
        }
    }

    /// <summary>
    /// This methods gets the current entry.
    /// </summary>
    /// <returns></returns>
	public InputView GetCurrentEntry()
	{
		// Returns null for DetailConfirm or any status without an input field.
		InputView ce = null;
		switch(pageStatus)
		{
			case PageStatus.ArticleInput:
				{
					ce = ArticleEntry;
				}
				break;

			case PageStatus.Lot1Input:
				{
					ce = Lot1Entry;
				}
				break;

			case PageStatus.Lot2Input:
				{
					ce = Lot2Entry;
				}
				break;

			case PageStatus.PackagedQuantityInput:
				{
					ce = PackagedQuantityEntry;
				}
				break;

			case PageStatus.NumberInput:
				{
					ce = NumberEntry;
				}
				break;
		}

		return ce;
	}

	/// <summary>
	/// This method gets the target item for the scanner.
	/// </summary>
	/// <returns>
	/// Scanner target item.
	/// </returns>
	public ScannerTargetItem GetScannerTargetItem()
	{
		// Default is returned for statuses without a scanned input, such as DetailConfirm.
		var sti = ScannerTargetItem.Default;
		switch(pageStatus)
		{
			case PageStatus.ArticleInput:
				{
					if (vcHelper.articleInputMode == InputMode.ArticleName)
					{
						sti = ScannerTargetItem.ArticleName;
					}
					else if (vcHelper.articleInputMode == InputMode.ArticleCode)
					{
						sti = ScannerTargetItem.ArticleCode;
					}
					else
					{
						// Any input mode other than name or code scans as a key code.
						sti = ScannerTargetItem.Keycode;
					}
				}
				break;

			case PageStatus.Lot1Input:
				{
					sti = ScannerTargetItem.Lot1;
				}
				break;

			case PageStatus.Lot2Input:
				{
					sti = ScannerTargetItem.Lot2;
				}
				break;

			case PageStatus.PackagedQuantityInput:
            // Pack size and box count both take a scanned quantity.
            case PageStatus.NumberInput:
				{
					sti = ScannerTargetItem.Quantity;
				}
				break;
		}

		return sti;
	}

	/// <summary>
	/// Pops the async.
	/// </summary>
	private void PopAsync()
	{
		// Unsubscribe before leaving so this page stops reacting to view-model changes after it is
		// popped.
		vmodel.PropertyChanged -= Vmodel_PropertyChanged;
		vcHelper.ViewUnloaded();

		// Fire-and-forget pop without animation; cleanup above has already run.
		Navigation.PopAsync(false);
	}

    /// <summary>
    /// 既定値保存
    /// </summary>
    private void saveDefaultValues()
    {
        // The keys must match loadDefaultValues so the saved layout and pack-size index are
        // restored.
        Preferences.Set("LabelLayoutName", keyAndLayoutName);
        Preferences.Set("LabelPackageQuantityDefaultIndex", labelPackageQuantityDefaultIndex);
    }

    /// <summary>
    /// 既定値取得
    /// </summary>
    private void loadDefaultValues()
    {
        // An empty string or index 0 is used when nothing has been saved yet.
        printerMacAddress = Preferences.Get("PrinterMacAddress", "");
        keyAndLayoutName = Preferences.Get("LabelLayoutName", "");
        labelPackageQuantityDefaultIndex = Preferences.Get("LabelPackageQuantityDefaultIndex", 0);
    }
}
