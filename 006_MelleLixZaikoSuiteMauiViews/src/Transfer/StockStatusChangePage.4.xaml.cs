using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Formulation;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Slip.SlipList;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using static MelleLix.ZaikoSuite.Maui.UIControls.PageUtil;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

public partial class StockStatusChangePage : ContentPage, IBasePage
{
    /// <summary>
    /// Redraws the whole screen for one input step. Each step shows exactly one entry, with labels
    /// for the rest, and the footer slots are rebuilt to match. This method must run after every
    /// change of step or of operating mode.
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        FooterMenuType backFooterStatus = FooterMenuType.Space;

        FooterMenuType switchFooterStatus = FooterMenuType.Space;
        (string, string) switchImage;

        FooterMenuType stdLocationFooterStatus = FooterMenuType.Space;
        (string, string) stdLocationImage;

        FooterMenuType skipFooterStatus = FooterMenuType.Space;

        // 各入力項目の表示内容を設定
        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        StockStatusDisplayLabel.Text = StockStatusEntry.Text;
        DestStockStatusDisplayLabel.Text = DestStockStatusEntry.Text;

        // 数量は、3桁ごとの区切りを行う
        if (!string.IsNullOrEmpty(QuantityEntry.Text))
        {
            // Text that does not parse leaves the value at 0, so the label shows zero rather than
            // the raw text.
            decimal quantity = 0;
            decimal.TryParse(QuantityEntry.Text, out quantity);
            // Converting to Quantity is what inserts the thousands separators, for example 12345
            // shows as 12,345.
            Quantity quantityWkQty = quantity;
            QuantityDisplayLabel.Text = quantityWkQty.ToString();
        }
        else
        {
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
            // 各種ボタン操作は常に一つのみ
            ArticleScanButton.IsVisible = (status == PageStatus.ArticleInput);
            Lot1ScanButton.IsVisible = (status == PageStatus.Lot1Input);
            Lot2ScanButton.IsVisible = (status == PageStatus.Lot2Input);
            LocationScanButton.IsVisible = (status == PageStatus.LocationSourceInput);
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
            ArticleCodeLabel.IsVisible = status != PageStatus.ArticleInput;
        }
        else
        {
            // When the article code is hidden by setting, it is still shown once
            // ArticleInputITFJANbowlData holds a value.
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

        InputSwitchButton.IsVisible = (status == PageStatus.ArticleInput);
        ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput);
        StockMinusLabel.IsVisible = (status == PageStatus.StockQuantityCheck);
        StockMinusLabel.Text = "在庫マイナス！";
        InputListImage.IsVisible = count > 0;

        // 実行モードに応じて、使用できる列や画面の見た目を設定する
        if (operatingMode == OperatingMode.New)
        {
            TitleLabel.Text = "在庫状態変更";
            ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("Transparent");   // ヘッダー情報部の背景色
            ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("Transparent");    // 品目情報部の背景色
            DetailGrid1.Background = vmodel.GetResourceDictionaryColors("Transparent");        // ロット１情報部の背景色
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("Transparent");        // ロット2情報部の背景色
            DetailGrid3.Background = vmodel.GetResourceDictionaryColors("Transparent");        // ロケーション、在庫状態情報部の背景色
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            // ロット1必須区分がキーボード入力の場合は品目入力以降キーボード入力不可とする
            if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.UseKeyboard)
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
            }
            else
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
            }
            // ロット2必須区分がキーボード入力の場合は品目入力以降キーボード入力不可とする
            if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.UseKeyboard)
            {
                ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
            }
            else
            {
                ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
            }
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
        }
        else
        {
            // 修正登録用枠線設定
            TitleLabel.Text = "在庫状態変更 - 修正中";
            ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid1.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid3.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }

        // フッタの戻る・スキップボタンの表示を切り替え
        if (status == PageStatus.ArticleInput)
        {
            BackLabel.Text = "メニュー";
            backFooterStatus = FooterMenuType.Menu;
        }
        else
        {
            BackLabel.Text = "戻る";
            backFooterStatus = FooterMenuType.Back;
        }

        if (status == PageStatus.ArticleInput)
        {
            SkipLabel.Text = "登録";
            skipFooterStatus = FooterMenuType.Register;
        }
        else if (status == PageStatus.StockQuantityCheck)
        {
            SkipLabel.Text = "続行";
        }
        else
        {
            SkipLabel.Text = "SKIP";
            skipFooterStatus = FooterMenuType.Skip;
        }
        // The skip icon comes from Register on article input and from Skip everywhere else, so it
        // stays in line with the label set above.
        var (skipImage, skipTitle) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
        if (status == PageStatus.ArticleInput)
        {
            (skipImage, skipTitle) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
        }
        SkipButton.Source = ImageSource.FromFile(skipImage);

        switchFooterStatus = FooterMenuType.InputChange;
        switchImage = CommonFunc.GetFotterImageAndTitle(switchFooterStatus);
        // Reading stock from the server is offered on the lot and location steps. On the status
        // steps it is offered only in New mode, since a correction does not reload statuses.
        if (status == PageStatus.Lot1Input ||
            status == PageStatus.Lot2Input ||
            status == PageStatus.LocationSourceInput ||
            (operatingMode == OperatingMode.New && (status == PageStatus.StockStatusInput || status == PageStatus.StockStatusDestinationInput)))
        {
            switchFooterStatus = FooterMenuType.StockCall;
            switchImage = CommonFunc.GetFotterImageAndTitle(switchFooterStatus);
            SwitchLabel.Text = switchImage.Item2;
            SwitchButton.Source = ImageSource.FromFile(switchImage.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            switchFooterStatus = FooterMenuType.InputAssist;
            switchImage = CommonFunc.GetFotterImageAndTitle(switchFooterStatus);
            SwitchLabel.Text = switchImage.Item2;
            SwitchButton.Source = ImageSource.FromFile(switchImage.Item1);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }

        // The calendar helper takes priority over the standard location slot. Both share the same
        // footer button.
        if (status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1 == true ||
            status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2 == true)
        {
            stdLocationFooterStatus = FooterMenuType.CalendarInput;
            stdLocationImage = CommonFunc.GetFotterImageAndTitle(stdLocationFooterStatus);
            StdLocationLabel.Text = stdLocationImage.Item2;
            StdLocationButton.Source = ImageSource.FromFile(stdLocationImage.Item1);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else
        {
            // The null-conditional operator handles an article with no standard location, and in
            // that case the button is hidden.
            if (status == PageStatus.LocationSourceInput && !string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
                stdLocationFooterStatus = FooterMenuType.StandardLocation;
                stdLocationImage = CommonFunc.GetFotterImageAndTitle(stdLocationFooterStatus);
                StdLocationLabel.Text = stdLocationImage.Item2;
                StdLocationButton.Source = ImageSource.FromFile(stdLocationImage.Item1);
                StdLocationButton.IsVisible = true;
                StdLocationLabel.IsVisible = true;
            }
            else
            {
                StdLocationButton.IsVisible =
                    StdLocationLabel.IsVisible = false;
            }
        }

        // Registering from article input is pointless when nothing has been entered yet. On
        // quantity input the skip slot is hidden.
        if ((status == PageStatus.ArticleInput && count <= 0) || status == PageStatus.QuantityInput)
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
        }
        else if (status == PageStatus.Lot1Input)
        {
            // Lot1,Lot2で、入力項目に空欄を許可している場合は、SKIPボタンを表示
            bool lot1SkipVisible = vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required;
            SkipButton.IsVisible = lot1SkipVisible;
            SkipLabel.IsVisible = lot1SkipVisible;
        }
        else if (status == PageStatus.Lot2Input)
        {
            bool lot2SkipVisible = vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required;
            SkipButton.IsVisible = lot2SkipVisible;
            SkipLabel.IsVisible = lot2SkipVisible;
        }
        else
        {
            SkipButton.IsVisible = true;
            SkipLabel.IsVisible = true;
        }

        ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
        ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);

        // 常設設定値に応じた値の入力不要な項目は非表示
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
            LocationEntry.IsVisible = (status == PageStatus.LocationSourceInput);
            LocationDisplayLabel.IsVisible = !(status == PageStatus.LocationSourceInput);
        }

        // 在庫状態
        StockStatusChangeButton.IsVisible = (status == PageStatus.StockStatusInput);
        StockStatusEntry.IsVisible = (status == PageStatus.StockStatusInput);
        StockStatusDisplayLabel.IsVisible = !(status == PageStatus.StockStatusInput);

        // 変更先の在庫状態
        DestStockStatusChangeButton.IsVisible = (status == PageStatus.StockStatusDestinationInput);
        DestStockStatusEntry.IsVisible = (status == PageStatus.StockStatusDestinationInput);
        DestStockStatusDisplayLabel.IsVisible = !(status == PageStatus.StockStatusDestinationInput);

        // 画像挿入に制約があるため背景色で明示
        if (vcHelper.resultDetail != null && vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
        {
            StockStatus currentStatus = stockStatusAllObjectList.FirstOrDefault(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            if (currentStatus != null && currentStatus.Code.CodeValue != "00")
            {
                ps.SetBackColor(StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xdd, 0xdd, 0xdd), 2, new Microsoft.Maui.Graphics.Color(currentStatus.ColorR, currentStatus.ColorG, currentStatus.ColorB));
            }
            else
            {
                ps.SetBackColor(StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xdd, 0xdd, 0xdd), 2, Colors.White);
            }
        }
        else
        {
            ps.SetBackColor(StockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xdd, 0xdd, 0xdd), 2, Colors.White);
        }
        // The destination color is only available when the detail is a TransferSlipDetail. Any
        // other detail type shows white.
        if (vcHelper.resultDetail is TransferSlipDetail tSlip &&
            tSlip.ChangedStockStatus.Code.CodeValue != "")
        {
            StockStatus currentStatus = stockStatusAllObjectList.FirstOrDefault(x => x.StockStatusCode.CodeValue == tSlip.ChangedStockStatus.Code.CodeValue);
            if (currentStatus != null && currentStatus.Code.CodeValue != "00")
            {
                ps.SetBackColor(DestStockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xdd, 0xdd, 0xdd), 2, new Microsoft.Maui.Graphics.Color(currentStatus.ColorR, currentStatus.ColorG, currentStatus.ColorB));
            }
            else
            {
                ps.SetBackColor(DestStockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xdd, 0xdd, 0xdd), 2, Colors.White);
            }
        }
        else
        {
            ps.SetBackColor(DestStockStatusDisplayLabel, new Microsoft.Maui.Graphics.Color(0xdd, 0xdd, 0xdd), 2, Colors.White);
        }


        //数量は編集モードにする
        QuantityEntry.IsVisible = (status == PageStatus.QuantityInput);
        QuantityDisplayLabel.IsVisible = !(status == PageStatus.QuantityInput);

        // エントリ項目に応じて、フッタメニュー情報をセットする
        var currentEntry = GetCurrentEntry();
        // The stock status steps have no entry in GetCurrentEntry, so on those steps the footer
        // menu is not set here.
        if (currentEntry != null)
        {
            // A slot whose button is hidden is sent as Space, so that hardware or footer keys do
            // nothing for actions that cannot be seen. This reads the IsVisible values set above,
            // so the visibility steps must come first.
            FooterMenuType setBackFooterStatus = BackButton.IsVisible ? backFooterStatus : FooterMenuType.Space;
            FooterMenuType setSwitchFooterStatus = SwitchButton.IsVisible ? switchFooterStatus : FooterMenuType.Space;
            FooterMenuType setStdLocationFooterStatus = StdLocationButton.IsVisible ? stdLocationFooterStatus : FooterMenuType.Space;
            FooterMenuType setskipFooterStatus = SkipButton.IsVisible ? skipFooterStatus : FooterMenuType.Space;

            ps.SetFooterManu(currentEntry, setBackFooterStatus, setSwitchFooterStatus, setStdLocationFooterStatus, setskipFooterStatus);
        }
    }

    /// <summary>
    /// Returns null for steps that have no text entry, such as the stock status steps and the
    /// shortage check. Callers must allow for this.
    /// </summary>
    public InputView GetCurrentEntry()
    {
        InputView ret = null;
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
            case PageStatus.LocationSourceInput:
                ret = LocationEntry;
                break;
            case PageStatus.QuantityInput:
                ret = QuantityEntry;
                break;
        }

        return ret;
    }

    /// <summary>
    /// On article input the scanner target follows the current article input mode. Steps that are
    /// not listed fall back to Default.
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
            case PageStatus.LocationSourceInput:
                ret = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                ret = ScannerTargetItem.Quantity;
                break;
        }

        return ret;
    }

    /// <summary>
    /// Looks up stock for the current article, and the lots where lots are in use, to collect the
    /// distinct statuses it is held in. If any exist, the first one becomes the source status and
    /// input moves on to the destination status. Otherwise every status is offered and the source
    /// status must be entered by hand.
    /// </summary>
    private void SearchStockTransition(bool isActivation = true)
    {
        // 在庫データを検索
        MelleLix.ZaikoSuite.DataModel.SearchCondition.StockSearchCondition condition = new MelleLix.ZaikoSuite.DataModel.SearchCondition.StockSearchCondition();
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

        // サーバーから在庫データを検索
        StockSearchResult stockResult = ZSAPIAccess.Stock_Search(vmodel.LoginStatus, condition);
        vcHelper.stockStatusList = new List<StockStatus>();
        foreach (var stock in stockResult.Results)
        {
            // Only one entry per status code is kept, so several stock rows in the same status add
            // it once.
            if (vcHelper.stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue).Count == 0)
            {
                // The server filter is applied again here on the returned rows. A lot that is not
                // in use is not compared.
                if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? stock.Lot == vcHelper.resultDetail.Lot : true) &&
                            (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? stock.Lot2 == vcHelper.resultDetail.Lot2 : true))
                {
                    vcHelper.stockStatusList.Add(stock.Status);
                }
            }
        }
        // When the stock sits in more than one status, the first one returned is taken as the
        // source, and the order is whatever the search returned.
        if (vcHelper.stockStatusList.Count >= 1)
        {
            //在庫状態になっていれば採用
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
            StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;

            // With isActivation false, only the lists and the entry text are refreshed and the
            // current input step stays the same.
            if (isActivation)
            {
                StockStatusDestinationInputActivation();
            }
        }
        else
        {
            // Entries are cloned so that later edits to vcHelper.stockStatusList do not change the
            // shared master list.
            stockStatusAllObjectList.ForEach(s => vcHelper.stockStatusList.Add(s.Clone() as StockStatus));
            if (isActivation)
            {
                StockStatusInputActivation();
            }
        }
    }
}
