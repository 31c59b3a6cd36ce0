/*
 * Adapts the shipment count-up input screen to arrival results by overriding its hooks for the
 * slip type, initial supplier, registration call, stock-status default, attention message and
 * slip-list mode. A private Input/Edit flag changes what happens after a line is confirmed:
 * ModifyInputActivation sets Edit, the location and article activations reset Input, and
 * NextInputActivation in Edit calls EditEnd, which clears the fields, reactivates input and opens
 * the slip list.
 */
using Android.App;
using Android.Content;
using Android.Views;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Common;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment;
using System;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival
{
	/// <summary>
	/// 入荷実績（数量カウントアップ）画面
	/// ロケーション→品目の順に読み、同じ品目・ロケーションを読むたびに数量を加算して伝票を端末内で組み立てる。
	/// 入力中の明細は一覧で削除・修正でき、登録で伝票をまとめて入荷実績に登録する。
	/// 画面は出荷入力（数量カウントアップ）と同じレイアウト・同じ操作で、伝票・仕入先・在庫状態・登録と、修正後に一覧へ戻ることが異なる。
	/// </summary>
	[Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
	public class ArrivalResultActivity2 : ShipmentResultActivity2
	{
		/// <summary>登録モード: Input は新しい明細の入力、Edit は一覧で選んだ明細の修正</summary>
		private enum Mode
		{
			Input,
			Edit
		}
		/// <summary>
		/// Read only by NextInputActivation; because EditEnd reactivates location or article input
		/// before opening the list, the flag is already back to Input when the list appears.
		/// </summary>
		private Mode operatingMode = Mode.Input;

		/// <summary>
		/// 初回の明細で作る伝票（仕入先はヘッダ画面で選んだもの、明細のみ入力では初期値の仕入先）
		/// </summary>
		protected override ResultSlip GetInitialSlip()
		{
			// Detail-only input has no header screen, so the code comes from the saved preference,
			// giving an empty string when none is stored; otherwise it is the code passed in the
			// intent.
			String supplierCode = onlyDetailInput
				? GetSharedPreferences("pref", FileCreationMode.Private).GetString("InitialSupplierCode", "")
				: Intent.GetStringExtra(Intent_SupplierCode);
			Supplier supplier = new Supplier();
			if(!String.IsNullOrEmpty(supplierCode))
			{
				// An empty code keeps the blank Supplier; a code for which the server lookup
				// returns null stops slip creation with an exception.
				supplier = ZSAPIAccess.Supplier_Select(helper.LoginStatus, new DataModel.Code.SupplierCode(supplierCode)) ?? throw new Exception("初期値の仕入先は登録されていません。");
			}
			ArrivalResultSlip slip = ZSAPIAccess.Arrival_ResultGetInitialSlip(helper.LoginStatus, ResultInputMethod.Mobile);
			slip.SlipType = ArrivalResultSlipType.Result;
			slip.Supplier = supplier;
			return slip;
		}

		/// <summary>
		/// 入荷は在庫を減らさないので、在庫チェックをせずに登録する
		/// </summary>
		protected override void RegistValidate()
		{
			RegistHT();
		}

		protected override ResultSlip NewSlip()
		{
			return new ArrivalResultSlip();
		}

		protected override void ResultAdd()
		{
			// The cast needs shipmentResultSlip to hold an ArrivalResultSlip, as NewSlip and
			// GetInitialSlip create; a slip of any other type makes it throw.
			ZSAPIAccess.Arrival_ResultAdd(helper.LoginStatus, (ArrivalResultSlip)shipmentResultSlip);
		}

		/// <summary>
		/// 状態区分の初期値
		/// </summary>
		protected override string InitialStockStatusCode => helper.SystemSettings.InitialStockStatusCode;

		protected override InputSlipListActivity.Mode SlipListMode => InputSlipListActivity.Mode.ArrivalResult;

		/// <summary>
		/// 品目の注意喚起メッセージ（入荷）。表示しない設定では空
		/// </summary>
		protected override string AttentionMessage(Article article)
		{
			return helper.SystemSettings.HT_AttentionMessageArrivalEnabled ? article.AttentionMessageArrival : "";
		}

		protected override void LocationInputActivation()
		{
			operatingMode = Mode.Input;
			base.LocationInputActivation();
		}

		protected override void ArticleInputActivation()
		{
			operatingMode = Mode.Input;
			base.ArticleInputActivation();
		}

		/// <summary>
		/// 修正中は1回の確定（または戻る）で明細一覧に戻り、入力中は次の品目へ進む
		/// </summary>
		protected override void NextInputActivation()
		{
			if(operatingMode == Mode.Edit)
			{
				EditEnd();
			}
			else
			{
				base.NextInputActivation();
			}
		}

		protected override void ModifyInputActivation()
		{
			operatingMode = Mode.Edit;	// 修正モード
			base.ModifyInputActivation();
		}

		/// <summary>
		/// 修正を終え、入力欄を空にして明細一覧に戻る
		/// </summary>
		private void EditEnd()
		{
			// Clearing before the list opens means that a return from the list starts with empty
			// article and quantity fields.
			ArticleDispClear();
			QuantityClear();
			if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
			{
				LocationInputActivation();
			}
			else
			{
				ArticleInputActivation();
			}
			InputSlipListTransition();
		}
	}
}
