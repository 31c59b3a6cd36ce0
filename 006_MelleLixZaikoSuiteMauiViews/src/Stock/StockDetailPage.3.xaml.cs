using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock;

public partial class StockDetailPage : ContentPage, IBasePage
{
    private sealed partial class ja
    {
        /// <summary>
        /// Builds one row of the stock detail list. All sizes and margins are read from resources
        /// once per call. A missing key therefore fails here, when the row is created, not later
        /// while binding.
        /// </summary>
        internal object LoadDataTemplate()
        {
            double textSizeSmall = GetResource<double>("StockBrowse_TextSize_Small");
            double textSizeMedium = GetResource<double>("StockBrowse_TextSize_Medium");
            double textSizeLarge = GetResource<double>("StockBrowse_TextSize_Large");
            double textSizeXLarge = GetResource<double>("StockBrowse_TextSize_XLarge");
            double marginHorizontalSmall = GetResource<double>("Control_Margin_Horizontal_Small");
            double marginHorizontalLarge = GetResource<double>("Control_Margin_Horizontal_Large");
            double marginVerticalSmall = GetResource<double>("Control_Margin_Vertical_Small");
            double marginVerticalMedium = GetResource<double>("Control_Margin_Vertical_Medium");

            // The warehouse label, the article grid and the stock grid are stacked top to bottom
            // in this order.
            StackLayout stackLayout = new StackLayout();
            // Every call builds a new row with its own name scope. The same names can then repeat
            // in every row without clashing.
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

            // The third row is Star, so the article name takes whatever height the Auto rows
            // leave. The Auto column holds the picture and the Star column gets the rest of the
            // width.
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
            // Hiding the article grid hides the key code, code, name and picture together.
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
            // The line limit comes from the bound item. Text beyond that limit is cut at the tail.
            articleNameLabel.SetBinding(Label.MaxLinesProperty, "ArticleNameMaxLines");
            articleInfoGrid.Children.Add(articleNameLabel);

            CachedImage articleImageView = new CachedImage();
            RegisterName(nameScope, "ArticleImageViewTemplete", articleImageView);
            articleImageView.SetBinding(CachedImage.SourceProperty, "ArticleImage");

            // The picture frame has a fixed size from resources, so rows stay the same size
            // however large the image is.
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
            Grid.SetRow(articleBorder, 0);
            Grid.SetColumn(articleBorder, 1);
            // The picture spans all three text rows, so the key code, article code and name stack
            // beside it.
            Grid.SetRowSpan(articleBorder, 3);
            articleBorder.SetBinding(VisualElement.IsVisibleProperty, "ArticleImageVisible");
            articleInfoGrid.Children.Add(articleBorder);

            stackLayout.Children.Add(articleInfoGrid);

            // The star weights 6:1:3:2:2 split the width into 14 parts. At 280 wide the columns
            // are 120, 20, 60, 40 and 40. Lot1 spans columns 0 and 1 and Lot2 spans columns 2 to
            // 4, so each lot gets exactly half of the width (7/14).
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

            // The location text is placed in a Span so that its background colour covers only the
            // text, not the whole cell.
            Span locationSpan = new Span
            {
                FontFamily = "OpenSansRegular",
            };
            locationSpan.SetBinding(Span.TextProperty, "Location");
            locationSpan.SetBinding(Span.BackgroundColorProperty, "LocationBackGround");
            FormattedString locationText = new FormattedString();
            locationText.Spans.Add(locationSpan);

            // The location label has no visibility binding. It is always shown, even when the
            // location is empty.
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
            // The location has only column 0 (6/14 of the width). Text that does not fit is laid
            // out within that column.
            Grid.SetRow(locationLabel, 1);
            Grid.SetColumn(locationLabel, 0);
            stockInfoGrid.Children.Add(locationLabel);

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
            // The quantity spans columns 1 and 2, which is 4/14 of the width, and its text is
            // aligned to the end so it lines up against the unit in column 3.
            Grid.SetRow(quantityLabel, 1);
            Grid.SetColumn(quantityLabel, 1);
            Grid.SetColumnSpan(quantityLabel, 2);
            quantityLabel.SetBinding(Label.TextProperty, "UnreservedQuantity");
            quantityLabel.SetBinding(VisualElement.IsVisibleProperty, "UnreservedQuantityVisible");
            stockInfoGrid.Children.Add(quantityLabel);

            // This label sits in the same cell as the unreserved quantity label. Only the two
            // visibility bindings keep them apart, and if both are true the texts overlap.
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

            // A 1-unit line in the last row spans all five columns and separates one row from the
            // next.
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
            return stackLayout;
        }

        /// <summary>
        /// Registers the element under its name in the row's scope so it can be found by name
        /// later. Each name may be registered only once per scope. StyleId is filled with the same
        /// name only when it is still null, so a StyleId set earlier is kept.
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
        /// Looks a key up in the resource dictionaries of each entry in parentValues, in that
        /// order, and then in the application resources. The first match wins, so a key defined on
        /// a nearer parent hides the same key further out or at app level. Providers whose
        /// resources have not been created yet are skipped rather than read. A key found nowhere
        /// throws KeyNotFoundException. A value of another type fails at the cast, for example a
        /// size stored as an int when double is asked for.
        /// </summary>
        private T GetResource<T>(string key)
        {
            foreach (object parent in parentValues)
            {
                if (parent is IResourcesProvider provider
                    && provider.IsResourcesCreated
                    && provider.Resources.TryGetValue(key, out object value))
                {
                    // The cast is unchecked, so the resource must already hold exactly T.
                    return (T)value;
                }
            }

            // Application.Current may be null, for instance before the app starts. In that case
            // only the parents are searched.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
            {
                return (T)appValue;
            }

            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
