using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls.Internals;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ShipmentInspectionUndoneListPage : ContentPage, IBasePage
{
    public ShipmentInspectionUndoneListPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// This builds one list row in code: article info grid, lot grid, stock grid, then a 1-unit
    /// separator. Every value comes from bindings on the row's item, so the view is reusable for
    /// any item. The names registered at the end are the only way to find the inner controls by
    /// name.
    /// </summary>
    private View CreateItemTemplateView()
    {
        var root = new StackLayout();

        var articleInfoGrid = new Grid
        {
            RowSpacing = 0d,
            ColumnSpacing = 0d,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto),
            },
            Padding = new Thickness(
                GetResource<double>("Control_Margin_Horizontal_Large"),
                GetResource<double>("Control_Margin_Vertical_Large"),
                GetResource<double>("Control_Margin_Horizontal_Large"),
                GetResource<double>("Control_Margin_Vertical_Large")),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            IsVisible = true,
        };

        var keyCodeLabel = new Label
        {
            FontSize = GetResource<double>("TextSize_Small"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            VerticalTextAlignment = TextAlignment.Start,
            IsVisible = true,
        };
        Grid.SetRow(keyCodeLabel, 0);
        Grid.SetColumn(keyCodeLabel, 0);
        keyCodeLabel.SetBinding(Label.TextProperty, new Binding("KeyCode"));
        articleInfoGrid.Children.Add(keyCodeLabel);

        var articleCodeLabel = new Label
        {
            FontSize = GetResource<double>("TextSize_Small"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            VerticalTextAlignment = TextAlignment.Start,
        };
        Grid.SetRow(articleCodeLabel, 1);
        Grid.SetColumn(articleCodeLabel, 0);
        articleCodeLabel.SetBinding(Label.TextProperty, new Binding("ArticleCode"));
        articleCodeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ArticleCodeVisible"));
        articleInfoGrid.Children.Add(articleCodeLabel);

        var articleNameLabel = new Label
        {
            FontSize = GetResource<double>("TextSize_Small"),
            LineBreakMode = LineBreakMode.TailTruncation,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            VerticalTextAlignment = TextAlignment.Start,
            IsVisible = true,
        };
        Grid.SetRow(articleNameLabel, 2);
        Grid.SetColumn(articleNameLabel, 0);
        articleNameLabel.SetBinding(Label.TextProperty, new Binding("ArticleName"));
        // MaxLines comes from the item, so each row decides how tall the name may grow. Past that
        // limit, TailTruncation cuts the end.
        articleNameLabel.SetBinding(Label.MaxLinesProperty, new Binding("ArticleNameMaxLines"));
        articleInfoGrid.Children.Add(articleNameLabel);

        // The image and its border both bind IsVisible to ArticleImageVisible. Hiding only the
        // border would still leave the Auto column sized by the image request, so both must stay
        // bound together.
        var articleImageView = new CachedImage();
        articleImageView.SetBinding(CachedImage.SourceProperty, new Binding("ArticleImage"));
        articleImageView.SetBinding(VisualElement.IsVisibleProperty, new Binding("ArticleImageVisible"));

        var articleBorder = new Border
        {
            WidthRequest = GetResource<double>("ItemImage_Width"),
            HeightRequest = GetResource<double>("ItemImage_Height"),
            Margin = new Thickness(GetResource<double>("Control_Margin_Horizontal_Small"), 0d, 0d, 0d),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Content = articleImageView,
        };
        Grid.SetRow(articleBorder, 0);
        // The image spans all three rows of column 1. Its fixed width and height then set the Auto
        // column, and the three text rows take the rest of the width.
        Grid.SetRowSpan(articleBorder, 3);
        Grid.SetColumn(articleBorder, 1);
        articleBorder.SetBinding(VisualElement.IsVisibleProperty, new Binding("ArticleImageVisible"));
        articleInfoGrid.Children.Add(articleBorder);

        root.Children.Add(articleInfoGrid);

        var lotGrid = new Grid
        {
            RowSpacing = 0d,
            ColumnSpacing = 0d,
            Padding = new Thickness(0d, 0d, 0d, 0d),
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(8d, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(4d, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(6d, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3d, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3d, GridUnitType.Star)),
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
            },
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
        };

        var lot1Label = new Label
        {
            TextColor = GetResource<Color>("Text_Color"),
            FontSize = GetResource<double>("TextSize_Small"),
            Margin = new Thickness(GetResource<double>("Control_Margin_Horizontal_Large"), 0d, 0d, 0d),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
        };
        Grid.SetRow(lot1Label, 0);
        Grid.SetColumn(lot1Label, 0);
        // The span of 2 covers columns 0 and 1, and Lot2 starts at column 2. If the spans are
        // changed, the two labels overlap.
        Grid.SetColumnSpan(lot1Label, 2);
        lot1Label.SetBinding(Label.TextProperty, new Binding("Lot1"));
        lot1Label.SetBinding(VisualElement.IsVisibleProperty, new Binding("Lot1Visible"));
        lotGrid.Children.Add(lot1Label);

        var lot2Label = new Label
        {
            TextColor = GetResource<Color>("Text_Color"),
            FontSize = GetResource<double>("TextSize_Small"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
        };
        Grid.SetRow(lot2Label, 0);
        Grid.SetColumn(lot2Label, 2);
        Grid.SetColumnSpan(lot2Label, 3);
        lot2Label.SetBinding(Label.TextProperty, new Binding("Lot2"));
        lot2Label.SetBinding(VisualElement.IsVisibleProperty, new Binding("Lot2Visible"));
        lotGrid.Children.Add(lot2Label);

        root.Children.Add(lotGrid);

        var stockGrid = new Grid
        {
            RowSpacing = 0d,
            ColumnSpacing = 0d,
            Margin = new Thickness(0d),
            Padding = new Thickness(0d),
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(9d, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3d, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3d, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3d, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(3d, GridUnitType.Star)),
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
            },
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
        };

        var locationLabel = new Label
        {
            TextColor = GetResource<Color>("Text_Color"),
            FontSize = GetResource<double>("StockBrowse_TextSize_Large"),
            Margin = new Thickness(GetResource<double>("Control_Margin_Horizontal_Large"), 0d, 0d, 0d),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
        };
        Grid.SetRow(locationLabel, 0);
        Grid.SetColumn(locationLabel, 0);
        locationLabel.SetBinding(Label.TextProperty, new Binding("Location"));
        locationLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("LocationVisible"));
        stockGrid.Children.Add(locationLabel);

        var stockStatusChangeLayout = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
        };
        // Binding Grid.Row to QuantityRowCount puts the status-change strip in the same stockGrid
        // row as quantity, unit and status. Those three bind the same value, so they always share
        // one row. A value of 0 sits the strip over the location label in column 0; a value of 1
        // gives it the second Auto row beneath the location.
        stockStatusChangeLayout.SetBinding(Grid.RowProperty, new Binding("QuantityRowCount"));
        Grid.SetColumn(stockStatusChangeLayout, 0);
        stockStatusChangeLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("StockStatusChangeVisible"));

        var currentStatusLabel = new Label
        {
            TextColor = GetResource<Color>("Text_Color"),
            FontSize = GetResource<double>("StockBrowse_TextSize_Small"),
            Margin = new Thickness(
                GetResource<double>("Control_Margin_Horizontal_Large"),
                0d,
                GetResource<double>("Control_Margin_Horizontal_Small"),
                0d),
            Padding = new Thickness(
                GetResource<double>("Control_Margin_Horizontal_Medium"),
                0d,
                GetResource<double>("Control_Margin_Horizontal_Medium"),
                0d),
            HorizontalOptions = LayoutOptions.Start,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
        };
        currentStatusLabel.SetBinding(Label.TextProperty, new Binding("StockStatus"));
        // This label shows the current status, the same one that stockStatusLabel shows on its
        // own. They use the same StockStatus and StockStatusBackGround bindings, so both always
        // show the same text and colour. Which of the two is visible is decided by
        // StockStatusChangeVisible and StockStatusVisible.
        currentStatusLabel.SetBinding(VisualElement.BackgroundColorProperty, new Binding("StockStatusBackGround"));
        stockStatusChangeLayout.Children.Add(currentStatusLabel);

        // The arrow has no binding. It shows whenever the strip is visible, between the old status
        // and the new one.
        var arrowLabel = new Label
        {
            Text = "→",
            TextColor = GetResource<Color>("Text_Color"),
            FontSize = GetResource<double>("StockBrowse_TextSize_Small"),
            HorizontalOptions = LayoutOptions.Start,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
        };
        stockStatusChangeLayout.Children.Add(arrowLabel);

        var changedStatusLabel = new Label
        {
            TextColor = GetResource<Color>("Text_Color"),
            FontSize = GetResource<double>("StockBrowse_TextSize_Small"),
            Margin = new Thickness(
                GetResource<double>("Control_Margin_Horizontal_Small"),
                0d,
                GetResource<double>("Control_Margin_Horizontal_Medium"),
                0d),
            Padding = new Thickness(
                GetResource<double>("Control_Margin_Horizontal_Medium"),
                0d,
                GetResource<double>("Control_Margin_Horizontal_Medium"),
                0d),
            HorizontalOptions = LayoutOptions.Start,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
        };
        changedStatusLabel.SetBinding(Label.TextProperty, new Binding("StockStatusChange"));
        changedStatusLabel.SetBinding(VisualElement.BackgroundColorProperty, new Binding("StockStatusChangeBackGround"));
        stockStatusChangeLayout.Children.Add(changedStatusLabel);

        stockGrid.Children.Add(stockStatusChangeLayout);

        var quantityLabel = new Label
        {
            TextColor = GetResource<Color>("Text_Color"),
            FontSize = GetResource<double>("StockBrowse_TextSize_XLarge"),
            Padding = new Thickness(GetResource<double>("Text_Padding_Horizontal"), 0d, 0d, 0d),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HorizontalTextAlignment = TextAlignment.End,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
        };
        // Grid.Row comes from the item, not a fixed index, so quantity moves together with the
        // unit and stock status labels. If it is changed to a fixed row here, the quantity drifts
        // away from its unit.
        quantityLabel.SetBinding(Grid.RowProperty, new Binding("QuantityRowCount"));
        Grid.SetColumn(quantityLabel, 1);
        Grid.SetColumnSpan(quantityLabel, 2);
        quantityLabel.SetBinding(Label.TextProperty, new Binding("Quantity"));
        quantityLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("QuantityVisible"));
        stockGrid.Children.Add(quantityLabel);

        var unitLabel = new Label
        {
            TextColor = GetResource<Color>("Text_Color"),
            FontSize = GetResource<double>("StockBrowse_TextSize_Small"),
            Padding = new Thickness(GetResource<double>("Text_Padding_Horizontal"), 0d, 0d, 0d),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
        };
        unitLabel.SetBinding(Grid.RowProperty, new Binding("QuantityRowCount"));
        Grid.SetColumn(unitLabel, 3);
        unitLabel.SetBinding(Label.TextProperty, new Binding("Unit"));
        unitLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("UnitVisible"));
        stockGrid.Children.Add(unitLabel);

        var stockStatusLabel = new Label
        {
            TextColor = GetResource<Color>("Text_Color"),
            FontSize = GetResource<double>("StockBrowse_TextSize_Small"),
            Margin = new Thickness(0d, 0d, GetResource<double>("Text_Padding_Horizontal"), 0d),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
        };
        stockStatusLabel.SetBinding(Grid.RowProperty, new Binding("QuantityRowCount"));
        Grid.SetColumn(stockStatusLabel, 4);
        stockStatusLabel.SetBinding(Label.TextProperty, new Binding("StockStatus"));
        stockStatusLabel.SetBinding(VisualElement.BackgroundColorProperty, new Binding("StockStatusBackGround"));
        stockStatusLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("StockStatusVisible"));
        stockGrid.Children.Add(stockStatusLabel);

        root.Children.Add(stockGrid);

        var separator = new BoxView
        {
            HeightRequest = 1d,
            Margin = new Thickness(
                GetResource<double>("Control_Margin_Horizontal_Small"),
                0d,
                GetResource<double>("Control_Margin_Horizontal_Small"),
                0d),
            Color = GetResource<Color>("material_grey_300"),
            VerticalOptions = LayoutOptions.End,
        };
        root.Children.Add(separator);

        // A fresh NameScope on root keeps each row's names apart from the page and from other
        // rows, so the same names can be registered once per row without clashing. The spelling
        // "Templete" is part of the registered names, so code that looks these up must match it
        // exactly.
        var nameScope = new NameScope();
        NameScope.SetNameScope(root, nameScope);
        RegisterTemplateName(nameScope, "ArticleInfoGrid", articleInfoGrid);
        RegisterTemplateName(nameScope, "KeyCodeLabelTemplete", keyCodeLabel);
        RegisterTemplateName(nameScope, "ArticleCodeLabelTemplete", articleCodeLabel);
        RegisterTemplateName(nameScope, "ArticleNameLabelTemplete", articleNameLabel);
        RegisterTemplateName(nameScope, "ArticleBorder", articleBorder);
        RegisterTemplateName(nameScope, "ArticleImageViewTemplete", articleImageView);
        RegisterTemplateName(nameScope, "Lot1LabelTemplete", lot1Label);
        RegisterTemplateName(nameScope, "Lot2LabelTemplete", lot2Label);
        RegisterTemplateName(nameScope, "LocationLabelTemplete", locationLabel);
        RegisterTemplateName(nameScope, "QuantityLabelTemplete", quantityLabel);
        RegisterTemplateName(nameScope, "UnitLabelTemplete", unitLabel);
        RegisterTemplateName(nameScope, "StockStatusLabelTemplete", stockStatusLabel);

        return root;
    }

    /// <summary>
    /// Registers the element under name in the given scope. It also uses the name as StyleId, but
    /// only when no StyleId is set already, so a value set earlier is never overwritten.
    /// RegisterName with a name already used in the same scope fails. Each call here therefore
    /// needs a distinct name.
    /// </summary>
    private static void RegisterTemplateName(INameScope nameScope, string name, Element element)
    {
        nameScope.RegisterName(name, element);
        // The ??= operator leaves a StyleId that is already set as it is.
        element.StyleId ??= name;
    }

    /// <summary>
    /// Looks in page resources first, then in application resources. A key defined on the page
    /// therefore overrides the app-wide value. If the key is missing from both, the indexer throws.
    /// A stored value of the wrong type fails the cast, for example a double key read as Color.
    /// </summary>
    private T GetResource<T>(string key)
    {
        if (Resources.TryGetValue(key, out var value))
        {
            // This is an unboxing or reference cast with no conversion. A resource that is an int
            // cannot be read as double here.
            return (T)value;
        }
        return (T)Application.Current.Resources[key];
    }
}
