using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.PrintData;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics.Platform;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentResultPage : ContentPage, IBasePage
{
    private void EnableControls(PageStatus status)
    {
        FooterMenuType backFmt = FooterMenuType.Space;
        FooterMenuType switchFmt = FooterMenuType.Space;
        FooterMenuType calendarOrStdLocFmt = FooterMenuType.Space;
        FooterMenuType skipOrAddFmt = FooterMenuType.Space;

        // 入力済みの値を表示ラベルにコピーしておく
        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
        {
            StockStatusDisplayLabel.Text = StockStatusEntry.Text;
        }
        if (!string.IsNullOrEmpty(QuantityEntry.Text))
        {
            // A failed parse leaves value at 0, so text that is not a number shows as a zero
            // quantity instead of the raw text.
            decimal.TryParse(QuantityEntry.Text, out decimal value);
            Quantity formattedValue = value;// Text Formatつける
            QuantityDisplayLabel.Text = formattedValue.ToString();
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
            // 備品コードの取得方法がITFJANの場合、コードが取得できていれば備品コードを表示する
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
        // ラベル順入力ボタン表示設定
        InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
        // ラベル順ラベル表示設定
        ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;
        //在庫マイナスラベル表示（出荷のみ）設定
        StockMinusLabel.IsVisible = status == PageStatus.StockQuantityCheck;
        StockMinusLabel.Text = "在庫マイナス！";

        // 画面モードによる色の変更
        if (operatingMode == Mode.Default)
        {
            TitleLabel.Text = "出荷実績";
            ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("Transparent");
            ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid1.Background = vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("Transparent");

            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
            // Outside the item step, a lot the item does not use gets the alternate frame. On the
            // item step no item is known yet, so the normal frame is used.
            if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.NotUsed)
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
            }
            else
            {
                ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
            }
            if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.NotUsed)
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
            TitleLabel.Text = "出荷実績 - 修正中";
            ScoreStackLayout.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ArticleInfoGrid.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid1.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }

        // 各ボタンの表示設定
        if (onlyDetailInput && status == PageStatus.ArticleInput)
        {
            BackLabel.Text = "メニュー";
            backFmt = FooterMenuType.Menu;
        }
        else
        {
            BackLabel.Text = "戻る";
            backFmt = FooterMenuType.Back;
        }

        if (status == PageStatus.ArticleInput)
        {
            SkipLabel.Text = "登録";
            skipOrAddFmt = FooterMenuType.Register;
        }
        else if (status == PageStatus.StockQuantityCheck)
        {
            // On the stock check step the label becomes "続行" but skipOrAddFmt stays Space, so the
            // hardware footer key for this slot carries no action here.
            SkipLabel.Text = "続行";
        }
        else
        {
            SkipLabel.Text = "SKIP";
            skipOrAddFmt = FooterMenuType.Skip;
        }
        ( string _skipImageFilePath, string _) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
        if (status == PageStatus.ArticleInput)
        {
            (_skipImageFilePath, _) = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
        }
        SkipButton.Source = ImageSource.FromFile(_skipImageFilePath);

        //入力切替はデフォルトにし、状態により変更する
        switchFmt = FooterMenuType.InputChange;
        ( string _switchImageFilePath, string SwitchTitle) = CommonFunc.GetFotterImageAndTitle(switchFmt);
        // Stock lookup takes the switch slot on the lot and location steps, and on the status step
        // only outside edit mode. Quantity gets input assist, and every other step hides the
        // button.
        if (status == PageStatus.Lot1Input || status == PageStatus.Lot2Input || status == PageStatus.LocationInput || (status == PageStatus.StockStatusInput && operatingMode == Mode.Default))
        {
            switchFmt = FooterMenuType.StockCall;
            (_switchImageFilePath, SwitchTitle) = CommonFunc.GetFotterImageAndTitle(switchFmt);
            SwitchLabel.Text = SwitchTitle;
            SwitchButton.Source = ImageSource.FromFile(_switchImageFilePath);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityInput)
        {
            switchFmt = FooterMenuType.InputAssist;
            (_switchImageFilePath, SwitchTitle) = CommonFunc.GetFotterImageAndTitle(switchFmt);
            SwitchLabel.Text = SwitchTitle;
            SwitchButton.Source = ImageSource.FromFile(_switchImageFilePath);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }
        if ((status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1) || (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2))
        {
            calendarOrStdLocFmt = FooterMenuType.CalendarInput;
            ( string _calendarImageFilePath, string _calendarTitle) = CommonFunc.GetFotterImageAndTitle(calendarOrStdLocFmt);
            StdLocationLabel.Text = _calendarTitle;
            StdLocationButton.Source = ImageSource.FromFile(_calendarImageFilePath);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else if (status == PageStatus.LocationInput && !string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
            // 標準ロケボタンのみ表示
            calendarOrStdLocFmt = FooterMenuType.StandardLocation;
            ( string _stdLocImageFilePath, string _stdLocTitle) = CommonFunc.GetFotterImageAndTitle(calendarOrStdLocFmt);
            StdLocationLabel.Text = _stdLocTitle;
            StdLocationButton.Source = ImageSource.FromFile(_stdLocImageFilePath);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else
        {
            StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
        }

        // Skip is hidden on the quantity step, and on the item step until at least one line has
        // been entered (count > 0). On a lot step it shows only when that lot is not Required.
        if ((status != PageStatus.ArticleInput || count > 0) && status != PageStatus.QuantityInput)
        {
            if (status == PageStatus.Lot1Input)
            {
                bool isVisible = vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required;
                SkipButton.IsVisible = isVisible;
                SkipLabel.IsVisible = isVisible;
            }
            else if (status == PageStatus.Lot2Input)
            {
                bool isVisible = vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required;
                SkipButton.IsVisible = isVisible;
                SkipLabel.IsVisible = isVisible;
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

        ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
        ArticleDisplayLabel.IsVisible = status != PageStatus.ArticleInput;
        // Lot, lot 2 and location boxes are toggled only when the warehouse settings use them;
        // otherwise their visibility is left as it was.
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
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = status == PageStatus.LocationInput;
            LocationDisplayLabel.IsVisible = status != PageStatus.LocationInput;
        }

        if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
        {
            // 在庫状態変更ボタンの表示制御
            StockStatusChangeButton.IsVisible = status ==PageStatus.StockStatusInput;
            // 在庫状態 の値を入力するのエントリーボックスの表示制御
            StockStatusEntry.IsVisible = status ==PageStatus.StockStatusInput;
            // 在庫状態 の値を表示する のラベルボックスの制御
            StockStatusDisplayLabel.IsVisible = status != PageStatus.StockStatusInput;

            // Colour is looked up only when a status code is set; an empty code, or no detail yet,
            // leaves the label white.
            if (vcHelper.resultDetail != null && vcHelper.resultDetail.StockStatus.Code.CodeValue != "" )
            {
                // First throws when no status in stockStatusAllObjectList has this code, so the
                // code held in the detail must be one of the loaded statuses. The null check below
                // never catches a missing match.
                StockStatus status1 = stockStatusAllObjectList.First(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
                // Status "00" keeps a white label; any other status is drawn in its own RGB
                // colour.
                if (status1 != null && status1.Code.CodeValue != "00" ) {
                    ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, new Color(status1.ColorR, status1.ColorG, status1.ColorB) );
                } else {
                    ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2, Colors.White);
                }
            }
            else
            {
                ps.SetBackColor(StockStatusDisplayLabel, new Color(221, 221, 221), 2,Colors.White);
            }
        }

        QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
        QuantityDisplayLabel.IsVisible = status != PageStatus.QuantityInput;
        // Footer keys are bound only for steps that have an entry box. A hidden button passes
        // NONE, so a key never fires an action the screen does not show.
        Microsoft.Maui.Controls.InputView? ctrl = GetCurrentEntry();
        if (ctrl != null)
        {
            ps.SetFooterManu(ctrl, BackButton.IsVisible ? backFmt : FooterMenuType.NONE,
                                   SwitchButton.IsVisible ? switchFmt : FooterMenuType.NONE,
                                   StdLocationButton.IsVisible ? calendarOrStdLocFmt : FooterMenuType.NONE,
                                   SkipButton.IsVisible ? skipOrAddFmt : FooterMenuType.NONE);
        }
    }

    /// <summary>
    /// Returns the entry box for the current step, or null on steps without one (stock status,
    /// stock check), which callers must handle.
    /// </summary>
    public Microsoft.Maui.Controls.InputView? GetCurrentEntry()
    {
        Microsoft.Maui.Controls.InputView? view = null;
        switch (pageStatus)
        {
            case ShipmentResultPage.PageStatus.ArticleInput:
                view = ArticleEntry;
                break;
            case ShipmentResultPage.PageStatus.Lot1Input:
                view = Lot1Entry;
                break;
            case ShipmentResultPage.PageStatus.Lot2Input:
                view = Lot2Entry;
                break;
            case ShipmentResultPage.PageStatus.LocationInput:
                view = LocationEntry;
                break;
            case ShipmentResultPage.PageStatus.QuantityInput:
                view = QuantityEntry;
                break;
        }

        return view;
    }

    /// <summary>
    /// On the item step the scan target follows the article input mode, and any mode other than
    /// name or code reads as a key code. Steps with no scan target return Default.
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        ScannerTargetItem scannerTargetItem = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case ShipmentResultPage.PageStatus.ArticleInput:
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
            case ShipmentResultPage.PageStatus.Lot1Input:
                scannerTargetItem = ScannerTargetItem.Lot1;
                break;
            case ShipmentResultPage.PageStatus.Lot2Input:
                scannerTargetItem = ScannerTargetItem.Lot2;
                break;
            case ShipmentResultPage.PageStatus.LocationInput:
                scannerTargetItem = ScannerTargetItem.Location;
                break;
            case ShipmentResultPage.PageStatus.QuantityInput:
                scannerTargetItem = ScannerTargetItem.Quantity;
                break;
        }
        return scannerTargetItem;
    }

    /// <summary>
    /// ヘッダの入力があるかどうか判定する
    /// </summary>
    /// <param name="slip"></param>
    /// <returns></returns>
    private bool IsInputHeader(ShipmentResultSlip slip)
    {
        // 出荷先（起動時の初期値がある場合）
        if (!string.IsNullOrEmpty(this.initialCustomerCode))
        {
            var code = new CustomerCode(this.initialCustomerCode);
            if (slip.Customer.Code.CodeValue != code.CodeValue) { return true; }
        }
        // 出荷先（コードもしくは予備3）
        else if (slip.Customer.Code.CodeValue != "" || slip.Customer.ShortNameOrCombinedName != "") { return true; }

        // 配送先（コードもしくは予備3）
        if (slip.Receiver.Code.CodeValue != "" || slip.Receiver.ShortNameOrCombinedName != "") { return true;}
        // 作業番号
        if (slip.WorkNo != "") { return true;}
        // 原票番号
        if (slip.OriginalNo != "") { return true; }
        // アウトラインデータ
        if (slip.Outline != "") { return true; }

        return false;
    }

    // 在庫照会遷移
    private void SearchStockTransition(bool isActivation = true)
    {
        // Stock is always filtered by warehouse and article barcode. Lot and location are added
        // only when the warehouse uses them.
        StockSearchCondition condition = new StockSearchCondition()
        {
            Warehouse = vmodel.LoginStatus.Warehouse,
            ArticleBarcodeEqual = vcHelper.resultDetail.Article.Barcode
        };

        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            condition.Lot1Equal = vcHelper.resultDetail.Lot;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            condition.Lot2Equal = vcHelper.resultDetail.Lot2;
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            condition.LocationCodeEqual = vcHelper.resultDetail.Location.LocationCode;
        }
        StockSearchResult result = ZSAPIAccess.Stock_Search(vmodel.LoginStatus, condition);

        vcHelper.stockStatusList = new List<StockStatus>();
        // Builds a list of distinct stock statuses in result order. The first one found becomes
        // the suggested status.
        foreach (Stock stock in result.Results)
        {
            // 候補がすでにある場合は対象外とする
            if (vcHelper.stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue).Count != 0) { continue; }

            // ロットを使用するときはロットが一致するものだけを対象とする
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && stock.Lot != vcHelper.resultDetail.Lot) { continue; }
            // ロット２を使用するときはロット２が一致するものだけを対象とする
            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && stock.Lot2 != vcHelper.resultDetail.Lot2) { continue; }
            vcHelper.stockStatusList.Add(stock.Status);
        }

        // When matching stock exists, the first status is taken and the screen moves straight to
        // quantity. With no match, every status is offered and the operator must pick one.
        if (vcHelper.stockStatusList.Count >= 1)
        {
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
            StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
            if (isActivation)
            {
                this.QuantityInputActivation(false);
            }
        }
        else
        {
            //Stockstatus（所有者区分）
            stockStatusAllObjectList.ForEach(s => { vcHelper.stockStatusList.Add(s.Clone() as StockStatus); });

            if (isActivation)
            {
                this.StockStatusInputActivation();
            }

        }
    }

    /// <summary>
    /// Transition buttons stay disabled until about one second after the push, so a double tap
    /// cannot open the list twice. On an exception they are re-enabled before it is rethrown.
    /// </summary>
    async private void InputSlipListTransition(bool isDataSet = false)
    {
		try
		{
			TransitionButtonEnabled(false);
			// Passes the slip, its details and the article list to the list page under the shared
			// "Q_" keys that page reads.
			if (isDataSet)
			{
				// 伝票リスト遷移
				vmodel.SlipDict["Q_ShipmentSlip"] = shipmentResultSlip;
                vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] = shipmentResultSlip.Details;
				vmodel.MasterListOfDict["Q_Article"] = articles.ToList<MelleLix.ZaikoSuite.DataModel.Master.Master>();
			}

			var inputSlipListPage = new Common.InputSlipListPage(Common.InputSlipListPage.Mode.ShipmentResult)
			{
				AfterDisappearing = InputSlipListResult
			};
			await Navigation.PushAsync(inputSlipListPage, false);
            // In edit mode the input fields are cleared about 500 ms after the push, once the list
            // page is shown. Clearing runs on the main thread because it touches controls, and the
            // screen returns to the item step.
            if (operatingMode == Mode.Edit)
            {
                // ページの切り替えを待ってから次の処理を行う
                await Task.Run(async() =>
                {
                    await Task.Delay(500);                

                    // 遅延してコードのクリア
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ArticleDispClear();

                        // 表示に使われるオブジェクトに直接クリアの値を入れる
                        Lot1Entry.Text = string.Empty;
                        Lot2Entry.Text = string.Empty;
                        LocationEntry.Text = string.Empty;
                        StockStatusEntry.Text = string.Empty;
                        QuantityEntry.Text = string.Empty;

                        // IBasePageの処理
                        ArticleInputActivation();
                    });
                });
            }

            // 遷移ボタンの解除
            await Task.Delay(1000).ContinueWith((t) => {
                MainThread.BeginInvokeOnMainThread(() =>
                    {
                        TransitionButtonEnabled(true);

                    }
                );
            });
		}
		catch (Exception)
		{
            TransitionButtonEnabled(true);
            throw;
		}

	}
}
