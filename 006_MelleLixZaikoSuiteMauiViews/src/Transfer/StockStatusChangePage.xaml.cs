using Button = Microsoft.Maui.Controls.Button;
using CommunityToolkit.Maui.Layouts;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Shapes;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.History;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels.Transfer;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Layouts;
using MelleLix.ZaikoSuite.Maui.Views.Master;
using MelleLix.ZaikoSuite.Maui.Views.Stock;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

public partial class StockStatusChangePage : ContentPage, IBasePage
{
    #region 共通メソッド

    /// <summary>
    /// イベントハンドラ設定
    /// </summary>
    private void SetEventHandler()
    {
        // 共通イベントハンドラ
        ps.SetEventHandler(this, HeaderScrollView);

        // Entry
        var entryList = new List<Entry>() { ArticleEntry, Lot1Entry, Lot2Entry, LocationEntry, QuantityEntry };
        foreach (var entry in entryList)
        {
            entry.TextChanged += (sender, e) =>
            {
                // Text set by PageStatusUpdate itself would otherwise re-enter PageStatusUpdate
                // through this handler.
                if (!vcHelper.isPageStatusUpdate) // PageStatusUpdateメソッドからEntryのテキストセットしている場合は、処理しない
                {
                    PageStatusUpdate(ProcId.EL_TextChange); // ページステータスの更新
                }
            };
        }

        // ボタン押下イベント
        ArticleScanImageButton.Clicked += ScanButton_Clicked;
        Lot1ScanImageButton.Clicked += ScanButton_Clicked;
        Lot2ScanImageButton.Clicked += ScanButton_Clicked;
        LocationScanImageButton.Clicked += ScanButton_Clicked;
        QuantityScanImageButton.Clicked += ScanButton_Clicked;
        StockStatusChangeImageButton.Clicked += StockStatusChangeButton_Clicked;

        // Labelタップイベント
        var stockStatusEntryTapGestureRecognizer = new TapGestureRecognizer();
        // Tapping the status field opens the same list as its button; the destination field passes
        // true to list every status instead of the item's current ones.
        stockStatusEntryTapGestureRecognizer.Tapped += (s, e) => StockStatus_ShowList(s, e);
        StockStatusEntry.GestureRecognizers.Add(stockStatusEntryTapGestureRecognizer);

        DestStockStatusChangeImageButton.Clicked += DestStockStatusChangeButton_Clicked;
        var destStockStatusEntryTapGestureRecognizer = new TapGestureRecognizer();
        destStockStatusEntryTapGestureRecognizer.Tapped += (s, e) => StockStatus_ShowList(s, e, true);
        DestStockStatusEntry.GestureRecognizers.Add(destStockStatusEntryTapGestureRecognizer);


        // 以下ボタンイベントハンドラの追加
        BackButton.Clicked += BackButton_Clicked;
        SwitchButton.Clicked += SwitchButton_Clicked;
        StdLocationButton.Clicked += StdLocationButton_Clicked;
        SkipButton.Clicked += SkipButton_Clicked;

        // ラベルのタップイベントハンドラの追加
        var tapGestureRecognizer0 = new TapGestureRecognizer();
        tapGestureRecognizer0.Tapped += InputListIcon_Clicked;
        InputListImage.GestureRecognizers.Add(tapGestureRecognizer0);

        InputSwitchButton.Clicked += InputSwitchButton_Clicked;
        var tapGestureRecognizer1 = new TapGestureRecognizer();
        tapGestureRecognizer1.Tapped += InputSwitchButton_Clicked;
        ArticleInputModeLabel.GestureRecognizers.Add(tapGestureRecognizer1);

        var tapGestureRecognizer2 = new TapGestureRecognizer();
        tapGestureRecognizer2.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(tapGestureRecognizer2);

        var tapGestureRecognizer3 = new TapGestureRecognizer();
        tapGestureRecognizer3.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(tapGestureRecognizer3);

        var tapGestureRecognizer4 = new TapGestureRecognizer();
        tapGestureRecognizer4.Tapped += StdLocationButton_Clicked;
        StdLocationLabel.GestureRecognizers.Add(tapGestureRecognizer4);

        var tapGestureRecognizer5 = new TapGestureRecognizer();
        tapGestureRecognizer5.Tapped += SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(tapGestureRecognizer5);

        // 空の場所のタップイベント
        var TapGestureRecognizer6 = new TapGestureRecognizer();
        TapGestureRecognizer6.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(TapGestureRecognizer6);
        // One recognizer is shared by both stacks, so a tap on either runs the same handler.
        DetailStack.GestureRecognizers.Add(TapGestureRecognizer6);
    }

    void background_Tapped(object sender, TappedEventArgs e)
    {
        var entry = GetCurrentEntry();

        #region キーボードを閉じる

        if (entry != null) entry.HideSoftInputAsync(CancellationToken.None);

        #endregion

        #region スキャンボタンを押したと処理する

        Grid tappedInputAreaGrid = null;
        Border tappedScanButton = null;

        // Only the input area of the current step is checked; in the quantity-check step no tap
        // acts as a scan.
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                tappedInputAreaGrid = DetailGrid1;
                tappedScanButton = ArticleScanButton;
                break;

            case PageStatus.Lot1Input:
                tappedInputAreaGrid = DetailGrid2;
                tappedScanButton = Lot1ScanButton;
                break;

            case PageStatus.Lot2Input:
                tappedInputAreaGrid = DetailGrid2;
                tappedScanButton = Lot2ScanButton;
                break;

            case PageStatus.LocationSourceInput:
                tappedInputAreaGrid = DetailGrid3;
                tappedScanButton = LocationScanButton;
                break;

            case PageStatus.StockStatusInput:
                tappedInputAreaGrid = DetailGrid4;
                tappedScanButton = StockStatusChangeButton;
                break;

            case PageStatus.StockStatusDestinationInput:
                tappedInputAreaGrid = DetailGrid5;
                tappedScanButton = DestStockStatusChangeButton;
                break;

            case PageStatus.QuantityInput:
                tappedInputAreaGrid = DetailGrid6;
                tappedScanButton = QuantityScanButton;
                break;

            case PageStatus.StockQuantityCheck:
                break;
        }

        if (tappedInputAreaGrid != null && tappedScanButton != null)
        {
            var marginHorizontal = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var tappedPoint = e.GetPosition(tappedInputAreaGrid);
            Rect? scanButtonRect = null;
            // A hidden button gets no hit area, so taps around it do nothing.
            if (tappedScanButton.IsVisible)
            {
                scanButtonRect = new Rect(tappedScanButton.Bounds.X - marginHorizontal, tappedScanButton.Bounds.Y - marginHorizontal, tappedScanButton.Bounds.Width + marginHorizontal * 2, tappedScanButton.Bounds.Height + marginHorizontal * 2);
            }

            // The scan button's bounds are grown by the medium horizontal margin on every side,
            // e.g. a 40×40 button with margin 8 gives a 56×56 hit area, so a tap just outside the
            // button still counts.
            if (tappedPoint != null && scanButtonRect != null && scanButtonRect.Value.Contains(tappedPoint.Value.X, tappedPoint.Value.Y))
            {
                // The status steps open the selection list instead of scanning, the same as their
                // own button.
                if (pageStatus == PageStatus.StockStatusInput)
                {
                    StockStatus_ShowList(sender, e);
                }
                else if (pageStatus == PageStatus.StockStatusDestinationInput)
                {
                    StockStatus_ShowList(sender, e, true);
                }
                else
                {
                    ScanButton_Clicked(sender, e);
                }
            }
        }

        #endregion

    }

    // 画面遷移ボタンの有効/無効切り替え
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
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

    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            if (string.IsNullOrEmpty(inputData)) throw new Exception("品目を入力してください");

            if (!vcHelper.scanned) vmodel.BeepOK();
            // A false result clears the item display and returns to item input; any exception
            // after a good result is handled the same way, and the next event is enabled in both
            // cases.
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
                        // コンプリートコード入力処理
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            // 品目入力後の処理実行
                            AfterArticleInputProcess();
                        }
                    }
                    catch (Exception e)
                    {
                        // Marks the input as failed; result is not read again after this point.
                        result = false;
                        ArticleDispClear();
                        ArticleInputActivation();
                        ExceptionHandling(e);
                    }
                }

                vcHelper.IsEnabledNextEvent();
            });
        }
        catch (Exception e)
        {
            ArticleDispClear();
            ArticleInputActivation();
            ExceptionHandling(e);
        }
    }

    /// <summary>
    /// 品目入力後の処理
    /// </summary>
    private void AfterArticleInputProcess()
    {
        // Runs only when the lookup left an item with a non-empty barcode code.
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            string imageUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && imageUrl != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = imageUrl;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            if (vmodel.SystemSettings.ArticleCodeInputSearch)
            {
                // With code-input search the entry shows the item code and the second label the
                // barcode; otherwise the two swap. An empty item code is shown as a single space.
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
                ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
            }
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // The literal marker [CRLF] in the message is turned into a line break.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;


            // 内数連動で最初に読み込んだイレギュラーな数量と差し替え
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
            {
                vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                vcHelper.resultDetail.Quantity = 0;
            }

            // 二次元、GS1 の場合はLotロケ設定を使用する
            if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
            {
                CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    var errMessage = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1);
                    if (errMessage != "") throw new Exception(errMessage);
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    var errMessage = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2);
                    if (errMessage != "") throw new Exception(errMessage);
                }

                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) Lot1Entry.Text = vcHelper.resultDetail.Lot;
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) LocationInputActivation();
                else SearchStockTransition(true);
            }
            // Lot1を使用する、かつ、Lot1を使用する と Lot2を使用する、かつ、Lot2を使用する の場合
            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
            {
                Lot1InputActivation();
            }
            else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
            {
                Lot2InputActivation();
            }
            else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                LocationInputActivation();
            }
            else
            {
                SearchStockTransition(true);
            }

            // Article-name input mode lasts for one item; after it the mode goes back to the one
            // set by the code-input-search setting.
            if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.Barcode : InputMode.ArticleName;
            }
        }
    }

    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            // Lot1
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot1Input(inputData, barType,
                (lot1, lot2, isGS1Input) =>
                {
                    if (!vcHelper.scanned) vmodel.BeepOK();

                    Lot1Entry.Text = lot1;
                    Lot1DisplayLabel.Text = lot1;
                    vcHelper.resultDetail.Lot = lot1;

                    // A GS1 scan in the Lot1 field can carry Lot2 and a quantity as well; the
                    // quantity is moved aside the same way as with the item barcode.
                    if (isGS1Input)
                    {
                        Lot2Entry.Text = lot2;
                        Lot2DisplayLabel.Text = lot2;
                        vcHelper.resultDetail.Lot2 = lot2;

                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }
                    }

                    afterInput(isGS1Input);
                },
                () => { Lot1Entry.Text = ""; });
        }
        catch (Exception)
        {
            Lot1Entry.Text = "";
            Lot1InputActivation();
            throw;
        }
    }

    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot2Input(inputData, bartype, (lot) =>
            {
                if (!vcHelper.scanned) vmodel.BeepOK();

                Lot2Entry.Text = lot;
                Lot2DisplayLabel.Text = lot;
                vcHelper.resultDetail.Lot2 = lot;

                afterInput();
            });
        }
        catch (Exception)
        {
            Lot2Entry.Text = "";
            Lot2InputActivation();
            throw;
        }
    }

    private void LocationInputProcess(string inputData, string bartype)
    {
        try
        {
            // ロケーション
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                if (!vcHelper.scanned) vmodel.BeepOK();
                LocationEntry.Text = location.LocationCode.CodeValue;
                // Only the location code is copied into the detail, not the whole location.
                vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                LocationDisplayLabel.Text = LocationEntry.Text;
            });
        }
        catch (Exception)
        {
            LocationEntry.Text = "";
            LocationInputActivation();
            throw;
        }
    }

    /// <summary>
    /// 在庫参照
    /// </summary>
    private void StockReference()
    {
        try
        {
            TransitionButtonEnabled(false);

            vmodel.BeepOK();

            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var stspage = new StockDetailPage(StockDetailPage.Mode.SelectIncludeQuantity);
                    // Runs when the lookup page closes; nothing is applied after an auto logout,
                    // and an exception here goes through ExceptionHandling because it is not
                    // inside the caller's try.
                    stspage.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut) return;
                        try
                        {
                            if (vmodel.StockDict.TryGetValue("Q_Stock", out var stock))
                            {
                                if (stock != null && stock.Article.Barcode.CodeValue != "")
                                {
                                    // In the destination step only the picked stock's status is
                                    // used, as the new status; otherwise lots, status, location
                                    // and the free quantity are all taken from it.
                                    if (pageStatus == PageStatus.StockStatusDestinationInput)
                                    {
                                        if (vcHelper.resultDetail.StockStatus.Code.CodeValue == stock.Status.Code.CodeValue)
                                        {
                                            DestStockStatusEntry.Text = "";
                                            StockStatusInputActivation();
                                            // Same-status check runs before the destination text
                                            // and code are written, so a rejected pick leaves the
                                            // detail's changed status unset and the user is sent
                                            // back to the current-status input.
                                            throw new Exception(ErrInfo.ErrCode.SAME_STOCKSTATUS.ToString());
                                        }
                                        DestStockStatusEntry.Text = stock.Status.Name;
                                        ((TransferSlipDetail)vcHelper.resultDetail).ChangedStockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                                        QuantityInputActivation();
                                    }
                                    else
                                    {
                                        // In edit mode the lots of the detail are fixed, so
                                        // picking stock with a different Lot1 or Lot2 (when that
                                        // lot is in use) is rejected rather than overwriting them.
                                        if (operatingMode == Mode.Edit)
                                        {
                                            if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && vcHelper.resultDetail.Lot != stock.Lot)
                                                || (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && vcHelper.resultDetail.Lot2 != stock.Lot2))
                                            {
                                                throw new Exception(ErrInfo.ErrCode.NO_HIT_LOT_EDIT_MODE.ToString());
                                            }
                                        }
                                        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                        {
                                            Lot1DisplayLabel.Text = Lot1Entry.Text = vcHelper.resultDetail.Lot = stock.Lot;
                                        }
                                        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                        {
                                            Lot2DisplayLabel.Text = Lot2Entry.Text = vcHelper.resultDetail.Lot2 = stock.Lot2;
                                        }
                                        // Called before the status and location are filled from
                                        // the stock.
                                        SearchStockTransition();
                                        StockStatusEntry.Text = stock.Status.Name;
                                        vcHelper.resultDetail.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                                        LocationDisplayLabel.Text = LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue = stock.Location.Code.CodeValue;
                                        // Only the unreserved quantity is kept as the available
                                        // stock figure.
                                        stockQuantityString = stock.UnreservedQuantity.ToStringHT();
                                        if (operatingMode == Mode.Edit) DispQuantity();

                                        StockStatusDestinationInputActivation();

                                        // Clearing the shared result means a later return from the
                                        // lookup page without a new selection does not reapply
                                        // this stock.
                                        vmodel.StockDict["Q_Stock"] = null;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandling(ex);
                        }
                    };
                    await Navigation.PushAsync(stspage, false);

                    // Navigation buttons stay disabled for a second after the push, so a quick
                    // double tap cannot open a second page while the first is still appearing.
                    await Task.Delay(1000).ContinueWith(_ =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled(true);
                        });
                    }); // ボタンが活性化することあるので
                });
            });
        }
        catch (Exception)
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }

    #endregion

    #region 在庫状態変更専用メソッド

    private async void StockStatus_ShowList(object? sender, EventArgs e, bool isDestination = false)
    {
        List<string> list = new List<string>();
        if (isDestination)
        {
            stockStatusAllObjectList.ForEach(x =>
            {
                list.Add(x.Name);
            });
        }
        else
        {
            vcHelper.stockStatusList.ForEach(x =>
            {
                list.Add(x.Name);
            });
        }

        string[] arraylist = list.ToArray();
        var selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);
        if (selected != null && selected != "キャンセル")
        {
            // Picks the matching name from the shown list; an empty list leaves only cancel, which
            // returns before this.
            var selectedYear = arraylist.FirstOrDefault(x => x == selected);
            if (isDestination)
            {
                DestStockStatusEntry.Text = selectedYear.ToString();
            }
            else
            {
                StockStatusEntry.Text = selectedYear.ToString();
            }
            // Blocks the UI thread briefly after the sheet closes before the status update starts
            // on another thread.
            Thread.Sleep(400);
            _ = Task.Run(async () => { await PageStatusUpdate(ProcId.EL_InputCompleted); });
        }
    }

    private void StockStatusPicker_Completed(int stockStatusIndex, bool isDestination = false)
    {
        try
        {
            if (isDestination)
            {
                // The new status must differ from the current one; the check uses the full status
                // list, whereas the current status uses the item's own list.
                if (vcHelper.resultDetail.StockStatus.Code.CodeValue == stockStatusAllObjectList[stockStatusIndex].Code.CodeValue)
                {
                    throw new Exception(ErrInfo.ErrCode.SAME_STOCKSTATUS.ToString());
                }
                DestStockStatusEntry.Text = stockStatusAllObjectList[stockStatusIndex].Name;
                ((TransferSlipDetail)vcHelper.resultDetail).ChangedStockStatus.Code.CodeValue = stockStatusAllObjectList[stockStatusIndex].Code.CodeValue;
            }
            else
            {
                StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
                vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;
            }
            // Runs only when the pick is accepted; a same-status error skips it and the page stays
            // on the destination step.
            PageStatusUpdate(ProcId.EL_InputCompleted);
        }
        catch (Exception e)
        {
            ExceptionHandling(e);
        }
    }

    #endregion
}
