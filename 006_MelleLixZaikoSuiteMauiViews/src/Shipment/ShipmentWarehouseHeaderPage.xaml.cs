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
using BRLMPrinterKit;
using MelleLix.ZaikoSuite.DataModel;
using DataModelCode = MelleLix.ZaikoSuite.DataModel.Code.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Framework.Definition;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentWarehouseHeaderPage : ContentPage, IBasePage
{
	private VCHelper vcHelper;
	private PlatformService ps;
	private CommonViewModel vmodel;
	private bool isLoaded;

	public enum Mode { Normal, Edit };
	private Mode operatingMode;
	private PageStatus pageStatus;
	private bool isChange;
	private Warehouse warehouse;

	private string backTextName = "メニュー";
	private List<Warehouse> warehouseList = new List<Warehouse>();

	private ShipmentResultSlip slip = new ShipmentResultSlip();

	public Action OnPageResult { get; set; }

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

				// Loaded can fire again when the page is shown again; setup, handler wiring and
				// the warehouse fetch happen only the first time, and later loads only restore
				// control states for the current status. The styling above is reapplied on every
				// load.
				if (!isLoaded)
				{
					SetUIItems();
					SetEventHandler();
					vcHelper.ViewLoaded();

					// The grid spans the window less a 4-unit margin on each side; Window is only
					// set once the page is attached, which is why this runs in Loaded rather than
					// the constructor.
					AddGridLayout.WidthRequest = Window.Width - 8;

					var baseSize = (int)vmodel.GetResourceDictionaryStyles("TextSize_Medium") + 2;
					var buttonPadding = ((int)vmodel.GetResourceDictionaryStyles("Text_Padding_Horizontal")
						* 2) + 24 + 5 + 1;
					// Width grows with label length: with a medium text size of 14 and a
					// horizontal padding of 10, baseSize is 16 and buttonPadding is 50, so a
					// four-character label asks for 114. SetUIItems must run first so the Text is
					// already the item name.
					AddButton1.WidthRequest = AddButton1.Text.Length * baseSize + buttonPadding;
					AddButton2.WidthRequest = AddButton2.Text.Length * baseSize + buttonPadding;
					AddButton3.WidthRequest = AddButton3.Text.Length * baseSize + buttonPadding;

					InitActivation();

					if (operatingMode == Mode.Normal)
					{
						// Only a new shipment opens the destination list straight away; Edit mode
						// starts from the existing header.
						WarehoseList_Show();
					}

					isLoaded = true;
				}
				else
				{
					EnableControls(pageStatus);
				}
			}
			catch (Exception ex) { vcHelper.ExceptionHandling(ex, () => PopAsync()); }
		};
	}

	private void Vmodel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		var currentPage = Application.Current.MainPage as AppShell;
		// The view model is a shared singleton, so every page that subscribed sees each change;
		// this guard lets only the visible, fully loaded page react to function keys and scanner
		// data.
		if (currentPage != null && currentPage.CurrentPage == this && isLoaded)
		{
			switch (e.PropertyName)
			{
				case "FunctionKey":
					switch (vmodel.FunctionKey)
					{
						case "F1":
							// A function key acts only when its footer button is visible, so keys
							// follow the same rules as taps for the current status.
							if (BackButton.IsVisible)
							{
								BackButton_Clicked(null, null);
								// The soft keyboard is hidden after the action, using whichever
								// input the new status selects.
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

				case "CompletedKeyData":
					PageStatusUpdate("EL_InputCompleted");
					break;

				default:
					break;
			}
		}
	}

	/// <summary>
	/// Returns null for any status without its own input, so callers must allow for no current
	/// input.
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
	/// Tells the scanner which field the scanned code is meant for; statuses without a scannable
	/// field, including warehouse selection, fall back to Default.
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
		WorkNoTitleLabel.Text = ItemName.Instance[Items.WorkNo];
		OriginalNoTitleLabel.Text = ItemName.Instance[Items.OriginalNo];
		OutlineTitleLabel.Text = ItemName.Instance[Items.Outline];

		AddButton1.Text = ItemName.Instance[Items.WorkNo];
		AddButton2.Text = ItemName.Instance[Items.OriginalNo];
		AddButton3.Text = ItemName.Instance[Items.Outline];

		backTextName = operatingMode == Mode.Normal ? "メニュー" : "戻る";

		GuidanceLabel.IsVisible = operatingMode == Mode.Normal;

		List<Warehouse> warehouseListAll = ZSAPIAccess.Warehouse_GetList(vmodel.LoginStatus, false, false);
		// A single warehouse leaves no destination to ship to, so the page stops with an error
		// that the Loaded handler passes to ExceptionHandling, which then closes the page.
		if (warehouseListAll.Count == 1) throw new Exception(ErrInfo.ErrCode.SINGLE_WAREHOUSE_S.ToString());
		foreach (Warehouse warehouse in warehouseListAll)
		{
			// The login warehouse is the shipping source, so it is left out of the destination
			// choices.
			if (warehouse.WarehouseCode.CodeValue != vmodel.LoginStatus.Warehouse.Code.CodeValue)
			{
				warehouseList.Add(warehouse);
			}
		}

		// The list must be filled before the display items are loaded.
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
			entry.TextChanged += (object? sender, TextChangedEventArgs e) =>
			{
				// Text set by the page itself during a status update must not count as user input,
				// or the status would change again in the middle of the update.
				if (!vcHelper.isPageStatusUpdate)
				{
					PageStatusUpdate("EL_TextChange"); // 文字入力があればベースにそのことを通知する
				}
			};
		}

		WorkNoScanImageButton.Clicked += ScanButton_Clicked;
		OriginalNoScanImageButton.Clicked += ScanButton_Clicked;
		OutlineScanImageButton.Clicked += ScanButton_Clicked;

		BackButton.Clicked += BackButton_Clicked;
		SwitchButton.Clicked += SwitchButton_Clicked;
		SkipButton.Clicked += SkipButton_Clicked;
		FixButton.Clicked += FixButton_Clicked;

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

		var warehouseTapped = new TapGestureRecognizer();
		warehouseTapped.Tapped += Spinner_Click;
		// Tapping the text and pressing the change button both open the same list.
		WarehouseSpinner.GestureRecognizers.Add(warehouseTapped);   // 文字部分のイベント
		WarehouseChangeImageButton.Clicked += Spinner_Click;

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

		AddButton1.Clicked += AddButton_Clicked;
		AddButton2.Clicked += AddButton_Clicked;
		AddButton3.Clicked += AddButton_Clicked;

		WorkNoRemoveImageButton.Clicked += RemoveButton_Clicked;
		OriginalNoRemoveImageButton.Clicked += RemoveButton_Clicked;
		OutlineRemoveImageButton.Clicked += RemoveButton_Clicked;

		var backgroundTapped = new TapGestureRecognizer();      // キーボードを消す必要があるので
		backgroundTapped.Tapped += background_Tapped;
		HeaderStack.GestureRecognizers.Add(backgroundTapped);
		// The same recognizer is shared by both stacks so a tap outside the inputs always closes
		// the keyboard.
		DetailStack.GestureRecognizers.Add(backgroundTapped);  // 文字部分以外のイベント
	}

}
