using CommunityToolkit.Maui.Views;
using System.Collections.ObjectModel;
using System.ComponentModel;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Display;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Reception;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Arrival;
using MelleLix.ZaikoSuite.Maui.Views.Article;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using MelleLix.ZaikoSuite.Framework.Definition;
using ZSDataModel.Json;
using MelleLix.ZaikoSuite.DataModel.Database;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.DataModel.CirrusExRel;
using System.Net.Http.Json;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using MemoryToolkit.Maui;
using ZSDataModel.Json.Picking;
using ZSDataModel.Network;
using MelleLix.ZaikoSuite.DataModel.Stock.OrderList;
using static Microsoft.Maui.ApplicationModel.Permissions;
using static MelleLix.ZaikoSuite.Maui.Common.Logger;
using static ZSDataModel.Json.JsonDataModel;
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using static MelleLix.ZaikoSuite.Maui.Views.Stock.StockBrowseFunc;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock;

public partial class StockDetailPage : MelleLix.ZaikoSuite.Maui.UIControls.IBasePage
{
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
        // The constructor binds to the shared CommonViewModel singleton and subscribes to its
        // PropertyChanged, so the handler outlives this page until BackButton_Clicked unsubscribes
        // it; any other exit path leaves the subscription attached.
        this.InitializeComponent();
        this.vmodel = CommonViewModel.Instance;

        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        operatingMode = mode;

        // Loaded fires again each time the page is re-shown; the first time wires handlers and
        // loads data, and any later Loaded pops the page instead of loading it twice.
        Loaded += (_, _) =>
        {
            if (isLoaded == false)
            {
                SetEventHandler();
                vcHelper.ViewLoaded();
                ActivityInit();
                isLoaded = true;
            }
            else
            {
                // A second Loaded means the page came back into view after navigating away, and it
                // is popped rather than re-initialised, so handlers and gesture recognisers are
                // never added twice.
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
            // Only the selection modes allow a row to be picked; clearing the shared "Q_Stock"
            // entry first means a stale selection from an earlier visit cannot be read as this
            // visit's result.
            if (operatingMode == StockDetailPage.Mode.Select || operatingMode == StockDetailPage.Mode.SelectIncludeQuantity || operatingMode == StockDetailPage.Mode.SelectGeneralChange)
            {
                vmodel.MasterDict["Q_Stock"] = null;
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

            // StockBrowseActivation runs before the labels are set from the article or search
            // result, so the code below can override what it sets up.
            StockBrowseActivation();

            // 商品再表示時は倉庫と商品も設定
            if (vmodel.MasterDict["Q_Article"] is not null)
            {
                if (vmodel.MasterDict["Q_Warehouse"] is not null)
                    warehouse = vmodel.MasterDict["Q_Warehouse"] as Warehouse;
                else
                    warehouse = vmodel.LoginStatus.Warehouse.Clone() as Warehouse;

                WarehouseLabel.Text = warehouse.ToString();
                article = vmodel.MasterDict["Q_Article"] as DataModel.Master.Article;
            }
            else
            {
                // Both dictionary entries are expected to be set by the caller in this branch; a
                // null condition throws at the CodeValue check below and is reported by the outer
                // catch.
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

                    // With no warehouse in the condition, rows can come from several warehouses,
                    // so the header label is hidden and each row shows its own warehouse instead.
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

                    // An empty barcode condition means the result can span several articles, so
                    // the single-article header is hidden and the article is shown per row
                    // instead.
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

            SetUIItems();

            // ベース商品表示分
            if (!detailDisplayArticle)
            {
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

                // An empty label collapses its row, so a single space keeps the layout height
                // fixed.
                if (KeyCodeLabel.Text == "")
                    KeyCodeLabel.Text = " "; // 行の高さ確保のため半角スペース

                if (ArticleCodeLabel.Text == "")
                    ArticleCodeLabel.Text = " "; // 行の高さ確保のため半角スペース

                // 商品画像
                var imageURL = CommonFunc.GetArticleImageURL(article);
                if (vmodel.SystemSettings.SearchConditionShowPicture && imageURL != "")
                {
                    ArticleNameLabel.MaxLines = 4;
                    ArticleBorder.IsVisible = true;
                    ArticleImage.IsVisible = true;
                    ArticleImage.Source = imageURL;
                }

                ArticleNameLabel.Text = article.ShortNameOrCombinedName;
            }

            // The indicator is hidden in the background task's finally block, not at the end of
            // this method, because loading continues after the method returns.
            ps.ShowIndicator(this);

            // Searching runs off the UI thread; every change to controls or the bound collection
            // inside is marshalled back through MainThread.
            _ = Task.Run(async () =>
            {
                try
                {
                    // 在庫全件取得
                    if (vmodel.MasterDict["Q_Article"] is not null)
                    {
                        // SearchStock runs only on the article re-display path; on the other path
                        // ssResult is the stored search result, and if that was null the
                        // ResultCount check below throws and reaches the catch.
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
                            // At most 300 rows are kept, and the count turns red to show the list
                            // was truncated. For example, 345 results leave 45 over,
                            // RemoveRange(300, 45) drops indexes 300 to 344, and the label reads
                            // "300件". This relies on ResultCount tracking Results.Count after the
                            // removal.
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
                                    // Image URLs for every kept row are collected without
                                    // duplicates and prefetched in the background, so rows added
                                    // later by scrolling can show cached images.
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
                                                OnCollectionViewItemFocusChanged(this, new CustomCollectionView.FocusChangedEventArgs(topRow, true));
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
                    // The indicator is also hidden here before the error is shown, so the error
                    // message is not covered by the indicator; the finally block hides it again.
                    ps.HydeIndicator();

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ExceptionHandling(ex, true);
                    });
                }
                finally
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ps.HydeIndicator();
                    });
                }
            });

            // A fresh InventorySlipDetail is set right after the background task starts, without
            // waiting for the search to finish.
            vcHelper.resultDetail = new InventorySlipDetail();

        }
        catch (Exception ex)
        {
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
            // The guard returns early when all rows are shown or a batch is already loading. The
            // threshold event can fire repeatedly while scrolling, and without it the same range
            // would be appended twice.
            if (displayCount >= ssResult.ResultCount || isAddRow)
                return;

            isAddRow = true;

            _ = Task.Run(() =>
            {
                try
                {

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
                    // The busy flag clears only after a 1 s delay on the main thread, which gives
                    // the appended rows time to render before another threshold event can start a
                    // new batch.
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
        StockDetailItem detailItem = new StockDetailItem();
        detailItem.Index = index;

        // The per-row warehouse and article columns appear only when the header could not show a
        // single warehouse or article.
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

            detailItem.KeyCode = vmodel.SystemSettings.ArticleCodeInputSearch ? stock.Article.ArticleCode.CodeValue : stock.Article.Barcode.CodeValue;
            detailItem.ArticleCode = vmodel.SystemSettings.ArticleCodeInputSearch ? stock.Article.Barcode.CodeValue : stock.Article.ArticleCode.CodeValue;

            if (detailItem.KeyCode == "")
                detailItem.KeyCode = " "; // 行の高さ確保のため半角スペース

            if (detailItem.ArticleCode == "")
                detailItem.ArticleCode = " "; // 行の高さ確保のため半角スペース

            detailItem.ArticleCodeVisible = vmodel.SystemSettings.DisplayArticleCode;
            detailItem.ArticleName = stock.Article.ShortNameOrCombinedName;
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

        if (!lotVisible)
        {
            detailItem.Lot1Visible = false;
            detailItem.Lot2Visible = false;
        }

        // Empty values become a single space so the cells keep their row height, the same as the
        // header labels.
        if (lot1 == "")
            lot1 = " ";

        if (lot2 == "")
            lot2 = " ";

        if (location == "")
            location = " ";

        detailItem.Lot1 = lot1;
        detailItem.Lot2 = lot2;
        detailItem.Location = location;
        detailItem.UnreservedQuantity = stock.UnreservedQuantity.ToString();
        // Both quantities are filled in, and isUndoneQtyDisp decides which one is visible; rows
        // built after a toggle follow the current setting.
        detailItem.UnreservedQuantityVisible = isUndoneQtyDisp;
        detailItem.ExistingQuantity = stock.ExistingQuantity.ToString();
        detailItem.ExistingQuantityVisible = !isUndoneQtyDisp;
        detailItem.Unit = stock.Article.Unit;
        detailItem.UnitVisible = true;

        var status = stock.Status;
        detailItem.StockStatus = status.ToString();
        detailItem.StockStatusVisible = StockStatusTitleLabel.Text != "";

        // Status code "00" gets no colour; any other status is painted with its own RGB values.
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
        Application app = Application.Current;

        if (e.PropertyName == "FunctionKey")
        {
            // The view model is shared by all pages, so a function key is acted on only when this
            // page is the shell's current page and has finished loading. Each key works only while
            // its button is visible, which matches what a tap could do.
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
        // Unsubscribing before the state update stops later function keys from reaching this page
        // once it is leaving.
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
            // The flag is set for the whole state update and reset in finally, so it is cleared
            // even when the operation throws. The auto-logout timer is also restarted after every
            // button action.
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
}
