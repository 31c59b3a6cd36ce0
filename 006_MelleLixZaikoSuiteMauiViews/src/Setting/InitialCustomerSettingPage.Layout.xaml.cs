/*
 * Builds the initial shipping-destination setting page entirely in code. InitializeComponent reads
 * margins, heights, text sizes, colors and styles from the application resources. It puts a bold
 * label in the Shell title view, hides the Shell back button, and stacks a scrollable detail area
 * above a four-column footer of image buttons with captions. Several controls share one grid cell,
 * so only the visible one shows. The partner entry, scan border, input-mode controls and the
 * switch and clear footer pairs start hidden.
 */
using ImageButton = Microsoft.Maui.Controls.ImageButton;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.VisualBasic;
using BlendMode = Microsoft.Maui.Graphics.BlendMode;
using System.Diagnostics.CodeAnalysis;
using Color = Microsoft.Maui.Graphics.Color;
using Grid = Microsoft.Maui.Controls.Grid;
using Label = Microsoft.Maui.Controls.Label;
using Point = Microsoft.Maui.Graphics.Point;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Setting;

/// <summary>
/// モバイル起動時の初期設定画面
/// </summary>
public partial class InitialCustomerSettingPage : ContentPage, IBasePage
{
    #region 画面部品
    private ImageButton BackButton;
    private Label BackLabel;
    private ImageButton ClearButton;
    private Label ClearLabel;
    private ImageButton ConfirmButton;
    private Label ConfirmLabel;
    private ImageButton SwitchButton;
    private Label SwitchLabel;
    private StackLayout DetailStack;
    private BoxView FooterBoxView;
    private Grid FooterGrid;
    private Label FooterSpaceLabel1;
    private Label FooterSpaceLabel2;
    private ScrollView HeaderScrollView;
    private StackLayout HeaderStack;
    private DisplayEditor InitialPartnerDisplayLabel;
    /// <summary>
    /// Shares cell (0,0) of InitialPartnerGrid with a spacer label and InitialPartnerDisplayLabel,
    /// and spans three columns; it starts hidden while the display editor starts visible.
    /// </summary>
    private Entry InitialPartnerEntry;
    private Grid InitialPartnerGrid;
    private Label InitialPartnerNameLabel;
    /// <summary>
    /// A Border in column 3 that wraps InitialPartnerScanImageButton, so hiding this Border also
    /// hides the image button inside it.
    /// </summary>
    private Border InitialPartnerScanButton;
    private ImageButton InitialPartnerScanImageButton;
    private Label InitialPartnerSpaceLabel;
    private Label InitialPartnerSpaceLabel2;
    /// <summary>
    /// Separate from the footer SwitchButton, though both use input_switch.png.
    /// </summary>
    private ImageButton InputSwitchButton;
    private GrayDisplayEditor PartnerCodeSettingLabel;
    private Label PartnerInputModeLabel;
    private Label PartnerNameSettingLabel;
    private Grid PartnerSettingGrid;
    private Label PartnerSettingSpaceLabel;
    private Label SettingPartnerTitleLabel;
    private Label TitleLabel;
    #endregion

    /// <summary>
    /// Builds the page in code; every Resource key must exist in the application resources with the
    /// exact type cast, or the cast or the null-forgiving Application.Current throws when the page
    /// is built.
    /// </summary>
    private void InitializeComponent()
    {
        static T Resource<T>(string key) => (T)Application.Current!.Resources[key];

        double horizontalSmall = Resource<double>("Control_Margin_Horizontal_Small");
        double horizontalLarge = Resource<double>("Control_Margin_Horizontal_Large");
        double verticalSmall = Resource<double>("Control_Margin_Vertical_Small");
        double verticalMedium = Resource<double>("Control_Margin_Vertical_Medium");
        double verticalLarge = Resource<double>("Control_Margin_Vertical_Large");
        double heightSmall = Resource<double>("Header_Control_Height_Small");
        double heightMedium = Resource<double>("Header_Control_Height_Medium");
        double entryHeight = Resource<double>("Entry_Height");
        double textSizeMedium = Resource<double>("TextSize_Medium");
        double footerImageHeight = Resource<double>("FooterButtonImageHeight");
        double footerTextHeight = Resource<double>("FooterButtonTextHeight");
        var editorMargin = new Thickness(horizontalSmall, verticalSmall, horizontalSmall, verticalSmall);

        HideSoftInputOnTapped = true;

        // タイトル
        TitleLabel = new Label
        {
            FontFamily = "OpenSansSemibold",
            FontAttributes = FontAttributes.Bold,
            FontSize = Resource<double>("TitleTextSize"),
            TextColor = Resource<Color>("TitleText_Color"),
            FontAutoScalingEnabled = false,
            Margin = new Thickness(Resource<double>("TitleMarginStart"), 0, 0, 0),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            VerticalOptions = LayoutOptions.Center
        };
        Shell.SetTitleView(this, TitleLabel);
        Shell.SetBackButtonBehavior(this, new BackButtonBehavior { IsVisible = false });

        // 設定済出荷先
        SettingPartnerTitleLabel = new Label
        {
            Text = "設定済出荷先",
            FontSize = Resource<double>("TextSize_Large"),
            Padding = new Thickness(horizontalLarge, Resource<double>("Control_Margin_Vertical_XLarge"), 0, verticalSmall),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Center
        };

        PartnerSettingGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            Padding = new Thickness(0),
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)),
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Star)),
            Margin = new Thickness(horizontalLarge, 0, horizontalLarge, verticalMedium),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Fill
        };

        PartnerSettingSpaceLabel = new Label { MinimumHeightRequest = heightMedium };
        PartnerSettingGrid.Add(PartnerSettingSpaceLabel, 0, 0);

        PartnerCodeSettingLabel = new GrayDisplayEditor
        {
            Style = Resource<Style>("DisplayEditor"),
            Text = "",
            MinimumHeightRequest = entryHeight,
            Margin = editorMargin,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Center,
            IsVisible = true
        };
        PartnerSettingGrid.Add(PartnerCodeSettingLabel, 0, 0);

        PartnerNameSettingLabel = new Label
        {
            Text = "",
            FontSize = textSizeMedium,
            MinimumHeightRequest = heightSmall,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            VerticalTextAlignment = TextAlignment.Start,
            IsVisible = true
        };
        PartnerSettingGrid.Add(PartnerNameSettingLabel, 0, 1);
        Grid.SetColumnSpan(PartnerNameSettingLabel, 3);

        // 初期出荷先
        InitialPartnerGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            Padding = new Thickness(0),
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)),
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)),
            Margin = new Thickness(horizontalLarge, verticalLarge, horizontalLarge, verticalSmall),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Fill
        };

        InitialPartnerSpaceLabel = new Label { MinimumHeightRequest = heightMedium };
        InitialPartnerGrid.Add(InitialPartnerSpaceLabel, 0, 0);

        InitialPartnerEntry = new Entry
        {
            Text = "",
            Margin = editorMargin,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Center,
            IsVisible = false
        };
        InitialPartnerGrid.Add(InitialPartnerEntry, 0, 0);
        Grid.SetColumnSpan(InitialPartnerEntry, 3);

        InitialPartnerDisplayLabel = new DisplayEditor
        {
            Style = Resource<Style>("DisplayEditor"),
            Text = "",
            MinimumHeightRequest = entryHeight,
            Margin = editorMargin,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Center,
            IsVisible = true
        };
        InitialPartnerGrid.Add(InitialPartnerDisplayLabel, 0, 0);
        Grid.SetColumnSpan(InitialPartnerDisplayLabel, 3);

        InitialPartnerScanImageButton = new ImageButton
        {
            Style = Resource<Style>("ScanButton"),
            Source = ImageSource.FromFile("scan.png")
        };
        InitialPartnerScanButton = new Border
        {
            Style = Resource<Style>("ScanBorder"),
            IsVisible = false,
            Content = InitialPartnerScanImageButton
        };
        InitialPartnerGrid.Add(InitialPartnerScanButton, 3, 0);

        InitialPartnerSpaceLabel2 = new Label { MinimumHeightRequest = heightMedium };
        InitialPartnerGrid.Add(InitialPartnerSpaceLabel2, 0, 1);

        var inputModeStack = new HorizontalStackLayout
        {
            MinimumHeightRequest = heightMedium,
            Margin = new Thickness(0, -2, 0, 8),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };

        InputSwitchButton = new ImageButton
        {
            Style = Resource<Style>("InputSwitchButton"),
            Source = ImageSource.FromFile("input_switch.png"),
            IsVisible = false
        };
        inputModeStack.Children.Add(InputSwitchButton);

        PartnerInputModeLabel = new Label
        {
            Text = "(出荷先コード)",
            FontSize = textSizeMedium,
            MinimumHeightRequest = heightSmall,
            Margin = new Thickness(0, verticalMedium, 0, 0),
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalTextAlignment = TextAlignment.Start,
            IsVisible = false
        };
        inputModeStack.Children.Add(PartnerInputModeLabel);

        InitialPartnerGrid.Add(inputModeStack, 0, 1);
        Grid.SetColumnSpan(inputModeStack, 3);

        InitialPartnerNameLabel = new Label
        {
            Text = "",
            FontSize = textSizeMedium,
            MinimumHeightRequest = heightSmall,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            VerticalTextAlignment = TextAlignment.Start,
            IsVisible = true
        };
        InitialPartnerGrid.Add(InitialPartnerNameLabel, 0, 1);
        Grid.SetColumnSpan(InitialPartnerNameLabel, 3);

        DetailStack = new StackLayout();
        DetailStack.Children.Add(SettingPartnerTitleLabel);
        DetailStack.Children.Add(PartnerSettingGrid);
        DetailStack.Children.Add(InitialPartnerGrid);

        HeaderScrollView = new ScrollView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Content = DetailStack
        };

        // フッター
        FooterGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)),
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)),
            Margin = new Thickness(0, verticalLarge, 0, 0),
            VerticalOptions = LayoutOptions.Fill
        };

        FooterBoxView = new BoxView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Color = Resource<Color>("Footer_BackgroundColor")
        };
        FooterGrid.Add(FooterBoxView, 0, 0);
        Grid.SetRowSpan(FooterBoxView, 2);
        Grid.SetColumnSpan(FooterBoxView, 4);

        FooterSpaceLabel1 = new Label { Text = "", FontAutoScalingEnabled = false, HeightRequest = footerImageHeight };
        FooterGrid.Add(FooterSpaceLabel1, 0, 0);

        FooterSpaceLabel2 = new Label { Text = "", FontAutoScalingEnabled = false, HeightRequest = footerTextHeight };
        FooterGrid.Add(FooterSpaceLabel2, 0, 1);

        ImageButton FooterButton(int column, string image, bool visible)
        {
            var button = new ImageButton
            {
                HeightRequest = footerImageHeight,
                Source = ImageSource.FromFile(image),
                IsVisible = visible
            };
            FooterGrid.Add(button, column, 0);
            return button;
        }

        Label FooterLabel(int column, string text, bool visible)
        {
            var label = new Label
            {
                HeightRequest = footerTextHeight,
                Text = text,
                FontAutoScalingEnabled = false,
                HorizontalTextAlignment = TextAlignment.Center,
                IsVisible = visible
            };
            FooterGrid.Add(label, column, 1);
            return label;
        }

        BackButton = FooterButton(0, "back.png", true);
        SwitchButton = FooterButton(1, "input_switch.png", false);
        ClearButton = FooterButton(2, "next.png", false);
        ConfirmButton = FooterButton(3, "confirm.png", true);

        BackLabel = FooterLabel(0, "メニュー", true);
        SwitchLabel = FooterLabel(1, "入力切替", false);
        ClearLabel = FooterLabel(2, "クリア", false);
        ConfirmLabel = FooterLabel(3, "設定", true);

        HeaderStack = new StackLayout
        {
            Margin = new Thickness(0, 0, 0, 0),
            BackgroundColor = Resource<Color>("Activity_BackgroundColor")
        };
        HeaderStack.Children.Add(HeaderScrollView);
        HeaderStack.Children.Add(FooterGrid);

        Content = HeaderStack;
    }
}
