
/*
 * Builds the menu page in code: a title with a settings icon and no back button, the menu list,
 * two login-info labels, and a four-column footer with hidden shipper items and visible warehouse
 * and logout items.
 */
namespace MelleLix.ZaikoSuite.Maui.Views.Menu
{
    public partial class MenuPage : ContentPage
    {
        private Image SettingsImage;
        private CollectionView MenuListView;
        private Label MainMenuWarehouseLabel;
        private Label MainMenuUserLabel;
        private Grid FooterGrid;
        private BoxView FooterBoxView;
        private ImageButton NinushiButton;
        private ImageButton WarehouseButton;
        private ImageButton LogoutButton;
        private Label NinushiLabel;
        private Label WarehouseLabel;
        private Label LogoutLabel;

        /// <summary>
        /// Throws if the key is missing or holds another type.
        /// </summary>
        private static T Resource<T>(string key)
        {
            // Only application resources are read, and a double key that holds an int fails the
            // unboxing cast.
            return (T)Application.Current.Resources[key];
        }

        private void InitializeComponent()
        {
            // Title bar
            var titleView = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(Resource<double>("TitleMarginStart"), 0, Resource<double>("TitleMarginEnd"), 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var titleLabel = new Label
            {
                Text = "メニュー",
                FontFamily = "OpenSansSemibold",
                FontAttributes = FontAttributes.Bold,
                FontSize = Resource<double>("TitleTextSize"),
                TextColor = Resource<Color>("TitleText_Color"),
                FontAutoScalingEnabled = false,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            titleView.Children.Add(titleLabel);

            SettingsImage = new Image
            {
                Source = ImageSource.FromFile("settings.png"),
                WidthRequest = Resource<double>("SettingIconSize"),
                HeightRequest = Resource<double>("SettingIconSize"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            titleView.Children.Add(SettingsImage);

            Shell.SetTitleView(this, titleView);
            Shell.SetBackButtonBehavior(this, new BackButtonBehavior { IsVisible = false });

            // Page body
            var rootLayout = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                BackgroundColor = Resource<Color>("Activity_BackgroundColor")
            };

            MenuListView = new CollectionView
            {
                SelectionMode = SelectionMode.Single,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            MenuListView.SelectionChanged += OnCollectionViewSelectionChanged;
            MenuListView.ItemTemplate = new DataTemplate(LoadMenuItemTemplate);
            rootLayout.Children.Add(MenuListView);

            // Login information
            var loginInfoGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto)),
                ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Star)),
                Margin = new Thickness(0, Resource<double>("Control_Margin_Vertical_Large"), 0, 0),
                VerticalOptions = LayoutOptions.End
            };

            MainMenuWarehouseLabel = new Label
            {
                FontAutoScalingEnabled = false,
                HeightRequest = Resource<double>("Label_Control_Height"),
                FontSize = Resource<double>("FooterButtonTextSize"),
                Padding = new Thickness(
                    Resource<double>("Control_Margin_Horizontal_Large"),
                    Resource<double>("Footer_LoginInfo_Padding"),
                    0,
                    Resource<double>("Footer_LoginInfo_Padding_Half")),
                BackgroundColor = Resource<Color>("Footer_LoginInfo_BackgroundColor"),
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Colors.Black
            };
            Grid.SetRow(MainMenuWarehouseLabel, 0);
            Grid.SetColumn(MainMenuWarehouseLabel, 0);
            loginInfoGrid.Children.Add(MainMenuWarehouseLabel);

            MainMenuUserLabel = new Label
            {
                FontAutoScalingEnabled = false,
                HeightRequest = Resource<double>("Label_Control_Height"),
                FontSize = Resource<double>("FooterButtonTextSize"),
                Padding = new Thickness(
                    Resource<double>("Control_Margin_Horizontal_Large"),
                    Resource<double>("Footer_LoginInfo_Padding_Half"),
                    0,
                    Resource<double>("Footer_LoginInfo_Padding")),
                BackgroundColor = Resource<Color>("Footer_LoginInfo_BackgroundColor"),
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Colors.Black
            };
            Grid.SetRow(MainMenuUserLabel, 1);
            Grid.SetColumn(MainMenuUserLabel, 0);
            loginInfoGrid.Children.Add(MainMenuUserLabel);

            rootLayout.Children.Add(loginInfoGrid);

            // Footer
            FooterGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto)),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star)),
                VerticalOptions = LayoutOptions.Fill
            };

            FooterBoxView = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Color = Resource<Color>("Footer_BackgroundColor")
            };
            Grid.SetRow(FooterBoxView, 0);
            Grid.SetColumn(FooterBoxView, 0);
            Grid.SetRowSpan(FooterBoxView, 2);
            Grid.SetColumnSpan(FooterBoxView, 4);
            FooterGrid.Children.Add(FooterBoxView);

            NinushiButton = new ImageButton
            {
                HeightRequest = Resource<double>("FooterButtonImageHeight"),
                Source = ImageSource.FromFile("ninushi.png"),
                IsVisible = false
            };
            Grid.SetRow(NinushiButton, 0);
            Grid.SetColumn(NinushiButton, 1);
            FooterGrid.Children.Add(NinushiButton);

            WarehouseButton = new ImageButton
            {
                HeightRequest = Resource<double>("FooterButtonImageHeight"),
                Source = ImageSource.FromFile("warehouse.png"),
                IsVisible = true
            };
            Grid.SetRow(WarehouseButton, 0);
            Grid.SetColumn(WarehouseButton, 2);
            FooterGrid.Children.Add(WarehouseButton);

            LogoutButton = new ImageButton
            {
                HeightRequest = Resource<double>("FooterButtonImageHeight"),
                Source = ImageSource.FromFile("logout.png"),
                IsVisible = true
            };
            Grid.SetRow(LogoutButton, 0);
            Grid.SetColumn(LogoutButton, 3);
            FooterGrid.Children.Add(LogoutButton);

            NinushiLabel = new Label
            {
                FontAutoScalingEnabled = false,
                HeightRequest = Resource<double>("FooterButtonTextHeight"),
                Text = "荷主",
                HorizontalTextAlignment = TextAlignment.Center,
                IsVisible = false
            };
            Grid.SetRow(NinushiLabel, 1);
            Grid.SetColumn(NinushiLabel, 1);
            FooterGrid.Children.Add(NinushiLabel);

            WarehouseLabel = new Label
            {
                FontAutoScalingEnabled = false,
                HeightRequest = Resource<double>("FooterButtonTextHeight"),
                Text = "倉庫",
                HorizontalTextAlignment = TextAlignment.Center,
                IsVisible = true
            };
            Grid.SetRow(WarehouseLabel, 1);
            Grid.SetColumn(WarehouseLabel, 2);
            FooterGrid.Children.Add(WarehouseLabel);

            LogoutLabel = new Label
            {
                FontAutoScalingEnabled = false,
                HeightRequest = Resource<double>("FooterButtonTextHeight"),
                Text = "ログアウト",
                HorizontalTextAlignment = TextAlignment.Center,
                IsVisible = true
            };
            Grid.SetRow(LogoutLabel, 1);
            Grid.SetColumn(LogoutLabel, 3);
            FooterGrid.Children.Add(LogoutLabel);

            rootLayout.Children.Add(FooterGrid);

            Content = rootLayout;
        }
    }
}
