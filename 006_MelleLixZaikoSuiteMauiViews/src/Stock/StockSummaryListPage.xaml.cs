/*
 * Builds a stock-check list page entirely in code: a Shell title view showing the warehouse name
 * and a counter, a single-selection list whose rows come from a template loader, and a footer with
 * a back image and caption. The page reaches its view model only through BindingContext. On
 * appearing, it runs the view model's activation step and then reissues the rescan command. Row
 * selection is copied into the view model. Reaching the end of the list asks the view model for
 * more rows, starting from the number already bound. Scanned barcode text from an intent is passed
 * straight to the view model.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock;

public partial class StockSummaryListPage : ContentPage
{
    /// <summary>
    /// Resolves through `as`, so it is null whenever BindingContext is unset or holds a different
    /// type.
    /// </summary>
    private StockSummaryListViewModel ViewModel
    {
        get { return BindingContext as StockSummaryListViewModel; }
    }

    #region コンストラクタ

    public StockSummaryListPage ()
	{
		// Must run before the title is set, because TitleLabel is created inside
		// InitializeComponent.
		InitializeComponent ();

		// The warehouse name is read once, at construction, so the title keeps that value for the
		// life of the page.
		TitleLabel.Text = $"在庫チェック （{MyApp.DBPath.WarehouseName}）";
	}

	#endregion

	/// <summary>
	/// 画面レイアウトの構築
	/// </summary>
	private void InitializeComponent ()
	{
		// Every named control is created before any layout step, so the sections below can
		// reference one another in any order.
		TitleLabel = new Label ();
		CounterLabel = new Label ();
		HeaderStack = new StackLayout ();
		DetailCollectionView = new CollectionView ();
		FooterGrid = new Grid ();
		FooterBoxView = new BoxView ();
		FooterSpaceLabel1 = new Label ();
		FooterSpaceLabel2 = new Label ();
		BackButton = new ImageButton ();
		BackLabel = new Label ();

		// タイトル
		var titleStack = new StackLayout
		{
			Orientation = StackOrientation.Horizontal,
			Margin = new Thickness (GetResource<double> ("TitleMarginStart"), 0, GetResource<double> ("TitleMarginEnd"), 0),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand,
		};

		TitleLabel.FontFamily = "OpenSansSemibold";
		TitleLabel.FontAttributes = FontAttributes.Bold;
		TitleLabel.FontSize = GetResource<double> ("TitleTextSize");
		TitleLabel.TextColor = GetResource<Color> ("TitleText_Color");
		TitleLabel.FontAutoScalingEnabled = false;
		TitleLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
		TitleLabel.VerticalOptions = LayoutOptions.Center;
		titleStack.Children.Add (TitleLabel);

		// Uses the same size resource as the title so both labels line up in the title bar.
		CounterLabel.FontSize = GetResource<double> ("TitleTextSize");
		CounterLabel.TextColor = GetResource<Color> ("TitleText_Color");
		CounterLabel.FontAutoScalingEnabled = false;
		CounterLabel.HorizontalOptions = LayoutOptions.End;
		CounterLabel.VerticalOptions = LayoutOptions.Center;
		titleStack.Children.Add (CounterLabel);

		// The title row goes into the Shell title view, not into the page content, and the Shell
		// back arrow is hidden on the next line.
		Shell.SetTitleView (this, titleStack);
		Shell.SetBackButtonBehavior (this, new BackButtonBehavior { IsVisible = false });

		// 本体
		HeaderStack.Margin = new Thickness (0, 0, 0, 0);
		HeaderStack.BackgroundColor = GetResource<Color> ("Activity_BackgroundColor");

		DetailCollectionView.SelectionMode = SelectionMode.Single;
		DetailCollectionView.HorizontalOptions = LayoutOptions.FillAndExpand;
		DetailCollectionView.VerticalOptions = LayoutOptions.FillAndExpand;
		// KeepScrollOffset stops the list from jumping while appended rows arrive from the
		// load-more handler.
		DetailCollectionView.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;
		DetailCollectionView.SelectionChanged += OnCollectionViewSelectionChanged;
		// A threshold of 0 raises the event only once the last item is scrolled into view.
		DetailCollectionView.RemainingItemsThreshold = 0;
		DetailCollectionView.RemainingItemsThresholdReached += OnCollectionViewRemainingItemsThresholdReached;
		DetailCollectionView.IsVisible = true;

		var detailItemTemplate = new DataTemplate ();
		// The loader keeps a reference to this page as root, and the template calls it each time a
		// row view is built.
		var detailItemTemplateLoader = new DetailItemTemplateLoader { root = this };
		detailItemTemplate.LoadTemplate = detailItemTemplateLoader.LoadDataTemplate;
		DetailCollectionView.ItemTemplate = detailItemTemplate;
		HeaderStack.Children.Add (DetailCollectionView);

		// フッター
		FooterGrid.RowSpacing = 0;
		FooterGrid.ColumnSpacing = 0;
		// Row 0 holds the footer image and row 1 its caption; the four equal star columns give
		// column 0, the back control, a quarter of the width.
		FooterGrid.RowDefinitions = new RowDefinitionCollection (
			new RowDefinition (GridLength.Auto),
			new RowDefinition (GridLength.Auto));
		FooterGrid.ColumnDefinitions = new ColumnDefinitionCollection (
			new ColumnDefinition (GridLength.Star),
			new ColumnDefinition (GridLength.Star),
			new ColumnDefinition (GridLength.Star),
			new ColumnDefinition (GridLength.Star));
		FooterGrid.Margin = new Thickness (0, GetResource<double> ("Control_Margin_Vertical_Large"), 0, 0);
		FooterGrid.VerticalOptions = LayoutOptions.Fill;

		// Spans both rows and all four columns so the footer colour sits behind every footer
		// element.
		Grid.SetRow (FooterBoxView, 0);
		Grid.SetColumn (FooterBoxView, 0);
		Grid.SetRowSpan (FooterBoxView, 2);
		Grid.SetColumnSpan (FooterBoxView, 4);
		FooterBoxView.HorizontalOptions = LayoutOptions.FillAndExpand;
		FooterBoxView.Color = GetResource<Color> ("Footer_BackgroundColor");
		FooterGrid.Children.Add (FooterBoxView);

		// The empty spacer labels fix each row's height from resources, independent of the back
		// controls.
		FooterSpaceLabel1.Text = "";
		Grid.SetRow (FooterSpaceLabel1, 0);
		Grid.SetColumn (FooterSpaceLabel1, 0);
		FooterSpaceLabel1.FontAutoScalingEnabled = false;
		FooterSpaceLabel1.HeightRequest = GetResource<double> ("FooterButtonImageHeight");
		FooterGrid.Children.Add (FooterSpaceLabel1);

		FooterSpaceLabel2.Text = "";
		Grid.SetRow (FooterSpaceLabel2, 1);
		Grid.SetColumn (FooterSpaceLabel2, 0);
		FooterSpaceLabel2.FontAutoScalingEnabled = false;
		FooterSpaceLabel2.HeightRequest = GetResource<double> ("FooterButtonTextHeight");
		FooterGrid.Children.Add (FooterSpaceLabel2);

		Grid.SetRow (BackButton, 0);
		Grid.SetColumn (BackButton, 0);
		BackButton.HeightRequest = GetResource<double> ("FooterButtonImageHeight");
		BackButton.Source = ImageSource.FromFile ("back.png");
		BackButton.IsVisible = true;
		FooterGrid.Children.Add (BackButton);

		Grid.SetRow (BackLabel, 1);
		Grid.SetColumn (BackLabel, 0);
		BackLabel.HeightRequest = GetResource<double> ("FooterButtonTextHeight");
		BackLabel.Text = "戻る";
		BackLabel.FontAutoScalingEnabled = false;
		BackLabel.HorizontalTextAlignment = TextAlignment.Center;
		BackLabel.IsVisible = true;
		FooterGrid.Children.Add (BackLabel);

		// Added after the list in the same stack, so the footer appears below it.
		HeaderStack.Children.Add (FooterGrid);

		Content = HeaderStack;
	}

	/// <summary>
	/// アプリケーションリソースの取得
	/// </summary>
	private static T GetResource<T> (string key)
	{
		// Falls back to default when there is no application, the key is absent or the value has
		// another type; a double resource then becomes 0 and a Color null.
		if (Application.Current != null && Application.Current.Resources.TryGetValue (key, out object value) && value is T typed)
		{
			return typed;
		}

		return default;
	}

	protected override void OnAppearing ()
	{
		base.OnAppearing ();

		// Only the activation step is guarded by this type check; the rescan command after it is
		// issued either way.
		if (BindingContext is StockSummaryListViewModel vm)
		{
			// 事前処理
            vm.ActivatePageAction ();
        }

        // このページへ再訪問時にすぐにバーコード処理が実行されるようにコマンドを発行する
        ViewModel.ReScanCommand.Execute ();
    }

	/// <summary>
	/// バーコードデータ取得アクティビティから復帰した時の処理
	/// </summary>
	/// <param name="intent"></param>
	private void OnBarcodeDataCaptured (Android.Content.Intent intent)
	{
		// The scan text comes from the intent's BARCODE_SCANDATA extra and is forwarded without
		// any check.
		string scannedData = intent.GetStringExtra ("BARCODE_SCANDATA");
		ViewModel.BarcodeScanOK (scannedData);
	}

	/// <summary>
	/// 削除操作アプリで削除された時の処理
	/// </summary>
	/// <param name="param"></param>
	private void OnDeleteCompleted (object param)
	{
	}

	/// <summary>
	/// 行選択時のイベントハンドラ
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public void OnCollectionViewSelectionChanged (object sender, SelectionChangedEventArgs e)
	{
		// An emptied selection gives FirstOrDefault null, so the view model's selected item is
		// cleared as well.
		ViewModel.DetailSelectedItem = e.CurrentSelection.FirstOrDefault () as StockSummaryListViewModel.MsgData;
	}
	
	
	/// <summary>
	/// 商品一覧を縦スクロールして、残アイテム数一定以下となった場合のイベントハンドラ
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OnCollectionViewRemainingItemsThresholdReached (object sender, EventArgs e)
	{
		// Errors from counting or loading are shown in a critical dialog rather than leaving the
		// event handler.
		try
		{
			// 表示済みカウントを取得
			int showCount = (DetailCollectionView.ItemsSource as System.Collections.ICollection)?.Count ?? 0;

			// GetDataRangeList advances showCount by reference; it starts from the rows already
			// shown so a later threshold event does not reload the same range.
			ViewModel.GetDataRangeList (ref showCount, ShowListCount);
		}
		catch (Exception systemError)
		{
			// システムエラー処理
			Common.Comm.ShowCriticalMessageDialog (this, "画面表示中にエラーが発生しました。", systemError);
		}
	}
}
