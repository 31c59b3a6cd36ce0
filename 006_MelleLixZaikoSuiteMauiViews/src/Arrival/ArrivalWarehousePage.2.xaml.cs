using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.Maui.Models.Utils;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival
{
    public partial class ArrivalWarehousePage : ContentPage, IBasePage
    {

        #region メンバー

        private Label TitleLabel;
        private StackLayout HeaderStack;
        private ScrollView HeaderScrollView;
        private StackLayout DetailStack;
        private Grid DetailGrid1;
        private Label TargetTitleLabel;
        private Label TargetSlipNoSpaceLabel;
        private Entry TargetSlipNoEntry;
        private Border TargetSlipNoScanButton;
        private ImageButton TargetSlipNoScanImageButton;
        private Grid DetailGrid2;
        private Label ShipmentSlipNoTitleLabel;
        private GrayDisplayEditor ShipmentSlipNoDisplayLabel;
        private Label SlipDateTitleLabel;
        private GrayDisplayEditor SlipDateDisplayLabel;
        private Label WarehouseTitleLabel;
        private GrayDisplayEditor WarehouseDisplayLabel;
        private Label OutlineTitleLabel;
        private GrayDisplayEditor OutlineDisplayLabel;
        private Grid FooterGrid;
        private BoxView FooterBoxView;
        private ImageButton BackButton;
        private ImageButton FixButton;
        private Label BackLabel;
        private Label FixLabel;

        #endregion


        #region プロパティ

        #endregion


        #region コンストラクタ P=====================
        public ArrivalWarehousePage()
        {
            // Builds every control in code, so the fields are non-null before Initialize runs.
            InitializeComponent();
            Initialize();
        }
        #endregion


        #region メソッド

        /// <summary>
        /// Looks up a resource on the page first, then on the application. A missing key returns
        /// default: 0 for double, null for Color or Style. Layout then degrades without an error.
        /// </summary>
        private T GetStaticResource<T>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var pageValue))
            {
                // Throws InvalidCastException if the stored value is not of type T.
                return (T)pageValue;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            {
                return (T)appValue;
            }
            return default;
        }

        /// <summary>
        /// The detail grid starts hidden. The footer's four star columns put Back in the first
        /// quarter and Register in the last.
        /// </summary>
        private void InitializeComponent()
        {
            double textSizeMedium = GetStaticResource<double>("TextSize_Medium");
            double controlHeightSmall = GetStaticResource<double>("Header_Control_Height_Small");
            double marginVerticalSmall = GetStaticResource<double>("Control_Margin_Vertical_Small");
            double marginVerticalLarge = GetStaticResource<double>("Control_Margin_Vertical_Large");
            double marginHorizontalSmall = GetStaticResource<double>("Control_Margin_Horizontal_Small");
            double marginHorizontalLarge = GetStaticResource<double>("Control_Margin_Horizontal_Large");

            HideSoftInputOnTapped = true;

            // タイトル
            TitleLabel = new Label
            {
                FontFamily = "OpenSansSemibold",
                FontAttributes = FontAttributes.Bold,
                FontSize = GetStaticResource<double>("TitleTextSize"),
                TextColor = GetStaticResource<Color>("TitleText_Color"),
                FontAutoScalingEnabled = false,
                Margin = new Thickness(GetStaticResource<double>("TitleMarginStart"), 0, 0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
            };
            Shell.SetTitleView(this, TitleLabel);
            Shell.SetBackButtonBehavior(this, new BackButtonBehavior { IsVisible = false });

            HeaderStack = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                BackgroundColor = GetStaticResource<Color>("Activity_BackgroundColor"),
            };

            HeaderScrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            DetailStack = new StackLayout();

            // 対象 出荷伝票番号
            DetailGrid1 = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(0),
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto),
                },
                Margin = new Thickness(marginHorizontalLarge, GetStaticResource<double>("Control_Margin_Vertical_Medium"), marginHorizontalLarge, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
            };

            TargetTitleLabel = new Label
            {
                Text = "対象 ＞ 出荷伝票番号",
                FontSize = textSizeMedium,
                MinimumHeightRequest = controlHeightSmall,
                Margin = new Thickness(0, 0, 0, marginVerticalSmall),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                IsVisible = true,
            };
            Grid.SetRow(TargetTitleLabel, 0);
            Grid.SetColumn(TargetTitleLabel, 0);
            Grid.SetColumnSpan(TargetTitleLabel, 2);
            DetailGrid1.Children.Add(TargetTitleLabel);

            TargetSlipNoSpaceLabel = new Label
            {
                MinimumHeightRequest = GetStaticResource<double>("Header_Control_Height_Medium"),
            };
            Grid.SetRow(TargetSlipNoSpaceLabel, 1);
            Grid.SetColumn(TargetSlipNoSpaceLabel, 0);
            DetailGrid1.Children.Add(TargetSlipNoSpaceLabel);

            TargetSlipNoEntry = new Entry
            {
                Text = "",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = true,
            };
            Grid.SetRow(TargetSlipNoEntry, 1);
            Grid.SetColumn(TargetSlipNoEntry, 0);
            DetailGrid1.Children.Add(TargetSlipNoEntry);

            TargetSlipNoScanImageButton = new ImageButton
            {
                Style = GetStaticResource<Style>("ScanButton"),
                Source = ImageSource.FromFile("scan.png"),
            };

            TargetSlipNoScanButton = new Border
            {
                Style = GetStaticResource<Style>("ScanBorder"),
                Content = TargetSlipNoScanImageButton,
            };
            Grid.SetRow(TargetSlipNoScanButton, 1);
            Grid.SetColumn(TargetSlipNoScanButton, 1);
            DetailGrid1.Children.Add(TargetSlipNoScanButton);

            DetailStack.Children.Add(DetailGrid1);

            // 伝票内容
            double marginVerticalXLarge = GetStaticResource<double>("Control_Margin_Vertical_XLarge");
            DetailGrid2 = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star),
                },
                Padding = new Thickness(marginHorizontalLarge, marginVerticalXLarge, marginHorizontalLarge, marginVerticalXLarge),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                IsVisible = false,
            };

            var displayMargin = new Thickness(marginHorizontalSmall, marginVerticalLarge, marginHorizontalSmall, marginVerticalSmall);

            ShipmentSlipNoTitleLabel = CreateItemTitleLabel("出荷伝票番号", textSizeMedium, controlHeightSmall);
            AddToDetailGrid2(ShipmentSlipNoTitleLabel, 0, 0);

            ShipmentSlipNoDisplayLabel = CreateDisplayEditor(textSizeMedium, displayMargin);
            AddToDetailGrid2(ShipmentSlipNoDisplayLabel, 0, 1);

            SlipDateTitleLabel = CreateItemTitleLabel("伝票日付", textSizeMedium, controlHeightSmall);
            AddToDetailGrid2(SlipDateTitleLabel, 1, 0);

            SlipDateDisplayLabel = CreateDisplayEditor(textSizeMedium, displayMargin);
            AddToDetailGrid2(SlipDateDisplayLabel, 1, 1);

            WarehouseTitleLabel = CreateItemTitleLabel("出荷元倉庫", textSizeMedium, controlHeightSmall);
            AddToDetailGrid2(WarehouseTitleLabel, 2, 0);

            WarehouseDisplayLabel = CreateDisplayEditor(textSizeMedium, displayMargin);
            AddToDetailGrid2(WarehouseDisplayLabel, 2, 1);

            OutlineTitleLabel = CreateItemTitleLabel("摘要", textSizeMedium, controlHeightSmall);
            OutlineTitleLabel.Margin = new Thickness(0, marginVerticalLarge, 0, 0);
            AddToDetailGrid2(OutlineTitleLabel, 3, 0);

            OutlineDisplayLabel = CreateDisplayEditor(textSizeMedium, new Thickness(0, marginVerticalSmall, 0, marginVerticalSmall));
            Grid.SetColumnSpan(OutlineDisplayLabel, 2);
            AddToDetailGrid2(OutlineDisplayLabel, 4, 0);

            DetailStack.Children.Add(DetailGrid2);
            HeaderScrollView.Content = DetailStack;
            HeaderStack.Children.Add(HeaderScrollView);

            // フッター
            FooterGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                },
                Margin = new Thickness(0, marginVerticalLarge, 0, 0),
                VerticalOptions = LayoutOptions.Fill,
            };

            FooterBoxView = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Color = GetStaticResource<Color>("Footer_BackgroundColor"),
            };
            Grid.SetRow(FooterBoxView, 0);
            Grid.SetColumn(FooterBoxView, 0);
            Grid.SetRowSpan(FooterBoxView, 2);
            Grid.SetColumnSpan(FooterBoxView, 4);
            FooterGrid.Children.Add(FooterBoxView);

            double footerImageHeight = GetStaticResource<double>("FooterButtonImageHeight");
            double footerTextHeight = GetStaticResource<double>("FooterButtonTextHeight");

            BackButton = new ImageButton
            {
                HeightRequest = footerImageHeight,
                Source = ImageSource.FromFile("back.png"),
                IsVisible = true,
            };
            Grid.SetRow(BackButton, 0);
            Grid.SetColumn(BackButton, 0);
            FooterGrid.Children.Add(BackButton);

            FixButton = new ImageButton
            {
                HeightRequest = footerImageHeight,
                Source = ImageSource.FromFile("confirm.png"),
                IsVisible = true,
            };
            Grid.SetRow(FixButton, 0);
            Grid.SetColumn(FixButton, 3);
            FooterGrid.Children.Add(FixButton);

            BackLabel = new Label
            {
                HeightRequest = footerTextHeight,
                Text = "メニュー",
                FontAutoScalingEnabled = false,
                HorizontalTextAlignment = TextAlignment.Center,
                IsVisible = true,
            };
            Grid.SetRow(BackLabel, 1);
            Grid.SetColumn(BackLabel, 0);
            FooterGrid.Children.Add(BackLabel);

            FixLabel = new Label
            {
                HeightRequest = footerTextHeight,
                Text = "登録",
                FontAutoScalingEnabled = false,
                HorizontalTextAlignment = TextAlignment.Center,
                IsVisible = true,
            };
            Grid.SetRow(FixLabel, 1);
            Grid.SetColumn(FixLabel, 3);
            FooterGrid.Children.Add(FixLabel);

            HeaderStack.Children.Add(FooterGrid);
            Content = HeaderStack;
        }

        private static Label CreateItemTitleLabel(string text, double fontSize, double minimumHeight)
        {
            return new Label
            {
                Text = text,
                FontSize = fontSize,
                MinimumHeightRequest = minimumHeight,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
        }

        private GrayDisplayEditor CreateDisplayEditor(double fontSize, Thickness margin)
        {
            var editor = new GrayDisplayEditor
            {
                Style = GetStaticResource<Style>("DisplayEditor"),
            };
            // Values set here take precedence over the DisplayEditor style, so each field can use
            // its own size and margin.
            editor.FontSize = fontSize;
            editor.Text = "";
            editor.Margin = margin;
            editor.HorizontalOptions = LayoutOptions.FillAndExpand;
            editor.VerticalOptions = LayoutOptions.Center;
            return editor;
        }

        /// <summary>
        /// Row and column are only set here. A span, such as the remarks editor's two columns, must
        /// be set by the caller.
        /// </summary>
        private void AddToDetailGrid2(View view, int row, int column)
        {
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            DetailGrid2.Children.Add(view);
        }

        #endregion
    }
}
