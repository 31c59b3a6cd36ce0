using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.DataModel.Workflow;
using MelleLix.ZaikoSuite.Function.ZaikoData;
using Microsoft.Maui.Controls;
using MelleLix.ZaikoSuite.Function.PrintManager;
using MelleLix.ZaikoSuite.Function.ArticleSearch;
using MelleLix.ZaikoSuite.ApiAccess.Search;
using MelleLix.ZaikoSuite.DataModel.Search;
using ZaikoSuite.Maui.Common.PasteHelpers;
using ZaikoSuite.Maui.Strategies;
using MelleLix.ZaikoSuite.Maui.Common;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    #region Methods

    private void EnableControls(PageStatus status)
    {
        FooterMenuType menuBackId = FooterMenuType.Space;
        FooterMenuType menuSwitchId = FooterMenuType.Space;
        FooterMenuType menuStdLocationId = FooterMenuType.Space;
        FooterMenuType menuSkipId = FooterMenuType.Space;

        //葫ｨ遉ｺ繝ｩ繝吶Ν蛟､謖ｿ蜈･
        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        StockStatusDisplayLabel.Text = StockStatusEntry.Text;

        if (!string.IsNullOrEmpty(QuantityEntry.Text))
        {
            decimal val = 0;
            // A failed parse leaves val at 0, so unparsable text is shown as a zero quantity and
            // no error is raised.
            decimal.TryParse(QuantityEntry.Text, out val);
            Quantity qty = (Quantity)val;
            QuantityDisplayLabel.Text = qty.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }

        //繝懊→繝ｳ遘ｻ蜍繝｢繝ｼ繝迚ｹ蛻･蜃ｦ逅
        if (vmodel.ScanButtonOff)
        {
            ArticleScanButton.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        else
        {
            // Only the scan button of the field being edited is shown, unless a setting turns scan
            // buttons off.
            ArticleScanButton.IsVisible = status == PageStatus.ArticleInput;
            Lot1ScanButton.IsVisible = status == PageStatus.Lot1Input;
            Lot2ScanButton.IsVisible = status == PageStatus.Lot2Input;
            LocationScanButton.IsVisible = status == PageStatus.LocationInput;
        }

        // The quantity scan button has its own separate off switch.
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
            ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput || isInspectionWorking;
        }
        else
        {
            // With item codes hidden by setting, the code label still shows once
            // ArticleInputITFJANbowlData holds a value.
            if(vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput || isInspectionWorking;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }

            // The placeholder label and the name label switch against each other. The placeholder
            // shows only while an item is being typed and no inspection is running.
            ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput && !isInspectionWorking;
            ArticleNameLabel.IsVisible = status != PageStatus.ArticleInput || isInspectionWorking;
        }
        InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
        ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;

        //蜈･蜉帷ｮ謇蛻･繝輔ャ繧ｿ繝ｼ繝｡繝九Η繝ｼ險ｭ螳
        BackLabel.Text = "戻る";
        menuBackId = FooterMenuType.Back;
        menuSwitchId = FooterMenuType.InputChange;
        (string, string) InputChangeFooterMenu = CommonFunc.GetFotterImageAndTitle(menuSwitchId);
        // On the lot, location and stock status steps the switch slot becomes StockCall. On the
        // quantity step it becomes InputAssist, and on the remaining steps it is hidden.
        if (status == PageStatus.Lot1Input || status == PageStatus.Lot2Input || status == PageStatus.LocationInput || status == PageStatus.StockStatusInput)
        {
            menuSwitchId = FooterMenuType.StockCall;
            InputChangeFooterMenu = CommonFunc.GetFotterImageAndTitle(menuSwitchId);
            SwitchLabel.Text = InputChangeFooterMenu.Item2;
            SwitchButton.Source = ImageSource.FromFile(InputChangeFooterMenu.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            menuSwitchId = FooterMenuType.InputAssist;
            InputChangeFooterMenu = CommonFunc.GetFotterImageAndTitle(menuSwitchId);
            SwitchLabel.Text = InputChangeFooterMenu.Item2;
            SwitchButton.Source = ImageSource.FromFile(InputChangeFooterMenu.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }
        // Done takes the standard-location slot only on the item step while an inspection is
        // running, and only if shortage quantities are allowed. This branch is tested first, so it
        // wins over the calendar and standard-location options.
        if (status == PageStatus.ArticleInput && isInspectionWorking && vmodel.SystemSettings.AIAllowShortageQuantity)
        {
            menuStdLocationId = FooterMenuType.Done;
            (string, string) StdLocationFooterMenu = CommonFunc.GetFotterImageAndTitle(menuStdLocationId);
            StdLocationLabel.Text = StdLocationFooterMenu.Item2;
            StdLocationButton.Source = ImageSource.FromFile(StdLocationFooterMenu.Item1);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else if (status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1 ||
                status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2)
        {
            menuStdLocationId = FooterMenuType.CalendarInput;
            (string, string) DateHelperMenu = CommonFunc.GetFotterImageAndTitle(menuStdLocationId);
            StdLocationLabel.Text = DateHelperMenu.Item2;
            StdLocationButton.Source = ImageSource.FromFile(DateHelperMenu.Item1);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else if (status == PageStatus.LocationInput)
        {
            // The standard-location button is offered only when the item has a non-empty standard
            // location code. The ?. makes a missing StandardLocation count as empty.
            if (!string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
                menuStdLocationId = FooterMenuType.StandardLocation;
                (string, string) StdLocationFooterMenu = CommonFunc.GetFotterImageAndTitle(menuStdLocationId);
                StdLocationLabel.Text = StdLocationFooterMenu.Item2;
                StdLocationButton.Source = ImageSource.FromFile(StdLocationFooterMenu.Item1);
                StdLocationButton.IsVisible = true;
                StdLocationLabel.IsVisible = true;
            }
            else
            {
                StdLocationButton.IsVisible = false;
                StdLocationLabel.IsVisible = false;
            }
        }
        else
        {
            StdLocationButton.IsVisible = false;
            StdLocationLabel.IsVisible = false;
        }

        //邨らｦ√・繧ｿ繝ｳ陦ｨ遉ｺ
        menuSkipId = FooterMenuType.Skip;
        (string, string) SkipFooterMenu = CommonFunc.GetFotterImageAndTitle(menuSkipId);
        SkipLabel.Text = SkipFooterMenu.Item2;
        SkipButton.Source = ImageSource.FromFile(SkipFooterMenu.Item1);
        // While an inspection is running on the item step, Skip always shows. In every other state
        // the per-step switch below decides.
        if (status != PageStatus.ArticleInput || !isInspectionWorking)
        {
            switch (status)
            {
                case PageStatus.ArticleInput:
                case PageStatus.QuantityInput:
                    SkipButton.IsVisible = false;
                    SkipLabel.IsVisible = false;
                    break;
                case PageStatus.Lot1Input:
                    // Skip is hidden for a required Lot1 when no indication line is targeted
                    // (number 0), or when blank entry of Lot1 is off; otherwise it shows. The
                    // button and its label share the same test and must stay in step.
                    SkipButton.IsVisible = vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Yes && (targetIndicationDetailNo == 0 || !vmodel.SystemSettings.AIEnableBlankEnterLot1) ? false : true;
                    SkipLabel.IsVisible = vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Yes && (targetIndicationDetailNo == 0 || !vmodel.SystemSettings.AIEnableBlankEnterLot1) ? false : true;
                    break;
                case PageStatus.Lot2Input:
                    // The same rule as Lot1, checked against Lot2Required and
                    // AIEnableBlankEnterLot2.
                    SkipButton.IsVisible = vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Yes && (targetIndicationDetailNo == 0 || !vmodel.SystemSettings.AIEnableBlankEnterLot2) ? false : true;
                    SkipLabel.IsVisible = vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Yes && (targetIndicationDetailNo == 0 || !vmodel.SystemSettings.AIEnableBlankEnterLot2) ? false : true;
                    break;
                default:
                    SkipButton.IsVisible = true;
                    SkipLabel.IsVisible = true;
                    break;
            }
        }
        else
        {
            SkipButton.IsVisible = true;
            SkipLabel.IsVisible = true;
        }

        //蜈･蜉帶ｬ・append莉倥″繧ｨ繝ｳ繝医Μ繝ｼ逋ｻ骭ｲ
        ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
        ArticleDisplayLabel.IsVisible = status != PageStatus.ArticleInput;
        //雉・園迚ｩ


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

        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = status == PageStatus.LocationInput;
            LocationDisplayLabel.IsVisible = !(status == PageStatus.LocationInput);
        }
        
        // The stock status field is switched only when selecting a normal stock status is allowed
        // by setting.
        if(vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
        {
            StockStatusChangeButton.IsVisible = status == PageStatus.StockStatusInput;
            StockStatusEntry.IsVisible = status == PageStatus.StockStatusInput;
            StockStatusDisplayLabel.IsVisible = !(status == PageStatus.StockStatusInput);

            //菴髱帙き繝ｩ繝ｼ諡｡蠑ｵ
            if ((vcHelper.resultDetail != null) && vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
            {
                // First throws if no list entry has the detail's stock status code. The null check
                // on the next line never catches that case.
                StockStatus selectedStatus = vcHelper.stockStatusList.First(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
                // Status code "00" and a missing status both get a white fill. Any other status is
                // filled with its own RGB color inside a gray border of width 2.
                if ((selectedStatus != null) && selectedStatus.Code.CodeValue != "00")     //蜈･蜉粂eシ繝・ヵ繧ｩ繝ｫ繝医・讓呎ｺ門惠
                {
                    ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, new Color(selectedStatus.ColorR, selectedStatus.ColorG, selectedStatus.ColorB));
                }
                else
                {
                    ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
                }
            }
            else
            {
                ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
            }
        }

        QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
        QuantityDisplayLabel.IsVisible = !(status == PageStatus.QuantityInput);

        //繝輔ャ繧ｿ繝ｼ隕∫ｴ蛻ｶ蠕｡
        Microsoft.Maui.Controls.InputView? entry = GetCurrentEntry();
        // GetCurrentEntry returns null on the stock status step, so the footer menu is not updated
        // there.
        if (entry != null)
        {
            // The footer gets a menu id only for buttons that are visible after the steps above,
            // and Space for hidden ones. This call must therefore come after every IsVisible
            // assignment for Back, Switch, StdLocation and Skip.
            ps.SetFooterManu(entry, BackButton.IsVisible ? menuBackId : FooterMenuType.Space, SwitchButton.IsVisible ? menuSwitchId : FooterMenuType.Space
                            , StdLocationButton.IsVisible ? menuStdLocationId : FooterMenuType.Space
                            , SkipButton.IsVisible ? menuSkipId : FooterMenuType.Space);
        }


        //謖螳壽ュ蝣ｱ陦ｨ遉ｺ・井ｸ願ｵ､阡・峪・・
        if (targetIndicationDetailNo > 0)
        {
            Quantity IndicationQty = targetIndicationDetail!.Quantity;
            Quantity UndoneRealQty = targetIndicationDetail.UndoneRealQuantity;

            IndicationQuantityDisplayLabel.Text = IndicationQty.ToString();

            if (vmodel.SystemSettings.InspectionDisplayTotalQuantity)
            {
                TotalQuantityTitleLabel.Text = "計";
                // "計" shows the quantity already done, which is indication minus undone. For
                // example, with 10 indicated and 3 undone it shows 7.
                TotalQuantityDisplayLabel.Text = (IndicationQty - UndoneRealQty).ToString();
                TotalQuantitySpaceLabel.IsVisible = true;
                TotalQuantityTitleLabel.IsVisible = true;
                TotalQuantityDisplayLabel.IsVisible = true;
            }
            else
            {
                TotalQuantityTitleLabel.Text = "残";
                TotalQuantityDisplayLabel.Text = UndoneRealQty.ToString();
                // "残" shows the undone quantity, and only after some of the line is done. For
                // example, with 10 indicated and 10 undone, 10 - 10 = 0, so the row stays hidden.
                // With 10 indicated and 3 undone, it shows 3.
                var qtyFlag = IndicationQty - UndoneRealQty > 0;
                TotalQuantitySpaceLabel.IsVisible = qtyFlag;
                TotalQuantityTitleLabel.IsVisible = qtyFlag;
                TotalQuantityDisplayLabel.IsVisible = qtyFlag;
            }

            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);

            // Fields that the indication fixes (lot, second lot, location) get the darker frame
            // and the indication background, so the expected values stand out. Empty ones keep the
            // plain style.
            if (targetIndicationDetail!.Lot != "")
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
                DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
            else
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
                DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            }

            if (targetIndicationDetail!.Lot2 != "")
            {
                ps.SetDrawble(Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
                DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
            else
            {
                ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
                DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            }

            if (targetIndicationDetail!.Location.Code.CodeValue != "")
            {
                ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            }
            else
            {
                ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
                DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            }
        }
        else
        {
            if (vmodel.SystemSettings.InspectionDisplayTotalQuantity)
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
            // With no indication line selected, both quantity labels are cleared so no value from
            // an earlier line stays on screen.
            TotalQuantityDisplayLabel.Text = "";
            IndicationQuantityDisplayLabel.Text = "";
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid3.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid4.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            StockStatusGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(StockStatusDisplayLabel, DrawbleType.GrayFrameStyle);
        }

        // Star widths are used only while the total is visible, so the two value columns share the
        // row. When it is hidden, all columns size to their content.
        if (TotalQuantityTitleLabel.IsVisible)
            DetailGrid5.ColumnDefinitions = new ColumnDefinitionCollection
        {
            new ColumnDefinition { Width = GridLength.Auto },     //蟆乗焚蜀鬆梛
        new ColumnDefinition { Width = GridLength.Star },     //隕∫ｴ蛟､
        new ColumnDefinition { Width = GridLength.Auto },     //蟆乗焚蜀鬆梛
        new ColumnDefinition { Width = GridLength.Star }      //隕∫ｴ蛟､
        };
        else
        {
            DetailGrid5.ColumnDefinitions = new ColumnDefinitionCollection
        {
            new ColumnDefinition { Width = GridLength.Auto },     //蟆乗焚蜀鬆梛
            new ColumnDefinition { Width = GridLength.Auto },     //蟆乗焚蜀鬆梛
            new ColumnDefinition { Width = GridLength.Auto },     //蟆乗焚蜀鬆梛
            new ColumnDefinition { Width = GridLength.Auto }      //蟆乗焚蜀鬆梛
        };
        }
    }

    /// <summary>
    /// Returns the entry for the current step, or null for a step without one, such as stock status
    /// input.
    /// </summary>
    public Microsoft.Maui.Controls.InputView? GetCurrentEntry()
    {
        Microsoft.Maui.Controls.InputView? ret = null;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                ret = ArticleEntry;
                break;
            case PageStatus.Lot1Input:
                ret = Lot1Entry;
                break;
            case PageStatus.Lot2Input:
                ret = Lot2Entry;
                break;
            case PageStatus.LocationInput:
                ret = LocationEntry;
                break;
            case PageStatus.QuantityInput:
                ret = QuantityEntry;
                break;
        }
        return ret;
    }

    /// <summary>
    /// Maps the current step to the field a scan fills. On the item step, the article input mode
    /// picks name, code, or key code. Any step not listed falls back to Default.
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        ScannerTargetItem ret = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    ret = ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    ret = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    ret = ScannerTargetItem.Keycode;
                }
                break;
            case PageStatus.Lot1Input:
                ret = ScannerTargetItem.Lot1;
                break;
            case PageStatus.Lot2Input:
                ret = ScannerTargetItem.Lot2;
                break;
            case PageStatus.LocationInput:
                ret = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                ret = ScannerTargetItem.Quantity;
                break;
        }
        return ret;
    }
    /// <summary>
    /// Counts finished lines, whether fully done or closed as a shortage, out of all lines in the
    /// slip.
    /// </summary>
    private void StartInspection(ArrivalIndicationSlip? slip)
    {
        int count = 0;
        if (slip != null)
        {
            foreach (ArrivalIndicationSlipDetail detail in slip!.Details)
            {
                if (detail.IsDone || detail.IsShortageDone)
                {
                    count++;
                }
            }
        }
        // Both numbers are zero-padded to three digits, for example "004/012". A null slip shows
        // "000/000". Counts above 999 simply print wider.
        CounterLabel.Text = count.ToString("000") + "/" + (slip?.Details.Count ?? 0).ToString("000");

    }
    #endregion
}
