/*
 * Runs a handheld stock-count screen as a state machine over pageStatus, which steps through
 * location, article, lot 1, lot 2, stock status and quantity, plus a confirm step when a count
 * already exists for the item. Function keys, scans, footer buttons and Entry completion all go
 * through PageStatusUpdate, which passes an event name to the Operation method for the current
 * state. Each Activation method sets the new state and redraws the screen through EnableControls.
 * The item being built lives in vcHelper.resultDetail, and RegistHT sends it against the
 * work-in-progress slip found at load time, then resets the form for the next item.
 */
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using CommunityToolkit.Maui.Views;
using System.Runtime.Versioning;
using FFImageLoading.Maui;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Stock;
using ZsDataModel = MelleLix.ZaikoSuite.DataModel;
using FFImageLoading;
using Module = MelleLix.ZaikoSuite.DataModel.Setting.Module;

namespace MelleLix.ZaikoSuite.Maui.Views.Inventory
{
/// <summary>
/// 棚卸画面
/// </summary>
	public partial class InventoryPage : ContentPage, IBasePage
	{
    #region フィールド・コンストラクタ
    /// <summary>
    /// 画面を閉じたときに呼ぶ処理
    /// </summary>
    public Action OnPageResult { get; set; }

    /// <summary>
    /// Helper created with this page. Its resultDetail, scanData, barcodeType, articleInputMode and
    /// stockStatusList are the working state that every handler here reads and writes, so they
    /// carry values from one input step to the next.
    /// </summary>
    private VCHelper vcHelper;
    private PlatformService ps;
    /// <summary>
    /// Shared singleton view model, also used as BindingContext. Its PropertyChanged events carry
    /// function keys, received key data and input completion to this page, as well as to any other
    /// page that subscribes.
    /// </summary>
    private CommonViewModel vmodel;

    /// <summary>
    /// ロード完了
    /// </summary>
    private bool isLoaded = false;

    /// <summary>
    /// 画面状態
    /// </summary>
    private PageStatus pageStatus = PageStatus.LocationInput;

    /// <summary>
    /// 作業中の棚卸伝票の番号
    /// </summary>
    private SlipNo slipNo = new SlipNo();

    /// <summary>
    /// 棚卸の対象ゾーンが限られているか（対象外チェックをする）
    /// </summary>
    private bool isInventoryTargetLimited = false;

    /// <summary>
    /// ロケーションを前回値のまま入力するか
    /// </summary>
    private bool initialLocationSetting = false;

    /// <summary>
    /// ロケーションの初期値
    /// </summary>
    private string locationCodeDefault = "";

    /// <summary>
    /// 入力した明細数
    /// </summary>
    private int count = 0;

    /// <summary>
    /// 通信で読めない応答が返ったときのメッセージ
    /// </summary>
    private readonly string msgCommonError = "サーバーとの通信でエラーが発生しました。もう一度実行してください。";

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public InventoryPage()
    {
        InitializeComponent();
        // Subscribes at construction time. Vmodel_PropertyChanged ignores events until isLoaded is
        // set and this page is the shell's current page.
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        // The helper is built around this page before anything else uses it, and the platform
        // service is taken from it.
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // Loaded can fire again after a pushed page such as QuantityInputPage is popped. The Entry
        // and label wiring below runs on every load, but the full setup runs only on the first
        // one; later loads just redraw the current state.
        Loaded += (_, _) =>
        {
            // In all five Entries, the platform completion action raises EL_INPUT_COMP for
            // whichever state is current. That state's Operation method decides what the
            // completion means.
            List<Entry> entryList = [ArticleEntry, Lot1Entry, Lot2Entry, LocationEntry, QuantityEntry];
            foreach (var entry in entryList)
            {
                ps.SetCompletedAction(entry, () => PageStatusUpdate(VCHelper.EL_INPUT_COMP));
                ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
            }
            // Read-only display labels get the gray frame and cannot take focus, so only the
            // active Entry receives keyboard input.
            foreach (var label in new InputView[] { ArticleDisplayLabel, Lot1DisplayLabel, Lot2DisplayLabel, LocationDisplayLabel, StockStatusDisplayLabel, QuantityDisplayLabel, LogicalQuantityDisplayLabel, HTQuantityDisplayLabel })
            {
                ps.SetDrawble(label, DrawbleType.GrayFrameStyle);
                ps.SetUnfocusableEntry(label);
            }

            if (!isLoaded)
            {
                // UI setup comes before the first activation because SetUIItems hides the rows for
                // an unused location or lots, and EnableControls relies on that.
                SetUIItems();
                vcHelper.ViewLoaded();
                // Restores initialLocationSetting before LocationInputActivation reads it to
                // decide whether to prefill the previous location.
                loadDefaultValues();
                try
                {
                    // Article input starts in article-code mode when ArticleCodeInputSearch is on,
                    // and in key-code mode otherwise. EL_INPUT_CHANGE cycles the mode later.
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                    vcHelper.resultDetail = new InventorySlipDetail();
                    // With locations in use, the flow starts at location input. Otherwise it
                    // starts at article input, and the back action there leaves the page.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        ArticleInputActivation();
                    }

                    // 作業中の棚卸伝票と在庫状態の一覧を読み込む
                    Task.Run(() =>
                    {
                        try
                        {
                            // This runs off the UI thread. It searches work-in-progress slips for
                            // the login warehouse, then loads the stock status list that
                            // StockStatusInputActivation and the status picker index into.
                            var condition = new InventorySearchCondition();
                            condition.State = InventoryState.Wip;
                            condition.Warehouse = vmodel.LoginStatus.Warehouse;
                            var result = ZSAPIAccess.Inventory_SearchSummary(vmodel.LoginStatus, condition);
                            // 作業中の棚卸がなければ画面を閉じる
                            if (result.ResultCount <= 0)
                            {
                                throw new Exception("対象データなし。作業中の棚卸がありません。");
                            }
                            // Only the first result is used. Its slip number is sent with every
                            // lookup and registration on this page.
                            slipNo = result.Results[0].SlipNo;
                            // When the slip does not cover all zones, CheckNonTargetInventory asks
                            // the server about each item before quantity input.
                            isInventoryTargetLimited = !result.Results[0].IsTargetZonesAll;
                            vcHelper.stockStatusList = ZSAPIAccess.StockStatus_GetList(vmodel.LoginStatus, false);
                        }
                        catch (Exception ex)
                        {
                            // Any failure here, including the no-slip exception, is shown on the
                            // main thread, and the page is popped after the message.
                            MainThread.BeginInvokeOnMainThread(() => vcHelper.ExceptionHandling(ex, () => Navigation.PopAsync(false)));
                        }
                    });
                }
                catch (Exception ex)
                {
                    vcHelper.ExceptionHandling(ex);
                }
                // Set even if the synchronous setup threw, so later Loaded events only redraw
                // instead of repeating the setup.
                isLoaded = true;
            }
            else
            {
                // On a reload, redraws the current state so that entry and label visibility and
                // the footer match pageStatus again.
                EnableControls(pageStatus);
            }
        };
    }

    /// <summary>
    /// 共有 ViewModel のプロパティ変更（機能キー、受信データ、入力確定）
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // The view model is shared, so changes are ignored while another page is on top or before
        // the first setup has finished.
        var currentPage = (Application.Current?.MainPage as AppShell)?.CurrentPage;
        if (currentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
                // F1 to F4 mirror the Back, Switch, Redo and Skip footer buttons. Each key acts
                // only while its button is visible, which EnableControls sets per state.
                switch (vmodel.FunctionKey)
                {
                    case "F1":
                        if (BackButton.IsVisible) BackButton_Clicked(null, null);
                        break;
                    case "F2":
                        if (SwitchButton.IsVisible) SwitchButton_Clicked(null, null);
                        break;
                    case "F3":
                        if (RedoButton.IsVisible) RedoButton_Clicked(null, null);
                        break;
                    case "F4":
                        if (SkipButton.IsVisible) SkipButton_Clicked(null, null);
                        break;
                }
                break;
            case nameof(vmodel.ReceivedKeyData):
                // Raw key data goes to the helper, which turns it into scan and completion events
                // for this page.
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            case nameof(vmodel.CompletedKeyData):
                // A completion reported through the view model is handled the same way as pressing
                // the completion key in an Entry.
                PageStatusUpdate(VCHelper.EL_INPUT_COMP);
                break;
        }
    }
    #endregion

		/// <summary>
		/// Handles a tap on the page background. It first hides the keyboard of the active Entry,
		/// then treats a tap inside the enlarged area around the current row's visible scan button
		/// as a press of that button.
		/// </summary>
		private void background_Tapped(object sender, TappedEventArgs e)
		{
			var input = GetCurrentEntry();
			if (input != null)
			{
				input.HideSoftInputAsync(CancellationToken.None);
			}

			// スキャンボタンのタッチ判定エリア(拡張エリアを含む)外なら画面操作を無効する	
			Grid detailGrid = null;
			Border scanButton = null;
			// Each state maps to the grid that holds its row and to the button in that row. Lot 1
			// and lot 2 share DetailGrid3. QuantityConfirm maps to nothing, so a tap there only
			// hides the keyboard.
			switch (pageStatus)
			{
				case PageStatus.LocationInput:
					detailGrid = DetailGrid1;
					scanButton = LocationScanButton;
					break;
				case PageStatus.ArticleInput:
					detailGrid = DetailGrid2;
					scanButton = ArticleScanButton;
					break;
				case PageStatus.Lot1Input:
					detailGrid = DetailGrid3;
					scanButton = Lot1ScanButton;
					break;
				case PageStatus.Lot2Input:
					detailGrid = DetailGrid3;
					scanButton = Lot2ScanButton;
					break;
				case PageStatus.StockStatusInput:
					detailGrid = DetailGrid4;
					scanButton = StockStatusChangeButton;
					break;
				case PageStatus.QuantityInput:
					detailGrid = DetailGrid5;
					scanButton = QuantityScanButton;
					break;
				case PageStatus.QuantityConfirm:
					break;
			}

			if (detailGrid != null && scanButton != null)
			{
				// The hit area grows by the margin resource on every side. With a margin of 8, a
				// 40x40 button at (100, 10) gives an area at (92, 2) that is 56x56.
				var enlargeArea = (double)vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
				var touchPoint = e.GetPosition(detailGrid);
				Rect? scanArea = null;
				// A hidden button produces no area, so taps never trigger a scan while
				// ScanButtonOff or the state hides that button.
				if (scanButton.IsVisible == true)
				{
					scanArea = new Rect(scanButton.Bounds.X - enlargeArea, scanButton.Bounds.Y - enlargeArea, scanButton.Width + enlargeArea * 2, scanButton.Height + enlargeArea * 2);

				}
				if (touchPoint.HasValue && scanArea != null)
				{
					if (scanArea.Value.Contains(touchPoint.Value.X, touchPoint.Value.Y))
					{
						// 在庫状態の場合は一覧を表示する
						if (pageStatus == PageStatus.StockStatusInput)
						{
							// In stock status input, the button beside the row opens the status
							// list instead of the scanner.
							StockStatus_ShowList(sender, e);
							return;
						}

						// スキャンボタンの処理を実行する
						ScanButton_Clicked(sender, e);
					}
				}
			}
		}

		/// <summary>
		/// Enables or disables the four footer buttons together with their labels.
		/// QuantityInputAssist turns them off while its page is being pushed, then turns them back
		/// on.
		/// </summary>
		private void TransitionButtonEnabled(bool isEnabled = true)
		{
			// 前へボタンの操作を制御する
			BackButton.IsEnabled = isEnabled;
			BackLabel.IsEnabled = isEnabled;

			// 入力切替ボタンの操作を制御する
			SwitchButton.IsEnabled = isEnabled;
			SwitchLabel.IsEnabled = isEnabled;

			// 再入力ボタンの操作を制御する
			RedoButton.IsEnabled = isEnabled;
			RedoLabel.IsEnabled = isEnabled;

			// スキップボタンの操作を制御する
			SkipButton.IsEnabled = isEnabled;
			SkipLabel.IsEnabled = isEnabled;
		}

		/// <summary>
		/// Handles an article code entered by hand or read by the scanner. bartype is empty for
		/// manual entry and holds the scanner's barcode type for scans.
		/// </summary>
		private void ArticleInputProcess(string inputData, string bartype)
		{
			try
			{
				// 入力値が未入力だったら例外
				if (string.IsNullOrEmpty(inputData))
				{
					// Caught below: the article is cleared, article input reopens and the message
					// is shown.
					throw new Exception("品目を入力してください");
				}

				// 入力値が手入力ならビープ音再生
				if (!vcHelper.scanned)
				{
					// Only manual input beeps here.
					vmodel.BeepOK();
				}

				// The callback receives whether the lookup succeeded. On failure it clears the
				// article and reopens article input without moving on.
				vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, isCompleted =>
				{
					if (isCompleted == false)
					{
						ArticleDispClear();
						ArticleInputActivation();
						return;
					}

					try
					{
						// 変換キーコードの入力チェック（画面遷移中かどうかを取得）
						if (!vcHelper.TransitionKeyCodeInput())
						{
							// When TransitionKeyCodeInput returns true, the article is not
							// displayed and the flow does not advance from here.
							AfterArticleInputProcess();
						}
					}
					catch (Exception e)
					{
						isCompleted = false;
						ArticleDispClear();
						ArticleInputActivation();
						vcHelper.ExceptionHandling(e);
					}

					// Re-opens the event gate that ArticleInputOperation closed with
					// IsEnabledNextEvent(false). This runs after both success and failure in the
					// callback, so the next completion or scan is accepted.
					vcHelper.IsEnabledNextEvent(true);
				});
			}
			catch (Exception e)
			{
				ArticleDispClear();
				ArticleInputActivation();
				vcHelper.ExceptionHandling(e);
			}
		}

		private void AfterArticleInputProcess()
		{
			// Works only when the lookup left an Article with a non-empty barcode; otherwise
			// nothing changes and the state stays at article input.
			if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
			{
				var articleImageUrl = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);

				// The picture appears only when the setting is on and the URL is non-empty. The
				// name then gets four lines; ArticleInputActivation sets it back to two.
				if (vmodel.SystemSettings.SearchConditionShowPicture && articleImageUrl != "")
				{
					ArticleNameLabel.MaxLines = 4;
					ArticleBorder.IsVisible = true;
					ArticleImage.IsVisible = true;
					ArticleImage.Source = articleImageUrl;
				}
				else
				{
					ArticleBorder.IsVisible = false;
					ArticleImage.IsVisible = false;
					ArticleImage.Source = null;
				}

				// ArticleCodeInputSearch decides which value goes in the entry and which goes in
				// the smaller code label, so the entry always shows the code kind used for lookup.
				if (vmodel.SystemSettings.ArticleCodeInputSearch)
				{
					ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.GetArticleCode();
					ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
				}
				else
				{
					ArticleDisplayLabel.Text = ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
					ArticleCodeLabel.Text = vcHelper.GetArticleCode();
				}

				ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

				if (vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
				{
					// Literal [CRLF] markers in the attention message become real line breaks. The
					// label is shown only when the setting is on and the text is non-empty;
					// ArticleDispClear hides it again.
					AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
					AttentionMessageCommonLabel.IsVisible = true;
				}

				ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

				#region 数量の差し込み設定

				//⇒（1）数量あり　かつ　数量の差し込み指定のバーコードの場合、
				//格納バッファー
				if (CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) && vcHelper.resultDetail.Quantity != 0)
				{
					// For label-quantity barcodes, the quantity read from the code is moved into
					// labelPackageQuantityString and the detail quantity is zeroed. DispQuantity
					// later puts it into the quantity entry. For example, a code carrying 12
					// leaves Quantity at 0 and the entry showing 12.
					vcHelper.labelPackageQuantityString = vcHelper.resultDetail.Quantity.ToStringHT();
					vcHelper.resultDetail.Quantity = 0;
				}

				#endregion

				#region ロット差し込み設定


				//⇒（2）ＱＲ　か　ＧＳ１で読み込まれた場合、１次、２次ロット数をクリア
				if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
				{
					// A QR or GS1 read has already filled the lots, so the lot steps are skipped.
					// Unused lots are cleared, a non-empty message from CheckLotRequired is thrown
					// for a missing required lot, and the lots are copied into their entries
					// before moving on.
					CommonFunc.ClearUnusedLot(vcHelper.resultDetail, vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
					string s = null;
					if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) // Lot1利用
					{
						if ((s = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot1Required, vcHelper.resultDetail.Lot, LotID.Lot1)) != "")
						{
							throw new Exception(s);
						}
					}
					if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) // Lot2利用
					{
						if ((s = CommonFunc.CheckLotRequired(vcHelper.resultDetail.Article.Lot2Required, vcHelper.resultDetail.Lot2, LotID.Lot2)) != "")
						{
							throw new Exception(s);
						}
					}

					if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) // Lot1利用
					{
						Lot1Entry.Text = vcHelper.resultDetail.Lot;
					}
					if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) // Lot2利用
					{
						Lot2Entry.Text = vcHelper.resultDetail.Lot2;
					}

					// With StockStateEntrySkip on, stock status input is bypassed;
					// QuantityInputActivation then fills in a default status code.
					if (vmodel.SystemSettings.StockStateEntrySkip) //在庫状態入力スキップアシスト
					{
						QuantityInputActivation(true);
					}
					else
					{
						StockStatusInputActivation();
					}
				}
				else if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings)))
				{
					// Without QR or GS1, the next state is the first step both the warehouse and
					// the article need: lot 1, then lot 2, then stock status or quantity.
					Lot1InputActivation();
				}
				else if ((CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings)))
				{
					Lot2InputActivation();
				}
				else if (vmodel.SystemSettings.StockStateEntrySkip) //在庫状態入力スキップアシスト
				{
					QuantityInputActivation(true);
				}
				else
				{
					StockStatusInputActivation();
				}

				#endregion

				// 次から入力が品名切替だったら次から入力をコードに切り替える
				if (vcHelper.articleInputMode == InputMode.ArticleName)
				{
					// Name search lasts for one item only. After an article is chosen by name, the
					// mode is set back before the next item.
					vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.ArticleName;
				}
			}
		}

		/// <summary>
		/// Parses lot 1 through the helper and writes it to the entry, the display label and
		/// resultDetail. afterInput receives whether the read was GS1, so the caller can skip lot
		/// 2.
		/// </summary>
		private void Lot1InputProcess(string inputData, string barType, Action<bool> afterInput)
		{
			try
			{
				Lot1Entry.HideSoftInputAsync(CancellationToken.None);
				vcHelper.Lot1Input(inputData, barType, (lot1, lot2, isGS1Input) =>
				{
					// 入力値が手入力ならビープ音再生
					if (!vcHelper.scanned)
					{
						vmodel.BeepOK();
					}

					//一次ロットに値をセットする
					Lot1Entry.Text = lot1;
					vcHelper.resultDetail.Lot = lot1;
					Lot1DisplayLabel.Text = lot1;
					// A GS1 read also yields lot 2. Any quantity it carries is parked in
					// labelPackageQuantityStringLotInput, which DispQuantity prefers over the
					// article's label quantity.
					if (isGS1Input)
					{
						//二次ロットに値をセットする
						Lot2Entry.Text = lot2;
						vcHelper.resultDetail.Lot2 = lot2;
						Lot2DisplayLabel.Text = lot2;

						//⇒（1）数量あり　かつ　数量の差し込み指定のバーコードの場合、
						//格納バッファー
						if (vcHelper.resultDetail.Quantity != 0)
						{
							vcHelper.labelPackageQuantityStringLotInput = vcHelper.resultDetail.Quantity.ToStringHT();
							vcHelper.resultDetail.Quantity = 0;
						}
					}
					afterInput(isGS1Input);
				}, () =>
				{
					// The second callback only blanks the lot 1 entry and leaves the state
					// unchanged.
					Lot1Entry.Text = "";
				});
			}
			catch (Exception e)
			{

				// Clears and reopens lot 1 input, then rethrows so the calling Operation method's
				// handler shows the error.
				Lot1Entry.Text = "";
				Lot1InputActivation();
				throw;
			}
		}

		/// <summary>
		/// Same flow as lot 1, but for the second lot and without GS1 splitting. afterInput takes
		/// no argument because there is no later lot to skip.
		/// </summary>
		private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
		{
			try
			{
				Lot2Entry.HideSoftInputAsync(CancellationToken.None);
				vcHelper.Lot2Input(inputData, bartype, lot =>
				{
					// 入力値が手入力ならビープ音再生
					if (!vcHelper.scanned)
					{
						vmodel.BeepOK();
					}

					//二次ロットに値をセットする
					Lot2Entry.Text = lot;
					vcHelper.resultDetail.Lot2 = lot;
					Lot2DisplayLabel.Text = lot;
					afterInput();
				});
			}
			catch (Exception e)
			{

				Lot2Entry.Text = "";
				Lot2InputActivation();
				throw;
			}
		}

		/// <summary>
		/// Resolves the location through the helper and stores its code in the entry, the display
		/// label and resultDetail.Location. RegistHT later sends that code and keeps it as the next
		/// default.
		/// </summary>
		private void LocationInputProcess(string inputData, string bartype)
		{
			try
			{
				vcHelper.LocationInput(inputData, bartype, location =>
				{
					// 入力値が手入力ならビープ音再生
					if (!vcHelper.scanned)
					{
						vmodel.BeepOK();
					}

					//ロケーションテキストボックスに値をセットする
					LocationEntry.Text = location.LocationCode.CodeValue;
					vcHelper.resultDetail.Location.Code.CodeValue = location.LocationCode.CodeValue;

					LocationDisplayLabel.Text = LocationEntry.Text;

				}, true);
			}
			catch (Exception e)
			{
				// Clears and reopens location input, then rethrows to LocationInputOperation,
				// which shows the error.
				LocationEntry.Text = "";
				LocationInputActivation();
				throw;
			}
		}

		/// <summary>
		/// Lists the stock statuses as "code name" strings in an action sheet. The strings are
		/// built in list order, so the picked string's index in arraylist is also its index in
		/// stockStatusList.
		/// </summary>
		private async void StockStatus_ShowList(object sender, EventArgs e)
		{
			List<string> list = new List<string>();

			vcHelper.stockStatusList.ForEach(c => list.Add(c.Code.CodeValue + " " + c.Name));
			string[] arraylist = list.ToArray();

			var selected = await DisplayActionSheet("在庫状態を選択", "キャンセル", null, arraylist);

			// Cancel or dismissal leaves the current status and state unchanged.
			if (selected != null && selected != "キャンセル")
			{
				var result = arraylist.FirstOrDefault(chk => chk.ToString() == selected);  //一致したものを選択
				StockStatusEntry.Text = result.ToString();

				Thread.Sleep(400);
				// The delay lets the action sheet finish closing before the picked status is applied
				// on the main thread.
				MainThread.BeginInvokeOnMainThread(() => StockStatusPicker_Completed(Array.IndexOf(arraylist, result)));
			}
		}

		/// <summary>
		/// Copies the status at the given index into the entry and into resultDetail, then raises
		/// completion. StockStatusInputOperation turns that into quantity input. Index 0 is used by
		/// the skip action.
		/// </summary>
		private void StockStatusPicker_Completed(int stockStatusIndex)
		{
			try
			{
				StockStatusEntry.Text = vcHelper.stockStatusList[stockStatusIndex].Name;
				vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[stockStatusIndex].Code.CodeValue;
				PageStatusUpdate(VCHelper.EL_INPUT_COMP);
			}
			catch (Exception e)
			{
				// A failure here shows the error and then leaves the page.
				vcHelper.ExceptionHandling(e, () =>
				{
					PopAsync();
				});
			}
		}

		/// <summary>
		/// Parses the quantity and shows it in the entry and the label, then decides how to
		/// register it.
		/// </summary>
		private void QuantityInputProcess(string inputData, string barType)
		{
			vcHelper.QuantityInput(inputData, barType, quantity =>
			{
				// 入力値が手入力ならビープ音再生
				if (!vcHelper.scanned)
				{
					vmodel.BeepOK();
				}

				QuantityEntry.Text = quantity.ToString();
				QuantityDisplayLabel.Text = quantity.ToString();

				//手入力で運用カラムに値がある場合は確認メッセージを出力
				if (((InventorySlipDetail)vcHelper.resultDetail).InventoryHTQuantity != 0)
				{
					QuantityEntry.HideSoftInputAsync(CancellationToken.None);
					QuantityConfirmActivation();
				}
				else
				{
					RegistInventory(false);
				}
			});
		}

		/// <summary>
		/// Opens the quantity helper page on the main thread. The footer stays disabled during the
		/// push and is re-enabled one second later.
		/// </summary>
		private void QuantityInputAssist()
		{
			try
			{
				TransitionButtonEnabled(false);
				// サブスレッドで処理を実行
				var task = Task.Run(() =>
				{
					// メインスレッドで処理を実行
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						// 数量入力支援ページのインスタンスを作って値をセットしてからプッシュする
						QuantityInputPage page = new QuantityInputPage();
						// The page receives the article's packaged quantity and unit; it returns
						// its result through TotalQuantity.
						page.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
						page.ArticleUnit = vcHelper.resultDetail.Article.Unit;

						// ページ遷移するとこの処理を抜ける。Awaitはインジケーターとか表示したい場合に指定する
						await Navigation.PushAsync(page, false); // 遷移先でPopしてきても戻ってこない

						// ページが閉じられたとき（Popされて前ページへ遷移するとき）の処理を定義
						page.Disappearing += (sender, e) =>
						{
							// During auto logout, the handler does nothing, so the entry is left
							// alone.
							if (AutoLogoutManager.IsAutoLogOut) 
							{
								return;
							}

							// 入力支援ページの合計数が0個より大きいとき
							if (page.TotalQuantity > 0)
							{
								// 合計数の値をセットして枚数入力確認に戻る
								QuantityEntry.Text = page.TotalQuantity.ToString();
								// A positive total replaces the quantity entry and redraws
								// quantity input. A total of 0 keeps the previous entry text.
								pageStatus = PageStatus.QuantityInput;
								EnableControls(pageStatus);
							}

							// 入力支援ページの合計数をリセットする
							page.PackagedQuantity = "";
							// Resets the helper page's fields after each close, whether or not a
							// total was taken.
							page.TotalQuantity = 0;
						};
						// Runs after the helper page has gone. It waits 500 ms, then selects the
						// whole quantity text and focuses the entry so the next keystroke replaces
						// it.
						page.AfterDisappearing = () =>
						{
							if (AutoLogoutManager.IsAutoLogOut)
							{
								return;
							}

							// メインスレッドで処理を実行
							MainThread.BeginInvokeOnMainThread(async () =>
							{
								// 再入力ボタンを押下されるとキーボタンを開くようにしている
								// Task.Delayを実行しても、「Popされて前ページへ遷移するとき」の処理が実行されない
								// ページ閉吉際にカーソル位置だけリセットしても、あくまで裏の処理なのでカーソル位置だけリセットされる
								// それを防止するんためTask.Delayを実行してから、カーソル位置をリセットする
								await Task.Delay(500);

								//数量テキストボックスのカーソル位置を0にする
								QuantityEntry.CursorPosition = 0;
								//数量テキストボックスのカーソル位置の長さの全長を選択状態にする
								QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
								//数量テキストボックスにフォーカスする
								vcHelper.QuantitySetFocus(QuantityEntry);
							});
						};

						// ページ遷移で間髪されているため
						await Task.Delay(1000).ContinueWith((_) =>
						{
							// ボタンを活性化させる
							MainThread.BeginInvokeOnMainThread(() =>
							{
								// Re-enabled only after the one-second delay, so the footer cannot
								// be pressed twice while the navigation is in progress.
								TransitionButtonEnabled(true);
							});
						});
					});
				});
			}
			catch (Exception)
			{
				// Only a failure raised before the background task starts reaches this catch. The
				// buttons are restored and the error goes to the caller's handler.
				TransitionButtonEnabled(true);
				throw;
			}
		}

		/// <summary>
		///　在庫登録
		/// </summary>
		/// <param name="isOverWrite"></param>
		private void RegistInventory(bool isOverWrite)
		{
			try
			{
				// Parses the entry text through QuantityInput; inQty stays 0 unless the callback
				// has run before the next line. In add mode the total is the existing HT count
				// plus the input (5 + 3 = 8). In overwrite mode it is the input alone (3).
				Quantity inQty = 0;
				// HT実棚に読んだ数量を肯定形にする
				vcHelper.QuantityInput(QuantityEntry.Text, "", qty =>
				{
					inQty = qty;
				});
				//肯定形の数量
				var reslutQty = ((InventorySlipDetail)vcHelper.resultDetail).InventoryHTQuantityisNull ? 0 : ((InventorySlipDetail)vcHelper.resultDetail).InventoryHTQuantity;
				//上書きなら肯定形のみ、追加ならHT実棚＋入力した数量を合計数にセットする
				Quantity sumQty = isOverWrite ? inQty : inQty + reslutQty;

				// 「現品数で検索する」が有効、かつ合計数が論理在庫(現品)数と一致しない場合は警告
				if (!vmodel.SystemSettings.ShowInventoryLogicalQuantity && vcHelper.resultDetail.Quantity != sumQty)
				{
					//警告メッセージ
					var wordingQty = "合計数が論理(現品)数と一致していません。\n登録しますか？\n";
					// The existing HT count appears in the warning only when adding, since
					// overwriting discards it.
					if (!isOverWrite)//上書きでなかったらHT実棚も表示する
					{
						wordingQty += $"HT実棚　= {reslutQty}\n";
					}
					wordingQty += $"数量　　= {inQty}\n";
					wordingQty += $"合計数　= {sumQty}";
					// This warning appears when ShowInventoryLogicalQuantity is off and the
					// logical quantity in resultDetail.Quantity differs from the total. Only "はい"
					// registers; "いいえ" keeps the current state for correction.
					vcHelper.ShowWarningMessage("警告", wordingQty, () =>
					{
						// Both paths register the input quantity, not the total, with IsExclude
						// set to the overwrite flag, then move on through EL_REGISTER.
						vcHelper.resultDetail.Quantity = inQty;
						((InventorySlipDetail)vcHelper.resultDetail).IsExclude = isOverWrite;
						RegistHT();
						vmodel.BeepRegister();
						PageStatusUpdate(VCHelper.EL_REGISTER);
					}, () =>
					{
						return; //キャンセルで何もしない
					}, "はい", "いいえ");
				}
				// 一致する場合、登録処理
				else
				{
					// 数量を入力値に書き換える
					vcHelper.resultDetail.Quantity = inQty;
					((InventorySlipDetail)vcHelper.resultDetail).IsExclude = isOverWrite;
					RegistHT();
					vmodel.BeepRegister();
					PageStatusUpdate(VCHelper.EL_REGISTER);
				}
			}
			catch (Exception e)
			{
				// Registration errors keep the current state, so the same item can be sent again.
				vcHelper.ExceptionHandling(e);
			}
		}

		#region ボタン押下処理

		/// <summary>
		/// 入力画面のハードキー戻る対応
		/// </summary>
		/// <returns></returns>
		protected override bool OnBackButtonPressed()
		{
			// Swallows the hardware back key. The page is left only through the footer back action
			// at the first input state.
			return true;
		}
		private void BackButton_Clicked(object sender, EventArgs e)
		{
			// Back moves one step back in the current state's flow, or leaves the page at the
			// first state.
			PageStatusUpdate(VCHelper.EL_BACK);
		}

		private void InputSwitchButton_Clicked(object sender, EventArgs e)
		{
			// 品目入力の時のみ実行する
			if (pageStatus == PageStatus.ArticleInput)
			{
				PageStatusUpdate(VCHelper.EL_INPUT_CHANGE);
			}
		}

		private void SwitchButton_Clicked(object sender, EventArgs e)
		{
			// 在庫状態入力の場合、ボタンの動きを変更
			if (pageStatus == PageStatus.StockStatusInput)
			{
				StockStatus_ShowList(sender, e);
				return;
			}

			// 数量入力の場合、ボタンの動きを変更
			if (pageStatus == PageStatus.QuantityInput)
			{
				PageStatusUpdate(VCHelper.EL_ASSIST);
			}
		}

		private void RedoButton_Clicked(object sender, EventArgs e)
		{
			//ロット１→各入力へフォーカスする
			if (pageStatus == PageStatus.LocationInput || pageStatus == PageStatus.Lot1Input || pageStatus == PageStatus.Lot2Input)
			{
				PageStatusUpdate(VCHelper.EL_ASSIST);
				return;
			}

			// 数量上書き
			if (pageStatus == PageStatus.QuantityConfirm)
			{
				PageStatusUpdate(VCHelper.EL_QUANTITY_OVERWRITE);
			}
		}

		private void SkipButton_Clicked(object sender, EventArgs e)
		{
			string PageElement = VCHelper.EL_SKIP;

			// 数量入力の場合、数量を足せる
			if (pageStatus == PageStatus.QuantityConfirm)
			{
				PageElement = VCHelper.EL_QUANTITY_ADD;
			}

			PageStatusUpdate(PageElement);
		}

		private void ScanButton_Clicked(object sender, EventArgs e)
		{
			// Hides the keyboard of the active Entry before the scanner page opens.
			var input = GetCurrentEntry();
			if (input != null)
			{
				input.HideSoftInputAsync(CancellationToken.None);
			}

			vcHelper.ShowScannerPage(false);
		}

		private void StockStatusChangeButton_Clicked(object sender, EventArgs e)
		{
			// Opens the same status list as the Switch button in stock status input.
			StockStatus_ShowList(sender, e);
		}
		#endregion

		/// <summary>
		/// 前提：
		/// 入力要素で入力されるとき(入力画面に遷移するボタンがクリックされるときも含む)には
		/// パフォーマンスが落ちないようにしたいので、可能な限り入力要素はPageElement_TextChanged内部で制御する。
		/// また、全ての入力要素は常にTextプロパティが値の更新をしている前提とする。
		/// </summary>
		/// <param name="element">オペレーション発火時点の要素</param>
		public void PageStatusUpdate(string element = "")
		{
			// Central dispatcher. Every event name from keys, buttons, scans and completions goes
			// to the Operation method of the current pageStatus, and that method may change
			// pageStatus.
			try
			{
				// isPageStatusUpdate stays true for the whole dispatch. The finally block clears
				// it and restarts the auto logout timer, even when a handler throws.
				vcHelper.isPageStatusUpdate = true;
				// 現在のフォーカスに対して、表示、活性状態制御のオペレーションを決定する。
				switch (this.pageStatus)
				{
					case PageStatus.LocationInput:
						LocationInputOperation(element);
						break;

					case PageStatus.ArticleInput:
						ArticleInputOperation(element);
						break;

					case PageStatus.Lot1Input:
						Lot1InputOperation(element);
						break;

					case PageStatus.Lot2Input:
						Lot2InputOperation(element);
						break;

					case PageStatus.StockStatusInput:
						StockStatusInputOperation(element);
						break;

					case PageStatus.QuantityInput:
						QuantityInputOperation(element);
						break;

					case PageStatus.QuantityConfirm:
						QuantityConfirmOperation(element);
						break;
				}
			}
			catch (Exception e)
			{
				vcHelper.ExceptionHandling(e);
			}
			finally
			{
				AutoLogoutManager.UpdateAutoLogoutTimer();
				this.vcHelper.isPageStatusUpdate = false;
			}
		}

		private void LocationInputOperation(string element)
		{
			try
			{
				// Completion, skip and back pass through IsEnabledNextEvent(false); when it
				// returns false the event is dropped. RegistHT and ArticleInputProcess call
				// IsEnabledNextEvent(true) again.
				if (element == VCHelper.EL_INPUT_COMP || element == VCHelper.EL_SKIP || element == VCHelper.EL_BACK)
				{
					if (!vcHelper.IsEnabledNextEvent(false))
					{
						return;
					}
				}

				switch (element)
				{
					// 入力要素の値に変更が入る操作は頻発して発生するため、表示非表示や戻り値の判定などのコスト高な操作を含むことはやめる。
					case VCHelper.EL_TEXT_CHANGE:
						// Text changes happen often, so they only show the scan button while the
						// entry is empty, unless scan buttons are turned off.
						if (vmodel.ScanButtonOff)
						{
							break;
						}

						// スキャンボタン表示
						LocationScanButton.IsVisible = LocationEntry.Text == "";
						break;

					case VCHelper.EL_INPUT_SCAN:
						// A scanned location is resolved and the flow moves straight on to article
						// input.
						LocationInputProcess(vcHelper.scanData, vcHelper.barcodeType);
						ArticleInputActivation();
						break;

					// Entryの入力完了時のイベント
					case VCHelper.EL_INPUT_COMP:
						this.LocationInputProcess(LocationEntry.Text, "");
						ArticleInputActivation();
						break;

					case VCHelper.EL_ASSIST:
						// Assist toggles between prefilling the previous location and entering it
						// each time, after a confirmation. The new mode is saved to Preferences
						// and shown in the placeholder.
						string message = "";
						// 初期ロケーション設定
						if (!initialLocationSetting)
						{
							//データを読み込んだ直後はロケーションの初期値はなしの状態になっている
							message = "ロケーションの都度入力に\n切り替えますか？";
						}
						else
						{
							//データを読み込んだ直後はロケーションの初期値はなしの状態になっている
							message = "ロケーション(前回値)の自動入力に\n切り替えますか？";
						}
						// 入力アシスト
						vcHelper.ShowWarningMessage("確認", message, () =>
						{
							// OKならオプションを反転して設定を更新する
							if (!initialLocationSetting) // データを読み込んだ直後はロケーションの初期値はなしの状態になっている
							{
								//データを読み込んだ直後だったら都度入力にしたいのでロケーションの初期値を削除
								locationCodeDefault = "";
							}

							LocationEntry.Text = "";
							LocationDisplayLabel.Text = "";

							// オプションを反転して設定を更新する
							initialLocationSetting = !initialLocationSetting;
							DispLocationSetting();
							SaveDefaultValues();
						}, () =>
						{
							return; //キャンセルで何もしない
						}, "はい", "いいえ");
						break;

					case VCHelper.EL_SKIP:
						// ロケーション入力のスキップはロケーションの and ロケーションの設定が都度入力の時に有効。
						LocationEntry.HideSoftInputAsync(CancellationToken.None);
						// Skip sends an empty location when prefill is off or HT_LocationDefault
						// is None; otherwise it resends the last registered location code.
						if (!initialLocationSetting
							// EL_Skipで（初期入力を）常に適応する動きになっているので、移動前ロケーションの設定を合わせて持つようにする   or,  HT_LocationDefaultの設定が都度入力の時
							|| vmodel.SystemSettings.HT_LocationDefault == HT_LocationDefault.None)
						{
							LocationEntry.Text = "";
						}
						else
						{
							LocationEntry.Text = locationCodeDefault;
						}

						LocationInputProcess(LocationEntry.Text, "");
						ArticleInputActivation();
						break;

					case VCHelper.EL_BACK:
						// Back at location input leaves the page.
						PopAsync();
						break;
				}
			}
			catch (Exception e)
			{
				vcHelper.ExceptionHandling(e);
			}
		}
		private void ArticleInputOperation(string element)
		{
			try
			{
				if (element == VCHelper.EL_INPUT_COMP || element == VCHelper.EL_SKIP || element == VCHelper.EL_BACK)
				{
					if (!vcHelper.IsEnabledNextEvent(false))
					{
						return;
					}
				}

				switch (element)
				{
					// 入力要素の値に変更が入る操作は頻発して発生するため、表示非表示の計算などのコスト高な操作を含むことはやめる。
					case VCHelper.EL_TEXT_CHANGE:
						if (vmodel.ScanButtonOff)
						{
							break;
						}

						// スキャンボタン表示
						ArticleScanButton.IsVisible = ArticleEntry.Text == "";
						break;

					case VCHelper.EL_INPUT_SCAN:
						// Scanned and typed article codes share ArticleInputProcess; only the
						// barcode type differs.
						ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
						break;

					case VCHelper.EL_INPUT_COMP:
						ArticleInputProcess(ArticleEntry.Text, "");
						break;

					case VCHelper.EL_INPUT_CHANGE:
						// Moves to the next input mode allowed by DisplayArticleCode and reshows
						// the mode label and entry for it.
						vcHelper.articleInputMode = CommonFunc.NextInputMode(vcHelper.articleInputMode, vmodel.SystemSettings.DisplayArticleCode);
						vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
						ArticleInputActivation();
						break;

					case VCHelper.EL_ARTICLE_SELECT: // コード入力モードで品目コードが手入力で入力されたとき
						// Displays an article that was already resolved and continues to the next
						// step.
						AfterArticleInputProcess();
						break;

					case VCHelper.EL_BACK:
						// Back returns to location input when locations are used, and resets a
						// one-shot name mode. Without locations, back leaves the page.
						if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
						{
							ArticleEntry.Text = "";
							if (vcHelper.articleInputMode == InputMode.ArticleName)
							{
								vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.ArticleName;
							}
							LocationInputActivation();
						}
						else
						{
							PopAsync();
						}
						break;
				}
			}
			catch (Exception e)
			{
				vcHelper.ExceptionHandling(e);
			}
		}

    #region イベント処理
    /// <summary>
    /// 画面パターン別のロット１フォーカス時処理
    /// </summary>
    /// <param name="element">パターン</param>
    private void Lot1InputOperation(string element)
    {
        try
        {
            // These string literals must equal the VCHelper.EL_* values passed to
            // PageStatusUpdate. Here, back and assist are not gated, unlike in location and
            // article input.
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                    return;
            }

            // Chooses the lot source: the entry text for completion or a calendar pick, the scan
            // data and its type for a scan, and an empty string for skip.
            Action<string> commonProcess = el =>
            {
                string code = "";
                string barcodeType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    code = Lot1Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    code = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot1Entry.Text = "";
                }

                Lot1InputProcess(code, barcodeType, isGS1Input =>
                {
                    // After lot 1, lot 2 follows only if the read was not GS1 and both the
                    // warehouse and article use it. Otherwise the flow goes to quantity or stock
                    // status.
                    if (!isGS1Input &&
                        CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2InputActivation();
                        return;
                    }
                    if (vmodel.SystemSettings.StockStateEntrySkip)
                    {
                        QuantityInputActivation();
                        return;
                    }
                    StockStatusInputActivation();
                });
            };

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff)
                        break;
                    Lot1ScanButton.IsVisible = Lot1Entry.Text == "";
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    // Assist opens a date picker with the lot 1 date format. Its callback runs
                    // commonProcess in its own try, so errors raised after the picker closes are
                    // still shown.
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    vmodel.BeepOK();
                    vcHelper.LotDateSelect(Lot1Entry, vmodel.SystemSettings.DateFormatingLot1, () =>
                    {
                        try
                        {
                            commonProcess(element);
                        }
                        catch(Exception ex)
                        {
                            vcHelper.ExceptionHandling(ex);
                        }
                    });
                    break;
                // Back from lot 1 clears the lot and the article and returns to article input.
                case "EL_Back":
                    Lot1Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot1Entry.Text = "";
                    ArticleDispClear();
                    ArticleInputActivation();
                    break;
                
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 画面パターン別のロット2フォーカス時処理
    /// </summary>
    /// <param name="element">パターン</param>
    private void Lot2InputOperation(string element)
    {
        try
        {
            // Only completion and skip are gated here; scan, assist and back pass straight
            // through.
            if (element == "EL_InputCompleted" || element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                    return;
            }

            Action<string> commonProcess = el =>
            {
                string code = "";
                string barcodeType = "";
                if (el == "EL_InputCompleted" || el == "EL_Assist")
                {
                    code = Lot2Entry.Text;
                }
                else if (el == "EL_InputScan")
                {
                    code = vcHelper.scanData;
                    barcodeType = vcHelper.barcodeType;
                }
                else if (el == "EL_Skip")
                {
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                }

                // After lot 2, the flow goes to quantity input when stock status entry is skipped,
                // and to stock status input otherwise.
                Lot2InputProcess(code, barcodeType, () =>
                {
                    if (vmodel.SystemSettings.StockStateEntrySkip)
                    {
                        QuantityInputActivation();
                        return;
                    }
                    StockStatusInputActivation();
                });
            };

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff)
                        break;
                    Lot2ScanButton.IsVisible = Lot2Entry.Text == "";
                    break;
                case "EL_InputScan":
                case "EL_InputCompleted":
                case "EL_Skip":
                    commonProcess(element);
                    break;
                case "EL_Assist":
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    vmodel.BeepOK();
                    // Opens the date picker with the lot 2 format; a pick goes through
                    // commonProcess just like typed input.
                    vcHelper.LotDateSelect(Lot2Entry, vmodel.SystemSettings.DateFormatingLot2, () =>
                    {
                        try
                        {
                            commonProcess(element);
                        }
                        catch(Exception ex)
                        {
                            vcHelper.ExceptionHandling(ex);
                        }
                    });
                    break;
                case "EL_Back":
                    Lot2Entry.HideSoftInputAsync(CancellationToken.None);
                    Lot2Entry.Text = "";
                    // Back from lot 2 goes to lot 1 when that lot applies to the warehouse and
                    // article; otherwise it clears the article and returns to article input.
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        Lot1InputActivation();
                    }
                    else
                    {
                        ArticleDispClear();
                        ArticleInputActivation();
                    }
                    break;
                
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 画面パターン別の在庫状態フォーカス時処理
    /// </summary>
    /// <param name="element">パターン</param>
    private void StockStatusInputOperation(string element)
    {
        try
        {
            // Only skip is gated here; completion comes from StockStatusPicker_Completed after the
            // gate already applies.
            if (element == "EL_Skip")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                    return;
            }
            switch (element)
            {
                case "EL_InputCompleted":
                    // The status is already stored in resultDetail by the picker, so completion
                    // only moves to quantity input.
                    QuantityInputActivation();
                    break;
                case "EL_Skip":
                    vmodel.BeepOK();
                    // Skip takes the first status in the list.
                    StockStatusPicker_Completed(0);
                    break;
                case "EL_Back":
                    StockStatusEntry.Text = "";
                    vcHelper.resultDetail.StockStatus.Code.CodeValue = "";
                    
                    // Back clears the status, then returns to the step that was last entered by
                    // hand. After a QR or GS1 read, all lots and the article are cleared.
                    if (CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType))
                    {
                        ArticleDispClear();
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        ArticleInputActivation();
                        break;
                    }

                    // Lot 2 is reopened only when lot 1 was not read as CODE128 and lot 2 applies;
                    // otherwise lot 1 or article input reopens.
                    if (vcHelper.Lot1BarType != CommonFunc.BARCORD_TYPE_CODE128 &&
                        CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot2(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot2Entry.Text = "";
                        Lot2InputActivation();
                        break;
                    }
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        CommonFunc.ArticleUseLot1(vcHelper.resultDetail.Article, vmodel.SystemSettings))
                    {
                        Lot1Entry.Text = "";
                        Lot2Entry.Text = "";
                        Lot1InputActivation();
                        break;
                    }
                    ArticleDispClear();
                    ArticleInputActivation();
                    break;
                
            }
        } catch(Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }
    /// <summary>
    /// 画面パターン別の数量フォーカス時処理
    /// </summary>
    /// <param name="element">パターン</param>
    private void QuantityInputOperation(string element)
    {
        try
        {
            // Assist is also gated here, so a second press cannot push the helper page twice.
            if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Assist")
            {
                if (!vcHelper.IsEnabledNextEvent(false))
                    return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    // Quantity has its own scan-button switch, ScanButtonOffQuantity.
                    if (vmodel.ScanButtonOffQuantity)
                        break;
                    QuantityScanButton.IsVisible = QuantityEntry.Text == "";
                    break;
                case "EL_InputScan":
                    QuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;
                case "EL_InputCompleted":
                    QuantityInputProcess(QuantityEntry.Text, "");
                    break;
                case "EL_Assist":
                    QuantityInputAssist();
                    break;
                case "EL_Back":
                    // Back clears the quantities and marks the HT count as null, so the next
                    // QuantityInputActivation shows the fetched values rather than stale ones.
                    QuantityEntry.HideSoftInputAsync(CancellationToken.None);
                    QuantityEntry.Text = "";
                    (vcHelper.resultDetail as InventorySlipDetail).Quantity = 0;
                    (vcHelper.resultDetail as InventorySlipDetail).InventoryHTQuantity = 0;
                    (vcHelper.resultDetail as InventorySlipDetail).InventoryHTQuantityisNull = true;
                    StockStatusInputActivation();
                    break;
                case "EL_Register":
                    // After registration, the next item starts at location input when prefill mode
                    // is on and locations are used; otherwise it starts at article input with the
                    // location kept.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        initialLocationSetting)
                    {
                        LocationInputActivation();
                        break;
                    }

                    ArticleInputActivation();
                    break;
                
            }
        }
        catch (Exception ex)
        {
            // On error, the entry is cleared and quantity input is reopened after the message.
            QuantityEntry.Text = "";
            vcHelper.ExceptionHandling(ex, () =>
            {
                QuantityInputActivation();
            });
        }
    }
    /// <summary>
    /// 画面パターン別の確認フォーカス時処理
    /// </summary>
    /// <param name="element">パターン</param>
    private void QuantityConfirmOperation(string element)
    {
        // The gate is checked before the try, so only add and overwrite are throttled here.
        if (element == "EL_QuantityAdd" || element == "EL_QuantityOverWrite")
        {
            if (!vcHelper.IsEnabledNextEvent(false))
                return;
        }

        try
        {
            switch (element)
            {
                case "EL_QuantityAdd":
                    // Add mode registers the input on top of the existing HT count.
                    RegistInventory(false);
                    break;
                case "EL_QuantityOverWrite":
                    // Overwrite beeps and asks first. OK registers the input alone; Cancel leaves
                    // the confirm state as it is.
                    vmodel.BeepNG();
                    vcHelper.ShowWarningMessage("上書き警告",
                        "入力済みのHT実棚数をクリアし登録します。\r\n上書きしてよろしいですか？",
                        () =>
                        {
                            RegistInventory(true);
                        },() =>
                        {
                        },
                        "OK","キャンセル");
                    break;
                case "EL_Register":
                    // This matches the register routing in QuantityInputOperation, since
                    // RegistInventory can finish while in either state.
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) &&
                        initialLocationSetting)
                    {
                        LocationInputActivation();
                        break;
                    }
                    ArticleInputActivation();
                    break;
                case "EL_Back":
                    QuantityEntry.Text = "";
                    // Back returns to quantity input with an empty entry focused for a new value.
                    pageStatus = PageStatus.QuantityInput;
                    ps.SetFocusAndHydeKeyboard(QuantityEntry);
                    EnableControls(pageStatus);
                    QuantityEntry.CursorPosition = 0;   
                    QuantityEntry.SelectionLength = QuantityEntry.Text.Length;                    
                    vcHelper.QuantitySetFocus(QuantityEntry);                    
                    break;
                
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }
    #endregion
    #region 画面アクティベーション処理
    /// <summary>
    /// ロケーション入力有効化処理
    /// </summary>
    private void LocationInputActivation()
    {
        // Prefills the last registered location only when prefill mode is on and
        // HT_LocationDefault is not None.
        if (initialLocationSetting && vmodel.SystemSettings.HT_LocationDefault != HT_LocationDefault.None)
            LocationEntry.Text = locationCodeDefault;
        else
            LocationEntry.Text = "";

        pageStatus = PageStatus.LocationInput;
        EnableControls(pageStatus);
        LocationEntry.SelectionLength = 0;

        // The selection and focus are queued to the main thread from a pool task, so they run
        // after this method and the redraw have finished.
        Task.Run(() =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                LocationEntry.CursorPosition = 0;
                LocationEntry.SelectionLength = LocationEntry.Text.Length;
                ps.SetFocusAndHydeKeyboard(LocationEntry);
                return;
            });
        });
    }
    /// <summary>
    /// 品目入力有効化処理
    /// </summary>
    private void ArticleInputActivation()
    {
        pageStatus = PageStatus.ArticleInput;
        EnableControls(pageStatus);
        // Focuses the article entry, shows the current input mode, and resets the name label to
        // two lines.
        ps.SetFocusAndHydeKeyboard(ArticleEntry);
        ArticleNameLabel.MaxLines = 2;
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
    }
    /// <summary>
    /// ロット１入力有効化処理
    /// </summary>
    private void Lot1InputActivation()
    {
        // Clears the quantity carried by an earlier lot read, so only a new GS1 read can set it.
        vcHelper.labelPackageQuantityStringLotInput = "";
        pageStatus = PageStatus.Lot1Input;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot1Entry);
    }
    /// <summary>
    /// ロット2入力有効化処理
    /// </summary>
    private void Lot2InputActivation()
    {
        pageStatus = PageStatus.Lot2Input;
        EnableControls(pageStatus);
        ps.SetFocusAndHydeKeyboard(Lot2Entry);
    }
    /// <summary>
    /// 在庫状態入力有効化処理
    /// </summary>
    private void StockStatusInputActivation()
    {
        pageStatus = PageStatus.StockStatusInput;
        // Defaults the status to the first list entry. The list must be loaded and non-empty, or
        // indexing throws.
        vcHelper.resultDetail.StockStatus.Code.CodeValue = vcHelper.stockStatusList[0].Code.CodeValue;
        StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
        EnableControls(pageStatus);
        StockStatusSetFocus();
    }
    /// <summary>
    /// 数量入力有効化処理
    /// </summary>
    private void QuantityInputActivation(bool isWait = false)
    {
        // A status left empty by the skipped stock status step is set to code "00", and the entry
        // shows the first list entry's name.
        if(vcHelper.resultDetail.StockStatus.Code.CodeValue == "") {
                vcHelper.resultDetail.StockStatus.Code.CodeValue = "00";
                StockStatusEntry.Text = vcHelper.stockStatusList[0].Name;
        }

        // 同じ値の場合も処理するため、null初期化後条件判定
        InventorySlipDetail sku = null;

        // The SKU detail is fetched on a pool thread while the exclusion check runs here. sku
        // starts as null so that a failed or missing fetch can be detected.
        Task skuTask = Task.Run(() =>  
            sku = GetInventorySlipDetail() 
        );

        bool isExceptionSku = false;
        

        try
        {
            isExceptionSku = CheckNonTargetInventory();
        }
        catch(Exception ex)
        {
            string errMess = "";
            string subErrMess = "";

            // A response that fails to parse, or a connection problem reported by GetErrorMessage,
            // is replaced with msgCommonError. Other errors are rethrown unchanged.
            if (ex.Message.StartsWith("Unexpected character encountered while parsing value") 
            || (vcHelper.GetErrorMessage(ex, ref errMess, ref subErrMess) && subErrMess == "インターネット接続に問題がないか確認してください。"))
            {
                throw new Exception( msgCommonError);
            }

            throw;
        }

        if (isExceptionSku)
        {
            // An excluded item gets the NG beep and a warning, then returns to the first input
            // step. The fetch task is not waited for on this path.
            vmodel.BeepNG();
            vcHelper.ShowComfirmMessage("警告", "棚卸対象外です！",
                () =>
                {
                    if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        LocationInputActivation();
                    else
                        ArticleInputActivation();
                });
            return;
        }

        if (!skuTask.IsCompleted)
        {
            // Blocks until the detail fetch finishes. A null result keeps the current
            // resultDetail; otherwise the fetched detail, with the article copied over, replaces
            // it.
            skuTask.Wait();
        }
        if (sku != null)
        {
            vcHelper.resultDetail = sku;
        }

        // Shows the logical and HT quantities and prefills the entry before the redraw copies it
        // into the label.
        DispQuantity();

        pageStatus = PageStatus.QuantityInput;
        EnableControls(pageStatus);
        QuantityEntry.SelectionLength = 0;

        Task.Run(async () =>
        {
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                ps.SetFocusAndHydeKeyboard(QuantityEntry);
            });
        });
    }
    /// <summary>
    /// 数量確認入力有効化処理
    /// </summary>
    private void QuantityConfirmActivation()
    {
        // Only switches the state. The footer then offers overwrite and add, and the HT count
        // turns red.
        pageStatus = PageStatus.QuantityConfirm;
        EnableControls(pageStatus);
    }
    #endregion
    #region 共通処理
    /// <summary>
    /// ＨＴ登録処理
    /// </summary>
    private void RegistHT()
    {
        // Builds the SKU key from the barcode, the lots and location the warehouse uses, the
        // warehouse and the stock status, then sends the quantity and the IsExclude flag.
        SKU sku = new SKU();
        sku.ArticleBarcode = new ArticleBarcode(vcHelper.resultDetail.Article.Barcode.CodeValue);
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.Lot = vcHelper.resultDetail.Lot;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.Lot2 = vcHelper.resultDetail.Lot2;
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.LocationCode = new LocationCode(vcHelper.resultDetail.Location.Code.CodeValue);
        }
        sku.WarehouseCode = new WarehouseCode(vmodel.LoginStatus.Warehouse.Code.CodeValue);
        sku.StockStatusCode = new StockStatusCode(vcHelper.resultDetail.StockStatus.Code.CodeValue);
        
        ZSAPIAccess.Inventory_RegistDetail_Mobile(vmodel.LoginStatus, slipNo, sku,
        vmodel.LoginStatus.Warehouse.Code.CodeValue, vcHelper.resultDetail.Quantity, (vcHelper.resultDetail as InventorySlipDetail).IsExclude);
        count++;
        // The counter shows three digits and stops at 999: 7 shows "007", and 1234 shows "999".
        CounterLabel.Text = Math.Min(count,999).ToString("000");

        // ロケーションを前回入力値で保存する
        MelleLix.ZaikoSuite.DataModel.Master.Location locDeclone = vcHelper.resultDetail.Location.Clone() as MelleLix.ZaikoSuite.DataModel.Master.Location;
        // Starts a fresh detail but keeps a clone of the location. That location becomes
        // locationCodeDefault for prefill and skip on the next item.
        vcHelper.resultDetail = new InventorySlipDetail();
        vcHelper.resultDetail.Location = locDeclone;
        locationCodeDefault = locDeclone.Code.CodeValue;

        ArticleDispClear();
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";
        // Clears the entries for the next item and re-opens the event gate closed by the confirm
        // or quantity handlers.
        vcHelper.IsEnabledNextEvent(true);
    }
    #endregion
    #region 画面独自メソッド
    /// <summary>
    /// ＵＩ項目設定処理
    /// </summary>
    private void SetUIItems()
    {
        // Sets titles from ItemName and hides the rows for a location or lot that the login
        // warehouse does not use; those rows then stay hidden for the life of the page.
        TitleLabel.Text = "棚卸";

        ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
        Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
        Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];
        Lot1Entry.Placeholder = ItemName.Instance[Items.Lot];
        Lot2Entry.Placeholder = ItemName.Instance[Items.Lot2];

        ArticleNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleNameLabel.MaxLines = 2;
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;

        LocationEntry.Keyboard = Keyboard.Email;
        if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationSpaceLabel.IsVisible = false;
            LocationTitleLabel.IsVisible = false;
            LocationDisplayLabel.IsVisible = false;
            LocationEntry.IsVisible = false;
            LocationScanButton.IsVisible = false;
        }
        if (!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1SpaceLabel.IsVisible = false;
            Lot1TitleLabel.IsVisible = false;
            Lot1DisplayLabel.IsVisible = false;
            Lot1Entry.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
        }

        if (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2SpaceLabel.IsVisible = false;
            Lot2TitleLabel.IsVisible = false;
            Lot2DisplayLabel.IsVisible = false;
            Lot2Entry.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }

        // The logical quantity row appears only when ShowInventoryLogicalQuantity is on.
        if (!vmodel.SystemSettings.ShowInventoryLogicalQuantity)
        {
            LogicalQuantityTitleLabel.IsVisible = false;
            LogicalQuantityDisplayLabel.IsVisible = false;
        }

        vcHelper.SetQuantityAndUnitColumn(DetailGrid4);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid5);

        ps.SetQuantityKeyboard(QuantityEntry);

        // Positions 1 to 4 match the F1 to F4 mapping in Vmodel_PropertyChanged.
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(RedoButton, RedoLabel, 3);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
    }
    /// <summary>
    /// 品目表示処理
    /// </summary>
    private void DispArticle()
    {
        // Fills the entry and the code label the same way AfterArticleInputProcess does, without
        // changing state.
        if (vmodel.SystemSettings.ArticleCodeInputSearch)
        {
            ArticleEntry.Text = vcHelper.GetArticleCode();
            ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
            ArticleEntry.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
            ArticleCodeLabel.Text = vcHelper.GetArticleCode();
        }

        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;
    }
    /// <summary>
    /// 品目非表示処理
    /// </summary>
    private void ArticleDispClear()
    {
        // Sets Article to null. EnableControls reads Article only outside location and article
        // input, so a new article must be set before lot, stock status or quantity states.
        vcHelper.resultDetail.Article = null;
        ArticleEntry.Text = "";
        // Sets the code label to an ideographic space instead of an empty string.
        ArticleCodeLabel.Text = "\u3000";
        ArticleNameLabel.Text = "";
        ArticleUnitLabel.Text = "";
        ArticleBorder.IsVisible = false;
        ArticleImage.IsVisible = false;
        ArticleImage.Source = null;
        vcHelper.labelPackageQuantityString = "";
        vcHelper.labelPackageQuantityStringLotInput = "";
        vcHelper.ArticleInputITFJANbowlData = "";
        
        AttentionMessageCommonLabel.IsVisible = false;
    }
    /// <summary>
    /// 全項目クリア処理
    /// </summary>
    private void AllClear()
    {
        // Resets all working values and the counter, and sets the input mode back to its starting
        // value.
        vcHelper.resultDetail = new ResultSlipDetail();
        locationCodeDefault = "";
        count = 0;
        CounterLabel.Text = "000";
        Lot1Entry.Text = "";
        Lot2Entry.Text = "";
        LocationEntry.Text = "";
        StockStatusEntry.Text = "";
        QuantityEntry.Text = "";
        ArticleDispClear();
        vcHelper.articleInputMode =
            vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
    }
    /// <summary>
    /// 在庫状態入力初期フォーカス処理
    /// </summary>
    private void StockStatusSetFocus()
    {
        // Stock status has no Entry to type in, so focus goes to the change button and the
        // quantity keyboard is hidden.
        QuantityEntry.HideSoftInputAsync(CancellationToken.None);
        StockStatusEntry.IsVisible = true;
        StockStatusChangeButton.IsVisible = true;
        StockStatusChangeButton.Focus();
    }
    /// <summary>
    /// 数量情報表示処理
    /// </summary>
    private void DispQuantity()
    {
        InventorySlipDetail skuDL = vcHelper.resultDetail as InventorySlipDetail;
        // A zero logical quantity, a zero HT count or a null HT count shows "－". For example, HT 4
        // shows "4", and a null HT shows "－".
        LogicalQuantityDisplayLabel.Text = skuDL.Quantity.Value != 0 ?
            skuDL.Quantity.ToString() : "－"; 
        HTQuantityDisplayLabel.Text = skuDL.InventoryHTQuantityisNull ? "－":
            (skuDL.InventoryHTQuantity.Value != 0 ? 
            skuDL.InventoryHTQuantity.ToString() : "－");          
        // The entry is prefilled from a GS1 lot read first, then from the article's label
        // quantity, and is otherwise left empty.
        QuantityEntry.Text = !string.IsNullOrEmpty(vcHelper.labelPackageQuantityStringLotInput)
            ? vcHelper.labelPackageQuantityStringLotInput
            : vcHelper.labelPackageQuantityString;
    }
    /// <summary>
    /// ロケーション入力設定表示処理
    /// </summary>
    private void DispLocationSetting()
    {
        // With prefill mode on, the placeholder reads "(都度入力)"; otherwise it reads "(前回値 自動入力)".
        LocationEntry.Placeholder = (initialLocationSetting) ? "(都度入力)" : "(前回値 自動入力)";
    }
    #endregion

    /// <summary>
    /// 文字色・行背景色を制御する。
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        // Redraws the whole page for the given state: display labels copy their entries, the
        // active row shows its Entry, and the footer buttons, labels and images are chosen per
        // state.
        FooterMenuType backFooterMenuType = FooterMenuType.Space;
        FooterMenuType switchFooterMenuType = FooterMenuType.Space;
        FooterMenuType redoFooterMenuType = FooterMenuType.Space;
        FooterMenuType skipFooterMenuType = FooterMenuType.Space;

        // 表示ラベルに入力値を表示させ、入力欄を非表示とする。
        LocationDisplayLabel.Text = LocationEntry.Text;
        ArticleDisplayLabel.Text = ArticleEntry.Text;
        Lot1DisplayLabel.Text = Lot1Entry.Text;
        Lot2DisplayLabel.Text = Lot2Entry.Text;
        StockStatusDisplayLabel.Text = StockStatusEntry.Text;
        // The quantity label shows the parsed value formatted as a Quantity. Text that does not
        // parse shows the formatting of 0.
        if (!string.IsNullOrEmpty(QuantityEntry.Text))
        {
            decimal value = 0;
            decimal.TryParse(QuantityEntry.Text, out value);
            ZsDataModel.Common.Quantity quantity = (ZsDataModel.Common.Quantity)value;
            QuantityDisplayLabel.Text = quantity.ToString();
        }
        else
        {
            QuantityDisplayLabel.Text = QuantityEntry.Text;
        }

        // Each scan button is shown only in its own state, and never when the matching scan-off
        // setting is on.
        if (vmodel.ScanButtonOff)
        {
            LocationScanButton.IsVisible = false;
            ArticleScanButton.IsVisible = false;
            Lot1ScanButton.IsVisible = false;
            Lot2ScanButton.IsVisible = false;
        }
        else
        {
            LocationScanButton.IsVisible = status == PageStatus.LocationInput;
            ArticleScanButton.IsVisible = status == PageStatus.ArticleInput;
            Lot1ScanButton.IsVisible = status == PageStatus.Lot1Input;
            Lot2ScanButton.IsVisible = status == PageStatus.Lot2Input;
        }

        if (vmodel.ScanButtonOffQuantity)
        {
            QuantityScanButton.IsVisible = false;
        }
        else
        {
            QuantityScanButton.IsVisible = status == PageStatus.QuantityInput;
        }

        // When DisplayArticleCode is off, the code label is shown outside article input only if
        // ArticleInputITFJANbowlData is non-empty.
        if (vmodel.SystemSettings.DisplayArticleCode)
        {
            ArticleCodeLabel.IsVisible = !(status == PageStatus.ArticleInput);
        }
        else
        {
            if (vcHelper.ArticleInputITFJANbowlData != "")
            {
                ArticleCodeLabel.IsVisible = !(status == PageStatus.ArticleInput);
                ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput;
                ArticleNameLabel.IsVisible = !(status == PageStatus.ArticleInput);
            }
            else
            {
                ArticleCodeLabel.IsVisible = false;
                ArticleInputModeDammyLabel.IsVisible = status == PageStatus.ArticleInput;
                ArticleNameLabel.IsVisible = !(status == PageStatus.ArticleInput);
            }
        }

        InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
        ArticleInputModeLabel.IsVisible = status == PageStatus.ArticleInput;

        // A lot the article marks NotUse gets the second gray style. Article is read only outside
        // location and article input, because it can be null there.
        if (status != PageStatus.LocationInput && status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot1Required == RequiredFlag.NotUse)
        {
            // 登録維持外の場合は背景色を灰色にしておく
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle2);
        }
        else
        {
            ps.SetDrawble(Lot1DisplayLabel, DrawbleType.GrayFrameStyle);
        }
        if (status != PageStatus.LocationInput && status != PageStatus.ArticleInput && vcHelper.resultDetail.Article.Lot2Required == RequiredFlag.NotUse)
        {
            // 登録維持外の場合は背景色を灰色にしておく
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle2);
        }
        else
        {
            ps.SetDrawble(Lot2DisplayLabel, DrawbleType.GrayFrameStyle);
        }

        // フッターメニュー
        bool useLocation = CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);

        // At the first state, the back footer becomes "メニュー" and leaves the page. Everywhere else
        // it reads "戻る".
        if ((useLocation && status == PageStatus.LocationInput) || (!useLocation && status == PageStatus.ArticleInput))
        {
            BackLabel.Text = "メニュー";
            backFooterMenuType = FooterMenuType.Menu;
        }
        else
        {
            BackLabel.Text = "戻る";
            backFooterMenuType = FooterMenuType.Back;
        }

        // The Switch footer appears only in quantity input, as the input helper.
        if (status == PageStatus.QuantityInput)
        {
            // 数量入力画面
            switchFooterMenuType = FooterMenuType.InputAssist;
            var switchImageAndTitle = CommonFunc.GetFotterImageAndTitle(switchFooterMenuType);
            SwitchLabel.Text = switchImageAndTitle.title;
            SwitchButton.Source = ImageSource.FromFile(switchImageAndTitle.ImageName);
            SwitchButton.IsVisible = true;
            SwitchLabel.IsVisible = true;
        }
        else
        {
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
        }

        // Redo is the location mode toggle at location input, the calendar when enabled for the
        // current lot, and overwrite in confirm. It is hidden otherwise.
        if (status == PageStatus.LocationInput)
        {
            // 棚番入力
            redoFooterMenuType = FooterMenuType.LocationSetting;
            var redoImageAndTitle = CommonFunc.GetFotterImageAndTitle(redoFooterMenuType);
            RedoLabel.Text = redoImageAndTitle.title;
            RedoButton.Source = ImageSource.FromFile(redoImageAndTitle.ImageName);
            RedoButton.IsVisible = true;
            RedoLabel.IsVisible = true;
        }
        else if ((status == PageStatus.Lot1Input && vmodel.SystemSettings.UseDateInputHelperForLot1 == true)
            || (status == PageStatus.Lot2Input && vmodel.SystemSettings.UseDateInputHelperForLot2 == true))
        {
            // ロット１or２入力
            redoFooterMenuType = FooterMenuType.CalendarInput;
            var redoImageAndTitle = CommonFunc.GetFotterImageAndTitle(redoFooterMenuType);
            RedoLabel.Text = redoImageAndTitle.title;
            RedoButton.Source = ImageSource.FromFile(redoImageAndTitle.ImageName);
            RedoButton.IsVisible = true;
            RedoLabel.IsVisible = true;
        }
        else if (status == PageStatus.QuantityConfirm)
        {
            redoFooterMenuType = FooterMenuType.Overwrite;
            var redoImageAndTitle = CommonFunc.GetFotterImageAndTitle(redoFooterMenuType);
            RedoLabel.Text = redoImageAndTitle.title;
            RedoButton.Source = ImageSource.FromFile(redoImageAndTitle.ImageName);
            RedoButton.IsVisible = true;
            RedoLabel.IsVisible = true;
        }
        else
        {
            RedoButton.IsVisible = RedoLabel.IsVisible = false;
        }

        if (status == PageStatus.QuantityConfirm)
        {
            skipFooterMenuType = FooterMenuType.Addition;
        }
        else
        {
            skipFooterMenuType = FooterMenuType.Skip;
        }
        var skipImageAndTitle = CommonFunc.GetFotterImageAndTitle(skipFooterMenuType);
        SkipLabel.Text = skipImageAndTitle.title;
        SkipButton.Source = ImageSource.FromFile(skipImageAndTitle.ImageName);

        // Skip is hidden in article and quantity input, and hidden for a lot the article requires;
        // it is shown in location, stock status and confirm.
        if (status == PageStatus.ArticleInput || status == PageStatus.QuantityInput)
        {
            SkipButton.IsVisible = false;
            SkipLabel.IsVisible = false;
        }
        else if (status == PageStatus.Lot1Input)
        {
            // Lot1が必須のときはスキップ非表示
            bool isVisible = vcHelper.resultDetail.Article.Lot1Required != RequiredFlag.Required;
            SkipButton.IsVisible = isVisible;
            SkipLabel.IsVisible = isVisible;
        }
        else if (status == PageStatus.Lot2Input)
        {
            // Lot2が必須のときはスキップ非表示
            bool isVisible = vcHelper.resultDetail.Article.Lot2Required != RequiredFlag.Required;
            SkipButton.IsVisible = isVisible;
            SkipLabel.IsVisible = isVisible;
        }
        else
        {
            SkipButton.IsVisible = true;
            SkipLabel.IsVisible = true;
        }

        // In each row, the Entry is visible only in its own state and the display label otherwise.
        // Location and lot rows are toggled only when used, so SetUIItems' hiding stays in place.
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            LocationEntry.IsVisible = status == PageStatus.LocationInput;
            LocationDisplayLabel.IsVisible = status != PageStatus.LocationInput;
        }
        ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
        ArticleDisplayLabel.IsVisible = status != PageStatus.ArticleInput;

        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot1Entry.IsVisible = status == PageStatus.Lot1Input;
            Lot1DisplayLabel.IsVisible = status != PageStatus.Lot1Input;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            Lot2Entry.IsVisible = status == PageStatus.Lot2Input;
            Lot2DisplayLabel.IsVisible = status != PageStatus.Lot2Input;
        }
        StockStatusChangeButton.IsVisible = status == PageStatus.StockStatusInput;
        StockStatusEntry.IsVisible = status == PageStatus.StockStatusInput;
        StockStatusDisplayLabel.IsVisible = status != PageStatus.StockStatusInput;

        // A status other than "00" takes its background from the list's RGB values; "00", an
        // unknown code or an empty code stays white.
        if (vcHelper.resultDetail != null && vcHelper.resultDetail.StockStatus.Code.CodeValue != "")
        {
            // 在庫区分に色を設定する
            var stockStatus = vcHelper.stockStatusList.FirstOrDefault(x => x.StockStatusCode.CodeValue == vcHelper.resultDetail.StockStatus.Code.CodeValue);
            if (stockStatus != null && stockStatus.Code.CodeValue != "00")
            {
                ps.SetBackColor(StockStatusDisplayLabel, Color.FromRgb(221, 221, 221), 2, Color.FromRgb(stockStatus.ColorR, stockStatus.ColorG, stockStatus.ColorB));

            }
            else
            {
                ps.SetBackColor(StockStatusDisplayLabel, Color.FromRgb(221, 221, 221), 2, Colors.White);
            }
        }
        else
        {
            ps.SetBackColor(StockStatusDisplayLabel, Color.FromRgb(221, 221, 221), 2, Colors.White);
        }

        // 数量入力時のみ入力欄（Entry）を表示、他は表示欄（Label）のみ
        QuantityEntry.IsVisible = status == PageStatus.QuantityInput;
        QuantityDisplayLabel.IsVisible = status != PageStatus.QuantityInput;

        // 棚卸表示状態の表示
        InventoryQuantityGridLayout.IsVisible = status == PageStatus.QuantityInput || status == PageStatus.QuantityConfirm;
        // In the confirm state the HT count turns red, to point at the existing count that add or
        // overwrite will affect.
        HTQuantityTitleLabel.TextColor = status == PageStatus.QuantityConfirm ? Colors.Red : Colors.Black;
        HTQuantityDisplayLabel.TextColor = status == PageStatus.QuantityConfirm ? Colors.Red : Colors.Black;

        var currentEntry = GetCurrentEntry();
        if (currentEntry != null)
        {
            // The platform footer receives Space for each hidden button, so hardware keys and
            // visible buttons match.
            ps.SetFooterManu(currentEntry,
                 BackButton.IsVisible ? backFooterMenuType : FooterMenuType.Space,
                 SwitchButton.IsVisible ? switchFooterMenuType : FooterMenuType.Space,
                 RedoButton.IsVisible ? redoFooterMenuType : FooterMenuType.Space,
                 SkipButton.IsVisible ? skipFooterMenuType : FooterMenuType.Space);
        }
    }

    /// <summary>
    /// 現在のEntryを返す(フッターメニューの制御で必要)
    /// </summary>
    public InputView GetCurrentEntry()
    {
        // Returns null in stock status input and confirm, where no Entry takes text; callers check
        // for null before hiding the keyboard.
        InputView inputView = null;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                inputView = ArticleEntry;
                break;
            case PageStatus.Lot1Input:
                inputView = Lot1Entry;
                break;
            case PageStatus.Lot2Input:
                inputView = Lot2Entry;
                break;
            case PageStatus.LocationInput:
                inputView = LocationEntry;
                break;
            case PageStatus.QuantityInput:
                inputView = QuantityEntry;
                break;
        }
        return inputView;
    }

    /// <summary>
    /// スキャン対象の項目を返す(スキャナ制御で必要)
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        // The article state reports name, code or key code by input mode. Stock status and confirm
        // report Default.
        ScannerTargetItem scannerTargetItem = ScannerTargetItem.Default;
        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                //商品名かコード以外なら、バーコード
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    scannerTargetItem = ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    scannerTargetItem = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    scannerTargetItem = ScannerTargetItem.Keycode;
                }
                break;
            case PageStatus.Lot1Input:
                scannerTargetItem = ScannerTargetItem.Lot1;
                break;
            case PageStatus.Lot2Input:
                scannerTargetItem = ScannerTargetItem.Lot2;
                break;
            case PageStatus.LocationInput:
                scannerTargetItem = ScannerTargetItem.Location;
                break;
            case PageStatus.QuantityInput:
                scannerTargetItem = ScannerTargetItem.Quantity;
                break;
        }

        return scannerTargetItem;
    }

    /// <summary>
    /// 商品のIDを元に、表示対象の商品詳細をAPI経由でアクセスし、取得する。
    /// </summary>
    /// <returns>呼出元IDが見つからない場合はNULL、見つかった場合は値が格納された商品詳細。</returns>
    private InventorySlipDetail GetInventorySlipDetail()
    {
        // Looks up the existing count on the slip for the current SKU key, built the same way as
        // in RegistHT.
        InventorySlipDetail ret = null;

        SKU sku = new SKU();

        sku.ArticleBarcode = vcHelper.resultDetail.Article.Barcode;
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.Lot = vcHelper.resultDetail.Lot;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.Lot2 = vcHelper.resultDetail.Lot2;
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.LocationCode = vcHelper.resultDetail.Location.Code as LocationCode;
        }
        sku.WarehouseCode = vmodel.LoginStatus.Warehouse.Code as WarehouseCode;
        sku.StockStatusCode = vcHelper.resultDetail.StockStatus.Code as StockStatusCode;

        ret = ZSAPIAccess.Inventory_GetSlipDetail(vmodel.LoginStatus, slipNo, sku);

        if (ret != null)
        {
            // The returned detail replaces resultDetail, so a clone of the current article is
            // attached for DispQuantity, EnableControls and RegistHT to read.
            ret.Article = vcHelper.resultDetail.Article.Clone() as MelleLix.ZaikoSuite.DataModel.Master.Article;
        }

        return ret;
    }

    /// <summary>
    /// 非対象商品であるかどうかのチェックを行う
    /// </summary>
    /// <returns>非対象商品:TRUE、対象商品:FALSE</returns>
    private bool CheckNonTargetInventory()
    {
        // When the slip covers all zones, no request is made and every item counts as a target.
        if (isInventoryTargetLimited == false)
        {
            return false;
        }

        SKU sku = new SKU();

        sku.ArticleBarcode = vcHelper.resultDetail.Article.Barcode;
        if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.Lot = vcHelper.resultDetail.Lot;
        }
        if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.Lot2 = vcHelper.resultDetail.Lot2;
        }
        if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
        {
            sku.LocationCode = vcHelper.resultDetail.Location.Code as LocationCode;
        }
        sku.WarehouseCode = vmodel.LoginStatus.Warehouse.Code as WarehouseCode;
        sku.StockStatusCode = vcHelper.resultDetail.StockStatus.Code as StockStatusCode;

        // The server decides exclusion for this SKU on the work-in-progress slip.
        bool ret = ZSAPIAccess.Inventory_ExcludedChk(vmodel.LoginStatus, slipNo, sku, vmodel.LoginStatus.Warehouse.Code.CodeValue);

        return ret;
    }

    /// <summary>
    /// ページを戻る
    /// </summary>
    private void PopAsync()
    {
        // VMのイベント登録を解除(くる可能性がなくもないので一応)
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        // Unsubscribes first so that events from the shared view model stop reaching this page,
        // then releases the helper, pops without animation, and notifies the caller.
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        OnPageResult?.Invoke();
    }

    #region 設定情報の保管と呼び出し
    /// <summary>
    /// 状態を保存する
    /// </summary>
    private void SaveDefaultValues()
    {
        // Persists only the location prefill mode; loadDefaultValues reads it back with false as
        // the default.
        Preferences.Set("InitialLocationSetting", initialLocationSetting);
    }
    /// <summary>
    /// 状態を反映する
    /// </summary>
    private void loadDefaultValues()
    {
        initialLocationSetting = Preferences.Get("InitialLocationSetting", false);
    }
    #endregion


    /// <summary>
    /// The order follows the input flow; PageStatusUpdate and EnableControls branch on these
    /// values.
    /// </summary>
    private enum PageStatus
    {
        LocationInput = 0,
        ArticleInput = 1,
        Lot1Input = 2,
        Lot2Input = 3,
        StockStatusInput = 4,
        QuantityInput = 5,
        QuantityConfirm = 6
    }
	}
}
