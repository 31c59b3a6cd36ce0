/*
 * Shows the stock rows for an article, or for a prior search result, and in the select modes
 * checks a chosen row and passes it on through the shared view model. On first load, ActivityInit
 * picks its data source from the view model's dictionaries, sets headings through SetUIItems and
 * runs the stock search on a background task. It then fills StockDetailItems with rows built by
 * createNewItem, first 20 and then batches of 50. Footer buttons, their caption labels and the
 * F1/F2/F4 keys all lead into PageStatusUpdate and StockBrowseOperation, which toggle the quantity
 * column, leave, or check and hand off selectedStock. PopAsync clears state and unhooks handlers
 * before going back, and the nested template class builds each row in code.
 */
using CommunityToolkit.Maui.Views;
using System.Collections.ObjectModel;
using System.ComponentModel;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Arrival;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Maui.Common;
using System.Net.Http.Json;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using static Microsoft.Maui.ApplicationModel.Permissions;
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using System;
using System.Linq;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.Maui.Views.Transfer;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Internals;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock;

public partial class StockDetailPage : ContentPage, IBasePage
{
    /// <summary>
    /// 画面の使い方（参照のみ／在庫を選んで呼び出し元へ返す／数量も返す／移動＆在庫状態変更へ進む）
    /// </summary>
    public enum Mode
    {
        /// <summary>
        /// Browse leaves rows unselectable and hooks no selection handlers. Select,
        /// SelectIncludeQuantity and SelectGeneralChange turn on single selection and the
        /// copy-button hand-off, and all modes but Select also auto-focus the first row.
        /// </summary>
        Browse,
        Select,
        SelectIncludeQuantity,
        SelectGeneralChange
    }

    /// <summary>ViewControllerヘルパ</summary>
    VCHelper vcHelper;

    /// <summary>PSクラスオブジェクト</summary>
    PlatformService ps;

    /// <summary>ViewModel</summary>
    CommonViewModel vmodel;

    /// <summary>
    /// 画面ロードフラグ
    /// </summary>
    bool isLoaded;

    #region " 列挙型 "

    /// <summary>
    /// ページ状態
    /// </summary>
    private enum PageStatus
    {
        /// <summary>:0 在庫WⅡ、Ⅲ*/</summary>
        StockBrowse = 0,
    }

    #endregion " 列挙型 "

    #region " プロパティ "

    /// <summary>
    /// 数量無しで１ロケ表示するか
    /// </summary>
    /// <remarks>
    /// 移動等の元在庫が分割しない前提の機能で使用する。
    /// </remarks>
    public bool WithoutLotCheck { get; set; } = false;

    /// <summary>データビュー</summary>
    public ObservableCollection<StockDetailItem> StockDetailItems { get; set; }  = new ObservableCollection<StockDetailItem>();

    #endregion " プロパティ "

    #region " プライベート変数 "

    /// <summary>
    /// PageStatus has the single value StockBrowse, which is also its default value, so
    /// PageStatusUpdate always routes to StockBrowseOperation.
    /// </summary>
    PageStatus pageStatus;

    /// <summary>
    /// 動作モード
    /// </summary>
    private StockDetailPage.Mode operatingMode = StockDetailPage.Mode.Select;

    /// <summary>
    /// 画面遷移時動作
    /// </summary>
    public Action AfterDisappearing { get; set; } = null;


    /// <summary>
    /// 在庫検索条件
    /// </summary>
    StockSearchCondition stockSerchCondition = new StockSearchCondition();

    /// <summary>
    /// 未引当数量の表示設定
    /// </summary>
    bool isUndoneQtyDisp = false;

    /// <summary>
    /// 在庫検索結果
    /// </summary>
    StockSearchResult ssResult;

    /// <summary>
    /// 倉庫表示中
    /// </summary>
    bool detailDisplayWarehouse = false;
    
    /// <summary>
    /// 商品情報表示中
    /// </summary>
    bool detailDisplayArticle = false;

    /// <summary>
    /// 数量欄のラベルID一覧
    /// </summary>
    List<int> quantityLabelIDList = new List<int>();

    /// <summary>
    /// 選択された在庫情報オブジェクト
    /// </summary>
    MelleLix.ZaikoSuite.DataModel.Stock.Stock selectedStock;

    // 追加読込中
    bool isAddRow = false;

    // 表示件数
    int displayCount = 0;

    /// <summary>
    /// 商品マスタ
    /// </summary>
    DataModel.Master.Article article = new DataModel.Master.Article();

    /// <summary>
    /// 倉庫マスタ
    /// </summary>
    Warehouse warehouse = new Warehouse();

    #endregion " プライベート変数 "

    #region " パブリックコンストラクタ "

    /// <summary>
    /// パブリックコンストラクタ
    /// </summary>
    public StockDetailPage(StockDetailPage.Mode mode)
    {
        this.InitializeComponent();
        // The row template is built in code; passing this page as parentValues makes GetResource
        // look in the page's resources before the application's.
        DetailCollectionView.ItemTemplate = new DataTemplate(() => new StockDetailItemTemplate { parentValues = new object[] { this } }.LoadDataTemplate());
        this.vmodel = CommonViewModel.Instance;

        // The view model is a shared singleton, so this subscription is removed in
        // BackButton_Clicked and PopAsync; otherwise the singleton would keep referring to this
        // page after it closes.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        vcHelper = new VCHelper(this);
        // ps shows and hides the busy indicator around the background search.
        ps = vcHelper.PService;

        operatingMode = mode;

        // Setup runs on the first Loaded event only; any later Loaded event closes the page
        // through PopAsync instead of loading again.
        Loaded += (_, _) =>
        {
            if (isLoaded == false)
            {
                SetEventHandler();
                vcHelper.ViewLoaded();
                // Event handlers are attached before ActivityInit, so a failure during
                // initialisation still leaves the footer buttons wired.
                ActivityInit();
                isLoaded = true;
            }
            else
            {
                PopAsync();
            }
        };
    }
    #endregion " パブリックコンストラクタ "

    #region " プライベートメソッド "

    /// <summary>
    /// アクティビティ初期化処理
    /// </summary>
    private void ActivityInit()
    {
        try
        {
            // In every select mode the hand-off slot Q_Stock is cleared first, so a caller reading
            // it after the page closes without a choice finds null.
            if (operatingMode == StockDetailPage.Mode.Select || operatingMode == StockDetailPage.Mode.SelectIncludeQuantity || operatingMode == StockDetailPage.Mode.SelectGeneralChange)
            {
                vmodel.StockDict["Q_Stock"] = null;
                DetailCollectionView.SelectionMode = SelectionMode.Single;
            }
            else
            {
                DetailCollectionView.SelectionMode = SelectionMode.None;
            }
            #region " 表示設定(商品情報) "

            // 商品コードを表示する
            ArticleCodeLabel.IsVisible = vmodel.SystemSettings.DisplayArticleCode;

            // 商品名称を2行表示
            ArticleNameLabel.MaxLines = 2;

            // 商品画像非表示
            ArticleBorder.IsVisible = false;
            ArticleImage.IsVisible = false;

            // メッセージ非表示
            NotDataViewTemplete.IsVisible = false;

            #endregion " 表示設定(商品情報) "

            // Sets pageStatus before any button or key can route through PageStatusUpdate.
            StockBrowseActivation();

            // 商品再表示時は倉庫と商品も設定
            if (vmodel.MasterDict["Q_Article"] is not null)
            {
                // A stored warehouse under Q_Warehouse is used when present; otherwise the login
                // warehouse is used.
                if (vmodel.MasterDict["Q_Warehouse"] is not null)
                    warehouse = vmodel.MasterDict["Q_Warehouse"] as Warehouse;
                else
                    warehouse = vmodel.LoginStatus.Warehouse.Clone() as Warehouse;

                WarehouseLabel.Text = warehouse.ToString();
                article = vmodel.MasterDict["Q_Article"] as DataModel.Master.Article;
            }
            else
            {
                stockSerchCondition = vmodel.SearchConditionDict["Q_Stock"] as StockSearchCondition;
                ssResult = vmodel.SearchResultDict["Q_Stock"] as StockSearchResult;

                // 倉庫コードを設定
                if (stockSerchCondition.Warehouse.Code.CodeValue != "")
                {
                    warehouse = stockSerchCondition.Warehouse.Clone() as Warehouse;
                }
                else
                {
                    warehouse = new Warehouse();
                }

                // 商品情報取得
                if (ssResult is not null && ssResult.ResultCount > 0)
                {
                    article = ssResult.Results[0].Article.Clone() as DataModel.Master.Article;

                    if (stockSerchCondition.Warehouse.Code.CodeValue != "")
                    {
                        WarehouseLabel.Text = ssResult.Results[0].Location.Warehouse.ToString();
                    }
                    else
                    {
                        detailDisplayWarehouse = true;
                        WarehouseLabel.IsVisible = false;
                        WarehouseTitleLabel.IsVisible = true;
                    }

                    // With no barcode in the condition, the header article fields are hidden and
                    // each row shows its own codes, name and image instead.
                    if (stockSerchCondition.ArticleBarcodeEqual.CodeValue == "")
                    {
                        detailDisplayArticle = true;
                        KeyCodeLabel.IsVisible = false;
                        ArticleCodeLabel.IsVisible = false;
                        ArticleNameLabel.IsVisible = false;
                        ArticleTitleLabel.IsVisible = true;
                    }

                }
                else
                {
                    article = new DataModel.Master.Article();
                }
            }

            // Runs only after warehouse is chosen, because the lot and location headings depend on
            // that warehouse's settings.
            SetUIItems();

            // ベース商品表示分
            if (!detailDisplayArticle)
            {
                // ArticleCodeInputSearch swaps which code is shown as the prominent key code and
                // which as the secondary one; createNewItem applies the same swap to each row.
                if (vmodel.SystemSettings.ArticleCodeInputSearch)
                {
                    KeyCodeLabel.Text = article.ArticleCode.CodeValue;
                    ArticleCodeLabel.Text = article.Barcode.CodeValue;
                }
                else
                {
                    KeyCodeLabel.Text = article.Barcode.CodeValue;
                    ArticleCodeLabel.Text = article.ArticleCode.CodeValue;
                }

                if (KeyCodeLabel.Text == "")
                    KeyCodeLabel.Text = " "; // 行の高さ確保のため半角スペース

                if (ArticleCodeLabel.Text == "")
                    ArticleCodeLabel.Text = " "; // 行の高さ確保のため半角スペース

                // 商品画像
                var imageURL = CommonFunc.GetArticleImageURL(article);
                // The image appears only when pictures are enabled and a URL exists. The name then
                // gets four lines instead of two, to sit beside the image.
                if (vmodel.SystemSettings.SearchConditionShowPicture && imageURL != "")
                {
                    ArticleNameLabel.MaxLines = 4;
                    ArticleBorder.IsVisible = true;
                    ArticleImage.IsVisible = true;
                    ArticleImage.Source = imageURL;
                }

                ArticleNameLabel.Text = article.ShortNameOrCombinedName;
            }

            ps.ShowIndicator(this);

            // The search call blocks, so it runs on a pool thread, and every control change inside
            // is marshalled back with InvokeOnMainThreadAsync.
            _ = Task.Run(async () =>
            {
                try
                {
                    // 在庫全件取得
                    if (vmodel.MasterDict["Q_Article"] is not null)
                    {
                        ssResult = SearchStock(article.Barcode.CodeValue, warehouse.Code.CodeValue);
                    }

                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        StockDetailItems.Clear();

                        // 検索結果なし
                        if (ssResult.ResultCount <= 0)
                        {
                            NotDataViewTemplete.IsVisible = true;

                            // 出荷引当可能オプション対応 21/10/08
                            if (ApplicationDefinition.Edition.Type == ApplicationEditionType.Zaiko
                                && vmodel.SystemSettings.ShipmentReservationEnabled == true)
                            {
                                SwitchButton.IsVisible = false;
                                SwitchLabel.IsVisible = false;
                            }
                        }
                        else
                        {
                            // (最大300件に絞込み)
                            int over = ssResult.ResultCount - 300;
                            if (over > 0)
                            {
                                ssResult.Results.RemoveRange(300, over);
                                CounterLabel.TextColor = vmodel.GetResourceDictionaryColors("Red_Color");
                            }

                            CounterLabel.Text = ssResult.ResultCount.ToString() + "件";

                            // 一回の読込件数を設定
                            displayCount = Math.Min(ssResult.ResultCount, 20);

                            // 商品情報表示分
                            List<StockDetailItem> optionItems = new List<StockDetailItem>();
                            if (ssResult.ResultCount > 0)
                            {
                                // 商品画像あり
                                if (detailDisplayArticle && vmodel.SystemSettings.SearchConditionShowPicture)
                                {
                                    _ = Task.Run(() =>
                                    {
                                        List<string> imageURLs = new List<string>();

                                        for (int i = 0; i < ssResult.ResultCount; i++)
                                        {
                                            var item = ssResult.Results[i];
                                            // 画像URLを取得
                                            var imageURL = CommonFunc.GetArticleImageURL(item.Article);

                                            if (imageURL != "")
                                            {
                                                if (imageURLs.Contains(imageURL) == false)
                                                    imageURLs.Add(imageURL);
                                            }
                                        }

                                        if (imageURLs.Count > 0)
                                            vcHelper.GetCashImage(imageURLs); // 画像表示保留
                                    }
                                    );
                                }

                                // Each row's index equals its position in ssResult.Results.
                                // OnCollectionViewSelectionChanged relies on this to map a
                                // selected row back to its Stock.
                                for (int i = 0; i < displayCount; i++)
                                {
                                    var item = ssResult.Results[i];

                                    var newItem = createNewItem(item, i);
                                    optionItems.Add(newItem);
                                    StockDetailItems.Add(newItem);
                                }

                                // 在庫選択リストに反映
                                DetailCollectionView.ItemsSource = StockDetailItems;
                            }

                            // 表示設定がONの場合一行目を選択
                            // 在庫なしのときはスキップ
                            if (optionItems.Count > 0 && operatingMode != StockDetailPage.Mode.Select)
                            {
                                var topRow = optionItems[0];
                                if (topRow != null)
                                {
                                    _ = Task.Run(async () =>
                                    {
                                        while (topRow?.TopRowFocus == false)
                                            await Task.Delay(50);
                                        Thread.Sleep(100);
                                        await MainThread.InvokeOnMainThreadAsync(() =>
                                        {
                                            if (topRow != null)
                                            {
                                                OnCollectionViewItemFocusChanged(this, new CustomCollectionView.FocusChangedEventArgs(topRow.Index, true));
                                            }
                                        });
                                    });
                                }
                            }
                            // 出荷引当可能オプション対応 21/10/08
                            if (ApplicationDefinition.Edition.Type == ApplicationEditionType.Zaiko
                                    && vmodel.SystemSettings.ShipmentReservationEnabled == true)
                            {
                                SwitchButton.IsVisible = true;
                                SwitchLabel.IsVisible = true;
                            }
                        }
                    });
                }
                catch (Exception ex)
                {
                    // A search failure is shown with closePage true. Dismissing the dialog then
                    // returns to the previous screen, unless the message is one of the texts
                    // ExceptionHandling exempts.
                    ps.HydeIndicator();

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ExceptionHandling(ex, true);
                    });
                }
                finally
                {
                    // The indicator is hidden on the main thread whether the search succeeded or
                    // failed.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ps.HydeIndicator();
                    });
                }
            });

            // Gives the helper a fresh, empty slip detail each time the page initialises.
            vcHelper.resultDetail = new InventorySlipDetail();

        }
        catch (Exception ex)
        {
            // Errors raised before the background task starts are reported the same way and also
            // close the page after the dialog.
            ps.HydeIndicator();
            ExceptionHandling(ex, true);
        }
    }
    /// <summary>
    /// 在庫リストに行を追加する
    /// </summary>
    private void addDisplayRow()
    {
        try
        {
            // Nothing is added once every result is shown, or while an earlier batch is still
            // pending; isAddRow guards against repeated threshold events.
            if (displayCount >= ssResult.ResultCount || isAddRow)
                return;

            isAddRow = true;

            _ = Task.Run(() =>
            {
                try
                {

                    // Each call adds up to 50 rows. With 120 results and 20 shown, the first call
                    // covers indexes 20 to 69, the next covers 70 to 119, and a third returns
                    // early.
                    var startCount = displayCount;
                    // 一回の読込件数を設定
                    displayCount = Math.Min(ssResult.ResultCount, displayCount + 50);

                    // 商品情報表示分

                    if (ssResult.ResultCount > 0)
                    {
                        List<StockDetailItem> items = new List<StockDetailItem>();
                        for (int i = startCount; i < displayCount; i++)
                        {
                            var item = ssResult.Results[i];

                            var newItem = createNewItem(item, i);
                            items.Add(newItem);
                        }
                        // Rows are built off the UI thread and appended to the bound collection
                        // only on the main thread.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            foreach (StockDetailItem detailItem in items)
                            {
                                StockDetailItems.Add(detailItem);
                            }
                        });
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // The guard is released one second after the batch, on the main thread, so
                    // threshold events within that second return early.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(1000);
                        isAddRow = false;
                    });
                }
            });
        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// 一覧表示の在庫情報から表示用データを作る
    /// </summary>
    /// <returns></returns>
    private StockDetailItem createNewItem(DataModel.Stock.Stock stock, int index)
    {
        // Builds one row's bindable values from a Stock. Index ties the row back to its position
        // in ssResult.Results.
        StockDetailItem detailItem = new StockDetailItem();
        detailItem.Index = index;

        // The per-row warehouse and article blocks are filled only when ActivityInit hid the
        // matching header fields.
        if (detailDisplayWarehouse)
        {
            detailItem.WarehouseVisible = true;
            detailItem.Warehouse = stock.Location.Warehouse.ToString();
        }

        if (detailDisplayArticle)
        {
            detailItem.ArticleInfoVisible = true;
            // 商品画像URLを取得
            var imageURL = CommonFunc.GetArticleImageURL(stock.Article);
            if (imageURL != "" && vmodel.SystemSettings.SearchConditionShowPicture)
            {
                detailItem.ArticleImageVisible = true;
                detailItem.ArticleImage = imageURL;
            }

            // Uses the same swap as the header: with ArticleCodeInputSearch the article code is
            // the key code and the barcode is secondary, otherwise the reverse.
            detailItem.KeyCode = vmodel.SystemSettings.ArticleCodeInputSearch ? stock.Article.ArticleCode.CodeValue : stock.Article.Barcode.CodeValue;
            detailItem.ArticleCode = vmodel.SystemSettings.ArticleCodeInputSearch ? stock.Article.Barcode.CodeValue : stock.Article.ArticleCode.CodeValue;

            if (detailItem.KeyCode == "")
                detailItem.KeyCode = " "; // 行の高さ確保のため半角スペース

            if (detailItem.ArticleCode == "")
                detailItem.ArticleCode = " "; // 行の高さ確保のため半角スペース

            detailItem.ArticleCodeVisible = vmodel.SystemSettings.DisplayArticleCode;
            detailItem.ArticleName = stock.Article.ShortNameOrCombinedName;
            // An image takes the right-hand column, so the name may wrap to four lines; without an
            // image it keeps two.
            detailItem.ArticleNameMaxLines = detailItem.ArticleImageVisible ? 4 : 2;
        }

        bool lotVisible = false;
        var lot1 = "";
        var lot2 = "";
        var location = "";

        // ロケ・ロット使用
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            // ロット1&2使用
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                lotVisible = true;
                lot1 = stock.Lot;
                lot2 = CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? stock.Lot2 : "";
            }

            // ロット2使用
            else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                lotVisible = true;
                lot1 = stock.Lot2;
            }

            // ロケあり
            location = stock.Location.ToString();

            // In the select modes, the location text is tinted when it equals the article's
            // standard location code. An empty standard code never matches, and every other case
            // stays transparent.
            if (operatingMode == StockDetailPage.Mode.Select
                || operatingMode == StockDetailPage.Mode.SelectIncludeQuantity
                || operatingMode == StockDetailPage.Mode.SelectGeneralChange)
            {
                // 標準ロケ位置ハイライト
                if (stock.Article.StandardLocation.Code.CodeValue != ""
                    && stock.Article.StandardLocation.Code.CodeValue == stock.Location.Code.CodeValue)
                {
                    detailItem.LocationBackGround = vmodel.GetResourceDictionaryColors("StatusDefectiveColor");
                }
                else
                    detailItem.LocationBackGround = vmodel.GetResourceDictionaryColors("Tranparent_Color");

            }
            else
                detailItem.LocationBackGround = vmodel.GetResourceDictionaryColors("Tranparent_Color");


        }
        else
        {
            // ロット1&2使用
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
                && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                lotVisible = true;
                lot1 = stock.Lot;
                lot2 = stock.Lot2;
            }

            // ロット1使用
            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                location = stock.Lot;
            }

            // ロット2使用
            else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                location = stock.Lot2;
            }
        }

        // The lot columns are hidden only when no lot went into them; otherwise they keep
        // StockDetailItem's default visibility.
        if (!lotVisible)
        {
            detailItem.Lot1Visible = false;
            detailItem.Lot2Visible = false;
        }

        // As with the code fields, empty lot and location values become a single space.
        if (lot1 == "")
            lot1 = " ";

        if (lot2 == "")
            lot2 = " ";

        if (location == "")
            location = " ";

        detailItem.Lot1 = lot1;
        detailItem.Lot2 = lot2;
        detailItem.Location = location;
        // Both quantities are always filled, and isUndoneQtyDisp picks which of the two
        // overlapping labels shows, so rows added after an F2 toggle match the rows already shown.
        detailItem.UnreservedQuantity = stock.UnreservedQuantity.ToString();
        detailItem.UnreservedQuantityVisible = isUndoneQtyDisp;
        detailItem.ExistingQuantity = stock.ExistingQuantity.ToString();
        detailItem.ExistingQuantityVisible = !isUndoneQtyDisp;
        detailItem.Unit = stock.Article.Unit;
        detailItem.UnitVisible = true;

        var status = stock.Status;
        detailItem.StockStatus = status.ToString();
        // The status is shown only when the header status label has text.
        detailItem.StockStatusVisible = StockStatusTitleLabel.Text != "";

        // Any status code other than "00" paints the cell with that status's own RGB values; "00"
        // stays transparent.
        if (status.Code.CodeValue != "00")
            detailItem.StockStatusBackGround = new Color(status.ColorR, status.ColorG, status.ColorB);
        else
            detailItem.StockStatusBackGround = vmodel.GetResourceDictionaryColors("Transparent");

        return detailItem;
    }
    /// <summary>
    /// PropertyChangedイベントハンドラ
    /// </summary>
    /// <param name="sender">イベント発火コントロール</param>
    /// <param name="e">イベント追加データ</param>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Function keys arrive as a view-model property change. They act only while this loaded
        // page is the shell's current page, and a key whose footer button is hidden does nothing.
        Application app = Application.Current;

        if (e.PropertyName == "FunctionKey")
        {
            if (app.MainPage is AppShell shell && shell.CurrentPage == this && isLoaded)
            {
                switch (vmodel.FunctionKey)
                {
                    case "F1":
                        if (BackButton.IsVisible)
                            BackButton_Clicked(null, null);
                        break;

                    case "F2":
                        if (SwitchButton.IsVisible)
                            SwitchButton_Clicked(null, null);
                        break;

                    case "F4":
                        if (CopyButton.IsVisible)
                            CopyButton_Clicked(null, null);
                        break;

                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// イベントハンドラ設定
    /// </summary>
    private void SetEventHandler()
    {
        // Buttons and their caption labels, through tap recognizers, call the same handlers, so a
        // tap on either behaves the same.
        this.BackButton.Clicked += BackButton_Clicked;
        this.SwitchButton.Clicked += SwitchButton_Clicked;
        this.CopyButton.Clicked += CopyButton_Clicked;

        TapGestureRecognizer tgr = new TapGestureRecognizer();
        tgr.Tapped += BackButton_Clicked;
        this.BackLabel.GestureRecognizers.Add(tgr);

        TapGestureRecognizer tgr2 = new TapGestureRecognizer();
        tgr2.Tapped += SwitchButton_Clicked;
        this.SwitchLabel.GestureRecognizers.Add(tgr2);

        TapGestureRecognizer tgr3 = new TapGestureRecognizer();
        tgr3.Tapped += CopyButton_Clicked;
        this.CopyLabel.GestureRecognizers.Add(tgr3);

        // マルチから変更時(21/12/06)
        if (this.operatingMode == StockDetailPage.Mode.Select
            || this.operatingMode == StockDetailPage.Mode.SelectIncludeQuantity
            || this.operatingMode == StockDetailPage.Mode.SelectGeneralChange)
        {
            this.DetailCollectionView.SelectionChanged += OnCollectionViewSelectionChanged;
            this.DetailCollectionView.ItemFocusChanged += OnCollectionViewItemFocusChanged;
        }
    }

    /// <summary>
    /// リストビュー残り閾値到達時のイベントハンドラー
    /// </summary>
    public void OnCollectionViewRemainingItemsThresholdReached(object sender, EventArgs e)
    {    
        // Each firing asks addDisplayRow for the next batch; repeated firings are dropped by its
        // guard.
        addDisplayRow();
    }
    /// <summary>
    /// 画面の戻るボタン押下時に遷移を拒否する
    /// </summary>
    /// <returns></returns>
    protected override bool OnBackButtonPressed() { return true; }

    #region " ボタン処理 "

    /// <summary>
    /// 戻るボタン処理
    /// </summary>
    /// <param name="sender">イベント発生元オブジェクト</param>
    /// <param name="e">引き渡しイベントデータ</param>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        // Unsubscribes before routing, so no further function key reaches this page while it
        // leaves.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// F2ボタン処理
    /// </summary>
    /// <param name="sender">イベント発生元オブジェクト</param>
    /// <param name="e">引き渡しイベントデータ</param>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_InputChange");
    }

    /// <summary>
    /// F4ボタン処理
    /// </summary>
    /// <param name="sender">イベント発生元オブジェクト</param>
    /// <param name="e">引き渡しイベントデータ</param>
    private void CopyButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_InputCompleted");
    }

    /// <summary>
    /// 入力完了・自動出荷引当処理
    /// </summary>
    /// <param name="element">フォーカス位置</param>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // isPageStatusUpdate stays true for the whole dispatch and is reset in finally. The
            // auto-logout timer is restarted after every button or key action, even one that
            // failed.
            vcHelper.isPageStatusUpdate = true;

            switch (pageStatus)
            {
                // 在庫WⅡ・Ⅲ
                case PageStatus.StockBrowse:
                    StockBrowseOperation(element);
                    break;

                default:
                    // None
                    break;
            }
        }
        catch (Exception ex)
        {
            // Errors at this level keep the page open, because closePage is false.
            ExceptionHandling(ex, false);
        }
        finally
        {
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }
    #endregion " ボタン処理 "


    #endregion " プライベートメソッド "

    /// <summary>
    /// 在庫参照トランザクション処理
    /// </summary>
    /// <param name="element">IFKEY</param>
    private void StockBrowseOperation(string element)
    {
        try
        {
            // Copy and Back first ask vcHelper.IsEnabledNextEvent and do nothing when it refuses;
            // the F2 toggle skips that check.
            if (element == "EL_InputCompleted" || element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }

            switch (element)
            {
                // Checks run in order and the first failure throws: no selection, then a
                // consignment location. For SelectGeneralChange it then checks lot or location
                // values the page's warehouse does not use, and an unreserved quantity of zero or
                // less. Required lots are checked last.
                case "EL_InputCompleted":
                    if (selectedStock == null)
                    {
                        throw new Exception("在庫が選択されていません。");
                    }
                    if (selectedStock.Location.IsConsignment)
                    {
                        throw new Exception(selectedStock.Location + "の在庫は" + (operatingMode == Mode.SelectGeneralChange ? "指定" : "転記") + "できません。");
                    }
                    if (operatingMode == Mode.SelectGeneralChange)
                    {
                        // These exceptions carry ErrCode names as their message, which
                        // ExceptionHandling turns into the matching text through ErrInfo.Code.
                        if ((!CommonFunc.UseLot1(warehouse, vmodel.SystemSettings) && selectedStock.Lot != "") ||
                            (!CommonFunc.UseLot2(warehouse, vmodel.SystemSettings) && selectedStock.Lot2 != "")) {
                            throw new Exception(ErrInfo.ErrCode.NOT_USE_LOT_DATA.ToString());
                        }
                        if (!CommonFunc.UseLocation(warehouse, vmodel.SystemSettings) && ((Code)selectedStock.Location.LocationCode).CodeValue != "")
                        {
                            throw new Exception(ErrInfo.ErrCode.NOT_USE_LOC_DATA.ToString());
                        }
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
                                var checkResult = CommonFunc.CheckLotRequired(selectedStock.Article.Lot1Required, selectedStock.Lot, LotID.Lot1);
                                if (checkResult != "") throw new Exception(checkResult);
                            }
                            /// Lot2のチェック
                            if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                var checkResult = CommonFunc.CheckLotRequired(selectedStock.Article.Lot2Required, selectedStock.Lot2, LotID.Lot2);
                                if (checkResult != "") throw new Exception(checkResult);
                            }
                        }
                    }
                    /// Mode.SelectIncludeQuantity（数量転記あり）, Mode.SelectGeneralChange（移動+状態変更）の場合、残数がある場合にポップアップを表示する
                    if (operatingMode == Mode.SelectIncludeQuantity || operatingMode == Mode.SelectGeneralChange)
                    {
                        // A confirmation is needed only when existing quantities are shown and
                        // differ from the unreserved ones. For example, existing 10 with
                        // unreserved 7 asks first, and the hand-off then happens inside the dialog
                        // callback.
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
                            // The break skips the direct hand-off below, so the stock is passed on
                            // only once, from the dialog.
                            break;
                        }
                    }
                    // The hand-off runs on the main thread. SelectGeneralChange stores the stock
                    // under Q_Stock2, opens GeneralChangePage and removes this page from the
                    // stack; the other modes store it under Q_Stock for the caller and go back.
                    vmodel.BeepOK();
                    _ = Task.Run(() =>
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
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
                        return;
                    });
                    break;
                case "EL_InputChange":
                    // Passes the current flag, so each F2 press flips between existing and
                    // unreserved quantities.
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
        // This branch shows existing quantities under the theme-coloured header. The else branch
        // shows unreserved quantities under a highlight header with a prefixed heading.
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
            QuantityTitleLabel.Text = ItemName.Instance[Items.ExistingQuantity];

            // Only rows already loaded are switched here; rows added later take the flag in
            // createNewItem.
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
            QuantityTitleLabel.Text = "(残)" + ItemName.Instance[Items.ExistingQuantity];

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
        // Builds a title and message, and lets the helper fill both for exceptions it handles
        // itself. Otherwise it uses the inner exception's message when there is one.
        string errTitle = "エラー";
        string errMessage = "";
        ErrInfo errInfo = new ErrInfo();
        // VCHelperクラスに独自で処理している例外の処理を行ってもらう
        if (!vcHelper.GetErrorMessage(ex, ref errTitle, ref errMessage))
        {
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        // 独自のエラー処理を記述する場合
        ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
        if (errCode != ErrInfo.ErrCode.NONE)
        {
            errMessage = errInfo.Message(errCode);
        }

        /// エラーメッセージ表示
        vcHelper.ShowErrorMessage(errTitle, errMessage, async () =>
        {
            // Session conflicts, recognised by their message text, go to LogoutPage instead of
            // closing the page.
            if (errMessage.Contains("複数同時にログインすることはできません。") ||
                errMessage.Contains("他の端末からログアウトされた可能性があります。"))
            {
                /// アプリケーションの初期化処理を促す
                await Navigation.PushAsync(new LogoutPage(), false);
            }
            else
            {
                // Validation messages from StockBrowseOperation, including the consignment text
                // built there, never close the page, so another row can be picked. Other errors
                // close it only when closePage is set.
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
        // The title depends on the mode, and for SelectGeneralChange also on whether the warehouse
        // uses locations.
        if (operatingMode == Mode.SelectGeneralChange)
        {
            TitleLabel.Text = (CommonFunc.UseLocation(warehouse, vmodel.SystemSettings) ? "移動＆" : "") + "在庫状態変更";
        }
        else
        {
            TitleLabel.Text = "在庫参照（詳細）";
        }

        QuantityTitleLabel.Text = ItemName.Instance[Items.ExistingQuantity];

        /// 商品第1ロット項目名 と 商品第2ロット項目名 と ロケーション項目名
        string lot1Text = "";
        string lot2Text = "";
        string locationText = "";
        // The headings follow the same branches as createNewItem's column filling, so a single lot
        // without locations is labelled in the location column.
        if (CommonFunc.UseLocation(warehouse, vmodel.SystemSettings))
        {
            if (CommonFunc.UseLot1(warehouse, vmodel.SystemSettings))
            {
                lot1Text = ItemName.Instance[Items.Lot];
                lot2Text = CommonFunc.UseLot2(warehouse, vmodel.SystemSettings) ? ItemName.Instance[Items.Lot2] : "";
            }
            else if(CommonFunc.UseLot2(warehouse, vmodel.SystemSettings))
            {
                lot1Text = ItemName.Instance[Items.Lot2];
            }
            locationText = ItemName.Instance[Items.Location];
        }
        else
        {
            if (CommonFunc.UseLot1(warehouse, vmodel.SystemSettings) && CommonFunc.UseLot2(warehouse, vmodel.SystemSettings))
            {
                lot1Text = ItemName.Instance[Items.Lot];
                lot2Text = ItemName.Instance[Items.Lot2];
            }
            else if(CommonFunc.UseLot1(warehouse, vmodel.SystemSettings))
            {
                locationText = ItemName.Instance[Items.Lot];
            }
            else if (CommonFunc.UseLot2(warehouse, vmodel.SystemSettings))
            {
                locationText = ItemName.Instance[Items.Lot2];
            }
        }
        // With no lot headings, both lot title labels are hidden, and nothing in this page makes
        // them visible again.
        if (lot1Text == "" && lot2Text == "")
        {
            Lot1TitleLabel.IsVisible = Lot2TitleLabel.IsVisible = false;
        }
        Lot1TitleLabel.Text = lot1Text;
        Lot2TitleLabel.Text = lot2Text;
        LocationTitleLabel.Text = locationText;

        // Only the copy caption differs for the general-change mode; the button's action is the
        // same.
        CopyLabel.Text = operatingMode == Mode.SelectGeneralChange ? "決定" : "転記";

        // The footer pairs get their background colours from the helper with 1, 2 and 4, matching
        // the F1, F2 and F4 keys that trigger them.
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(CopyButton, CopyLabel, 4);
    }

    /// <summary>
    /// 在庫検索
    /// </summary>
    /// <param name="articleBarcode">商品バーコード</param>
    /// <param name="warehouseCode">倉庫コード</param>
    /// <returns></returns>
    private StockSearchResult SearchStock(string articleBarcode, string warehouseCode)
    {
        // Builds a new local condition, leaving the page's stockSerchCondition field untouched.
        StockSearchCondition stockSerchCondition = new StockSearchCondition();
        stockSerchCondition.Warehouse.Code.CodeValue = warehouseCode;
        // 301 is one above the 300-row display cap, so ActivityInit can tell that rows were cut.
        stockSerchCondition.MaxRecordCount = 301;
        stockSerchCondition.ArticleBarcodeEqual = new(articleBarcode);
        // A blocking API call, invoked only from the background task in ActivityInit.
        return ZSAPIAccess.Stock_Search(vmodel.LoginStatus, stockSerchCondition, vmodel.SystemSettings);
    }

    /// <summary>
    /// CollectionViewの選択行更新イベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Selection mode is single, so only the first selected item matters.
        var curr = e.CurrentSelection.FirstOrDefault();
        if (curr != null)
        {
            StockDetailItem? selectedItem = curr as StockDetailItem;
            // selectedItem.Index is the row's position in ssResult.Results, set in createNewItem.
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
            // e.Index is a position in StockDetailItems; a negative value means there is no target
            // and is ignored.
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
        // The page has no entry field, so there is no current input.
        InputView inputView = null;
        return inputView;
    }

    /// <summary>
    /// バーコードの振分け先を取得します
    /// </summary>
    /// <returns></returns>
    public ScannerTargetItem GetScannerTargetItem()
    {
        // Scans go to the default target, since the page takes no typed input.
        return ScannerTargetItem.Default;
    }


    /// <summary>
    /// 一つ前の画面に戻る処理
    /// </summary>
    private void PopAsync()
    {
        // Releases the rows, the result and the selection before navigation, so the page holds no
        // stock data once it leaves the stack.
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

        DetailCollectionView.Dispose();
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();

        // Pops without animation.
        Navigation.PopAsync(false);
    }

    /// <summary>
    /// AfterDisappearing lets the opener run code each time the page disappears, including when
    /// GeneralChangePage is pushed over it.
    /// </summary>
    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        AfterDisappearing?.Invoke();
    }

    private sealed partial class StockDetailItemTemplate
    {
        /// <summary>
        /// テンプレートの親要素（リソースを探す順）
        /// </summary>
        internal object[] parentValues;

        /// <summary>
        /// Builds one row inside a fresh NameScope: a warehouse line, an article grid with three
        /// text rows and an image spanning them on the right, and a stock grid below.
        /// </summary>
        internal object LoadDataTemplate()
        {
            // Sizes and margins are read from resources for every row built; a missing key makes
            // GetResource throw KeyNotFoundException.
            double textSizeSmall = GetResource<double>("StockBrowse_TextSize_Small");
            double textSizeMedium = GetResource<double>("StockBrowse_TextSize_Medium");
            double textSizeLarge = GetResource<double>("StockBrowse_TextSize_Large");
            double textSizeXLarge = GetResource<double>("StockBrowse_TextSize_XLarge");
            double marginHorizontalSmall = GetResource<double>("Control_Margin_Horizontal_Small");
            double marginHorizontalLarge = GetResource<double>("Control_Margin_Horizontal_Large");
            double marginVerticalSmall = GetResource<double>("Control_Margin_Vertical_Small");
            double marginVerticalMedium = GetResource<double>("Control_Margin_Vertical_Medium");

            StackLayout stackLayout = new StackLayout();
            INameScope nameScope = new NameScope();
            NameScope.SetNameScope(stackLayout, nameScope);

            Label warehouseLabel = new Label
            {
                FontSize = textSizeMedium,
                Margin = new Thickness(marginHorizontalLarge, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            RegisterName(nameScope, "WarehouseLabelTemplete", warehouseLabel);
            warehouseLabel.SetBinding(Label.TextProperty, "Warehouse");
            warehouseLabel.SetBinding(VisualElement.IsVisibleProperty, "WarehouseVisible");
            stackLayout.Children.Add(warehouseLabel);

            Grid articleInfoGrid = new Grid
            {
                RowSpacing = 0.0,
                ColumnSpacing = 0.0,
                RowDefinitions = new RowDefinitionCollection(
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Star)),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
            };
            RegisterName(nameScope, "ArticleInfoGridTemplete", articleInfoGrid);
            articleInfoGrid.SetBinding(VisualElement.IsVisibleProperty, "ArticleInfoVisible");

            Label keyCodeLabel = new Label
            {
                FontSize = textSizeMedium,
                Margin = new Thickness(marginHorizontalLarge, marginVerticalMedium, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Start,
            };
            RegisterName(nameScope, "KeyCodeLabelTemplete", keyCodeLabel);
            Grid.SetRow(keyCodeLabel, 0);
            Grid.SetColumn(keyCodeLabel, 0);
            keyCodeLabel.SetBinding(Label.TextProperty, "KeyCode");
            articleInfoGrid.Children.Add(keyCodeLabel);

            Label articleCodeLabel = new Label
            {
                FontSize = textSizeMedium,
                Margin = new Thickness(marginHorizontalLarge, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Start,
            };
            RegisterName(nameScope, "ArticleCodeLabelTemplete", articleCodeLabel);
            Grid.SetRow(articleCodeLabel, 1);
            Grid.SetColumn(articleCodeLabel, 0);
            articleCodeLabel.SetBinding(Label.TextProperty, "ArticleCode");
            articleCodeLabel.SetBinding(VisualElement.IsVisibleProperty, "ArticleCodeVisible");
            articleInfoGrid.Children.Add(articleCodeLabel);

            Label articleNameLabel = new Label
            {
                FontSize = textSizeMedium,
                LineBreakMode = LineBreakMode.TailTruncation,
                Margin = new Thickness(marginHorizontalLarge, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Start,
            };
            RegisterName(nameScope, "ArticleNameLabelTemplete", articleNameLabel);
            Grid.SetRow(articleNameLabel, 2);
            Grid.SetColumn(articleNameLabel, 0);
            articleNameLabel.SetBinding(Label.TextProperty, "ArticleName");
            articleNameLabel.SetBinding(Label.MaxLinesProperty, "ArticleNameMaxLines");
            articleInfoGrid.Children.Add(articleNameLabel);

            // The cached image loads the URL bound as ArticleImage, which comes from the same
            // GetArticleImageURL call whose results ActivityInit passes to GetCashImage.
            CachedImage articleImageView = new CachedImage();
            RegisterName(nameScope, "ArticleImageViewTemplete", articleImageView);
            articleImageView.SetBinding(CachedImage.SourceProperty, "ArticleImage");

            Border articleBorder = new Border
            {
                WidthRequest = GetResource<double>("ItemImage_Width"),
                HeightRequest = GetResource<double>("ItemImage_Height"),
                Margin = new Thickness(marginHorizontalSmall, marginVerticalMedium, marginHorizontalLarge, 0),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                Content = articleImageView,
            };
            RegisterName(nameScope, "ArticleBorderTemplete", articleBorder);
            // The image border has a fixed size from the ItemImage resources and spans all three
            // article rows in the Auto-width right column.
            Grid.SetRow(articleBorder, 0);
            Grid.SetColumn(articleBorder, 1);
            Grid.SetRowSpan(articleBorder, 3);
            articleBorder.SetBinding(VisualElement.IsVisibleProperty, "ArticleImageVisible");
            articleInfoGrid.Children.Add(articleBorder);

            stackLayout.Children.Add(articleInfoGrid);

            // Five star columns in the ratio 6:1:3:2:2 (14 parts). Lot 1 spans columns 0 and 1 and
            // lot 2 spans columns 2 to 4, 7/14 each; location takes 6/14, quantity 4/14, and unit
            // and status 2/14 each.
            Grid stockInfoGrid = new Grid
            {
                RowSpacing = 0.0,
                ColumnSpacing = 0.0,
                RowDefinitions = new RowDefinitionCollection(
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(6.0, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(1.0, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(3.0, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(2.0, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(2.0, GridUnitType.Star))),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
            };
            RegisterName(nameScope, "StockInfoGridTemplete", stockInfoGrid);

            Label lot1Label = new Label
            {
                FontSize = textSizeMedium,
                Margin = new Thickness(marginHorizontalLarge, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center,
            };
            RegisterName(nameScope, "Lot1LabelTemplete", lot1Label);
            Grid.SetRow(lot1Label, 0);
            Grid.SetColumn(lot1Label, 0);
            Grid.SetColumnSpan(lot1Label, 2);
            lot1Label.SetBinding(Label.TextProperty, "Lot1");
            lot1Label.SetBinding(VisualElement.IsVisibleProperty, "Lot1Visible");
            stockInfoGrid.Children.Add(lot1Label);

            Label lot2Label = new Label
            {
                Margin = new Thickness(marginHorizontalSmall, 0, 0, 0),
                FontSize = textSizeMedium,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center,
            };
            RegisterName(nameScope, "Lot2LabelTemplete", lot2Label);
            Grid.SetRow(lot2Label, 0);
            Grid.SetColumn(lot2Label, 2);
            Grid.SetColumnSpan(lot2Label, 3);
            lot2Label.SetBinding(Label.TextProperty, "Lot2");
            lot2Label.SetBinding(VisualElement.IsVisibleProperty, "Lot2Visible");
            stockInfoGrid.Children.Add(lot2Label);

            // The location is placed in a Span, so its bound background colour (the
            // standard-location tint) applies to the text run.
            Span locationSpan = new Span
            {
                FontFamily = "OpenSansRegular",
            };
            locationSpan.SetBinding(Span.TextProperty, "Location");
            locationSpan.SetBinding(Span.BackgroundColorProperty, "LocationBackGround");
            FormattedString locationText = new FormattedString();
            locationText.Spans.Add(locationSpan);

            Label locationLabel = new Label
            {
                FontSize = textSizeLarge,
                Margin = new Thickness(marginHorizontalLarge, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                IsVisible = true,
                FormattedText = locationText,
            };
            RegisterName(nameScope, "LocationLabelTemplete", locationLabel);
            Grid.SetRow(locationLabel, 1);
            Grid.SetColumn(locationLabel, 0);
            stockInfoGrid.Children.Add(locationLabel);

            // The unreserved and existing quantity labels share one cell, and their visibility
            // bindings let only one show at a time.
            Label quantityLabel = new Label
            {
                FontSize = textSizeXLarge,
                Padding = new Thickness(marginHorizontalSmall, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            RegisterName(nameScope, "QuantityLabelTemplete", quantityLabel);
            Grid.SetRow(quantityLabel, 1);
            Grid.SetColumn(quantityLabel, 1);
            Grid.SetColumnSpan(quantityLabel, 2);
            quantityLabel.SetBinding(Label.TextProperty, "UnreservedQuantity");
            quantityLabel.SetBinding(VisualElement.IsVisibleProperty, "UnreservedQuantityVisible");
            stockInfoGrid.Children.Add(quantityLabel);

            Label existingQuantityLabel = new Label
            {
                FontSize = textSizeXLarge,
                Padding = new Thickness(marginHorizontalSmall, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            RegisterName(nameScope, "QuantityLabelTemplete2", existingQuantityLabel);
            Grid.SetRow(existingQuantityLabel, 1);
            Grid.SetColumn(existingQuantityLabel, 1);
            Grid.SetColumnSpan(existingQuantityLabel, 2);
            existingQuantityLabel.SetBinding(Label.TextProperty, "ExistingQuantity");
            existingQuantityLabel.SetBinding(VisualElement.IsVisibleProperty, "ExistingQuantityVisible");
            stockInfoGrid.Children.Add(existingQuantityLabel);

            Label unitLabel = new Label
            {
                FontSize = textSizeSmall,
                Padding = new Thickness(marginHorizontalSmall, 0, 0, marginVerticalSmall),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.Center,
            };
            RegisterName(nameScope, "UnitLabelTemplete", unitLabel);
            Grid.SetRow(unitLabel, 1);
            Grid.SetColumn(unitLabel, 3);
            unitLabel.SetBinding(Label.TextProperty, "Unit");
            unitLabel.SetBinding(VisualElement.IsVisibleProperty, "UnitVisible");
            stockInfoGrid.Children.Add(unitLabel);

            Label stockStatusLabel = new Label
            {
                FontSize = textSizeSmall,
                Margin = new Thickness(0, 0, marginHorizontalSmall, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            RegisterName(nameScope, "StockStatusLabelTemplete", stockStatusLabel);
            Grid.SetRow(stockStatusLabel, 1);
            Grid.SetColumn(stockStatusLabel, 4);
            stockStatusLabel.SetBinding(Label.TextProperty, "StockStatus");
            stockStatusLabel.SetBinding(VisualElement.BackgroundColorProperty, "StockStatusBackGround");
            stockStatusLabel.SetBinding(VisualElement.IsVisibleProperty, "StockStatusVisible");
            stockInfoGrid.Children.Add(stockStatusLabel);

            // The separator sits in the third row and spans all five columns under each row.
            BoxView separator = new BoxView
            {
                HeightRequest = 1.0,
                Margin = new Thickness(marginHorizontalSmall, marginVerticalSmall, marginHorizontalSmall, 0),
                Color = GetResource<Color>("material_grey_300"),
                VerticalOptions = LayoutOptions.End,
            };
            Grid.SetRow(separator, 2);
            Grid.SetColumn(separator, 0);
            Grid.SetColumnSpan(separator, 5);
            stockInfoGrid.Children.Add(separator);

            stackLayout.Children.Add(stockInfoGrid);
            // 行が表示された（行に明細が付いた）ことを明細に記録する（一行目選択の待ち合わせ用）
            stackLayout.BindingContextChanged += (s, e) =>
            {
                if (stackLayout.BindingContext is StockDetailItem item) item.TopRowFocus = true;
            };
            return stackLayout;
        }

        /// <summary>
        /// Registers the element under its name, and sets StyleId to that name when none is set.
        /// </summary>
        private static void RegisterName(INameScope nameScope, string name, Element element)
        {
            nameScope.RegisterName(name, element);
            if (element.StyleId == null)
            {
                element.StyleId = name;
            }
        }

        /// <summary>
        /// Searches each parent's own Resources in order, then the application's; the cast throws
        /// if the stored value is not of type T.
        /// </summary>
        private T GetResource<T>(string key)
        {
            foreach (object parent in parentValues)
            {
                if (parent is VisualElement provider
                    && provider.Resources.TryGetValue(key, out object value))
                {
                    return (T)value;
                }
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
            {
                return (T)appValue;
            }

            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}



// 在庫参照（詳細）

