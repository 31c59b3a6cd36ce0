using MelleLix.ZaikoSuite.Common;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Json;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModel;
using System;
using System.Threading;
using System.Threading.Tasks;


namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentWarehouseHeaderPage : ContentPage, IBasePage
{
    private void InitDispClear()
    {
        vmodel.SlipDict["Q_ShipmentSlip"] = null;
        // Edit mode replaces this empty slip with a clone of the stored one in InitActivation; new
        // mode keeps it as the holder for header values until transition.
        slip = new ShipmentResultSlip();
        isChange = false;
        warehouse = null;
        // Clearing the text alone leaves the warehouse unset; the null warehouse is what blocks
        // the transition until a new selection is made.
        WarehouseSpinner.Text = "";
        // Only fields whose grids are shown are cleared, so hidden fields keep whatever text they
        // held.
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

    private void EnableControls(PageStatus status)
    {
        //表示用
        WarehouseDisplayLabel.Text = WarehouseSpinner.Text;
        // Display labels are refreshed from the inputs on every state change, so the read-only
        // view always mirrors the last typed values.
        WorkNoDisplayLabel.Text = WorkNoEntry.Text;
        OriginalNoDisplayLabel.Text = OriginalNoEntry.Text;
        OutlineDisplayLabel.Text = OutlineEditor.Text;
        WarehouseSpinner.IsVisible = (status == PageStatus.WarehouseSelect);
        WarehouseChangeButton.IsVisible = (status == PageStatus.WarehouseSelect);
        WarehouseDisplayLabel.IsVisible = (status != PageStatus.WarehouseSelect);
        // The notice shows only after a warehouse is chosen and the settings allow registering
        // against both the login warehouse and the chosen one.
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
        // On the warehouse step, Skip is offered only when at least one optional field is shown,
        // since there is nothing to skip to otherwise.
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

        // With no active input there is nothing to attach the footer menu to, so the footer is
        // left as it was.
        InputView wActiveEntry = GetCurrentEntry();
        if (wActiveEntry != null)
        {
            ps.SetFooterManu(wActiveEntry,
                        FooterMenuType.Menu, SwitchButton.IsVisible ? FooterMenuType.Switch : 0,
                 SkipButton.IsVisible ? FooterMenuType.Skip : 0, FixButton.IsVisible ? FooterMenuType.Fix : 0);
        }


    }
    private void WarehouseSetFocus()
    {
        // The soft keyboard is hidden so that focus on the change button is not covered by it.
        WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
        WarehouseChangeButton.Focus();
    }

    private void InitActivation()
    {
        try
        {
            if (operatingMode == Mode.New)
            {
                WarehouseSelectActivation();
            }
            else
            {
                // In edit mode with no stored slip nothing is loaded, and the page keeps the state
                // left by InitDispClear.
                if (vmodel.SlipDict["Q_ShipmentSlip"] != null)
                {
                    ShipmentResultSlip wSlip = vmodel.SlipDict["Q_ShipmentSlip"] as ShipmentResultSlip;
                    // A clone is edited so that leaving without confirming leaves the stored slip
                    // untouched.
                    slip = wSlip.Clone() as ShipmentResultSlip;
                    warehouse = slip?.TargetWarehouse;
                    string wCode = warehouse?.Code.CodeValue;
                    // A warehouse without a code shows the selection prompt instead of
                    // "code:name".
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
                    // Filling the entries above may have raised change flags; resetting here means
                    // loading an existing slip does not count as a user edit.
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

    private void ButtonRedraw()
    {
        AddButton1.IsVisible = !AddGrid1.IsVisible;
        AddButton2.IsVisible = !AddGrid2.IsVisible;
        AddButton3.IsVisible = !AddGrid3.IsVisible;
    }

    private void TransitionActivity()
    {
        try
        {
            //遷移前に伝票へヘッダ情報を反映する
            TransitionButtonEnabled(false);
            // The warehouse is mandatory; the page returns to the selection step before the error
            // is raised so the user can fix it at once.
            if (warehouse == null || warehouse.Code.CodeValue == "")
            {
                WarehouseSelectActivation();
                throw new Exception(MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.NOT_SELECTED_SHIPMENT_WAREHOUSE.ToString());
            }
            // Each setter may reject the value; on failure only that field is cleared and focused
            // before the error propagates.
            if (slip.WorkNo != WorkNoEntry.Text)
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
            vmodel.BeepOK();
            ShipmentResultSlip wSlip;
            if (operatingMode == Mode.New)
            {
                // New mode builds a fresh slip from the server and copies only the header values
                // onto it; edit mode writes straight into the clone.
                wSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.HandyHeader);
            }
            else
            {
                wSlip = this.slip;
            }
            wSlip.SlipType = ShipmentResultSlipType.HandyMobileTransfer;
            if (warehouse != null && warehouse.Code.CodeValue != "")
            {
                wSlip.TargetWarehouse = warehouse;
                // The arrival-side right check is made only when concurrent registration applies
                // to this warehouse pair.
                if (ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, warehouse) == true)
                {
                    if (ShipmentResultSlip.CanRegisterWithArrival(vmodel.LoginStatus, vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, warehouse, (Account)null) == false)
                    {
                        throw new Exception(MelleLix.ZaikoSuite.Maui.Common.ErrInfo.ErrCode.UNAUTHORIZED_REGIST_SHIPMENT_WAREHOUSE.ToString());
                    }
                }
            }
            // Empty values are not copied, so a blank field never overwrites a value the initial
            // slip already holds.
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
            if (operatingMode == Mode.New)
            {
                vmodel.SlipDict["Q_ShipmentSlip"] = wSlip;
                // Runs after the warehouse page returns, resetting this page for the next slip
                // unless an automatic logout has happened.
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
                // Navigation is queued on the main thread so that this method returns and the rest
                // of it, including SaveDisplayItems, runs first.
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        ShipmentWarehousePage warehousePage = new ShipmentWarehousePage();
                        await Navigation.PushAsync(warehousePage, false);
                        // The result callback is set only after the push has completed.
                        warehousePage.OnPageResult = action;
                        // The buttons come back one second after the push, keeping them off during
                        // the page animation.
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
                // The header is sent to the server only when the slip already has details; a slip
                // without details is updated locally only.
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
            // Field visibility is saved only after a successful confirmation, so visibility
            // changes are not kept when the transition fails.
            SaveDisplayItems();//表示項目入力設定
            vcHelper.IsEnabledNextEvent(true);
        }
        catch (Exception)
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }
    private void PopAsync()
    {
        // The handler is detached before popping so that a page that has left no longer reacts to
        // view model changes.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
        if (operatingMode == Mode.Edit)
        {
            // Only edit mode reports back to the caller; new mode relies on the callback placed on
            // the pushed page.
            OnPageResult?.Invoke();
        }
    }
    private void LoadDisplayItems()
    {
        // Each optional field is hidden until its preference has been saved as true.
        AddGrid1.IsVisible = Microsoft.Maui.Storage.Preferences.Get($"SettingsDisplayItemShipmentWarehouseWorkNo",
               false) == true ? true : false;
        AddGrid2.IsVisible = Microsoft.Maui.Storage.Preferences.Get($"SettingsDisplayItemShipmentWarehouseOriginalNo",
               false) == true ? true : false;
        AddGrid3.IsVisible = Microsoft.Maui.Storage.Preferences.Get($"SettingsDisplayItemShipmentWarehouseOutline",
               false) == true ? true : false;
        // The add buttons are the opposite of grid visibility, so each field has either its grid
        // or its add button shown.
        ButtonRedraw();
    }
    private void SaveDisplayItems()
    {
        Microsoft.Maui.Storage.Preferences.Set("SettingsDisplayItemShipmentWarehouseWorkNo", AddGrid1.IsVisible);
        Microsoft.Maui.Storage.Preferences.Set("SettingsDisplayItemShipmentWarehouseOriginalNo", AddGrid2.IsVisible);
        Microsoft.Maui.Storage.Preferences.Set("SettingsDisplayItemShipmentWarehouseOutline", AddGrid3.IsVisible);
    }
}
