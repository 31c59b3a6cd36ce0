using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls;
using System.Collections.ObjectModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock;

public partial class StockSummaryListPage : ContentPage
{
    private VCHelper vcHelper;
    private PlatformService ps;
    private CommonViewModel vmodel;
    private bool isLoaded = false;

    public ObservableCollection<StockSummaryItem> StockSummaryItems { get; set; } = new ObservableCollection<StockSummaryItem>();

    List<StockSummary> stockSummarySearchResultList;


    private bool isAddRow = false;
    private int displayCount;
    private int detailIndexTo;

    public StockSummaryListPage()
    {
        InitializeComponent();

        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        this.BindingContext = vmodel;
        this.Loaded += (s, e) =>
        {
            try
            {
                // Loaded can fire again after returning from the detail page; the flag keeps
                // handlers from being attached twice and the list from being rebuilt.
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
                vcHelper.ExceptionHandling(ex, () => PopAsync());
            }
        };
    }

    private void SetUIItems()
    {
        TitleLabel.Text = "在庫参照（品目別）";

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);

        dispStockSummaryList();
    }

    private void dispStockSummaryList()
    {
        Task.Run(async () =>
        {
            try
            {
                // Works on a copy, so removing rows past 300 and clearing the list on close leave
                // vmodel.StockSummaryList as it is.
                stockSummarySearchResultList = vmodel.StockSummaryList.Select(x => x).ToList();
                if (stockSummarySearchResultList.Count == 0)
                {
                    // An empty result goes to the catch below and is reported through
                    // ExceptionHandling instead of showing an empty list.
                    throw new ApplicationException("該当する在庫はありません");
                }
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    StockSummaryItems.Clear();

                    //表示件数が300件以上の場合は、300件に減らしてメッセージを表示
                    int exceedingDataCount = stockSummarySearchResultList.Count() - 300;
                    if (exceedingDataCount > 0)
                    {
                        // Anything past the first 300 rows is dropped from the working list, so
                        // the counter, the picture prefetch and the paging all see at most 300
                        // rows.
                        stockSummarySearchResultList.RemoveRange(300, exceedingDataCount);
                        // The counter turns red only when rows were dropped; a list of exactly 300
                        // keeps its normal colour.
                        CounterLabel.TextColor = vmodel.GetResourceDictionaryColors("Red_Color");
                    }
                    CounterLabel.Text = stockSummarySearchResultList.Count.ToString() + "件";

                    // The first batch is at most 20 rows; a list of 5 shows all 5 and
                    // addDisplayRow then has nothing to add.
                    displayCount = Math.Min(stockSummarySearchResultList.Count, 20);

                    //画像ネット取得、キャッシュ処理
                    if (vmodel.SystemSettings.SearchConditionShowPicture)
                    {
                        // Picture URLs for every kept row, not just the visible ones, are
                        // collected off the UI thread, with empty and duplicate URLs skipped, so
                        // each image is fetched once.
                        Task.Run(() =>
                        {
                            List<string> imageUrlList = new List<string>();
                            for (int displayIndex = 0; displayIndex < stockSummarySearchResultList.Count; displayIndex++)
                            {
                                StockSummary stockSummary = stockSummarySearchResultList[displayIndex];
                                var articleImageUrl = CommonFunc.GetArticleImageURL(stockSummary.Article);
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
                    int detailIndexTo = displayCount;
                    for (int displayIndex = detailIndexFrom; displayIndex < detailIndexTo; displayIndex++)
                    {
                        StockSummary stockSummary = stockSummarySearchResultList[displayIndex];
                        var item = createNewItem(stockSummary);
                        StockSummaryItems.Add(item);
                    }

                    this.DetailCollectionView.ItemsSource = StockSummaryItems;
                    // Copies the local end index into the field that addDisplayRow continues from.
                    this.detailIndexTo = detailIndexTo;
                    // Scrolls back to the top because the list is rebuilt from its first row.
                    this.DetailCollectionView.ScrollTo(0, 0);
                });
            }
            catch (Exception ex)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    vcHelper.ExceptionHandling(ex, null);
                });
            }
        });
    }

    private StockSummaryItem createNewItem(StockSummary stockSummary)
    {
        var item = new StockSummaryItem();
        item.StockSummary = stockSummary;
        item.Warehouse = stockSummary.Warehouse.ToString();

        var articleImageUrl = CommonFunc.GetArticleImageURL(stockSummary.Article);
        if (articleImageUrl != "" && vmodel.SystemSettings.SearchConditionShowPicture)
        {
            item.ArticleImageVisible = true;
            item.ArticleImage = articleImageUrl;
        }

        // ArticleCodeInputSearch swaps which of article code and barcode is the key code and which
        // is the secondary code.
        item.KeyCode = vmodel.SystemSettings.ArticleCodeInputSearch ? stockSummary.Article.ArticleCode.CodeValue : stockSummary.Article.Barcode.CodeValue;
        item.ArticleCode = vmodel.SystemSettings.ArticleCodeInputSearch ? stockSummary.Article.Barcode.CodeValue : stockSummary.Article.ArticleCode.CodeValue;
        // An empty code becomes a single space.
        if (item.KeyCode == "") item.KeyCode = " ";
        if (item.ArticleCode == "") item.ArticleCode = " ";
        item.ArticleCodeVisible = vmodel.SystemSettings.DisplayArticleCode;

        item.ArticleName = stockSummary.Article.ShortNameOrCombinedName;
        // Rows with a picture let the name wrap to 4 lines instead of 2.
        item.ArticleNameMaxLines = item.ArticleImageVisible ? 4 : 2;

        item.ExistingQuantity = stockSummary.ExistingQuantity.ToString();
        item.ArticleUnit = stockSummary.Article.Unit;
        return item;
    }

    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var mauiRoot = Application.Current;
        if (mauiRoot.MainPage is AppShell appShell)
        {
            // Keys are handled only while this page is on top and set up, so key events meant for
            // the detail page or arriving before Loaded are ignored here.
            if (appShell.CurrentPage == this && isLoaded)
            {
                switch (e.PropertyName)
                {
                    case nameof(vmodel.FunctionKey):
                        switch (vmodel.FunctionKey)
                        {
                            case "F1":
                                // F1 acts as the back button, and only while that button is
                                // visible.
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
                        vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    private void SetEventHandler()
    {
        //画面下
        this.BackButton.Clicked += BackButton_Clicked;
        var gestureRecognizer = new TapGestureRecognizer();
        gestureRecognizer.Tapped += BackButton_Clicked;
        this.BackLabel.GestureRecognizers.Add(gestureRecognizer);
    }

    protected override bool OnBackButtonPressed()
    {
        //このページから下の階層には戻らないようにしているのでtrue
        return true;
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        // Detaching here stops a second key event from starting another back while the pop is in
        // progress.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        PopAsync();

        AutoLogoutManager.UpdateAutoLogoutTimer();
    }

    /// <summary>
    /// 選択された在庫の詳細画面表示　タップ時
    /// </summary>
    private async void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        await Task.Run(() =>
           {
               MainThread.BeginInvokeOnMainThread(async () =>
               {
                   var selectedCollectionView = sender as CollectionView;
                   if (selectedCollectionView.SelectedItem == null)
                       return;

                   var item = selectedCollectionView.SelectedItem as StockSummaryItem;
                   vmodel.StockSummary = item.StockSummary;
                   // Clearing the selection lets the same row be tapped again after returning; the
                   // resulting second SelectionChanged returns early at the null check.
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
        // Returns when every row is already shown or a batch is still being added, so a repeated
        // threshold event does not add the same rows twice.
        if (detailIndexTo >= stockSummarySearchResultList.Count || displayCount >= stockSummarySearchResultList.Count || isAddRow)
        {
            return;
        }
        isAddRow = true;
        Task task = Task.Run(() =>
        {
            try
            {
                // Rows come in batches of 50 after the first 20, never past the capped list; e.g.
                // 120 rows show 20, then 70, then 120.
                displayCount = Math.Min(stockSummarySearchResultList.Count, displayCount + 50);

                // The new batch starts where the previous one ended, so rows already in
                // StockSummaryItems are not added again.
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
                // Cleared in finally so that an exception in a batch still lets later scroll
                // events add rows.
                isAddRow = false;
            }
        });
    }

    /// <summary>
    /// Detaches list, button and view-model handlers before popping so this page no longer reacts
    /// to events once it is gone.
    /// </summary>
    private void PopAsync()
    {
        //リストの解体
        stockSummarySearchResultList.Clear();
        DetailCollectionView.ItemsSource = null;
        DetailCollectionView.SelectionChanged -= OnCollectionViewSelectionChanged;
        DetailCollectionView.RemainingItemsThresholdReached -= OnCollectionViewRemainingItemsThresholdReached;

        //ボタンイベント解体
        BackButton.Clicked -= BackButton_Clicked;
        BackLabel.GestureRecognizers.Clear();

        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();

        Navigation.PopAsync(false);
    }

    public Action AfterDisappearing { get; set; }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Runs after the base handling each time the page disappears, including when the detail
        // page is pushed on top.
        this.AfterDisappearing?.Invoke();

    }
}
