/*
 * Edits the header of a warehouse-transfer shipment slip taken from the shared DataStore under
 * "Q_Slip". A clone of the slip fills the target-warehouse text and the work number, original
 * number and outline fields, the screen opens in header confirm, and ActivityStatusUpdate routes
 * input to the operation for the current state. On transition a target warehouse is required and
 * the edited fields are written into the clone. A new initial slip fetched from the server is
 * filled with the warehouse and the non-empty text fields, checked against the
 * arrival-registration rule, and stored back under "Q_Slip" before the screen closes.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
    /// <summary>
    /// 倉庫間出荷伝票入力（修正）画面の処理を実装します。
    /// </summary>
    [Activity(Label = "",
              Theme = "@style/MainTheme",
              ScreenOrientation = ScreenOrientation.Portrait,
              WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ShipmentWarehouseHeaderEditActivity : ShipmentWarehouseHeaderActivity
    {
        protected override void ActivityInit()
        {
            base.ActivityInit();

            try
            {
                //初期表示
                backTextName = "戻る";
                InitActivation();
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }
        protected override void DispLabel()
        {
            //出荷登録メニュー
            TitleLabel.Text = "倉庫間出荷 - ヘッダ修正";
            GuidanceLabel.Visibility = ViewStates.Gone;
        }

        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // Same dispatch pattern as the shipment header screen, with warehouse selection in
                // place of customer and receiver input; the flag is cleared in finally even when
                // an operation throws.
                isActivityStatusUpdate = true;
                switch (activityStatus)
                {
                    case ActivityStatus.WarehouseSelect:
                        this.WarehouseSelectOperation(element);
                        break;
                    case ActivityStatus.WorkNoInput:
                        this.WorkNoInputOperation(element);
                        break;
                    case ActivityStatus.OriginalNoInput:
                        this.OriginalNoInputOperation(element);
                        break;
                    case ActivityStatus.OutlineInput:
                        this.OutlineInputOperation(element);
                        break;
                    case ActivityStatus.HeaderConfirm:
                        this.HeaderConfirmOperation(element);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        /// <summary>
        /// 画面を初期表示します。
        /// </summary>
        protected override void InitActivation()
        {
            try
            {
                if (Framework.Application.Instance.DataStore["Q_Slip"] != null)
                {
                    var tmp = Framework.Application.Instance.DataStore["Q_Slip"] as ShipmentResultSlip;
                    // The screen works on the result of Clone. A missing entry throws ERR20400,
                    // and a stored value of another type makes the cast null so Clone throws. Both
                    // cases land in the catch, which falls back to warehouse selection.
                    slip = tmp.Clone() as ShipmentResultSlip;

                    //倉庫間出荷倉庫情報の設定
                    warehouse = slip?.TargetWarehouse;
                    // warehouse is null when the slip has no target warehouse; code is then null
                    // and the spinner shows the prompt. With code "W01" and name "Main" it shows
                    // "W01:Main".
                    string code = warehouse?.Code.CodeValue;
                    WarehouseSpinner.Text = string.IsNullOrEmpty(code) ? "出荷先を選択してください" : code + ":" + warehouse.Name;

                    //工事NO.を表示
                    if (AddGridLayout1.Visibility == ViewStates.Visible)
                    {
                        // Here the optional rows are numbered differently: AddGridLayout1, 2 and 3
                        // hold work number, original number and outline.
                        WorkNoEdit.Text = slip.WorkNo;
                    }

                    //原番を表示
                    if (AddGridLayout2.Visibility == ViewStates.Visible)
                    {
                        OriginalNoEdit.Text = slip.OriginalNo;
                    }

                    //概略名を表示
                    if (AddGridLayout3.Visibility == ViewStates.Visible)
                    {
                        OutlineEdit.Text = slip.Outline;
                    }

                    //データに変更ありをクリア
                    isChange = false;
                    // Loaded values are not treated as changes, and the screen opens in header
                    // confirm.
                    HeaderConfirmActivation();

                }
                else
                {
                    throw new Exception(ErrInfo.ErrCode.ERR20400.ToString());
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
                WarehouseSelectActivation();
            }
        }

        /// <summary>
        /// 次のActivityへ遷移します。
        /// </summary>
        protected override void TransitionActivity()
        {
            //倉庫情報チェック
            if (this.warehouse == null || this.warehouse.Code.CodeValue == "")
            {
                // A transfer needs a target warehouse. With none, or an empty code, input returns
                // to warehouse selection and ERR20378 is raised before any field is written.
                WarehouseSelectActivation();
                throw new Exception(ErrInfo.ErrCode.ERR20378.ToString());
            }

            //工事NO
            if (slip.WorkNo != WorkNoEdit.Text)
            {
                // Unlike the shipment header screen, these fields are compared without checking
                // row visibility. A failing assignment clears that field, returns input to it and
                // rethrows, which stops the transition.
                try
                {
                    slip.WorkNo = WorkNoEdit.Text;
                }
                catch (Exception ex)
                {
                    WorkNoDispClear();
                    WorkNoInputActivation();
                    throw ex;
                }
            }

            //原番
            if (slip.OriginalNo != OriginalNoEdit.Text)
            {
                try
                {
                    slip.OriginalNo = OriginalNoEdit.Text;
                }
                catch (Exception ex)
                {
                    OriginalNoDispClear();
                    OriginalNoInputActivation();
                    throw ex;
                }
            }

            //概略名
            if (slip.Outline != OutlineEdit.Text)
            {
                try
                {
                    slip.Outline = OutlineEdit.Text;
                }
                catch (Exception ex)
                {
                    OutlineDispClear();
                    OutlineInputActivation();
                    throw ex;
                }
            }

            // Everything after the beep builds the stored slip from a new initial slip fetched
            // from the server and set to WarehouseTransfer. Only the target warehouse and the
            // non-empty work number, original number and outline come from the loaded clone, so
            // its other contents, such as Details, are not carried over.
            DeviceService.Instance.BeepOK();

            //その他項目を引き継かないよう、倉庫間出荷で登録できる項目のみで再構築する
            var tmpslip = ZSAPIAccess.Shipment_ResultGetInitialSlip(helper.LoginStatus, ResultInputMethod.Mobile);

            //倉庫間出荷伝票取引区分を設定
            tmpslip.SlipType = ShipmentResultSlipType.WarehouseTransfer;

            //出荷先倉庫
            if (warehouse != null && warehouse.Code.CodeValue != "")
            {
                // When concurrent arrival registration is enabled for the login warehouse and this
                // target, CanRegisterWithArrival must also pass; otherwise ERR20307 is raised and
                // nothing is stored.
                tmpslip.TargetWarehouse = warehouse;
                //出荷先倉庫で入荷登録を行う設定がされている場合、登録権限と倉庫設定をチェックし、登録できない場合はエラー。
                if (ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(helper.SystemSettings, helper.LoginStatus.Warehouse, warehouse)
                    && !ShipmentResultSlip.CanRegisterWithArrival(helper.LoginStatus, helper.SystemSettings, helper.LoginStatus.Warehouse, warehouse, null))
                {
                    throw new Exception(ErrInfo.ErrCode.ERR20307.ToString());
                }
            }

            //工事NO
            if (this.slip.WorkNo != "")
            {
                // Empty values are not copied, so an empty field keeps whatever the initial slip
                // holds; the same applies to original number and outline.
                tmpslip.WorkNo = this.slip.WorkNo;
            }

            //原番
            if (this.slip.OriginalNo != "")
            {
                tmpslip.OriginalNo = this.slip.OriginalNo;
            }

            //概略名
            if (this.slip.Outline != "")
            {
                tmpslip.Outline = this.slip.Outline;
            }

            // Replaces the "Q_Slip" entry with the rebuilt slip; unlike the shipment header
            // screen, no server header update is made here.
            Framework.Application.Instance.DataStore["Q_Slip"] = tmpslip;

            this.SaveDisplayItems();
            isEnabledNextEvent(true);
            this.Finish();
        }

        // ダイアログやほかの処理から返ってきた時に呼び出される。
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                // Only base handling and the settings check run; this screen applies no search
                // results here.
                base.OnActivityResult(requestCode, resultCode, data);

                if (helper.SystemSettings == null) return;

            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
    }
}
