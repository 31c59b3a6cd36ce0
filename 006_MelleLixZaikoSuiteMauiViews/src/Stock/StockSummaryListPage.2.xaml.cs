using System.Collections.Generic;
using FFImageLoading.Maui;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock;

public partial class StockSummaryListPage : ContentPage
{
    private sealed partial class kg
    {
        /// <summary>
        /// Builds a fresh element tree on every call, so no control is shared between rows. Every
        /// resource lookup below must succeed, or the whole row fails to build.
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

            // Each row gets its own name scope, so the same template names can be registered again
            // for every row without colliding.
            var nameScope = new NameScope();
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
            // The first two rows size to their labels, and the name row takes what is left. The
            // image column is Auto, so the picture's width decides how much room the text column
            // gets.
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
            // The code row is Auto height, so hiding this label collapses the row and the name
            // moves up.
            articleCodeLabel.SetBinding(VisualElement.IsVisibleProperty, "ArticleCodeVisible");
            articleInfoGrid.Children.Add(articleCodeLabel);

            Grid.SetRow(articleNameLabel, 2);
            Grid.SetColumn(articleNameLabel, 0);
            articleNameLabel.SetBinding(Label.TextProperty, "ArticleName");
            articleNameLabel.FontSize = GetResource<double>("StockBrowse_TextSize_XLarge");
            // The line limit comes from the item. Text beyond it is cut at the end rather than
            // growing the row.
            articleNameLabel.SetBinding(Label.MaxLinesProperty, "ArticleNameMaxLines");
            articleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
            articleNameLabel.Margin = new Thickness(GetResource<double>("Control_Margin_Horizontal_Large"), 0d, 0d, 0d);
            // This keeps the name row at least one label height even when the name is empty.
            articleNameLabel.MinimumHeightRequest = GetResource<double>("Label_Control_Height_Large");
            articleNameLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            articleNameLabel.VerticalOptions = LayoutOptions.Start;
            articleNameLabel.VerticalTextAlignment = TextAlignment.Start;
            articleNameLabel.IsVisible = true;
            articleInfoGrid.Children.Add(articleNameLabel);

            Grid.SetRow(articleBorder, 0);
            Grid.SetColumn(articleBorder, 1);
            // The picture spans all three text rows, so it stays beside the whole text block
            // instead of stretching a single row.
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
            // When the picture is hidden, the Auto column shrinks to its margins and the text gets
            // nearly the full width.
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
            // Title and quantity size to their text. The Star column takes the rest, so the unit
            // sits right after the quantity and the row still fills the width.
            stockInfoGrid.ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star));
            stockInfoGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            stockInfoGrid.VerticalOptions = LayoutOptions.Start;

            Grid.SetRow(quantityTitleLabel, 0);
            Grid.SetColumn(quantityTitleLabel, 0);
            quantityTitleLabel.Text = "現品数";
            quantityTitleLabel.FontSize = GetResource<double>("StockBrowse_TextSize_XLarge");
            quantityTitleLabel.Margin = new Thickness(
                GetResource<double>("Control_Margin_Horizontal_Large"),
                0d,
                GetResource<double>("Control_Margin_Horizontal_Large"),
                0d);
            quantityTitleLabel.HorizontalOptions = LayoutOptions.Start;
            // The title and unit align to the bottom, while the quantity is centred. Its different
            // font size keeps their baselines roughly in line.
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

            // The line sits in its own row under all three columns, so it runs across the whole
            // stock block. It is one unit high.
            Grid.SetRow(separator, 1);
            Grid.SetColumn(separator, 0);
            Grid.SetColumnSpan(separator, 3);
            separator.HeightRequest = 1d;
            separator.Margin = new Thickness(
                GetResource<double>("Control_Margin_Horizontal_Small"),
                GetResource<double>("Control_Margin_Vertical_Small"),
                GetResource<double>("Control_Margin_Horizontal_Small"),
                0d);
            separator.Color = GetResource<Color>("material_grey_300");
            // End alignment keeps the line at the bottom of its row, even if the row is given more
            // height than it requests.
            separator.VerticalOptions = LayoutOptions.End;
            stockInfoGrid.Children.Add(separator);
            templateRoot.Children.Add(stockInfoGrid);

            return templateRoot;
        }

        /// <summary>
        /// Registering the same name twice in one scope fails, so each name here must be unique
        /// within the template. An existing StyleId is kept and only a missing one takes the
        /// template name.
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
        /// The cast is exact. A resource stored as a boxed int will not unbox to double, so numeric
        /// resources must already hold the requested type.
        /// </summary>
        private T GetResource<T>(string key)
        {
            return (T)FindStaticResource(key);
        }

        /// <summary>
        /// Lookup order is each entry of parentValues in turn, then the application resources. The
        /// first match wins, so a nearer dictionary overrides an app-wide key of the same name.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (parentValues != null)
            {
                foreach (object parent in parentValues)
                {
                    // Providers whose resources were never created are skipped. This avoids
                    // forcing an empty dictionary into existence just to search it.
                    if (parent is IResourcesProvider provider
                        && provider.IsResourcesCreated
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

            // This is reached only when neither the parents nor the application define the key.
            // There is no fallback value.
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
