using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Entry = Microsoft.Maui.Controls.Entry;
using InputView = Microsoft.Maui.Controls.InputView;
using Keyboard = Microsoft.Maui.Keyboard;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentResultPage : ContentPage, IBasePage
{
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        var entry = GetCurrentEntry();
        entry?.HideSoftInputAsync(CancellationToken.None);

        Grid grid = null;
        Border button = null;

        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                grid = DetailGrid1;
                button = ArticleScanButton;
                break;

            case PageStatus.Lot1Input:
                grid = DetailGrid2;
                button = Lot1ScanButton;
                break;

            case PageStatus.Lot2Input:
                grid = DetailGrid2;
                button = Lot2ScanButton;
                break;

            case PageStatus.LocationInput:
                grid = DetailGrid2;
                button = LocationScanButton;
                break;

            case PageStatus.StockStatusInput:
                grid = DetailGrid3;
                button = StockStatusChangeButton;
                break;

            case PageStatus.QuantityInput:
                grid = DetailGrid4;
                button = QuantityScanButton;
                break;

            case PageStatus.StockQuantityCheck:
                break;

            default:
                break;
        }

        // A tap acts on the current step's button only when both a grid and a button were chosen.
        // In StockQuantityCheck and unknown states, the tap only hides the keyboard.
        if (grid != null && button != null)
        {
            var padding = (double)vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var pos = e.GetPosition(grid);
            Rect? rect = null;
            // An invisible button leaves rect null, so taps near where it would be are ignored.
            if (button.IsVisible == true)
            {
                // The hit area is the button grown by padding on every side. Example: a 100x40
                // button at (10,20) with padding 8 gives the rect (2,12,116,56).
                rect = new Rect(button.Bounds.X - padding, button.Bounds.Y - padding, button.Width + padding * 2, button.Height + padding * 2);
            }

            if (pos.HasValue == true && rect.HasValue == true)
            {
                if (rect.Value.Contains(pos.Value.X, pos.Value.Y) == true)
                {
                    // In the stock status step, the tap opens the status list instead of the
                    // scanner.
                    if (pageStatus == PageStatus.StockStatusInput)
                    {
                        StockStatus_ShowList(sender, e);
                    }
                    else
                    {
                        ScanButton_Clicked(sender, e);
                    }
                }
            }
        }
    }

    /// <summary>
    /// All navigation buttons and their labels are enabled or disabled together. The default
    /// argument re-enables them.
    /// </summary>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        InputListImage.IsEnabled = isEnabled;                      //出荷リストボタン：有効/無効
        BackButton.IsEnabled = isEnabled;                          //前へ戻るボタン：有効/無効
        BackLabel.IsEnabled = isEnabled;                           //前へ戻るラベル：有効/無効
        SwitchButton.IsEnabled = isEnabled;                        //在庫照会ボタン：有効/無効
        SwitchLabel.IsEnabled = isEnabled;                         //在庫照会ラベル：有効/無効

        StdLocationButton.IsEnabled = isEnabled;                   //標準棚ボタン：有効/無効
        StdLocationLabel.IsEnabled = isEnabled;                    //標準棚ラベル：有効/無効

        SkipButton.IsEnabled = isEnabled;                          //スキップボタン：有効/無効
        SkipLabel.IsEnabled = isEnabled;                           //スキップラベル：有効/無効
    }

    /// <summary>
    /// 品目の入力処理
    /// </summary>
    /// <param name="inputData"></param>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            if (string.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            // Scanned input skips this beep, so each typed value gets exactly one confirmation
            // beep here.
            if (vcHelper.scanned == false)
            {
                vmodel.BeepOK();
            }

            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, result =>
            {
                // A failed lookup clears the article display and puts focus back on article input
                // so the operator can retry.
                if (result == false)
                {
                    ArticleDispClear();
                    ArticleInputActivation();
                    return;
                }

                try
                {
                    // If TransitionKeyCodeInput returns true, the next step is not activated here.
                    if (vcHelper.TransitionKeyCodeInput() == false)
                    {
                        AfterArticleInputProcess();
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    ArticleDispClear();
                    ArticleInputActivation();
                    ExceptionHandling(ex, false, null);
                }

                // This runs after a successful input and after a caught failure. It does not run
                // when result is false, because that branch returns early.
                vcHelper.IsEnabledNextEvent();
            });
        }
        catch (Exception ex)
        {
            ArticleDispClear();
            ArticleInputActivation();
            ExceptionHandling(ex, false, null);
        }
    }

    private void AfterArticleInputProcess()
    {
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            var imgURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && imgURL != "")
            {
                //画像表示
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = imgURL;
            }
            else
            {
                //画像非表示
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }

            if (vmodel.SystemSettings.ArticleCodeInputSearch)
            {
                //コード検索
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.GetArticleCode();
                ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                //名称検索
                ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = vcHelper.GetArticleCode();
            }
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
            {
                AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageShipmentLabel.IsVisible = true;
            }

            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

            // A quantity read from a label-quantity barcode is stored in
            // labelPackageQuantityString for later use at the quantity step. It is then reset to 0
            // so the quantity step does not start out already filled.
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
            {
                //入数付きバーコード対応：コード内の数量を保持しておき、数量入力ステップまで戻った際に使用する
                vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                vcHelper.resultDetail.Quantity = 0;
            }

            // With a QR or GS1 code, the lots are already parsed from the code, so the lot input
            // steps are skipped. The flow goes to location, then stock status, then quantity,
            // whichever is enabled first.
            if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
            {
                // ロットや数量がGS1バーコードに含まれていたら、該当項目を非表示にする。
                CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                string res;
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    // CheckLotRequired returns an empty string when the lot is acceptable. Any
                    // other text is the message thrown to the caller.
                    if ((res = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1)) != "")
                    {
                        throw new Exception(res);
                    }
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    if ((res = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2)) != "")
                    {
                        throw new Exception(res);
                    }
                }

                // QRコード or GS1バーコードの場合、解析済みのロット番号・ 数量の内容を表示しておく
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    Lot1Entry.Text = vcHelper.resultDetail.Lot;
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                }

                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    LocationInputActivation();
                }
                else if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                {
                    SearchStockTransition(true);
                    // 在庫状態入力欄アクティベートは遷移先で行う
                }
                else
                {
                    QuantityInputActivation();
                }

            }
            else
            {
                // With a plain code, the first enabled step is chosen in this order: lot 1, lot 2,
                // location, stock status, quantity. Each lot step needs both the warehouse setting
                // and the article setting.
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    Lot1InputActivation();
                } else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                {
                    Lot2InputActivation();
                }
                else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    LocationInputActivation();
                }
                else if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                {
                    SearchStockTransition(true);
                    // 在庫状態入力欄アクティベートは遷移先で行う
                }
                else
                {
                    QuantityInputActivation();
                }
            }

            // Article-name search lasts for one article only. After that the mode goes back to
            // barcode or manual, depending on the code-search setting.
            if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.Barcode : InputMode.Manual;
            }
        }
    }

    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            // The keyboard is hidden before validation so an error message is not covered by it.
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);

            vcHelper.Lot1Input(inputData, barType
                , (lot1, lot2, isGS1Input) =>
                {
                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }

                    Lot1Entry.Text = lot1;
                    vcHelper.resultDetail.Lot = lot1;

                    Lot1DisplayLabel.Text = lot1;

                    //GS1バーコード対応：ロットに続いてロット2、数量を設定する
                    if (isGS1Input)
                    {
                        Lot2Entry.Text = lot2;
                        vcHelper.resultDetail.Lot2 = lot2;

                        Lot2DisplayLabel.Text = lot2;

                        // A GS1 lot scan can carry a quantity. It is stored in
                        // labelPackageQuantityStringLotInput and reset to 0, the same as a label
                        // quantity read during article input.
                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            //入数付きバーコード対応：コード内の数量を保持しておき、数量入力ステップまで戻った際に使用する
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }

                    }

                    // The callback receives whether the input was GS1, so the caller can skip the
                    // lot 2 step when lot 2 was already filled from the code.
                    afterInput.Invoke(isGS1Input);

                }, () =>
                {
                    // This callback clears only the entry text. It leaves resultDetail.Lot
                    // untouched.
                    Lot1Entry.Text = "";
                }
            );
        }
        catch (Exception)
        {
            Lot1Entry.Text = "";
            Lot1InputActivation();
            // The entry is cleared and lot 1 input is reactivated before rethrowing, so the
            // caller's handler sees the step already reset.
            throw;
        }
    }

    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);

            vcHelper.Lot2Input(inputData, bartype
                , lot =>
                {
                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }

                    Lot2Entry.Text = lot;
                    vcHelper.resultDetail.Lot2 = lot;

                    Lot2DisplayLabel.Text = lot;

                    afterInput.Invoke();
                }
            );
        }
        catch (Exception)
        {
            Lot2Entry.Text = "";
            Lot2InputActivation();
            // The entry is cleared and lot 2 input is reactivated before rethrowing, so the
            // caller's handler sees the step already reset.
            throw;
        }
    }

    private void LocationInputProcess(string inputData, string bartype)
    {
        try
        {
            vcHelper.LocationInput(inputData, bartype
                , location =>
                {
                    if (vcHelper.scanned == false)
                    {
                        vmodel.BeepOK();
                    }

                    LocationEntry.Text = location.LocationCode.CodeValue;
                    vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;

                    LocationDisplayLabel.Text = LocationEntry.Text;
                }
                , true, null
            );
        }
        catch (Exception)
        {
            LocationEntry.Text = "";
            LocationInputActivation();
            // The entry is cleared and location input is reactivated before rethrowing, so the
            // caller's handler sees the step already reset.
            throw;
        }
    }

    /// <summary>
    /// 在庫照会ボタン押下
    /// </summary>
    private void StockReference()
    {
        try
        {
            // The transition buttons are disabled before the asynchronous navigation starts, so a
            // second tap cannot push another page. They are re-enabled 1000 ms after the push.
            TransitionButtonEnabled(false); //在庫照会画面への遷移は非同期：未タップと見せかける為ここで遷移ボタンを非活性化

            vmodel.BeepOK();

            // 移動先共通
            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var nextPage = new StockDetailPage(StockDetailPage.Mode.SelectIncludeQuantity);   //出荷可能在庫詳細ページ
                    nextPage.AfterDisappearing = () => {
                        // After an automatic logout, the selected stock is not applied to this
                        // page.
                        if (AutoLogoutManager.IsAutoLogOut == true) { return; }

                        //在庫参照共通
                        if (vmodel.StockDict.TryGetValue("Q_Stock", out var stock) && stock != null)
                        {
                            //在庫照会画面で選択した在庫を入力欄に反映
                            if (stock.Article.Barcode.CodeValue != "")
                            {
                                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    Lot1Entry.Text = Lot1DisplayLabel.Text = vcHelper.resultDetail.Lot = stock.Lot;
                                }
                                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    Lot2Entry.Text = Lot2DisplayLabel.Text = vcHelper.resultDetail.Lot2 = stock.Lot2;
                                }
                                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    LocationEntry.Text = LocationDisplayLabel.Text = vcHelper.resultDetail.Location.Code.CodeValue = stock.Location.Code.CodeValue;
                                }
                                if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
                                {
                                    // The stock status transition runs first, and only then are
                                    // the status text and code filled in from the selected stock.
                                    SearchStockTransition(true);
                                    StockStatusEntry.Text = stock.Status.Name;
                                    vcHelper.resultDetail.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                                }

                                //アクティブ在庫
                                stockQuantityString = stock.UnreservedQuantity.ToStringHT();

                                QuantityInputActivation(true);
                                // Q_Stock is cleared after use so that a later return from the
                                // stock page does not apply the same stock again.
                                vmodel.StockDict["Q_Stock"] = null;
                            }
                        }
                    };

                    await Navigation.PushAsync(nextPage, false);

                    await Task.Delay(1000).ContinueWith(_ =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled();//在庫照会画面への遷移は非同期なのでボタンは再活性化
                        });
                    });
                });
            });

            vcHelper.IsEnabledNextEvent();
        }
        catch (Exception)
        {
            // If navigation fails synchronously, the buttons are re-enabled before the exception
            // goes back to the caller.
            TransitionButtonEnabled();//在庫照会画面への遷移に失敗した場合はボタンを再活性化
            throw;
        }
    }

    private async void StockStatus_ShowList(object sender, EventArgs e)
    {
        List<string> list = new List<string>();
        vcHelper.stockStatusList.ForEach(S =>
        {
            list.Add(S.Name);
        });

        var arraylist = list.ToArray();

        var selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);

        if (selected != null && selected != "キャンセル")
        {
            var s = arraylist.FirstOrDefault(s => s == selected);
            StockStatusEntry.Text = s.ToString();

            Thread.Sleep(400);
            var trans = Task.Run(async () =>
            {
            });
        }
    }

    private void StockStatusPicker_Completed(int stockStatusIndex)
    {
        try
        {
            // An index outside stockStatusList throws here and is handled below, so the page
            // status is not advanced.
            StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;
            PageStatusUpdate("EL_InputCompleted");
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex, false, null);
        }
    }

    private void QuantityInputProcess(string inputData, string barType)
    {
        vcHelper.QuantityInput(inputData, barType
            , quantity =>
            {
                if (vcHelper.scanned == false)
                {
                    vmodel.BeepOK();
                }

                QuantityEntry.Text = quantity.ToString();
                vcHelper.resultDetail.Quantity = quantity;

                // In edit mode, the entered quantity also becomes the reference quantity.
                if (operatingMode == Mode.Edit)
                {
                    //修正の場合
                    stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
                }
            });
    }

    private void QuantityInputAssist()
    {
        try
        {
            // The buttons are disabled before pushing the assist page, then re-enabled after 1000
            // ms.
            TransitionButtonEnabled(false); //数量入力アシスト画面への遷移は非同期：未タップと見せかける為ここで遷移ボタンを非活性化

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var nextPage = new QuantityInputPage();   //数量入力アシスト画面

                    //前画面で設定しておいた値をページに引き渡す
                    nextPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    nextPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                    await Navigation.PushAsync(nextPage, false);

                    // This handler is attached after the push completes. It runs when the assist
                    // page leaves.
                    nextPage.Disappearing += (sender, e) =>
                    {
                        // 数量入力アシスト画面の値を反映し、アシスト画面の値をリセットする
                        if (AutoLogoutManager.IsAutoLogOut == true) { return; }

                        // A total of 0 or less leaves the current quantity untouched and the page
                        // status unchanged.
                        if (nextPage.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = nextPage.TotalQuantity.ToString();

                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }

                        // The assist page values are reset so that stale totals are not applied
                        // again.
                        nextPage.PackagedQuantity = "";
                        nextPage.TotalQuantity = 0;
                    };

                    nextPage.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut == true) { return; }

                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // A 500 ms wait lets the previous page finish closing before the
                            // cursor and focus are set.
                            await Task.Delay(500);

                            //PDA機種によっては入力欄が残ることがある為入力欄のカーソルを強制的に先頭に移動しておく
                            QuantityEntry.CursorPosition = 0;
                            // The whole quantity text is selected so the next input replaces it.
                            QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                            vcHelper.QuantitySetFocus(QuantityEntry);
                        });
                    };

                    await Task.Delay(1000).ContinueWith(_ =>
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled();//数量入力アシスト画面への遷移は非同期なのでボタンは再活性化
                        });
                    });
                });
            });
        }
        catch (Exception)
        {
            TransitionButtonEnabled();//数量入力アシスト画面への遷移に失敗した場合はボタンを再活性化
            throw;
        }
    }
}
