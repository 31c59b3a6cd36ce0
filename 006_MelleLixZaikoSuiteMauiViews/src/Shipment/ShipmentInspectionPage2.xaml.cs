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

#if IOS
using Button = Microsoft.Maui.Controls.Button;
#endif
using FFImageLoading;
using FFImageLoading.Maui;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Media;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using System.Runtime.CompilerServices;
using MelleLix.ZaikoSuite.Maui.Platforms;
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;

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
	ResultWorkingStatus workingStatus = ResultWorkingStatus.None;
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
			vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;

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
	private void LocationInputProcess(string inputData, string bartype = "")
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
	private void ArticleInputProcess(string inputData, string bartype = "")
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

	private void ScanButton_Clicked(object sender, EventArgs e)
    {
        InputView frameView = GetCurrentEntry();
        if (frameView != null)
        {
            // キーボードが表示されてる状態でスキャンボタンを押すと画面遷移後キーボードが表示される場合があり、対応したHideしている
            frameView.HideSoftInputAsync(CancellationToken.None);
        }
        vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// 画面操作メイン処理
    /// </summary>
    /// <param name="element">エレメント名</param>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // The flag is set for the whole dispatch and cleared in finally, so it drops even when
            // an operation throws. The auto-logout timer is also reset on every event here.
            vcHelper.isPageStatusUpdate = true;

            switch (pageStatus)
            {
                case PageStatus.LocationInput://ロケーション入力
                    LocationInputOperation(element);
                    break;

                case PageStatus.ArticleInput://商品入力
                    ArticleInputOperation(element);
                    break;

                case PageStatus.QuantityInput:
                    QuantityInputOperation(element);
                    break;

                case PageStatus.StockQuantityCheck:
                    StockQuantityCheckOperation(element);
                    break;

                case PageStatus.ShortageConfirm:
                    ShortageConfirmOperation(element);
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
        finally
        {
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// ロケーション入力時の操作
    /// </summary>
    /// <param name="element">エレメント</param>
    private void LocationInputOperation(string element)
    {
        try
        {
            //制御文字の入力時は先進めしない
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Back")
            {
                // Completion, skip and back events pass only while the next-event gate is open.
                // This stops a repeated key or scan from registering twice.
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }

            switch (element)
            {
                case "EL_TextChange":   //文字入力
                    // When scan buttons are turned off, text changes must not show them again.
                    // Otherwise the scan button shows only while the field is empty.
                    if (vmodel.ScanButtonOff) { return; }
                    LocationScanButton.IsVisible = LocationEntry.Text == "";
                    break;

                case "EL_InputScan":    //スキャン
                    LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    ArticleInputActivation();
                    break;

                case "EL_InputCompleted": //テキストボックス入力時
                    LocationInputProcess(LocationEntry.Text);
                    ArticleInputActivation();
                    break;

                case "EL_Skip": //スキップボタン押下時
                    LocationEntry.HideSoftInputAsync(CancellationToken.None);
                    // Skip clears the field and runs the normal location process with an empty
                    // value, so skipping goes through the same path as typed input.
                    LocationEntry.Text = "";
                    LocationInputProcess(LocationEntry.Text);
                    ArticleInputActivation();
                    break;

                case "EL_Back": //戻る押下時
                    PopAsync();
                    break;

                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 商品入力時の操作
    /// </summary>
    /// <param name="element">エレメント名</param>
    private void ArticleInputOperation(string element)
    {
        try
        {
            //制御文字の入力時は先進めしない
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }

            switch (element)
            {
                case "EL_TextChange":   //文字入力
                    if (vmodel.ScanButtonOff) { return; }
                    ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                    break;
                case "EL_InputScan":    //スキャン
                    ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted": //テキストボックス入力時
                    ArticleInputProcess(ArticleEntry.Text);
                    break;
                case "EL_InputChange":  //入力モード切替
                    vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode, false);
                    vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    ArticleInputActivation();
                    break;
                case "EL_Assist": //数量入力補助ボタン押下時
                    vmodel.BeepOK();
                    DispArticle();
                    QuantityInputActivation();
                    break;
                case "EL_Article_Select": //引当明細情報取得失敗時OKボタン
                    AfterArticleInputProcess();break;
                case "EL_Register":  //登録ボタン押下
                    string messageData = "";
                    messageData = "合計数が不足しています。\r\n\r\n";

                    // A positive difference means part of this instruction line was registered
                    // earlier, so the remaining count is shown beside the instructed count.
                    // Otherwise only the instructed count is shown.
                    if ((targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity) > 0)
                    {
                        messageData += "残数　:" + TotalQuantityDisplayLabel.Text + "　指示数:" + IndicationQuantityDisplayLabel.Text + "\r\n";
                        messageData += "合計数:" + InputTotalQuantityDisplayLabel.Text + "\r\n\r\n";
                    }
                    else
                    {
                        messageData += "指示数:" + IndicationQuantityDisplayLabel.Text + "\r\n";
                        messageData += "合計数:" + InputTotalQuantityDisplayLabel.Text + "\r\n\r\n";
                    }
                    messageData += "登録しますか？";

                    vcHelper.ShowWarningMessageNotice("数量不足", messageData ,
                        () =>
                        {
                            vmodel.BeepOK();
                            InputQuantity = 0;
                            // InputQuantity is zeroed first so RegistHT sends only TotalQuantity
                            // as the cumulative amount. shortageRegist keeps the quantity field
                            // and can lead to the shortage confirm state.
                            RegistProcess(false, true);
                        },
                        () =>
                        {
                            ArticleInputActivation();
                        });
                    break;
                case "EL_Back": //Back キー押下
                    // Backing out while a line is in progress asks before dropping the entered
                    // quantities. With no work in progress, back goes to location input, or closes
                    // the page if locations are not used.
                    if (isInspectionWorking)
                    {
                        vcHelper.ShowWarningMessage("警告", "入力中のデータがあります。\r\n破棄しますか？",
                            () =>
                            {
                                SlipDetailClear();
                                if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                                {
                                    LocationInputActivation();
                                }
                                else
                                {
                                    ArticleInputActivation();
                                }
                            },
                            () => {
                                ArticleInputActivation();
                            }, "はい","いいえ");
                    }
                    else if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;

                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 数量入力時の操作
    /// </summary>
    /// <param name="element">エレメント名</param>
    private void QuantityInputOperation(string element)
    {
        try
        {
            //制御文字の入力時は先進めしない
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }

            switch (element)
            {
                case "EL_TextChange":    //文字入力
                    if (vmodel.ScanButtonOffQuantity) { return; }
                    QuantityScanButton.IsVisible = QuantityEntry.Text == "";
                    break;

                case "EL_InputScan":    //スキャン

                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;

                case "EL_InputCompleted": //テキスト入力

                    QuantityInputProcess(QuantityEntry.Text);
                    break;

                case "EL_Assist":
                    QuantityInputAssist();
                    break;

                case "EL_Back": //戻る押下時
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    QuantityEntry.Text = "";
                    ArticleInputActivation();
                    break;

                case "EL_Register": //登録ボタン押下時
                    ArticleInputActivation();
                    break;

                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            // A bad quantity clears the field before the error dialog. For mismatch and
            // fall-through errors, the dialog callback puts focus back on quantity input.
            QuantityEntry.Text = "";
            ExceptionHandling(ex, false, () =>
            {
                QuantityInputActivation();
            });
        }
    }


    /// <summary>
    /// 在庫数量チェック時の操作
    /// </summary>
    /// <param name="element">エレメント名</param>
    private void StockQuantityCheckOperation(string element)
    {
        try
        {
            //制御文字の入力時は先進めしない
            if (element == "EL_InputCompleted")
            {
                if (!vcHelper.IsEnabledNextEvent()) { return; }
            }
            switch (element)
            {
                case "EL_Back": //戻る押下時
                    // With nothing accumulated yet, back drops the line. Otherwise only the
                    // pending input is thrown away and the accumulated total is shown again.
                    if (TotalQuantity == 0)
                    {
                        SlipDetailClear();

                    }
                    else
                    {
                        QuantityEntry.Text = "";
                        InputTotalQuantityDisplayLabel.Text = TotalQuantity.ToString();
                    }
                    if (isAfterQuantityInput)
                    {
                        QuantityInputActivation();
                    }
                    else
                    {
                        ArticleInputActivation();
                    }
                    break;

                case "EL_InputCompleted": //テキスト入力
                    vmodel.BeepOK();
                    // Over-issue test. Quantity - UndoneRealQuantity is the amount already done on
                    // this line, so this is true when done + earlier input + this input exceeds
                    // the instruction. Example: Quantity 10, UndoneRealQuantity 4 (6 done),
                    // TotalQuantity 3, InputQuantity 2 gives 3+2+6 = 11 > 10, so isOver is true.
                    bool  isOver = targetIndicationDetail.Quantity < TotalQuantity + InputQuantity + targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity;
                    AddDetail(isOver);
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 欠品確認時
    /// </summary>
    /// <param name="element">エレメント名</param>
    private void ShortageConfirmOperation(string element)
    {
        try
        {
            switch (element)
            {
                case "EL_Register": //登録ボタン押下時
                    RegistProcess(false, false, true);
                    break;

                case "EL_Back": //戻る押下時
                    SlipDetailClear();
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        ArticleInputActivation();
                    }
                    break;

                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    ///  ページ表示用ユーザーインタフェースの設定
    /// </summary>
    private void SetUIItems()
    {
        TitleLabel.Text = "出荷検品";

        ArticleTitleLabel.Text = ItemName.Instance[Items.ArticleCode];
        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;
        LocationEntry.Keyboard = Microsoft.Maui.Keyboard.Email;
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {//ロケ管理あり倉庫で無い場合 
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        // 3行表示
        InputTotalQuantityTitleLabel.IsVisible = true;
        InputTotalQuantityDisplayLabel.IsVisible = true;
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);

        ps.SetQuantityKeyboard(QuantityEntry);
        //フッタ部
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(StdLocationButton, StdLocationLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }

    /// <summary>
    ///  商品画面表示
    /// </summary>
    private void DispArticle()
    {
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            // A single space stands in for an empty code so the label keeps its height. Which
            // label gets the barcode and which the code depends on ArticleCodeInputSearch.
            ArticleBarcodeLabel.Text = vcHelper.GetArticleCode() != ""? vcHelper.GetArticleCode():" ";
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
            ArticleBarcodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
        }
        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
    }

    /// <summary>
	/// ロケーション入力アクティブ化
	/// </summary>
    private void LocationInputActivation(bool isBack = false)
    {
        LocationEntry.Text = "";
        ArticleEntry.Text = "";
        pageStatus = PageStatus.LocationInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(LocationEntry);
        // Text was just cleared, so this selection length is zero. It resets any selection left
        // over from before.
        LocationEntry.SelectionLength = LocationEntry.Text.Length;
    }

    /// <summary>
    /// 商品コード入力アクティブ化
    /// </summary>
    private void ArticleInputActivation()
    {
        // 納品書リストを最後まで下げて固定する
        Detailfixed(detailList.Count);

        ArticleEntry.Text = "";
        // While a line is in progress the target detail and result detail are kept, so the next
        // article scan adds to the same line.
        if (!isInspectionWorking)
        {
            targetIndicationDetailNo = 0;
            targetIndicationDetail = new IndicationSlipDetail();

            // 2行列数書いてある時は戻す
            ArticleNameLabel.MaxLines = 2;
            vcHelper.resultDetail = new ResultSlipDetail();
        }
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
        ArticleEntry.SelectionLength = ArticleEntry.Text.Length;
    }

    /// <summary>
    /// 数量入力アクティブ化
    /// </summary>
    private void QuantityInputActivation(bool isWait = false)
    {
        ArticleEntry.Text = "";
        QuantityEntry.Text = "";
        pageStatus = PageStatus.QuantityInput;
        // 納品書リストを最後まで下げて固定する
        Detailfixed(detailList.Count);

        EnableControls(pageStatus);
        //フォーカスを当てると警告ダイアログが出る為視覚的に分かりづらくないよう最後にフォーカスをあてる
        QuantityEntry.SelectionLength = 0;
        // Focus is set last, on the main thread after queuing, because focusing can raise a
        // warning dialog. This keeps the dialog from appearing before the screen has switched.
        Task.Run(async () =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
            });
        });
    }

    /// <summary>
    /// 在庫数指示数チェックアクティブ化
    /// </summary>
    private void StockQuantityCheckActivation()
    {
        //ヘッダ部を最下部までスクロール
        pageStatus = PageStatus.StockQuantityCheck;
        EnableControls(pageStatus);
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // The offset is content height minus viewport height, which scrolls the header to the
            // bottom. Example: content 800, viewport 500 gives 300.
            double verticalOffset = HeaderScrollView.Content.Height - HeaderScrollView.Height;
            await HeaderScrollView.ScrollToAsync(0, verticalOffset, true);
        });
    }

    /// <summary>
    /// 合計数<指示数時の欠品確認アクティブ化
    /// </summary>
    private void ShortageConfirmActivation()
    {
        InputTotalQuantityDisplayLabel.Text = "";
        QuantityEntry.Text = "";
        pageStatus = PageStatus.ShortageConfirm;
        EnableControls(pageStatus);
        ArticleEntry.HideSoftInputAsync(CancellationToken.None);
    }

    /// <summary>
    /// 検品済み時のアクティブ化
    /// </summary>
    private void InspectionDoneActivation()
    {
        ArticleEntry.Text = "";
        pageStatus = PageStatus.InspectionDone;
        EnableControls(pageStatus);
        ArticleEntry.HideSoftInputAsync(CancellationToken.None);
    }

    /// <summary>
    /// エラーメッセージ表示
    /// </summary>
    /// <param name="ex">例外内容</param>
    /// <param name="closePage">ページを閉じるか</param>
    private void ExceptionHandling(Exception ex, bool closePage = false, Action afterAction = null)
    {
        string errtitle = "エラー";
        string errMessage = "";
        if (!vcHelper.GetErrorMessage(ex, ref errtitle, ref errMessage))
        {
            errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
        }

        //エラーメッセージ文字を変更した物
        ErrInfo errInfo = new();
        // Known error codes are swapped for friendly text. For the bigger-quantity mismatch the
        // wording is changed from planned quantity to instructed quantity to fit this screen.
        ErrInfo.ErrCode err = ErrInfo.Code(errMessage);
        if (err != ErrInfo.ErrCode.NONE)
        {
            errMessage = errInfo.Message(err);
            if (ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString())
            {
                errMessage = errMessage.Replace("予定数", "指示数");
            }
        }

        // These mismatch codes mean the wrong item, lot, location, status or amount for this slip,
        // so they use the mis-shipment dialog, which runs afterAction directly instead of the
        // navigation rules below.
        if (ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_ARTICLE_OR_LOCATION.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_LOT1.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_LOT2.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_LOCATION.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_STOCKSTATUS.ToString() ||
            ex.Message == ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY.ToString())
        {
            errtitle = "誤 出 荷";
            vcHelper.ShowInspectionErrorMessage(errtitle, errMessage, () =>
            {
                if (afterAction != null) { afterAction(); }
            });
        }
        else
        {
            vcHelper.ShowErrorMessage(errtitle, errMessage, async () =>
            {
                // Session errors are found by message text, not by code, and go to the logout page
                // before any other handling.
                if (errMessage.Contains("複数同時にログインすることはできません。") ||
                    errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    await Navigation.PushAsync(new LogoutPage(), false);

                }
                else if (ex.Message == ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString() ||
                        ex.Message == ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString() ||
                        errMessage.Contains("検品済み") ||
                        errMessage.Contains("数量超過発生"))
                {
                    SlipDetailClear();
                    ArticleInputActivation();
                }
                else if (
                       closePage ||
                       ex.Message == ErrInfo.ErrCode.SHIPMENT_INDICATION_SLIP_ALREADY_COMPLETE.ToString() ||
                       errMessage.Contains("検品完了済み")
                       )
                {
                    PopAsync();
                }
                else if (afterAction != null)
                {
                    afterAction();
                }
            });
        }

    }

    /// <summary>
    /// 登録処理
    /// </summary>
    /// <param name="force">合計数が指示数を超える時の強制型</param>
    /// <param name="shortageRegist">合計数より指示数が大きい時登録専用の登録強制型</param>
    /// <param name="shortageDone">全ての数量処理完了で欠品型</param>
    private void RegistProcess(bool force, bool shortageRegist = false, bool shortageDone = false)
    {
        try
        {
            bool isDone = false;
            if (shortageDone)
            {
                RegistHT_Shortage();
            }
            else
            {
                RegistHT(force);
            }
            // workingStatus is set only when the server returns a result slip. If
            // RegistHT_Shortage or RegistHT gets null, it keeps its earlier value.
            if (workingStatus == ResultWorkingStatus.Completed)
            {
                //出荷指示伝票情報検品済み
                foreach (ShipmentIndicationSlipDetail slipdetail in indicationSlip.Details)
                {//微差を消す
                    // The whole slip is finished, so remaining quantities are forced to zero
                    // before StartInspection redraws it, and no leftover fraction shows as open.
                    slipdetail.UndoneQuantity = 0;
                }
                StartInspection(indicationSlip);
                // The next-event gate is passed true before the success beep and state change.
                // Completion, InputCompleted, Skip and Register events are only handled while
                // IsEnabledNextEvent returns true.
                vcHelper.IsEnabledNextEvent(true);
                vmodel.BeepLineEntry();
                InspectionDoneActivation();
                // The done state shows for 1.5 seconds before the completion dialog. Task.Run
                // waits off the UI thread, then marshals the dialog back onto the main thread.
                Task.Run(async () =>
                {
                    await Task.Delay(1500);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        vcHelper.ShowCompleteMessage("検品完了", "全て検品済です",
                         () => {
                             PopAsync();
                         });
                    });
                });
            }
            else
            {
                // 検品情報を更新し、検品作業終了
                ShipmentIndicationSlip ret = ZSAPIAccess.ShipmentIndication_Select(vmodel.LoginStatus, indicationSlip.SlipNo);
                // The slip is read again after registering, so remaining counts and done flags
                // come from the server and not from local arithmetic.
                if (ret == null)
                {
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString());
                }

                indicationSlip = ret;
                foreach (ShipmentIndicationSlipDetail actDetail in ret.Details)
                {
                    // Only the detail being worked is checked. If the server marks it done or
                    // shortage-done, the flow leaves this line. Otherwise the fresh detail
                    // replaces targetIndicationDetail and the line stays in progress.
                    if (actDetail.DetailNo == targetIndicationDetailNo)
                    {
                        if (actDetail.IsDone || actDetail.IsShortageDone)
                        {
                            isDone = true;
                            break;
                        }
                        else {
                            // 数量入力欄をクリアする前に使用しているので欠品かつ有効な時のみクリアしないようにする
                            if (!shortageRegist)
                            {
                                QuantityEntry.Text = "";
                            }
                            targetIndicationDetail = actDetail;
                            isInspectionWorking = true;

                            break;
                        }
                    }

                }

                StartInspection(ret);
                
                vcHelper.IsEnabledNextEvent(true);
                vmodel.BeepLineEntry();

                // isDone wins over shortageRegist. A line that finished exactly needs no shortage
                // confirmation.
                if (isDone)
                {
                    InspectionDoneActivation();
                    Task.Run(async () =>
                    {
                        await Task.Delay(1500);
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            SlipDetailClear();
                            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else
                            {
                                ArticleInputActivation();
                            }
                        });
                    });
                }
                else if (shortageRegist)
                {
                    // Shortage confirmation is offered only when the system setting allows
                    // shortages. Otherwise the partial amount stays registered and input goes back
                    // to the start position.
                    if (vmodel.SystemSettings.SIAllowShortageQuantity)
                    {
                        ShortageConfirmActivation();
                    }
                    else
                    {
                        SlipDetailClear();
                        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else
                        {
                            ArticleInputActivation();
                        }
                    }
                }
                else
                {
                    ArticleInputActivation();
                }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }
    /// <summary>
    /// 伝票の明細情報クリア
    /// [商品、数量、ロット情報、数量欄3]
    /// </summary>
    private void SlipDetailClear()
    {
        //商品情報をクリア
        ArticleDispClear();
        // 数量情報をクリア
        QuantityEntry.Text = "";
        // 合計数量
        TotalQuantityDisplayLabel.Text = "";
        //　指示数量
        IndicationQuantityDisplayLabel.Text = "";
        //　入力済み合計数量
        InputTotalQuantityDisplayLabel.Text = "";
        // 出荷指示コード行の初期化
        targetIndicationDetailNo = 0;
        // 出荷実績コード行の初期化
        vcHelper.resultDetail = new ResultSlipDetail();

        // 納品書リスト初期化
        detailList.Clear();
        // 検品数量判定
        isInspectionWorking = false;

        // Both counters are reset to zero here. RegistHT sums them as the cumulative quantity, so
        // a leftover value would be added to the next line.
        TotalQuantity = 0;
        InputQuantity = 0;
    }

    /// <summary>
    /// 検品登録処理
    /// </summary>
    /// <param name="force">合計数が指示数を超える時の強制型</param>
    private void RegistHT(bool force)
    {
        // 出荷指示伝票登録前に取得する事
        ShipmentIndicationSlipDetail indicationDetail = ZSAPIAccess.ShipmentIndication_SelectDetail(vmodel.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);
        // 伝票自体のステータスにおかしさがあるかの確認
        if (indicationDetail.IsDone || indicationDetail.IsShortageDone)
        {//検品済み
         //強制的にデータを取り直して終了を促す
            ShipmentIndicationSlip ret = ZSAPIAccess.ShipmentIndication_Select(vmodel.LoginStatus, indicationSlip.SlipNo);
            if (ret == null)
            {
                throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString());
            }

            // A completed slip throws the error that makes ExceptionHandling close the page. A
            // slip still open is redrawn, then the already-done error is thrown so
            // ExceptionHandling clears the detail and returns to article input.
            if (ret.WorkingStatus == ResultWorkingStatus.Completed)
            {
                throw new Exception(ErrInfo.ErrCode.SHIPMENT_INDICATION_SLIP_ALREADY_COMPLETE.ToString());
            }

            indicationSlip = ret;

            StartInspection(ret);

            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());

        }

        ResultSlipDetail resDetail = vcHelper.resultDetail as ResultSlipDetail;
        resDetail.RelatedSlipNo = indicationDetail.SlipNo;
        resDetail.RelatedDetailNo = indicationDetail.DetailNo;
        resDetail.Reason = indicationDetail.Reason;
        resDetail.Remark = indicationDetail.Remark;
        resDetail.SalesDetailParams = indicationDetail.SalesDetailParams;
        resDetail.StockStatus = indicationDetail.StockStatus;
        //累積数量
        resDetail.Quantity = TotalQuantity + InputQuantity;
        // バーコードが空になってしまうので再入力
        string barcode = resDetail.Article.Barcode.CodeValue;
        // The article is cloned from the instruction detail so the server gets the instructed
        // article's data, but the scanned barcode value is copied back onto the clone.
        resDetail.Article = ((Article)targetIndicationDetail.Article).Clone() as Article;
        resDetail.Article.Barcode.CodeValue = barcode;

        // force is passed through to allow a total above the instructed count.
        ShipmentResultSlip ret2 = ZSAPIAccess.Shipment_AddInspectionDetail(vmodel.LoginStatus, resDetail, startTime, force);
        if (ret2 != null)
        {
            workingStatus = ret2.WorkingStatus;
        }
    }

    /// <summary>
    /// 欠品完了チェック
    /// </summary>
    private void RegistHT_Shortage()
    {
        // Marks the current detail as a confirmed shortage on the server. The quantity sent
        // earlier stays as the final amount.
        ShipmentResultSlip ret2 = ZSAPIAccess.Shipment_AddInspectionDetailShortage(vmodel.LoginStatus, indicationSlip.SlipNo.CodeValue, targetIndicationDetailNo);
        if (ret2 != null)
        {
            workingStatus = ret2.WorkingStatus;
        }
    }

    
    #region 共通処理
    private void ArticleDispClear()
    {
        // The article is replaced with a new instance rather than null, so later reads of
        // resultDetail.Article still find an object.
        vcHelper.resultDetail.Article = new();
        ArticleEntry.Text = "";
        // A full-width space keeps the barcode and code labels at their height when empty, unlike
        // the name and unit labels.
        ArticleBarcodeLabel.Text = CommonFunc.ZENKAKU_SPACE;
        ArticleCodeLabel.Text = CommonFunc.ZENKAKU_SPACE;
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.labelPackageQuantityString = "";
        AttentionMessageCommonLabel.IsVisible = false;
        AttentionMessageShipmentLabel.IsVisible = false;
    }
    /// <summary>
    /// 「戻り」「終了」ことの変数クリア
    /// </summary>
    private void AllClear()
    {
        // Clearing the slip entry stops a reopened screen from resuming the previous shipping
        // order.
        vmodel.SlipDict["Q_ShipmentSlip"] = null;
        vcHelper.resultDetail = new();
        CounterLabel.Text = "";
        LocationEntry.Text = "";
        QuantityEntry.Text = "";
        // ArticleDispClear runs after resultDetail is replaced, so it clears the article on the
        // new instance.
        ArticleDispClear();
        // The input mode returns to the system default, article code or article name, so a switch
        // made during the last job does not carry over.
        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch?
            InputMode.ArticleCode : InputMode.ArticleName;
    }
    #endregion
    #region 画面制御
    /// <summary>
    /// 画面制御
    /// </summary>
    /// <param name="status"></param>
    private void EnableControls(PageStatus status)
    {
        FooterMenuType fb1 = FooterMenuType.Space;
        FooterMenuType fb2 = FooterMenuType.Space;
        FooterMenuType fb3 = FooterMenuType.Space;
        FooterMenuType fb4 = FooterMenuType.Space;

        ArticleDisplayLabel.Text = ArticleEntry.Text;
        LocationDisplayLabel.Text = LocationEntry.Text;
        if (String.IsNullOrEmpty(QuantityEntry.Text) == false)
        {
            Decimal decQty = 0;
            // When parsing fails, decQty stays 0 and the label shows zero rather than the raw
            // text. Converting to Quantity formats the value the same way as other quantities.
            Decimal.TryParse(QuantityEntry.Text, out decQty);
            Quantity qty = decQty;
            QuantityDisplayLabel.Text = qty.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }

        #region スキャンボタンの制御
        if (vmodel.ScanButtonOff)
        {
            ArticleScanButton.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        else
        {
            ArticleScanButton.IsVisible = (status == PageStatus.ArticleInput);
            LocationScanButton.IsVisible = (status == PageStatus.LocationInput);
        }
        if (vmodel.ScanButtonOffQuantity)
        {
            QuantityScanButton.IsVisible = false;
        }
        else
        {
            QuantityScanButton.IsVisible = (status == PageStatus.QuantityInput);
        }

        #endregion
        if (vmodel.SystemSettings.DisplayArticleCode)
        {
            // The code label stays hidden while typing an article, unless an inspection is already
            // working, so the locked line's code remains visible.
            ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput) || isInspectionWorking;
        }
        else
        {
            // When code display is off, the code label can still show if ITF/JAN data was read.
            if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = (status != PageStatus.ArticleInput) || isInspectionWorking;
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
            }
        }

        if (status != PageStatus.InspectionDone)
        {
            if (status == PageStatus.ArticleInput)
            {
                ArticleInputModeLabel.IsVisible = true;
            }
            else
            {
                ArticleInputModeLabel.IsVisible = false; 
            }
        }

        #region モード切替ボタンの制御

        // This assignment runs after the block above, so the mode label always follows article
        // input, including in InspectionDone.
        InputSwitchButton.IsVisible = (status == PageStatus.ArticleInput);
        ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput);
        #endregion

        #region その他装飾ラベルの制御
        StockMinusLabel.IsVisible = (status == PageStatus.StockQuantityCheck);
        StockMinusLabel.Text = "在庫マイナス！";
        InspectionDoneLabel.IsVisible = (status == PageStatus.InspectionDone);
        #endregion
        #region フッターのボタン制御
        BackLabel.Text = "戻る";
        fb1 = FooterMenuType.Back;
        BackButton.IsVisible = (status != PageStatus.InspectionDone);
        BackLabel.IsVisible = (status != PageStatus.InspectionDone);

        fb2 = FooterMenuType.InputChange;
        var fi = CommonFunc.GetFotterImageAndTitle(fb2);
        if (status == PageStatus.QuantityInput)
        {
            fb2 = FooterMenuType.InputAssist;
            fi = CommonFunc.GetFotterImageAndTitle(fb2);
            SwitchLabel.Text = fi.title;
            SwitchButton.Source = ImageSource.FromFile(fi.ImageName);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }


        // Quantity input can be entered directly from article input only after a line has been
        // fixed by Detailfixed.
        if (status == PageStatus.ArticleInput && isInspectionWorking)
        {
            fb3 = FooterMenuType.QuantityInput;
           var fi3 = CommonFunc.GetFotterImageAndTitle(fb3);
            StdLocationLabel.Text = fi3.title;
            StdLocationButton.Source = ImageSource.FromFile(fi3.ImageName);
            StdLocationButton.IsVisible = true;
            StdLocationLabel.IsVisible = true;
        }
        else
        {
            StdLocationButton.IsVisible = false;
            StdLocationLabel.IsVisible = false;
        }

        fb4 = FooterMenuType.Skip;
        var fi4 =CommonFunc.GetFotterImageAndTitle(fb4);
        if (status == PageStatus.ArticleInput)
        {
            fb4 = FooterMenuType.CompulsionRegister;
            fi4 = CommonFunc.GetFotterImageAndTitle(fb4);
        }
        else if (status == PageStatus.StockQuantityCheck)
        {
            fb4 = FooterMenuType.Continue;
            fi4 = CommonFunc.GetFotterImageAndTitle(fb4);
        }
        else if (status == PageStatus.ShortageConfirm)
        {
            fb4 = FooterMenuType.Done;
            fi4 = CommonFunc.GetFotterImageAndTitle(fb4);
        }
        SkipLabel.Text = fi4.title;
        SkipButton.Source = ImageSource.FromFile(fi4.ImageName);
        
        // Skip shows in article input only once an inspection is working, and in every status
        // other than article input, quantity input and inspection done. Its title and icon depend
        // on the status (forced register, continue, done or skip).
        if ((status == PageStatus.ArticleInput && isInspectionWorking) ||
            (status != PageStatus.ArticleInput && status != PageStatus.QuantityInput && status != PageStatus.InspectionDone))
        {
            SkipButton.IsVisible = true;
            SkipLabel.IsVisible = true;
        }
        else
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
        }
        #endregion
        #region 各入力エントリとラベルの制御
        ArticleEntry.IsVisible = (status == PageStatus.ArticleInput);
        ArticleDisplayLabel.IsVisible = (status != PageStatus.ArticleInput);
        // When locations are unused, the location entry and label keep whatever visibility they
        // already had.
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = (status == PageStatus.LocationInput);
            LocationDisplayLabel.IsVisible = (status != PageStatus.LocationInput);
        }
        QuantityEntry.IsVisible = (status == PageStatus.QuantityInput);
        QuantityDisplayLabel.IsVisible = (status != PageStatus.QuantityInput);

        #endregion
        // GetCurrentEntry returns null for statuses without an input entry, so the footer menu is
        // not rebuilt in those states.
        var entry = GetCurrentEntry();
        if (entry !=null)
        {
            // The footer menu receives only the buttons that are visible for this status. Hidden
            // ones are passed as Space, so the hardware footer keys match the on-screen buttons.
            ps.SetFooterManu(entry, BackButton.IsVisible?fb1:FooterMenuType.Space,
                                    SwitchButton.IsVisible?fb2:FooterMenuType.Space,
                                    StdLocationButton.IsVisible?fb3:FooterMenuType.Space,
                                    SkipButton.IsVisible?fb4:FooterMenuType.Space);
        }
        // A positive targetIndicationDetailNo means a single order line is locked. The detail area
        // is then tinted and given the darker frame, and the non-positive case resets both.
        if (targetIndicationDetailNo > 0) {
            Quantity indicationQuantity = targetIndicationDetail.Quantity;
            Quantity undoneRealQuantity = targetIndicationDetail.UndoneRealQuantity;
            IndicationQuantityDisplayLabel.Text = indicationQuantity.ToString();
            TotalQuantityTitleLabel.Text = "残";
            TotalQuantityDisplayLabel.Text = undoneRealQuantity.ToString();

            // The remaining-quantity fields show only while the undone quantity is below the
            // indicated one. For example, indication 10 with undone 4 gives 6 > 0, so "残 4" is
            // shown, while undone 10 hides them.
            bool isRemaining = indicationQuantity - undoneRealQuantity > 0;
            TotalQuantitySpaceLabel.IsVisible = isRemaining;
            TotalQuantityTitleLabel.IsVisible = isRemaining;
            TotalQuantityDisplayLabel.IsVisible = isRemaining;
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Indication_BackgroundColor");
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }
        else {
            TotalQuantitySpaceLabel.IsVisible = false;
            TotalQuantityTitleLabel.IsVisible = false;
            TotalQuantityDisplayLabel.IsVisible = false;

            TotalQuantityDisplayLabel.Text = "";
            IndicationQuantityDisplayLabel.Text = "";
            InputTotalQuantityDisplayLabel.Text = "";
            DetailGrid1.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ArticleInfoGrid.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Transparent");
            ps.SetDrawble(LocationDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(ArticleDisplayLabel, DrawbleType.GrayFrameStyle);
        }
        // Star columns let the indicated and remaining values share the width when both are shown.
        // Otherwise all four columns shrink to their content.
        if (TotalQuantityTitleLabel.IsVisible){
            DetailGrid3.ColumnDefinitions = new ColumnDefinitionCollection {
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Star },
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Star }
            };
        }
        else {
            DetailGrid3.ColumnDefinitions = new ColumnDefinitionCollection {
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Auto }
            };
        }
    }
    /// <summary>
    /// 現在Visibleになっている入力エントリを返します
    /// </summary>
    /// <returns></returns>
    public InputView? GetCurrentEntry()
    {
        InputView entry = null;  // 入力開始待機
        switch (pageStatus)
        {
            case PageStatus.LocationInput:
                entry = LocationEntry;
                break;
            case PageStatus.ArticleInput:
                entry = ArticleEntry;
                break;
            case PageStatus.QuantityInput:
                entry = QuantityEntry;
                break;
        }
        return entry;
    }
    /// <summary>
    /// 現在VisibleになっているEntryの内容に合わせたスキャンの対象を返す
    /// </summary>
    /// <returns></returns>
    public ScannerTargetItem GetScannerTargetItem()
    {
        // Statuses without an input entry scan with the Default target.
        var returnValue = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    returnValue = ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    returnValue = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    // Any input mode other than name or code scans as a key code.
                    returnValue = ScannerTargetItem.Keycode;
                }
                break;
            case PageStatus.LocationInput:
                returnValue = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                returnValue = ScannerTargetItem.Quantity;
                break;
        }
        return returnValue;
    }
    #endregion
    #region 出荷検品の開始と終了
    /// <summary>
    /// 出荷検品の開始
    /// </summary>
    /// <param name="slip"></param>
    private void StartInspection(ShipmentIndicationSlip? slip)
    {
        int shipCount = 0;
        // containsLocationSpecified is reset before counting so that a previous slip cannot leave
        // it set.
        containsLocationSpecified = false;
        if (slip != null)
        {
            foreach (var detail in slip.Details)
            {
                // Lines closed by a shortage count as finished alongside completed ones.
                if (detail.IsDone || detail.IsShortageDone)
                {
                    shipCount++;
                }
                if (detail.Location.Code.CodeValue != "")
                {
                    containsLocationSpecified = true;
                }
            }
        }
        // Both numbers are zero-padded to three digits, for example 3 of 12 lines gives "003/012".
        // A null slip gives "000/000".
        CounterLabel.Text = shipCount.ToString("000") + "/" + (slip?.Details.Count ?? 0).ToString("000");
    }
    #endregion

    #region 制御
    /// <summary>
    /// 明細が1件の時は、明細情報を内部に保存し、商品のリソースを更新
    /// </summary>
    /// <param name="detailListCount"></param>
    private void Detailfixed(int detailListCount) {
        // With no matching lines, the current target and labels stay as they are.
        if (detailListCount == 0)
        {
            return;
        }
        else if (detailListCount == 1 || pageStatus == PageStatus.QuantityInput)
        {
            targetIndicationDetail = new();
            targetIndicationDetail.DetailNo = targetIndicationDetailNo = detailList[0].DetailNo;
            targetIndicationDetail.Article = detailList[0].Article;
            targetIndicationDetail.Lot = detailList[0].Lot;
            targetIndicationDetail.Lot2 = detailList[0].Lot2;
            targetIndicationDetail.Location = detailList[0].Location;
            targetIndicationDetail.StockStatus = detailList[0].StockStatus;
            targetIndicationDetail.Quantity = detailList[0].Quantity;
            targetIndicationDetail.UndoneRealQuantity = detailList[0].UndoneRealQuantity;
            // The name label is written unless picture display is on, the article has an image URL
            // and the name label is still empty.
            if (!vmodel.SystemSettings.SearchConditionShowPicture || (CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article) == "" || ArticleNameLabel.Text != ""))
            {
                if (vcHelper.resultDetail.Article != null)
                {
                    // targetIndicationDetailNo was just set from detailList[0], so this branch
                    // depends on that line having a positive DetailNo.
                    if (targetIndicationDetailNo > 0) {
                        ArticleNameLabel.Text = targetIndicationDetail.Article.ShortNameOrCombinedName;
                    } else {
                        ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
                    }
                }
            }
            
            ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;
            isInspectionWorking = true;
        } else {
            // With several matches and no inspection in progress, a target left over from an
            // earlier scan is dropped. This stops the highlighted colours and the remaining
            // quantity from showing a line that no longer applies.
            if (isInspectionWorking == false && targetIndicationDetailNo > 0) {
                targetIndicationDetailNo = 0;
                targetIndicationDetail = new();
            }
            if (vcHelper.resultDetail.Article != null) {
                if (targetIndicationDetailNo > 0) {
                    ArticleNameLabel.Text = targetIndicationDetail.Article.ShortNameOrCombinedName;
                } else {
                    ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;
                }
            }
            // A fixed target wins over the scanned article for the unit, the same as for the name
            // above.
            if (targetIndicationDetailNo > 0) {
                ArticleUnitLabel.Text = targetIndicationDetail.Article.Unit;
            } else {
                ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
            }
        }
    } 
    
    #endregion

    #region 終了処理
    /// <summary>
    /// 終了処理
    /// </summary>
    private void PopAsync()
    {
        // State is cleared and the PropertyChanged handler is detached before navigating away, so
        // the closed page no longer reacts to view-model changes. OnPageResult is raised last so
        // the caller sees the cleared state.
        AllClear();
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }
    #endregion


        #region Types

        /// <summary>
        /// Steps of one inspection, listed in the order staff work through them: location, article,
        /// quantity, stock check, shortage confirmation, done.
        /// </summary>
        private enum PageStatus
        {
            LocationInput,
            ArticleInput,
            QuantityInput,
            StockQuantityCheck,
            /// <summary>
            /// Reached only when the entered quantity needs a shortage to be confirmed before
            /// finishing.
            /// </summary>
            ShortageConfirm,
            InspectionDone
        }

        #endregion


	public bool TransitionKeyCodeInputForInspection() {
  var result = false;
  // Key-code selection applies only when the scan was not a QR or GS1 code, or when no article
  // code was resolved from it.
  if (!CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType) || string.IsNullOrEmpty(vcHelper.resultDetail.Article.Barcode.CodeValue)) {
    // The picker opens when more than one article matched, or when a name search found exactly
    // one, so the user still confirms a name match.
    if (vcHelper.ArticleSearchCount > 1 || (vcHelper.articleInputMode == InputMode.ArticleName && vcHelper.ArticleSearchCount == 1)) {
     MainThread.BeginInvokeOnMainThread(async () =>
     {
        var inputHelper = new ArticleSelectPage();
        await this.Navigation.PushAsync(inputHelper, false);
        // The handler is attached after the push. It reads the selection when the picker closes
        // and does nothing if the close came from auto logout.
        inputHelper.Disappearing += (object? sender, EventArgs e) => {
          if (AutoLogoutManager.IsAutoLogOut) return;
          var article = inputHelper.SelectedArticle;
          if (article != null) {
            try {
              vcHelper.resultDetail.Article = ZSAPIAccess.Article_Select(vmodel.LoginStatus, article.Barcode, vmodel.SystemSettings);
              CommonFunc.CheckInputArticle(vmodel.LoginStatus, vcHelper.resultDetail.Article, ((Slip)indicationSlip).SlipNo, targetIndicationDetailNo > 0 ? targetIndicationDetail : null, ref detailList, delegate {
                // An ITF or JAN bowl scan sets the packaged quantity from whichever of the three
                // article codes matches the scanned data. The first match wins.
                if (vmodel.SystemSettings.DisplayITF && vcHelper.ArticleBarType is 64 or 16384 or 8192) {
                  if (vcHelper.resultDetail.Article.ITFCode1 == vcHelper.ArticleInputITFJANbowlData) {
                    vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                  } else if (vcHelper.resultDetail.Article.ITFCode2 == vcHelper.ArticleInputITFJANbowlData) {
                    vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                  } else if (vcHelper.resultDetail.Article.ITFCode3 == vcHelper.ArticleInputITFJANbowlData) {
                    vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                  }
                } else if (vmodel.SystemSettings.DisplayJANbowl && vcHelper.ArticleBarType is 32 or 16 or 4 or 8) {
                  if (vcHelper.resultDetail.Article.JANbowlCode1 == vcHelper.ArticleInputITFJANbowlData) {
                    vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                  } else if (vcHelper.resultDetail.Article.JANbowlCode2 == vcHelper.ArticleInputITFJANbowlData) {
                    vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                  } else if (vcHelper.resultDetail.Article.JANbowlCode3 == vcHelper.ArticleInputITFJANbowlData) {
                    vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                  } else {
                    // When no JAN bowl code matches, the stored scan data is cleared so later
                    // quantity logic treats this as a plain article input.
                    vcHelper.ArticleInputITFJANbowlData = "";
                  }
                }

                  vcHelper.scanData = article.Barcode.CodeValue;
                  PageStatusUpdate("EL_Article_Select");
                }, containsLocationSpecified, LocationDisplayLabel.Text);
            } catch (Exception ex) {
              // Errors from the selection callback are reported on the main thread. The article
              // entry is reset, and the target detail is released unless an inspection is in
              // progress.
              Task.Run(() => {
                MainThread.BeginInvokeOnMainThread(() => {
                  ArticleEntry.Text = "";
                  if (!isInspectionWorking) targetIndicationDetailNo = 0;
                  ExceptionHandling(ex, false, delegate {
                    ArticleInputActivation();
                  });
                });
              });
            }
          }
        };
      });
      // The return value only says the picker was scheduled. The selection result arrives later
      // through the Disappearing handler.
      result = true;
    };
  };
  return result;
}

    void AfterArticleInputProcess()
    {
      if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
      {
        var articleImageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
        if (vmodel.SystemSettings.SearchConditionShowPicture && articleImageURL != "")
        {
          ArticleNameLabel.MaxLines = 4;
          ArticleBorder.IsVisible = true;
          ArticleImage.IsVisible = true;
          ArticleImage.Source = articleImageURL;
        }
        else
        {
          ArticleBorder.IsVisible = false;
          ArticleImage.IsVisible = false;
          ArticleImage.Source = null;
        };

        if(vmodel.SystemSettings.ArticleCodeInputSearch)
        {
          ArticleDisplayLabel.Text = ArticleBarcodeLabel.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
          ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
          ArticleDisplayLabel.Text = ArticleBarcodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
          ArticleCodeLabel.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
        }

        ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

        if(vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
        {
          AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
          AttentionMessageCommonLabel.IsVisible = true;
        }
        if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
        {
          AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
          AttentionMessageShipmentLabel.IsVisible = true;
        }

        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

        // A quantity from a label barcode or a packaging code is kept if it is non-zero. Otherwise
        // each scan starts at one.
        if ((CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) || vcHelper.ArticleInputITFJANbowlData != "")
          && vcHelper.resultDetail.Quantity != 0)
        {
          InputQuantity = vcHelper.resultDetail.Quantity;
        }
        else
        {
          InputQuantity = 1;
        };

        // Only the first detail is kept, as a clone, so later steps work on a single row for this
        // scan.
        var scan = detailList[0].Clone() as ShipmentIndicationSlipDetail;
        detailList.Clear();
        detailList.Add(scan);
        Detailfixed(detailList.Count);

        QuantityEntry.Text = InputQuantity.ToString();   //入数更新
        // This marks that the quantity came from the scan and not from manual entry before the
        // excess check runs.
        isAfterQuantityInput = false;
        CheckQuantity();

        // Name search is a one-shot mode. After an article is found, input returns to code or
        // key-in mode, depending on the settings.
        if (vcHelper.articleInputMode == InputMode.ArticleName)
        {
          vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
        };
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
      }
    }

    public void SetQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, InputMode inputMode, bool checkLot, Action<bool> afterSetData)
    {
      try
      {
        List<Article> articleList = new List<Article>();

        // GS1-128自動更新入力時の処理変更
        if (isInspectionWorking)
        {
          //使い回す前に事前チェック
          if (CommonFunc.CheckArticleInspectionWorking(qrGs1Data.barcode, inputMode, vcHelper.resultDetail.Article))
          {
            if (inputMode == InputMode.KeyCode)
              vcHelper.resultDetail.Article.Barcode.CodeValue = qrGs1Data.barcode;

            // A clone is added so later edits to the list entry do not change the article in the
            // result detail.
            articleList.Add(vcHelper.resultDetail.Article.Clone() as Article);
          }
          else
          {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
          }
        }
        else
        {
          articleList = CommonFunc.GetArticle(vmodel.LoginStatus, qrGs1Data.barcode, inputMode, vmodel.SystemSettings);
        }
        vcHelper.ArticleSearchList = articleList;

        if (articleList.Count == 0)
        {
          vcHelper.resultDetail.Article = new Article();
          throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString());
        }
        else if (articleList.Count == 1)
        {
          CommonFunc.CheckInputArticle(vmodel.LoginStatus, articleList[0], indicationSlip.SlipNo, targetIndicationDetailNo > 0 ? targetIndicationDetail : null, ref detailList, delegate
          {
            vcHelper.resultDetail.Article = articleList[0];

            decimal quantity;
            // A missing or unparsable quantity becomes zero, which later falls back to a quantity
            // of one.
            if (!decimal.TryParse(qrGs1Data.quantity, out quantity))
            {
              quantity = 0;
            };
            vcHelper.DecimalCheck(quantity);
            vcHelper.resultDetail.Quantity = quantity;

            //バーコードの種類ごと
            if (inputMode == InputMode.GS1)
            {
              if (vcHelper.resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
              }
              else if (vcHelper.resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
              }
              else if (vcHelper.resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
              }
            }
          }, containsLocationSpecified, LocationDisplayLabel.Text);
          // Both lot fields are reset after a single match, so lot data from a previous scan never
          // carries over.
          vcHelper.resultDetail.Lot = "";
          vcHelper.resultDetail.Lot2 = "";

          if (inputMode == InputMode.GS1)
          {
            vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
          }
          else
          {
            vcHelper.ArticleInputITFJANbowlData = "";
          }

          afterSetData.Invoke(true);
        }
        else
        {
          // With several matches, no article is chosen here. The quantity and scan data are kept
          // for the selection step.
          vcHelper.resultDetail.Article = new Article();

          decimal quantity;
          if (!decimal.TryParse(qrGs1Data.quantity, out quantity))
          {
            quantity = 0;
          };
          vcHelper.DecimalCheck(quantity);
          vcHelper.resultDetail.Quantity = quantity;

          if (inputMode == InputMode.GS1)
          {
            vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
          }
          else
          {
            vcHelper.ArticleInputITFJANbowlData = "";
          }

          afterSetData.Invoke(true);
        };
      }
      catch (Exception)
      {
        throw;
      };
    }

    public void ArticleKeyCodeInputProcessSub(string inputData, InputMode inputMode)
    {
      int maxLength = 32;
      // The length limit depends on the mode: 32 by default, 50 for article and JAN bowl codes,
      // and the article name limit for name search.
      if (inputMode == InputMode.ArticleCode) maxLength = 50;
      else if (inputMode == InputMode.ArticleName) maxLength = Article.MAX_LENGTH_NAME1;
      //ITF対象寄り可
      else if (inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode) maxLength = 50;


      if (inputData.Length > maxLength)
      {
        throw new Exception(ErrInfo.ErrCode.BARCODE_LENGTH_OVER.ToString());
      }
      else
      {
        var articleList = new List<Article>();

        // GS1-128自動更新入力時の処理変更
        if (isInspectionWorking)
        {
          //使い回す前に事前チェック
          if (CommonFunc.CheckArticleInspectionWorking(inputData, inputMode, vcHelper.resultDetail.Article))
          {
            if (inputMode == InputMode.KeyCode)
              vcHelper.resultDetail.Article.Barcode.CodeValue = inputData;

            articleList.Add(vcHelper.resultDetail.Article.Clone() as Article);
          }
          else
          {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
          }
        }
        else
        {
          articleList = CommonFunc.GetArticle(vmodel.LoginStatus, inputData, inputMode, vmodel.SystemSettings);
        }

        vcHelper.ArticleSearchList = articleList;

        if (articleList.Count == 0)
        {
          throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString());
        }
        //ITF対象寄り可
        if (inputMode == InputMode.ITF || inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
        {
          vcHelper.ArticleInputITFJANbowlData = inputData;
        }
        else
        {
          vcHelper.ArticleInputITFJANbowlData = "";
        }

          if (articleList.Count == 1)
        {
          CommonFunc.CheckInputArticle(vmodel.LoginStatus, articleList[0], indicationSlip.SlipNo, targetIndicationDetailNo > 0 ? targetIndicationDetail : null, ref detailList, delegate
          {
            vcHelper.resultDetail.Article = articleList[0];

            // ITF and JAN bowl inputs also set the quantity to the package size, so one scan
            // counts as a whole package.
            if (inputMode == InputMode.ITF)
            {
              if (vcHelper.resultDetail.Article.ITFCode1 == inputData)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                  }
              else if (vcHelper.resultDetail.Article.ITFCode2 == inputData)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
              }
              else if (vcHelper.resultDetail.Article.ITFCode3 == inputData)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
              }
            }
            else if (inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
            {
              if (vcHelper.resultDetail.Article.JANbowlCode1 == inputData)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
              }
              else if (vcHelper.resultDetail.Article.JANbowlCode2 == inputData)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
              }
              else if (vcHelper.resultDetail.Article.JANbowlCode3 == inputData)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
              }
              else
              {
                vcHelper.ArticleInputITFJANbowlData = "";
              }
            }
          }, containsLocationSpecified, LocationDisplayLabel.Text);
        }
      }
    }

    void QuantityInputProcess(string inputData, string barType = "")
    {
      try
      {
        if (string.IsNullOrEmpty(inputData))
        {
          vmodel.BeepNG();
        }
        else
        {
          Quantity inQty = 0;
          vcHelper.QuantityInput(inputData, barType, (quantity) =>
          {
            QuantityEntry.Text = quantity.ToString();
            inQty = vcHelper.resultDetail.Quantity = quantity;
          });
          // This check runs after the quantity is parsed and shown, so an already completed detail
          // is reported even though a valid number was entered.
          if (targetIndicationDetail.UndoneRealQuantity <= 0)
          {
            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
          };

          // A zero quantity only beeps and leaves the state unchanged.
          if (inQty == 0)
          {
            vmodel.BeepNG();
          }
          else
          {
            // The OK beep is skipped for scanned input, which presumably already beeped when it
            // was scanned.
            if (!vcHelper.scanned)
              vmodel.BeepOK();
            InputQuantity = inQty;
            QuantityEntry.HideSoftInputAsync(CancellationToken.None);
            // Set before the check so the quantity is treated as entered by hand.
            isAfterQuantityInput = true;
            CheckQuantity();
          }
        };
      }
      catch (Exception ex)
      {
        ExceptionHandling(ex, false, delegate
        {
          QuantityInputActivation(false);
        });
      }
    }

    void CheckQuantity()
    {
      if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
      {
        // When locations are in use, the location shown on screen is copied into the result before
        // confirming.
        vcHelper.resultDetail.Location.Code.CodeValue = LocationDisplayLabel.Text.Trim();
      };
      if (indicationSlip.SlipType == ShipmentIndicationSlipType.Normal)
      {
        // Invalid slips force stock status "00".
        vcHelper.resultDetail.StockStatus.Code.CodeValue = "00";
      };

      //合計数が指示数を超えている場合
      if (InputQuantity + TotalQuantity > targetIndicationDetail.UndoneRealQuantity)
      {
        if (!vmodel.SystemSettings.ShipmentInspectionAllowExcessQuantity)
        {
          // When nothing has been accepted yet for this detail, the scanned detail is cleared
          // before the error so a rejected first scan leaves no partial row.
          if (TotalQuantity == 0)
          {
            SlipDetailClear();
          };

          ErrInfo.ErrCode tmp = ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY;
          throw new Exception(tmp.ToString());
        }
        else
        {
          // With excess allowed, the shown total adds back the part of the instruction already
          // done: instructed 10, undone 4, total 0, input 6 gives 6+0+10-4 = 12 against 10.
          var checkQuantity = InputQuantity + TotalQuantity + targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity;
          string msg = "";
          msg = "合計数が指示数を超過しています。\r\n\r\n";
          msg += "指示数:" + targetIndicationDetail.Quantity.ToString() + "\r\n";
          msg += "合計数:" + checkQuantity.ToString() + "\r\n\r\n";
          msg += "入力しますか？";

          vcHelper.ShowWarningMessageNotice("数量超過", msg, () =>
          {
            try
            {
              vmodel.BeepOK();
              ConfirmQuantity(true);
            }
            catch (Exception ex)
            {
              ExceptionHandling(ex);
            }
          }, () =>
          {
            // On cancel, the screen returns to where the check started. From article input, it
            // clears a first scan or only empties the quantity when earlier input exists.
            if (pageStatus == PageStatus.ArticleInput)
            {
              if (TotalQuantity == 0)
              {
                SlipDetailClear();
              }
              else
              {
                QuantityEntry.Text = "";
              }
              ArticleInputActivation();
            }
            else
            {
              QuantityInputActivation(false);
            }
          });

          // The confirm callback calls ConfirmQuantity itself, so this path must not fall through
          // to the unforced confirm below.
          return;
        };
      };

      ConfirmQuantity(false);
    }

    void QuantityInputAssist()
    {
      try
      {
        //2nd forの場合に画面遷移の最初に遅延処理が入るのでロックする
        TransitionButtonEnabled(false);

        Task.Run(() => {
          MainThread.BeginInvokeOnMainThread(async () =>
          {
            var inputHelper = new QuantityInputPage();

            {
              inputHelper.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
              inputHelper.ArticleUnit = vcHelper.resultDetail.Article.Unit;
            };

            await this.Navigation.PushAsync(inputHelper, false);

            inputHelper.Disappearing += (object? sender, EventArgs e) =>
            {
              if (AutoLogoutManager.IsAutoLogOut) return;

              // Only a positive total is taken over. A cancelled helper leaves the quantity entry
              // unchanged.
              if (inputHelper.TotalQuantity > 0)
              {
                QuantityEntry.Text = inputHelper.TotalQuantity.ToString();
                pageStatus = PageStatus.QuantityInput;
                EnableControls(pageStatus);
              };
              // The helper's fields are reset after reading, so a reused helper starts empty.
              inputHelper.PackagedQuantity = "";
              inputHelper.TotalQuantity = 0;
            };

            inputHelper.AfterDisappearing = () =>
            {
              if (AutoLogoutManager.IsAutoLogOut) return;
              //QuantityEntryにフォーカス当てつつ、カーソル選択
              MainThread.BeginInvokeOnMainThread(async () =>
              {
                // The delay lets the page finish returning before focus and selection are applied
                // to the quantity entry.
                await Task.Delay(500);
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
              });
            };

            await Task.Delay(1000).ContinueWith((_) => {
              MainThread.BeginInvokeOnMainThread(() =>
              {
                //forを抜けて画面遷移処理が終わったのでアンロック
                TransitionButtonEnabled(true);
              });
            });
          });
        });
      }
      catch (Exception)
      {
        //処理が失敗した場合だけアンロック
        TransitionButtonEnabled(true);
        throw;
      }
    }

    void ConfirmQuantity(bool force)
    {
      //在庫可数不足チェックを後で行うので、先にチェックを入れる
      if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, vcHelper.resultDetail, vmodel.SystemSettings, Convert.ToDecimal(InputQuantity + TotalQuantity)))
      {
        InputTotalQuantityDisplayLabel.Text = (InputQuantity + TotalQuantity).ToString();
        StockQuantityCheckActivation();
      }
      else
      {
        AddDetail(force);
      }
    }

    void AddDetail(bool force)
    {
      try
      {
        QuantityEntry.Text = InputQuantity.ToString();
        InputTotalQuantityDisplayLabel.Text = (TotalQuantity + InputQuantity).ToString();

        // Registration happens only when the running total reaches the instructed quantity
        // exactly, or when the excess dialog forced it. Instructed 10, undone 10, total 4, input 6
        // gives 4+6+10-10 = 10, so it registers.
        if (targetIndicationDetail.Quantity == TotalQuantity + InputQuantity + targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity || force)
        {
          //差異ありの確認ダイアログを表示せずにそのまま登録を実行
          RegistProcess(force);
        }
        else
        {
          ArticleInputActivation();
        };
        // The total grows after the register or reactivation call, so those calls still see the
        // previous total. If either throws, the total is left unchanged.
        TotalQuantity += InputQuantity;
      }
      catch (Exception ex)
      {
        ExceptionHandling(ex);
      }
    }

    /// <summary>
    /// ハードウェアボタン
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
      // Returning true blocks the hardware back button. Leaving the page goes through the
      // on-screen back button instead.
      return true;
    }

    // 画面遷移用のボタン ----

    private void BackButton_Clicked(object sender, EventArgs e)
    {
      PageStatusUpdate("EL_Back");
    }

    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
      if (pageStatus == PageStatus.ArticleInput)
      {
        PageStatusUpdate("EL_InputChange");
      }
    }

    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
      if (pageStatus == PageStatus.QuantityInput)
      {
        //荷姿・個数モードに「補助ボタン」追加
        PageStatusUpdate("EL_Assist");
      }
    }

    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
      if (pageStatus == PageStatus.ArticleInput)
      {
        PageStatusUpdate("EL_Assist");
      }
    }

    private void SkipButton_Clicked(object sender, EventArgs e)
    {
      var name = "EL_Skip";
      // One button sends different events: register in article input or shortage confirm, input
      // completed in the stock check, and skip otherwise.
      if (pageStatus == PageStatus.ArticleInput || pageStatus == PageStatus.ShortageConfirm) name = "EL_Register";
      else if (pageStatus == PageStatus.StockQuantityCheck) name = "EL_InputCompleted";
      PageStatusUpdate(name);
    }
}
