using MelleLix.ZaikoSuite.DataModel.Api;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

/// <summary>
/// 検品処理基本画面
/// </summary>
public partial class ShipmentInspectionHeaderPage : ContentPage, IBasePage
{
    /// <summary>
    /// 選択した作業対象伝票の予約と検品出庫開始可能チェック
    /// </summary>
    void ReservationInspectionStartCheck()
    {
        // A null result means the reservation slip no longer exists.
        var rslip = ZSAPIAccess.ShipmentReservation_Select(vmodel.LoginStatus, slip.SlipNo);
        if (rslip == null)
        {
            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
        }
        var s = (slip as ShipmentReservationSlip);
        if (s.SlipType == ShipmentReservationSlipType.AllSelectableType
            && ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, s.TargetWarehouse) &&
            !ShipmentResultSlip.CanRegisterWithArrival(vmodel.LoginStatus, vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, s.TargetWarehouse, null))
        {
            throw new Exception(ErrInfo.ErrCode.UNAUTHORIZED_REGIST_SHIPMENT_WAREHOUSE.ToString());
        }

        // 選択した伝票へ画面切替
        slip = CommonFunc.ShipmentReservation_LocationSort(rslip);

        // 在庫不足データを全伝票から削除し、該当品目が0件となった伝票を削除する。
        UnUseItemCheck(slip);

        // The slip is re-read here, after sorting and unstockable-item removal, without forcing; a
        // non-null result whose start account differs from the login account means another user
        // began picking first.
        rslip = ZSAPIAccess.Shipment_StartPickReservation(vmodel.LoginStatus, slip.SlipNo, false);
        if(rslip != null && rslip.Inspection1StartAccount.Code.CodeValue != vmodel.LoginStatus.Account.Code.CodeValue)
        {
            // 他のユーザーが作業中
            bool force = false;
            vcHelper.ShowWarningMessageNotice("作業開始済",
                MsgInfo.MakeShipmentReservationMessage(rslip, ref force), 
                () =>
                {
				    // This callback runs only after the user confirms the warning; exceptions are
				    // caught here because they would otherwise escape outside the caller's
				    // handling.
				    try
				    {
                        // 強制開始
                        rslip = ZSAPIAccess.Shipment_StartPickReservation(vmodel.LoginStatus, slip.SlipNo, force);
                        // The slip returned by the forced start replaces the current slip, so the
                        // detail step opens on the server's state.
                        slip = rslip;

                        // 検品詳細に遷移
                        TransitionDetailActivity();
                    }
                    catch (Exception exception)
                    {
                        vcHelper.ExceptionHandling(exception);
                    }
                }, 
                () =>
                {
                    // On cancel the slip number is cleared and input is reactivated so another
                    // slip can be chosen.
                    TargetSlipNoEntry.Text = "";
                    TargetSlipNoInputActivation(false);
                }
            );
        }
        else
        {
            // 処理無し、あるいは作業開始済み（自分）に該当する伝票
            // 検品情報入力画面に遷移
            TransitionDetailActivity();
        }
        vcHelper.IsEnabledNextEvent(true);
    }

    /// <summary>
    /// Pop処理
    /// </summary>
    private void PopAsync()
    {
        // The handler is detached before popping so the view model stops calling into a closed
        // page.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
    }
}
