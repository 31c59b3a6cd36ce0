using MelleLix.ZaikoSuite.Maui.ViewModels;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Plugin.Maui.Audio;
using CommunityToolkit.Maui.Core;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Commerce;
using System.Runtime.CompilerServices;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

#region クラス宣言
public partial class ArrivalResultPage : ContentPage, IBasePage
{
    #region コントロールイベント
    /// <summary>
    /// 背面Grid(background)のタップイベント
    /// </summary>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        // ソフトウェアキーボードを閉じる
        InputView? currentEntry = GetCurrentEntry();
        if (currentEntry is not null)
        {
            currentEntry.HideSoftInputAsync(CancellationToken.None);
        }

        Grid? detailGrid = null;
        Border? border = null;

        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                detailGrid = DetailGrid1;
                border = ArticleScanButton;
                break;
            case PageStatus.Lot1Input:
                detailGrid = DetailGrid2;
                border = Lot1ScanButton;
                break;
            case PageStatus.Lot2Input:
                detailGrid = DetailGrid2;
                border = Lot2ScanButton;
                break;
            case PageStatus.LocationInput:
                detailGrid = DetailGrid2;
                border = LocationScanButton;
                break;
            case PageStatus.StockStatusInput:
                detailGrid = DetailGrid3;
                border = StockStatusChangeButton;
                break;
            case PageStatus.QuantityInput:
                detailGrid = DetailGrid4;
                border = QuantityScanButton;
                break;
            default:
                break;
        }

        // A tap on the background that lands within the active scan button's bounds, widened by
        // the grid padding on every side, counts as a press of that button. For example, with 8
        // padding a 100×40 button accepts taps across a 116×56 area.
        if (detailGrid is not null && border is not null)
        {
            double detailGridPadding = this.vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            Point? point = e.GetPosition(detailGrid);
            Rect? rect = null;
            // A hidden button gives no rect, so taps near it do nothing.
            if (border.IsVisible)
            {
                rect = new(
                    border.Bounds.X - detailGridPadding,
                    border.Bounds.Y - detailGridPadding,
                    border.Width + detailGridPadding * 2,
                    border.Height + detailGridPadding * 2);
            }
            if (point is not null && rect is not null)
            {
                // The tap position is taken relative to the detail grid, the same coordinate space
                // as Border.Bounds, so the two can be compared directly.
                if ((rect.Value).Contains(point.Value.X, point.Value.Y))
                {
                    // In the stock status step the button opens the selection list instead of
                    // starting a scan.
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
    /// 遷移ボタン有効、無効化
    /// </summary>
    /// <param name="isEnabled">有効、無効の指定</param>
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
    #endregion
    #region 入力内容に対する処理群
    /// <summary>
    /// 品目入力処理
    /// </summary>
    private void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            if (string.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            // When the input came from a scanner no beep is played here; the OK beep is played
            // only for typed input.
            if (!vcHelper.scanned)
            {
                this.vmodel.BeepOK();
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
                        // When TransitionKeyCodeInput returns true it has handled the next step
                        // itself, so the normal post-article flow is skipped.
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            AfterArticleInputProcess();
                        }
                    }
                    catch (Exception ex)
                    {
                        result = false;
                        ArticleDispClear();
                        ArticleInputActivation();
                        ExceptionHandling(ex);
                    }
                }
                // The next input event is re-enabled only after a successful article callback,
                // including one whose follow-up threw and was handled; the failed-lookup branch
                // returns before reaching this line.
                this.vcHelper.IsEnabledNextEvent(true);
            });
        }
        catch (Exception ex)
        {
            ArticleDispClear();
            ArticleInputActivation();
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 品目入力後（品目入力OK時）処理
    /// </summary>
    private void AfterArticleInputProcess()
    {
        if (vcHelper.resultDetail.Article is not null
            && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            string articleImageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && articleImageURL != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = articleImageURL;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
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
            //注意メッセージ
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled
                && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // The literal "[CRLF]" marker in stored messages is turned into a line break for
                // display.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            if (vmodel.SystemSettings.HT_AttentionMessageArrivalEnabled
                && vcHelper.resultDetail.Article.AttentionMessageArrival != "")
            {
                AttentionMessageArrivalLabel.Text = vcHelper.resultDetail.Article.AttentionMessageArrival.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageArrivalLabel.IsVisible = true;
            }
            //単位
            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

            // ラベル参照数量タイプのバーコードが入力された場合 
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
            {
                // A label-quantity barcode carries a package quantity, not the arrival quantity.
                // It is kept as text for the quantity step and the detail quantity is reset to 0,
                // so the entry is never added with the label's number.
                vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();

                vcHelper.resultDetail.Quantity = 0;
            }
            // QRコードもしくはGS1-128の場合 
            if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
            {
                // 使われていないロット情報をクリア
                CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
                // 使われていれば、必要ロット未入力チェック
                string checkLotResult;
                // Lot checks throw before any lot is written into the entries, so a QR or GS1-128
                // code with a missing required lot leaves the entries untouched and the exception
                // reaches the caller's handler.
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    checkLotResult = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1);
                    if (checkLotResult != "")
                    {
                        throw new Exception(checkLotResult);
                    }
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    checkLotResult = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2);
                    if (checkLotResult != "")
                    {
                        throw new Exception(checkLotResult);
                    }
                }
                // 使われていればロット１に値をセット
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    Lot1Entry.Text = vcHelper.resultDetail.Lot;
                }
                // 使われていればロット２に値をセット
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    Lot2Entry.Text = vcHelper.resultDetail.Lot2;
                }
                // ロケ位置入力有無チェック
                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    // ロケ位置入力へ遷移
                    LocationInputActivation();
                }
                // 入荷在庫状態入力有無チェック
                else if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                {
                    // 入荷在庫状態入力へ遷移
                    StockStatusInputActivation();
                }
                // 数量入力へ遷移
                else
                {
                    QuantityInputActivation(false);
                }
            }
            // その他バーコードタイプの場合 
            else
            {
                // ロット１使用可否、品目の必要ﾛｯﾄ１区分確認
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings)
                    && !(vcHelper.LotArrivalDateAutoInput(1, Lot1Entry, Lot1DisplayLabel)))
                {
                    // ロット１入力へ遷移
                    LotInputActivation(Lot1Entry, Lot1DisplayLabel);
                }
                // ロット２使用可否、品目の必要ﾛｯﾄ２区分確認
                else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                    && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings)
                    && !(vcHelper.LotArrivalDateAutoInput(2, Lot2Entry, Lot2DisplayLabel)))
                {
                    // ロット２入力へ遷移
                    LotInputActivation(Lot2Entry, Lot2DisplayLabel);
                }
                //ロケ位置入力有無チェック
                else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    // ロケ位置入力へ遷移
                    LocationInputActivation();
                }
                //入荷在庫状態入力有無チェック
                else if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                {
                    // 入荷在庫状態入力へ遷移
                    StockStatusInputActivation();
                }
                // 数量入力へ遷移
                else
                {
                    QuantityInputActivation(false);
                }
            }
            // A name search only applies to the current entry; switching back to the configured
            // mode stops the next scan from being treated as a name search again.
            if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                // 品目入力に連続で検索を行わないように設定値に戻す
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.ArticleName;
            }
        }
    }

    /// <summary>
    /// ロット１入力処理
    /// </summary>
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);

            vcHelper.Lot1Input(inputData, barType, (string lot1, string lot2, bool isGS1Input) =>
            {
                if (!vcHelper.scanned)
                {
                    this.vmodel.BeepOK();
                }

                Lot1Entry.Text = lot1;
                vcHelper.resultDetail.Lot = lot1;
                Lot1DisplayLabel.Text = lot1;

                // GS1-128の場合
                if (isGS1Input)
                {
                    Lot2Entry.Text = lot2;
                    vcHelper.resultDetail.Lot2 = lot2;
                    Lot2DisplayLabel.Text = lot2;

                    // A GS1-128 lot scan can also carry a quantity. It is moved into the lot-step
                    // package string and the detail quantity is reset to 0, in the same way as on
                    // article input.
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
            }
            );
        }
        catch (Exception)
        {
            // The entry is cleared and lot 1 input is reactivated, then the exception is rethrown
            // so the caller can still report it.
            Lot1Entry.Text = "";
            LotInputActivation(Lot1Entry, Lot1DisplayLabel);
            throw;
        }
    }

    /// <summary>
    /// ロット２入力処理
    /// </summary>
    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            // ソフトウェアキーボードを閉じる
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);

            vcHelper.Lot2Input(inputData, bartype, (string lot) =>
            {
                if (!vcHelper.scanned)
                {
                    this.vmodel.BeepOK();
                }

                Lot2Entry.Text = lot;
                vcHelper.resultDetail.Lot2 = lot;
                Lot2DisplayLabel.Text = lot;

                afterInput();
            });
        }
        catch (Exception)
        {
            Lot2Entry.Text = "";
            LotInputActivation(Lot2Entry, Lot2DisplayLabel);
            throw;
        }
    }

    /// <summary>
    /// ロケ位置入力処理
    /// </summary>
    private void LocationInputProcess(string inputData, string bartype)
    {
        try
        {
            vcHelper.LocationInput(inputData, bartype, (MelleLix.ZaikoSuite.DataModel.Master.Location location) =>
            {
                if (!vcHelper.scanned)
                {
                    this.vmodel.BeepOK();
                }

                LocationEntry.Text = location.LocationCode.CodeValue;
                // Only the code value is copied into the existing Location object of the detail;
                // the Location instance itself is never replaced here.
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
    #endregion
    #region 内部処理

    /// <summary>
    /// 在庫照会（品目、ロット１、ロット２、ロケ位置、在庫状態指定）
    /// </summary>
    private void StockReference()
    {
        try
        {
            TransitionButtonEnabled(false);

            this.vmodel.BeepOK();  

            //メモリクラスにデータセット
            this.vmodel.MasterDict["Q_Warehouse"] = this.vmodel.LoginStatus.Warehouse;
            this.vmodel.MasterDict["Q_Article"] = this.vcHelper.resultDetail.Article;

            // Task.Run only posts back to the main thread, so this method returns at once and an
            // exception thrown during navigation is not caught by the catch below; that catch
            // covers only the synchronous setup.
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var stockInfo = new Stock.StockDetailPage(Stock.StockDetailPage.Mode.Select);
                    stockInfo.AfterDisappearing = () =>
                    {
                        // After an automatic logout the page stack is being torn down, so the
                        // selected stock is not copied into controls that may no longer be shown.
                        if (AutoLogoutManager.IsAutoLogOut == true)
                        {
                            return;
                        }

                        // "Q_Stock" is the hand-off slot from the stock detail page; a missing or
                        // null entry, or one with an empty article code, means nothing was chosen
                        // and the current input state is left unchanged.
                        if (vmodel.StockDict.TryGetValue("Q_Stock", out var stockx))
                        {
                            if (stockx is not null && stockx.Article.Barcode.CodeValue != "")
                            {

                                // Each field is copied only when that field is in use for this
                                // warehouse and settings, so fields that are hidden on this screen
                                // keep their current values.
                                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    Lot1DisplayLabel.Text = Lot1Entry.Text = vcHelper.resultDetail.Lot = stockx.Lot;
                                }
                                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    Lot2DisplayLabel.Text = Lot2Entry.Text = vcHelper.resultDetail.Lot2 = stockx.Lot2;
                                }

                                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    LocationDisplayLabel.Text = LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue = stockx.Location.Code.CodeValue;
                                }

                                if (vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
                                {
                                    StockStatusEntry.Text = stockx.Status.Name;
                                    vcHelper.resultDetail.StockStatus.Code.CodeValue = stockx.Status.Code.CodeValue;
                                }

                                //数量入力へ
                                QuantityInputActivation(true);

                                //念のためクリア
                                vmodel.StockDict["Q_Stock"] = null;
                            }
                        }
                    };

                    await Navigation.PushAsync(stockInfo, false);

                    // PushAsync returns before the pushed page is fully shown, so the transition
                    // buttons stay disabled for a fixed 1000 ms after navigation to block a second
                    // tap from pushing another page on top.
                    await Task.Delay(1000).ContinueWith((_) => MainThread.BeginInvokeOnMainThread(() =>
                    {
                        TransitionButtonEnabled(true);
                    }));
                });
            });
        }
        catch (Exception)
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }

    /// <summary>
    /// 在庫状態の選択リスト表示メソッド
    /// 在庫状態にて使用
    /// </summary>
    /// <param name="sender">未使用</param>
    /// <param name="e">未使用</param>
    private async void StockStatus_ShowList(object sender, EventArgs e)
    {
        List<string> list = new List<string>();
        this.vcHelper.stockStatusList.ForEach(stockStatus => list.Add(stockStatus.Name));
        string[] arraylist = list.ToArray();
        string selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);
        // DisplayActionSheet returns null or the cancel text when the user cancels, and no change
        // is made in either case.
        if (selected != null && selected != "キャンセル")
        {
            string stockstatusname = arraylist.FirstOrDefault((stockstatus) => stockstatus == selected);
            StockStatusEntry.Text = stockstatusname.ToString();
            // This blocks the UI thread for 400 ms so the chosen name stays visible before the
            // next step starts.
            Thread.Sleep(400); // 選択までの余韻を確保
            Task tsk = Task.Run(async () =>
            {
                // The index is looked up by name; IndexOf with start 0 returns -1 if the name is
                // not found, which makes the list indexer throw, and that exception is handled
                // inside StockStatusPicker_Completed.
                StockStatusPicker_Completed(this.vcHelper.stockStatusList.IndexOf(
                    vcHelper.stockStatusList.FirstOrDefault(s => s.Name == selected),0));
            });
        }
    }

    /// <summary>
    /// 在庫状態入力（選択）時
    /// </summary>
    /// <param name="stockStatusIndex"></param>
    private void StockStatusPicker_Completed(int stockStatusIndex)
    {
        try
        {
            StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;

            // 送信キー動作
            PageStatusUpdate("EL_InputCompleted");
        }
        catch (Exception ex)
        {
            //例外処理(メッセージ表示)
            ExceptionHandling(ex, false, null);
        }
    }

    /// <summary>
    /// 数量入力処理
    /// </summary>
    private void QuantityInputProcess(string inputData, string barType)
    {
        vcHelper.QuantityInput(inputData, barType, (decimal quantity) =>
        {
            if (!vcHelper.scanned)
            {
                this.vmodel.BeepOK();
            }

            QuantityEntry.Text = quantity.ToString();
            vcHelper.resultDetail.Quantity = quantity;
            // When stock status is not selectable on this screen, every entry gets the configured
            // initial status code before it is added.
            if (!vmodel.SystemSettings.ArrivalResultNormalStockStatusSelectable)
            {
                vcHelper.resultDetail.StockStatus.Code.CodeValue = vmodel.SystemSettings.InitialStockStatusCode;
            }

            // AddDetail runs only from the quantity callback, so quantity is always the last step
            // before the entry is stored.
            AddDetail();
        });
    }

    /// <summary>
    /// 数量入力補助フォーム表示処理
    /// </summary>
    private void QuantityInputAssist()
    {
        try
        {
            // 遷移ボタン全て無効化
            TransitionButtonEnabled(false);

            // 別タスクで遷移処理実施
            Task.Run(() =>
            {
                // ページ遷移
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // 数量入力画面のインスタンス作成
                    var quantityInputPage = new InputHelp.QuantityInputPage();

                    // 値格納
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    // PackagedQuantity is passed as text, since the helper page takes it as a
                    // string.
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                    // Contentページの更新要求
                    await Navigation.PushAsync(quantityInputPage, false);

                    // 完了ボタン押下時の動作
                    quantityInputPage.Disappearing += (object sender, EventArgs e) =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut == true)
                        {
                            return;
                        }

                        // 個数が0より大きい場合
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }

                        // 各変数の初期化
                        quantityInputPage.PackagedQuantity = "";
                        // Resetting the helper's fields stops the values from this visit being
                        // reused if the same page instance is shown again.
                        quantityInputPage.TotalQuantity = 0;
                    };
                    // 終了ボタン押下時の動作
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut == true)
                        {
                            return;
                        }

                        // 非UIスレッドでのUI動作
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // The delay lets the page transition finish before the text is
                            // selected and focus is set, so the selection is not lost when the
                            // page reappears.
                            await Task.Delay(500);
                            QuantityEntry.CursorPosition = 0;
                            // The whole quantity text is selected so that the next key press or
                            // scan replaces it.
                            QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                            vcHelper.QuantitySetFocus(QuantityEntry);
                        });
                    };

                    // ページ遷移完了まで待機(1秒)
                    await Task.Delay(1000).ContinueWith((_) => MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // 遷移ボタン全て有効化
                        TransitionButtonEnabled(true);
                    }));
                });
            });
        }
        catch (Exception)
        {
            // 遷移ボタン全て有効化
            TransitionButtonEnabled(true);
            throw;
        }
    }
    #endregion
}

#endregion
