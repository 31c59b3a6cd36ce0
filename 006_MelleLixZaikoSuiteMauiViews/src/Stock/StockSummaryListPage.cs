/*
 * Shows the stock summaries held on the shared CommonViewModel as a list built in code, lets the
 * user open one entry, and lets the user go back. On the first Loaded event, setup runs once:
 * title, footer, handlers, then dispStockSummaryList. That method copies the view model's list on
 * a worker thread, caps it at 300 entries, fills the first 20 rows on the main thread and can
 * prefetch distinct article images. Further rows are added 50 at a time by addDisplayRow as the
 * CollectionView nears its end. Function keys and key data arrive through the view model's
 * PropertyChanged. The back button, the back label and F1 all lead through BackButton_Clicked to
 * PopAsync, which detaches handlers before popping the page.
 */
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using FFImageLoading.Maui;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock;

public partial class StockSummaryListPage : ContentPage
{
    /// <summary>
    /// Created on the first Loaded event and used for the footer colour, key forwarding, image
    /// caching, error handling and view load and unload notifications.
    /// </summary>
    private VCHelper vcHelper;
    private PlatformService ps;
    private CommonViewModel vmodel;
    /// <summary>
    /// Set only after the one-time setup in the Loaded handler succeeds; Vmodel_PropertyChanged
    /// ignores events until then.
    /// </summary>
    private bool isLoaded = false;

    /// <summary>
    /// Rows bound to DetailCollectionView; it grows as pages are appended and never holds more rows
    /// than the capped result list.
    /// </summary>
    public ObservableCollection<StockSummaryItem> StockSummaryItems { get; set; } = new ObservableCollection<StockSummaryItem>();

    /// <summary>
    /// Private copy of the view model's StockSummaryList, trimmed to at most 300 entries; rows are
    /// built from it by index, and PopAsync clears it.
    /// </summary>
    List<StockSummary> stockSummarySearchResultList;


    /// <summary>
    /// Keeps addDisplayRow from starting a second append while one is still queued on the main
    /// thread.
    /// </summary>
    private bool isAddRow = false;
    /// <summary>
    /// Number of rows meant to be shown: it starts at min(count, 20) and rises by 50 per append, up
    /// to the list size.
    /// </summary>
    private int displayCount;
    /// <summary>
    /// Exclusive end index of the rows already added to StockSummaryItems; the next append starts
    /// here.
    /// </summary>
    private int detailIndexTo;

    public StockSummaryListPage()
    {
        InitializeComponent();
        // Every row gets a fresh StockSummaryItemTemplate whose resource lookup starts at this
        // page, so page-level resources take precedence over application ones.
        DetailCollectionView.ItemTemplate = new DataTemplate(() => new StockSummaryItemTemplate { parentValues = new object[] { this } }.LoadDataTemplate());

        vmodel = CommonViewModel.Instance;
        // The view model is a shared instance, so this subscription stays unless removed;
        // BackButton_Clicked and PopAsync both remove it.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        this.BindingContext = vmodel;
        // Loaded can be raised more than once; isLoaded limits the setup below to the first
        // successful run.
        this.Loaded += (s, e) =>
        {
            try
            {
                if (!isLoaded)
                {
                    vcHelper = new VCHelper(this);
                    ps = vcHelper.PService;
                    SetUIItems();
                    SetEventHandler();
                    vcHelper.ViewLoaded();
                    isLoaded = true;
                }
            }
            catch (Exception ex)
            {
                // Setup failures are reported through the helper, with PopAsync passed as the
                // follow-up action.
                vcHelper.ExceptionHandling(ex, () => PopAsync());
            }
        };
    }

    private void SetUIItems()
    {
        TitleLabel.Text = "在庫参照（品目別）";

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);

        // Loading runs in the background, so SetUIItems returns before any rows exist.
        dispStockSummaryList();
    }

    private void dispStockSummaryList()
    {
        // Runs off the UI thread; only the list copy and the empty check happen here, and every
        // control change is marshalled back with InvokeOnMainThreadAsync.
        Task.Run(async () =>
        {
            try
            {
                // ToList makes a new list, so the RemoveRange below trims this copy and leaves
                // vmodel.StockSummaryList untouched.
                stockSummarySearchResultList = vmodel.StockSummaryList.Select(x => x).ToList();
                if (stockSummarySearchResultList.Count == 0)
                {
                    // An empty result is reported as an ApplicationException through the catch
                    // below, and the existing rows and counter are left as they were.
                    throw new ApplicationException("該当する在庫はありません");
                }
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    StockSummaryItems.Clear();

                    //表示件数が300件以上の場合は、300件に減らしてメッセージを表示
                    int exceedingDataCount = stockSummarySearchResultList.Count() - 300;
                    // Example: 430 results give 130 extra, and RemoveRange(300, 130) keeps entries
                    // 0 to 299, so the counter shows 300 in the red colour. With 300 or fewer
                    // results nothing is removed and the colour is not changed.
                    if (exceedingDataCount > 0)
                    {
                        stockSummarySearchResultList.RemoveRange(300, exceedingDataCount);
                        CounterLabel.TextColor = vmodel.GetResourceDictionaryColors("Red_Color");
                    }
                    CounterLabel.Text = stockSummarySearchResultList.Count.ToString() + "件";

                    // The first page has at most 20 rows: 430 results trimmed to 300 give 20, and
                    // 7 results give 7.
                    displayCount = Math.Min(stockSummarySearchResultList.Count, 20);

                    //画像ネット取得、キャッシュ処理
                    if (vmodel.SystemSettings.SearchConditionShowPicture)
                    {
                        // The prefetch runs on its own worker task, so this UI callback does not
                        // wait for it; it walks the whole trimmed list, not just the first page.
                        Task.Run(() =>
                        {
                            List<string> imageUrlList = new List<string>();
                            for (int displayIndex = 0; displayIndex < stockSummarySearchResultList.Count; displayIndex++)
                            {
                                StockSummary stockSummary = stockSummarySearchResultList[displayIndex];
                                var articleImageUrl = CommonFunc.GetArticleImageURL(stockSummary.Article);
                                // Empty URLs are skipped and each URL is collected once, so
                                // articles that share an image pass it to GetCashImage only once.
                                if (articleImageUrl != "" && !imageUrlList.Contains(articleImageUrl))
                                {
                                    imageUrlList.Add(articleImageUrl);
                                }
                            }

                            if (imageUrlList.Count > 0)
                            {
                                vcHelper.GetCashImage(imageUrlList);
                            }
                        });
                    }

                    int detailIndexFrom = 0;
                    // This local shadows the field of the same name; the field is updated only at
                    // the end, after the rows and ItemsSource are in place.
                    int detailIndexTo = displayCount;
                    for (int displayIndex = detailIndexFrom; displayIndex < detailIndexTo; displayIndex++)
                    {
                        StockSummary stockSummary = stockSummarySearchResultList[displayIndex];
                        var item = createNewItem(stockSummary);
                        StockSummaryItems.Add(item);
                    }

                    this.DetailCollectionView.ItemsSource = StockSummaryItems;
                    this.detailIndexTo = detailIndexTo;
                    // Resets the view to the top for the freshly loaded data.
                    this.DetailCollectionView.ScrollTo(0, 0);
                });
            }
            catch (Exception ex)
            {
                // Errors from the worker thread, including the empty-result exception, are handed
                // to the helper on the UI thread with no follow-up action.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    vcHelper.ExceptionHandling(ex, null);
                });
            }
        });
    }

    /// <summary>
    /// Builds the display row for one summary; it is called for the first page and for every
    /// appended page, in both cases inside a main-thread callback.
    /// </summary>
    private StockSummaryItem createNewItem(StockSummary stockSummary)
    {
        var item = new StockSummaryItem();
        item.StockSummary = stockSummary;
        item.Warehouse = stockSummary.Warehouse.ToString();

        var articleImageUrl = CommonFunc.GetArticleImageURL(stockSummary.Article);
        // The image is shown only when the article has a non-empty image URL and pictures are
        // enabled in the system settings; otherwise ArticleImageVisible keeps its default.
        if (articleImageUrl != "" && vmodel.SystemSettings.SearchConditionShowPicture)
        {
            item.ArticleImageVisible = true;
            item.ArticleImage = articleImageUrl;
        }

        // ArticleCodeInputSearch decides which code leads: when it is true, KeyCode is the article
        // code and the second line is the barcode; when it is false, the two swap.
        item.KeyCode = vmodel.SystemSettings.ArticleCodeInputSearch ? stockSummary.Article.ArticleCode.CodeValue : stockSummary.Article.Barcode.CodeValue;
        item.ArticleCode = vmodel.SystemSettings.ArticleCodeInputSearch ? stockSummary.Article.Barcode.CodeValue : stockSummary.Article.ArticleCode.CodeValue;
        // An empty code is shown as a single space rather than left empty.
        if (item.KeyCode == "") item.KeyCode = " ";
        if (item.ArticleCode == "") item.ArticleCode = " ";
        item.ArticleCodeVisible = vmodel.SystemSettings.DisplayArticleCode;

        item.ArticleName = stockSummary.Article.ShortNameOrCombinedName;
        // Rows with an image allow the name four lines and rows without one allow two; the
        // template binds this value to MaxLines with tail truncation.
        item.ArticleNameMaxLines = item.ArticleImageVisible ? 4 : 2;

        item.ExistingQuantity = stockSummary.ExistingQuantity.ToString();
        item.ArticleUnit = stockSummary.Article.Unit;
        return item;
    }

    /// <summary>
    /// Events are ignored unless this page is the AppShell's current page and setup has finished,
    /// so key presses do not act on this page while another page is in front.
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var mauiRoot = Application.Current;
        if (mauiRoot.MainPage is AppShell appShell)
        {
            if (appShell.CurrentPage == this && isLoaded)
            {
                switch (e.PropertyName)
                {
                    case nameof(vmodel.FunctionKey):
                        switch (vmodel.FunctionKey)
                        {
                            case "F1":
                                // F1 acts as the back button, but only while that button is
                                // visible; the handler does not read the null sender and args.
                                if (BackButton.IsVisible) { BackButton_Clicked(null, null); }
                                break;
                            case "F2":
                            case "F3":
                            case "F4":
                            default:
                                break;
                        }
                        break;
                    case nameof(vmodel.ReceivedKeyData):
                        // Raw key data is passed straight to the helper.
                        vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The back label gets a tap recognizer bound to the same handler as the button, so both behave
    /// alike; PopAsync removes both.
    /// </summary>
    private void SetEventHandler()
    {
        //画面下
        this.BackButton.Clicked += BackButton_Clicked;
        var gestureRecognizer = new TapGestureRecognizer();
        gestureRecognizer.Tapped += BackButton_Clicked;
        this.BackLabel.GestureRecognizers.Add(gestureRecognizer);
    }

    /// <summary>
    /// Leaving the page therefore goes only through BackButton_Clicked, F1 or the setup error path,
    /// and each of these ends in PopAsync's teardown.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        //このページから下の階層には戻らないようにしているのでtrue
        return true;
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        // Unsubscribing first stops further function-key events from reaching this page during
        // teardown; PopAsync unsubscribes again, which has no effect the second time.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        PopAsync();

        AutoLogoutManager.UpdateAutoLogoutTimer();
    }

    /// <summary>
    /// 選択された在庫の詳細画面表示　タップ時
    /// </summary>
    private async void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // The outer Task.Run only posts the work back to the main thread, where the selection is
        // read and navigation happens.
        await Task.Run(() =>
           {
               MainThread.BeginInvokeOnMainThread(async () =>
               {
                   var selectedCollectionView = sender as CollectionView;
                   // Clearing SelectedItem below raises this event again, and this check ends that
                   // second call.
                   if (selectedCollectionView.SelectedItem == null)
                       return;

                   var item = selectedCollectionView.SelectedItem as StockSummaryItem;
                   // The chosen summary is stored on the shared view model before
                   // StockSummaryInfoPage is pushed without animation.
                   vmodel.StockSummary = item.StockSummary;
                   // Resetting the selection lets the same row be tapped again after returning.
                   selectedCollectionView.SelectedItem = null;

                   await Navigation.PushAsync(new StockSummaryInfoPage(), false);

                   AutoLogoutManager.UpdateAutoLogoutTimer();
               });
           });
    }

    /// <summary>
    /// 一覧追加表示　リスト最下端でスクロールすると呼ばれる
    /// </summary>
    public void OnCollectionViewRemainingItemsThresholdReached(object sender, EventArgs e)
    {
        addDisplayRow();
    }

    /// <summary>
    /// 一覧に行を追加表示
    /// </summary>
    private void addDisplayRow()
    {
        // Returns when all rows are already shown, when an append is still pending, or after
        // PopAsync has cleared the list (a count of 0 makes the first test true).
        if (detailIndexTo >= stockSummarySearchResultList.Count || displayCount >= stockSummarySearchResultList.Count || isAddRow)
        {
            return;
        }
        // Set before dispatching and cleared in finally, so threshold events that arrive while
        // rows are being added are dropped.
        isAddRow = true;
        Task task = MainThread.InvokeOnMainThreadAsync(() =>
        {
            try
            {
                // Example with 300 results: after the first page, displayCount and detailIndexTo
                // are both 20. Each call adds 50 (20, 70, ... 270), the last call adds 30 to reach
                // 300, and later calls return at the guard.
                displayCount = Math.Min(stockSummarySearchResultList.Count, displayCount + 50);

                int detailIndexFrom = detailIndexTo;
                detailIndexTo = Math.Min(stockSummarySearchResultList.Count, detailIndexTo + 50);

                if (stockSummarySearchResultList.Count > 0)
                {
                    for (int detailIndex = detailIndexFrom; detailIndex < detailIndexTo; detailIndex++)
                    {

                        StockSummary stockSummary = stockSummarySearchResultList[detailIndex];
                        var item = createNewItem(stockSummary);

                        StockSummaryItems.Add(item);
                    }
                    this.detailIndexTo = detailIndexTo;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                isAddRow = false;
            }
        });
    }

    /// <summary>
    /// Teardown is synchronous despite the name; the navigation pop at the end is started without
    /// being awaited and without animation.
    /// </summary>
    private void PopAsync()
    {
        //リストの解体
        stockSummarySearchResultList.Clear();
        DetailCollectionView.ItemsSource = null;
        // Row selection and paging are detached here, before the page leaves the navigation stack.
        DetailCollectionView.SelectionChanged -= OnCollectionViewSelectionChanged;
        DetailCollectionView.RemainingItemsThresholdReached -= OnCollectionViewRemainingItemsThresholdReached;

        //ボタンイベント解体
        BackButton.Clicked -= BackButton_Clicked;
        BackLabel.GestureRecognizers.Clear();

        // The shared view model would otherwise keep a reference to this page and keep delivering
        // events to it.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        // The helper is notified last, after all handlers have been detached.
        vcHelper.ViewUnloaded();

        Navigation.PopAsync(false);
    }

    /// <summary>
    /// Optional callback, run after the base OnDisappearing every time the page disappears.
    /// </summary>
    public Action AfterDisappearing { get; set; }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        this.AfterDisappearing?.Invoke();

    }

    private sealed partial class StockSummaryItemTemplate
    {
        /// <summary>
        /// テンプレートの親要素（リソースを探す順）
        /// </summary>
        internal object[] parentValues;

        /// <summary>
        /// Builds one row in code: a vertical stack holding the warehouse label, a grid with the
        /// key code, article code and name in the left column beside an image, and a quantity grid
        /// with title, value and unit above a separator. Texts and visibility come from
        /// StockSummaryItem bindings, while sizes, margins and colours come from GetResource.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var templateRoot = new StackLayout();
            var warehouseLabel = new Label();
            var articleInfoGrid = new Grid();
            var keyCodeLabel = new Label();
            var articleCodeLabel = new Label();
            var articleNameLabel = new Label();
            var articleBorder = new Border();
            var articleImageView = new CachedImage();
            var stockInfoGrid = new Grid();
            var quantityTitleLabel = new Label();
            var quantityLabel = new Label();
            var unitLabel = new Label();
            var separator = new BoxView();

            var nameScope = new NameScope();
            // Names are registered in a scope attached to this row's root, so every row has its
            // own set of names.
            NameScope.SetNameScope(templateRoot, nameScope);
            RegisterTemplateName(nameScope, "WarehouseLabelTemplete", warehouseLabel);
            RegisterTemplateName(nameScope, "ArticleInfoGridTemplete", articleInfoGrid);
            RegisterTemplateName(nameScope, "KeyCodeLabelTemplete", keyCodeLabel);
            RegisterTemplateName(nameScope, "ArticleCodeLabelTemplete", articleCodeLabel);
            RegisterTemplateName(nameScope, "ArticleNameLabelTemplete", articleNameLabel);
            RegisterTemplateName(nameScope, "ArticleBorderTemplete", articleBorder);
            RegisterTemplateName(nameScope, "ArticleImageViewTemplete", articleImageView);
            RegisterTemplateName(nameScope, "StockInfoGridTemplete", stockInfoGrid);
            RegisterTemplateName(nameScope, "QuantityTitleLabelTemplete", quantityTitleLabel);
            RegisterTemplateName(nameScope, "QuantityLabelTemplete", quantityLabel);
            RegisterTemplateName(nameScope, "UnitLabelTemplete", unitLabel);

            // Warehouse
            warehouseLabel.SetBinding(Label.TextProperty, "Warehouse");
            warehouseLabel.FontSize = GetResource<double>("StockBrowse_TextSize_XLarge");
            warehouseLabel.Margin = new Thickness(
                GetResource<double>("Control_Margin_Horizontal_Large"),
                GetResource<double>("Control_Margin_Vertical_Large"),
                GetResource<double>("Control_Margin_Horizontal_Large"),
                0d);
            warehouseLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            warehouseLabel.VerticalOptions = LayoutOptions.Start;
            warehouseLabel.VerticalTextAlignment = TextAlignment.Start;
            warehouseLabel.IsVisible = true;
            templateRoot.Children.Add(warehouseLabel);

            // Article information
            articleInfoGrid.RowSpacing = 0d;
            articleInfoGrid.ColumnSpacing = 0d;
            // Rows are Auto, Auto, Star, so the two code lines take their own height and the name
            // takes the rest; column 1 is Auto and is sized by the image border.
            articleInfoGrid.RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star));
            articleInfoGrid.ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto));
            articleInfoGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            articleInfoGrid.VerticalOptions = LayoutOptions.Start;

            Grid.SetRow(keyCodeLabel, 0);
            Grid.SetColumn(keyCodeLabel, 0);
            keyCodeLabel.SetBinding(Label.TextProperty, "KeyCode");
            keyCodeLabel.FontSize = GetResource<double>("StockBrowse_TextSize_XLarge");
            keyCodeLabel.Margin = new Thickness(GetResource<double>("Control_Margin_Horizontal_Large"), 0d, 0d, 0d);
            keyCodeLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            keyCodeLabel.VerticalOptions = LayoutOptions.Start;
            keyCodeLabel.VerticalTextAlignment = TextAlignment.Start;
            keyCodeLabel.IsVisible = true;
            articleInfoGrid.Children.Add(keyCodeLabel);

            Grid.SetRow(articleCodeLabel, 1);
            Grid.SetColumn(articleCodeLabel, 0);
            articleCodeLabel.SetBinding(Label.TextProperty, "ArticleCode");
            articleCodeLabel.FontSize = GetResource<double>("StockBrowse_TextSize_XLarge");
            articleCodeLabel.Margin = new Thickness(GetResource<double>("Control_Margin_Horizontal_Large"), 0d, 0d, 0d);
            articleCodeLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            articleCodeLabel.VerticalOptions = LayoutOptions.Start;
            articleCodeLabel.VerticalTextAlignment = TextAlignment.Start;
            // Only this code line and the image border have bound visibility; the other labels are
            // always visible.
            articleCodeLabel.SetBinding(VisualElement.IsVisibleProperty, "ArticleCodeVisible");
            articleInfoGrid.Children.Add(articleCodeLabel);

            Grid.SetRow(articleNameLabel, 2);
            Grid.SetColumn(articleNameLabel, 0);
            articleNameLabel.SetBinding(Label.TextProperty, "ArticleName");
            articleNameLabel.FontSize = GetResource<double>("StockBrowse_TextSize_XLarge");
            articleNameLabel.SetBinding(Label.MaxLinesProperty, "ArticleNameMaxLines");
            articleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
            articleNameLabel.Margin = new Thickness(GetResource<double>("Control_Margin_Horizontal_Large"), 0d, 0d, 0d);
            articleNameLabel.MinimumHeightRequest = GetResource<double>("Label_Control_Height_Large");
            articleNameLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            articleNameLabel.VerticalOptions = LayoutOptions.Start;
            articleNameLabel.VerticalTextAlignment = TextAlignment.Start;
            articleNameLabel.IsVisible = true;
            articleInfoGrid.Children.Add(articleNameLabel);

            Grid.SetRow(articleBorder, 0);
            Grid.SetColumn(articleBorder, 1);
            // Spanning all three rows keeps the image beside the code and name lines.
            Grid.SetRowSpan(articleBorder, 3);
            articleBorder.WidthRequest = GetResource<double>("ItemImage_Width");
            articleBorder.HeightRequest = GetResource<double>("ItemImage_Height");
            articleBorder.Margin = new Thickness(
                GetResource<double>("Control_Margin_Horizontal_Small"),
                0d,
                GetResource<double>("Control_Margin_Horizontal_Large"),
                0d);
            articleBorder.HorizontalOptions = LayoutOptions.End;
            articleBorder.VerticalOptions = LayoutOptions.Start;
            articleBorder.SetBinding(VisualElement.IsVisibleProperty, "ArticleImageVisible");
            articleImageView.SetBinding(CachedImage.SourceProperty, "ArticleImage");
            articleBorder.Content = articleImageView;
            articleInfoGrid.Children.Add(articleBorder);
            templateRoot.Children.Add(articleInfoGrid);

            // Stock information
            stockInfoGrid.RowSpacing = 0d;
            stockInfoGrid.ColumnSpacing = 0d;
            stockInfoGrid.RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto));
            // Columns are Auto, Auto, Star, so the title and quantity get their natural widths and
            // the unit gets the remaining width.
            stockInfoGrid.ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star));
            stockInfoGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            stockInfoGrid.VerticalOptions = LayoutOptions.Start;

            Grid.SetRow(quantityTitleLabel, 0);
            Grid.SetColumn(quantityTitleLabel, 0);
            // The title is fixed text, not bound, so it is the same on every row.
            quantityTitleLabel.Text = "現品数";
            quantityTitleLabel.FontSize = GetResource<double>("StockBrowse_TextSize_XLarge");
            quantityTitleLabel.Margin = new Thickness(
                GetResource<double>("Control_Margin_Horizontal_Large"),
                0d,
                GetResource<double>("Control_Margin_Horizontal_Large"),
                0d);
            quantityTitleLabel.HorizontalOptions = LayoutOptions.Start;
            quantityTitleLabel.VerticalOptions = LayoutOptions.End;
            quantityTitleLabel.VerticalTextAlignment = TextAlignment.Start;
            quantityTitleLabel.IsVisible = true;
            stockInfoGrid.Children.Add(quantityTitleLabel);

            Grid.SetRow(quantityLabel, 0);
            Grid.SetColumn(quantityLabel, 1);
            quantityLabel.SetBinding(Label.TextProperty, "ExistingQuantity");
            quantityLabel.FontSize = GetResource<double>("TextSize_Large");
            quantityLabel.TextColor = GetResource<Color>("Sub_ThemeColor");
            quantityLabel.Margin = new Thickness(GetResource<double>("Control_Margin_Horizontal_Large"), 0d, 0d, 0d);
            quantityLabel.HorizontalOptions = LayoutOptions.Start;
            quantityLabel.VerticalOptions = LayoutOptions.Center;
            quantityLabel.VerticalTextAlignment = TextAlignment.Start;
            quantityLabel.IsVisible = true;
            stockInfoGrid.Children.Add(quantityLabel);

            Grid.SetRow(unitLabel, 0);
            Grid.SetColumn(unitLabel, 2);
            unitLabel.SetBinding(Label.TextProperty, "ArticleUnit");
            unitLabel.FontSize = GetResource<double>("StockBrowse_TextSize_XLarge");
            unitLabel.Margin = new Thickness(GetResource<double>("Control_Margin_Vertical_XLarge"), 0d, 0d, 0d);
            unitLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
            unitLabel.VerticalOptions = LayoutOptions.End;
            unitLabel.VerticalTextAlignment = TextAlignment.Start;
            unitLabel.IsVisible = true;
            stockInfoGrid.Children.Add(unitLabel);

            Grid.SetRow(separator, 1);
            Grid.SetColumn(separator, 0);
            // Spanning all three columns draws the separator under the whole quantity line.
            Grid.SetColumnSpan(separator, 3);
            separator.HeightRequest = 1d;
            separator.Margin = new Thickness(
                GetResource<double>("Control_Margin_Horizontal_Small"),
                GetResource<double>("Control_Margin_Vertical_Small"),
                GetResource<double>("Control_Margin_Horizontal_Small"),
                0d);
            separator.Color = GetResource<Color>("material_grey_300");
            separator.VerticalOptions = LayoutOptions.End;
            stockInfoGrid.Children.Add(separator);
            templateRoot.Children.Add(stockInfoGrid);

            return templateRoot;
        }

        /// <summary>
        /// Registers the element under the name and uses that name as StyleId only when none is
        /// set, so an existing StyleId is kept.
        /// </summary>
        private static void RegisterTemplateName(INameScope nameScope, string name, Element element)
        {
            nameScope.RegisterName(name, element);
            if (element.StyleId == null)
            {
                element.StyleId = name;
            }
        }

        /// <summary>
        /// The looked-up value is cast directly, so a resource of another type throws
        /// InvalidCastException; for a value type such as double, the boxed value must be exactly
        /// that type.
        /// </summary>
        private T GetResource<T>(string key)
        {
            return (T)FindStaticResource(key);
        }

        /// <summary>
        /// Searches the Resources of each VisualElement in parentValues in array order (here just
        /// the page), then the application's resources. If none has the key, it throws
        /// KeyNotFoundException naming the key.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (parentValues != null)
            {
                foreach (object parent in parentValues)
                {
                    if (parent is VisualElement provider
                        && provider.Resources.TryGetValue(key, out object value))
                    {
                        return value;
                    }
                }
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
            {
                return appValue;
            }

            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
