using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.DataModel.Stock;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

public partial class LocationMovePage : ContentPage, IBasePage
{
    #region イベントハンドラ
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        // 開いていたらキーボード非表示
        if (GetCurrentEntry() is InputView entry) entry.HideSoftInputAsync(CancellationToken.None);

        // タップされた座標を取得
        Grid? taped_sender = null;
        Border? scan_button = null;
        // Each input state is paired with the grid that holds its row and the button that triggers
        // that row. StockQuantityCheck has no pair, so a background tap does nothing in that
        // state.
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                taped_sender = DetailGrid1;
                scan_button = ArticleScanButton;
                break;
            case PageStatus.Lot1Input:
                taped_sender = DetailGrid2;
                scan_button = Lot1ScanButton;
                break;
            case PageStatus.Lot2Input:
                taped_sender = DetailGrid2;
                scan_button = Lot2ScanButton;
                break;
            case PageStatus.StockStatusInput:
                taped_sender = DetailGrid3;
                scan_button = StockStatusChangeButton;
                break;
            case PageStatus.LocationSourceInput:
                taped_sender = DetailGrid4;
                scan_button = LocationScanButton;
                break;
            case PageStatus.LocationDestinationInput:
                taped_sender = DetailGrid4;
                scan_button = DestLocationScanButton;
                break;
            case PageStatus.QuantityInput:
                taped_sender = DetailGrid5;
                scan_button = QuantityScanButton;
                break;
            case PageStatus.StockQuantityCheck:
                break;
        }
        // 条件に合致する場合処理実行
        if (taped_sender != null && scan_button != null)
        {
            // The hit area of the scan button is enlarged on every side by the medium horizontal
            // margin style value. For example, with a margin of 8 a 40x40 button accepts taps
            // within 56x56.
            double scan_button_padding = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var point = e.GetPosition(taped_sender);
            // A hidden button has no bounds, so taps are ignored in that case.
            Rect? buttonBounds = scan_button.IsVisible ? new Rect(scan_button.Bounds.X - scan_button_padding, scan_button.Bounds.Y - scan_button_padding, scan_button.Width + scan_button_padding * 2, scan_button.Height + scan_button_padding * 2) : null;
            if (point is Point pointData && buttonBounds is Rect buttonBoundData
                && buttonBoundData.Contains(pointData.X, pointData.Y))
            {
                // In the stock status row the button opens the status list instead of starting a
                // scan.
                if (pageStatus == PageStatus.StockStatusInput) StockStatus_ShowList(sender, e);
                else ScanButton_Clicked(sender, e);
            }
        }
    }
    #endregion    
    #region 移動画面遷移

    /// <summary>
    /// 画面遷移用ボタン活性・非活性設定
    /// </summary>
    /// <param name="isEnabled">true:活性/false:非活性</param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Every control that leaves this page is switched together, so no second navigation can
        // start while a pushed page is opening.
        InputListImage.IsEnabled = isEnabled;
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        StdLocationButton.IsEnabled = isEnabled;
        StdLocationLabel.IsEnabled = isEnabled;
        SkipButton.IsEnabled = isEnabled;
        SkipLabel.IsEnabled = isEnabled;
    }

    #endregion

    #region 品目入力

    /// <summary>
    /// 品目入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="bartype">読取バーコード形態</param>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            // An empty input throws, and the catch below clears the article display and gives
            // focus back to the article field.
            if (String.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            //効果音再生
            if (!vcHelper.scanned)
            {
                vmodel.BeepOK();
            }

            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) => 
            {
                if (!result)
                {
                    ArticleDispClear();
                    ArticleInputActivation();
                    return;
                }
                else
                {
                    try
                    {
                        // When TransitionKeyCodeInput returns true, the after-input step is not
                        // run here.
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            AfterArticleInputProcess();
                        }
                    }
                    catch (Exception error)
                    {
                        result = false;
                        ArticleDispClear();
                        ArticleInputActivation();
                        ExceptionHandling(error,false);
                    }
                }
                // Runs after both a success and a handled failure, so the next input event is
                // always enabled again once the article lookup callback ends.
                vcHelper.IsEnabledNextEvent(true);
            });
        }
        catch (Exception err)
        {
            ArticleDispClear();
            ArticleInputActivation();
            ExceptionHandling(err, false);
        }
    }

    /// <summary> 品目入力後の処理 </summary>
    private void AfterArticleInputProcess()
    {
        // An empty barcode value means no article was resolved, so nothing is shown and the flow
        // does not move on.
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            string ImagePath = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && ImagePath != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = ImagePath;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }

            // ArticleCodeInputSearch decides which code goes into the entry and which into the
            // secondary label; the two fields swap roles.
            if (vmodel.SystemSettings.ArticleCodeInputSearch)
            {
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.GetArticleCode();
                ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = vcHelper.GetArticleCode();
            }
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // Attention text marks line breaks with the literal token [CRLF], which becomes a
                // real newline for display.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

            // For a label-quantity barcode the read quantity is parked in
            // labelPackageQuantityString and the detail quantity is reset to 0, so the stock
            // search that follows does not filter on quantity; the parked string can be used later
            // for quantity entry.
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
            {
                // 入数ラベル -> 明細数量0検索チェックを行わないようにして数量0を保存しておく
                vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                vcHelper.resultDetail.Quantity = 0;
            }

            // QR and GS1 codes supply the lots together with the article, so the lot steps are
            // skipped and the required-lot checks run here instead; a failing check throws out of
            // this method.
            if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
            {
                // Lots that the warehouse or settings do not use are cleared first, so the
                // required checks below only see lots that are in use.
                CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                string lotCheckMsg;
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if ((lotCheckMsg = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1)) != "")
                    {
                        // ﾛｯﾄ単位必須項目チェックエラー
                        throw new Exception(lotCheckMsg);
                    }
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if ((lotCheckMsg = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2)) != "")
                    {
                        // ﾛｯﾄ単位必須項目チェックエラー
                        throw new Exception(lotCheckMsg);
                    }
                }

                // ロットがリーダ取得時は画面も更新しておく
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    Lot1Entry.Text = vcHelper.resultDetail.Lot;
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                }
                SearchStockTransition(true);
            }
            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
            {
                Lot1InputActivation();
            }
            else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
            {
                Lot2InputActivation();
            }
            else
            {
                SearchStockTransition(true);
            }
            // Article-name search is a one-time mode: after a hit, input returns to code search,
            // and the code kinds depend on ArticleCodeInputSearch.
            if (vcHelper.articleInputMode == InputMode.ArticleName) vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ?  InputMode.ArticleCode : InputMode.ArticleCodeORJANCode;
        }
    }
    #endregion

    #region ロット１入力

    /// <summary>
    /// ロット１入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="barType">読取バーコード形態</param>
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot1Input(inputData, barType,
                (lot1, lot2, isGS1Input) =>
                {
                    // 効果音再生
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }
                    Lot1Entry.Text = lot1;
                    Lot1DisplayLabel.Text = lot1;
                    vcHelper.resultDetail.Lot = lot1;
                    if (isGS1Input)
                    {
                        Lot2Entry.Text = lot2;
                        Lot2DisplayLabel.Text = lot2;
                        vcHelper.resultDetail.Lot2 = lot2;
                        // ロットが含まれるＧＳ１での数量入力対応
                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }
                    }
                    afterInput(isGS1Input);
                },
                () =>
                {
                    Lot1Entry.Text = "";
                });
        }
        catch
        {
            Lot1Entry.Text = "";
            Lot1InputActivation();
            throw;
        }
    }
    #endregion

    #region ロット２入力

    /// <summary>
    /// ロット２入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="bartype">読取バーコード形態</param>
    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot2Input(inputData, bartype,
                (lot) =>
                {
                    // 効果音再生
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }
                    Lot2Entry.Text = lot;
                    Lot2DisplayLabel.Text = lot;
                    vcHelper.resultDetail.Lot2 = lot;
                    afterInput();
                });
        }
        catch
        {
            Lot2Entry.Text = "";
            Lot2InputActivation();
            throw;
        }
    }
    #endregion

    #region ロケーション入力

    /// <summary>
    /// ロケーション入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="bartype">読取バーコード形態</param>
    private void LocationInputProcess(string inputData, string bartype)
    {
        try
        {
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                // 効果音再生
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                LocationEntry.Text = location.LocationCode.CodeValue;
                vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                LocationDisplayLabel.Text = LocationEntry.Text;
            });
        }
        catch
        {
            LocationEntry.Text = "";
            LocationInputActivation();
            throw;
        }
    }
    #endregion

    #region 変更先ロケーション入力

    /// <summary>
    /// 変更先ロケーション入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="bartype">読取バーコード形態</param>
    private void LocationDestinationInputProcess(string inputData, string bartype)
    {
        try
        {
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                // A destination equal to the source location is rejected with SAME_LOCATION; the
                // catch below recognises that message and sends the worker back to the source
                // location field instead of the destination field.
                if (vcHelper.resultDetail.Location.Code.CodeValue == location.Code.CodeValue)
                {
                    throw new Exception(ErrInfo.ErrCode.SAME_LOCATION.ToString());
                }
                // 効果音再生
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                TransferSlipDetail resultDetail = (TransferSlipDetail)vcHelper.resultDetail;
                DestLocationEntry.Text = DestLocationDisplayLabel.Text = location.Code.CodeValue;
                resultDetail.ChangedLocation.Code.CodeValue = location.Code.CodeValue;
            });
        }
        catch (Exception error)
        {
            DestLocationEntry.Text = "";
            // Only the SAME_LOCATION message is compared, so any other failure from LocationInput
            // keeps focus on the destination field for a retry.
            if (error.Message == ErrInfo.ErrCode.SAME_LOCATION.ToString())
            {
                LocationInputActivation();
            }
            else
            {
                LocationDestinationInputActivation();
            }
            throw error;
        }
    }
    #endregion

    #region 在庫照会（入力ヘルプ）
    /// <summary>
    /// 在庫照会（入力ヘルプ）
    /// ※在庫照会画面で読み込んだ在庫情報を基にした入力の代替処理
    /// </summary>
    private void StockReference()
    {
        try
        {
            // Navigation buttons stay off until about one second after the push, so repeated taps
            // cannot open the stock page more than once.
            TransitionButtonEnabled(false);
            vmodel.BeepOK();
            // 絞込条件
            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;
            // フォーカスイベントが早く動いてしまうので遅らせて呼び出し元の画面を保持しておく
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    StockDetailPage stockListPage = new StockDetailPage(StockDetailPage.Mode.SelectIncludeQuantity);
                    stockListPage.AfterDisappearing = () =>
                    {
                        // 自動ログオフへ遷移中はスキップする
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        try
                        {
                            // 戻ってきたらvmodelから情報を取得して、すでに入力済みの情報以外を入力エリアに表示
                            if (vmodel.StockDict.TryGetValue("Q_Stock", out var stockInfo) &&
                                stockInfo != null && stockInfo.Article.Barcode.CodeValue != "")
                            {
                                // A stock row picked while the destination is being entered only
                                // fills the destination location. In every other state it fills
                                // lots, status, source location and available quantity.
                                if (pageStatus == PageStatus.LocationDestinationInput)
                                {
                                    // ロケーション移動時
                                    if (vcHelper.resultDetail.Location.Code.CodeValue == stockInfo.Location.Code.CodeValue)
                                    {
                                        DestLocationEntry.Text = "";
                                        LocationInputActivation();
                                        // Throwing here is caught by the catch below and shown
                                        // through ExceptionHandling, so the destination field is
                                        // cleared and focus goes back to the source location
                                        // before the error is reported.
                                        throw new Exception(ErrInfo.ErrCode.SAME_LOCATION.ToString());
                                    }
                                    DestLocationEntry.Text = ((TransferSlipDetail)vcHelper.resultDetail).ChangedLocation.Code.CodeValue = stockInfo.Location.Code.CodeValue;
                                    QuantityInputActivation(true);
                                }
                                else
                                {
                                    // 修正時は検索した情報と入力済みの情報が異なるとエラー
                                    if (this.operatingMode == Mode.Edit)
                                    {
                                        if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && vcHelper.resultDetail.Lot != stockInfo.Lot)
                                            || (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && vcHelper.resultDetail.Lot2 != stockInfo.Lot2))
                                        {
                                            throw new Exception(ErrInfo.ErrCode.NO_HIT_LOT_EDIT_MODE.ToString());
                                        }
                                    }
                                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                    {
                                        Lot1Entry.Text = Lot1DisplayLabel.Text = vcHelper.resultDetail.Lot = stockInfo.Lot;
                                    }
                                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                    {
                                        Lot2Entry.Text = Lot2DisplayLabel.Text = vcHelper.resultDetail.Lot2 = stockInfo.Lot2;
                                    }
                                    SearchStockTransition(false);
                                    StockStatusEntry.Text = stockInfo.Status.Name;
                                    vcHelper.resultDetail.StockStatus.Code.CodeValue = stockInfo.Status.Code.CodeValue;
                                    LocationEntry.Text = LocationDisplayLabel.Text = vcHelper.resultDetail.Location.Code.CodeValue = stockInfo.Location.Code.CodeValue;
                                    // The available quantity shown comes from the unreserved
                                    // quantity of the row, not its total quantity.
                                    stockQuantityString = stockInfo.UnreservedQuantity.ToStringHT();
                                    if (this.operatingMode == Mode.Edit)
                                    {
                                        DispQuantity();
                                    }
                                    LocationDestinationInputActivation();
                                    // The selection is cleared after use so that it is not applied
                                    // again the next time this page reappears. The destination
                                    // branch does not clear it.
                                    vmodel.StockDict["Q_Stock"] = null;
                                }
                            }
                        }
                        catch (Exception err)
                        {
                            ExceptionHandling(err, false);
                        }
                    };
                    await this.Navigation.PushAsync(stockListPage, false);
                    await Task.Delay(1000).ContinueWith(_ =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled(true);
                        });
                    });
                });
            });
        }
        catch
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }
    #endregion

    #region 在庫状態変更
    /// <summary>
    /// 在庫状態変更 候補一覧表示処理
    /// </summary>
    /// <param name="sender">発生元</param>
    /// <param name="e">イベント情報</param>
    private async void StockStatus_ShowList(object sender, EventArgs e)
    {
        // 変換リストを作成
        var list = new List<string>();
        vcHelper.stockStatusList.ForEach(s => list.Add(s.Name));
        var arraylist = list.ToArray();

        // 一覧表示
        var selected = await this.DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);

        // 選択時の反応
        if (selected != null && selected != "キャンセル")
        {
            // This is the selected name itself; the index is worked out later by the stock status
            // picker.
            var value = arraylist.FirstOrDefault(s => s == selected);

            // 変換して格納
            StockStatusEntry.Text = value.ToString();

            // 改行コード(\n)でコードが取得できないため、遅延実行される android の事象に合わせて遅延待ち処理を実行
            Thread.Sleep(400);
            _ = Task.Run(async () =>
            {
                // 自動ログオフへ遷移中はスキップする
                if (AutoLogoutManager.IsAutoLogOut) return;

                await Task.Delay(50);
                vcHelper.stockStatusPicker.RunLostFocus();
            });
        }
    }

    /// <summary>
    /// 在庫状態の変更完了時処理
    /// </summary>
    ///<param name="stockStatusIndex">選択された在庫状態のインデックス</param>
    private void StockStatusPicker_Completed(int stockStatusIndex)
    {
        try
        {
            // The index is read from stockStatusList; an index out of range throws and is reported
            // through ExceptionHandling.
            StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;
            PageStatusUpdate("EL_InputCompleted");
        }
        catch (Exception error)
        {
            ExceptionHandling(error, false);
        }
    }
    #endregion

    #region 数量入力

    /// <summary>
    /// 数量入力処理
    /// </summary>
    /// <param name="inputData">入力データ</param>
    /// <param name="barType">読取バーコード形態</param>
    private void QuantityInputProcess(string inputData, string barType)
    {
        // An empty quantity gives only the NG beep, and focus stays on the quantity field.
        if (String.IsNullOrEmpty(inputData))
        {
            vmodel.BeepNG();
            return;
        }
        vcHelper.QuantityInput(inputData, barType,
            (quantity) =>
            {
                // 効果音再生
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                QuantityEntry.Text = quantity.ToString();
                vcHelper.resultDetail.Quantity = quantity;
                if (operatingMode == Mode.Edit)
                {
                    // In edit mode the quantity just entered also becomes the stock quantity
                    // reference.
                    stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
                }
                // 在庫マイナスチェック
                if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, vcHelper.resultDetail, vmodel.SystemSettings, (decimal)vcHelper.resultDetail.Quantity))
                {
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    StockQuantityCheckActivation();
                    return;
                }
                AddDetail();
            });
    }
    /// <summary>
    /// 数量入力アシスト
    /// </summary>
    private void QuantityInputAssist()
    {
        try
        {
            TransitionButtonEnabled(false);
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    QuantityInputPage quantityInputPage = new QuantityInputPage();
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;
                    await this.Navigation.PushAsync(quantityInputPage, false);
                    quantityInputPage.Disappearing += (sender, e) =>
                    {
                        // 自動ログオフへ遷移中はスキップする
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        // 入力した数量があったら入力値を入力欄に入れて値を返す
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }
                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = 0;
                    };
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        // 自動ログオフへ遷移中はスキップする
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // Selecting the text and setting focus waits 500 ms after the helper
                            // page closes, so it is not undone by the page transition. All the
                            // text ends up selected, ready to be overwritten.
                            await Task.Delay(500);
                            QuantityEntry.CursorPosition = 0;
                            QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                            vcHelper.QuantitySetFocus(QuantityEntry);
                        });
                    };
                    await Task.Delay(1000).ContinueWith(_ =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled(true);
                        });
                    });
                });
            });
        }
        catch
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }
    #endregion
}
