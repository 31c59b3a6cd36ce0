using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Common;
using Microsoft.Maui.Controls.Internals;
using System.Collections.ObjectModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ShipmentInspectionUndoneListPage : ContentPage, IBasePage
{
    #region フィールド・コンストラクタ
    /// <summary>
    /// 一覧の種類
    /// </summary>
    public enum Mode
    {
        /// <summary>出荷検品（引当）</summary>
        ShipmentReservation,
        /// <summary>ロット２分割</summary>
        Lot2Separate,
    }

    /// <summary>
    /// 画面を閉じた後に呼ぶ処理
    /// </summary>
    public Action AfterDisappearing { get; set; }

    /// <summary>
    /// 選択した明細番号
    /// </summary>
    public int SelectedDetailNo { get; set; }

    /// <summary>
    /// 明細行の表示分(Item)
    /// </summary>
    public ObservableCollection<SlipDetailItem> SlipDetailItems { get; set; } = new ObservableCollection<SlipDetailItem>();

    /// <summary>VCHelper</summary>
    private VCHelper vcHelper;

    /// <summary>ViewModel</summary>
    private CommonViewModel vmodel;

    /// <summary>操作モード</summary>
    private Mode operatingMode;

    /// <summary>呼出元で検品中の明細番号</summary>
    private int currentDetailNo;

    /// <summary>呼出元で数量を入力中か</summary>
    private bool isInputting;

    /// <summary>画面の初期ロード処理を実行したか</summary>
    private bool isLoaded = false;

    /// <summary>在庫状態リスト</summary>
    private List<StockStatus> stockStatusAllObjectList = new List<StockStatus>();

    /// <summary>
    /// 未検品一覧ページコンストラクタ
    /// </summary>
    /// <param name="mode">一覧の種類</param>
    /// <param name="detailNo">呼出元で検品中の明細番号</param>
    /// <param name="inputting">呼出元で数量を入力中か</param>
    public ShipmentInspectionUndoneListPage(Mode mode, int detailNo, bool inputting) : this()
    {
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);

        operatingMode = mode;
        currentDetailNo = detailNo;
        isInputting = inputting;
        SelectedDetailNo = detailNo;
        FixButton.IsVisible = FixLabel.IsVisible = false;
        BackButton.Clicked += BackButton_Clicked;
        FixButton.Clicked += FixButton_Clicked;

        Loaded += (_, _) =>
        {
            if (isLoaded)
            {
                return;
            }
            isLoaded = true;
            try
            {
                SetUIItems();
                vcHelper.ViewLoaded();
                LoadDetails();
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex, () => PopAsync());
            }
        };
    }

    /// <summary>
    /// 未検品の明細を読み込んで一覧に表示する
    /// </summary>
    private void LoadDetails()
    {
        stockStatusAllObjectList = vmodel.StockStatusList ?? ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);
        vmodel.StockStatusList = stockStatusAllObjectList;

        var slip = SearchSlip(GetViewModelSlip());
        SlipDetailItems.Clear();
        if (slip != null)
        {
            int index = 0;
            foreach (var detail in slip.Details.Where(x => x.Inspection1DoneDate == DateTime.MinValue))
            {
                SlipDetailItems.Add(CreateNewItem(detail, index++));
            }
        }
        DetailCollectionView.ItemTemplate = new DataTemplate(CreateItemTemplateView);
        DetailCollectionView.ItemsSource = SlipDetailItems;
        var current = SlipDetailItems.FirstOrDefault(x => x.DetailNo == currentDetailNo.ToString());
        if (current != null)
        {
            DetailCollectionView.SelectedItem = current;
            DetailCollectionView.ScrollTo(current, null, ScrollToPosition.MakeVisible, false);
        }
    }

    /// <summary>
    /// 明細から一覧の行を作る
    /// </summary>
    private SlipDetailItem CreateNewItem(SlipDetail detail, int index)
    {
        var item = new SlipDetailItem { SlipDetail = detail, Index = index, DetailNo = detail.DetailNo.ToString() };
        item.BorderRowCount = item.QuantityRowCount + 1;
        var image = CommonFunc.GetArticleImageURL(detail.Article);
        if (image != "" && vmodel.SystemSettings.SearchConditionShowPicture)
        {
            item.ArticleImageVisible = true;
            item.ArticleImage = image;
        }
        item.KeyCode = vmodel.SystemSettings.ArticleCodeInputSearch ? detail.Article.ArticleCode.CodeValue : detail.Article.Barcode.CodeValue;
        item.ArticleCode = vmodel.SystemSettings.ArticleCodeInputSearch ? detail.Article.Barcode.CodeValue : detail.Article.ArticleCode.CodeValue;
        if (item.KeyCode == "") item.KeyCode = " ";
        if (item.ArticleCode == "") item.ArticleCode = " ";
        item.ArticleCodeVisible = vmodel.SystemSettings.DisplayArticleCode;
        item.ArticleName = detail.Article.ShortNameOrCombinedName;
        item.ArticleNameMaxLines = item.ArticleImageVisible ? 4 : 2;

        // 見出し(SetUIItems)と同じ振り分けでロット・ロケーションを表示
        var lot1 = "";
        var lot2 = "";
        var location = "";
        var lotVisible = false;
        var useLot1 = CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
        var useLot2 = CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            if (useLot1)
            {
                lotVisible = true;
                lot1 = detail.Lot;
                lot2 = useLot2 ? detail.Lot2 : "";
            }
            else if (useLot2)
            {
                lotVisible = true;
                lot1 = detail.Lot2;
            }
            location = detail.Location.ToString();
        }
        else if (useLot1 && useLot2)
        {
            lotVisible = true;
            lot1 = detail.Lot;
            lot2 = detail.Lot2;
        }
        else if (useLot1)
        {
            location = detail.Lot;
        }
        else if (useLot2)
        {
            location = detail.Lot2;
        }
        item.Lot1Visible = item.Lot2Visible = lotVisible;
        item.Lot1 = lot1 == "" ? " " : lot1;
        item.Lot2 = lot2 == "" ? " " : lot2;
        item.Location = location == "" ? " " : location;
        item.LocationVisible = true;
        item.Quantity = detail.Quantity.ToString();
        item.QuantityVisible = true;
        item.Unit = detail.Article.Unit;
        item.UnitVisible = true;

        var stockStatus = detail.StockStatus.Code.CodeValue != "" ? stockStatusAllObjectList.First(x => x.StockStatusCode.CodeValue == detail.StockStatus.Code.CodeValue) : new StockStatus { Code = { CodeValue = "00" } };
        item.StockStatus = stockStatus.ToString();
        item.StockStatusVisible = StockStatusTitleLabel.Text != "";
        if (stockStatus.Code.CodeValue != "00")
        {
            item.StockStatusBackGround = new Color(stockStatus.ColorR, stockStatus.ColorG, stockStatus.ColorB);
        }
        return item;
    }

    /// <summary>
    /// ViewModelのプロパティ変更（ファンクションキー）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var mainPage = Application.Current.MainPage as AppShell;
        if (mainPage == null || mainPage.CurrentPage != this || !isLoaded)
        {
            return;
        }
        if (e.PropertyName == nameof(vmodel.FunctionKey))
        {
            switch (vmodel.FunctionKey)
            {
                case "F1":      // 「戻る」
                    if (BackButton.IsVisible)
                    {
                        BackButton_Clicked(null, null);
                    }
                    break;
                case "F4":      // 「決定」
                    if (FixButton.IsVisible)
                    {
                        FixButton_Clicked(null, null);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 「戻る」ボタン押下：選択せずに戻る
    /// </summary>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// 「決定」ボタン押下：選択した明細番号を渡して戻る
    /// </summary>
    private void FixButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Fix");
    }

    /// <summary>
    /// 画面状態の更新
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        switch (element)
        {
            case "EL_Back":
                vmodel.BeepOK();
                vmodel.DetailNo = null;
                PopAsync();
                break;
            case "EL_Fix":
                vmodel.BeepOK();
                vmodel.DetailNo = SelectedDetailNo;
                PopAsync();
                break;
        }
    }
    #endregion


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

    #region 初期処理
    #region ページの表示制御
    /// <summary>
    /// ページの表示制御
    /// </summary>
    private void SetUIItems()
    {
        //--- ページ共通 ---
        //見出し
        if (operatingMode == Mode.ShipmentReservation)
        {
            TitleLabel.Text = "出荷検品 - 指示変更";

            //状態欄を明示するかどうか
            if (vmodel.SystemSettings.ShipmentNormalStockStatusSelectable)
            {
                StockStatusTitleLabel.Text = "状態";
                StockStatusTitleLabel.IsVisible = true;
            }
            else
            {
                StockStatusTitleLabel.Text = "";
            }
        }

        //数量欄（常に非表示）見出し
        this.QuantityTitleLabel.Text = "引当数";

        //明細欄（常に表示）
        var l1name = "";
        var l2name = "";
        var locname = "";
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            //ロケ有りの場合
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                l1name = ItemName.Instance[Items.Lot];
                l2name = CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) ? ItemName.Instance[Items.Lot2] : "";
            }
            else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                l1name = ItemName.Instance[Items.Lot2];
            }
            locname = ItemName.Instance[Items.Location];
        }
        else
        {
            //ロケ無しの場合
            if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                l1name = ItemName.Instance[Items.Lot];
                l2name = ItemName.Instance[Items.Lot2];
            }
            else if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                locname = ItemName.Instance[Items.Lot];
            }
            else if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                locname = ItemName.Instance[Items.Lot2];
            }
        }
        if (l1name == "" && l2name == "")
        {
            this.Lot1TitleLabel.IsVisible = this.Lot2TitleLabel.IsVisible = false;
        }
        Lot1TitleLabel.Text = l1name;
        Lot2TitleLabel.Text = l2name;
        LocationTitleLabel.Text = locname;
        LocationTitleLabel.IsVisible = true;

        //--- フッタメニュー ---
        //決定
        FixLabel.Text = "決定";

        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(FixButton, FixLabel, 4);
    }
    #endregion
    #endregion

    #region 明細表示＋選択イベント＋フォーカス変更イベント
    private void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        //表示から消えた行はSelectionChangedで e.CurrentSelection が空になる
        //（行を選択した状態でEnter押下で行がスクロールすると発生する)
        var item = e.CurrentSelection.FirstOrDefault();

        if (item != null)
        {
            var detail = item as SlipDetailItem;
            SelectedDetailNo = int.Parse(detail.DetailNo);
            if (operatingMode != Mode.Lot2Separate)
            {
                if (!FixButton.IsVisible)
                {
                    FixButton.IsVisible = true;
                    FixLabel.IsVisible = true;
                }
            }
        }
        else
        {
            if (operatingMode != Mode.Lot2Separate)
            {
                if (FixButton.IsVisible)
                {
                    FixButton.IsVisible = false;
                    FixLabel.IsVisible = false;
                }
            }
        }
    }
    /// <summary>
    /// フォーカスを受信したとき
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCollectionViewItemFocusChanged(object sender, CustomCollectionView.FocusChangedEventArgs e)
    {
        if (e.Index >= 0)
        {
            var itemToSelect = SlipDetailItems.ElementAt(e.Index);
            DetailCollectionView.SelectedItem = itemToSelect;
        }
    }
    #endregion

    #region 明細入力欄のIndex返却
    /// <summary>
    /// 現在選択中の明細入力欄(名称)を返す
    /// </summary>
    /// <returns></returns>
    public InputView GetCurrentEntry()
    {
        InputView input = null;

        return input;
    }

    public ScannerTargetItem GetScannerTargetItem()
    {
        return ScannerTargetItem.Default;
    }
    #endregion

    #region 対象伝票の取得
    /// <summary>
    /// 現在操作中の伝票情報を返す
    /// </summary>
    private Slip GetViewModelSlip()
    {
        var key = GetViewModelString();
        if (key != "")
        {
            return vmodel.SlipDict[key];
        }
        return null;
    }
    #endregion

    #region 伝票読込

    private Slip SearchSlip(Slip slip)
    {
        Slip ret = null;

        switch (operatingMode)
        {
            case Mode.ShipmentReservation:
                ret = ZSAPIAccess.ShipmentReservation_SelectSortByLocation(vmodel.LoginStatus, slip.SlipNo);
                break;
        }

        return ret;
    }

    private string GetViewModelString()
    {
        string key = "";

        switch (operatingMode)
        {
            case Mode.ShipmentReservation:
                key = "Q_ShipmentSlip";
                break;
        }

        return key;
    }
    #endregion

    #region 共通の主要処理
    private void PopAsync()
    {
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
    }
    #endregion

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        if (this.AfterDisappearing != null)
        {
            this.AfterDisappearing();
        }
    }
}
