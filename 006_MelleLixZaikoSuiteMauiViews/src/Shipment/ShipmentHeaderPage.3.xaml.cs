using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Info;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Query;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MemoryToolkit.Maui;
using Microsoft.Extensions.DependencyInjection;

//-------------------------------------------------------------------------------------------------
// 名称 : MelleLix.ZaikoSuite.Maui.Views.ShipmentHeaderPage
// 説明 : 出荷登録/返品登録のヘッダデータを登録するページ
//-------------------------------------------------------------------------------------------------
namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentHeaderPage : ContentPage, IBasePage
{
	/// <summary>クリア</summary>
	private void InitDispClear()
	{
		// Dropping the stored slip first means a later InitActivation in edit mode finds nothing
		// to load, and a fresh slip replaces any customer or receiver kept from the last entry.
		vmodel.SlipDict["Q_ShipmentSlip"] = null;
		slip = new ShipmentResultSlip();
		isChange = false;

		CustomerDispClear(true);
		// Only the optional fields whose grids are shown are cleared; hidden grids keep their
		// entry text.
		if (AddGrid1.IsVisible)
		{
			ReceiverDispClear(true);
		}
		if (AddGrid2.IsVisible)
		{
			WorkNoDispClear();
		}
		if (AddGrid3.IsVisible)
		{
			OriginalNoDispClear();
		}
		if (AddGrid4.IsVisible)
		{
			OutlineDispClear();
		}
	}

	/// <summary>出荷先のクリアキーまたは入力-クリアボタン押下の確認</summary>
	/// <param name="isBeep">Beepを使用せさせるかどうか</param>
	private void ConfirmCustomerClear(bool isBeep = false)
	{
		// A confirmation is asked only when a customer code, name or free-typed name was already
		// accepted; an empty field is cleared at once without a prompt.
		if ((customerCode_BAK != "") || (customerName_BAK != "") || (customerRegist_BAK != ""))
		{
			vcHelper.ShowWarningMessage("確認", "出荷先をクリアしますか？", () =>
			{
				CustomerClearButton.IsVisible = false;
				CustomerDispClear(true);
				NextActivation(PageStatus.CustomerInput, false);
			}, () => { }, "はい", "いいえ");
		}
		else
		{
			// The OK beep is skipped when the clear came from a scan, so one action never beeps
			// twice.
			if (!vcHelper.scanned && isBeep)
			{
				vmodel.BeepOK();
			}
			CustomerDispClear(false);
			NextActivation(PageStatus.CustomerInput, false);
		}
	}

	/// <summary>直送先のクリアキーまたは入力-クリアボタン押下の確認</summary>
	/// <param name="isBeep">Beepを使用せさせるかどうか</param>
	private void ConfirmReceiverClear(bool isBeep = false)
	{
		// Same rule as the customer clear: prompt only when a receiver value was already accepted.
		if ((receiverCode_BAK != "") || (receiverName_BAK != "") || (receiverRegist_BAK != ""))
		{
			vcHelper.ShowWarningMessage("確認", "直送先をクリアしますか？", () =>
			{
				ReceiverClearButton.IsVisible = false;
				ReceiverDispClear(true);
				NextActivation(PageStatus.ReceiverInput, false);
			}, () => { }, "はい", "いいえ");
		}
		else
		{
			if (!vcHelper.scanned && isBeep)
			{
				vmodel.BeepOK();
			}
			ReceiverDispClear(false);
			NextActivation(PageStatus.ReceiverInput, false);
		}
	}

	/// <summary>指定した画面状態の時、有効にするコントロールを設定する </summary>
	/// <param name="status">画面状態</param>
	private void EnableControls(PageStatus status)
	{
		// 入力モードを表示
		CustomerDisplayLabel.Text = CustomerEntry.Text;
		// The display labels copy the entries before visibility changes, so the field leaving
		// input mode shows what was typed; the partner labels are overwritten below from the slip.
		ReceiverDisplayLabel.Text = ReceiverEntry.Text;
		WorkNoDisplayLabel.Text = WorkNoEntry.Text;
		OriginalNoDisplayLabel.Text = OriginalNoEntry.Text;
		OutlineDisplayLabel.Text = OutlineEditor.Text;

		CustomerEntry.IsVisible = status == PageStatus.CustomerInput;
		CustomerDisplayLabel.IsVisible = !(status == PageStatus.CustomerInput);
		CustomerInputModeLabel.IsVisible = status == PageStatus.CustomerInput;
		ReceiverEntry.IsVisible = status == PageStatus.ReceiverInput;
		ReceiverDisplayLabel.IsVisible = !(status == PageStatus.ReceiverInput);
		ReceiverInputModeLabel.IsVisible = status == PageStatus.ReceiverInput;
		WorkNoEntry.IsVisible = status == PageStatus.WorkNoInput;
		WorkNoDisplayLabel.IsVisible = !(status == PageStatus.WorkNoInput);
		OriginalNoEntry.IsVisible = status == PageStatus.OriginalNoInput;
		OriginalNoDisplayLabel.IsVisible = !(status == PageStatus.OriginalNoInput);
		OutlineEditor.IsVisible = status == PageStatus.OutlineInput;
		OutlineDisplayLabel.IsVisible = !(status == PageStatus.OutlineInput);

		ReceiverRemoveButton.IsVisible = status != PageStatus.ReceiverInput;
		WorkNoRemoveButton.IsVisible = status != PageStatus.WorkNoInput;
		OriginalNoRemoveButton.IsVisible = status != PageStatus.OriginalNoInput;
		OutlineRemoveButton.IsVisible = status != PageStatus.OutlineInput;

		// 名前表示
		if (status != PageStatus.CustomerInput)
		{
			CustomerNameLabel.IsVisible = true;
			CustomerClearButton.IsVisible = false;

			// In code or name-search mode the label shows the code and the name line shows the
			// master name; for a free-typed name the name itself goes in the label and the name
			// line stays empty.
			if ((customerInputMode == PartnerInputMode.Code) || (customerInputMode == PartnerInputMode.Name))
			{
				CustomerDisplayLabel.Text = slip.Customer.Code.CodeValue;
				CustomerNameLabel.Text = slip.Customer.ShortNameOrCombinedName;
			}
			else
			{
				CustomerDisplayLabel.Text = slip.Customer.ShortNameOrCombinedName;
				CustomerNameLabel.Text = "";
			}
		}
		else
		{
			CustomerNameLabel.IsVisible = false;
			DispCustomer(true);
		}

		if (status != PageStatus.ReceiverInput)
		{
			ReceiverNameLabel.IsVisible = true;
			ReceiverClearButton.IsVisible = false;

			if ((receiverInputMode == PartnerInputMode.Code) || (receiverInputMode == PartnerInputMode.Name))
			{
				ReceiverDisplayLabel.Text = slip.Receiver.Code.CodeValue;
				ReceiverNameLabel.Text = slip.Receiver.ShortNameOrCombinedName;
			}
			else
			{
				ReceiverDisplayLabel.Text = slip.Receiver.ShortNameOrCombinedName;
				ReceiverNameLabel.Text = "";
			}
		}
		else
		{
			ReceiverNameLabel.IsVisible = false;
			DispReceiver(false);
		}

		// ボタン表示
		if (vmodel.ScanButtonOff)
		{
			// スキャンボタン＆アイコン
			CustomerScanButton.IsVisible = false;
			ReceiverScanButton.IsVisible = false;
			WorkNoScanButton.IsVisible = false;
			OriginalNoScanButton.IsVisible = false;
			OutlineScanButton.IsVisible = false;
		}
		else
		{
			// スキャンボタン＆アイコン
			CustomerScanButton.IsVisible = status == PageStatus.CustomerInput;
			ReceiverScanButton.IsVisible = status == PageStatus.ReceiverInput;
			WorkNoScanButton.IsVisible = status == PageStatus.WorkNoInput;
			OriginalNoScanButton.IsVisible = status == PageStatus.OriginalNoInput;
			OutlineScanButton.IsVisible = status == PageStatus.OutlineInput;
		}

		// 戻るボタン、決定ボタン
		BackLabel.Text = backTextName;
		FixLabel.Text = "決定";

		// 入力欄切りかえボタン
		InputSwitchButton.IsVisible = status == PageStatus.CustomerInput;
		InputSwitchButton2.IsVisible = status == PageStatus.ReceiverInput;

		//切り替えボタンは常に非表示
		SwitchButton.IsVisible = SwitchLabel.IsVisible = false;
		// From the customer step Skip appears only if some optional grid is shown, since with no
		// other field there is nothing to move to.
		if (status == PageStatus.CustomerInput)
		{
			//出荷先の時
			if (AddGrid1.IsVisible || AddGrid2.IsVisible || AddGrid3.IsVisible || AddGrid4.IsVisible)
			{
				//いずれかのコントロールが表示されているとき
				SkipButton.IsVisible = SkipLabel.IsVisible = true;
			}
			else
			{
				//いずれのコントロールも非表示のとき
				SkipButton.IsVisible = SkipLabel.IsVisible = false;
			}
		}
		else if (status == PageStatus.ReceiverInput)
		{
			//直送先の時は飛ばす
			SkipButton.IsVisible = SkipLabel.IsVisible = true;
		}
		else
		{
			SkipButton.IsVisible = SkipLabel.IsVisible = true;
		}

		//フッターモードの切替
		var entry = GetCurrentEntry();
		// The footer menu is set only when an input control is current; with no current entry the
		// footer stays as it was.
		if (entry != null)
		{
			ps.SetFooterManu(entry, FooterMenuType.Menu,
				leftBtn: SwitchButton.IsVisible ? FooterMenuType.Switch : FooterMenuType.None,//切替
				rightBtn: SkipButton.IsVisible ? FooterMenuType.Skip : FooterMenuType.None,//飛ばす
				bottomBtn: FixButton.IsVisible ? FooterMenuType.Cancel + FooterMenuType.Fix : FooterMenuType.None//決定 + 戻る
			);
		}
	}

	/// <summary>初期表示時の画面設定 </summary>
	private void InitActivation()
	{
		try
		{
			if (operatingMode == Mode.Normal)
			{
				//通常
				if (!string.IsNullOrEmpty(initialCustomerCode))
				{
					// The saved initial customer must exist in the master; a missing one throws
					// and the catch below falls back to empty customer input.
					var customerSearch = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(initialCustomerCode));

					if (customerSearch == null) throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_CUSTOMER.ToString());

					CustomerInputProcess(initialCustomerCode, scan: true);
					// Loading the preset customer is not a user edit, so the change flag is reset
					// after it.
					isChange = false;
				}
				else
				{
					CustomerInputActivation();
				}
			}
			else
			{
				//変更
				if (vmodel.SlipDict["Q_ShipmentSlip"] != null)
				{
					var resultSlip = vmodel.SlipDict["Q_ShipmentSlip"] as ShipmentResultSlip;
					// Editing works on a clone, so leaving without confirming leaves the stored
					// slip untouched until it is written back on confirm.
					slip = resultSlip.Clone() as ShipmentResultSlip;

					//出荷先
					if (slip.Customer.Code.CodeValue != "")
					{
						customerInputMode = PartnerInputMode.Code;
						CustomerEntry.Text = slip.Customer.Code.CodeValue;
						customerCode_BAK = slip.Customer.Code.CodeValue;
						customerName_BAK = slip.Customer.ShortNameOrCombinedName;
						customerRegist_BAK = "";
					}
					else if (slip.Customer.ShortNameOrCombinedName != "")
					{
						customerInputMode = PartnerInputMode.NameRegist;
						CustomerEntry.Text = slip.Customer.ShortNameOrCombinedName;
						customerCode_BAK = "";
						customerName_BAK = "";
						customerRegist_BAK = slip.Customer.ShortNameOrCombinedName;
					}
					else 
					{
						// With neither code nor name the field starts empty in code mode, and no
						// saved values mean a later clear needs no confirmation.
						customerInputMode = PartnerInputMode.Code;
					}

					//直送先
					if (AddGrid1.IsVisible)
					{
						if (slip.Receiver.Code.CodeValue != "")
						{
							receiverInputMode = PartnerInputMode.Code;
							ReceiverEntry.Text = slip.Receiver.Code.CodeValue;
							receiverCode_BAK = slip.Receiver.Code.CodeValue;
							receiverName_BAK = slip.Receiver.ShortNameOrCombinedName;
							receiverRegist_BAK = "";
						}
						else if (slip.Receiver.ShortNameOrCombinedName != "")
						{
							receiverInputMode = PartnerInputMode.NameRegist;
							ReceiverEntry.Text = slip.Receiver.ShortNameOrCombinedName;
							receiverCode_BAK = "";
							receiverName_BAK = "";
							receiverRegist_BAK = slip.Receiver.ShortNameOrCombinedName;
						}
						else
						{
							receiverInputMode = PartnerInputMode.Code;
						}
					}

					//作業No
					if (AddGrid2.IsVisible) WorkNoEntry.Text = slip.WorkNo;
					//原票No
					if (AddGrid3.IsVisible) OriginalNoEntry.Text = slip.OriginalNo;
					//摘要欄
					if (AddGrid4.IsVisible) OutlineEditor.Text = slip.Outline;

					isChange = false;
					HeaderConfirmActivation();
				}
			}
		}
		catch (Exception ex)
		{
			vcHelper.ExceptionHandling(ex);
			CustomerInputActivation();
		}
	}

	/// <summary>追加ボタンの表示設定 </summary>
	private void ButtonRedraw()
	{
		AddButton1.IsVisible = !AddGrid1.IsVisible;
		AddButton2.IsVisible = !AddGrid2.IsVisible;
		AddButton3.IsVisible = !AddGrid3.IsVisible;
		AddButton4.IsVisible = !AddGrid4.IsVisible;
	}

	/// <summary>決定ボタン押下時 </summary>
	private void TransitionActivity()
	{
		try
		{
			TransitionButtonEnabled(false);

			//数値として検索できる場合
			if (CustomerSearch())
			{
				TransitionButtonEnabled(true);
				return;
			}

			//数値として検索できる場合
			if (ReceiverSearch())
			{
				TransitionButtonEnabled(true);
				return;
			}

			//作業No
			if (slip.WorkNo != WorkNoEntry.Text)
			{
				try
				{
					// A setter that rejects the value throws; the field is cleared and reopened
					// for input before the error goes up to the caller.
					slip.WorkNo = WorkNoEntry.Text;
				}
				catch (Exception)
				{
					WorkNoDispClear();
					WorkNoInputActivation();
					throw;
				}
			}

			//原票No
			if (slip.OriginalNo != OriginalNoEntry.Text)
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

			//摘要欄
			if (slip.Outline != OutlineEditor.Text)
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

			try
			{
				// The customer and receiver must be related; on failure input goes back to the
				// customer field.
				CommonFunc.CheckRelatedCustomer(slip.Customer, slip.Receiver);
			}
			catch (Exception)
			{
				CustomerInputActivation();
				throw;
			}

			//ヘッダーヘッド情報をマスタから取得しスリップにセットする
			vmodel.BeepOK();
			ShipmentResultSlip newSlip;
			if (operatingMode == Mode.Normal)
			{
				// In normal mode a new slip comes from the server; in edit mode the working slip
				// is reused, so the copies below change it in place.
				newSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.ApplyQuantity);
			}
			else
			{
				//ヘッダ部を変更するよ
				newSlip = slip;
			}
			newSlip.SlipType = (ShipmentResultSlipType)slipType;

			//出荷先
			if (slip.Customer != null)
			{
				// Empty values never overwrite what the new slip already holds, so the server's
				// initial values stay when a field is left blank.
				if ((slip.Customer.Code.CodeValue != "") || (slip.Customer.ShortNameOrCombinedName != ""))
				{
					newSlip.Customer = slip.Customer;
				}
			}

			//直送先
			if (slip.Receiver != null)
			{
				if ((slip.Receiver.Code.CodeValue != "") || (slip.Receiver.ShortNameOrCombinedName != ""))
				{
					newSlip.Receiver = slip.Receiver;
				}
			}

			//作業No
			if (slip.WorkNo != "")
			{
				newSlip.WorkNo = slip.WorkNo;
			}

			//原票No
			if (slip.OriginalNo != "")
			{
				newSlip.OriginalNo = slip.OriginalNo;
			}

			//摘要欄
			if (slip.Outline != "")
			{
				newSlip.Outline = slip.Outline;
			}

			if (operatingMode == Mode.Normal)
			{
				//通常
				vmodel.SlipDict["Q_ShipmentSlip"] = newSlip;
				Action onPageResult = () =>
				{
					// When the app is logging out on timeout the page is not reloaded after the
					// line-entry page returns.
					if (AutoLogoutManager.IsAutoLogOut) return; //タイムアウト中

					LoadDisplayItems();
					InitDispClear();
					InitActivation();
				};

				// A slip type of 2 opens return entry; any other value opens shipment entry.
				if (slipType == 2)
				{
					//返品登録へ
					Task.Run(() => MainThread.BeginInvokeOnMainThread(async () =>
					{
						var page = new ShipmentReturnPage();
						await Navigation.PushAsync(page, false);
						page.OnPageResult = onPageResult;//戻ってきたときの処理を登録
						// The confirm button stays off for a second after the push, so a slow
						// screen cannot take a second tap and push the page twice.
						await Task.Delay(1000).ContinueWith(_ =>//画面が重い、反応が遅い（２回反応する）のに対応するやっつけ対応
							MainThread.BeginInvokeOnMainThread(
								() => TransitionButtonEnabled(true)
							)
						);
					}));
				}
				else
				{
					//出荷登録へ
					Task.Run(() => MainThread.BeginInvokeOnMainThread(async () =>
					{
						//数量カウントアップの設定がを参照し、表示する画面を決める
						if (
							//設定で決められていて
							vmodel.SystemSettings.QuantityCountUpShipmentResult &&
							//OpeLocationMstで決められている
							CommonFunc.IsEnabledQuantityCountUp(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
						   )
						{
							var page = new ShipmentResultPage2();
							await Navigation.PushAsync(page, false);
							page.OnPageResult = onPageResult;//戻ってきたときの処理を登録
						}
						else
						{
							var page = new ShipmentResultPage();
							await Navigation.PushAsync(page, false);
							page.OnPageResult = onPageResult;//戻ってきたときの処理を登録
						}

						await Task.Delay(1000).ContinueWith(_ =>//画面が重い、反応が遅い（２回反応する）のに対応するやっつけ対応
							MainThread.BeginInvokeOnMainThread(
								() => TransitionButtonEnabled(true)
							)
						);
					}));
				}
			}
			else
			{
				//ヘッダー部のみ変更
				if (isQuantityCountUp == false)
				{
					//通常
					if (newSlip.Details.Count > 0)
					{
						ZSAPIAccess.Shipment_ResultUpdateHeader_Mobile(vmodel.LoginStatus, newSlip);
					}
				}
				vmodel.SlipDict["Q_ShipmentSlip"] = newSlip;

				// 前画面へ戻る
				Task.Run(() => MainThread.BeginInvokeOnMainThread(() =>
				{
					PopAsync();
					TransitionButtonEnabled(true);
				}));
			}

			// Which optional grids are shown is saved per slip type each time the header is
			// confirmed.
			SaveDisplayItems();
			vcHelper.IsEnabledNextEvent(true);
		}
		catch (Exception)
		{
			TransitionButtonEnabled(true);
			throw;
		}
	}

	/// <summary>ページをポップする。インスタンスの保存</summary>
	private void PopAsync()
	{
		// The handler is detached before popping so this page no longer reacts to view-model
		// changes once it is gone.
		vmodel.PropertyChanged -= Vmodel_PropertyChanged;
		vcHelper.ViewUnloaded();
		Navigation.PopAsync(false);
		// Only edit mode calls the result callback; in normal mode this page is the caller and
		// gets its own callback from the line-entry page.
		if (operatingMode == Mode.Edit)
			OnPageResult?.Invoke();//ページが戻る前に任意のメソッドを実行
	}

	/// <summary>表示項目を読み込む</summary>
	private void LoadDisplayItems()
	{
		if (slipType == 2)
		{
			// All optional grids default to hidden until they have been shown and saved once for
			// this slip type.
			AddGrid1.IsVisible = Preferences.Get("SettingsDisplayItemShipmentReturnReceiverCode", false) ? true : false;
			AddGrid2.IsVisible = Preferences.Get("SettingsDisplayItemShipmentReturnWorkNo", false) ? true : false;
			AddGrid3.IsVisible = Preferences.Get("SettingsDisplayItemShipmentReturnOriginalNo", false) ? true : false;
			AddGrid4.IsVisible = Preferences.Get("SettingsDisplayItemShipmentReturnOutline", false) ? true : false;
		}
		else
		{
			AddGrid1.IsVisible = Preferences.Get("SettingsDisplayItemShipmentResultReceiverCode", false) ? true : false;
			AddGrid2.IsVisible = Preferences.Get("SettingsDisplayItemShipmentResultWorkNo", false) ? true : false;
			AddGrid3.IsVisible = Preferences.Get("SettingsDisplayItemShipmentResultOriginalNo", false) ? true : false;
			AddGrid4.IsVisible = Preferences.Get("SettingsDisplayItemShipmentResultOutline", false) ? true : false;
		}

		ButtonRedraw();
	}

	/// <summary>表示項目を保存する</summary>
	private void SaveDisplayItems()
	{
		if (slipType == 2)
		{
			Preferences.Set("SettingsDisplayItemShipmentReturnReceiverCode", AddGrid1.IsVisible);
			Preferences.Set("SettingsDisplayItemShipmentReturnWorkNo", AddGrid2.IsVisible);
			Preferences.Set("SettingsDisplayItemShipmentReturnOriginalNo", AddGrid3.IsVisible);
			Preferences.Set("SettingsDisplayItemShipmentReturnOutline", AddGrid4.IsVisible);
		}
		else
		{
			Preferences.Set("SettingsDisplayItemShipmentResultReceiverCode", AddGrid1.IsVisible);
			Preferences.Set("SettingsDisplayItemShipmentResultWorkNo", AddGrid2.IsVisible);
			Preferences.Set("SettingsDisplayItemShipmentResultOriginalNo", AddGrid3.IsVisible);
			Preferences.Set("SettingsDisplayItemShipmentResultOutline", AddGrid4.IsVisible);
		}
	}
	/// <summary>初期値を読み込む</summary>
	void loadDefaultValues()
	{
		//初期出荷先
		initialCustomerCode = Preferences.Get("InitialCustomerCode", "");
	}
}
