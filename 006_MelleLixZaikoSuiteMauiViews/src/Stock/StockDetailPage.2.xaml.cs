namespace MelleLix.ZaikoSuite.Maui.Views.Stock;

using System;
using System.Linq;
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Common.APIControls;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.Maui.Views.Transfer;
using Microsoft.Maui.ApplicationModel;
using Plugin.Maui.Audio;

// 在庫参照（詳細）

public partial class StockDetailPage : ContentPage, IBasePage
{
    /// <summary>
    /// 在庫参照トランザクション処理
    /// </summary>
    /// <param name="element">IFKEY</param>
    private void StockBrowseOperation(string element)
    {
        try
        {
            // Only completing and going back are gated by the helper, so toggling the display
            // still works while another event is in progress.
            if (element == "EL_InputCompleted" || element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }

            switch (element)
            {
                case "EL_InputCompleted":
                    if (selectedStock == null)
                    {
                        throw new Exception("在庫が選択されていません。");
                    }
                    // Consignment stock is refused before any other rule; the message wording
                    // depends on the mode, and ExceptionHandling matches on those exact phrases.
                    if (selectedStock.Location.IsConsignment)
                    {
                        throw new Exception(selectedStock.Location + "の在庫は" + (operatingMode == Mode.SelectGeneralChange ? "指定" : "転記") + "できません。");
                    }
                    if (operatingMode == Mode.SelectGeneralChange)
                    {
                        // A lot value is rejected when lot tracking is off for the page's
                        // warehouse yet the row carries one, so the target screen never receives
                        // data it cannot show.
                        if ((!CommonFunc.UseLot1(warehouse, vmodel.SystemSettings) && selectedStock.Lot != "") ||
                            (!CommonFunc.UseLot2(warehouse, vmodel.SystemSettings) && selectedStock.Lot2 != "")) {
                            // Only the error code name is thrown; ExceptionHandling turns it back
                            // into text through ErrInfo.Code.
                            throw new Exception(ErrInfo.ErrCode.NOT_USE_LOT_DATA.ToString());
                        }
                        if (!CommonFunc.UseLocation(warehouse, vmodel.SystemSettings) && ((Code)selectedStock.Location.LocationCode).CodeValue != "")
                        {
                            throw new Exception(ErrInfo.ErrCode.NOT_USE_LOC_DATA.ToString());
                        }
                        // Zero counts as nothing to move, not only negative quantities.
                        if(selectedStock.UnreservedQuantity <= 0)
                        {
                            throw new Exception(ErrInfo.ErrCode.SELECT_STOCK_QUANTITY_MINUS.ToString());
                        }
                    }
                    /// ロットチェックを行う場合
                    if (!WithoutLotCheck)
                    {
                        /// 在庫選択モードの場合
                        if (operatingMode == Mode.Select || operatingMode == Mode.SelectIncludeQuantity || operatingMode == Mode.SelectGeneralChange)
                        {
                            /// Lot1のチェック
                            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                // These lot checks use the login warehouse, while the
                                // general-change checks above use the page's warehouse field.
                                var checkResult = CommonFunc.CheckLotRequired(selectedStock.Article.Lot1Required, selectedStock.Lot, LotID.LOT1);
                                // An empty result means the lot satisfies the article's
                                // requirement; anything else is the message to show.
                                if (checkResult != "") throw new Exception(checkResult);
                            }
                            /// Lot2のチェック
                            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                var checkResult = CommonFunc.CheckLotRequired(selectedStock.Article.Lot2Required, selectedStock.Lot2, LotID.LOT2);
                                if (checkResult != "") throw new Exception(checkResult);
                            }
                        }
                    }
                    /// Mode.SelectIncludeQuantity（数量転記あり）, Mode.SelectGeneralChange（移動+状態変更）の場合、残数がある場合にポップアップを表示する
                    if (operatingMode == Mode.SelectIncludeQuantity || operatingMode == Mode.SelectGeneralChange)
                    {
                        // The notice appears only when the unreserved figure is being hidden and
                        // differs from on-hand, since the quantity carried forward is the
                        // unreserved one; the break skips the immediate hand-off below so it only
                        // happens from the dialog callback.
                        if (!isUndoneQtyDisp && selectedStock.ExistingQuantity != selectedStock.UnreservedQuantity)
                        {

                            vcHelper.ShowComfirmMessage("確認", "数量には残数が転記されます。", async () =>
                            {
                                vmodel.BeepOK();

                                if (operatingMode == Mode.SelectGeneralChange)
                                {
                                    vmodel.StockDict["Q_Stock2"] = selectedStock;
                                    await Navigation.PushAsync(new GeneralChangePage(), false);
                                    Navigation.RemovePage(this);
                                }
                                else
                                {
                                    vmodel.StockDict["Q_Stock"] = selectedStock;
                                    PopAsync();
                                    Task.Delay(300).Wait();
                                }
                            });
                            break;
                        }
                    }
                    vmodel.BeepOK();
                    // The hand-off is queued back onto the main thread so navigation runs after
                    // this handler returns; both branches mirror the dialog callback above and
                    // must be kept in step with it.
                    _ = Task.Run(() =>
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            if (operatingMode == Mode.SelectGeneralChange)
                            {
                                vmodel.StockDict["Q_Stock2"] = selectedStock;
                                // The next screen is pushed before this page is removed, so the
                                // stack never drops to the caller in between; the result travels
                                // through the shared dictionary, not a return value.
                                await Navigation.PushAsync(new GeneralChangePage(), false);
                                Navigation.RemovePage(this);
                            }
                            else
                            {
                                vmodel.StockDict["Q_Stock"] = selectedStock;
                                PopAsync();
                                // PopAsync here is the local cleanup method, which clears
                                // selectedStock only after the dictionary entry above has been
                                // written, so that order must stay.
                                Task.Delay(300).Wait();
                            }
                        });
                        return;
                    });
                    break;
                case "EL_InputChange":
                    dispChange(isUndoneQtyDisp);
                    break;
                case "EL_Back":
                    PopAsync();
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 表示切替イベント
    /// </summary>
    /// <param name="undQtyDisp">現在残数表示中かどうか</param>
    private void dispChange(bool undQtyDisp)
    {
        // The argument is the current state, so each call flips to the opposite view and updates
        // isUndoneQtyDisp to match.
        if (undQtyDisp)
        {
            isUndoneQtyDisp = false;
            TitleGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Sub_ThemeColor");
            WarehouseTitleLabel.TextColor = Colors.White;
            ArticleTitleLabel.TextColor = Colors.White;
            Lot1TitleLabel.TextColor = Colors.White;
            Lot2TitleLabel.TextColor = Colors.White;
            LocationTitleLabel.TextColor = Colors.White;
            QuantityTitleLabel.TextColor = Colors.White;
            StockStatusTitleLabel.TextColor = Colors.White;
            QuantityTitleLabel.Text = ItemName.Instance[Items.STOCK_QUANTITY];

            foreach (var stockDetailItem in StockDetailItems)
            {
                stockDetailItem.UnreservedQuantityVisible = false;
                stockDetailItem.ExistingQuantityVisible = true;
            }
        }
        else
        {
            isUndoneQtyDisp = true;
            TitleGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            WarehouseTitleLabel.TextColor = Colors.Black;
            ArticleTitleLabel.TextColor = Colors.Black;
            Lot1TitleLabel.TextColor = Colors.Black;
            Lot2TitleLabel.TextColor = Colors.Black;
            LocationTitleLabel.TextColor = Colors.Black;
            QuantityTitleLabel.TextColor = Colors.Black;
            StockStatusTitleLabel.TextColor = Colors.Black;
            // The "(残)" prefix and the darker header tell staff the column now shows unreserved
            // quantity.
            QuantityTitleLabel.Text = "(残)" + ItemName.Instance[Items.STOCK_QUANTITY];

            foreach (var stockDetailItem in StockDetailItems)
            {
                stockDetailItem.UnreservedQuantityVisible = true;
                stockDetailItem.ExistingQuantityVisible = false;
            }
        }

    }

    /// <summary>
    /// 在庫転記状態に遷移する
    /// </summary>
    private void StockBrowseActivation()
    {
        pageStatus = PageStatus.StockBrowse;
    }

    /// <summary>
    /// 例外処理
    /// </summary>
    /// <param name="ex">Exception</param>
    private void ExceptionHandling(Exception ex, bool closePage = false)
    {
        string errTitle = "エラー";
        string errMessage = "";
        ErrInfo errInfo = new ErrInfo();
        // VCHelperクラスに独自で処理している例外の処理を行ってもらう
        if (!vcHelper.GetErrorMessage(ex, ref errTitle, ref errMessage))
        {
            // The inner exception's message is preferred when there is one, so wrapped service
            // errors show their own text.
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        // 独自のエラー処理を記述する場合
        ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
        // When the message is a bare error code name, it is replaced by that code's display text.
        if (errCode != ErrInfo.ErrCode.NONE)
        {
            errMessage = errInfo.Message(errCode);
        }

        /// エラーメッセージ表示
        vcHelper.ShowErrorMessage(errTitle, errMessage, async () =>
        {
            // Session conflicts send the user to logout instead of staying on this page.
            if (errMessage.Contains("複数同時にログインすることはできません。") ||
                errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                /// アプリケーションの初期化処理を促す
                await Navigation.PushAsync(new LogoutPage(), false);
            }
            else
            {
                // Validation errors about the chosen row keep the page open so another row can be
                // picked; other errors close it only when closePage is set.
                if (!errMessage.Contains("在庫は転記できません") &&
                    !errMessage.Contains("在庫は指定できません") &&
                    !errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.NOT_USE_LOT_DATA)) &&
                    !errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.NOT_USE_LOC_DATA)) &&
                    !errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.NOT_SPECIFY_LOT1)) &&
                    !errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.NOT_SPECIFY_LOT2)) &&
                    !errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.SPECIFY_LOT1)) &&
                    !errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.SPECIFY_LOT2)) &&
                    !errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.SELECT_STOCK_QUANTITY_MINUS)))
                {
                    //前画面に戻る
                    if (closePage)
                    {
                        PopAsync();
                    }
                }
            }
        });
    }

    /// <summary>
    /// UIコントロールに翻訳を適用する
    /// </summary>
    private void SetUIItems()
    {
        if (operatingMode == Mode.SelectGeneralChange)
        {
            // The move prefix is shown only when the warehouse tracks locations, since the move
            // part needs them.
            TitleLabel.Text = (CommonFunc.UseLocation(warehouse, vmodel.SystemSettings) ? "移動＆" : "") + "在庫状態変更";
        }
        else
        {
            TitleLabel.Text = "在庫参照（詳細）";
        }

        QuantityTitleLabel.Text = ItemName.Instance[Items.STOCK_QUANTITY];

        /// 商品第1ロット項目名 と 商品第2ロット項目名 と ロケーション項目名
        string lot1Text = "";
        string lot2Text = "";
        string locationText = "";
        if (CommonFunc.UseLocation(warehouse, vmodel.SystemSettings))
        {
            if (CommonFunc.UseLot1(warehouse, vmodel.SystemSettings))
            {
                lot1Text = ItemName.Instance[Items.LOT1];
                lot2Text = CommonFunc.UseLot2(warehouse, vmodel.SystemSettings) ? ItemName.Instance[Items.LOT2] : "";
            }
            else if(CommonFunc.UseLot2(warehouse, vmodel.SystemSettings))
            {
                lot1Text = ItemName.Instance[Items.LOT2];
            }
            locationText = ItemName.Instance[Items.LOCATION];
        }
        else
        {
            if (CommonFunc.UseLot1(warehouse, vmodel.SystemSettings) && CommonFunc.UseLot2(warehouse, vmodel.SystemSettings))
            {
                lot1Text = ItemName.Instance[Items.LOT1];
                lot2Text = ItemName.Instance[Items.LOT2];
            }
            else if(CommonFunc.UseLot1(warehouse, vmodel.SystemSettings))
            {
                // Without locations, a single lot name takes the location column; with both lots
                // the location column stays empty.
                locationText = ItemName.Instance[Items.LOT1];
            }
            else if (CommonFunc.UseLot2(warehouse, vmodel.SystemSettings))
            {
                locationText = ItemName.Instance[Items.LOT2];
            }
        }
        // Both lot headers are hidden only when neither has a name; they are never switched back
        // on here.
        if (lot1Text == "" && lot2Text == "")
        {
            Lot1TitleLabel.IsVisible = Lot2TitleLabel.IsVisible = false;
        }
        Lot1TitleLabel.Text = lot1Text;
        Lot2TitleLabel.Text = lot2Text;
        LocationTitleLabel.Text = locationText;

        CopyLabel.Text = operatingMode == Mode.SelectGeneralChange ? "決定" : "転記";

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, VCHelper.CommonMenuName.BACK);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, VCHelper.CommonMenuName.SWITCH);
        vcHelper.SetFooterMenuBackColor(CopyButton, CopyLabel, VCHelper.CommonMenuName.COPY);
    }

    /// <summary>
    /// 在庫検索
    /// </summary>
    /// <param name="articleBarcode">商品バーコード</param>
    /// <param name="warehouseCode">倉庫コード</param>
    /// <returns></returns>
    private StockSearchResult SearchStock(string articleBarcode, string warehouseCode)
    {
        StockSearchCondition stockSerchCondition = new StockSearchCondition();
        stockSerchCondition.Warehouse.Code.CodeValue = warehouseCode;
        // 301 rows are requested, one more than a page of 300, presumably so a larger result can
        // be detected; the service call itself is not shown.
        stockSerchCondition.MaxRecordCount = 301;
        stockSerchCondition.ArticleBarcodeEqual = new(articleBarcode);
        return ZSAPIAccess.Stock_Search(vmodel.LoginStatus, stockSerchCondition, vmodel.SystemSettings);
    }

    /// <summary>
    /// CollectionViewの選択行更新イベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        var curr = e.CurrentSelection.FirstOrDefault();
        if (curr != null)
        {
            StockDetailItem? selectedItem = curr as StockDetailItem;
            // Index ties the row shown to its entry in the search results, so the two lists must
            // stay in the same order.
            selectedStock = ssResult.Results[selectedItem.Index];

            /// 在庫ボタンの表示制御  (.IsVisibleが連続して変更されるとハングするので、非表示ならという条件を掛ける)
            if (!CopyButton.IsVisible)
            {
                if (operatingMode == Mode.Select ||
                    operatingMode == Mode.SelectIncludeQuantity ||
                    operatingMode == Mode.SelectGeneralChange)
                {
                    CopyButton.IsVisible = true;
                    CopyLabel.IsVisible = true;
                }
            }
        }
    }

    /// <summary>
    /// フォーカス移動イベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCollectionViewItemFocusChanged(object sender, CustomCollectionView.FocusChangedEventArgs e)
    {
        // e.IndexはFocus移動先のIndex
        if (e.Index >= 0)
        {
            var stockDetailItem = StockDetailItems.ElementAt(e.Index);
            DetailCollectionView.SelectedItem = stockDetailItem;
        }
    }

    /// <summary>
    /// 現在の入力欄を取得します
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
    {
        // This screen has no text entry, so there is never a current input.
        InputView inputView = null;
        return inputView;
    }

    /// <summary>
    /// バーコードの振分け先を取得します
    /// </summary>
    /// <returns></returns>
    public ScannerTargetItem GetScannerTargetItem()
    {
        return ScannerTargetItem.Default;
    }


    /// <summary>
    /// 一つ前の画面に戻る処理
    /// </summary>
    private void PopAsync()
    {
        // Data and handlers are released before popping so the page holds no references to the
        // list or the view model once gone.
        StockDetailItems.Clear();
        quantityLabelIDList.Clear();
        DetailCollectionView.ItemsSource = null;
        selectedStock = null;
        stockSerchCondition = null;
        ssResult = null;

        // イベントハンドラの削除
        DetailCollectionView.SelectionChanged -= OnCollectionViewSelectionChanged;
        DetailCollectionView.ItemFocusChanged -= OnCollectionViewItemFocusChanged;
        DetailCollectionView.RemainingItemsThresholdReached -= OnCollectionViewRemainingItemsThresholdReached;
        BackButton.Clicked -= BackButton_Clicked;
        SwitchButton.Clicked -= SwitchButton_Clicked;
        CopyButton.Clicked -= CopyButton_Clicked;
        BackLabel.GestureRecognizers.Clear();
        SwitchButton.GestureRecognizers.Clear();
        CopyButton.GestureRecognizers.Clear();

        // The collection view is disposed here, so the page cannot be shown again after this call.
        DetailCollectionView.Dispose();
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();

        Navigation.PopAsync(false);
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Callers hooked in through AfterDisappearing run after the base handling, each time the
        // page disappears.
        AfterDisappearing?.Invoke();
    }
}
