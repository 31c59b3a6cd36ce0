using IF.iOS.Core.SharedLibData;

using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels;
using MelleLix.ZaikoSuite.Maui.Views.Container;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;

using Microsoft.Maui.Controls.PlatformConfiguration;


namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

[XamlFilePath("Views\\Shipment\\ShipmentReservationInspectionPage2.xaml")]
public partial class ShipmentReservationInspectionPage2 : ContentPage, IBasePage, IArticleInputPage
{
    /// <summary>
    /// 画面状態
    /// </summary>
    private enum PageStatus
    {
        DetailSelect = 0,
        LocationInput = 1,
        ArticleInput = 2,
        QuantityInput = 3,
        InspectionDone = 4,
    }

    /// <summary>
    /// 入力コントロール可視化状態変更
    /// </summary>
    private void UpdateFocusStateAsync(bool isWait)
    {
        _ = Task.Run(async () =>
        {
            // Only the dummy-entry layout waits for the touch keypad; with isWait false the delay
            // is zero but the work still runs on the thread pool.
            if (IsDummy)
            {
                // タッチキーパッド表示待ち
                await Task.Delay(isWait ? 500 : 0);
            }

            // The delay runs off the UI thread, so every control change has to be sent back to the
            // main thread.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (IsDummy)
                {
                    ps.LayoutSubviewsAction(InputEntry, InputDummyEntry);
                }
                else
                {
                    // Selecting the whole text lets the next entry overwrite the current quantity
                    // instead of appending to it.
                    InputEntry.CursorPosition = 0;
                    InputEntry.SelectionLength = InputEntry.Text.Length;

                    vcHelper.QuantitySetFocus(InputEntry);
                }

                // The hint is shown on both paths whenever no hardware keyboard is present.
                if (!vmodel.DeviceHasHardwareKeyboard)
                {
                    IndicationVisible(true);
                }
            });
        });
    }

    /// <summary>
    /// 検品完了アクション
    /// </summary>
    private void InspectionCompletedAction(Slip? slip)
    {
        _ = Task.Run(async () =>
        {
            // 1.5秒後に実行
            await Task.Delay(1500);

            // UI操作は必ずメインスレッドで
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // A result slip means every line is inspected, so the page closes after the
                // message and the return skips reloading the order.
                if (slip is ShipmentResultSlip)
                {
                    vcHelper.ShowCompleteMessage("検品完了", "全て検品済です", () => PopAsync());
                    return;
                }

                // The order is reloaded so the next inspection starts from its updated state.
                var ret = ZSAPIAccess.ShipmentReservation_Select(vmodel.LoginStatus, reservationSlip.SlipNo);

                if(ret == null)
                {
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
                }

                StartInspection(ret);

                // A fresh result detail keeps values from the finished line out of the next one.
                vcHelper.resultDetail = new ResultSlipDetail();
                SlipDetailClear();

                // 次予定伝票明細取得
                targetReservationDetail = ZSAPIAccess.ShipmentReservation_SelectNextDetail(vmodel.LoginStatus, reservationSlip.SlipNo.ToString(), 0, true);


                if (targetReservationDetail == null)
                {
                    throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_RESERVATION_SLIP.ToString());
                }

                // 次アクションボタンを押下可能
                vcHelper.IsEnabledNextEvent(true);

                NextActivation(PageStatus.QuantityInput);
            });
        });
    }
}
