/*
 * Shows the quantity breakdown for the article chosen in the summary list, taken from the
 * StockSummary held by the shared CommonViewModel. The constructor subscribes to the view model,
 * then SetUIItems fixes titles and row visibility from settings and edition. After that,
 * DispStockSummary copies warehouse, codes, image, name and each quantity into labels once, and
 * the page is not refreshed afterwards. Both the back label tap and F1 end in PopAsync.
 */
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock;

/// <summary>
/// 「在庫参照（品目別）」の詳細画面。一覧で選んだ品目別在庫（vmodel.StockSummary）の数量内訳を表示する。
/// </summary>
public partial class StockSummaryInfoPage : ContentPage
{
    private VCHelper vcHelper;
    private CommonViewModel vmodel;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public StockSummaryInfoPage()
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        // The view model is shared, so this subscription lasts until PopAsync removes it.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;

        SetUIItems();
        DispStockSummary();
    }

    /// <summary>
    /// 項目名と、版・設定による表示の切り替え
    /// </summary>
    private void SetUIItems()
    {
        ArticleCodeLabel.IsVisible = vmodel.SystemSettings.DisplayArticleCode;
        // Without periodical inventory in the edition, the indicated, scheduled and available rows
        // are hidden, and the reservation row also needs ShipmentReservationEnabled.
        bool periodical = ApplicationDefinition.Edition.IsEnabled(ApplicationFunctionEnum.PeriodicalInventory);
        ShipmentReservationGrid.IsVisible = vmodel.SystemSettings.ShipmentReservationEnabled && periodical;
        ShipmentIndicationGrid.IsVisible = periodical;
        ArrivalScheduleGrid.IsVisible = periodical;
        AvailableGrid.IsVisible = periodical;

        // Row titles are read from the ItemName indexer by item key rather than being fixed text.
        ExistingQuantityTitleLabel.Text = ItemName.Instance[Items.ExistingQuantity];
        ShipmentIndicatedQuantityTitleLabel.Text = ItemName.Instance[Items.ShipmentIndicatedQuantity];
        ShipmentReservedQuantityTitleLabel.Text = ItemName.Instance[Items.ShipmentReservedQuantity];
        UnshippableQuantityTitleLabel.Text = ItemName.Instance[Items.UnshippableQuantity];
        ShippableQuantityTitleLabel.Text = ItemName.Instance[Items.ShippableQuantity];
        ArrivalScheduledQuantityTitleLabel.Text = ItemName.Instance[Items.ArrivalScheduledQuantity];
        AvailableQuantityTitleLabel.Text = ItemName.Instance[Items.AvailableQuantity];
        OrderPointTitleLabel.Text = ItemName.Instance[Items.OrderPoint];
        ArticleUnitTitleLabel.Text = ItemName.Instance[Items.Unit];

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        var backTap = new TapGestureRecognizer();
        backTap.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(backTap);
    }

    /// <summary>
    /// 品目別在庫を表示する
    /// </summary>
    private void DispStockSummary()
    {
        var stockSummary = vmodel.StockSummary;
        WarehouseLabel.Text = stockSummary.Warehouse.ToString();
        // With ArticleCodeInputSearch on, the key line shows the article code and the second line
        // the barcode; with it off they swap, e.g. barcode 4901234567890 on top and code A-100
        // below.
        KeyCodeLabel.Text = vmodel.SystemSettings.ArticleCodeInputSearch ? stockSummary.Article.ArticleCode.CodeValue : stockSummary.Article.Barcode.CodeValue;
        ArticleCodeLabel.Text = vmodel.SystemSettings.ArticleCodeInputSearch ? stockSummary.Article.Barcode.CodeValue : stockSummary.Article.ArticleCode.CodeValue;
        string pictureURL = CommonFunc.GetArticleImageURL(stockSummary.Article);
        // The image shows only when the URL is non-empty and SearchConditionShowPicture is on, and
        // its source is assigned only in that case.
        ArticleImage.IsVisible = pictureURL != "" && vmodel.SystemSettings.SearchConditionShowPicture;
        if (ArticleImage.IsVisible)
        {
            ArticleImage.Source = pictureURL;
        }
        ArticleNameLabel.Text = stockSummary.Article.ShortNameOrCombinedName;
        // The name gets four lines beside an image and two lines without one, so this line must
        // follow the image visibility decision.
        ArticleNameLabel.MaxLines = ArticleImage.IsVisible ? 4 : 2;

        ExistingQuantityLabel.Text = stockSummary.ExistingQuantity.ToString();
        ShipmentIndicatedQuantityLabel.Text = stockSummary.ShipmentIndicatedQuantity.ToString();
        ShipmentReservedQuantityLabel.Text = stockSummary.ShipmentReservedQuantity.ToString();
        UnshippableQuantityLabel.Text = stockSummary.UnshippableQuantity.ToString();
        ShippableQuantityLabel.Text = stockSummary.ShippableQuantity.ToString();
        ArrivalScheduledQuantityLabel.Text = stockSummary.ArrivalScheduledQuantity.ToString();
        AvailableQuantityLabel.Text = stockSummary.AvailableQuantity.ToString();
        OrderPointLabel.Text = stockSummary.Article.OrderPoint.ToString();
        ArticleUnitLabel.Text = stockSummary.Article.Unit;
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PopAsync();
        AutoLogoutManager.UpdateAutoLogoutTimer();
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

    /// <summary>
    /// Returning true consumes the hardware back key, so the page is left only through
    /// BackButton_Clicked.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }

    private void PopAsync()
    {
        // Detaching first stops the shared view model from calling this page after it leaves the
        // stack; the pop is not awaited.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
    }
}
