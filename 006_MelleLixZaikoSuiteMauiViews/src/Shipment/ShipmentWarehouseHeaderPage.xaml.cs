/*
 * Collects the header of a warehouse-to-warehouse shipment: the destination warehouse, picked from
 * every warehouse except the login warehouse, plus an optional work number, original number and
 * outline. The three optional fields are shown or hidden by AddGrid1–3, whose visibility is stored
 * in Preferences. Every user action, function key, scan and keyboard completion is turned into an
 * element string and passed to PageStatusUpdate. PageStatusUpdate hands it to the Operation method
 * for the current pageStatus. The Activation methods then switch pageStatus and call
 * EnableControls to redraw. In Normal mode, confirming fetches a new initial slip, stores it in
 * vmodel.SlipDict["Q_ShipmentSlip"] and pushes ShipmentWarehousePage, which resets this page when
 * it returns. In Edit mode, the page works on a clone of that stored slip, saves the header
 * through the API when the slip has details, then pops and invokes OnPageResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Layouts;
using Newtonsoft.Json;
using MelleLix.ZaikoSuite.DataModel;
using DataModelCode = MelleLix.ZaikoSuite.DataModel.Code.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Framework.Definition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.DataModel.Common;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentWarehouseHeaderPage : ContentPage, IBasePage
{
	/// <summary>
	/// Built from this page in the constructor. It supplies the platform service, the last scan
	/// data and barcode type, the isPageStatusUpdate guard flag and the IsEnabledNextEvent gate
	/// that the Operation methods use.
	/// </summary>
	private VCHelper vcHelper;
	private PlatformService ps;
	/// <summary>
	/// A shared singleton. The constructor subscribes to its PropertyChanged and PopAsync
	/// unsubscribes, so every way off this page should go through PopAsync, or the handler stays
	/// attached.
	/// </summary>
	private CommonViewModel vmodel;
	/// <summary>
	/// Loaded can fire more than once. This flag makes the one-time setup run only on the first
	/// load; later loads only redraw controls for the current pageStatus.
	/// </summary>
	private bool isLoaded;

	/// <summary>
	/// Normal builds a new slip from the API; Edit changes the slip already stored under
	/// "Q_ShipmentSlip" in vmodel.SlipDict.
	/// </summary>
	public enum Mode { Normal, Edit };

    /// <summary>
    /// 出荷時の画面状態
    /// </summary>
    private enum PageStatus
    {
        /// <summary>
        /// The members follow the on-screen input order, and NextActivation moves forward through
        /// them, skipping fields whose grid is hidden.
        /// </summary>
        WarehouseSelect = 0,    // 倉庫選択
        WorkNoInput,            // 作業No.入力
        OriginalNoInput,        // 原票No.入力
        OutlineInput,           // 概要入力
        HeaderConfirm,          // ヘッダー情報確認
    }
	private Mode operatingMode;
	/// <summary>
	/// Starts at the default value WarehouseSelect until InitActivation runs. It decides which
	/// control GetCurrentEntry returns, which scanner target is reported, what a background tap
	/// does and which Operation method PageStatusUpdate calls.
	/// </summary>
	private PageStatus pageStatus;
	/// <summary>
	/// Set when any value is entered or chosen. The Back handlers read it to decide whether to ask
	/// for confirmation before popping. Only InitDispClear and the Edit-mode load reset it to
	/// false.
	/// </summary>
	private bool isChange;
	/// <summary>
	/// The chosen destination, or null until one is picked. TransitionActivity refuses to go on
	/// while it is null or its code is empty.
	/// </summary>
	private Warehouse warehouse;

	/// <summary>
	/// Overwritten in SetUIItems according to the mode. EnableControls copies it into BackLabel on
	/// every redraw.
	/// </summary>
	private string backTextName = "メニュー";
	/// <summary>
	/// Filled once in SetUIItems and left unchanged afterwards; WarehoseList_Show builds its
	/// choices from it.
	/// </summary>
	private List<Warehouse> warehouseList = new List<Warehouse>();

	/// <summary>
	/// Holds the entered work number, original number and outline. In Normal mode only its
	/// non-empty fields are copied onto the slip fetched from the API. In Edit mode it is the slip
	/// that gets submitted.
	/// </summary>
	private ShipmentResultSlip slip = new ShipmentResultSlip();

	/// <summary>
	/// Invoked by PopAsync only in Edit mode. In Normal mode this page sets the matching property
	/// on the ShipmentWarehousePage it pushes.
	/// </summary>
	public Action OnPageResult { get; set; }

	/// <summary>
	/// Only subscriptions and helpers are set up here. Everything that needs the native views or
	/// the window size waits for Loaded.
	/// </summary>
	public ShipmentWarehouseHeaderPage(Mode mode)
	{

		this.InitializeComponent();

		vmodel = CommonViewModel.Instance;
		vmodel.PropertyChanged += Vmodel_PropertyChanged;
		this.BindingContext = vmodel;

		vcHelper = new VCHelper(this);
		ps = vcHelper.PService;
		operatingMode = mode;

		this.Loaded += (_, _) => 
		{
			try
			{
				// The two single-line entries report their completion action as EL_InputCompleted.
				// OutlineEditor is left out; its completion is detected as a typed newline in
				// OutlineEditor_TextChanged.
				var entries = new List<Entry>() { WorkNoEntry, OriginalNoEntry };
				foreach (Entry entry in entries)
				{
					ps.SetCompletedAction(entry, () => 
					{
						PageStatusUpdate("EL_InputCompleted");
					});
					ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
				}
				ps.SetDrawble(WarehouseSpinner, DrawbleType.EntryFrameStyle);
				ps.SetDrawble(OutlineEditor, DrawbleType.EntryFrameStyle);

				ps.SetDrawble(WarehouseDisplayLabel, DrawbleType.BlueFrameStyle);
				ps.SetDrawble(WorkNoDisplayLabel, DrawbleType.BlueFrameStyle);
				ps.SetDrawble(OriginalNoDisplayLabel, DrawbleType.BlueFrameStyle);
				ps.SetDrawble(OutlineDisplayLabel, DrawbleType.BlueFrameStyle);

				ps.SetUnfocusableEntry(WarehouseSpinner);
				ps.SetUnfocusableEntry(WarehouseDisplayLabel);
				ps.SetUnfocusableEntry(WorkNoDisplayLabel);
				ps.SetUnfocusableEntry(OriginalNoDisplayLabel);
				ps.SetUnfocusableEntry(OutlineDisplayLabel);

				// Order matters here. SetUIItems loads the warehouse list and the AddGrid
				// visibility from Preferences before InitActivation runs, because InitActivation
				// fills only the fields whose grid is visible. The handlers are attached before
				// the first Activation so focus and text changes are handled.
				if (!isLoaded)
				{
					SetUIItems();
					SetEventHandler();
					vcHelper.ViewLoaded();

					// Fits the row of add buttons to the window, minus 8.
					AddGridLayout.WidthRequest = Window.Width - 8;

					// Estimates each add button's width as text length times (medium text size +
					// 2) plus twice the horizontal padding plus 30. For example, with size 14,
					// padding 10 and a four-character label: 4 × 16 + (20 + 30) = 114.
					var baseSize = (int)vmodel.GetResourceDictionaryStyles("TextSize_Medium") + 2;
					var buttonPadding = ((int)vmodel.GetResourceDictionaryStyles("Text_Padding_Horizontal")
						* 2) + 24 + 5 + 1;
					AddButton1.WidthRequest = AddButton1.Text.Length * baseSize + buttonPadding;
					AddButton2.WidthRequest = AddButton2.Text.Length * baseSize + buttonPadding;
					AddButton3.WidthRequest = AddButton3.Text.Length * baseSize + buttonPadding;

					// Edit mode starts at HeaderConfirm with the stored values filled in. Normal
					// mode starts at WarehouseSelect and opens the warehouse action sheet right
					// away.
					InitActivation();

					if (operatingMode == Mode.Normal)
					{
						WarehoseList_Show();
					}

					isLoaded = true;
				}
				else
				{
					// On a later load, data and pageStatus are kept and only visibility, labels
					// and the footer menu are redrawn.
					EnableControls(pageStatus);
				}
			}
			catch (Exception ex) { vcHelper.ExceptionHandling(ex, () => PopAsync()); }
		};
	}

	/// <summary>
	/// vmodel is shared by every page, so this handler acts only when this page is the Shell's
	/// current page and has finished its first load. Otherwise keys pressed on another page would
	/// drive this one.
	/// </summary>
	private void Vmodel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		var currentPage = Application.Current.MainPage as AppShell;
		if (currentPage != null && currentPage.CurrentPage == this && isLoaded)
		{
			switch (e.PropertyName)
			{
				case "FunctionKey":
					switch (vmodel.FunctionKey)
					{
						// F1 to F4 stand for the Back, Switch, Skip and Fix footer buttons. Each
						// key fires only while its button is visible, which EnableControls sets
						// for each state.
						case "F1":
							if (BackButton.IsVisible)
							{
								BackButton_Clicked(null, null);
								// Read after the click handler has run, so the keyboard hidden is
								// the one of the state the click moved to.
								var currentEntry = GetCurrentEntry();
								currentEntry?.HideSoftInputAsync(System.Threading.CancellationToken.None);
							}
							break;
						case "F2":
							if (SwitchButton.IsVisible)
							{
								SwitchButton_Clicked(null, null);
								var currentEntry = GetCurrentEntry();
								currentEntry?.HideSoftInputAsync(System.Threading.CancellationToken.None);
							}
							break;
						case "F3":
							if (SkipButton.IsVisible)
							{
								SkipButton_Clicked(null, null);
								var currentEntry = GetCurrentEntry();
								currentEntry?.HideSoftInputAsync(System.Threading.CancellationToken.None);
							}
							break;
						case "F4":
							if (FixButton.IsVisible)
							{
								FixButton_Clicked(null, null);
								var currentEntry = GetCurrentEntry();
								currentEntry?.HideSoftInputAsync(System.Threading.CancellationToken.None);
							}
							break;
						default:
							break;
					}
					break;

				case "ReceivedKeyData":
					vcHelper.KeyRecv(vmodel.ReceivedKeyData);
					break;

				// A hardware completion key is treated the same as the entry's own completion
				// action.
				case "CompletedKeyData":
					PageStatusUpdate("EL_InputCompleted");
					break;

				default:
					break;
			}
		}
	}

	/// <summary>
	/// Returns null in HeaderConfirm, where no field is being edited. Callers check for null, and
	/// EnableControls skips the footer menu setup in that case.
	/// </summary>
	public InputView GetCurrentEntry()
	{
		InputView? result = null;
		switch (pageStatus)
		{
			case PageStatus.WarehouseSelect:
				result = WarehouseSpinner;
				break;
			case PageStatus.WorkNoInput:
				result = WorkNoEntry;
				break;
			case PageStatus.OriginalNoInput:
				result = OriginalNoEntry;
				break;
			case PageStatus.OutlineInput:
				result = OutlineEditor;
				break;
			default:
				break;
		}
		return result;
	}

	/// <summary>
	/// WarehouseSelect and HeaderConfirm both give Default, because the warehouse is chosen from a
	/// list rather than scanned.
	/// </summary>
	public ScannerTargetItem GetScannerTargetItem()
	{
		var result = ScannerTargetItem.Default;

		switch (pageStatus)
		{
			case PageStatus.WorkNoInput:
				result = ScannerTargetItem.ShipmentWorkNo;
				break;
			case PageStatus.OriginalNoInput:
				result = ScannerTargetItem.ShipmentOriginalNo;
				break;
			case PageStatus.OutlineInput:
				result = ScannerTargetItem.Outline;
				break;
			default:
				break;
		}

		return result;
	}

	/// <summary>
	/// UIアイテムの初期設定
	/// </summary>
	private void SetUIItems()
	{
		TitleLabel.Text = operatingMode == Mode.Normal ? "倉庫間出荷" : "倉庫間出荷 - ヘッダ修正";
		WorkNoTitleLabel.Text = ItemName.Instance[Items.WorkNo_S];
		OriginalNoTitleLabel.Text = ItemName.Instance[Items.OriginalNo_S];
		OutlineTitleLabel.Text = ItemName.Instance[Items.Outline];

		AddButton1.Text = ItemName.Instance[Items.WorkNo_S];
		AddButton2.Text = ItemName.Instance[Items.OriginalNo_S];
		AddButton3.Text = ItemName.Instance[Items.Outline];

		backTextName = operatingMode == Mode.Normal ? "メニュー" : "戻る";

		GuidanceLabel.IsVisible = operatingMode == Mode.Normal;

		// If exactly one warehouse exists, setup stops with SINGLE_WAREHOUSE_S; the Loaded catch
		// passes it to ExceptionHandling with PopAsync. An empty result is not rejected here and
		// leads to an empty action sheet.
		List<Warehouse> warehouseListAll = ZSAPIAccess.Warehouse_GetList(vmodel.LoginStatus, false, false);
		if (warehouseListAll.Count == 1) throw new Exception(ErrInfo.ErrCode.SINGLE_WAREHOUSE_S.ToString());
		// Warehouses are compared by code value. For example, with login warehouse W01 and the
		// list W01, W02, W03, warehouseList becomes W02, W03.
		foreach (Warehouse warehouse in warehouseListAll)
		{
			if (warehouse.WarehouseCode.CodeValue != vmodel.LoginStatus.Warehouse.Code.CodeValue)
			{
				warehouseList.Add(warehouse);
			}
		}

		// Must come after the titles are set and before InitActivation, because it sets the
		// AddGrid visibility that later steps read.
		LoadDisplayItems();

		// 画面下部のフッター設定
		vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
		vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
		vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 3);
		vcHelper.SetFooterMenuBackColor(FixButton, FixLabel, 4);
	}

	/// <summary>
	/// すべてのUIアイテムにイベントハンドラをセットする関数
	/// </summary>
	private void SetEventHandler()
	{
		ps.SetEventHandler(this, HeaderScrollView);

		var entries = new List<Entry>() { WorkNoEntry, OriginalNoEntry };
		foreach (Entry entry in entries)
		{
			// The guard flag stops text changes made by the page's own code during a dispatch,
			// such as WorkNoDispClear setting Text to "", from starting another dispatch.
			entry.TextChanged += (object? sender, TextChangedEventArgs e) =>
			{
				if (!vcHelper.isPageStatusUpdate)
				{
					PageStatusUpdate("EL_TextChange"); // 文字入力があればベースにそのことを通知する
				}
			};
		}

		// All three scan buttons share one handler. The item being scanned is worked out later
		// from pageStatus through GetScannerTargetItem.
		WorkNoScanImageButton.Clicked += ScanButton_Clicked;
		OriginalNoScanImageButton.Clicked += ScanButton_Clicked;
		OutlineScanImageButton.Clicked += ScanButton_Clicked;

		BackButton.Clicked += BackButton_Clicked;
		SwitchButton.Clicked += SwitchButton_Clicked;
		SkipButton.Clicked += SkipButton_Clicked;
		FixButton.Clicked += FixButton_Clicked;

		// Each footer label gets its own recognizer that calls the same handler as its button, so
		// tapping the text works like tapping the button.
		var backLabelTapped = new TapGestureRecognizer(); // フッター部
		backLabelTapped.Tapped += BackButton_Clicked;
		BackLabel.GestureRecognizers.Add(backLabelTapped);
		var switchLabelTapped = new TapGestureRecognizer(); // フッター部
		switchLabelTapped.Tapped += SwitchButton_Clicked;
		SwitchLabel.GestureRecognizers.Add(switchLabelTapped);
		var skipLabelTapped = new TapGestureRecognizer(); // フッター部
		skipLabelTapped.Tapped += SkipButton_Clicked;
		SkipLabel.GestureRecognizers.Add(skipLabelTapped);
		var fixLabelTapped = new TapGestureRecognizer(); // フッター部
		fixLabelTapped.Tapped += FixButton_Clicked;
		FixLabel.GestureRecognizers.Add(fixLabelTapped);

		// Tapping the spinner text and pressing the change image button both open the destination
		// list.
		var warehouseTapped = new TapGestureRecognizer();
		warehouseTapped.Tapped += Spinner_Click;
		WarehouseSpinner.GestureRecognizers.Add(warehouseTapped);   // 文字部分のイベント
		WarehouseChangeImageButton.Clicked += Spinner_Click;

		// Tapping a field's display label switches editing to that field.
		var warehouseDisplayTapped = new TapGestureRecognizer();
		warehouseDisplayTapped.Tapped += Warehouse_Click;
		WarehouseDisplayLabel.GestureRecognizers.Add(warehouseDisplayTapped);
		var workNoDisplayTapped = new TapGestureRecognizer();
		workNoDisplayTapped.Tapped += WorkNo_Click;
		WorkNoDisplayLabel.GestureRecognizers.Add(workNoDisplayTapped);
		var originalNoDisplayTapped = new TapGestureRecognizer();
		originalNoDisplayTapped.Tapped += OriginalNo_Click;
		OriginalNoDisplayLabel.GestureRecognizers.Add(originalNoDisplayTapped);
		var outlineDisplayTapped = new TapGestureRecognizer();
		outlineDisplayTapped.Tapped += Outline_Click;
		OutlineDisplayLabel.GestureRecognizers.Add(outlineDisplayTapped);

		// The three add buttons share one handler, which tells them apart by CommandParameter.
		AddButton1.Clicked += AddButton_Clicked;
		AddButton2.Clicked += AddButton_Clicked;
		AddButton3.Clicked += AddButton_Clicked;

		WorkNoRemoveImageButton.Clicked += RemoveButton_Clicked;
		OriginalNoRemoveImageButton.Clicked += RemoveButton_Clicked;
		OutlineRemoveImageButton.Clicked += RemoveButton_Clicked;

		// One recognizer instance serves both stacks, so a tap on either one runs
		// background_Tapped.
		var backgroundTapped = new TapGestureRecognizer();      // キーボードを消す必要があるので
		backgroundTapped.Tapped += background_Tapped;
		HeaderStack.GestureRecognizers.Add(backgroundTapped);
		DetailStack.GestureRecognizers.Add(backgroundTapped);  // 文字部分以外のイベント
	}

    /// <summary>
    /// Hides the keyboard first. In an input state it then checks whether the tap fell inside an
    /// enlarged rectangle around that state's action button. For example, with gap 8 and a 40×40
    /// border at (100,10), the rectangle is (92,2) sized 56×56, so a tap at (95,5) counts as a
    /// press. Any other tap moves to HeaderConfirm when vcHelper.IsEnabledNextEvent(false) allows
    /// it.
    /// </summary>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        Grid? grid = null;
        Border? border = null;
        switch (pageStatus)
        {
            case PageStatus.WarehouseSelect:
                grid = DetailGrid1;
                border = WarehouseChangeButton;
                break;
            case PageStatus.WorkNoInput:
                grid = AddGrid1;
                border = WorkNoScanButton;
                break;
            case PageStatus.OriginalNoInput:
                grid = AddGrid2;
                border = OriginalNoScanButton;
                break;
            case PageStatus.OutlineInput:
                grid = AddGrid3;
                border = OutlineScanButton;
                break;
            // grid and border stay null here, so in HeaderConfirm a background tap only hides the
            // keyboard.
            case PageStatus.HeaderConfirm:
                break;
        }
        if (grid != null && border != null)
        {
            /* タッチ範囲を広げるため、大きめの矩形をタッチ範囲とする */
            double gap = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            // The tap point is measured relative to the state's grid so it can be compared with
            // the button's Bounds.
            var position = e.GetPosition(grid);
            Rect? bound = null;
            // A hidden button, for example a scan button hidden because its entry has text or
            // ScanButtonOff is set, yields no rectangle, so the tap falls through to the confirm
            // step.
            if (border.IsVisible)
            {
                bound = new Rect(border.Bounds.X - gap, border.Bounds.Y - gap,
                               border.Width + gap * 2, border.Height + gap * 2);
            }
            if (position.HasValue && bound.HasValue && bound.Value.Contains(position.Value.X, position.Value.Y))
            {
                // In WarehouseSelect the enlarged button is the change button, so the list
                // reopens; in the input states it is the scan button.
                if (pageStatus == PageStatus.WarehouseSelect) WarehoseList_Show();
                else ScanButton_Clicked(sender, e);
                return;
            }
            /* いずれかの入力が完了している場合に確定へボタンアクティブにする */
            if (pageStatus != PageStatus.HeaderConfirm && vcHelper.IsEnabledNextEvent(false)) HeaderConfirmActivation();
        }
    }

    private void Spinner_Click(object sender, EventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        WarehoseList_Show();
    }

    /// <summary>
    /// Choices are matched back by ToString(), so if two warehouses share a display string the
    /// first one in warehouseList is taken. Being async void, it returns to its caller as soon as
    /// the sheet opens.
    /// </summary>
    private async void WarehoseList_Show()
    {
        var strList = new List<string>();
        strList.AddRange(warehouseList.Select(w => w.ToString()));

        var selected = await DisplayActionSheet("出荷先を選択してください", "キャンセル", null, strList.ToArray());
        // Cancel leaves the current selection and state unchanged.
        if (selected != null && selected != "キャンセル")
        {
            warehouse = warehouseList.FirstOrDefault(w => w.ToString() == selected);
            WarehouseSpinner.Text = warehouse.ToString();
            // In WarehouseSelect this marks the page as changed and moves to the first visible
            // optional field, or to HeaderConfirm.
            PageStatusUpdate("EL_InputCompleted");
        }
    }

    /// <summary>
    /// タッチからアクションを起動
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Warehouse_Click(object sender, TappedEventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        // Reaching WarehouseSelect from another state only redraws and focuses the change button;
        // it does not reopen the list.
        if (!WarehouseSpinner.IsFocused) WarehouseSelectActivation();
    }

    private void WorkNo_Click(object sender, TappedEventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        // Ignored while the field is removed. Re-entering is skipped when the entry already has
        // focus, which avoids restarting the delayed focus step.
        if (!AddGrid1.IsVisible) return;
        if (!WorkNoEntry.IsFocused) WorkNoInputActivation();
    }

    private void OriginalNo_Click(object sender, TappedEventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        if (!AddGrid2.IsVisible) return;
        if (!OriginalNoEntry.IsFocused) OriginalNoInputActivation();
    }

    private void Outline_Click(object sender, TappedEventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        if (!AddGrid3.IsVisible) return;
        if (!OutlineEditor.IsFocused) OutlineInputActivation();
    }

    /// <summary>
    /// 明細エリアのボタンの有効無効を設定する
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        SkipButton.IsEnabled = isEnabled;
        SkipLabel.IsEnabled = isEnabled;
        FixButton.IsEnabled = isEnabled;
        FixLabel.IsEnabled = isEnabled;
    }

    /// <summary>
    /// Non-empty input is stored on the slip, shown in the entry and marks the page changed. Empty
    /// input clears the field instead. Either way the page then moves on through NextActivation.
    /// The catch clears the field and returns to it before ExceptionHandling reports the error.
    /// </summary>
    private void WorkNoInputProcess(string inputData, string barType)
    {
        try
        {
            // スキャンまたはエンターキー入力時
            if (!string.IsNullOrEmpty(inputData))
            {
                slip.WorkNo = inputData;
                // スキャンではない場合、OKビープ音を鳴らす
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                WorkNoEntry.Text = slip.WorkNo;
                WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
                isChange = true;
            }
            // Clear入力時
            else
            {
                // スキャンではない場合、OKビープ音を鳴らす
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                WorkNoDispClear();
            }
            NextActivation(PageStatus.WorkNoInput);
            // 確定ボタン制御
            vcHelper.IsEnabledNextEvent(true);
        }
        catch (Exception ex)
        {
            // 画面項目を初期化して再表示
            WorkNoDispClear();
            WorkNoInputActivation();
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// Works like WorkNoInputProcess, applied to the original number: it stores or clears, then
    /// advances from OriginalNoInput.
    /// </summary>
    private void OriginalNoInputProcess(string inputData, string barType)
    {
        try
        {
            // 入力データが存在する場合
            if (!string.IsNullOrEmpty(inputData))
            {
                slip.OriginalNo = inputData;
                // スキャンではない場合、OKビープ音を鳴らす
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                OriginalNoEntry.Text = slip.OriginalNo;
                OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);
                isChange = true;
            }
            // Clear入力時
            else
            {
                // スキャンではない場合、OKビープ音を鳴らす
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                OriginalNoDispClear();
            }
            NextActivation(PageStatus.OriginalNoInput);
            // 確定ボタン制御
            vcHelper.IsEnabledNextEvent(true);
        }
        catch (Exception ex)
        {
            // 画面項目を初期化して再表示
            OriginalNoDispClear();
            OriginalNoInputActivation();
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// Works like WorkNoInputProcess, applied to the outline; advancing from OutlineInput always
    /// ends at HeaderConfirm.
    /// </summary>
    private void OutlineInputProcess(string inputData, string barType)
    {
        try
        {
            // スキャンまたはエンターキー入力時
            if (!string.IsNullOrEmpty(inputData))
            {
                slip.Outline = inputData;
                // スキャンではない場合、OKビープ音を鳴らす
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                OutlineEditor.Text = slip.Outline;
                OutlineEditor.HideSoftInputAsync(CancellationToken.None);
                isChange = true;
            }
            // Clear入力時
            else
            {
                // スキャンではない場合、OKビープ音を鳴らす
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                OutlineDispClear();
            }
            NextActivation(PageStatus.OutlineInput);
            // 確定ボタン制御
            vcHelper.IsEnabledNextEvent(true);
        }
        catch (Exception ex)
        {
            // 画面項目を初期化して再表示
            OutlineDispClear();
            OutlineInputActivation();
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// Enterキー入力時
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OutlineEditor_TextChanged(object sender, TextChangedEventArgs e)
    {
        Editor editor = sender as Editor;
        if (!vcHelper.isPageStatusUpdate)
        {
            PageStatusUpdate("EL_TextChange");
        }
        if (editor.Text.Contains(Environment.NewLine))
        {
            editor.Text = editor.Text.Replace(Environment.NewLine, "");
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    PageStatusUpdate("EL_InputCompleted");
                });
            });
        }
    }

    #region 共通イベント
    /// <summary>
    /// 戻るキーの制御
    /// </summary>
    /// <returns></returns>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }

    /// <summary>
    /// 戻るボタンタップイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_InputChange");
    }

    /// <summary>
    /// No Operation method has a case for EL_InputChange, so this dispatch does nothing in any
    /// state. The Switch button is also always hidden by EnableControls.
    /// </summary>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_InputChange");
    }

    /// <summary>
    /// 飛ばすボタンタップイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Skip");
    }

    /// <summary>
    /// 確定ボタンタップイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FixButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Register");
    }

    /// <summary>
    /// スキャンボタンのタップイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        vcHelper.ShowScannerPage(false);
    }
    #endregion

    #region 画面イベント
    /// <summary>
    /// [最上部][＋追加]ボタンイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AddButton_Clicked(object sender, EventArgs e)
    {
        Button selectButton = sender as Button;
        switch (selectButton.CommandParameter)
        {
            case "AddButton1":
                AddGrid1.IsVisible = true;
                WorkNoInputActivation();
                break;
            case "AddButton2":
                AddGrid2.IsVisible = true;
                OriginalNoInputActivation();
                break;
            case "AddButton3":
                AddGrid3.IsVisible = true;
                OutlineInputActivation();
                break;
        }
        ButtonRedraw();
    }

    /// <summary>
    /// [最上部][×削除]ボタンイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RemoveButton_Clicked(object sender, EventArgs e)
    {
        ImageButton selectButton = sender as ImageButton;
        bool isDataMatch = false;
        Action okAction = null;
        switch (selectButton.CommandParameter)
        {
            case "WorkNoRemoveButton":
                if (WorkNoDisplayLabel.Text != "") isDataMatch = true;
                okAction = () =>
                {
                    AddGrid1.IsVisible = false;
                    WorkNoDispClear();
                };
                break;
            case "OriginalNoRemoveButton":
                if (OriginalNoDisplayLabel.Text != "") isDataMatch = true;
                okAction = () =>
                {
                    AddGrid2.IsVisible = false;
                    OriginalNoDispClear();
                };
                break;
            case "OutlineRemoveButton":
                if (OutlineDisplayLabel.Text != "") isDataMatch = true;
                okAction = () =>
                {
                    AddGrid3.IsVisible = false;
                    OutlineDispClear();
                };
                break;
        }
        // 表示値が入力されている場合は、確認メッセージを出す
        if (isDataMatch)
        {
            vcHelper.ShowWarningMessage("確認", "入力内容がクリアされます。\nよろしいですか？"
            , () =>
            {
                // [OK] 追加を閉じて画面項目を初期化する
                okAction.Invoke();
                // After a removal the page always goes to HeaderConfirm, whatever field was being
                // edited before.
                HeaderConfirmActivation();
                ButtonRedraw();
            }
            , () => { }/* [NG] 何も処理しない */
            , "はい", "いいえ");
        }
        else
        {
            okAction.Invoke();
            HeaderConfirmActivation();
            ButtonRedraw();
        }
    }
    #endregion

    #region 画面遷移
    /// <summary>
    /// ページステータスを更新し、要素ごとの処理を行う
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        try
        {/* 処理実行中は再帰的に呼び出されない */
            vcHelper.isPageStatusUpdate = true;
            switch (pageStatus)
            {
                case PageStatus.WarehouseSelect:
                    WarehouseSelectOperation(element);
                    break;
                case PageStatus.WorkNoInput:
                    WorkNoInputOperation(element);
                    break;
                case PageStatus.OriginalNoInput:
                    OriginalNoInputOperation(element);
                    break;
                case PageStatus.OutlineInput:
                    OutlineInputOperation(element);
                    break;
                case PageStatus.HeaderConfirm:
                    HeaderConfirmOperation(element);
                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
        finally
        {
            AutoLogoutManager.UpdateAutoLogoutTimer();
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// 倉庫選択画面（初期画面）への遷移
    /// </summary>
    private void WarehouseSelectActivation()
    {
        pageStatus = PageStatus.WarehouseSelect;
        EnableControls(pageStatus);
        WarehouseSetFocus();
    }

    /// <summary>
    /// 作業No入力画面への遷移
    /// </summary>
    private void WorkNoInputActivation()
    {
        pageStatus = PageStatus.WorkNoInput;
        EnableControls(pageStatus);
        Task.Run(async () =>
        {
            await Task.Delay(100); // 文字が入力されている場合にカーソルの位置が最初に化けるため0.1秒待つ
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ps.SetFocusAndHydeKeyboard(WorkNoEntry);// フォーカス
                WorkNoEntry.CursorPosition = WorkNoEntry.Text.Length; // カーソルを最後尾にする
            });
        });
    }

    /// <summary>
    /// 原票No入力画面への遷移
    /// </summary>
    private void OriginalNoInputActivation()
    {
        pageStatus = PageStatus.OriginalNoInput;
        EnableControls(pageStatus);
        Task.Run(async () =>
        {
            await Task.Delay(100); // 文字が入力されている場合にカーソルの位置が最初に化けるため0.1秒待つ
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ps.SetFocusAndHydeKeyboard(OriginalNoEntry);// フォーカス
                OriginalNoEntry.CursorPosition = OriginalNoEntry.Text.Length; // カーソルを最後尾にする
            });
        });
    }

    /// <summary>
    /// 概要入力画面への遷移
    /// </summary>
    private void OutlineInputActivation()
    {
        pageStatus = PageStatus.OutlineInput;
        EnableControls(pageStatus);
        Task.Run(async () =>
        {
            await Task.Delay(100); // 文字が入力されている場合にカーソルの位置が最初に化けるため0.1秒待つ
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ps.SetFocusAndHydeKeyboard(OutlineEditor);// フォーカス
                OutlineEditor.CursorPosition = OutlineEditor.Text.Length; // カーソルを最後尾にする
            });
        });
    }

    /// <summary>
    /// 確定表示
    /// </summary>
    private void HeaderConfirmActivation()
    {
        pageStatus = PageStatus.HeaderConfirm;
        EnableControls(pageStatus);
    }

    /// <summary>
    /// 倉庫選択画面表示時のイベントを制御する。
    /// ブザー音を踏まえると下記Resultパターンをとる。
    /// ・[処理成功] ブザーは処理ごとに制御する
    /// ・[処理失敗] ブザーは処理ごとに制御する
    /// </summary>
    /// <param name="Element"></param>
    private void WarehouseSelectOperation(string Element)
    {
        try
        {
            if (Element == "EL_InputCompleted" || Element == "EL_Skip" || Element == "EL_Register" || Element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }
            switch (Element)
            {
                /* 入力完了 */
                case "EL_InputCompleted":
                    // Reached after a warehouse is picked from the action sheet.
                    isChange = true;
                    NextActivation(PageStatus.WarehouseSelect);
                    break;
                /* 飛ばすボタン*/
                case "EL_Skip":
                    // OKビープ音を鳴らす
                    vmodel.BeepOK();
                    NextActivation(PageStatus.WarehouseSelect);
                    break;
                /* 確定ボタン */
                case "EL_Register":
                    TransitionActivity();
                    break;
                /* 戻るボタン */
                case "EL_Back":
                    // When values were entered, ShowWarningDispose receives the pop action and a
                    // restore action. The restore action re-activates this same state, so a
                    // declined discard redraws the current step.
                    if (isChange)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, WarehouseSelectActivation);
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 作業No入力画面表示時のイベントを制御する。
    /// ブザー音を踏まえると下記Resultパターンをとる。
    /// ・[処理成功] ブザーは処理ごとに制御する
    /// ・[処理失敗] ブザーは処理ごとに制御する
    /// </summary>
    /// <param name="Element"></param>
    private void WorkNoInputOperation(string Element)
    {
        try
        {
            // 条件付き処理中止
            if (Element == "EL_InputCompleted" || Element == "EL_Skip" || Element == "EL_Register" || Element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }
            switch (Element)
            {
                /* 入力時 */
                case "EL_TextChange":
                    // The scan button is shown only while the entry is empty, and never when
                    // ScanButtonOff is set.
                    if (vmodel.ScanButtonOff) break;
                    WorkNoScanButton.IsVisible = (WorkNoEntry.Text == "");
                    break;
                /* スキャン入力 */
                case "EL_InputScan":
                    WorkNoInputProcess(inputData: vcHelper.scanData, barType: vcHelper.barcodeType);
                    break;
                /* 入力完了 */
                case "EL_InputCompleted":
                    WorkNoInputProcess(inputData: WorkNoEntry.Text, barType: "");
                    break;
                /* 飛ばすボタン*/
                case "EL_Skip":
                    WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
                    // OKビープ音を鳴らす
                    vmodel.BeepOK();
                    // With isSkip, the last visible field goes back to WarehouseSelect instead of
                    // HeaderConfirm, so repeated skips cycle through the visible steps.
                    NextActivation(PageStatus.WorkNoInput, true);
                    break;
                /* 確定ボタン */
                case "EL_Register":
                    TransitionActivity();
                    break;
                /* 戻るボタン */
                case "EL_Back":
                    WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
                    if (isChange)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, WorkNoInputActivation);
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 原票No入力画面表示時のイベントを制御する。
    /// ブザー音を踏まえると下記Resultパターンをとる。
    /// ・[処理成功] ブザーは処理ごとに制御する
    /// ・[処理失敗] ブザーは処理ごとに制御する
    /// </summary>
    /// <param name="Element"></param>
    private void OriginalNoInputOperation(string Element)
    {
        try
        {
            // 条件付き処理中止
            if (Element == "EL_InputCompleted" || Element == "EL_Skip" || Element == "EL_Register" || Element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }
            switch (Element)
            {
                /* 入力時 */
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff) break;
                    OriginalNoScanButton.IsVisible = (OriginalNoEntry.Text == "");
                    break;
                /* スキャン入力 */
                case "EL_InputScan":
                    OriginalNoInputProcess(inputData: vcHelper.scanData, barType: vcHelper.barcodeType);
                    break;
                /* 入力完了 */
                case "EL_InputCompleted":
                    OriginalNoInputProcess(inputData: OriginalNoEntry.Text, barType: "");
                    break;
                /* 飛ばすボタン*/
                case "EL_Skip":
                    OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);
                    // OKビープ音を鳴らす
                    vmodel.BeepOK();
                    NextActivation(PageStatus.OriginalNoInput, true);
                    break;
                /* 確定ボタン */
                case "EL_Register":
                    TransitionActivity();
                    break;
                /* 戻るボタン */
                case "EL_Back":
                    OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);
                    if (isChange)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, OriginalNoInputActivation);
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 概要入力画面表示時のイベントを制御する。
    /// ブザー音を踏まえると下記Resultパターンをとる。
    /// ・[処理成功] ブザーは処理ごとに制御する
    /// ・[処理失敗] ブザーは処理ごとに制御する
    /// </summary>
    /// <param name="Element"></param>
    private void OutlineInputOperation(string Element)
    {
        try
        {
            // 条件付き処理中止
            if (Element == "EL_InputCompleted" || Element == "EL_Skip" || Element == "EL_Register" || Element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }
            switch (Element)
            {
                /* 入力時 */
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff) break;
                    OutlineScanButton.IsVisible = (OutlineEditor.Text == "");
                    break;
                /* スキャン入力 */
                case "EL_InputScan":
                    OutlineInputProcess(inputData: vcHelper.scanData, barType: vcHelper.barcodeType);
                    break;
                /* 入力完了 */
                case "EL_InputCompleted":
                    OutlineInputProcess(inputData: OutlineEditor.Text, barType: "");
                    break;
                /* 飛ばすボタン*/
                case "EL_Skip":
                    OutlineEditor.HideSoftInputAsync(CancellationToken.None);
                    // OKビープ音を鳴らす
                    vmodel.BeepOK();
                    NextActivation(PageStatus.OutlineInput, true);
                    break;
                /* 確定ボタン */
                case "EL_Register":
                    TransitionActivity();
                    break;
                /* 戻るボタン */
                case "EL_Back":
                    OutlineEditor.HideSoftInputAsync(CancellationToken.None);
                    if (isChange)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, OutlineInputActivation);
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 出荷指示書の表示イベントを制御する。
    /// ブザー音を踏まえると下記Resultパターンをとる。
    /// ・[処理成功] ブザーは処理ごとに制御する
    /// ・[処理失敗] ブザーは処理ごとに制御する
    /// </summary>
    /// <param name="Element"></param>
    private void HeaderConfirmOperation(string Element)
    {
        try
        {
            // 条件付き処理中止
            if (Element == "EL_InputCompleted" || Element == "EL_Register" || Element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }
            switch (Element)
            {
                /* 飛ばすボタン*/
                case "EL_Skip":
                    // OKビープ音を鳴らす
                    vmodel.BeepOK();
                    NextActivation(PageStatus.HeaderConfirm);
                    break;
                /* 確定ボタン */
                case "EL_Register":
                    TransitionActivity();
                    break;
                /* 戻るボタン */
                case "EL_Back":
                    if (isChange)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, HeaderConfirmActivation);
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 入力項目の入力完了後、自動的に次の入力画面へ遷移する
    /// </summary>
    /// <param name="status"></param>
    /// <param name="isSkip"></param>
    private void NextActivation(PageStatus status, bool isSkip = false)
    {
        switch (status)
        {
            case PageStatus.WarehouseSelect:
                if (AddGrid1.IsVisible)
                {
                    // 作業No入力へ遷移
                    WorkNoInputActivation();
                }
                else if (AddGrid2.IsVisible)
                {
                    // 原票No入力へ遷移
                    OriginalNoInputActivation();
                }
                else if (AddGrid3.IsVisible)
                {
                    // 概要入力へ遷移
                    OutlineInputActivation();
                }
                else
                {
                    // キーボードを非表示にする
                    WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
                    // 確定表示へ遷移
                    HeaderConfirmActivation();
                }
                break;
            case PageStatus.WorkNoInput:
                if (AddGrid2.IsVisible)
                {
                    // 原票No入力へ遷移
                    OriginalNoInputActivation();
                }
                else if (AddGrid3.IsVisible)
                {
                    // 概要入力へ遷移
                    OutlineInputActivation();
                }
                else if (isSkip)
                {
                    WarehouseSelectActivation();
                }
                else
                {
                    // キーボードを非表示にする
                    WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
                    // 確定表示へ遷移
                    HeaderConfirmActivation();
                }
                break;
            case PageStatus.OriginalNoInput:
                if (AddGrid3.IsVisible)
                {
                    // 概要入力へ遷移
                    OutlineInputActivation();
                }
                else if (isSkip)
                {
                    WarehouseSelectActivation();
                }
                else
                {
                    // キーボードを非表示にする
                    OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);
                    // 確定表示へ遷移
                    HeaderConfirmActivation();
                }
                break;
            case PageStatus.OutlineInput:
                if (isSkip)
                {
                    WarehouseSelectActivation();
                }
                else
                {
                    // キーボードを非表示にする
                    OutlineEditor.HideSoftInputAsync(CancellationToken.None);
                    // 確定表示へ遷移
                    HeaderConfirmActivation();
                }
                break;
            case PageStatus.HeaderConfirm:
                WarehouseSelectActivation();
                break;
        }
    }
    #endregion

    #region Method
    /// <summary>
    /// 作業No入力内容の初期化
    /// </summary>
    private void WorkNoDispClear()
    {
        slip.WorkNo = "";
        WorkNoEntry.Text = "";
        WorkNoDisplayLabel.Text = "　";
    }

    /// <summary>
    /// 原票No表示内容の初期化
    /// </summary>
    private void OriginalNoDispClear()
    {
        slip.OriginalNo = "";
        OriginalNoEntry.Text = "";
        OriginalNoDisplayLabel.Text = "　";
    }

    /// <summary>
    /// 概要表示内容の初期化
    /// </summary>
    private void OutlineDispClear()
    {
        slip.Outline = "";
        OutlineEditor.Text = "";
        OutlineDisplayLabel.Text = "　";
    }
    #endregion


    /// <summary>
    /// Resets everything after a Normal-mode round trip: the stored slip entry, the working slip,
    /// the change flag and the chosen warehouse. Only fields whose grid is visible are cleared, so
    /// it must run after LoadDisplayItems has set that visibility.
    /// </summary>
    private void InitDispClear()
    {
        vmodel.SlipDict["Q_ShipmentSlip"] = null;
        slip = new ShipmentResultSlip();
        isChange = false;
        warehouse = null;
        WarehouseSpinner.Text = "";
        if (AddGrid1.IsVisible)
        {
            WorkNoDispClear();
        }
        if (AddGrid2.IsVisible)
        {
            OriginalNoDispClear();
        }
        if (AddGrid3.IsVisible)
        {
            OutlineDispClear();
        }
    }

    /// <summary>
    /// Called by every Activation. It first copies the current entry values into the display
    /// labels, then shows the editable control only for the active field and display labels for the
    /// rest. The concurrent-registration message shows outside WarehouseSelect when the settings
    /// allow it for the login and destination pair. Skip is hidden in WarehouseSelect only when no
    /// optional field is visible.
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        //表示用
        WarehouseDisplayLabel.Text = WarehouseSpinner.Text;
        WorkNoDisplayLabel.Text = WorkNoEntry.Text;
        OriginalNoDisplayLabel.Text = OriginalNoEntry.Text;
        OutlineDisplayLabel.Text = OutlineEditor.Text;
        WarehouseSpinner.IsVisible = (status == PageStatus.WarehouseSelect);
        WarehouseChangeButton.IsVisible = (status == PageStatus.WarehouseSelect);
        WarehouseDisplayLabel.IsVisible = (status != PageStatus.WarehouseSelect);
        if (status != PageStatus.WarehouseSelect && warehouse != null && ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, warehouse) == true)
        {
            WarehouseMessageLabel.IsVisible = true;
        }
        else
        {
            WarehouseMessageLabel.IsVisible = false;
        }
        WorkNoEntry.IsVisible = (status == PageStatus.WorkNoInput);
        WorkNoDisplayLabel.IsVisible = !(status == PageStatus.WorkNoInput);
        OriginalNoEntry.IsVisible = (status == PageStatus.OriginalNoInput);
        OriginalNoDisplayLabel.IsVisible = !(status == PageStatus.OriginalNoInput);
        OutlineEditor.IsVisible = (status == PageStatus.OutlineInput);
        OutlineDisplayLabel.IsVisible = !(status == PageStatus.OutlineInput);
        WorkNoRemoveButton.IsVisible = !(status == PageStatus.WorkNoInput);
        OriginalNoRemoveButton.IsVisible = !(status == PageStatus.OriginalNoInput);
        OutlineRemoveButton.IsVisible = !(status == PageStatus.OutlineInput);
        if (vmodel.ScanButtonOff == true)
        {
            WorkNoScanButton.IsVisible = false;
            OriginalNoScanButton.IsVisible = false;
            OutlineScanButton.IsVisible = false;
        }
        else
        {
            WorkNoScanButton.IsVisible = (status == PageStatus.WorkNoInput);
            OriginalNoScanButton.IsVisible = (status == PageStatus.OriginalNoInput);
            OutlineScanButton.IsVisible = (status == PageStatus.OutlineInput);
        }
        BackLabel.Text = backTextName;
        FixLabel.Text = "決定";
        //不要ボタンはすべて非表示
        SwitchButton.IsVisible = SwitchLabel.IsVisible = false;
        if (status == PageStatus.WarehouseSelect)
        {
            if (AddGrid1.IsVisible == true || AddGrid2.IsVisible == true || AddGrid3.IsVisible == true)
                SkipButton.IsVisible = SkipLabel.IsVisible = true;
            else
            {
                SkipButton.IsVisible = SkipLabel.IsVisible = false;
            }
        }
        else SkipButton.IsVisible = SkipLabel.IsVisible = true;

        InputView wActiveEntry = GetCurrentEntry();
        // The footer menu for the soft keyboard lists only the buttons that are visible at this
        // point.
        if (wActiveEntry != null)
        {
            ps.SetFooterManu(wActiveEntry,
                        FooterMenuType.Menu, SwitchButton.IsVisible ? FooterMenuType.InputChange : 0,
                 SkipButton.IsVisible ? FooterMenuType.Skip : 0, FixButton.IsVisible ? FooterMenuType.Fix : 0);
        }


    }
    private void WarehouseSetFocus()
    {
        WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
        WarehouseChangeButton.Focus();
    }

    /// <summary>
    /// Normal mode starts empty at WarehouseSelect. Edit mode needs a slip stored under
    /// "Q_ShipmentSlip" and works on its Clone() result rather than the stored instance. For
    /// example, a destination with code W02 and name North shows "W02:North"; with no code, the
    /// spinner shows a prompt text. The page then opens at HeaderConfirm with isChange false.
    /// </summary>
    private void InitActivation()
    {
        try
        {
            if (operatingMode == Mode.Normal)
            {
                WarehouseSelectActivation();
            }
            else
            {
                if (vmodel.SlipDict["Q_ShipmentSlip"] != null)
                {
                    ShipmentResultSlip wSlip = vmodel.SlipDict["Q_ShipmentSlip"] as ShipmentResultSlip;
                    slip = wSlip.Clone() as ShipmentResultSlip;
                    warehouse = slip?.TargetWarehouse;
                    string wCode = warehouse?.Code.CodeValue;
                    WarehouseSpinner.Text = string.IsNullOrEmpty(wCode) ? "出荷先を選択してください" : wCode + ":" + warehouse.Name;
                    if (AddGrid1.IsVisible)
                    {
                        WorkNoEntry.Text = slip.WorkNo;
                    }
                    if (AddGrid2.IsVisible)
                    {
                        OriginalNoEntry.Text = slip.OriginalNo;
                    }
                    if (AddGrid3.IsVisible)
                    {
                        OutlineEditor.Text = slip.Outline;
                    }
                    isChange = false;
                    HeaderConfirmActivation();
                }
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex, null);
        }
    }

    /// <summary>
    /// Each add button is shown only while its field's grid is hidden.
    /// </summary>
    private void ButtonRedraw()
    {
        AddButton1.IsVisible = !AddGrid1.IsVisible;
        AddButton2.IsVisible = !AddGrid2.IsVisible;
        AddButton3.IsVisible = !AddGrid3.IsVisible;
    }

    /// <summary>
    /// Checks that a destination is chosen, then writes any entry text that differs from the slip
    /// into the slip; a failed write clears that field, returns to it and rethrows. Next it builds
    /// the slip to hand on, checks the concurrent-registration rule, then either pushes the next
    /// page (Normal) or saves and pops (Edit). Any exception re-enables the footer buttons and is
    /// rethrown to the calling Operation method, which reports it.
    /// </summary>
    private void TransitionActivity()
    {
        try
        {
            //遷移前に伝票へヘッダ情報を反映する
            TransitionButtonEnabled(false);
            // Also switches to WarehouseSelect before throwing, so the user lands on the missing
            // field.
            if (warehouse == null || warehouse.Code.CodeValue == "")
            {
                WarehouseSelectActivation();
                throw new Exception(MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.NOT_SELECTED_SHIPMENT_WAREHOUSE.ToString());
            }
            if (AddGrid1.IsVisible && slip.WorkNo != WorkNoEntry.Text)
            {
                try
                {
                    slip.WorkNo = WorkNoEntry.Text;
                }
                catch (Exception)
                {
                    WorkNoDispClear();
                    WorkNoInputActivation();
                    throw;
                }
            }
            if (AddGrid2.IsVisible && slip.OriginalNo != OriginalNoEntry.Text)
            {
                try
                {
                    slip.OriginalNo = OriginalNoEntry.Text;
                }
                catch (Exception)
                {
                    OriginalNoDispClear();
                    OriginalNoInputActivation();
                    throw;
                }
            }
            if (AddGrid3.IsVisible && slip.Outline != OutlineEditor.Text)
            {
                try
                {
                    slip.Outline = OutlineEditor.Text;
                }
                catch (Exception)
                {
                    OutlineDispClear();
                    OutlineInputActivation();
                    throw;
                }
            }
            vmodel.BeepOK();
            ShipmentResultSlip wSlip;
            if (operatingMode == Mode.Normal)
            {
                // Normal mode fetches a new initial slip each time, so the header fields below are
                // copied onto it. In Edit mode wSlip is this.slip itself, and those copies change
                // nothing.
                wSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
            }
            else
            {
                wSlip = this.slip;
            }
            wSlip.SlipType = ShipmentResultSlipType.WarehouseTransfer;
            if (warehouse != null && warehouse.Code.CodeValue != "")
            {
                wSlip.TargetWarehouse = warehouse;
                // When concurrent registration applies to this warehouse pair,
                // CanRegisterWithArrival must also pass, or UNAUTHORIZED_REGIST_SHIPMENT_WAREHOUSE
                // is thrown before anything is stored or navigated.
                if (ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, warehouse) == true)
                {
                    if (ShipmentResultSlip.CanRegisterWithArrival(vmodel.LoginStatus, vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, warehouse, (Account)null) == false)
                    {
                        throw new Exception(MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNAUTHORIZED_REGIST_SHIPMENT_WAREHOUSE.ToString());
                    }
                }
            }
            // Only non-empty values are copied, so an empty field leaves whatever the fetched slip
            // already holds.
            if (slip.WorkNo != "")
            {
                wSlip.WorkNo = slip.WorkNo;
            }
            if (slip.OriginalNo != "")
            {
                wSlip.OriginalNo = slip.OriginalNo;
            }
            if (slip.Outline != "")
            {
                wSlip.Outline = slip.Outline;
            }
            if (operatingMode == Mode.Normal)
            {
                // The callback skips its reset when an auto-logout has happened. Otherwise it
                // reloads field visibility from Preferences before InitDispClear and
                // InitActivation, because both read that visibility.
                vmodel.SlipDict["Q_ShipmentSlip"] = wSlip;
                Action action = () =>
                {
                    if (AutoLogoutManager.IsAutoLogOut)
                    {
                        return;
                    }
                    LoadDisplayItems();//表示項目入力設定
                    InitDispClear();
                    InitActivation();

                };
                // The push is queued on the main thread, so SaveDisplayItems and
                // IsEnabledNextEvent below run before the next page appears. OnPageResult is
                // assigned after PushAsync finishes.
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        ShipmentWarehousePage warehousePage = new ShipmentWarehousePage();
                        await Navigation.PushAsync(warehousePage, false);
                        warehousePage.OnPageResult = action;
                        // The footer buttons stay disabled for one second after the push, then are
                        // re-enabled on the main thread.
                        await Task.Delay(1000).ContinueWith(_ =>
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                TransitionButtonEnabled(true);
                            });
                        });
                    });
                });
            }
            else
            {
                // The header is sent to the server only when the slip already has detail lines;
                // otherwise the change is only stored in SlipDict for the caller.
                if (wSlip.Details.Count > 0)
                {
                    ZSAPIAccess.Shipment_ResultUpdateHeader_Mobile(vmodel.LoginStatus, wSlip);
                }
                vmodel.SlipDict["Q_ShipmentSlip"] = wSlip;
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        PopAsync();
                        TransitionButtonEnabled(true);
                    });
                });
            }
            // Stores the current field visibility so the next visit shows the same optional
            // fields.
            SaveDisplayItems();//表示項目入力設定
            vcHelper.IsEnabledNextEvent(true);
        }
        catch (Exception)
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }
    /// <summary>
    /// Unsubscribes from the shared view model and unloads the helper before the pop.
    /// Navigation.PopAsync is not awaited, so in Edit mode OnPageResult runs as soon as the pop has
    /// started.
    /// </summary>
    private void PopAsync()
    {
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        if (operatingMode == Mode.Edit)
        {
            OnPageResult?.Invoke();
        }
    }
    /// <summary>
    /// Each key defaults to false, so optional fields are hidden until they have been saved as
    /// shown. The "== true ? true : false" gives the stored value unchanged.
    /// </summary>
    private void LoadDisplayItems()
    {
        AddGrid1.IsVisible = Microsoft.Maui.Storage.Preferences.Get($"SettingsDisplayItemShipmentWarehouseWorkNo",
               false) == true ? true : false;
        AddGrid2.IsVisible = Microsoft.Maui.Storage.Preferences.Get($"SettingsDisplayItemShipmentWarehouseOriginalNo",
               false) == true ? true : false;
        AddGrid3.IsVisible = Microsoft.Maui.Storage.Preferences.Get($"SettingsDisplayItemShipmentWarehouseOutline",
               false) == true ? true : false;
        ButtonRedraw();
    }
    /// <summary>
    /// Uses the same keys LoadDisplayItems reads; TransitionActivity calls it only after a
    /// successful confirm.
    /// </summary>
    private void SaveDisplayItems()
    {
        Microsoft.Maui.Storage.Preferences.Set("SettingsDisplayItemShipmentWarehouseWorkNo", AddGrid1.IsVisible);
        Microsoft.Maui.Storage.Preferences.Set("SettingsDisplayItemShipmentWarehouseOriginalNo", AddGrid2.IsVisible);
        Microsoft.Maui.Storage.Preferences.Set("SettingsDisplayItemShipmentWarehouseOutline", AddGrid3.IsVisible);
    }
}
