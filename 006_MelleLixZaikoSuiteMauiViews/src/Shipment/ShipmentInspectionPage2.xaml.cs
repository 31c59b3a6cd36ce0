using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Maui.Devices;
using Microsoft.Maui.LifecycleEvents;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Graphics;
using Application = Microsoft.Maui.Controls.Application;
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.Maui.Views;

#if IOS
using Button = Microsoft.Maui.Controls.Button;
#endif

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

/// <summary>
/// 出荷検品ページ
/// </summary>
public partial class ShipmentInspectionPage2 : ContentPage, IBasePage, IArticleInputPage
{
	/// <summary>
	/// ページステータス
	/// </summary>
	private PageStatus pageStatus = PageStatus.ArticleInput;
	/// <summary>
	/// 画面結果コールバック
	/// </summary>
	public Action OnPageResult { get; set; }
	/// <summary>
	/// VCヘルパー
	/// </summary>
	private VCHelper vcHelper;

	/// <summary>
	/// プラットフォームサービス
	/// </summary>
	Platforms.PartialMethods.PlatformService ps;
	/// <summary>
	/// ビューモデル
	/// </summary>
	private CommonViewModel vmodel;
	/// <summary>
	/// ロード時にTrue
	/// </summary>
	bool isLoaded = false;
	/// <summary>
	/// 指示伝票
	/// </summary>
	private ShipmentIndicationSlip indicationSlip;
	/// <summary>
	/// 指示伝票明細リスト
	/// </summary>
	private List<ShipmentIndicationSlipDetail> detailList = new();
	/// <summary>
	/// 処理対象の指示伝票明細No
	/// </summary>
	private int targetIndicationDetailNo = 0;
	/// <summary>
	/// 処理対象の指示伝票明細
	/// </summary>
	private IndicationSlipDetail targetIndicationDetail = new();
	/// <summary>
	/// 検品対象中フラグ
	/// </summary>
	private bool isInspectionWorking = false;
	/// <summary>
	/// 結果作業状態
	/// </summary>
	ResultWorkingStatus workingStatus = ResultWorkingStatus.Unknown;
	/// <summary>
	/// 入力数後処理フラグ
	/// </summary>
	bool isAfterQuantityInput = false;
	/// <summary>
	/// ロケーションが指定されているか
	/// </summary>
	bool containsLocationSpecified;
	/// <summary>
	/// 開始時刻
	/// </summary>
	DateTime startTime = DateTime.MinValue;
	/// <summary>
	/// 入力数量
	/// </summary>
	Quantity InputQuantity = (Quantity)0;
	/// <summary>
	/// 引当済数量
	/// </summary>
	Quantity TotalQuantity = (Quantity)0;

	/// <summary>
	/// Constructor
	/// </summary>
	public ShipmentInspectionPage2()
	{
		InitializeComponent();
		vmodel = CommonViewModel.Instance;
		vmodel.PropertyChanged += Vmodel_PropertyChanged;
		BindingContext = vmodel;

		vcHelper = new VCHelper(this);
		ps = vcHelper.PService;

		Loaded += (_, _) =>
		{
			// 入力ボックスに関するイベントハンドラを設定する
			List<Entry> entryList = [ArticleEntry, LocationEntry, QuantityEntry];
			foreach(var entry in entryList)
			{
				// 終了時イベント
				ps.SetCompletedAction(entry, () =>
				{
					PageStatusUpdate("EL_InputCompleted");
				});

				ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
			}

			ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
			ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
			ps.SetDrawble(QuantityDisplayLabel, DrawbleType.GrayFrameStyle);
			ps.SetUnfocusableEntry(ArticleDisplayLabel);
			ps.SetUnfocusableEntry(LocationDisplayLabel);
			ps.SetUnfocusableEntry(QuantityDisplayLabel);

			if (isLoaded == false)
			{
				SetUIItems();				// UIコントロールを更新する
				SetEventHandler();			// イベントハンドラを設定する
				vcHelper.ViewLoaded();		// ビューがロードされた時の共通処理
				ActivityInit();				// 画面を初期化する（初回のみ）
				isLoaded = true;
			}
			else
			{
				EnableControls(pageStatus);
				if (pageStatus == PageStatus.ArticleInput)
				{
					vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
				}
			}
		};
	}
    /// <summary>
    /// ページの初期化
    /// </summary>
    private void ActivityInit()
	{
		// 伝票を取得する
		if (vmodel.SlipDict.TryGetValue("Q_ShipmentSlip", out var slip))
		{
			if (slip != null)
			{
				indicationSlip = slip as ShipmentIndicationSlip;
			}
		}

		// 指示伝票をセットする
		StartInspection(indicationSlip);

		// システム日時の取得
		startTime = ZSAPIAccess.Helper_GetSystemDateTime(vmodel.LoginStatus);

		// ラベルの折り返し
		ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
		ArticleNameLabel.MaxLines = 2;
		ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
		ArticleUnitLabel.MaxLines = 1;

		ArticleBorder.IsVisible = false;
		ArticleImage.IsVisible = false;

		try
		{
			// 品目入力モードの更新
			vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.Search : InputMode.Directly;

			// 入力欄有効化
			if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
			{
				LocationInputActivation(false);
			}
			else
			{
				ArticleInputActivation();
			}

			// 作業詳細データの作成
			vcHelper.resultDetail = new ResultSlipDetail();
		}
		catch (Exception ex)
		{
			ExceptionHandling(ex, true, null);
		}
	}

    /// <summary>
    /// コモン共通プロパティの変更通知イベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		var app = Application.Current;
		var currentPage = (app.MainPage as AppShell)?.CurrentPage;
		if (currentPage == this && isLoaded)
		{
			switch (e.PropertyName)
			{
				case "FunctionKey":
					// ショートカットキー
					switch (vmodel.FunctionKey)
					{
						case "F1":
							if (BackButton.IsVisible)
							{
								BackButton_Clicked(null, null);
								GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
							}
							break;
						case "F2":
							if (SwitchButton.IsVisible)
							{
								SwitchButton_Clicked(null, null);
								GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
							}
							break;
						case "F3":
							if (StdLocationButton.IsVisible)
							{
								StdLocationButton_Clicked(null, null);
								GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
							}
							break;
						case "F4":
							if (SkipButton.IsVisible)
							{
								SkipButton_Clicked(null, null);
								GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
							}
							break;
					}
					break;
				case "ReceivedKeyData":
					// キーを受け取ったとき
					vcHelper.KeyRecv(vmodel.ReceivedKeyData);
					break;
				case "CompletedKeyData":
					// 入力終了したとき
					PageStatusUpdate("EL_InputCompleted");
					break;
			}
		}
	}

	/// <summary>
	/// MAUIコントロールのイベントハンドラを設定する
	/// </summary>
	private void SetEventHandler()
	{
		// ステータスバー、ナビゲーションバーの一体化対応
		ps.SetEventHandler(this, HeaderScrollView);

		// テキストが変更されたとき
		var entryList = new List<Entry>() { ArticleEntry, LocationEntry, QuantityEntry };
		foreach (var entry in entryList)
		{
			entry.TextChanged += (sender, e) =>
			{
				if (vcHelper.isPageStatusUpdate == false)
				{
					PageStatusUpdate("EL_TextChange");
				}
			};
		}

		// スキャンボタンがクリックされたとき
		LocationScanImageButton.Clicked += ScanButton_Clicked;
		ArticleScanImageButton.Clicked += ScanButton_Clicked;
		QuantityScanImageButton.Clicked += ScanButton_Clicked;

		// 戻るボタンがクリックされたとき
		BackButton.Clicked += BackButton_Clicked;

		// 製品ボタンがクリックされたとき
		SwitchButton.Clicked += SwitchButton_Clicked;

		// 標準ロケボタンがクリックされたとき
		StdLocationButton.Clicked += StdLocationButton_Clicked;

		// 読み飛ばしボタンがクリックされたとき
		SkipButton.Clicked += SkipButton_Clicked;

		// 品目入力モード切り替えが押されたとき
		InputSwitchButton.Clicked += InputSwitchButton_Clicked;
		var tap1 = new TapGestureRecognizer();
		tap1.Tapped += InputSwitchButton_Clicked;
		ArticleInputModeLabel.GestureRecognizers.Add(tap1);

		// 戻るボタンがクリックされたとき
		var tap2 = new TapGestureRecognizer();
		tap2.Tapped += BackButton_Clicked;
		BackLabel.GestureRecognizers.Add(tap2);

		// 製品ボタンがクリックされたとき
		var tap3 = new TapGestureRecognizer();
		tap3.Tapped += SwitchButton_Clicked;
		SwitchLabel.GestureRecognizers.Add(tap3);

		// 標準ロケボタンがクリックされたとき
		var tap4 = new TapGestureRecognizer();
		tap4.Tapped += StdLocationButton_Clicked;
		StdLocationLabel.GestureRecognizers.Add(tap4);

		// 読み飛ばしボタンがクリックされたとき
		var tap5 = new TapGestureRecognizer();
		tap5.Tapped += SkipButton_Clicked;
		SkipLabel.GestureRecognizers.Add(tap5);

		// 背景がクリックされたとき（スキャンイベント）
		var tap6 = new TapGestureRecognizer();
		tap6.Tapped += background_Tapped;
		HeaderStack.GestureRecognizers.Add(tap6);
		DetailStack.GestureRecognizers.Add(tap6);
	}

	/// <summary>
	/// 背景がクリックされたとき（スキャンイベント）
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void background_Tapped(object sender, TappedEventArgs e)
	{
		// ソフトウェアキーボードを閉じる
		ArticleEntry.HideSoftInputAsync(CancellationToken.None);

		Grid grid = null;
		Border border = null;
		switch (pageStatus)
		{
			case PageStatus.LocationInput:
				grid = DetailGrid1;
				border = LocationScanButton;
				break;
			case PageStatus.ArticleInput:
				grid = DetailGrid2;
				border = ArticleScanButton;
				break;
			case PageStatus.QuantityInput:
				grid = DetailGrid4;
				border = QuantityScanButton;
				break;
			case PageStatus.StockQuantityCheck:
			case PageStatus.ShortageConfirm:
				break;
		}

		if (grid != null && border != null)
		{
			double offset = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
			var point = e.GetPosition(grid);
			Rect? bounds = null;
			if (border.IsVisible)
			{
				bounds = new Rect(border.Bounds.X - offset, border.Bounds.Y - offset, border.Width + (offset * 2), border.Height + (offset * 2));
			}
			if (point.HasValue && bounds.HasValue)
			{
				if (bounds.Value.Contains(point.Value.X, point.Value.Y))
				{
					ScanButton_Clicked(sender, e);
				}
			}
		}
	}

	/// <summary>
	/// トランジションボタンを使用不可にする
	/// </summary>
	/// <param name="isEnabled"></param>
	private void TransitionButtonEnabled(bool isEnabled = true)
	{
		// 戻るボタン
		BackButton.IsEnabled = isEnabled;
		BackLabel.IsEnabled = isEnabled;

		// 製品ボタン
		SwitchButton.IsEnabled = isEnabled;
		SwitchLabel.IsEnabled = isEnabled;

		// 標準ロケーションボタン
		StdLocationButton.IsEnabled = isEnabled;
		StdLocationLabel.IsEnabled = isEnabled;

		// 読み飛ばしボタン
		SkipButton.IsEnabled = isEnabled;
		SkipLabel.IsEnabled = isEnabled;
	}

	/// <summary>
	/// ロケーションの入力
	/// </summary>
	/// <param name="inputData"></param>
	/// <param name="bartype"></param>
	private void LocationInputProcess(string inputData, string bartype)
	{
		try
		{
			vcHelper.LocationInput(inputData, bartype, (location) =>
			{
				// スキャン警報音
				if (vcHelper.scanned == false)
				{
					vmodel.BeepOK();
				}
				LocationEntry.Text = location.LocationCode.CodeValue;
				vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;
				LocationDisplayLabel.Text = LocationEntry.Text;
			}, true, null);
		}
		catch (Exception)
		{
			LocationEntry.Text = "";
			LocationInputActivation(false);
			throw;
		}
	}

	/// <summary>
	/// 品目の入力
	/// </summary>
	/// <param name="inputData"></param>
	/// <param name="bartype"></param>
	private void ArticleInputProcess(string inputData, string bartype)
	{
		try
		{
			// 未入力のときはスキップする
			if (String.IsNullOrEmpty(inputData))
			{
				throw new Exception("品目を入力してください");
			}
			// スキャン警報音
			if (vcHelper.scanned == false)
			{
				vmodel.BeepOK();
			}

			vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
			{
				try
				{
					// キャンセルボタンが押されたとき
					if (result == false)
					{
						ArticleEntry.Text = "";
						if (isInspectionWorking == false)
						{
							targetIndicationDetailNo = 0;
						}
						ArticleInputActivation();
						return;
					}

					// 検品対象残チェック
					if (TransitionKeyCodeInputForInspection() == false)
					{
						AfterArticleInputProcess();
					}
				}
				catch (Exception)
				{
					ArticleEntry.Text = "";
					QuantityEntry.Text = "";
					if (isInspectionWorking == false)
					{
						targetIndicationDetailNo = 0;
					}
				}
				vcHelper.IsEnabledNextEvent(true);
			});
		}
		catch (Exception ex)
		{
			ArticleEntry.Text = "";
			if (isInspectionWorking == false)
			{
				targetIndicationDetailNo = 0;
			}
			ArticleInputActivation();
			ExceptionHandling(ex, false, null);
		}
	}
}
