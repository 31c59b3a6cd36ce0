using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Util;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using CommunityToolkit.Maui.Core.Primitives;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

///<summary>
/// 入荷作業画面
///</summary>
public partial class ArrivalResultPage : ContentPage, IBasePage
{
    #region メソッド

    /// <summary>
    /// コントロール初期化
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        FooterMenuType backMenu = FooterMenuType.Space;
        FooterMenuType switchMenu = FooterMenuType.Space;
        FooterMenuType stdLocationMenu = FooterMenuType.Space;
        FooterMenuType skipMenu = FooterMenuType.Space;



        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        // The stock status label is only updated when the status field is in use for this setting.
        if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
        {
            StockStatusDisplayLabel.Text = StockStatusEntry.Text;
        }
        // Non-empty quantity text is reformatted through Quantity; text that fails to parse shows
        // as 0 because TryParse leaves amount at zero.
        if (!String.IsNullOrEmpty(QuantityEntry.Text))
        {
            decimal amount = 0;
            decimal.TryParse(QuantityEntry.Text, out amount);
            Quantity quantity = (Quantity)amount;
            QuantityDisplayLabel.Text = quantity.ToString();
        }
        else
        {
            // Empty quantity text is copied unchanged, so the label stays blank rather than
            // showing 0.
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }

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

        if (vmodel.SystemSettings.DisplayArticleCode)
        {
            ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
        }
        else
        {
            // 商品マスタの設定処理をスキップしている場合は
            // 商品コードを表示しない
            if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
            ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput;
            ArticleNameLabel.IsVisible = status != PageStatus.ArticleInput;
        }
        // 入力方法切替ボタン
        InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
        ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;

        if (operatingMode == Mode.New)
        {
            TitleLabel.Text = "入荷実績";
            // スコアグリッドに透明を設定
            ScoreStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            // 品目情報背景色
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);

            // 品目入力画面以外でロット入力不要の場合GrayFrameStyle2
            if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.Unnecessary)
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
            }
            else
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
            }
            if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.Unnecessary)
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
            // Edit mode colours every section and frames the fixed fields in dark gray so a
            // correction is visibly different from a new entry.
            TitleLabel.Text = "入荷実績 - 修正中";
            ScoreStackLayout.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }

        // 戻るメニュー表示制御
        if (onlyDetailInput && status == PageStatus.ArticleInput)
        {
            BackLabel.Text = "メニュー";
            backMenu = FooterMenuType.Menu;
        }
        else
        {
            BackLabel.Text = "戻る";
            backMenu = FooterMenuType.Back;
        }

        // SKIPメニュー表示制御
        if (status == PageStatus.ArticleInput)
        {
            SkipLabel.Text = "登録";
            skipMenu = FooterMenuType.Register;
        }
        else
        {
            SkipLabel.Text = "SKIP";
            skipMenu = FooterMenuType.Skip;
        }

        (string imgPath, string menuTitle) footerMenu = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);

        if (status == PageStatus.ArticleInput)
        {
            footerMenu = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
        }
        SkipButton.Source = ImageSource.FromFile(footerMenu.imgPath);

        // 入力切替ボタン
        switchMenu = FooterMenuType.InputChange;
        footerMenu = CommonFunc.GetFotterImageAndTitle(switchMenu);
        // Stock call replaces the input switch on lot and location steps, and on the stock status
        // step only for new entries; on quantity the slot becomes input assist, and elsewhere it
        // is hidden.
        if ((status == PageStatus.Lot1Input || status == PageStatus.Lot2Input || status == PageStatus.LocationInput
            || (status == PageStatus.StockStatusInput && operatingMode == Mode.New)))
        {
            switchMenu = FooterMenuType.StockCall;
            footerMenu = CommonFunc.GetFotterImageAndTitle(switchMenu);
            SwitchLabel.Text = footerMenu.menuTitle;
            SwitchButton.Source = ImageSource.FromFile(footerMenu.imgPath);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            switchMenu = FooterMenuType.InputAssist;
            footerMenu = CommonFunc.GetFotterImageAndTitle(switchMenu);
            SwitchLabel.Text = footerMenu.menuTitle;
            SwitchButton.Source = ImageSource.FromFile(footerMenu.imgPath);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }
        // The calendar helper takes priority over the standard location button; the latter appears
        // only on location input when the item has a non-empty standard location code.
        if (
            (status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1) ||
            (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2)
            )
        {
            stdLocationMenu = FooterMenuType.CalendarInput;
            (string imgPath, string menuTitle) calendarInputMenu = CommonFunc.GetFotterImageAndTitle(stdLocationMenu);
            StdLocationLabel.Text = calendarInputMenu.menuTitle;
            StdLocationButton.Source = ImageSource.FromFile(calendarInputMenu.imgPath);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else
        {
            // The ?. guards an item without a standard location, which then yields null and hides
            // the button.
            if (status == PageStatus.LocationInput && (!String.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue)))
            {
                stdLocationMenu = FooterMenuType.StandardLocation;
                (string imgPath, string menuTitle) stdLocationMenu2 = CommonFunc.GetFotterImageAndTitle(stdLocationMenu);
                StdLocationLabel.Text = stdLocationMenu2.menuTitle;
                StdLocationButton.Source = ImageSource.FromFile(stdLocationMenu2.imgPath);
                StdLocationButton.IsVisible = true;
                StdLocationLabel.IsVisible = true;
            }
            else
            {
                StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
            }
        }

        // Skip/register is hidden on quantity input, and on item input until at least one line
        // exists (count > 0); on every other step it is shown.
        if (((status != PageStatus.ArticleInput) &&
            (status != PageStatus.QuantityInput)) ||
            (status == PageStatus.ArticleInput && count > 0)
           )
        {
            if (status == PageStatus.Lot1Input)
            {
                // A lot step can be skipped only when that lot is not Required for the item, so
                // both Unnecessary and other non-required flags allow skipping.
                bool isVirtualSkipLot1Visible = vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required;
                SkipButton.IsVisible = isVirtualSkipLot1Visible;
                SkipLabel.IsVisible = isVirtualSkipLot1Visible;
            }
            else if (status == PageStatus.Lot2Input)
            {
                bool isVirtualSkipLot2Visible = vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required;
                SkipButton.IsVisible = isVirtualSkipLot2Visible;
                SkipLabel.IsVisible = isVirtualSkipLot2Visible;
            }
            else
            {
                SkipButton.IsVisible = true;
                SkipLabel.IsVisible = true;
            }
        }
        else
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
        }

        ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
        ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);

        // Lot and location fields are only toggled when the warehouse and settings use them;
        // otherwise their visibility is left as it was.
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

        // 入荷実績で通常在庫ステータスを選択可にする場合
        if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
        {
            StockStatusChangeButton.IsVisible = status == PageStatus.StockStatusInput;
            StockStatusEntry.IsVisible = (status == PageStatus.StockStatusInput);
            StockStatusDisplayLabel.IsVisible = !(status == PageStatus.StockStatusInput);
            // The label is tinted with the stock status colour only when the detail, its status
            // code and a matching list entry all exist and the code is not "00"; every other case
            // falls back to white.
            if (vcHelper.resultDetail != null)
            {
                if (vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
                {
                    var stockStatus = vcHelper.stockStatusList.FirstOrDefault(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
                    if (stockStatus != null)
                    {
                        if (stockStatus.Code.CodeValue != "00")
                            ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, new Color(stockStatus.ColorR, stockStatus.ColorG, stockStatus.ColorB));
                        else
                            ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
                    }
                    else
                        ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
                }
                else
                    ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
            }
            else
                ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
        }

        QuantityEntry.IsVisible = (status == PageStatus.QuantityInput);
        QuantityDisplayLabel.IsVisible = !(status == PageStatus.QuantityInput);

        // フッターメニュー設定
        InputView currentEntry = GetCurrentEntry();
        if (currentEntry != null)
        {
            // Each footer slot is set only for a button that is visible at this point, otherwise
            // Space; this call must therefore come after every IsVisible assignment above.
            ps.SetFooterManu(
                currentEntry,
                BackButton.IsVisible ? backMenu : FooterMenuType.Space,
                SwitchButton.IsVisible ? switchMenu : FooterMenuType.Space,
                StdLocationButton.IsVisible ? stdLocationMenu : FooterMenuType.Space,
                SkipButton.IsVisible ? skipMenu : FooterMenuType.Space
                );

        }
    }

    /// <summary>
    /// 現在アクティブな入力エントリを取得
    /// </summary>
    public InputView GetCurrentEntry()
    {
        InputView entry = null;
        // Stock status input has no case here, so it returns null and the footer menu is not set
        // for that step.
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                entry = ArticleEntry;
                break;
            case PageStatus.Lot1Input:
                entry = Lot1Entry;
                break;
            case PageStatus.Lot2Input:
                entry = Lot2Entry;
                break;
            case PageStatus.LocationInput:
                entry = LocationEntry;
                break;
            case PageStatus.QuantityInput:
                entry = QuantityEntry;
                break;
            default:
                break;
        }
        return entry;
    }

    public ScannerTargetItem GetScannerTargetItem()
    {
        ScannerTargetItem retItem = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                // Any article input mode other than name or code is scanned as a key code.
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    retItem = ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    retItem = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    retItem = ScannerTargetItem.Keycode;
                }
                break;
            case PageStatus.Lot1Input:
                retItem = ScannerTargetItem.Lot1;
                break;
            case PageStatus.Lot2Input:
                retItem = ScannerTargetItem.Lot2;
                break;
            case PageStatus.LocationInput:
                retItem = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                retItem = ScannerTargetItem.Quantity;
                break;
            default:
                break;
        }
        return retItem;
    }
    /// <summary>
    /// ヘッダ入力状態判定
    /// </summary>
    private bool IsInputHeader(ArrivalResultSlip slip)
    {
        // With an initial supplier code, the header counts as entered only if the slip's supplier
        // differs from it; without one, any supplier code or name counts.
        if (!String.IsNullOrEmpty(initialSupplierCode))
        {
            SupplierCode initialSupplierCodethis = new SupplierCode(initialSupplierCode!);
            if (slip.Supplier.Code.CodeValue != initialSupplierCodethis.CodeValue)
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
        // Any non-empty work number, original number or outline also counts as header input.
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
    /// 移動 => 入荷実績明細入力
    /// </summary>
    private async void InputSlipListTransition(bool isDataSet = false)
    {
        try
        {
            TransitionButtonEnabled(false);

            // The slip, its details and the item list are stored under the shared keys only when
            // asked, so the list page reads whatever was last stored otherwise.
            if (isDataSet)
            {
                vmodel.SlipDict["Q_ArrivalSlip"] = arrivalResultSlip;
                vmodel.SlipDetailListOfDict["Q_ArrivalSlip"] = arrivalResultSlip.Details;
                vmodel.MasterListOfDict["Q_Article"] = articles.ToList<Master>();
            }
            InputSlipListPage page = new(InputSlipListPage.Mode.ArrivalResult, false);
            // InputSlipListResult runs when the list page disappears, which is how results come
            // back to this screen.
            page.AfterDisappearing = InputSlipListResult;
            await Navigation.PushAsync(page, false);
            if (operatingMode == Mode.Edit)
            {
                // In edit mode the input fields are cleared half a second after the list page is
                // pushed, on the main thread, so the screen returns to item entry once the list
                // closes.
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
            // Transition buttons stay disabled for a further second after navigation, which keeps
            // a repeated tap from pushing the list page twice.
            await Task.Delay(1000).ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() => TransitionButtonEnabled(true)));
        }
        catch (Exception)
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }
    #endregion
}
