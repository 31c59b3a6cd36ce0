using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using MelleLix.ZaikoSuite.Maui.UIControls;

using MsgBox = MelleLix.ZaikoSuite.Maui.Common.MessageBox;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;

using ZSDataModel = MelleLix.ZaikoSuite.DataModel;
using ZSCommon = MelleLix.ZaikoSuite.Maui.Common;
using Data = MelleLix.ZaikoSuite.Maui.Common.Data.Initialize;


namespace MelleLix.ZaikoSuite.Maui.Views.Arrival
{
    public partial class ArrivalReturnPage : ContentPage, IBasePage
    {
        /// <summary>
        /// Tapping the page background hides the keyboard and, when the tap falls near the active
        /// field's scan button, acts as if that button were pressed.
        /// </summary>
        private void background_Tapped(object sender, TappedEventArgs e)
        {
            // 入力キーボードを隠す
            var entry = GetCurrentEntry();
            if (entry != null) entry.HideSoftInputAsync(System.Threading.CancellationToken.None);

            Grid parentGrid = null;
            Border scanButton = null;

            // Each input state pairs the grid with the button it holds; StockStatusInput uses the
            // change button, and StockQuantityCheck leaves both null so a tap there only hides the
            // keyboard.
            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    parentGrid = DetailGrid1;
                    scanButton = ArticleScanButton;
                    break;
                case PageStatus.Lot1Input:
                    parentGrid = DetailGrid2;
                    scanButton = Lot1ScanButton;
                    break;
                case PageStatus.Lot2Input:
                    parentGrid = DetailGrid2;
                    scanButton = Lot2ScanButton;
                    break;
                case PageStatus.LocationInput:
                    parentGrid = DetailGrid2;
                    scanButton = LocationScanButton;
                    break;
                case PageStatus.StockStatusInput:
                    parentGrid = DetailGrid3;
                    scanButton = StockStatusChangeButton;
                    break;
                case PageStatus.QuantityInput:
                    parentGrid = DetailGrid4;
                    scanButton = QuantityScanButton;
                    break;
                case PageStatus.StockQuantityCheck:
                    break;
            }

            if (parentGrid != null && scanButton != null)
            {
                var margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
                // GetPosition is relative to the grid that holds the button, so the point and the
                // button's Bounds share one coordinate space; a different reference element would
                // shift the hit test.
                var fPoint = e.GetPosition(parentGrid);
                Rect? rect = null;

                // The hit area is the scan button's bounds widened by the style margin on every
                // side, so a tap just outside the button still counts; a hidden button leaves rect
                // null and the tap does nothing.
                if (scanButton.IsVisible) rect = new Rect(scanButton.Bounds.X - margin, scanButton.Bounds.Y - margin, scanButton.Width + margin * 2, scanButton.Height + margin * 2);

                if (fPoint != null && rect != null && rect.Value.Contains(fPoint.Value.X, fPoint.Value.Y))
                {
                    // The stock status field has no scanner, so a tap near its button opens the
                    // selection list instead of starting a scan.
                    if (pageStatus == PageStatus.StockStatusInput)
                        StockStatus_ShowList(sender, e);
                    else
                        ScanButton_Clicked(sender, e);
                }
            }
        }

        /// <summary>
        /// Turns the navigation buttons and their labels on or off together, so a second tap cannot
        /// push another page while a transition is running.
        /// </summary>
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

        /// <summary>
        /// Validates and looks up the item; on any failure the item display is cleared and input
        /// returns to the item field.
        /// </summary>
        private void ArticleInputProcess(string inputData, string bartype)
        {
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力してください");
                }

                // A scan presumably gives its own feedback, so the OK beep is played only for
                // typed input.
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, async (result) =>
                {
                    if (!result)
                    {
                        ArticleDispClear();
                        ArticleInputActivation();
                        return;
                    }

                    try
                    {
                        // キー連打制御通らない時は
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            AfterArticleInputProcess();
                        }
                    }
                    catch (Exception cmnex)
                    {
                        result = false;
                        ArticleDispClear();
                        ArticleInputActivation();
                        ExceptionHandling(cmnex);
                    }
                    // Runs after both success and a caught error, so the next input event is
                    // re-enabled either way.
                    vcHelper.IsEnabledNextEvent(true);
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
        /// Fills the item display and moves to the first field that is still needed: lot 1, lot 2,
        /// location, or the stock search when none of them is used.
        /// </summary>
        private void AfterArticleInputProcess()
        {
            // Nothing happens unless an item with a non-empty code was found.
            if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
            {
                var ImageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);

                if (vmodel.SystemSettings.SearchConditionShowPicture && ImageURL != "")
                {
                    ArticleNameLabel.MaxLines = 4;
                    ArticleBorder.IsVisible = true;
                    ArticleImage.IsVisible = true;
                    ArticleImage.Source = ImageURL;
                }
                else
                {
                    ArticleBorder.IsVisible = false;
                    ArticleImage.IsVisible = false;
                    ArticleImage.Source = null;
                }

                // 品目コード入力検索
                if (vmodel.SystemSettings.ArticleCodeInputSearch)
                {
                    // With code search on, the entry shows the item code and the small label the
                    // barcode; otherwise the two are swapped.
                    ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.GetArticleCode();
                    ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                }
                else
                {
                    ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
                    ArticleCodeLabel.Text = vcHelper.GetArticleCode();
                }

                ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

                //注意表示メッセージ
                if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
                {
                    // The literal "[CRLF]" marker in the stored message becomes a real line break.
                    AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                    AttentionMessageCommonLabel.IsVisible = true;
                }

                ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
                // For label QR types the scanned quantity is the package quantity, not the total;
                // it is kept aside and the quantity reset to 0 so the field is not prefilled with
                // it.
                if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
                {
                    //　【保留対応】標準QRの場合、QR内の数量は梱包数量となり、画面上に表示されるのは総数量のため、
                    // 梱包数量は別途保持しておき画面上に表示されるのは総数量とする。
                    // これはQR複写機能でも同じ仕様
                    vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
                    vcHelper.resultDetail.Quantity = 0;
                }

                // 品目ラベルQR又は、GS1-128(NA HIBCC）の場合は、ロット１、ロット２、在庫場所まで取得しています。
                // 後で次のフィールドに遷移する処理があるのでロット１，ロット2，在庫場所を空白にしない
                if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                {
                    // The QR or GS1 label already carried lot and location values, so unused lots
                    // are cleared first and required lots checked before the fields are filled.
                    CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                    string message;
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        // ロット１が必要
                        if ((message = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, ZSDataModel.Setting.LotID._1)) != "")
                        {
                            // A required lot missing from the label aborts the item input; the
                            // caller's catch clears the item and reactivates its field.
                            throw new Exception(message);
                        }
                    }
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        // ロット２が必要
                        if((message = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, ZSDataModel.Setting.LotID._2)) != "")
                        {
                            throw new Exception(message);
                        }
                    }

                    // フィールドにデータをセット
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
                        LocationInputActivation();  // 基本の在庫場所
                    }
                    else
                    {
                        // 在庫の再検索
                        SearchStockTransition(true);
                    }
                }
                else
                {
                    // ロット１を使用し、かつ、使用設定
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1InputActivation();
                    }
                    // ロット２を使用し、かつ、使用設定
                    else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                             CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2InputActivation();
                    }
                    // 在庫場所を使用
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        // 在庫の再検索
                        SearchStockTransition(true);
                    }
                }
                // 品目を再度入力モードの初期値に戻す
                if (vcHelper.articleInputMode == ZSCommon.InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? ZSCommon.InputMode.ArticleCode : ZSCommon.InputMode.Barcode;
                }
            }
        }

        /// <summary>
        /// afterInput receives whether the value was GS1 input, because then lot 2 was filled at
        /// the same time and the caller can skip that field.
        /// </summary>
        private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
        {
            try
            {
                // 入力キーボードを隠す
                Lot1Entry.HideSoftInputAsync(System.Threading.CancellationToken.None);

                vcHelper.Lot1Input(inputData, barType, (lot1, lot2, isGS1Input) =>
                {
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }

                    Lot1Entry.Text = lot1;
                    vcHelper.resultDetail.Lot = lot1;
                    Lot1DisplayLabel.Text = lot1;

                    if (isGS1Input)
                    {
                        Lot2Entry.Text = lot2;
                        vcHelper.resultDetail.Lot2 = lot2;
                        Lot2DisplayLabel.Text = lot2;

                        // GS1-128の場合、梱包数量は"0"でQR＋GS1-128と同じとするが、単体のロット読取り後の数量は梱包数量となるので対応
                        if (vcHelper.resultDetail.Quantity != 0)
                        {
                            vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
                            vcHelper.resultDetail.Quantity = 0;
                        }
                    }

                    afterInput(isGS1Input);

                }, () =>
                {
                    // Runs when the helper rejects the input, leaving the lot 1 field empty for
                    // re-entry.
                    Lot1Entry.Text = "";
                });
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
                // 入力キーボードを隠す
                Lot2Entry.HideSoftInputAsync(System.Threading.CancellationToken.None);

                vcHelper.Lot2Input(inputData, bartype, (lot) =>
                {
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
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
                Lot2InputActivation();
                throw;
            }
        }

        /// <summary>
        /// 場所入力処理（バーコード、QR読み取り、直接入力後）
        /// </summary>
        /// <param name="inputData">入力したコード</param>
        /// <param name="bartype">バーコード種別</param>
        private void LocationInputProcess(string inputData, string bartype)
        {
            try
            {
                vcHelper.LocationInput(inputData, bartype, (location) =>
                {
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }

                    LocationEntry.Text = location.LocationCode.CodeValue;
                    // The location code is written into the detail, not only the display, so later
                    // steps use the value chosen here.
                    vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                    LocationDisplayLabel.Text = LocationEntry.Text;
                }, true);
            }
            catch (Exception)
            {
                LocationEntry.Text = "";
                LocationInputActivation();
                throw;
            }
        }

        // Stock Reference
        private void StockReference()
        {
            try
            {
                TransitionButtonEnabled(false);

                vmodel.BeepOK();

                // The inquiry page reads its conditions from these shared dictionary keys, so they
                // must be set before the page is created.
                vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
                vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

                var _ = Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var stockDetailPage = new Stock.StockDetailPage(Stock.StockDetailPage.Mode.SelectIncludeQuantity);

                        // 照会画面から戻ってきたときの処理を登録
                        stockDetailPage.AfterDisappearing = new Action(() =>
                        {
                            // After an automatic logout the page is being closed, so the selection
                            // is ignored.
                            if (AutoLogoutManager.IsAutoLogOut)
                            {
                                return;
                            }

                            ZSDataModel.Stock.Stock stock;
                            // The selection comes back through the shared "Q_Stock" key; it is
                            // reset to null once used, so an old selection is not applied again on
                            // a later return.
                            if (vmodel.StockDict.TryGetValue("Q_Stock", out stock))
                            {
                                if (stock != null && stock.Article.Barcode.CodeValue != "")
                                {
                                    string value;
                                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                    {
                                        Lot1Entry.Text = Lot1DisplayLabel.Text = vcHelper.resultDetail.Lot = value = stock.Lot;
                                    }
                                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                    {
                                        Lot2Entry.Text = Lot2DisplayLabel.Text = vcHelper.resultDetail.Lot2 = value = stock.Lot2;
                                    }
                                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                    {
                                        LocationEntry.Text = LocationDisplayLabel.Text = vcHelper.resultDetail.Location.Code.CodeValue = value = stock.Location.Code.CodeValue;
                                    }
                                    // The stock search runs before status and quantity are set, so
                                    // the values picked here are written after anything the search
                                    // sets.
                                    SearchStockTransition(true);
                                    StockStatusEntry.Text = stock.Status.Name;
                                    vcHelper.resultDetail.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                                    // The unreserved quantity is kept as the reference amount for
                                    // the quantity step.
                                    stockQuantityString = stock.UnreservedQuantity.ToStringHT();
                                    QuantityInputActivation();
                                    vmodel.StockDict["Q_Stock"] = null;
                                }
                            }
                        });

                        await Navigation.PushAsync(stockDetailPage, false);
                        // Navigation buttons stay disabled for one second after the push, covering
                        // the transition animation against double taps.
                        await Task.Delay(1000).ContinueWith(_ =>
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                TransitionButtonEnabled();
                            });
                        });
                    }
                    );
                });
            }
            catch (Exception)
            {
                TransitionButtonEnabled();
                // The caller's catch shows the message; the buttons are re-enabled here first so
                // the page is not left locked.
                throw;   // 呼出し元のcatch（Exception ex）でメッセージを出す
            }
        }

        private async void StockStatus_ShowList(object sender, EventArgs e)
        {
            List<string> list = new List<string>();
            // The sheet shows each status's ToString text; the chosen index maps back to
            // stockStatusList, so both lists must keep the same order.
            vcHelper.stockStatusList.ForEach(x => list.Add(x.ToString()));
            string[] arraylist = list.ToArray();
            var selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist.ToArray());
            // Null or "キャンセル" means the sheet was dismissed, and the status stays unchanged.
            if (selected != null && selected != "キャンセル")
            {
                string stockStatusName = arraylist.FirstOrDefault(x => x == selected);
                StockStatusEntry.Text = stockStatusName.ToString();
                Thread.Sleep(400);
                
                var _ = Task.Run(async () =>
                    {
                        // The index found here is the position in stockStatusList of the chosen
                        // text; with two statuses showing the same text, the first one is taken.
                        StockStatusPicker_Completed(Array.IndexOf(arraylist, selected));
                    });
            }
        }

        private void StockStatusPicker_Completed(int stockStatusIndex)
        {
            try
            {
                // Both the visible name and the status code in the detail are set from the same
                // list entry, then the page moves on as a completed input.
                StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;  
                vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;
                PageStatusUpdate("EL_InputCompleted");
            }
            catch (Exception cmnex)
            {
                ExceptionHandling(cmnex);
            }
        }

        private void QuantityInputProcess(string inputData, string barType)
        {
            vcHelper.QuantityInput(inputData, barType, (quantity) =>
            {
                // Only typed input beeps here, as with the other fields.
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                QuantityEntry.Text = quantity.ToString();
                vcHelper.resultDetail.Quantity = quantity;

                // 変更時は数量を保持しておく（保持しておいて、画面遷移時の同一状態判定に使う）
                if (operatingMode == Mode.Edit)
                {
                    stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
                }
            });
        }

        // 数量入力補助（履歴Code:0015,0023）
        private void QuantityInputAssist()
        {
            try
            {
                TransitionButtonEnabled(false);

                var _ = Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // 数量入力補助画面生成
                        var pg = new InputHelp.QuantityInputPage();
                        // 画面に梱包数量/単位を表示
                        pg.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                        pg.ArticleUnit = vcHelper.resultDetail.Article.Unit;
                        // 数量入力補助画面遷移
                        await Navigation.PushAsync(pg, false);

                        // 数量入力補助画面から戻ってきたときの処理を登録
                        pg.Disappearing += (sender, e) =>
                        {
                            if (AutoLogoutManager.IsAutoLogOut)
                            {
                                return;
                            }

                            // 数量補助画面の計算値が0より大きい場合はその値を数量入力項目に設定する
                            var totalQuantity = pg.TotalQuantity;
                            // A total of 0 or less leaves the quantity field as it was.
                            if (totalQuantity > 0)
                            {
                                QuantityEntry.Text = pg.TotalQuantity.ToString();
                                pageStatus = PageStatus.QuantityInput;
                                EnableControls(pageStatus);
                            }
                            // Clearing the calculator values stops a reused page from showing or
                            // returning the last result.
                            pg.PackagedQuantity = "";
                            pg.TotalQuantity = 0;
                        };

                        // 画面遷移アニメーションが終了した認識で待機SPINを制御しているので、画面から戻ってきたタイミングで処理
                        pg.AfterDisappearing = new Action(() =>
                        {
                            if (AutoLogoutManager.IsAutoLogOut)
                            {
                                return;
                            }
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                // 少し待つ。これがないとカーソル位置再現されない。
                                await Task.Delay(500);

                                // 数量の先頭にカーソルを合わせる
                                QuantityEntry.CursorPosition = 0;

                                // 数量全文を選択状態にする
                                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;

                                // フォーカス
                                vcHelper.QuantitySetFocus(QuantityEntry);
                            });
                        });

                        await Task.Delay(1000).ContinueWith(_ =>
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                TransitionButtonEnabled();
                            });
                        });
                    });
                });
            }
            catch (Exception)
            {
                TransitionButtonEnabled();
                throw;   // 呼出し元のcatch（Exception ex）でメッセージを出す
            }
        }
    }
}
