using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Resources.Strings;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using Microsoft.Maui.SoftInputExtensions;
using Plugin.Maui.Audio;
using StockRecord = MelleLix.ZaikoSuite.DataModel.Stock.Stock;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentReturnPage : ContentPage, IBasePage
{
    public enum PageStatus
    {
        ArticleInput,
        Lot1Input,
        Lot2Input,
        LocationInput,
        StockStatusInput,
        QuantityInput
    }

    /// <summary>
    /// Tapping the background closes the soft keyboard. A tap on the current step's scan button
    /// also runs that button, with the hit area widened by the horizontal medium margin on every
    /// side. For example, with a margin of 8 a 40x40 button accepts taps inside a 56x56 area.
    /// </summary>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        //①コントロールにフォーカスがある場合は、画面タップでフォーカスアウト
        Microsoft.Maui.Controls.InputView inputView = GetCurrentEntry();
        if (inputView != null)
        {
            inputView.HideSoftInputAsync(CancellationToken.None);
        }

        Grid currentDetailGrid = null;
        Border currentScanButton = null;

        // Each step maps to the grid that holds its button, because the tap position is measured
        // relative to that grid. Lot 1, lot 2 and location all share DetailGrid2.
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                currentDetailGrid = DetailGrid1;
                currentScanButton = ArticleScanButton;
                break;
            case PageStatus.Lot1Input:
                currentDetailGrid = DetailGrid2;
                currentScanButton = Lot1ScanButton;
                break;
            case PageStatus.Lot2Input:
                currentDetailGrid = DetailGrid2;
                currentScanButton = Lot2ScanButton;
                break;
            case PageStatus.LocationInput:
                currentDetailGrid = DetailGrid2;
                currentScanButton = LocationScanButton;
                break;
            case PageStatus.StockStatusInput:
                currentDetailGrid = DetailGrid3;
                currentScanButton = StockStatusChangeButton;
                break;
            case PageStatus.QuantityInput:
                currentDetailGrid = DetailGrid4;
                currentScanButton = QuantityScanButton;
                break;
            default:
                break;
        }

        if (currentDetailGrid != null && currentScanButton != null)
        {
            double borderDiff = (double)vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

            Microsoft.Maui.Graphics.Point? tapPosition = e.GetPosition(currentDetailGrid);
            Microsoft.Maui.Graphics.Rect? rect = null;

            // A hidden button leaves the rect null, so the tap does nothing.
            if (currentScanButton.IsVisible)
            {
                rect = new Microsoft.Maui.Graphics.Rect(
                    currentScanButton.Bounds.X - borderDiff,
                    currentScanButton.Bounds.Y - borderDiff,
                    currentScanButton.Width + borderDiff * 2,
                    currentScanButton.Height + borderDiff * 2);
            }

            if (tapPosition != null && rect != null)
            {
                if (rect.Value.Contains(tapPosition.Value.X, tapPosition.Value.Y))
                {
                    // The stock status step has no scanner. Its button opens the selection list
                    // instead.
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
    /// <br/>遷移用ボタンのイベント抑止
    /// </summary>
    /// <param name="isEnabled"></param>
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
            if (string.IsNullOrEmpty(inputData))
            {
                throw new Exception("品目を入力してください");
            }

            // A scanned value has already beeped, so the confirmation beep is played only for
            // typed input.
            if (!vcHelper.scanned)
            {
                vmodel.BeepOK();
            }

            // The result arrives in a callback. A failed item lookup clears the item display and
            // goes back to item input rather than moving to the next step.
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (bool ArticleResult) =>
            {
                if (!ArticleResult)
                {
                    ArticleDispClear();
                    ArticleInputActivation();
                    return;
                }
                else
                {
                    try
                    {
                        // When the helper takes over with its own key-code transition, the usual
                        // next-step routing below is skipped.
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            AfterArticleInputProcess();
                        }
                    }
                    catch (Exception ex)
                    {
                        ArticleResult = false;
                        ArticleDispClear();
                        ArticleInputActivation();
                        ExceptionHandling(ex);
                    }

                    // Next-step events are enabled again after both a successful lookup and one
                    // that failed inside the callback.
                    vcHelper.IsEnabledNextEvent(isEnabled: true);
                }
            });
        }
        catch (Exception ex)
        {
            ArticleDispClear();
            ArticleInputActivation();
            ExceptionHandling(ex);
        }
    }

    private void AfterArticleInputProcess()
    {
        //品目マスタの取得と表示
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            var imageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);

            if (vmodel.SystemSettings.SearchConditionShowPicture && imageURL != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = imageURL;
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

            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled
                && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }

            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

            // ラベル発行入数がある場合は、その数量を取得し、数量に0を入れ直す
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
            {
                vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                vcHelper.resultDetail.Quantity = 0;
            }

            //入力の順序
            //①入力データがQRコードまたはGS1-128の場合  → ロット1→ロット2→(保管場所)→在庫状態
            //②勘定科目2を使う
            //　→ ロット2→(保管場所)→在庫状態
            //②勘定科目1を使う
            //　→ ロット1→(保管場所)→在庫状態

            if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
            {
                //GS1入力の場合、ロット情報がすでに入力されている場合は、
                //必須入力チェック
                CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    string msg = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1);
                    if (msg != "")
                    {
                        //ロット必須の為、入力画面へ
                        throw new Exception(msg);
                    }
                }

                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    string msg = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2);
                    if (msg != "")
                    {
                        //ロット必須の為、入力画面へ
                        throw new Exception(msg);
                    }
                }

                // The lot entries are filled only after both required checks pass, so a failed
                // check leaves them as they were.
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
                    //保管場所
                    LocationInputActivation();
                }
                else
                {
                    //保管場所無効
                    StockStatusInputActivation();
                }
            }
            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
            {
                //ロット入力(企業設定:勘定科目1と品目設定考慮)
                Lot1InputActivation();
            }
            else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
            {
                //ロット入力(企業設定:勘定科目２使用＋品目設定:勘定科目2使用)
                Lot2InputActivation();
            }
            else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                //保管場所
                LocationInputActivation();
            }
            else
            {
                //在庫状態
                StockStatusInputActivation();
            }

            //モードが品目入力で品目が成立した場合、以降は自動で品目コード入力のみ許可
            if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.ArticleName;
            }
        }
    }

    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot1Input(inputData, barType, (string lot1, string lot2, bool isGS1Input) =>
            {
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                Lot1Entry.Text = lot1;
                vcHelper.resultDetail.Lot = lot1;
                Lot1DisplayLabel.Text = lot1;

                //GS1の場合はLot2も表示
                if (isGS1Input)
                {
                    Lot2Entry.Text = lot2;
                    vcHelper.resultDetail.Lot2 = lot2;
                    Lot2DisplayLabel.Text = lot2;

                    // ラベル発行入数がある場合は、その数量を取得し、数量に0を入れ直す
                    if (vcHelper.resultDetail.Quantity != 0)
                    {
                        vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                        vcHelper.resultDetail.Quantity = 0;
                    }
                }

                // The flag tells the caller whether lot 2 has already been filled by this scan, so
                // the lot 2 step can be skipped.
                afterInput.Invoke(isGS1Input);

            }, () =>
            {
                // This callback runs when lot input fails, and clears the text left in the entry.
                Lot1Entry.Text = ""; // ロット1の入力時エラー発生時、Entryに残った文字をクリア
            });
        }
        catch (Exception)
        {
            Lot1Entry.Text = ""; // ロット1の入力時エラー発生時、Entryに残った文字をクリア
            Lot1InputActivation();
            throw;
        }

    }

    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot2Input(inputData, bartype, (string lot) =>
            {
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                Lot2Entry.Text = lot;
                vcHelper.resultDetail.Lot2 = lot;
                Lot2DisplayLabel.Text = lot;

                afterInput.Invoke();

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
            vcHelper.LocationInput(inputData, bartype, (Location location) =>
            {
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                LocationEntry.Text = location.LocationCode.CodeValue;
                vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                LocationDisplayLabel.Text = LocationEntry.Text;
            });
        }
        catch (Exception)
        {
            LocationEntry.Text = ""; // 保管場所の入力時エラー発生時、Entryに残った文字をクリア
            LocationInputActivation();
            throw;
        }
    }

    /// <summary>
    /// Opens stock detail in select mode for the current warehouse and item. The chosen stock
    /// record fills in the lots, location and status that are in use, then goes straight to
    /// quantity input.
    /// </summary>
    private void StockReference()
    {
        try
        {
            TransitionButtonEnabled(false);

            vmodel.BeepOK();

            //在庫詳細へ
            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

            Task.Run(() =>
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var page = new StockDetailPage(StockDetailPage.Mode.Select);
                    page.AfterDisappearing = () =>
                    {
                        // After an auto logout the page is being left, so no fields are filled in.
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        // The picked record is read from the shared "Q_Stock" entry and set back
                        // to null afterwards, so a later return without a pick does not apply the
                        // same record again.
                        if (vmodel.StockDict.TryGetValue("Q_Stock", out StockRecord stockRecord) && stockRecord != null && stockRecord.Article.Barcode.CodeValue != "")
                        {
                            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                Lot1Entry.Text = Lot1DisplayLabel.Text = vcHelper.resultDetail.Lot = stockRecord.Lot;
                            }

                            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                Lot2Entry.Text = Lot2DisplayLabel.Text = vcHelper.resultDetail.Lot2 = stockRecord.Lot2;
                            }

                            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                LocationEntry.Text = LocationDisplayLabel.Text = vcHelper.resultDetail.Location.Code.CodeValue = stockRecord.Location.Code.CodeValue;
                            }

                            StockStatusEntry.Text = stockRecord.Status.Name; // 在庫状態（表示用）
                            vcHelper.resultDetail.StockStatus.Code.CodeValue = stockRecord.Status.Code.CodeValue; // 在庫状態（更新用のコード値）

                            QuantityInputActivation(true);

                            vmodel.StockDict["Q_Stock"] = null;
                        }
                    };

                    await Navigation.PushAsync(page, false);

                    //頻繁に在庫参照ボタンを押すとエラーが出るため、ボタン押下後に数秒インターバルを設ける
                    await Task.Delay(1000).ContinueWith((_) =>
                    {
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => TransitionButtonEnabled());
                    });
                });
            });

        }
        catch (Exception)
        {
            TransitionButtonEnabled();
            throw;
        }
    }

    private async void StockStatus_ShowList(object sender, EventArgs e)
    {
        /* ActionSheetで制御しているのは在庫入力と同様 */
        var list = new List<string>();
        vcHelper.stockStatusList.ForEach(stockStatus =>
        {
            list.Add(stockStatus.Name);
        });

        var arraylist = list.ToArray();

        var selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist.ToArray());

        // The sheet returns null when dismissed and the cancel text when cancelled. Both leave the
        // current status unchanged.
        if (selected != null && selected != "キャンセル")
        {
            var selectedItem = arraylist.FirstOrDefault(item => item == selected);

            StockStatusEntry.Text = selectedItem.ToString();

            // The UI thread pauses briefly before the selection is applied on a worker task. The
            // index is then found by matching the selected name in the status list.
            Thread.Sleep(400);
            var task = Task.Run(async () =>
            {
                var selectedIndex = this.vcHelper.stockStatusList.FindIndex(stockStatus => stockStatus.Name.Equals(StockStatusEntry.Text));
                StockStatusPicker_Completed(selectedIndex);
                await Task.Delay(500);
            });
        }
    }

    /// <summary>
    /// The index must be a valid position in stockStatusList. An out-of-range index is caught below
    /// and reported without the loading indicator.
    /// </summary>
    private void StockStatusPicker_Completed(int stockStatusIndex)
    {
        try
        {
            // 在庫状態（表示用）
            StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;

            // 在庫状態（更新用のコード値）
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;

            // After the status is set, the page moves on through the "EL_InputCompleted" status
            // update.
            this.PageStatusUpdate("EL_InputCompleted");
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex, showLoading: false);
        }
    }

    /// <summary>
    /// A valid quantity is written to both the entry and the detail, and then the entry is saved
    /// immediately.
    /// </summary>
    private void QuantityInputProcess(string inputData, string barType)
    {
        vcHelper.QuantityInput(inputData, barType, (decimal quantity) =>
        {
            if (!vcHelper.scanned)
            {
                vmodel.BeepOK();
            }
            QuantityEntry.Text = quantity.ToString();
            vcHelper.resultDetail.Quantity = quantity;

            // 登録実行
            AddDetail();
        });
    }

    /// <summary>
    /// 数量入力補助（UWP流用）
    /// </summary>
    private void QuantityInputAssist()
    {
        try
        {
            TransitionButtonEnabled(false);

            Task.Run(() =>
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var quantityInputPage = new QuantityInputPage();
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;
                    await Navigation.PushAsync(quantityInputPage, false);

                    quantityInputPage.Disappearing += (sender, e) =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }

                        // A total of 0 or less counts as no input, so the current quantity stays
                        // as it is. The page's values are reset afterwards so that a later open
                        // starts empty.
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }
                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = 0;
                    };

                    //ダイアログを閉じたあとに数量入力欄が空になってしまう場合があるため、遅延実行を行う
                    quantityInputPage.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }

                        // Selecting all of the quantity text is delayed by 500 ms, so the field is
                        // not shown empty after the dialog closes. The user can then type over the
                        // value or confirm it.
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await Task.Delay(500);
                            QuantityEntry.CursorPosition = 0;
                            QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                            vcHelper.QuantitySetFocus(QuantityEntry);
                        });
                    };

                    //ボタン押下後に数秒インターバルを設ける
                    await Task.Delay(1000).ContinueWith((_) =>
                    {
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => TransitionButtonEnabled());
                    });
                });
            });
        }
        catch (Exception)
        {
            TransitionButtonEnabled();
            throw;
        }
    }


}
