using ZsDataModel = MelleLix.ZaikoSuite.DataModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Inventory;

public partial class InventoryPage : ContentPage, IBasePage
{
    /// <summary>
    /// 文字色・行背景色を制御する。
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        FooterMenuType backFooterMenuType = FooterMenuType.Space;
        FooterMenuType switchFooterMenuType = FooterMenuType.Space;
        FooterMenuType redoFooterMenuType = FooterMenuType.Space;
        FooterMenuType skipFooterMenuType = FooterMenuType.Space;

        // 表示ラベルに入力値を表示させ、入力欄を非表示とする。
        LocationDisplayLabel.Text = LocationEntry.Text;
        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        StockStatusDisplayLabel.Text = StockStatusEntry.Text;
        if (!string.IsNullOrEmpty(QuantityEntry.Text))
        {
            decimal value = 0;
            // If the text does not parse, value stays 0, so unparsable input is shown as a zero
            // quantity rather than the raw text.
            decimal.TryParse(QuantityEntry.Text, out value);
            // The label shows the Quantity type's own formatting of the parsed decimal, not the
            // text as typed.
            ZsDataModel.Common.Quantity quantity = (ZsDataModel.Common.Quantity)value;
            QuantityDisplayLabel.Text = quantity.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }

        // The setting hides every scan button regardless of step; otherwise only the current
        // step's button is shown.
        if (vmodel.ScanButtonOff)
        {
            LocationScanButton.IsVisible = false;
            ArticleScanButton.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }
        else
        {
            LocationScanButton.IsVisible = status == PageStatus.LocationInput;
            ArticleScanButton.IsVisible = status == PageStatus.ArticleInput;
            Lot1ScanButton.IsVisible = status == PageStatus.Lot1Input;
            Lot2ScanButton.IsVisible = status == PageStatus.Lot2Input;
        }

        // The quantity scan button has a setting of its own, apart from the other scan buttons.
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
            ArticleCodeLabel.IsVisible = !(status == PageStatus.ArticleInput);
        }
        else
        {
            // With article codes hidden, the code label is shown only while this scan data is
            // non-empty and the page is outside article input.
            if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = !(status == PageStatus.ArticleInput);
                ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput;
                ArticleNameLabel.IsVisible = !(status == PageStatus.ArticleInput);
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
                ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput;
                ArticleNameLabel.IsVisible = !(status == PageStatus.ArticleInput);
            }
        }

        InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
        ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;

        // Lot display frames are only greyed once an article has been chosen; during location and
        // article input the plain frame is always used.
        if (status != PageStatus.LocationInput && status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Nonregistration)
        {
            // 登録維持外の場合は背景色を灰色にしておく
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
        }
        else
        {
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
        }
        if (status != PageStatus.LocationInput && status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Nonregistration)
        {
            // 登録維持外の場合は背景色を灰色にしておく
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
        }
        else
        {
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
        }

        // フッターメニュー
        bool useLocation = CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

        // The first input step returns to the menu; which step is first depends on whether
        // locations are used in this warehouse.
        if ((useLocation && status == PageStatus.LocationInput) || (!useLocation && status == PageStatus.ArticleInput))
        {
            BackLabel.Text = "メニュー";
            backFooterMenuType = FooterMenuType.Menu;
        }
        else
        {
            BackLabel.Text = "戻る";
            backFooterMenuType = FooterMenuType.Back;
        }

        if (status == PageStatus.QuantityInput)
        {
            // 数量入力画面
            switchFooterMenuType = FooterMenuType.InputAssist;
            var switchImageAndTitle = CommonFunc.GetFotterImageAndTitle(switchFooterMenuType);
            SwitchLabel.Text = switchImageAndTitle.title;
            SwitchButton.Source = ImageSource.FromFile(switchImageAndTitle.image);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }

        if (status == PageStatus.LocationInput)
        {
            // 棚番入力
            redoFooterMenuType = FooterMenuType.LocationSetting;
            var redoImageAndTitle = CommonFunc.GetFotterImageAndTitle(redoFooterMenuType);
            RedoLabel.Text = redoImageAndTitle.title;
            RedoButton.Source = ImageSource.FromFile(redoImageAndTitle.image);
            RedoButton.IsVisible = true;
            RedoLabel.IsVisible = true;
        }
        else if ((status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1 == true)
            || (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2 == true))
        {
            // ロット１or２入力
            redoFooterMenuType = FooterMenuType.CalendarInput;
            var redoImageAndTitle = CommonFunc.GetFotterImageAndTitle(redoFooterMenuType);
            RedoLabel.Text = redoImageAndTitle.title;
            RedoButton.Source = ImageSource.FromFile(redoImageAndTitle.image);
            RedoButton.IsVisible = true;
            RedoLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityConfirm)
        {
            redoFooterMenuType = FooterMenuType.Overwrite;
            var redoImageAndTitle = CommonFunc.GetFotterImageAndTitle(redoFooterMenuType);
            RedoLabel.Text = redoImageAndTitle.title;
            RedoButton.Source = ImageSource.FromFile(redoImageAndTitle.image);
            RedoButton.IsVisible = true;
            RedoLabel.IsVisible = true;
        }
        else
        {
            RedoButton.IsVisible = RedoLabel.IsVisible = false;
        }

        // In the confirm step the skip slot becomes an "Addition" action, paired with "Overwrite"
        // on the redo slot.
        if (status == PageStatus.QuantityConfirm)
        {
            skipFooterMenuType = FooterMenuType.Addition;
        }
        else
        {
            skipFooterMenuType = FooterMenuType.Skip;
        }
        var skipImageAndTitle = CommonFunc.GetFotterImageAndTitle(skipFooterMenuType);
        SkipLabel.Text = skipImageAndTitle.title;
        SkipButton.Source = ImageSource.FromFile(skipImageAndTitle.image);

        // Skip is hidden for article and quantity input because those values are always needed
        // before moving on.
        if (status == PageStatus.ArticleInput || status == PageStatus.QuantityInput)
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
        }
        else if (status == PageStatus.Lot1Input)
        {
            // Lot1が必須のときはスキップ非表示
            bool isVisible = vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required;
            SkipButton.IsVisible = isVisible;
            SkipLabel.IsVisible = isVisible;
        }
        else if (status == PageStatus.Lot2Input)
        {
            // Lot2が必須のときはスキップ非表示
            bool isVisible = vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required;
            SkipButton.IsVisible = isVisible;
            SkipLabel.IsVisible = isVisible;
        }
        else
        {
            SkipButton.IsVisible = true;
            SkipLabel.IsVisible = true;
        }

        // When locations, Lot1 or Lot2 are not used, their entry and label visibility is left
        // unchanged by this method.
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = status == PageStatus.LocationInput;
            LocationDisplayLabel.IsVisible = status != PageStatus.LocationInput;
        }
        ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
        ArticleDisplayLabel.IsVisible = status != PageStatus.ArticleInput;

        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1Entry.IsVisible = status == PageStatus.Lot1Input;
            Lot1DisplayLabel.IsVisible = status != PageStatus.Lot1Input;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2Entry.IsVisible = status == PageStatus.Lot2Input;
            Lot2DisplayLabel.IsVisible = status != PageStatus.Lot2Input;
        }
        StockStatusChangeButton.IsVisible = status == PageStatus.StockStatusInput;
        StockStatusEntry.IsVisible = status == PageStatus.StockStatusInput;
        StockStatusDisplayLabel.IsVisible = status != PageStatus.StockStatusInput;

        // With no result detail or an empty stock status code, the label keeps the default white
        // background.
        if (vcHelper.resultDetail != null && vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
        {
            // 在庫区分に色を設定する
            var stockStatus = vcHelper.stockStatusList.FirstOrDefault(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            // The "00" code, or a code missing from the list, gets the white background instead of
            // the status colour.
            if (stockStatus != null && stockStatus.Code.CodeValue != "00")
            {
                ps.SetBackColor(StockStatusDisplayLabel, Color.FromRgb(221, 221, 221), 2, Color.FromRgb(stockStatus.ColorR, stockStatus.ColorG, stockStatus.ColorB));

            }
            else
            {
                ps.SetBackColor(StockStatusDisplayLabel, Color.FromRgb(221, 221, 221), 2, Colors.White);
            }
        }
        else
        {
            ps.SetBackColor(StockStatusDisplayLabel, Color.FromRgb(221, 221, 221), 2, Colors.White);
        }

        // 数量入力時のみ入力欄（Entry）を表示、他は表示欄（Label）のみ
        QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
        QuantityDisplayLabel.IsVisible = status != PageStatus.QuantityInput;

        // 棚卸表示状態の表示
        InventoryQuantityGridLayout.IsVisible = status == PageStatus.QuantityInput || status == PageStatus.QuantityConfirm;
        HTQuantityTitleLabel.TextColor = status == PageStatus.QuantityConfirm ? Colors.Red : Colors.Black;
        HTQuantityDisplayLabel.TextColor = status == PageStatus.QuantityConfirm ? Colors.Red : Colors.Black;

        // StockStatusInput and the confirm step have no Entry here, so no footer menu is attached
        // to any input in those steps.
        var currentEntry = GetCurrentEntry();
        if (currentEntry != null)
        {
            // Each footer slot is sent as Space unless its button ended up visible, so the footer
            // mapping follows the visibility worked out above rather than the menu types chosen
            // earlier.
            ps.SetFooterManu(currentEntry,
                 BackButton.IsVisible ? backFooterMenuType : FooterMenuType.Space,
                 SwitchButton.IsVisible ? switchFooterMenuType : FooterMenuType.Space,
                 RedoButton.IsVisible ? redoFooterMenuType : FooterMenuType.Space,
                 SkipButton.IsVisible ? skipFooterMenuType : FooterMenuType.Space);
        }
    }

    /// <summary>
    /// 現在のEntryを返す(フッターメニューの制御で必要)
    /// </summary>
    public InputView GetCurrentEntry()
    {
        InputView inputView = null;
        // Steps without an Entry return null, which callers use to skip footer setup.
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                inputView = ArticleEntry;
                break;
            case PageStatus.Lot1Input:
                inputView = Lot1Entry;
                break;
            case PageStatus.Lot2Input:
                inputView = Lot2Entry;
                break;
            case PageStatus.LocationInput:
                inputView = LocationEntry;
                break;
            case PageStatus.QuantityInput:
                inputView = QuantityEntry;
                break;
        }
        return inputView;
    }

    /// <summary>
    /// スキャン対象の項目を返す(スキャナ制御で必要)
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        ScannerTargetItem scannerTargetItem = ScannerTargetItem.Default;
        // Steps with no scanned field fall back to the Default target.
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                //商品名かコード以外なら、バーコード
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    scannerTargetItem = ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    scannerTargetItem = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    scannerTargetItem = ScannerTargetItem.Keycode;
                }
                break;
            case PageStatus.Lot1Input:
                scannerTargetItem = ScannerTargetItem.Lot1;
                break;
            case PageStatus.Lot2Input:
                scannerTargetItem = ScannerTargetItem.Lot2;
                break;
            case PageStatus.LocationInput:
                scannerTargetItem = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                scannerTargetItem = ScannerTargetItem.Quantity;
                break;
        }

        return scannerTargetItem;
    }

    /// <summary>
    /// 商品のIDを元に、表示対象の商品詳細をAPI経由でアクセスし、取得する。
    /// </summary>
    /// <returns>呼出元IDが見つからない場合はNULL、見つかった場合は値が格納された商品詳細。</returns>
    private InventorySlipDetail GetInventorySlipDetail()
    {
        InventorySlipDetail ret = null;

        // The SKU key gets lot and location values only when the warehouse uses them, so unused
        // fields stay at their defaults and the same key is built as in the exclusion check.
        SKU sku = new SKU();

        sku.ArticleBarcode = vcHelper.resultDetail.Article.Barcode;
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.Lot = vcHelper.resultDetail.Lot;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.Lot2 = vcHelper.resultDetail.Lot2;
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.LocationCode = vcHelper.resultDetail.Location.Code as LocationCode;
        }
        sku.WarehouseCode = vmodel.LoginStatus.Warehouse.Code as WarehouseCode;
        sku.StockStatusCode = vcHelper.resultDetail.StockStatus.Code as StockStatusCode;

        // slipNo selects the count slip; a null result means no existing line matches this SKU.
        ret = ZSAPIAccess.Inventory_GetSlipDetail(vmodel.LoginStatus, slipNo, sku);

        if (ret != null)
        {
            // The article is cloned from the current result so the returned detail does not share
            // the article object being edited on the page.
            ret.Article = vcHelper.resultDetail.Article.Clone() as MelleLix.ZaikoSuite.DataModel.Master.Article;
        }

        return ret;
    }

    /// <summary>
    /// 非対象商品であるかどうかのチェックを行う
    /// </summary>
    /// <returns>非対象商品:TRUE、対象商品:FALSE</returns>
    private bool CheckNonTargetInventory()
    {
        // When the count is not limited to target items, nothing is treated as excluded and the
        // server is not called.
        if (isInventoryTargetLimited == false)
        {
            return false;
        }

        // This key is built the same way as in GetInventorySlipDetail so both calls look up the
        // same line.
        SKU sku = new SKU();

        sku.ArticleBarcode = vcHelper.resultDetail.Article.Barcode;
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.Lot = vcHelper.resultDetail.Lot;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.Lot2 = vcHelper.resultDetail.Lot2;
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.LocationCode = vcHelper.resultDetail.Location.Code as LocationCode;
        }
        sku.WarehouseCode = vmodel.LoginStatus.Warehouse.Code as WarehouseCode;
        sku.StockStatusCode = vcHelper.resultDetail.StockStatus.Code as StockStatusCode;

        // The warehouse code value is passed separately in addition to the SKU's warehouse code.
        bool ret = ZSAPIAccess.Inventory_ExcludedChk(vmodel.LoginStatus, slipNo, sku, vmodel.LoginStatus.Warehouse.Code.CodeValue);

        return ret;
    }

    /// <summary>
    /// ページを戻る
    /// </summary>
    private void PopAsync()
    {
        // VMのイベント登録を解除(くる可能性がなくもないので一応)
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        // Unhooking and unloading happen before the pop so no property change reaches this page
        // after it leaves the stack.
        vcHelper.ViewUnloaded();
        // The pop is not awaited, so the result callback runs without waiting for the navigation
        // to finish.
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }

    #region 設定情報の保管と呼び出し
    /// <summary>
    /// 状態を保存する
    /// </summary>
    private void SaveDefaultValues()
    {
        // Only the location preference is kept; the same key must be used when loading it.
        Preferences.Set("InitialLocationSetting", initialLocationSetting);
    }
    /// <summary>
    /// 状態を反映する
    /// </summary>
    private void loadDefaultValues()
    {
        // Defaults to false when nothing has been saved yet.
        initialLocationSetting = Preferences.Get("InitialLocationSetting", false);
    }
    #endregion

}
