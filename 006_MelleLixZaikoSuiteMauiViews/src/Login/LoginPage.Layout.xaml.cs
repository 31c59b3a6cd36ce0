/*
 * Builds the login screen in code. Rows for group ID, user ID and password each hold a two-column
 * DisplayEntry with a hidden Entry and a hidden scan button in the same cells. Below them come the
 * login button, a hidden custom label, the version label and a footer with a back button. The
 * controls are then registered in a NameScope on the page so they can be found by name. Every
 * size, color and style comes from FindStaticResource, which throws on a missing key.
 */
using Microsoft.Maui.Controls.Internals;
using CommunityToolkit.Maui.Behaviors;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Login;

public partial class LoginPage : ContentPage, IBasePage
{
    #region 画面部品
    /// <summary>
    /// Each Entry shares column 0 of its row with its DisplayEntry, which spans columns 0 and 1;
    /// only the DisplayEntry starts visible.
    /// </summary>
    private Entry AccountIDEntry;
    private DisplayEntry AccountIDLabel;
    private Border AccountIDScanButton;
    private ImageButton AccountIDScanImageButton;
    private Label AccountIdSpaceLabel;
    private ImageButton BackButton;
    private Label BackLabel;
    private Label CustomLabel;
    private Grid DetailGrid;
    private BoxView FooterBoxView;
    private Grid FooterGrid;
    private Label FooterSpaceLabel1;
    private Label FooterSpaceLabel2;
    private Entry GroupIDEntry;
    private DisplayEntry GroupIDLabel;
    private Border GroupIDScanButton;
    private ImageButton GroupIDScanImageButton;
    private Label GroupIdSpaceLabel;
    private StackLayout HeaderStack;
    private Button LoginButton;
    private Entry PasswordEntry;
    private DisplayEntry PasswordLabel;
    private Border PasswordScanButton;
    private ImageButton PasswordScanImageButton;
    private Label PasswordSpaceLabel;
    /// <summary>
    /// Both switches start on and share column 2 with the blank labels whose minimum height keeps
    /// each row at control height.
    /// </summary>
    private Switch SaveAccountIdSwitch;
    private Switch SaveGroupIdSwitch;
    private Label SaveLabel;
    private Label VersionLabel;
    #endregion

    #region 画面初期起動
    /// <summary>
    /// 画面レイアウト初期化
    /// </summary>
    private void InitializeComponent()
    {
        this.HideSoftInputOnTapped = true;

        var titleStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Children =
            {
                new Image
                {
                    Source = ImageSource.FromFile("zsc_icon.png"),
                    WidthRequest = (double)FindStaticResource("TitleIconSize"),
                    HeightRequest = (double)FindStaticResource("TitleIconSize"),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center
                },
                new Label
                {
                    Text = "在庫スイートクラウドM",
                    FontFamily = "OpenSansSemibold",
                    FontAttributes = FontAttributes.Bold,
                    FontSize = (double)FindStaticResource("TitleTextSize"),
                    TextColor = (Color)FindStaticResource("TitleText_Color"),
                    FontAutoScalingEnabled = false,
                    Margin = new Thickness((double)FindStaticResource("TitleMarginStart"), 0, 0, 0),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center
                }
            }
        };
        Shell.SetTitleView(this, titleStack);

        var appearingBehavior = new EventToCommandBehavior
        {
            EventName = "Appearing"
        };
        appearingBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("AppearingCommand"));
        this.Behaviors.Add(appearingBehavior);

        HeaderStack = new StackLayout();
        HeaderStack.BackgroundColor = (Color)FindStaticResource("Activity_BackgroundColor");

            SaveLabel = new Label
            {
                Text = "保存",
                TextColor = Colors.Black,
                FontSize = (double)FindStaticResource("TextSize_Medium"),
                Margin = new Thickness(
                    0,
                    (double)FindStaticResource("Control_Margin_Vertical_XLarge"),
                    (double)FindStaticResource("Control_Margin_Horizontal_Large"),
                    (double)FindStaticResource("Control_Margin_Vertical_Medium")
                ),
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.Center
            };
            HeaderStack.Children.Add(SaveLabel);

        DetailGrid = new Grid
        {
            RowSpacing = (double)FindStaticResource("Control_Margin_Vertical_XLarge"),
            ColumnSpacing = 0,
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto }
            },
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Auto },
            },
            Margin = new Thickness(
                (double)FindStaticResource("Control_Margin_Horizontal_Large"),
                0,
                (double)FindStaticResource("Control_Margin_Horizontal_Large"),
                0
            ),
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        {
            #region グループID
            GroupIDLabel = new DisplayEntry
            {
                Style = (Style)FindStaticResource("DisplayEntry"),
                MinimumHeightRequest = (double)FindStaticResource("Entry_Height"),
                Placeholder = "グループID",
                Keyboard = Keyboard.Email,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(GroupIDLabel, 0);
            Grid.SetColumn(GroupIDLabel, 0);
            Grid.SetColumnSpan(GroupIDLabel, 2);

            DetailGrid.Children.Add(GroupIDLabel);

            GroupIDEntry = new Entry
            {
                Placeholder = "グループID",
                Keyboard = Keyboard.Email,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = false
            };
            Grid.SetRow(GroupIDEntry, 0);
            Grid.SetColumn(GroupIDEntry, 0);

            DetailGrid.Children.Add(GroupIDEntry);

            GroupIDScanButton = new Border
            {
                Style = (Style)FindStaticResource("ScanBorder"),
                IsVisible = false
            };
            Grid.SetRow(GroupIDScanButton, 0);
            Grid.SetColumn(GroupIDScanButton, 1);

            GroupIDScanImageButton = new ImageButton
            {
                Style = (Style)FindStaticResource("ScanButton"),
                Source = ImageSource.FromFile("scan.png")
            };

            GroupIDScanButton.Content = GroupIDScanImageButton;

            DetailGrid.Children.Add(GroupIDScanButton);

            GroupIdSpaceLabel = new Label
            {
                Text = "",
                MinimumHeightRequest = (double)FindStaticResource("Control_Height")
            };
            Grid.SetRow(GroupIdSpaceLabel, 0);
            Grid.SetColumn(GroupIdSpaceLabel, 2);

            DetailGrid.Children.Add(GroupIdSpaceLabel);

            SaveGroupIdSwitch = new Switch
            {
                Margin = new Thickness(
                    (double)FindStaticResource("Control_Margin_Horizontal_XLarge"),
                    0,
                    0,
                    0
                ),
                HeightRequest = (double)FindStaticResource("Control_Height_For_Switch"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsToggled = true,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(SaveGroupIdSwitch, 0);
            Grid.SetColumn(SaveGroupIdSwitch, 2);

            DetailGrid.Children.Add(SaveGroupIdSwitch);
            #endregion

            #region アカウントID
            AccountIDLabel = new DisplayEntry
            {
                Style = (Style)FindStaticResource("DisplayEntry"),
                MinimumHeightRequest = (double)FindStaticResource("Entry_Height"),
                Placeholder = "ユーザーID",
                Keyboard = Keyboard.Email,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(AccountIDLabel, 1);
            Grid.SetColumn(AccountIDLabel, 0);
            Grid.SetColumnSpan(AccountIDLabel, 2);

            DetailGrid.Children.Add(AccountIDLabel);

            AccountIDEntry = new Entry
            {
                Placeholder = "ユーザーID",
                Keyboard = Keyboard.Email,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = false
            };
            Grid.SetRow(AccountIDEntry, 1);
            Grid.SetColumn(AccountIDEntry, 0);

            DetailGrid.Children.Add(AccountIDEntry);

            AccountIDScanButton = new Border
            {
                Style = (Style)FindStaticResource("ScanBorder"),
                IsVisible = false
            };
            Grid.SetRow(AccountIDScanButton, 1);
            Grid.SetColumn(AccountIDScanButton, 1);

            AccountIDScanImageButton = new ImageButton
            {
                Style = (Style)FindStaticResource("ScanButton"),
                Source = ImageSource.FromFile("scan.png")
            };

            AccountIDScanButton.Content = AccountIDScanImageButton;

            DetailGrid.Children.Add(AccountIDScanButton);

            AccountIdSpaceLabel = new Label
            {
                Text = "",
                MinimumHeightRequest = (double)FindStaticResource("Control_Height")
            };
            Grid.SetRow(AccountIdSpaceLabel, 1);
            Grid.SetColumn(AccountIdSpaceLabel, 2);

            DetailGrid.Children.Add(AccountIdSpaceLabel);

            SaveAccountIdSwitch = new Switch
            {
                Margin = new Thickness(
                    (double)FindStaticResource("Control_Margin_Horizontal_XLarge"),
                    0,
                    0,
                    0
                ),
                HeightRequest = (double)FindStaticResource("Control_Height_For_Switch"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsToggled = true,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(SaveAccountIdSwitch, 1);
            Grid.SetColumn(SaveAccountIdSwitch, 2);

            DetailGrid.Children.Add(SaveAccountIdSwitch);
            #endregion

            #region パスワード
            PasswordLabel = new DisplayEntry
            {
                Style = (Style)FindStaticResource("DisplayEntry"),
                MinimumHeightRequest = (double)FindStaticResource("Entry_Height"),
                Text = "",
                Placeholder = "パスワード",
                IsPassword = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(PasswordLabel, 2);
            Grid.SetColumn(PasswordLabel, 0);
            Grid.SetColumnSpan(PasswordLabel, 2);

            DetailGrid.Children.Add(PasswordLabel);

            PasswordEntry = new Entry
            {
                Placeholder = "パスワード",
                IsPassword = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = false
            };
            Grid.SetRow(PasswordEntry, 2);
            Grid.SetColumn(PasswordEntry, 0);

            DetailGrid.Children.Add(PasswordEntry);

            PasswordScanButton = new Border
            {
                Style = (Style)FindStaticResource("ScanBorder"),
                IsVisible = false
            };
            Grid.SetRow(PasswordScanButton, 2);
            Grid.SetColumn(PasswordScanButton, 1);
            PasswordScanImageButton = new ImageButton
            {
                Style = (Style)FindStaticResource("ScanButton"),
                Source = ImageSource.FromFile("scan.png")
            };

            PasswordScanButton.Content = PasswordScanImageButton;

            DetailGrid.Children.Add(PasswordScanButton);

            PasswordSpaceLabel = new Label
            {
                Text = "",
                MinimumHeightRequest = (double)FindStaticResource("Control_Height")
            };
            Grid.SetRow(PasswordSpaceLabel, 2);
            Grid.SetColumn(PasswordSpaceLabel, 2);

            DetailGrid.Children.Add(PasswordSpaceLabel);
            #endregion
        }

        HeaderStack.Children.Add(DetailGrid);

        LoginButton = new Button
        {
            Text = "ログイン",
            TextColor = Colors.Black,
            FontSize = (double)FindStaticResource("TextSize_Large"),
            BackgroundColor = (Color)FindStaticResource("Button_Color"),
            Margin = new Thickness(
                (double)FindStaticResource("Control_Margin_Horizontal_Large"),
                (double)FindStaticResource("LoginButton_Margin_Top"),
                (double)FindStaticResource("Control_Margin_Horizontal_Large"),
                (double)FindStaticResource("LoginButton_Margin_Top")
            )
        };

        HeaderStack.Children.Add(LoginButton);

        CustomLabel = new Label
        {
            Text = "",
            TextColor = Colors.Black,
            FontSize = (double)FindStaticResource("TextSize_Medium"),
            HorizontalTextAlignment = TextAlignment.Center,
            IsVisible = false
        };

        HeaderStack.Children.Add(CustomLabel);

        VersionLabel = new Label
        {
            Text = "Ver.1.00",
            TextColor = Colors.Black,
            FontSize = (double)FindStaticResource("TextSize_Medium"),
            HorizontalTextAlignment = TextAlignment.Center
        };

        HeaderStack.Children.Add(VersionLabel);

        FooterGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
            },
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star }
            },
            VerticalOptions = LayoutOptions.EndAndExpand
        };
        {
            {
                FooterBoxView = new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Color = (Color)FindStaticResource("Footer_BackgroundColor")
                };
                Grid.SetRow(FooterBoxView, 0);
                Grid.SetColumn(FooterBoxView, 0);
                Grid.SetRowSpan(FooterBoxView, 2);
                Grid.SetColumnSpan(FooterBoxView, 4);

                FooterGrid.Children.Add(FooterBoxView);

                FooterSpaceLabel1 = new Label
                {
                    Text = "",
                    HeightRequest = (double)FindStaticResource("FooterButtonImageHeight")
                };
                Grid.SetRow(FooterSpaceLabel1, 0);
                Grid.SetColumn(FooterSpaceLabel1, 0);

                FooterGrid.Children.Add(FooterSpaceLabel1);

                FooterSpaceLabel2 = new Label
                {
                    Text = "",
                    FontAutoScalingEnabled = false,
                    HeightRequest = (double)FindStaticResource("FooterButtonTextHeight")
                };
                Grid.SetRow(FooterSpaceLabel2, 1);
                Grid.SetColumn(FooterSpaceLabel2, 0);

                FooterGrid.Children.Add(FooterSpaceLabel2);
            }

            BackButton = new ImageButton
            {
                Source = ImageSource.FromFile(@"back.png"),
                HeightRequest = (double)FindStaticResource("FooterButtonImageHeight")
            };
            Grid.SetRow(BackButton, 0);
            Grid.SetColumn(BackButton, 0);

            FooterGrid.Children.Add(BackButton);

            BackLabel = new Label
            {
                Text = "戻る",
                FontAutoScalingEnabled = false,
                HeightRequest = (double)FindStaticResource("FooterButtonTextHeight"),
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(BackLabel, 1);
            Grid.SetColumn(BackLabel, 0);

            FooterGrid.Children.Add(BackLabel);
        }

        HeaderStack.Children.Add(FooterGrid);

        INameScope nameScope = new NameScope();
        NameScope.SetNameScope(this, nameScope);

        nameScope.RegisterName("HeaderStack", HeaderStack);
        nameScope.RegisterName("SaveLabel", SaveLabel);
        nameScope.RegisterName("DetailGrid", DetailGrid);
        nameScope.RegisterName("GroupIDLabel", GroupIDLabel);
        nameScope.RegisterName("GroupIDEntry", GroupIDEntry);
        nameScope.RegisterName("GroupIDScanButton", GroupIDScanButton);
        nameScope.RegisterName("GroupIDScanImageButton", GroupIDScanImageButton);
        nameScope.RegisterName("GroupIdSpaceLabel", GroupIdSpaceLabel);
        nameScope.RegisterName("SaveGroupIdSwitch", SaveGroupIdSwitch);
        nameScope.RegisterName("AccountIDLabel", AccountIDLabel);
        nameScope.RegisterName("AccountIDEntry", AccountIDEntry);
        nameScope.RegisterName("AccountIDScanButton", AccountIDScanButton);
        nameScope.RegisterName("AccountIDScanImageButton", AccountIDScanImageButton);
        nameScope.RegisterName("AccountIdSpaceLabel", AccountIdSpaceLabel);
        nameScope.RegisterName("SaveAccountIdSwitch", SaveAccountIdSwitch);
        nameScope.RegisterName("PasswordLabel", PasswordLabel);
        nameScope.RegisterName("PasswordEntry", PasswordEntry);
        nameScope.RegisterName("PasswordScanButton", PasswordScanButton);
        nameScope.RegisterName("PasswordScanImageButton", PasswordScanImageButton);
        nameScope.RegisterName("PasswordSpaceLabel", PasswordSpaceLabel);
        nameScope.RegisterName("LoginButton", LoginButton);
        nameScope.RegisterName("CustomLabel", CustomLabel);
        nameScope.RegisterName("VersionLabel", VersionLabel);
        nameScope.RegisterName("FooterGrid", FooterGrid);
        nameScope.RegisterName("FooterBoxView", FooterBoxView);
        nameScope.RegisterName("FooterSpaceLabel1", FooterSpaceLabel1);
        nameScope.RegisterName("FooterSpaceLabel2", FooterSpaceLabel2);
        nameScope.RegisterName("BackButton", BackButton);
        nameScope.RegisterName("BackLabel", BackLabel);

        Content = HeaderStack;
    }

    /// <summary>
    /// 静的リソース取得（ページ → アプリケーションの順に検索）
    /// </summary>
    private object FindStaticResource(string key)
    {
        // Page resources are searched before application resources, so a page-level key with the
        // same name overrides the app-wide value.
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }
        // With no current application the lookup falls through to the exception.
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value;
        }
        // A missing key throws rather than returning null, so callers' casts never see null.
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }
    #endregion
}
