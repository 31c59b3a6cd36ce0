/*
 * Builds the visual tree for one MenuPage menu row in code: a single-row grid holding an icon
 * button, a text label, a right-arrow image and a thin divider laid across all three columns. The
 * icon source and visibility, the label text and the arrow visibility are bound to the row's
 * binding context. Sizes, margins and the divider color are looked up by key. LoadDataTemplate
 * builds and returns the grid, and calls FindResource for each key. FindResource checks the
 * elements in parentValues first and the application's resources last, so parentValues must be set
 * before LoadDataTemplate runs for page-level values to take effect.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace MelleLix.ZaikoSuite.Maui.Views.Menu
{
    public partial class MenuPage : ContentPage
    {
        private sealed partial class MenuItemTemplate
        {
            /// <summary>
            /// テンプレートの親要素（リソースを探す順）
            /// </summary>
            internal object[] parentValues;

            /// <summary>
            /// Each call creates a new grid and new child controls, so no two rows share instances.
            /// Every looked-up value is cast directly, so a key holding something other than a
            /// double (or a Color for the divider) throws InvalidCastException here.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    RowSpacing = 0d,
                    ColumnSpacing = 0d,
                    Padding = new Thickness(0d, 0d, 0d, 0d),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start
                };
                grid.RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto));
                // The icon and arrow columns size to their content, and the Star column gives the
                // label all the remaining width.
                grid.ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto));

                var iconButton = new ImageButton();
                Grid.SetRow(iconButton, 0);
                Grid.SetColumn(iconButton, 0);
                iconButton.SetBinding(ImageButton.SourceProperty, "IconImageSource");
                // Width and height both read Menu_Image_Height, so the icon is square.
                iconButton.WidthRequest = (double)FindResource("Menu_Image_Height");
                iconButton.HeightRequest = (double)FindResource("Menu_Image_Height");
                iconButton.Margin = new Thickness((double)FindResource("Menu_Image_Padding"), 0d, 0d, 0d);
                iconButton.HorizontalOptions = LayoutOptions.StartAndExpand;
                iconButton.VerticalOptions = LayoutOptions.Center;
                iconButton.SetBinding(VisualElement.IsVisibleProperty, "IconImageVisible");
                grid.Children.Add(iconButton);

                var textLabel = new Label();
                Grid.SetRow(textLabel, 0);
                Grid.SetColumn(textLabel, 1);
                textLabel.SetBinding(Label.TextProperty, "Text");
                textLabel.TextColor = Colors.Black;
                textLabel.FontSize = (double)FindResource("TextSize_Medium");
                // With auto-scaling off, the label keeps the TextSize_Medium size whatever the
                // device's font scaling setting is.
                textLabel.FontAutoScalingEnabled = false;
                textLabel.HeightRequest = (double)FindResource("Menu_Control_Height");
                textLabel.Padding = new Thickness((double)FindResource("Control_Margin_Horizontal_Large"), 0d, 0d, 0d);
                textLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
                textLabel.HorizontalTextAlignment = TextAlignment.Start;
                textLabel.VerticalOptions = LayoutOptions.Center;
                textLabel.VerticalTextAlignment = TextAlignment.Center;
                textLabel.IsVisible = true;
                grid.Children.Add(textLabel);

                var arrowImage = new Image();
                Grid.SetRow(arrowImage, 0);
                Grid.SetColumn(arrowImage, 2);
                arrowImage.Source = ImageSource.FromFile("arrow_right.png");
                arrowImage.WidthRequest = (double)FindResource("Menu_Arrow_Height");
                arrowImage.HeightRequest = (double)FindResource("Menu_Arrow_Height");
                arrowImage.HorizontalOptions = LayoutOptions.EndAndExpand;
                arrowImage.VerticalOptions = LayoutOptions.Center;
                // The arrow appears only while the bound IsEnabled value is true.
                arrowImage.SetBinding(VisualElement.IsVisibleProperty, "IsEnabled");
                grid.Children.Add(arrowImage);

                // The divider shares row 0 with the other controls. Because it is one unit high
                // and aligned to End, it draws as a line along the row's bottom edge. Being added
                // last, it sits above the other children.
                var divider = new BoxView();
                Grid.SetRow(divider, 0);
                Grid.SetColumn(divider, 0);
                Grid.SetColumnSpan(divider, 3);
                divider.HeightRequest = 1d;
                divider.Margin = new Thickness(
                    (double)FindResource("Control_Margin_Horizontal_Small"),
                    0d,
                    (double)FindResource("Control_Margin_Horizontal_Small"),
                    0d);
                divider.Color = (Color)FindResource("material_grey_300");
                divider.VerticalOptions = LayoutOptions.End;
                grid.Children.Add(divider);

                return grid;
            }

            /// <summary>
            /// Entries in parentValues are tried in array order, and the first VisualElement whose
            /// Resources holds the key wins. This lets earlier entries override later ones and the
            /// application. Entries that are not a VisualElement are skipped.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                            return value;
                    }
                }
                // When no parent has the key, the application's dictionary is the fallback. Its
                // indexer throws KeyNotFoundException if the key is missing there too.
                return Application.Current.Resources[key];
            }
        }
    }
}
