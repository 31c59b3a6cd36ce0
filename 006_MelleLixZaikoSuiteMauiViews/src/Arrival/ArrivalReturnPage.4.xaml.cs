using Plugin.Maui.Audio;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels;
using Microsoft.Maui.Devices;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalReturnPage : ContentPage, IBasePage
{
    /// <summary>
    /// Recomputes every status-dependent visual from scratch, so it must be called after each
    /// change of pageStatus, operatingMode or the entered values. The footer key mapping at the end
    /// reads the IsVisible values set above, so it has to stay last.
    /// </summary>
    void EnableControls(PageStatus status)
    {
        FooterMenuType footerBack = FooterMenuType.Space;
        FooterMenuType footerSwitch = FooterMenuType.Space;
        FooterMenuType footerStdLocation = FooterMenuType.Space;
        FooterMenuType footerSkip = FooterMenuType.Space;

        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        StockStatusDisplayLabel.Text = StockStatusEntry.Text;

        if (!string.IsNullOrEmpty(QuantityEntry.Text))
        {
            decimal qty = 0;
            // A value that does not parse leaves qty at 0, so the label shows zero rather than the
            // raw text.
            decimal.TryParse(QuantityEntry.Text, out qty);
            var quantity = (DataModel.Common.Quantity)qty;
            QuantityDisplayLabel.Text = quantity.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }
        if (vmodel.ScanButtonOff == true) // スキャンボタンを非表示にする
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
        if (vmodel.ScanButtonOffQuantity == true) // 数量のスキャンボタンを非表示にする
        {
            QuantityScanButton.IsVisible = false;
        }
        else
        {
            QuantityScanButton.IsVisible = (status == PageStatus.QuantityInput);
        }

        if (vmodel.SystemSettings.DisplayArticleCode == true)
        {
            ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput) ? true : false;
        }
        else
        {
            if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput) ? true : false;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
            ArticleInputModeDammyLabel.IsVisible = (status == PageStatus.ArticleInput) ? true : false;
            ArticleNameLabel.IsVisible = (status != PageStatus.ArticleInput) ? true : false;
        }

        InputSwitchButton.IsVisible = (status == PageStatus.ArticleInput) ? true : false;
        ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput) ? true : false;

        StockMinusLabel.IsVisible = (status == PageStatus.StockQuantityCheck) ? true : false;
        StockMinusLabel.Text = "在庫マイナス！";

        // Edit mode recolours the info panels and frames all display labels dark gray, so a
        // correction in progress is visibly distinct from new entry.
        if (operatingMode != Mode.Normal)
        {
            TitleLabel.Text = "入荷返品 - 修正中";
            ScoreStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }
        else
        {
            TitleLabel.Text = "入荷返品";
            ScoreStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");

            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);

            // In normal mode a lot the item cannot carry (Impossible) gets the alternate frame,
            // but only once an item is known. On the item step the flag still belongs to the
            // previous detail.
            if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Impossible)
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
            }
            else
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
            }
            if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Impossible)
            {
                ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
            }
            else
            {
                ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
            }
        }

        if (onlyDetailInput == true && status == PageStatus.ArticleInput)
        {
            BackLabel.Text = "メニュー";
            footerBack = FooterMenuType.Menu;
        }
        else
        {
            BackLabel.Text = "戻る";
            footerBack = FooterMenuType.Back;
        }

        if (status == PageStatus.ArticleInput)
        {
            SkipLabel.Text = "登録";
            footerSkip = FooterMenuType.Register;
        }
        else
        {
            if (status == PageStatus.StockQuantityCheck)
            {
                SkipLabel.Text = "続行";
                footerSkip = FooterMenuType.Continue;
            }
            else
            {
                SkipLabel.Text = "SKIP";
                footerSkip = FooterMenuType.Skip;
            }
        }
        (string imageFile, string imageTitle) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
        // Only the item step shows the Register icon. Every other step, including the Continue
        // state, keeps the Skip image even though the label text differs.
        if (status == PageStatus.ArticleInput)
        {
            (imageFile, imageTitle) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
        }
        SkipButton.Source = ImageSource.FromFile(imageFile);

        // 在庫呼出または入力切替ボタン制御
        footerSwitch = FooterMenuType.InputChange; // 入力切替
        (imageFile, imageTitle) = CommonFunc.GetFotterImageAndTitle(footerSwitch);
        // Stock lookup needs an entered item, so it is offered only from the lot and location
        // steps onward. On the stock status step it is offered only in normal mode, not while a
        // detail is being corrected.
        if (status == PageStatus.Lot1Input || status == PageStatus.Lot2Input || status == PageStatus.LocationInput || (status == PageStatus.StockStatusInput && operatingMode == Mode.Normal))
        {
            footerSwitch = FooterMenuType.StockCall; // 在庫呼出
            (imageFile, imageTitle) = CommonFunc.GetFotterImageAndTitle(footerSwitch);
            SwitchLabel.Text = imageTitle;
            SwitchButton.Source = ImageSource.FromFile(imageFile);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            footerSwitch = FooterMenuType.InputAssist; // 入力アシスト
            (imageFile, imageTitle) = CommonFunc.GetFotterImageAndTitle(footerSwitch);
            SwitchLabel.Text = imageTitle;
            SwitchButton.Source = ImageSource.FromFile(imageFile);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }

        // 標準ロケーションまたは日付ヘルパーボタン制御
        if ((status == PageStatus.Lot1Input &&
            vmodel.SystemSettings!.UseDateInputHelperForLot1 == true) ||
            (status == PageStatus.Lot2Input &&
            vmodel.SystemSettings!.UseDateInputHelperForLot2 == true))
        {
            footerStdLocation = FooterMenuType.CalendarInput;
            (imageFile, imageTitle) = CommonFunc.GetFotterImageAndTitle(footerStdLocation);
            StdLocationLabel.Text = imageTitle;
            StdLocationButton.Source = ImageSource.FromFile(imageFile);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else if (status == PageStatus.LocationInput && !string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
        {
            footerStdLocation = FooterMenuType.StandardLocation;
            (imageFile, imageTitle) = CommonFunc.GetFotterImageAndTitle(footerStdLocation);
            StdLocationLabel.Text = imageTitle;
            StdLocationButton.Source = ImageSource.FromFile(imageFile);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else
        {
            StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
        }

        // Skip is hidden on the quantity step, and on the item step until at least one detail has
        // been entered (count above zero), because registering an empty slip is not offered.
        if ((status == PageStatus.ArticleInput && count <= 0) || status == PageStatus.QuantityInput)
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
        }
        else
        {
            if (status == PageStatus.Lot1Input)
            {
                // A lot marked Required cannot be skipped, so the skip action is withdrawn on that
                // step. Optional and Impossible lots stay skippable.
                SkipButton.IsVisible = (vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Required) ? false : true;
                SkipLabel.IsVisible = (vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Required) ? false : true;
            }
            else if (status == PageStatus.Lot2Input)
            {
                SkipButton.IsVisible = (vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Required) ? false : true;
                SkipLabel.IsVisible = (vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Required) ? false : true;
            }
            else
            {
                SkipButton.IsVisible = true;
                SkipLabel.IsVisible = true;
            }
        }

        ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
        ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);

        // Entries are toggled only when the warehouse uses lots or locations. Otherwise the
        // controls keep whatever visibility they had.
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1Entry.IsVisible = (status == PageStatus.Lot1Input);
            Lot1DisplayLabel.IsVisible = (status != PageStatus.Lot1Input);
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2Entry.IsVisible = (status == PageStatus.Lot2Input);
            Lot2DisplayLabel.IsVisible = (status != PageStatus.Lot2Input);
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = (status == PageStatus.LocationInput);
            LocationDisplayLabel.IsVisible = (status != PageStatus.LocationInput);
        }
        StockStatusChangeButton.IsVisible = (status == PageStatus.StockStatusInput);
        StockStatusEntry.IsVisible = (status == PageStatus.StockStatusInput);
        StockStatusDisplayLabel.IsVisible = (status != PageStatus.StockStatusInput);
        // The display label is tinted with the colour of the chosen stock status. Code "00" and an
        // empty status keep a white background.
        if (vcHelper.resultDetail != null && vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
        {
            // First throws if the detail's status code is missing from stockStatusAllObjectList,
            // so that list must contain every code a detail can hold.
            var stockStatus = stockStatusAllObjectList.Where(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue)
                .First();
            if (stockStatus != null && stockStatus.Code.CodeValue != "00")
            {
                ps.SetBackColor(StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xDD, 0xDD, 0xDD), 2, new Microsoft.Maui.Graphics.Color(stockStatus.ColorR, stockStatus.ColorG, stockStatus.ColorB));
            }
            else
            {
                ps.SetBackColor(StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xDD, 0xDD, 0xDD), 2, Colors.White);
            }
        }
        else
        {
            ps.SetBackColor(StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xDD, 0xDD, 0xDD), 2, Colors.White);
        }

        QuantityEntry.IsVisible = (status == PageStatus.QuantityInput);
        QuantityDisplayLabel.IsVisible = (status != PageStatus.QuantityInput);

        var entryObject = GetCurrentEntry();
        if (entryObject is not null)
        {
            // A footer action whose button is hidden is mapped to Invalid, so a hardware key
            // cannot trigger an action the screen does not offer.
            ps.SetFooterManu(entryObject, (BackButton.IsVisible) ? footerBack : FooterMenuType.Invalid,
                (SwitchButton.IsVisible) ? footerSwitch : FooterMenuType.Invalid,
                (StdLocationButton.IsVisible) ? footerStdLocation : FooterMenuType.Invalid,
                (SkipButton.IsVisible) ? footerSkip : FooterMenuType.Invalid);
        }
    }

    /// <summary>
    /// Returns null on the stock status and stock check steps, because those steps have no text
    /// entry. Callers then skip the footer key mapping.
    /// </summary>
    public InputView? GetCurrentEntry()
    {
        InputView? entryObject = null;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                entryObject = ArticleEntry;
                break;
            case PageStatus.Lot1Input:
                entryObject = Lot1Entry;
                break;
            case PageStatus.Lot2Input:
                entryObject = Lot2Entry;
                break;
            case PageStatus.LocationInput:
                entryObject = LocationEntry;
                break;
            case PageStatus.QuantityInput:
                entryObject = QuantityEntry;
                break;
            default:
                break;
        }
        return entryObject;
    }

    /// <summary>
    /// On the item step the scan target follows the current input mode: name, code, or key code as
    /// the fallback.
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        var sti = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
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
                    sti = ScannerTargetItem.Keycode;
                }
                break;

            case PageStatus.Lot1Input:
                sti = ScannerTargetItem.Lot1;
                break;
            case PageStatus.Lot2Input:
                sti = ScannerTargetItem.Lot2;
                break;
            case PageStatus.LocationInput:
                sti = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                sti = ScannerTargetItem.Quantity;
                break;
        }
        return sti;
    }

    /// <summary>
    /// True when the slip carries any header data: a supplier differing from the initial one, or
    /// any supplier when none was preset, or a work number, original number or outline. A slip
    /// holding only the preset supplier counts as having no header.
    /// </summary>
    private bool IsInputHeader(ArrivalResultSlip slip)
    {
        if (!string.IsNullOrEmpty(initialSupplierCode))
        {
            var initialSupplierCodeObj = new SupplierCode(initialSupplierCode);
            
            if (slip.Supplier.Code.CodeValue != initialSupplierCodeObj.CodeValue)
            {
                return true;
            }
        }
        else
        {
            if (slip.Supplier.Code.CodeValue != "" || slip.Supplier.ShortNameOrCombinedName != "")
            {
                return true;
            }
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
    /// Queries stock for the entered item, narrowed by lot 1, lot 2 and location where the
    /// warehouse uses them, and collects the distinct stock statuses found. isActivation false only
    /// fills the list and status without moving to the next step.
    /// </summary>
    void SearchStockTransition(bool isActivation = true)
    {
        // 入荷返品時、在庫照会を行い、在庫状態を調べる。

        var stockSearchCondition = new StockSearchCondition();
        stockSearchCondition.Warehouse = vmodel.LoginStatus.Warehouse;
        stockSearchCondition.ArticleBarcodeEqual = vcHelper.resultDetail!.Article.Barcode;

        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            stockSearchCondition.Lot1Equal = vcHelper.resultDetail!.Lot;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            stockSearchCondition.Lot2Equal = vcHelper.resultDetail!.Lot2;
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            stockSearchCondition.LocationCodeEqual = vcHelper.resultDetail!.Location.LocationCode;
        }

        var ret = ZSAPIAccess.Stock_Search(vmodel.LoginStatus, stockSearchCondition, null);

        vcHelper.stockStatusList = new List<StockStatus>();
        foreach (var stock in ret.Results)
        {
            // Keeps one entry per status code, so the list holds each status once, in the order
            // the search returned it.
            var stockStatusList = vcHelper.stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue);
            if (stockStatusList.Count == 0)
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    // ロットを検索軸にした在庫一覧と入力ロットは一致すること
                    if (stock.Lot != vcHelper.resultDetail!.Lot)
                    {
                        continue;
                    }
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if (stock.Lot2 != vcHelper.resultDetail!.Lot2)
                    {
                        continue;
                    }
                }
                vcHelper.stockStatusList.Add(stock.Status);
            }
        }

        // When stock exists, the first found status is preselected and the status step is skipped.
        // Quantity input is activated without advancing (movement: false).
        if (vcHelper.stockStatusList.Count >= 1)
        {
            vcHelper.resultDetail!.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
            StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;

            if (isActivation == true)
            {
                QuantityInputActivation(movement: false);
            }
        }
        else
        {
            // With no matching stock, every status is offered as a choice, and the user must pick
            // one on the status step. Clones keep later edits off the master list.
            stockStatusAllObjectList.ForEach(s => vcHelper.stockStatusList!.Add(s.Clone() as StockStatus));

            if (isActivation == true)
            {
                StockStatusInputActivation();
            }
        }
    }

    /// <summary>
    /// Opens the list of entered return slips. With isDataSet it first publishes the slip, its
    /// details and the entered articles under the shared "Q_" keys that the list page reads.
    /// </summary>
    async void InputSlipListTransition(bool isDataSet = false)
    {
        try
        {
            // Navigation buttons stay disabled during the push and for a further second
            // afterwards. If anything throws, they are re-enabled before rethrowing.
            TransitionButtonEnabled(false);

            if (isDataSet == true)
            {
                vmodel.SlipDict["Q_ArrivalSlip"] = arrivalResultSlip;

                vmodel.SlipDetailListOfDict["Q_ArrivalSlip"] = arrivalResultSlip.Details;

                vmodel.MasterListOfDict["Q_Article"] = articles.Cast<Master>().ToList();
            }

            var inputSlipListPage = new Views.Common.InputSlipListPage(Views.Common.InputSlipListPage.Mode.ArrivalReturn, false);
            inputSlipListPage.AfterDisappearing = InputSlipListResult;
            await Navigation.PushAsync(inputSlipListPage, animated: false);

            // In edit mode the entry fields are cleared and the item step restarted after a short
            // delay, so that when the user returns from the list page a fresh detail entry begins.
            // The work runs on the main thread because it touches controls.
            if (operatingMode == Mode.Edit)
            {
                await Task.Run(async () =>
                {
                    await Task.Delay(500);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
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
            await Task.Delay(1000).ContinueWith(t => // ボタン連打対策
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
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
