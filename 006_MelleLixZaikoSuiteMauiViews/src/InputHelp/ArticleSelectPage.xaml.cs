/*
 * Lists the articles a multi-hit search left in the shared view model under Q_Article and lets the
 * user pick one, then pops itself. The list is built in the constructor, so construction throws
 * when there is nothing to pick. A selection or the back label sets SelectedArticle and leaves
 * through PopAsync, which also detaches the F1 handler from the singleton view model.
 */
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.InputHelp;

/// <summary>
/// 「品目選択」画面。品目検索で複数ヒットした品目（vmodel.MasterListOfDict["Q_Article"]）から１つ選ぶ。
/// 選んだ品目は SelectedArticle に入り、呼び出し元は Disappearing で受け取る。
/// </summary>
public partial class ArticleSelectPage : ContentPage
{
    /// <summary>
    /// 表示する最大件数
    /// </summary>
    private const int MAX_COUNT = 30;

    private VCHelper vcHelper;
    private CommonViewModel vmodel;
    /// <summary>
    /// Set on the first selection so that a further selection change before the page is gone cannot
    /// pop it twice.
    /// </summary>
    private bool isSelected = false;

    /// <summary>
    /// 選ばれた品目（戻るで閉じたときは null）
    /// </summary>
    public Article SelectedArticle { get; private set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ArticleSelectPage()
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        vmodel.PropertyChanged += Vmodel_PropertyChanged;

        DispArticles();
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        var backTap = new TapGestureRecognizer();
        backTap.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(backTap);
    }

    /// <summary>
    /// 検索結果の品目を並べる（最大 30 件、超えたら件数を赤で表示）
    /// </summary>
    private void DispArticles()
    {
        // A missing or null Q_Article entry counts as an empty list, and entries that are not
        // Article are dropped.
        List<Master> masters = vmodel.MasterListOfDict.TryGetValue("Q_Article", out var list) && list != null ? list : new List<Master>();
        List<Article> articles = masters.OfType<Article>().ToList();
        if (articles.Count == 0)
        {
            throw new ApplicationException("選択できる品目がありません");
        }
        // With more than 30 hits, only the first 30 are shown and the count turns red. The label
        // then shows the shown count rather than the total: 45 hits display 30件 in red.
        if (articles.Count > MAX_COUNT)
        {
            articles = articles.Take(MAX_COUNT).ToList();
            CounterLabel.TextColor = Colors.Red;
        }
        CounterLabel.Text = articles.Count + "件";

        var items = new List<ArticleItem>();
        foreach (var article in articles)
        {
            var imageUrl = CommonFunc.GetArticleImageURL(article);
            // An image needs both a non-empty URL and the picture setting. With an image, the name
            // gets 4 lines instead of 2.
            bool showImage = imageUrl != "" && vmodel.SystemSettings.SearchConditionShowPicture;
            // With ArticleCodeInputSearch on, the article code fills the key-code column and the
            // barcode fills the article-code column; otherwise the two are the other way round.
            items.Add(new ArticleItem
            {
                Article = article,
                KeyCode = vmodel.SystemSettings.ArticleCodeInputSearch ? article.ArticleCode.CodeValue : article.Barcode.CodeValue,
                ArticleCode = vmodel.SystemSettings.ArticleCodeInputSearch ? article.Barcode.CodeValue : article.ArticleCode.CodeValue,
                ArticleCodeVisible = vmodel.SystemSettings.DisplayArticleCode,
                ArticleName = article.ShortNameOrCombinedName,
                ArticleNameMaxLines = showImage ? 4 : 2,
                ArticleImageVisible = showImage,
                ArticleImage = showImage ? imageUrl : null,
            });
        }
        ArticleCollectionView.ItemsSource = items;
    }

    private void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (isSelected || ArticleCollectionView.SelectedItem is not ArticleItem item)
        {
            return;
        }
        isSelected = true;
        vmodel.BeepOK();
        SelectedArticle = item.Article;
        PopAsync();
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        SelectedArticle = null;
        PopAsync();
    }

    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // F1 は戻る（表示中の画面のときだけ）
        if (Application.Current?.MainPage is AppShell appShell && appShell.CurrentPage == this
            && e.PropertyName == nameof(vmodel.FunctionKey) && vmodel.FunctionKey == "F1")
        {
            BackButton_Clicked(null, null);
        }
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the system back button, so the page closes only through its own
        // back controls, F1 or a selection.
        return true;
    }

    private void PopAsync()
    {
        // Unsubscribes first because the shared view model would otherwise keep this page
        // reachable and keep routing F1 to it. The pop is started without animation and is not
        // awaited.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
    }
}
