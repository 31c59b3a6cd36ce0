using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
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
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Transaction;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using MelleLix.ZaikoSuite.DataModel.Stock;
using System.Net.NetworkInformation;
using Microsoft.Maui.Graphics.Platform;
using Point = Microsoft.Maui.Graphics.Point;
using Size = Microsoft.Maui.Graphics.Size;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using Entry = Microsoft.Maui.Controls.Entry;
using Application = Microsoft.Maui.Controls.Application;
using Microsoft.Maui.Layouts;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Platforms;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using Article = MelleLix.ZaikoSuite.DataModel.Master.Article;
using ArticleByLocation = MelleLix.ZaikoSuite.DataModel.Master.ArticleByLocation;
using Master = MelleLix.ZaikoSuite.DataModel.Master.Master;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using Newtonsoft.Json;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
#if __ANDROID__
using Android.Content;
using Android.Views.InputMethods;
#endif
using MelleLix.ZaikoSuite.DataModel;
using Microsoft.Maui.Dispatching;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentWarehousePage : ContentPage, IBasePage
{
    #region フィールド・コンストラクタ
    /// <summary>
    /// 入力した明細数
    /// </summary>
    private int count = 0;
    /// <summary>
    /// 明細一覧から戻ったとき入力をやり直すか
    /// </summary>
    private bool isRetry = false;
    /// <summary>
    /// ロケーションの初期値
    /// </summary>
    private string locationCodeDefault = "";
    /// <summary>
    /// 動作モード（入力、修正）
    /// </summary>
    private Mode operatingMode = Mode.Input;
    /// <summary>
    /// 在庫数の表示文字列
    /// </summary>
    private string stockQuantityString = "";
    /// <summary>
    /// 画面を閉じたときに呼ぶ処理
    /// </summary>
    public Action OnPageResult { get; set; }

    /// <summary>
    /// ViewController 補助クラス
    /// </summary>
    private VCHelper vcHelper;

    /// <summary>
    /// プラットフォームサービス
    /// </summary>
    private PlatformService ps;

    /// <summary>
    /// 共有 ViewModel
    /// </summary>
    private CommonViewModel vmodel;

    /// <summary>
    /// ロード完了
    /// </summary>
    private bool isLoaded;

    /// <summary>
    /// 画面状態
    /// </summary>
    private PageStatus pageStatus = PageStatus.ArticleInput;

    /// <summary>
    /// 入力した品目（明細一覧へ渡す）
    /// </summary>
    private List<Article> articles = new List<Article>();

    /// <summary>
    /// 登録のトークン
    /// </summary>
    private string token = "";

    /// <summary>
    /// 在庫状態の一覧
    /// </summary>
    private List<StockStatus> stockStatusAllObjectList = new List<StockStatus>();

    /// <summary>
    /// 明細だけを入力する（ヘッダ画面を通らない）
    /// </summary>
    private bool onlyDetailInput;

    /// <summary>
    /// shipmentResultSlip
    /// </summary>
    private ShipmentResultSlip shipmentResultSlip;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ShipmentWarehousePage()
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        Loaded += (_, _) =>
        {
            // 入力ボックスの終了時イベントと枠
            List<Entry> entryList = [ArticleEntry, Lot1Entry, Lot2Entry, LocationEntry, QuantityEntry];
            foreach (var entry in entryList)
            {
                ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            foreach (var label in new InputView[] { ArticleDisplayLabel, LocationDisplayLabel, Lot1DisplayLabel, Lot2DisplayLabel, QuantityDisplayLabel, StockStatusDisplayLabel })
            {
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                ps.SetUnfocusableEntry(label);
            }

            if (!isLoaded)
            {
                SetUIItems();
                vcHelper.ViewLoaded();
                try
                {
                    if (vmodel.SlipDict.TryGetValue("Q_ShipmentSlip", out var slip) && slip != null)
                    {
                        shipmentResultSlip = slip as ShipmentResultSlip;
                    }
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    vcHelper.resultDetail = new ResultSlipDetail();
                    ArticleInputActivation();

                    // 在庫状態の一覧を読み込む
                    Task.Run(() =>
                    {
                        try
                        {
                            stockStatusAllObjectList = vmodel.StockStatusList ?? ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);
                        }
                        catch (Exception ex)
                        {
                            MainThread.BeginInvokeOnMainThread(() => ExceptionHandling(ex));
                        }
                    });
                }
                catch (Exception ex)
                {
                    ExceptionHandling(ex);
                }
                isLoaded = true;
            }
        };
    }

    /// <summary>
    /// 共有 ViewModel のプロパティ変更（機能キー、受信データ、入力確定）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var currentPage = (Application.Current?.MainPage as AppShell)?.CurrentPage;
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
                switch (vmodel.FunctionKey)
                {
                    case "F1":
                        if (BackButton.IsVisible) BackButton_Clicked(null, null);
                        break;
                    case "F2":
                        if (SwitchButton.IsVisible) SwitchButton_Clicked(null, null);
                        break;
                    case "F3":
                        if (StdLocationButton.IsVisible) StdLocationButton_Clicked(null, null);
                        break;
                    case "F4":
                        if (SkipButton.IsVisible) SkipButton_Clicked(null, null);
                        break;
                }
                break;
            case nameof(vmodel.ReceivedKeyData):
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            case nameof(vmodel.CompletedKeyData):
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }
    #endregion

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
            // A failed lookup clears the article and returns to article input, so the operator can
            // retry.
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, result =>
            {
                if (result)
                {
                    AfterArticleInputProcess();
                }
                else
                {
                    ArticleDispClear();
                    ArticleInputActivation();
                }
            });
        }
        catch (Exception ex)
        {
            // async void から投げ直すとアプリが落ちるので、ほかの画面と同じくここで知らせる
            ArticleDispClear();
            ArticleInputActivation();
            ExceptionHandling(ex);
        }
    }
    #endregion

    #region 品目入力処理後
    /// <summary>
    /// Runs after the helper resolves the article; does nothing when no article was found or its
    /// barcode is empty. Fills the display, then chooses the next input step from the lot and
    /// location settings.
    /// </summary>
    private void AfterArticleInputProcess()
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
                    errMsg = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1);
                    if (errMsg != "")
                    {
                        throw new Exception(errMsg);
                    }
                }

                // 使用ロット2必須チェック
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    // ロット２使用有の場合
                    errMsg = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2);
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
                var task = MainThread.InvokeOnMainThreadAsync(() => StockStatusPicker_Completed(Array.IndexOf(arraylist, selected)));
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

    #region メソッド

    /// <summary>
    /// 明細を追加する
    /// 一意制御として、同じ明細を見たら上書き
    /// 伝票番号、伝票行番号は新規明細の時はhttp先で作成されるためここでは作らない。
    /// 更新するときは元の明細を保持して、新しい明細の保持する情報は、更新前の情報にて置き換える。
    /// </summary>
    private void AddDetail()
    {
        // Any exception in this method, including a failed server call, goes to ExceptionHandling,
        // so no later step (counter, field reset, beep) runs for a failed line.
        try
        {
            int ret = 0;
            var detail = vcHelper.resultDetail as ResultSlipDetail;

            //数量の判定
            Quantity inQty = 0;
            // inQty starts at 0 and only changes if QuantityInput calls the callback, so a
            // rejected or empty entry leaves the detail quantity at 0.
            vcHelper.QuantityInput(QuantityEntry.Text, "",
                (q) =>
                {
                    inQty = q;
                });

            detail.Quantity = inQty;

            //伝票追加後に戻るを入力された場合は登録処理が終了できないので再度アクセスする。
            string regist = shipmentResultSlip.RegistToken;
            // The token is only filled from the register token when it is still empty, taking the
            // third '&'-separated part; a register token with fewer than three parts makes Split
            // index out of range and the line is not sent.
            if (string.IsNullOrEmpty(token))
            {
                var splitToken = regist.Split('&');
                token = splitToken[2];
            }

            //新規以外の場合
            if (operatingMode != Mode.Input)
            {
                // In edit mode the line is matched by DetailNo and must also agree on barcode, lot
                // 1, lot 2 and location, compared case-insensitively; any mismatch is treated as a
                // missing temporary record and throws.
                var tempdetail = shipmentResultSlip.Details.FirstOrDefault(x => x.DetailNo == detail.DetailNo);
                if (tempdetail != null && string.Compare(tempdetail.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0
                                    && string.Compare(tempdetail.Lot, detail.Lot, true) == 0 && string.Compare(tempdetail.Lot2, detail.Lot2, true) == 0
                                    && string.Compare(tempdetail.Location.Code.CodeValue, detail.Location.Code.CodeValue, true) == 0)
                {
                    // Only status, quantity and packaged quantity are copied onto the kept line,
                    // so its slip and line numbers stay as they were.
                    tempdetail.StockStatus = detail.StockStatus;
                    tempdetail.Quantity = detail.Quantity;
                    tempdetail.Article.PackagedQuantity = detail.Article.PackagedQuantity;

                    // The header is cloned and its details cleared so that only the header plus
                    // this single detail goes to the server, while the local slip keeps its full
                    // list.
                    var addslip = shipmentResultSlip.Clone() as ShipmentResultSlip;
                    addslip.Details.Clear();

                    // ret is the server's return value and later drives the line counter, in both
                    // edit and new modes.
                    ret = ZSAPIAccess.Shipment_ResultUpdateDetail_Mobile2(vmodel.LoginStatus, addslip, detail);
                }
                else
                {
                    //一時テーブルが見つからない場合
                    throw new Exception(ErrInfo.ErrCode.TEMP_TABLE_ERROR.ToString());
                }
            }
            //新規の場合
            else
            {
                //明細登録
                //新規または途中から続けて登録の場合
                if (shipmentResultSlip.Details.Count == 0)
                {
                    //1行目はそもそも一時テーブルのレコードが存在しないので登録時は明細番号を1にする
                    detail.DetailNo = 1;
                }
                else
                {
                    //もともと登録していた伝票を取得する
                    var count = ZSAPIAccess.Shipment_ResultDetailCount_Mobile(vmodel.LoginStatus, regist);
                    // A count of 0 while local lines exist means the kept in-progress data has
                    // expired, so the line is refused.
                    if (count == 0)
                    {
                        //有効期限切れ
                        throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
                    }

                    // On the first mismatch the slip is reloaded from the server and numbered
                    // after its lines; for example, 3 lines on the server and 2 locally gives
                    // DetailNo 4 and replaces the local list.
                    if (count != shipmentResultSlip.Details.Count)
                    {
                        //1回やって差異がでたらもう一度(原則1回)

                        if (isRetry)
                        {
                            // Example: 5 local lines gives DetailNo 6 regardless of the server
                            // count.
                            detail.DetailNo = shipmentResultSlip.Details.Count + 1;
                        }
                        else
                        {
                            var wkShipmentResultSlip = ZSAPIAccess.Shipment_ResultSelect_Mobile2(vmodel.LoginStatus, regist);

                            // A null reload is treated the same as an expired record.
                            if (wkShipmentResultSlip == null)
                            {
                                //有効期限切れ
                                throw new MobileResultException(2, "入力途中データの保持期限切れのため登録できません。");
                            }

                            shipmentResultSlip.Details = wkShipmentResultSlip.Details;
                            detail.DetailNo = wkShipmentResultSlip.Details.Count + 1;
                        }
                    }
                    else
                    {
                        //明細行はつじつまが合っているので、明細番号を設定
                        detail.DetailNo = count + 1;
                    }
                }

                // isRetry is set before the add and cleared only after it returns, so it stays
                // true exactly when the add threw.
                isRetry = true;
                // Same header-only clone as in edit mode, so one detail is sent per call.
                var addslip = shipmentResultSlip.Clone() as ShipmentResultSlip;
                addslip.Details.Clear();

                //明細登録
                ret = ZSAPIAccess.Shipment_ResultAddDetail_Mobile2(vmodel.LoginStatus, addslip, detail);
                isRetry = false;

                // The article list keeps one entry per article code; a repeat code is not added
                // again.
                if (!articles.Any(x => x.Code.CodeValue == detail.Article.Code.CodeValue)) //登録商品リスト未登録の場合
                {
                    articles.Add(detail.Article);
                }

                //常にリストに追加されるので、ここで明細数が変わる。
                shipmentResultSlip.Details.Add(detail);
            }

            count = ret;

            //カウンタ表示
            var dispCount = Math.Min(count, 999);
            CounterLabel.Text = dispCount > 0 ? $"{dispCount}行" : "";

            //常にロケーションは作り直さないとだめ
            var locationSET = vcHelper.resultDetail.Location.Clone() as Location;
            vcHelper.resultDetail = new MelleLix.ZaikoSuite.DataModel.Slip.ResultSlipDetail();

            // Only under the Standard default is the last location carried into the next line;
            // locationCodeDefault is what Skip in location input fills in.
            if (vmodel.SystemSettings.HT_LocationDefault == MelleLix.ZaikoSuite.DataModel.Setting.HT_LocationDefault.ContinuedEntry)
            {
                vcHelper.resultDetail.Location = locationSET;
                locationCodeDefault = locationSET.Code.CodeValue;
            }

            // Passing true re-enables the next event that was held while this line was being
            // registered.
            vcHelper.IsEnabledNextEvent(true);

            //登録完了音
            vmodel.BeepLineEntry();

            //明細入力画面の場合
            if (operatingMode == Mode.Input)
            {
                // In new mode every input field is cleared and the register event sends the page
                // back to article input.
                ArticleDispClear();

                Lot1Entry.Text = "";
                Lot2Entry.Text = "";
                LocationEntry.Text = "";
                StockStatusEntry.Text = "";
                QuantityEntry.Text = "";

                PageStatusUpdate("EL_Register");
            }
            else
            {
                // In edit mode the page returns to the input list after saving.
                InputSlipListTransition(true);
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    #endregion メソッド

    #region 共通処理

    // 戻るボタン押下時の処理
    protected override bool OnBackButtonPressed()
    {
        // 何もせず戻るボタン無効
        return true;
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// The input-mode switch only acts during article input.
    /// </summary>
    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.ArticleInput)
        {
            PageStatusUpdate("EL_InputChange");
        }
    }

    /// <summary>
    /// During lot, location or status input this button opens the stock reference; during quantity
    /// input it opens the quantity assist instead.
    /// </summary>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input || pageStatus == PageStatus.LocationInput || pageStatus == PageStatus.StockStatusInput)
        {
            StockReference();
        }
        else if (pageStatus == PageStatus.QuantityInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }

    /// <summary>
    /// The standard-location button only acts in lot or location input; both lots reach location
    /// input through EL_Assist in their own handlers.
    /// </summary>
    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
        if (pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input || pageStatus == PageStatus.LocationInput)
        {
            PageStatusUpdate("EL_Assist");
        }
    }

    //スキップボタンのアクティベート状況によりイベント処理変更
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        // The one Skip button means register during article input and confirm during the stock
        // check, and skip everywhere else.
        string eventStatus = "EL_Skip";

        if (pageStatus == PageStatus.ArticleInput)
            eventStatus = "EL_Register";
        else if (pageStatus == PageStatus.StockQuantityCheck)
            eventStatus = "EL_InputCompleted";

        PageStatusUpdate(eventStatus);
    }

    private void InputListIcon_Clicked(object sender, EventArgs e)
    {
        vmodel.BeepOK();

        InputSlipListTransition(true);

        // The input mode is restored 500 ms after the list opens, on the main thread; name search
        // is not kept and falls back to code or barcode input according to the setting.
        Task.Run(async () =>
        {
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                }

                vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
            });
        });
    }

    #endregion 共通処理

    #region スキャンボタン

    //
    // スキャンボタンのイベント
    //
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        // 入力欄の非表示化
        InputView entry = GetCurrentEntry();
        // The keyboard is hidden without waiting, before the scanner opens over it.
        entry?.HideSoftInputAsync(CancellationToken.None);

        // スキャン待ち受けモード推移
        vcHelper.ShowScannerPage(false);
    }

    #endregion

    #region 保管場所ボタン

    private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
    {
        StockStatus_ShowList(sender, e);
    }

    #endregion 保管場所ボタン

    #region ページステータスイベント

    //
    // 画面イベント来た時のステータス変更処理
    //
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // The flag is set for the whole dispatch and cleared in finally, so it never stays set
            // after an exception.
            vcHelper.isPageStatusUpdate = true;

            switch (pageStatus)
            {
                case PageStatus.ArticleInput:
                    ArticleInputOperation(element);
                    break;
                case PageStatus.Lot1Input:
                    Lot1InputOperation(element);
                    break;
                case PageStatus.Lot2Input:
                    Lot2InputOperation(element);
                    break;
                case PageStatus.LocationInput:
                    LocationInputOperation(element);
                    break;
                case PageStatus.StockStatusInput:
                    StockStatusInputOperation(element);
                    break;
                case PageStatus.QuantityInput:
                    QuantityInputOperation(element);
                    break;
                case PageStatus.StockQuantityCheck:
                    StockQuantityCheckOperation(element);
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
        finally
        {
            // Every page event, including failed ones, restarts the auto-logout timer.
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    // 商品入力時の処理
    void ArticleInputOperation(string element)
    {
        try
        {
            // Events that move or leave the page are refused while the next event is disabled,
            // which stops double taps from sending twice.
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            // Register has its own additional gate on top of the general one.
            if (element == "EL_Register" && !vcHelper.IsEnabledNextEventForRegister(false))
            {
                return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    //単発バーコードスキャナ起動ボタン
                    if (!vmodel.ScanButtonOff)
                    {
                        // The single-scan button is visible only while the entry is empty.
                        ArticleScanButton.IsVisible = (ArticleEntry.Text == "");
                    }
                    break;
                case "EL_InputScan":
                    ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    ArticleInputProcess(ArticleEntry.Text, "");
                    break;
                case "EL_InputChange":
                    vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation();
                    break;
                case "EL_Article_Select":
                    AfterArticleInputProcess();
                    break;
                case "EL_Register":
                    // The slip is registered, then the page is closed.
                    RegistHT();
                    vmodel.BeepRegister();

                    PopAsync();

                    break;
                case "EL_Back":
                    // With a header entered but no lines, and with lines already sent, the user
                    // confirms before leaving, with different warnings; the false argument selects
                    // the second kind.
                    if (IsInputHeader(shipmentResultSlip) && count == 0)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, ArticleInputActivation);
                    }
                    else if (count > 0)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, ArticleInputActivation, false);
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }

    }

    // ロット①入力時の処理
    void Lot1InputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            // 共通処理
            var commonProcess = new Action<string>(e =>
            {
                string lot = "";
                string barType = "";
                // EL_Skip leaves the lot empty, and EL_Assist reads the entry after the date
                // picker has written to it.
                if (e == "EL_InputCompleted" || e == "EL_Assist")
                {
                    lot = Lot1Entry.Text;
                }
                else if (e == "EL_InputScan")
                {
                    lot = vcHelper.scanData;
                    barType = vcHelper.barcodeType;
                }
                else if (e == "EL_Skip")
                {
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot1Entry.Text = "";
                }

                // When the lot came from a GS1 or QR code the second lot is not asked for;
                // otherwise the order is lot 2, then location, then stock search, each only if
                // enabled for the warehouse and article.
                Lot1InputProcess(lot, barType, isGS1Input =>
                {
                    // qr以外は、
                    if (!isGS1Input && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        // ロット②入力推移
                        Lot2InputActivation();
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        // ②がなければ、③に推移
                        LocationInputActivation();
                    }
                    else
                    {
                        // ③もなければ、④に推移
                        SearchStockTransition(true);
                    }
                });
            });

            switch (element)
            {
                case "EL_TextChange":
                    //単発バーコードスキャナ起動ボタン
                    if (!vmodel.ScanButtonOff)
                    {
                        Lot1ScanButton.IsVisible = (Lot1Entry.Text == "");
                    }
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);

                    vmodel.BeepOK();

                    // The picker callback runs after this method returns, outside its try block,
                    // so it catches its own exceptions.
                    vcHelper.LotDateSelect(Lot1Entry, vmodel.SystemSettings.DateFormatingLot1,
                        () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex);
                            }
                        });
                    break;
                // Going back from lot 1 clears the article and starts the line over.
                case "EL_Back":
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot1Entry.Text = "";
                    ArticleDispClear();
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    // ロット②入力時の処理
    void Lot2InputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            // 共通処理
            var commonProcess = new Action<string>(e =>
            {
                // Same rules as lot 1: Skip sends an empty lot and Assist reads the entry after
                // the date picker.
                string lot = "";
                string barType = "";
                if (e == "EL_InputCompleted" || e == "EL_Assist")
                {
                    lot = Lot2Entry.Text;
                }
                else if (e == "EL_InputScan")
                {
                    lot = vcHelper.scanData;
                    barType = vcHelper.barcodeType;
                }
                else if (e == "EL_Skip")
                {
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                }

                // After lot 2 the next step is location if used, otherwise the stock search.
                Lot2InputProcess(lot, barType, () =>
                {
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        // ③入力あったら③に推移
                        LocationInputActivation();
                    }
                    else
                    {
                        // なかったら④に
                        SearchStockTransition(true);
                    }
                });
            });

            switch (element)
            {
                case "EL_TextChange":
                    //単発バーコードスキャナ起動ボタン
                    if (!vmodel.ScanButtonOff)
                    {
                        Lot2ScanButton.IsVisible = (Lot2Entry.Text == "");
                    }
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);

                    vmodel.BeepOK();

                    vcHelper.LotDateSelect(Lot2Entry, vmodel.SystemSettings.DateFormatingLot2,
                        () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex);
                            }
                        });
                    break;
                // Going back from lot 2 returns to lot 1 only if lot 1 is used for this warehouse
                // and article; otherwise it starts the line over.
                case "EL_Back":
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        Lot1InputActivation();
                    }
                    else
                    {
                        ArticleDispClear();
                        ArticleInputActivation();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    // ロケーション入力時の処理
    void LocationInputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                case "EL_TextChange":
                    //単発バーコードスキャナ起動ボタン
                    if (!vmodel.ScanButtonOff)
                    {
                        LocationScanButton.IsVisible = (LocationEntry.Text == "");
                    }
                    break;
                case "EL_InputScan":
                    LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    SearchStockTransition(true);
                    break;
                case "EL_InputCompleted":
                    LocationInputProcess(LocationEntry.Text, "");
                    SearchStockTransition(true);
                    break;
                case "EL_Assist":
                    LocationEntry.HideSoftInputAsync(CancellationToken.None);
                    // Assist takes the article's standard location instead of the typed text.
                    LocationInputProcess(vcHelper.resultDetail.Article.StandardLocation.Code.CodeValue, "");
                    SearchStockTransition(true);
                    break;
                case "EL_Skip":
                    LocationEntry.HideSoftInputAsync(CancellationToken.None);
                
                    // Skip uses the carried-over location only under the Standard default;
                    // otherwise the location is sent empty.
                    if (vmodel.SystemSettings.HT_LocationDefault == MelleLix.ZaikoSuite.DataModel.Setting.HT_LocationDefault.ContinuedEntry)
                    {
                        LocationEntry.Text = locationCodeDefault;
                    }
                    else
                    {
                        LocationEntry.Text = "";
                    }
                    
                    LocationInputProcess(LocationEntry.Text, "");
                    SearchStockTransition(true);
                    break;
                case "EL_Back":
                    LocationEntry.HideSoftInputAsync(CancellationToken.None);
                    LocationEntry.Text = "";
                    // Going back checks the earlier steps in reverse; when the article came from a
                    // QR or GS1 code the lots came with it, so the whole line is restarted.
                    if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        // ③にいたとしてもQRコードからの情報ならそもそも①、②はinputアクティベートしてはいけない。
                        ArticleDispClear();
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                    }
                    else if (vcHelper.Lot1BarType != 16385 && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2Entry.Text = "";
                        Lot2InputActivation();
                    }
                    else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        Lot1InputActivation();
                    }
                    else
                    {
                        ArticleDispClear();
                        ArticleInputActivation();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    // 保管場所入力時の処理
    void StockStatusInputOperation(string element)
    {
        try
        {
            // Only Skip is gated here; completion comes from the status picker.
            if (element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                case "EL_InputCompleted":
                    QuantityInputActivation(false);
                    break;
                case "EL_Skip":
                    vmodel.BeepOK();
                    // Skip in new mode takes the first status in the list; in edit mode the
                    // current status is kept and confirmed.
                    if (operatingMode == Mode.Input)
                    {
                        StockStatusPicker_Completed(0);
                    }
                    else
                    {
                        PageStatusUpdate("EL_InputCompleted");
                    }
                    break;
                case "EL_Back":
                    StockStatusEntry.Text = "";
                    // The status code is cleared on the detail too, so going back leaves no stale
                    // status.
                    vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                    // In edit mode, back returns to the list instead of earlier fields.
                    if (operatingMode == Mode.Edit)
                    {
                        InputSlipListTransition(false);
                    }
                    else
                    {
                        // In new mode, back follows the same reverse order as location input,
                        // starting from location if it is used.
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            ArticleInputActivation();
                        }
                        else if (vcHelper.Lot1BarType != 16385 && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            Lot2Entry.Text = "";
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                        {
                            Lot1Entry.Text = "";
                            Lot2Entry.Text = "";
                            Lot1InputActivation();
                        }
                        else
                        {
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    // 数量入力時の処理
    void QuantityInputOperation(string element)
    {
        try
        {
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                {
                    return;
                }
            }

            switch (element)
            {
                case "EL_TextChange":
                    //単発バーコードスキャナ起動ボタン
                    if (!vmodel.ScanButtonOffQuantity)
                    {
                        QuantityScanButton.IsVisible = (QuantityEntry.Text == "");
                    }
                    break;
                case "EL_InputScan":
                    
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    ConfirmQuantity();
                    break;
                case "EL_InputCompleted":
                    QuantityInputProcess(QuantityEntry.Text, "");
                    ConfirmQuantity();
                    break;
                case "EL_Assist":
                    QuantityInputAssist();
                    break;
                case "EL_Back":
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    // In edit mode the entered quantity is kept on back; in new mode it is cleared
                    // and reset to 0.
                    if (operatingMode == Mode.Edit)
                    {
                        StockStatusInputActivation();
                    }
                    else
                    {
                        QuantityEntry.Text = "";
                        vcHelper.resultDetail.Quantity = 0;
                        StockStatusInputActivation();
                    }
                    break;
                case "EL_Register":
                    // After a line is registered, input starts again at the article.
                    ArticleInputActivation();
                    break;
            }
        }
        catch (Exception ex)
        {
            // On any quantity error the entry is cleared and quantity input is reopened after the
            // message.
            QuantityEntry.Text = "";
            ExceptionHandling(ex, false, () =>
            {
                QuantityInputActivation(false);
            });
        }
    }

    void ConfirmQuantity()
    {
        // If the quantity would take stock below zero, the line is held for confirmation instead
        // of being sent; confirming from that check sends it.
        if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, vcHelper.resultDetail, vmodel.SystemSettings, (decimal)vcHelper.resultDetail.Quantity))
        {
            //在庫がなくなるためホールド
            StockQuantityCheckActivation();
        }
        else
        {
            //在庫が0にならないので明細登録
            AddDetail();
        }
    }

    #endregion ページステータスイベント


	private void StockQuantityCheckOperation(string element)
 {
	 try
	 {
		 switch (element)
		 {
			 case "EL_Back":
				 // Only in input mode is the quantity cleared; otherwise the current value is kept
				 // and reselected for editing.
				 if ((operatingMode) == Mode.Input)
				 {
					 QuantityEntry.Text = "";
				 }
				 QuantityEntry.SelectionLength = 0;
				 pageStatus = PageStatus.QuantityInput;
				 EnableControls(pageStatus);           
				 QuantityEntry.CursorPosition = 0;
				 // Reselecting the whole text lets the next typed digit replace it.
				 QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
				 vcHelper.QuantitySetFocus(QuantityEntry);
				 break;
			 case "EL_InputCompleted":
				 // Returns without adding a detail when the next event is not enabled.
				 if (!vcHelper.IsEnabledNextEvent(false))
				 {
					 return;
				 }
				 AddDetail();
				 break;
			 case "EL_Register":
				 ArticleInputActivation();
				 break;
		 }
        
	 }
	 catch (Exception exception)
	 {
		 ExceptionHandling(exception);
	 }
 }

	private void ArticleInputActivation()
	{
		operatingMode = Mode.Input;
		pageStatus = PageStatus.ArticleInput;
		EnableControls(pageStatus);
		ps.SetFocusAndHydeKeyboard(ArticleEntry);
		// レイアウト崩れの対策として指定行数以上は表示しない
		ArticleNameLabel.MaxLines = 2;
		vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
	}

	private void Lot1InputActivation()
	{
		operatingMode = Mode.Input;
		vcHelper.labelPackageQuantityStringLotInput = "";
		pageStatus = PageStatus.Lot1Input;
		EnableControls(pageStatus);
		ps.SetFocusAndHydeKeyboard(Lot1Entry);
	}
  
	private void Lot2InputActivation()
	{
		operatingMode = Mode.Input;
		pageStatus = PageStatus.Lot2Input;
		EnableControls(pageStatus);
		ps.SetFocusAndHydeKeyboard(Lot2Entry);
	}

	private void LocationInputActivation()
	{
		operatingMode = Mode.Input;
		// The default location is prefilled only when the setting asks for the same location as
		// the article; otherwise the field starts empty.
		if (vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
		{
			LocationEntry.Text = locationCodeDefault;
		}
		else
		{
			LocationEntry.Text = "";
		}
		pageStatus = PageStatus.LocationInput;
		// The cursor goes to the end so scanned or typed text appends to the prefilled code.
		LocationEntry.CursorPosition = LocationEntry.Text.Length;
		EnableControls(pageStatus);
		ps.SetFocusAndHydeKeyboard(LocationEntry);
	}

	private void StockStatusInputActivation()
	{
		pageStatus = PageStatus.StockStatusInput;
		// Only in input mode is the status reset to the first list entry; the list must hold at
		// least one item.
		if (operatingMode == Mode.Input)
		{
			vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
			StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
		}
		EnableControls(pageStatus);
		StockStatusSetFocus();
	}

	private void QuantityInputActivation(bool isWait = false)
	{
		DispQuantity();
		pageStatus = PageStatus.QuantityInput;
		EnableControls(pageStatus);
		QuantityEntry.SelectionLength = 0;

		// The quantity text is filled synchronously above, so the deferred main-thread call
		// selects the whole text only after EnableControls has taken effect; isWait is not read
		// here.
		Task.Run(async () =>
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				QuantityEntry.CursorPosition = 0;
				QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
				vcHelper.QuantitySetFocus(QuantityEntry);
			});
		});
	}

	private void StockQuantityCheckActivation()
	{
		pageStatus = PageStatus.StockQuantityCheck;
		EnableControls(pageStatus);
		// なぜかEntryの表示位置がズレてしまうので利用可能数部分までスクロールしておく
		MainThread.BeginInvokeOnMainThread(async () =>
		{
			// Scrolls to the bottom: content height minus viewport height is the largest offset,
			// e.g. 900 - 600 = 300.
			var margin = HeaderScrollView.Content.Height - HeaderScrollView.Height;
			await HeaderScrollView.ScrollToAsync(0, margin, true);
		});
	}

	private void ExceptionHandling(Exception ex, bool closePage = false, Action? afterAction = null)
	{
		string title = "エラー";
		var errMessage = string.Empty;
		
		if (!vcHelper.GetErrorMessage(ex, ref title, ref errMessage))
		{
			// Falls back to the inner exception's message when one exists, then appends whatever
			// GetErrorMessage left in errMessage.
			errMessage = (ex.InnerException == null ? (ex.Message) : (ex.InnerException.Message)) + errMessage;
		}
		ErrInfo errInfo = new ErrInfo();
		ErrInfo.ErrCode code = ErrInfo.Code(errMessage);
		// Known error codes are replaced by their fixed message, so the text checks below compare
		// against those messages.
		if (code != ErrInfo.ErrCode.UNKNOWN)
		{
			errMessage = errInfo.Message(code);
		}
		vcHelper.ShowErrorMessage(title, errMessage, async () =>
		{
			// These session messages take priority over every other branch and log the user out
			// instead of closing or returning.
			if (errMessage.Contains("複数同時にログインすることはできません。") || 
			    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
			{
				await Navigation.PushAsync(new LogoutPage(), false);
			}
			else
			{
				// A MobileResultException, raised directly or passed through the REST layer by
				// type name, closes the page before closePage or afterAction are considered.
				if (ex is MobileResultException || (
					    ex.InnerException is RestApiException restApiException &&
					    restApiException.OriginalTypeName == typeof(MobileResultException).Name))
				{
					// APIでExceptionの場合は画面終了。但しMobileResultExceptionを移譲してきた場合は、互換性を保つため従来処理を採用
					PopAsync();
				}
				else if (errMessage.Contains(errInfo.Message(ErrInfo.ErrCode.TEMP_TABLE_ERROR)))
				{
					// A temp-table error returns to the slip list instead of closing the page.
					InputSlipListTransition(false);
				}
				else if (closePage)
				{
					PopAsync();
				}
				else if (afterAction != null)
				{
					afterAction();
				}
			}
		});  
	}

	private void RegistHT()
	{
		// The request code joins subscription ID, account ID and token with "&", e.g.
		// "12&A01&tok".
		var reqCode =
			vmodel.LoginStatus.Subscription.ID + "&" + vmodel.LoginStatus.Account.ID.CodeValue +
			"&" + token;
		
		ZSAPIAccess.Shipment_ResultAdd_Mobile2(vmodel.LoginStatus, reqCode);
		
		// Re-enables the next event after the shipment is registered.
		vcHelper.IsEnabledNextEventForRegister(true);
	}
	
	private void SetUIItems()
	{
		// 画面固有のタイトルを設定
		TitleLabel.Text = "倉庫間出荷";

		// 入力項目名を設定
		ArticleTitleLabel.Text = ItemName.Instance[Framework.Definition.Items.Article];
		Lot1TitleLabel.Text = ItemName.Instance[Framework.Definition.Items.Lot];
		Lot2TitleLabel.Text = ItemName.Instance[Framework.Definition.Items.Lot2];

		// Placeholderを設定
		Lot1Entry.Placeholder = ItemName.Instance[Framework.Definition.Items.Lot];
		Lot2Entry.Placeholder = ItemName.Instance[Framework.Definition.Items.Lot2];

		// 品目名称を省略表示
		ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
		ArticleNameLabel.MaxLines = 2;

		// 単位を省略表示
		ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
		ArticleUnitLabel.MaxLines = 1;

		// 倉庫ロケーション入力キーボード設定
		LocationEntry.Keyboard = Microsoft.Maui.Keyboard.Email;

		// 倉庫ロケーション入力項目の表示制御
		if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			LocationSpaceLabel.IsVisible = false;
			LocationTitleLabel.IsVisible = false;
			LocationDisplayLabel.IsVisible = false;
			LocationEntry.IsVisible = false;
			LocationScanButton.IsVisible = false;
		}

		// ロット１入力項目の表示制御
		if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			Lot1SpaceLabel.IsVisible = false;
			Lot1TitleLabel.IsVisible = false;
			Lot1DisplayLabel.IsVisible = false;
			Lot1Entry.IsVisible = false;
			Lot1ScanButton.IsVisible = false;
		}

		// ロット2入力項目の表示制御
		if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			Lot2SpaceLabel.IsVisible = false;
			Lot2TitleLabel.IsVisible = false;
			Lot2DisplayLabel.IsVisible = false;
			Lot2Entry.IsVisible = false;
			Lot2ScanButton.IsVisible = false;
		}
  
		// 数量とその列幅を設定
		vcHelper.SetQuantityAndUnitColumn(DetailGrid3);

		// 数量とその列幅を設定
		vcHelper.SetQuantityAndUnitColumn(DetailGrid4);

		// 数量入力のキーボードを設定
		ps.SetQuantityKeyboard(QuantityEntry);

		// フッターメニューの背景色を設定
		vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
		vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
		vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
		vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
	}
	
	private void DispArticle()
	{
		if (vmodel.SystemSettings.ArticleCodeInputSearch) {
			ArticleEntry.Text = vcHelper.GetArticleCode();
			// The setting decides which value goes in the entry and which in the label; the two
			// are swapped in the else branch.
			ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
		}
		else
		{
			ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;    
			ArticleCodeLabel.Text = vcHelper.GetArticleCode();
		}
		ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
	}

	private void ArticleDispClear()
	{
		vcHelper.resultDetail.Article = null;
		ArticleEntry.Text = "";
		// A full-width space keeps the empty code label at one line of height.
		ArticleCodeLabel.Text = "\u3000";
		ArticleNameLabel.Text = "";
		ArticleUnitLabel.Text = "";
		ArticleBorder.IsVisible = false;
		ArticleImage.IsVisible = false;
		ArticleImage.Source = null;
		vcHelper.labelPackageQuantityString = "";
		vcHelper.labelPackageQuantityStringLotInput = "";
		this.stockQuantityString = "";
		vcHelper.ArticleInputITFJANbowlData = "";
		// 注意メッセージを非表示
		AttentionMessageCommonLabel.IsVisible = false;
		AttentionMessageShipmentLabel.IsVisible = false;
	}

	private void StockStatusSetFocus()
	{
		// The soft keyboard is hidden because the stock status is chosen with a button, not typed.
		QuantityEntry.HideSoftInputAsync(CancellationToken.None);
		StockStatusEntry.IsVisible = true;
		StockStatusChangeButton.IsVisible = true;
		StockStatusChangeButton.Focus();
	}

	private void DispQuantity()
	{
		// Precedence: stock quantity, then the lot-input package quantity, then the article
		// package quantity.
		QuantityEntry.Text = !String.IsNullOrEmpty(this.stockQuantityString)
			?
			this.stockQuantityString
			: !String.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput)
				?
				vcHelper.labelPackageQuantityStringLotInput
				:
				vcHelper.labelPackageQuantityString;
	}


	private void EnableControls(PageStatus status)
	{
		var fotterBackType = FooterMenuType.Space;
		var fotterSwitch = FooterMenuType.Space;
		var fotterStdType = FooterMenuType.Space;
		var fotterEnterType = FooterMenuType.Space;

		ArticleDisplayLabel.Text = ArticleEntry.Text;
		Lot1DisplayLabel.Text = Lot1Entry.Text;
		Lot2DisplayLabel.Text = Lot2Entry.Text;
		LocationDisplayLabel.Text = LocationEntry.Text;
		StockStatusDisplayLabel.Text = StockStatusEntry.Text;

		if (!String.IsNullOrEmpty(QuantityEntry.Text))
		{
			Decimal value = 0.00M;
			Decimal.TryParse(QuantityEntry.Text, out value);
			Quantity quantity = value;
			QuantityDisplayLabel.Text = quantity.ToString();
		}
		else
		{
			QuantityDisplayLabel.Text = QuantityEntry.Text;
		}

		//ScanBarcodeReader を要求しているのでスキャンボタン非表示設定時も戻さないように実施
		if (vmodel.ScanButtonOff)
		{
			ArticleScanButton.IsVisible = false;
			Lot1ScanButton.IsVisible = false;
			Lot2ScanButton.IsVisible = false;
			LocationScanButton.IsVisible = false;
		}
		else
		{
			ArticleScanButton.IsVisible = (status == PageStatus.ArticleInput);
			Lot1ScanButton.IsVisible = (status == PageStatus.Lot1Input);
			Lot2ScanButton.IsVisible = (status == PageStatus.Lot2Input);
			LocationScanButton.IsVisible = (status == PageStatus.LocationInput);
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
			this.ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput);
		}
		else
		{
			if (vcHelper.ArticleInputITFJANbowlData != "")
			{
				this.ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput);
			} else
			{
				this.ArticleCodeLabel.IsVisible = false;
			}
			this.ArticleInputModeDammyLabel.IsVisible = (status == PageStatus.ArticleInput);
			this.ArticleNameLabel.IsVisible = (status != PageStatus.ArticleInput);
		}

		this.InputSwitchButton.IsVisible = (status == PageStatus.ArticleInput);
		this.ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput);

		//在庫マイナスラベル表示設定
		this.StockMinusLabel.IsVisible = (status == PageStatus.StockQuantityCheck);
		StockMinusLabel.Text = "在庫マイナス！";

		if (this.operatingMode == Mode.Input)
		{
			this.TitleLabel.Text = "倉庫間出荷";
			this.ps.SetDrawble(this.ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
			this.ps.SetDrawble(this.LocationDisplayLabel, DrawbleType.GrayFrameStyle);

			//背景色調整
			this.ScoreStackLayout.Background = this.vmodel.GetResourceDictionaryColors("Transparent");
			this.ArticleInfoGrid.Background = this.vmodel.GetResourceDictionaryColors("Transparent");
			this.DetailGrid1.Background = this.vmodel.GetResourceDictionaryColors("Transparent");
			this.DetailGrid2.Background = this.vmodel.GetResourceDictionaryColors("Transparent");

			//Entryフレーム背景色設定
			if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.NotRequired)
			{
				//Lot1がNotRequiredの場合灰色
				this.ps.SetDrawble(this.Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
			}
			else
			{
				this.ps.SetDrawble(this.Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
			}
			if (status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.NotRequired)
			{
				this.ps.SetDrawble(this.Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
			}
			else
			{
				this.ps.SetDrawble(this.Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
			}
		}
		else
		{
			this.TitleLabel.Text = "倉庫間出荷 - 修正中";

			//背景色調整
			this.ScoreStackLayout.Background = this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			this.ArticleInfoGrid.Background = this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			this.DetailGrid1.Background = this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
			this.DetailGrid2.Background = this.vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

			//Entryの背景色調整
			this.ps.SetDrawble(this.ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
			this.ps.SetDrawble(this.Lot1DisplayLabel, DrawbleType.DarkGrayFrameStyle);
			this.ps.SetDrawble(this.Lot2DisplayLabel, DrawbleType.DarkGrayFrameStyle);
			this.ps.SetDrawble(this.LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
		}

		BackLabel.Text = "戻る";
		fotterBackType = FooterMenuType.Back;

		if (status == PageStatus.ArticleInput)
		{
			SkipLabel.Text = "登録";
			fotterEnterType = FooterMenuType.Register;
		}
		else if(status == PageStatus.StockQuantityCheck)
		{
			SkipLabel.Text = "続行";
		}
		else
		{
			SkipLabel.Text = "SKIP";
			fotterEnterType = FooterMenuType.Skip;
		}
		(string Image, string MenuName) Skip;
		Skip = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Skip);
		if (status == PageStatus.ArticleInput)
		{
			Skip = CommonFunc.GetFotterImageAndTitle(FooterMenuType.Register);
		}

		SkipButton.Source = ImageSource.FromFile(@Skip.Image);

		fotterSwitch = FooterMenuType.InputChange;
		(string Image, string MenuName) InputChange;
		InputChange = CommonFunc.GetFotterImageAndTitle(fotterSwitch);

		//Lot1/2、ロケーションで在庫呼出ボタンを表示する
		if (status == PageStatus.Lot1Input ||
		status == PageStatus.Lot2Input ||
		status == PageStatus.LocationInput ||
		(status == PageStatus.StockStatusInput && operatingMode == Mode.Input))
		{
			fotterSwitch = FooterMenuType.StockCall;
			InputChange = CommonFunc.GetFotterImageAndTitle(fotterSwitch);
			SwitchLabel.Text = InputChange.MenuName;
			SwitchButton.Source = ImageSource.FromFile(@InputChange.Image);
			SwitchButton.IsVisible = true;
			SwitchLabel.IsVisible = true;
		}
		//QuantityInputの時のみ支援ボタンを表示する
		else if (status == PageStatus.QuantityInput)
		{
			fotterSwitch = FooterMenuType.InputAssist;
			InputChange = CommonFunc.GetFotterImageAndTitle(fotterSwitch);
			SwitchLabel.Text = InputChange.MenuName;
			SwitchButton.Source = ImageSource.FromFile(@InputChange.Image);
			SwitchButton.IsVisible = true;
			SwitchLabel.IsVisible = true;
		}
		else
		{
			SwitchButton.IsVisible = false;
			SwitchLabel.IsVisible = false;
		}

		bool IsEnableCalendarInput = false;
		if (status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1)
		{
			IsEnableCalendarInput = true;
		}
		else if (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2)
		{
			IsEnableCalendarInput = true;
		}
		if (IsEnableCalendarInput)
		{
			//日付ヘルパーボタン表示
			fotterStdType = FooterMenuType.CalendarInput;
			var CalendarInput = CommonFunc.GetFotterImageAndTitle(fotterStdType);
			StdLocationLabel.Text = CalendarInput.title;
			StdLocationButton.Source = ImageSource.FromFile(@CalendarInput.ImageName);
			StdLocationButton.IsVisible = true;
			StdLocationLabel.IsVisible = true;
		}
		else if (status == PageStatus.LocationInput && !string.IsNullOrEmpty(vcHelper.resultDetail.Article.StandardLocation?.Code.CodeValue))
		{
			//標準ロケ呼出ボタン表示
			fotterStdType = FooterMenuType.StandardLocation;
			var CalendarInput = CommonFunc.GetFotterImageAndTitle(fotterStdType);
			StdLocationLabel.Text = CalendarInput.title;
			StdLocationButton.Source = ImageSource.FromFile(@CalendarInput.ImageName);
			StdLocationButton.IsVisible = true;
			StdLocationLabel.IsVisible = true;
		}
		else
		{
			//他室は不要
			StdLocationButton.IsVisible = StdLocationLabel.IsVisible = false;
		}

		if (status == PageStatus.QuantityInput ||
			(status == PageStatus.ArticleInput && count <= 0))
		{
			SkipButton.IsVisible = false;
			SkipLabel.IsVisible = false;
		}
		else if (status == PageStatus.Lot1Input)
		{
			SkipButton.IsVisible = SkipLabel.IsVisible = vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required; //必須の場合はスキップを出さない
		}
		else if (status == PageStatus.Lot2Input)
		{
			SkipButton.IsVisible = SkipLabel.IsVisible = vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required; //必須の場合はスキップを出さない
		}
		else
		{
			SkipButton.IsVisible = SkipLabel.IsVisible = true;
		}

		ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
		ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);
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
			LocationEntry.IsVisible = (status == PageStatus.LocationInput);
			LocationDisplayLabel.IsVisible = !(status == PageStatus.LocationInput);
		}
		StockStatusChangeButton.IsVisible = (status == PageStatus.StockStatusInput);
		StockStatusEntry.IsVisible = (status == PageStatus.StockStatusInput);
		StockStatusDisplayLabel.IsVisible = !(status == PageStatus.StockStatusInput);

		if (this.vcHelper.resultDetail != null && this.vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
		{
			StockStatus? stockstatus = stockStatusAllObjectList.FirstOrDefault(x => x.StockStatusCode.CodeValue == this.vcHelper.resultDetail.StockStatus.Code.CodeValue);

			if (stockstatus != null && stockstatus.Code.CodeValue != "00")
			{
				this.ps.SetBackColor(this.StockStatusDisplayLabel, Microsoft.Maui.Graphics.Color.FromRgb(221, 221, 221), 2, Microsoft.Maui.Graphics.Color.FromRgb(stockstatus.ColorR, stockstatus.ColorG, stockstatus.ColorB));
			}
			else
			{
				this.ps.SetBackColor(this.StockStatusDisplayLabel, Microsoft.Maui.Graphics.Color.FromRgb(221, 221, 221), 2, Microsoft.Maui.Graphics.Colors.White);
			}
		}
		else
		{
			this.ps.SetBackColor(this.StockStatusDisplayLabel, Microsoft.Maui.Graphics.Color.FromRgb(221, 221, 221), 2, Microsoft.Maui.Graphics.Colors.White);
		}

		QuantityEntry.IsVisible = (status == PageStatus.QuantityInput);
		QuantityDisplayLabel.IsVisible = !(status == PageStatus.QuantityInput);

		Microsoft.Maui.Controls.InputView entry = this.GetCurrentEntry();

		if (entry != null)
		{
			this.ps.SetFooterManu(entry,
				BackButton.IsVisible ? fotterBackType : FooterMenuType.Space,
				SwitchButton.IsVisible ? fotterSwitch : FooterMenuType.Space,
				StdLocationButton.IsVisible ? fotterStdType : FooterMenuType.Space,
				SkipButton.IsVisible ? fotterEnterType : FooterMenuType.Space);
		}
	}

	public Microsoft.Maui.Controls.InputView GetCurrentEntry()
	{
		Microsoft.Maui.Controls.InputView input = null;

		switch (this.pageStatus)
		{
			case PageStatus.ArticleInput: input = ArticleEntry; break;
			case PageStatus.Lot1Input: input = Lot1Entry; break;
			case PageStatus.Lot2Input: input = Lot2Entry; break;
			case PageStatus.LocationInput: input = LocationEntry; break;
			case PageStatus.QuantityInput: input = QuantityEntry; break;
		}

		return input;
	}

    //BarcodeScannerView使用開始に伴い下記メソッドを追加20231027
    /// <summary>
    /// 読み取り対象バーコード指定
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
	{
		//条件に応じてスキャナーで読み取る対象のバーコードを指定する
		var Item = ScannerTargetItem.Default; //初期値

		switch (this.pageStatus)
		{
			case PageStatus.ArticleInput:
				//商品入力の場合、入力方法の状態を確認し、入力方式に当てはまるモードを設定する
				if (vcHelper.articleInputMode == InputMode.ArticleName)
				{
					Item = ScannerTargetItem.ArticleName; //商品名モードの場合は商品名バーコード対象
				}
				else if (vcHelper.articleInputMode == InputMode.ArticleCode)
				{
					Item = ScannerTargetItem.ArticleCode; //品番モードの場合は品番バーコード対象
				}
				else
				{
					Item = ScannerTargetItem.Keycode; //それ以外の場合はAll
				}
				break;
			case PageStatus.Lot1Input:
				Item = ScannerTargetItem.Lot1;
				break;
			case PageStatus.Lot2Input:
				Item = ScannerTargetItem.Lot2;
				break;
			case PageStatus.LocationInput:
				Item = ScannerTargetItem.Location;
				break;
			case PageStatus.QuantityInput:
				Item = ScannerTargetItem.Quantity; //数量バーコード対象
				break;
		}


		return Item;
	}

	private bool IsInputHeader(ShipmentResultSlip slip)
	{
		//ヘッダーに登録されてるかどうか
		if (slip.TargetWarehouse.Code.CodeValue != "") return true;
		if (slip.WorkNo != "") return true;
		if (slip.OriginalNo != "") return true;
		if (slip.Outline != "") return true;
		return false;
	}

	private void SearchStockTransition(bool isActivation = true)
	{
		StockSearchCondition sc = new StockSearchCondition();
		sc.Warehouse = vmodel.LoginStatus.Warehouse;
		sc.ArticleBarcodeEqual = vcHelper.resultDetail.Article.Barcode;
		if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			sc.Lot1Equal = vcHelper.resultDetail.Lot;
		}
		if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			sc.Lot2Equal = vcHelper.resultDetail.Lot2;
		}
		if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
		{
			sc.LocationCodeEqual = vcHelper.resultDetail.Location.LocationCode;
		}
		var StockSearchResult = ZSAPIAccess.Stock_Search(vmodel.LoginStatus, sc);
		vcHelper.stockStatusList = new List<StockStatus>();
		foreach (var stock in StockSearchResult.Results)
		{
			if (vcHelper.stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue).Count == 0 &&
				(CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? stock.Lot == vcHelper.resultDetail.Lot : true) &&
				(CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? stock.Lot2 == vcHelper.resultDetail.Lot2 : true))
			{
				vcHelper.stockStatusList.Add(stock.Status);
			}
		}
		if(vcHelper.stockStatusList.Count >= 1)
		{
			vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
			StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
			//QuantityInputActivationを移動20240120
			if (isActivation)
				QuantityInputActivation(false);
		}
		else
		{
			stockStatusAllObjectList.ForEach(s => vcHelper.stockStatusList.Add(s.Clone() as StockStatus));
            if (isActivation)
            {
				StockStatusInputActivation();
			}
		}
	}

	private async void InputSlipListTransition(bool isDataSet = false)
	{
		try
		{
			TransitionButtonEnabled(false);

			if (isDataSet)
			{
				vmodel.SlipDict["Q_ShipmentSlip"] = this.shipmentResultSlip;
				vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] = shipmentResultSlip.Details;
				vmodel.MasterListOfDict["Q_Article"] = articles.ToList<Master>();//参照データ
			}

			InputSlipListPage page = new InputSlipListPage(InputSlipListPage.Mode.ShipmentWarehouse, false);
			// ページが入力伝票一覧ページから戻ってきたら実行するコードを指定しておく
			page.AfterDisappearing = InputSlipListResult;
			await Navigation.PushAsync(page, false);

			if (this.operatingMode == Mode.Edit)
			{
			    await Task.Run(async () => {
					await Task.Delay(500);
					MainThread.BeginInvokeOnMainThread(() => {
						//前画面では倉庫間出荷伝票が編集された可能性があるので、戻ってきたら倉庫間出荷を再表示する
						ArticleDispClear();
						Lot1Entry.Text = "";
						Lot2Entry.Text = "";
						LocationEntry.Text = "";
						StockStatusEntry.Text = "";
						QuantityEntry.Text = "";
						ArticleInputActivation();

					});
				});
			}

			await Task.Delay(1000).ContinueWith((_) => {
				MainThread.BeginInvokeOnMainThread(() => {
					TransitionButtonEnabled(true);
				});
			});

		}
		catch (Exception)
		{
			TransitionButtonEnabled(true);
			throw;
		}
	}


    #region スリップ一覧結果
    //--------------------------
    // スリップ一覧結果
    //--------------------------
    private void InputSlipListResult()
    {
        //出荷スリップ
        if (vmodel.SlipDict["Q_ShipmentSlip"] is not null)
        {
            shipmentResultSlip = vmodel.SlipDict["Q_ShipmentSlip"] as ShipmentResultSlip;
        }
        //出荷スリップ明細
        if (vmodel.SlipDetailListOfDict["Q_ShipmentSlip"] is not null)
        {
            shipmentResultSlip.Details = vmodel.SlipDetailListOfDict["Q_ShipmentSlip"];
        }

        //リトライの場合はここで画面初期化（正常時は終了処理している）
        if(isRetry)
        {
            // A fresh detail and cleared entries ensure a retry never carries the previous line's
            // lot, location, status or quantity into the next edit.
            vcHelper.resultDetail = new ResultSlipDetail();
            ArticleDispClear();
            Lot1Entry.Text = "";
            Lot2Entry.Text = "";
            LocationEntry.Text = "";
            StockStatusEntry.Text = "";
            QuantityEntry.Text = "";
            ArticleInputActivation();
            isRetry = false;
        }

        //件数
        count = shipmentResultSlip.Details.Count;
        // The counter shows at most 999 lines; a slip with 1200 lines still reads "999行", and an
        // empty slip leaves the label blank.
        int listCount = Math.Min(count, 999);
        CounterLabel.Text = $"{(listCount > 0 ? $"{listCount}行" : "")}";

        //品番バーコード指示
        if (vmodel.SlipDetailDict.TryGetValue("Q_ShipmentSlip", out SlipDetail scanSlipDetail)
            && scanSlipDetail is not null
            &&  scanSlipDetail.Article.Barcode.CodeValue != "")
        {
            vmodel.DetailNo = scanSlipDetail.DetailNo;
            // 明細を取得
            vcHelper.resultDetail = scanSlipDetail.Clone() as SlipDetail;

            //表示
            DispArticle();

            //注意事項
            if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
            {
                // Stored messages mark line breaks with the literal token "[CRLF]", which is
                // turned into real newlines for display.
                AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageCommonLabel.IsVisible = true;
            }
            if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
            {
                AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
                AttentionMessageShipmentLabel.IsVisible = true;
            }

            // 現品票画像の表示
            string ImageUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
            if (vmodel.SystemSettings.SearchConditionShowPicture && ImageUrl != "")
            {
                //品番画像MaxLineを4行に変更
                ArticleNameLabel.MaxLines = 4;
                
                ArticleBorder.IsVisible = true;
                ArticleImage.IsVisible = true;
                //★CachedImageで画像ダウンロード
                ArticleImage.Source = ImageUrl;
            }
            else
            {
                ArticleBorder.IsVisible = false;
                ArticleImage.IsVisible = false;
                // Clearing the source stops a picture from an earlier line staying on screen when
                // this line has no image or pictures are turned off.
                ArticleImage.Source = null;
            }

            //品番
            ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

            //梱数ITF読込データ
            vcHelper.ArticleInputITFJANbowlData = "";

            //ロット
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot1Entry.Text = vcHelper.resultDetail.Lot;
            }
            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Lot2Entry.Text = vcHelper.resultDetail.Lot2;
            }

            //ロケーション
            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                LocationEntry.Text = vcHelper.resultDetail.Location.Code.CodeValue;
                // A separate copy of the line's location code is kept as the default, apart from
                // the entry text, which the user may edit.
                locationCodeDefault = vcHelper.resultDetail.Location.Code.CodeValue.Clone() as string;
            }

            //数量
            stockQuantityString = vcHelper.resultDetail.Quantity.ToString();
            DispQuantity();

            //バーコード読取りデータクリア
            vmodel.SlipDetailDict["Q_ShipmentSlip"] = null;

            //編集モード
            operatingMode = Mode.Edit;

            //在庫状態
            string codeValue = vcHelper.resultDetail.StockStatus.Code.CodeValue;
            //在庫状態遷移のセット（在庫状態の値を変更しないためブールも渡す）
            SearchStockTransition(false);

            // SearchStockTransition may overwrite the stock status code, so the scanned value is
            // saved beforehand and put back here to keep the line's original status.
            vcHelper.resultDetail.StockStatus.Code.CodeValue = codeValue;

            var workStockStatus = stockStatusAllObjectList.FirstOrDefault(x => x.Code.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            StockStatusEntry.Text = workStockStatus is not null ? workStockStatus.Name : vcHelper.resultDetail.StockStatus.Name;

            //在庫状態入力アクティベート
            StockStatusInputActivation();

            // Returning here skips EnableControls, so a scanned line leaves
            // StockStatusInputActivation in charge of which controls are active.
            return;
        }

        //ボタン活性化
        EnableControls(pageStatus);

    }

    private void PopAsync()
    {
        // The handler is detached before leaving so this page no longer reacts to view model
        // changes after it is popped.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        // The result callback runs after navigation has started, and only when a listener is
        // attached.
        OnPageResult?.Invoke();
    }
    #endregion スリップ一覧結果


    /// <summary>
    /// VCキーコードイベント
    /// </summary>
    /// <param name="result"></param>
    private void ArticleInput_Completed(bool result)
    {
        // A failed lookup resets the article field and returns focus there for a new read.
        if (result == false)
        {
            ArticleDispClear();
            ArticleInputActivation();
            return;
        }

        try
        {
            // A true result means the helper has already moved to another step, so the
            // post-article step is skipped.
            var transition = this.vcHelper.TransitionKeyCodeInput();
            if (transition == false)
            {
                // 品目入力後処理
                AfterArticleInputProcess();
            }
        }
        catch (Exception ex)
        {
            result = false;
            ArticleDispClear();
            ArticleInputActivation();
            this.ExceptionHandling(ex, false, null);
        }
        // Runs on success and after a caught exception, so the next key-code event is re-enabled
        // either way; the early return for a false result skips this.
        this.vcHelper.IsEnabledNextEvent(true);
    }

    /// <summary>
    /// 編集モード
    /// </summary>
    public enum Mode
    {
        /// <summary>
        /// 新規
        /// </summary>
        Input = 0,
        /// <summary>
        /// 編集
        /// </summary>
        Edit = 1
    };

    /// <summary>
    /// ページステータス
    /// </summary>
    private enum PageStatus
    {
        /// <summary>
        /// 品目
        /// </summary>
        ArticleInput = 0,
        /// <summary>
        /// ロット1
        /// </summary>
        Lot1Input = 1,
        /// <summary>
        /// ロット2
        /// </summary>
        Lot2Input = 2,
        /// <summary>
        /// ロケーション
        /// </summary>
        LocationInput = 3,
        /// <summary>
        /// 在庫状態
        /// </summary>
        StockStatusInput = 4,
        /// <summary>
        /// 数量
        /// </summary>
        QuantityInput = 5,
        /// <summary>
        /// 利用可能数チェック
        /// </summary>
        StockQuantityCheck = 6
    }

    /// <summary>
    /// 品目、ロット、ロケーションの読取
    /// </summary>
    private async void ArticleLotsLocationInput(
        string inputData,
        string bartype)
    {
        try
        {
            // Empty input is routed through the catch below, which clears the field, reactivates
            // it and shows this message.
            if (string.IsNullOrEmpty(inputData) == true) throw new Exception("品目を入力してください");

            // VCハンディターミナルからのデータでなければビープ音を鳴らす
            if (vcHelper.scanned == false)
            {
                // Beeps only for manual or camera input, because a terminal scan has already
                // sounded.
                this.vmodel.BeepOK();
            }

            // 品目入力用メソッド
            vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, ArticleInput_Completed);
        }
        catch (Exception ex)
        {
            // Any failure clears the shown article and puts input back on the article field before
            // reporting.
            ArticleDispClear();
            ArticleInputActivation();
            this.ExceptionHandling(ex, false, null);
        }
    }
}
