namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    /// <summary>
    /// Rebuilds the whole screen for one input step: copies entry text into the read-only labels,
    /// shows only the active step's entry and scan button, picks the footer buttons, and shades the
    /// fields the selected slip line specifies. Call it after every status change so labels and
    /// footer stay in step with pageStatus.
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        Common.FooterMenuType footerBack;
        Common.FooterMenuType footerSwitch;
        Common.FooterMenuType footerStdLocaiton;
        Common.FooterMenuType footerSkip;

        footerBack = Common.FooterMenuType.Space;
        footerSwitch = Common.FooterMenuType.Space;
        footerStdLocaiton = Common.FooterMenuType.Space;
        footerSkip = Common.FooterMenuType.Space;

        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        StockStatusDisplayLabel.Text = StockStatusEntry.Text;

        // A quantity that fails to parse leaves num at zero, so the label then shows the zero
        // quantity rather than the typed text; empty text is copied as is.
        if (!String.IsNullOrEmpty(QuantityEntry.Text))
        {
            decimal num = 0;
            decimal.TryParse(QuantityEntry.Text, out num);
            Quantity quantity = num;
            QuantityDisplayLabel.Text = quantity.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }

        // ScanButtonOff hides all four code scan buttons regardless of status; the quantity scan
        // button has its own setting below.
        if (vmodel.ScanButtonOff == true)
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

        if (vmodel.ScanButtonOffQuantity == true)
        {
            QuantityScanButton.IsVisible = false;
        }
        else
        {
            QuantityScanButton.IsVisible = status == PageStatus.QuantityInput;
        }

        // With DisplayArticleCode on, the code label hides only while an item is being typed
        // before inspection starts; otherwise it also depends on ArticleInputITFJANbowlData being
        // non-empty.
        if (vmodel.SystemSettings.DisplayArticleCode == true)
        {
            if (status != PageStatus.ArticleInput || isInspectionWorking == true)
            {
                ArticleCodeLabel.IsVisible = true;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
        }
        else
        {
            if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                if (status != PageStatus.ArticleInput || isInspectionWorking == true)
                {
                    ArticleCodeLabel.IsVisible = true;
                }
                else
                {
                    ArticleCodeLabel.IsVisible = false;
                }
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
            // The dummy label takes the place of the item name while an item is typed before
            // inspection starts, keeping the row from collapsing.
            ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput && isInspectionWorking == false;
            if (status != PageStatus.ArticleInput || isInspectionWorking == true)
            {
                ArticleNameLabel.IsVisible = true;
            }
            else
            {
                ArticleNameLabel.IsVisible = false;
            }
        }

        InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
        ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;

        StockMinusLabel.IsVisible = status == PageStatus.StockQuantityCheck;
        StockMinusLabel.Text = "在庫マイナス！";

        BackLabel.Text = "戻る";
        footerBack = Common.FooterMenuType.Back;

        // footer is fetched for InputChange but only used in the branches that refetch it, so when
        // the switch button is hidden the footer menu reports Space instead.
        footerSwitch = Common.FooterMenuType.InputChange;
        var footer = Common.CommonFunc.GetFotterImageAndTitle(footerSwitch);
        if (status == PageStatus.Lot1Input ||
            status == PageStatus.Lot2Input ||
            status == PageStatus.LocationInput)
        {
            footerSwitch = Common.FooterMenuType.StockCall;
            footer = Common.CommonFunc.GetFotterImageAndTitle(footerSwitch);
            SwitchLabel.Text = footer.Title;
            SwitchButton.Source = ImageSource.FromFile(footer.ImageName);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            footerSwitch = Common.FooterMenuType.InputAssist;
            footer = Common.CommonFunc.GetFotterImageAndTitle(footerSwitch);
            SwitchLabel.Text = footer.Title;
            SwitchButton.Source = ImageSource.FromFile(footer.ImageName);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }

        // Done replaces the standard location slot only when shortage completion is allowed and an
        // item line is already in progress, so a line can be finished short of the slip quantity.
        if (status == PageStatus.ArticleInput && isInspectionWorking == true && vmodel.SystemSettings.SIAllowShortageQuantity == true)
        {
            footerStdLocaiton = Common.FooterMenuType.Done;
            var footer1 = Common.CommonFunc.GetFotterImageAndTitle(footerStdLocaiton);
            StdLocationLabel.Text = footer1.Title;
            StdLocationButton.Source = ImageSource.FromFile(footer1.ImageName);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else if (status == PageStatus.Lot1Input
                            && vmodel.SystemSettings.UseDateInputHelperForLot1 == true ||
                status == PageStatus.Lot2Input
                            && vmodel.SystemSettings.UseDateInputHelperForLot2 == true)
        {
            footerStdLocaiton = Common.FooterMenuType.CalendarInput;
            var footer2 = Common.CommonFunc.GetFotterImageAndTitle(footerStdLocaiton);
            StdLocationLabel.Text = footer2.Title;
            StdLocationButton.Source = ImageSource.FromFile(footer2.ImageName);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else if (status == PageStatus.LocationInput && !string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
        {
            footerStdLocaiton = Common.FooterMenuType.StandardLocation;
            var footer3 = Common.CommonFunc.GetFotterImageAndTitle(footerStdLocaiton);
            StdLocationLabel.Text = footer3.Title;
            StdLocationButton.Source = ImageSource.FromFile(footer3.ImageName);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else
        {
            StdLocationButton.IsVisible = false;
            StdLocationLabel.IsVisible = false;
        }

        footerSkip = Common.FooterMenuType.Skip;
        var footer4 = Common.CommonFunc.GetFotterImageAndTitle(footerSkip);
        SkipLabel.Text = footer4.Title;
        SkipButton.Source = ImageSource.FromFile(footer4.ImageName);
        // && binds tighter than ||: skip is hidden before inspection starts on the item step, and
        // always on the quantity step.
        if (status == PageStatus.ArticleInput && isInspectionWorking == false ||
            status == PageStatus.QuantityInput)
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
        }
        else if (status == PageStatus.Lot1Input)
        {
            // A required lot can be skipped only when a slip line is targeted and blank entry is
            // enabled for that lot; with no target line (number 0) a required lot can never be
            // skipped.
            var res = !(vcHelper.resultDetail.Article.Lot1Required == Setting.RequiredFlag.Required
                      && (targetIndicationDetailNo == 0
                          || vmodel.SystemSettings.EnableBlankEnterLot1 == false));
            SkipButton.IsVisible = res;
            SkipLabel.IsVisible = res;
        }
        else if (status == PageStatus.Lot2Input)
        {
            var res = !(vcHelper.resultDetail.Article.Lot2Required == Setting.RequiredFlag.Required
                      && (targetIndicationDetailNo == 0
                          || vmodel.SystemSettings.EnableBlankEnterLot2 == false));
            SkipButton.IsVisible = res;
            SkipLabel.IsVisible = res;
        }
        else
        {
            SkipButton.IsVisible = true;
            SkipLabel.IsVisible = true;
        }

        ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
        ArticleDisplayLabel.IsVisible = status != PageStatus.ArticleInput;

        // Lot, location and stock status visibility is changed only when the warehouse uses that
        // field; otherwise the XAML defaults are left untouched.
        if (Common.CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1Entry.IsVisible = status == PageStatus.Lot1Input;
            Lot1DisplayLabel.IsVisible = status != PageStatus.Lot1Input;
        }

        if (Common.CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2Entry.IsVisible = status == PageStatus.Lot2Input;
            Lot2DisplayLabel.IsVisible = status != PageStatus.Lot2Input;
        }

        if (Common.CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = status == PageStatus.LocationInput;
            LocationDisplayLabel.IsVisible = status != PageStatus.LocationInput;
        }

        // Stock status is editable unless the slip is a SpecifyStock type and normal status
        // selection is off.
        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable ||
            indicationSlip.SlipType != Slip.ShipmentIndicationSlipType.SpecifyStock)
        {
            StockStatusEntry.IsVisible = status == PageStatus.StockStatusInput;
            StockStatusDisplayLabel.IsVisible = status != PageStatus.StockStatusInput;
        }

        QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
        QuantityDisplayLabel.IsVisible = status != PageStatus.QuantityInput;

        var currentEntry = GetCurrentEntry();
        if (currentEntry != null)
        {
            // The footer menu mirrors only the buttons actually visible, so a hidden button never
            // maps to a hardware or footer action. No entry (e.g. stock status or stock check)
            // leaves the footer menu as it was.
            ps.SetFooterManu(
                currentEntry,
                BackButton.IsVisible ? footerBack : Common.FooterMenuType.Space,
                SwitchButton.IsVisible ? footerSwitch : Common.FooterMenuType.Space,
                StdLocationButton.IsVisible ? footerStdLocaiton : Common.FooterMenuType.Space,
                SkipButton.IsVisible ? footerSkip : Common.FooterMenuType.Space);
        }

        // A positive targetIndicationDetailNo means a slip line is selected; 0 means no line is
        // targeted yet.
        if (targetIndicationDetailNo > 0)
        {
            Quantity quantity = targetIndicationDetail.Quantity;
            Quantity undoneQuantity = targetIndicationDetail.UndoneRealQuantity;

            IndicationQuantityDisplayLabel.Text = quantity.ToString();

            if (vmodel.SystemSettings.InspectionDisplayTotalQuantity == true)
            {
                TotalQuantityTitleLabel.Text = "計";
                // Total shows the done amount, e.g. slip 10 with 4 undone shows 6.
                TotalQuantityDisplayLabel.Text = (quantity - undoneQuantity).ToString();
                TotalQuantitySpaceLabel.IsVisible = true;
                TotalQuantityTitleLabel.IsVisible = true;
                TotalQuantityDisplayLabel.IsVisible = true;
            }
            else
            {
                TotalQuantityTitleLabel.Text = "残";
                TotalQuantityDisplayLabel.Text = undoneQuantity.ToString();
                // Remaining is shown only once something has been done on the line, e.g. 10
                // ordered and 10 undone hides it, 10 and 7 shows 3.
                var isVisible = (quantity - undoneQuantity) > 0;
                TotalQuantitySpaceLabel.IsVisible = isVisible;
                TotalQuantityTitleLabel.IsVisible = isVisible;
                TotalQuantityDisplayLabel.IsVisible = isVisible;
            }

            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            ps.SetDrawble(ArticleDisplayLabel, Common.DrawbleType.DarkGrayFrameStyle);

            // Fields the slip line fixes get the dark frame and indication background so the
            // worker sees what must match; unspecified fields stay plain.
            if (targetIndicationDetail.Lot != "")
            {
                ps.SetDrawble(Lot1DisplayLabel, Common.DrawbleType.DarkGrayFrameStyle);
                DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
            else
            {
                ps.SetDrawble(Lot1DisplayLabel, Common.DrawbleType.GrayFrameStyle);
                DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            }

            if (targetIndicationDetail.Lot2 != "")
            {
                ps.SetDrawble(Lot2DisplayLabel, Common.DrawbleType.DarkGrayFrameStyle);
                DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
            else
            {
                ps.SetDrawble(Lot2DisplayLabel, Common.DrawbleType.GrayFrameStyle);
                DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            }

            if (targetIndicationDetail.Location.Code.CodeValue != "")
            {
                ps.SetDrawble(LocationDisplayLabel, Common.DrawbleType.DarkGrayFrameStyle);
                DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
            else
            {
                ps.SetDrawble(LocationDisplayLabel, Common.DrawbleType.GrayFrameStyle);
                DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            }

            // No else branch here: when stock status is not selectable its frame and background
            // keep whatever they had before.
            if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable ||
                indicationSlip.SlipType != Slip.ShipmentIndicationSlipType.SpecifyStock)
            {
                ps.SetDrawble(StockStatusDisplayLabel, Common.DrawbleType.DarkGrayFrameStyle);
                StockStatusGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
        }
        else
        {
            if (vmodel.SystemSettings.InspectionDisplayTotalQuantity == true)
            {
                TotalQuantityTitleLabel.Text = "計";
                TotalQuantitySpaceLabel.IsVisible = true;
                TotalQuantityTitleLabel.IsVisible = true;
                TotalQuantityDisplayLabel.IsVisible = true;
            }
            else
            {
                TotalQuantitySpaceLabel.IsVisible = false;
                TotalQuantityTitleLabel.IsVisible = false;
                TotalQuantityDisplayLabel.IsVisible = false;
            }

            // With no target line the totals are cleared but the title may still show, keeping the
            // layout consistent with the total display setting.
            TotalQuantityDisplayLabel.Text = "";
            IndicationQuantityDisplayLabel.Text = "";
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            StockStatusGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");

            ps.SetDrawble(ArticleDisplayLabel, Common.DrawbleType.GrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, Common.DrawbleType.GrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, Common.DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, Common.DrawbleType.GrayFrameStyle);
            ps.SetDrawble(StockStatusDisplayLabel, Common.DrawbleType.GrayFrameStyle);
        }

        // Star columns are used only when the total is shown so the two quantities share the
        // width; otherwise all columns size to content.
        if (TotalQuantityTitleLabel.IsVisible == true)
        {
            DetailGrid5.ColumnDefinitions = new ColumnDefinitionCollection()
            {
                new ColumnDefinition(){ Width = GridLength.Auto },
                new ColumnDefinition(){ Width = GridLength.Star },
                new ColumnDefinition(){ Width = GridLength.Auto },
                new ColumnDefinition(){ Width = GridLength.Star },
            };
        }
        else
        {
            DetailGrid5.ColumnDefinitions = new ColumnDefinitionCollection()
            {
                new ColumnDefinition(){ Width = GridLength.Auto },
                new ColumnDefinition(){ Width = GridLength.Auto },
                new ColumnDefinition(){ Width = GridLength.Auto },
                new ColumnDefinition(){ Width = GridLength.Auto },
            };
        }
    }

    /// <summary>
    /// Returns null for statuses without a text entry, such as stock status input or the stock
    /// quantity check.
    /// </summary>
    public InputView GetCurrentEntry()
    {
        InputView retEntryView = null;
        
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                retEntryView = ArticleEntry;
                break;
            case PageStatus.Lot1Input:
                retEntryView = Lot1Entry;
                break;
            case PageStatus.Lot2Input:
                retEntryView = Lot2Entry;
                break;
            case PageStatus.LocationInput:
                retEntryView = LocationEntry;
                break;
            case PageStatus.QuantityInput:
                retEntryView = QuantityEntry;
                break;
        }
        return retEntryView;
    }

    /// <summary>
    /// Tells the scanner which kind of code the current step expects; item input depends on the
    /// chosen input mode, falling back to Keycode, and steps without a case get Default.
    /// </summary>
    public Common.ScannerTargetItem GetScannerTargetItem()
    {
        Common.ScannerTargetItem target = Common.ScannerTargetItem.Default;

        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == Common.InputMode.ArticleName)
                {
                    target = Common.ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == Common.InputMode.ArticleCode)
                {
                    target = Common.ScannerTargetItem.ArticleCode;
                }
                else
                {
                    target = Common.ScannerTargetItem.Keycode;
                }
                break;
            case PageStatus.Lot1Input:
                target = Common.ScannerTargetItem.Lot1;
                break;
            case PageStatus.Lot2Input:
                target = Common.ScannerTargetItem.Lot2;
                break;
            case PageStatus.LocationInput:
                target = Common.ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                target = Common.ScannerTargetItem.Quantity;
                break;
        }

        return target;
    }

    /// <summary>
    /// Counts lines finished either fully or as shortage and shows them as done/total, zero-padded
    /// to three digits, e.g. 005/012. A null slip shows 000/000.
    /// </summary>
    private void StartInspection(Slip.ShipmentIndicationSlip? slip)
    {
        int count = 0;
        if (slip != null)
        {
            foreach (var detail in slip.Details)
            {
                if (detail.IsDone == true || detail.IsShortageDone == true)
                {
                    ++count;
                }
            }
        }
        CounterLabel.Text = count.ToString("000") + "/" + (slip?.Details.Count ?? 0).ToString("000");
    }

    /// <summary>
    /// Checks a scanned article against the targeted slip line, then loads the slip lines matching
    /// its barcode into detailList before running postProcess.
    /// </summary>
    private void CheckInputArticle(Master.Article article, Action postProcess)
    {
        // The barcode comparison ignores case; a target line with an empty barcode accepts any
        // article, and with no target line every article passes this check.
        if (targetIndicationDetailNo > 0
            && string.Compare(
                    article.Barcode.CodeValue,
                    targetIndicationDetail.Article.Barcode.CodeValue,
                    true) != 0
            && targetIndicationDetail.Article.Barcode.CodeValue != "")
        {
            throw new Exception(Common.ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
        }

        var cond = new SearchCondition.SlipDetailSearchCondition();
        cond.SlipNo = indicationSlip.SlipNo.ToString();
        cond.KeyCode = article.Barcode.CodeValue;

        // The server search by slip number and key code is narrowed again locally by
        // DetailExtractionKeyCode using the same barcode.
        var targetDetails = Common.ZSAPIAccess.ShipmentIndication_SearchDetail2(vmodel.LoginStatus, cond);
        detailList = DetailExtractionKeyCode(targetDetails, article.Barcode.CodeValue);

        // postProcess runs only when no mismatch was thrown and the search succeeded; any
        // exception reaches the caller instead.
        postProcess();
    }
}
