using MelleLix.ZaikoSuite.Maui.Common;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Platform;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using static MelleLix.ZaikoSuite.Maui.UIControls.ExceptionHandlingManager;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Exceptions;
using MelleLix.ZaikoSuite.DataModel.Transaction;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using MelleLix.ZaikoSuite.DataModel.Stock;
using System.Net.NetworkInformation;
using static Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.SoftInput;
using Microsoft.Maui.Graphics.Platform;
using Point = Microsoft.Maui.Graphics.Point;
using Size = Microsoft.Maui.Graphics.Size;
using static MelleLix.ZaikoSuite.Maui.Views.Shipment.ShipmentStdLocationPage;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentWarehousePage : ContentPage, IBasePage
{
    #region バーコードスキャンクリック時
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        // The soft keyboard is hidden first so a tap on the background also dismisses it, whether
        // or not the tap lands near a scan button.
        InputView? currentEntry = GetCurrentEntry();
        if (currentEntry != null)
        {
            currentEntry.HideSoftInputAsync(CancellationToken.None);
        }

        Grid? detailGrid = null;
        Border? scanButton = null;
        // Each input step maps to the grid and button it shows; StockQuantityCheck has no scan
        // button, so a tap in that state does nothing.
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                detailGrid = DetailGrid1;
                scanButton = ArticleScanButton;
                break;
            case PageStatus.Lot1Input:
                detailGrid = DetailGrid2;
                scanButton = Lot1ScanButton;
                break;
            case PageStatus.Lot2Input:
                detailGrid = DetailGrid2;
                scanButton = Lot2ScanButton;
                break;
            case PageStatus.LocationInput:
                detailGrid = DetailGrid2;
                scanButton = LocationScanButton;
                break;
            case PageStatus.StockStatusInput:
                detailGrid = DetailGrid3;
                scanButton = StockStatusChangeButton;
                break;
            case PageStatus.QuantityInput:
                detailGrid = DetailGrid4;
                scanButton = QuantityScanButton;
                break;
            case PageStatus.StockQuantityCheck:
                break;
        }

        if (detailGrid != null && scanButton != null)
        {
            double margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            // The tap position is taken relative to the detail grid that holds the button, so it
            // can be compared with the button's Bounds, which are in that grid's coordinates.
            var touchPoint = e.GetPosition(detailGrid);
            // The hit area is the scan button's bounds grown by the medium horizontal margin on
            // every side, so taps just outside the button still count; a hidden button gives no
            // hit area at all.
            var scanRect = scanButton.IsVisible ? new Rect(scanButton.Bounds.X - margin, scanButton.Bounds.Y - margin, scanButton.Width + margin * 2, scanButton.Height + margin * 2) : (Rect?)null;
            if (touchPoint != null && scanRect != null && scanRect.Value.Contains(touchPoint.Value.X, touchPoint.Value.Y))
            {
                // In the stock status step the button opens the status list instead of starting a
                // scan.
                if (pageStatus == PageStatus.StockStatusInput)
                {
                    StockStatus_ShowList(sender, e);
                    return;
                }
                ScanButton_Clicked(sender, e);
            }
        }
    }
    #endregion

    #region ボタンの有効制御
    /// <summary>
    /// Enables or disables every control that leaves or switches the page, with each button's label
    /// kept in step with it; called with false while a child page is being opened to block a second
    /// navigation.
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
    #endregion

    #region 品目入力処理
    private async void ArticleInputProcess(string inputData, string bartype)
    {
        try
        {
            // The article input is locked while the helper processes the entry, and unlocked again
            // only if the call throws, so the operator can retry.
            ArticleInputActivation(false);
            vcHelper.ArticleInput(inputData, bartype, AfterArticleInputProcess);
        }
        catch (Exception ex)
        {
            ArticleInputActivation(true);
            throw;
        }
    }
    #endregion

    #region 品目入力処理後
    /// <summary>
    /// Runs after the helper resolves the article; does nothing when no article was found or its
    /// barcode is empty. Fills the display, then chooses the next input step from the lot and
    /// location settings.
    /// </summary>
    private async void AfterArticleInputProcess()
    {
        if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
        {
            string picUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && picUrl != "")
            {
                ArticleNameLabel.MaxLines = 4;
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                ArticleImage.Source = picUrl;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                ArticleImage.Source = null;
            }
            // When the operator searches by article code, the code is shown as the main text and
            // the barcode below it; otherwise the two swap places.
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
                // Attention messages store line breaks as the literal token [CRLF], which is
                // turned into real newlines here.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
            {
                AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageShipmentLabel.IsVisible = true;
            }
            ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

            // ラベル数量バーコードの場合、数量を入力
            if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
            {
                // A label-quantity barcode carries its own quantity; it is kept as text for the
                // quantity step and cleared from the detail so it is not treated as an entered
                // quantity.
                vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();  // 数量

                // 保持していた数量はクリアする
                vcHelper.resultDetail.Quantity = 0;
            }

            // QRかGS1の場合はLot情報Check
            if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
            {
                // 使わないロットはクリアする
                CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

                // 使用ロット１必須チェック
                string errMsg = "";
                // Each enabled lot is checked against the article's requirement; an error message
                // stops the flow with an exception before any lot is written to the screen.
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    // ロット１使用有の場合
                    errMsg = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.One);
                    if (errMsg != "")
                    {
                        throw new Exception(errMsg);
                    }
                }

                // 使用ロット2必須チェック
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    // ロット２使用有の場合
                    errMsg = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Two);
                }
                if (errMsg != "")
                {
                    throw new Exception(errMsg);
                }

                //  ロット画面に戻り値をセットする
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
                else
                {
                    SearchStockTransition();
                }
            }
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
                SearchStockTransition();
            }


            // 品目入力モードがブランクの場合は、品目バーの設定に戻す
            if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.ArticleName;
            }
        }
    }
    #endregion

    #region Lot1入力処理
    private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
    {
        try
        {
            Lot1Entry.HideSoftInputAsync(CancellationToken.None);
            // The helper calls back with lot 1, lot 2 and whether the input was GS1; the second
            // callback clears the entry when the input is rejected.
            vcHelper.Lot1Input(inputData, barType, (string lot1, string lot2, bool isGS1Input) =>
            {
                // A beep is given here only for typed input, since a scan gives its own feedback.
                if (!vcHelper.scanned) vmodel.BeepOK();
                Lot1Entry.Text = lot1;
                vcHelper.resultDetail.Lot = lot1;
                Lot1DisplayLabel.Text = lot1;
                if (isGS1Input)
                {
                    // GS1解析時はロット2もセットするのでここでセット
                    Lot2Entry.Text = lot2;
                    vcHelper.resultDetail.Lot2 = lot2;
                    Lot2DisplayLabel.Text = lot2;
                    // 保持していた数量はクリアする
                    if (vcHelper.resultDetail.Quantity != 0)
                    {
                        vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();  // 数量
                        vcHelper.resultDetail.Quantity = 0;
                    }
                }
                afterInput(isGS1Input);
            }, () => { Lot1Entry.Text = ""; });
        }
        catch (Exception ex)
        {
            // On failure the entry is cleared and the lot step is shown again before the exception
            // is passed on.
            Lot1Entry.Text = "";
            Lot1InputActivation();
            throw;
        }
    }
    #endregion

    #region Lot2入力処理
    private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
    {
        try
        {
            Lot2Entry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.Lot2Input(inputData, bartype, (string lot) =>
            {
                if (!vcHelper.scanned) vmodel.BeepOK();
                Lot2Entry.Text = lot;
                vcHelper.resultDetail.Lot2 = lot;
                Lot2DisplayLabel.Text = lot;
                afterInput();
            });
        }
        catch (Exception ex)
        {
            Lot2Entry.Text = "";
            Lot2InputActivation();
            throw;
        }
    }
    #endregion

    #region ロケーション入力処理
    private void LocationInputProcess(string inputData, string bartype)
    {
        try
        {
            vcHelper.LocationInput(inputData, bartype, (location) =>
            {
                if (!vcHelper.scanned) vmodel.BeepOK();
                // The found location code is written to the entry and the detail together so both
                // always hold the same value.
                LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
                LocationDisplayLabel.Text = LocationEntry.Text;
            });
        }
        catch (Exception ex)
        {
            LocationEntry.Text = "";
            LocationInputActivation();
            throw;
        }
    }
    #endregion

    #region 在庫照会
    /// <summary>
    /// Opens the stock list so the operator can pick a stock record; the picked record fills lots,
    /// location, status and the quantity on hand, and moves the page to the quantity step.
    /// </summary>
    private void StockReference()
    {
        try
        {
            TransitionButtonEnabled(false);

            // 入力開始音（スキャナーエンジンで設定している場合を加味して実装する）
            vmodel.BeepOK();

            // The stock page reads the warehouse and article to query from these shared dictionary
            // keys.
            vmodel.MasterDict["Q_Warehouse"] = vmodel.LoginStatus.Warehouse;
            vmodel.MasterDict["Q_Article"] = vcHelper.resultDetail.Article;

            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    StockDetailPage stockDetailPage = new StockDetailPage(StockDetailPage.Mode.SelectIncludeQuantity);
                    stockDetailPage.AfterDisappearing = new(() =>
                    {
                        // Nothing is applied when the page closed because of an automatic logout.
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        // Only a record with an article barcode counts as a pick; the key is set
                        // back to null afterwards so a later visit does not reuse the same pick.
                        if (vmodel.StockDict.TryGetValue("Q_Stock", out var stock) && stock != null && stock.Article.Barcode.CodeValue != "")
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
                            SearchStockTransition();
                            StockStatusEntry.Text = stock.Status.Name;
                            vcHelper.resultDetail.StockStatus.Code.CodeValue = stock.Status.Code.CodeValue;
                            // The stock quantity shown for checking is the unreserved quantity,
                            // not the total.
                            stockQuantityString = stock.UnreservedQuantity.ToStringHT();
                            QuantityInputActivation();
                            vmodel.StockDict["Q_Stock"] = null;
                        }
                    });

                    await Navigation.PushAsync(stockDetailPage, false);
                    // The navigation controls stay disabled for one second after the push, so
                    // repeated taps cannot open the page twice.
                    await Task.Delay(1000).ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() =>
                    {
                        TransitionButtonEnabled();
                    }));
                });
            });
        }
        catch (Exception ex)
        {
            TransitionButtonEnabled();
            throw;
        }
    }
    #endregion

    #region 在庫状態入力
    private async void StockStatus_ShowList(object sender, EventArgs e)
    {
        
            var list = new List<string>();
            vcHelper.stockStatusList.ForEach(item =>
            {
                list.Add(item.Name);
            });
            var arraylist = list.ToArray();

            var result = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);
            var selected = result;
            // Cancel, or closing the sheet, leaves the status unchanged.
            if (selected != null && selected != "キャンセル")
            {
                var flag = arraylist.FirstOrDefault(p => p == result);

                StockStatusEntry.Text = flag.ToString();

                // ここからデータ更新処理
                Thread.Sleep(400); // ｓウェイトを追加

                // The status is then applied from the helper's selected index, not from the chosen
                // text.
                var task = Task.Run(() => StockStatusPicker_Completed(vcHelper.selectedStockStatusIndex));
        }
      }

    /// <summary>
    /// Writes the status at the given index to the entry and the detail, then marks the input
    /// complete; an index out of range is reported through the exception handler.
    /// </summary>
    private void StockStatusPicker_Completed(int stockStatusIndex)
    {
        try
        {
            StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
            vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;
            PageStatusUpdate("EL_InputCompleted");
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }
    #endregion


    #region 数量入力
    private void QuantityInputProcess(string inputData, string barType)
    {
        vcHelper.QuantityInput(inputData, barType, (quantity) =>
        {
            if (!vcHelper.scanned) vmodel.BeepOK();
            QuantityEntry.Text = quantity.ToString();
            vcHelper.resultDetail.Quantity = quantity;
            // In edit mode the entered quantity also becomes the stock quantity shown for
            // checking.
            if (operatingMode == Mode.Edit)
                stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
        });
    }
    /// <summary>
    /// Opens the quantity helper page with the article's package size and unit; a total above zero
    /// is copied into the quantity entry, and the entry text is then selected and focused.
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
                    var quantityInputPage = new QuantityInputPage();
                    quantityInputPage.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
                    quantityInputPage.ArticleUnit = vcHelper.resultDetail.Article.Unit;

                    await Navigation.PushAsync(quantityInputPage, false);
                    quantityInputPage.Disappearing += ((object sender, EventArgs e) =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        // A total of zero or less means no quantity was entered, and the entry
                        // keeps its current value.
                        if (quantityInputPage.TotalQuantity > 0)
                        {
                            QuantityEntry.Text = quantityInputPage.TotalQuantity.ToString();
                            pageStatus = PageStatus.QuantityInput;
                            EnableControls(pageStatus);
                        }
                        // The helper's values are reset after they are read, so the page does not
                        // carry them into its next use.
                        quantityInputPage.PackagedQuantity = "";
                        quantityInputPage.TotalQuantity = 0;
                    });
                    quantityInputPage.AfterDisappearing = new(() =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // The short delay lets this page appear again before the selection and
                            // focus are applied.
                            await Task.Delay(500);
                            QuantityEntry.CursorPosition = 0;
                            QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                            vcHelper.QuantitySetFocus(QuantityEntry);
                        });
                    });

                    await Task.Delay(1000).ContinueWith(_ => MainThread.BeginInvokeOnMainThread(() =>
                        {
                            TransitionButtonEnabled();
                        }
                    ));
                });
            });
        }
        catch (Exception ex)
        {
            TransitionButtonEnabled();
            throw;
        }
    }
    #endregion
}
