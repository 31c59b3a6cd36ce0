using System.Diagnostics;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalHeaderPage : ContentPage, IBasePage
{
    #region OutlineButtonCroutine

    #region Outline
    void OutlineInputOperation(string element)
    {
        try
        {
            // 入力完了系の処理はスキャン・入力完了処理実施中から処理中にかからないようにする;
            if ((element == "EL_InputCompleted") ||
                (element == "EL_Skip") ||
                (element == "EL_Register") ||
                (element == "EL_Back"))
            {
                // Completion-type events are dropped while a scan or an earlier completion is
                // still being processed, so the same input cannot be handled twice.
                // TransitionActivity re-enables the gate with IsEnabledNextEvent(true) only after
                // it succeeds.
                if (vcHelper.IsEnabledNextEvent(false) == false)
                    return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    // The outline scan button is offered only while the editor is empty, unless
                    // scan buttons are switched off globally.
                    if (vmodel.ScanButtonOff == false)
                        OutlineScanButton.IsVisible = (OutlineEditor.Text == "");
                    break;

                case "EL_InputScan":
                    OutlineInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;

                case "EL_InputCompleted":
                    OutlineInputProcess(OutlineEditor.Text, "");
                    break;

                case "EL_Skip":
                    OutlineEditor.HideSoftInputAsync();       // MEMO: MAUI 拡張メソッド
                    vmodel.BeepOK();
                    NextActivation(PageStatus.OutlineInput, true);
                    break;

                case "EL_Register":
                    TransitionActivity();
                    break;

                case "EL_Back":
                    OutlineEditor.HideSoftInputAsync();       // MEMO: MAUI 拡張メソッド
                    // Unsaved changes require confirmation before the page is left. Cancelling
                    // reactivates the field the user came from.
                    if (isChange)
                        vcHelper.ShowWarningDispose(() => PopAsync(), OutlineInputActivation);
                    else
                        PopAsync();

                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }

    # endregion Outline
    #endregion OutlineButtonCroutine


    #region HeaderConfirmButtonCroutine

    void HeaderConfirmOperation(string element)
    {
        try
        {
            // 入力完了系の処理はスキャン・入力完了処理実施中から処理中にかからないようにする;
            if ((element == "EL_InputCompleted") ||
                (element == "EL_Register") ||
                (element == "EL_Back"))
            {
                // This gate matches the one for the outline input, except that Skip is not gated
                // here; Skip only moves focus back to the supplier field.
                if (vcHelper.IsEnabledNextEvent(false) == false)
                    return;
            }

            switch (element)
            {
                case "EL_Skip":
                    vmodel.BeepOK();
                    NextActivation(PageStatus.HeaderConfirm);
                    break;

                case "EL_Register":
                    TransitionActivity();
                    break;

                case "EL_Back":
                    if (isChange)
                        vcHelper.ShowWarningDispose(() => PopAsync(), HeaderConfirmActivation);
                    else
                        PopAsync();

                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
    }
    #endregion HeaderConfirmButtonCroutine

    #region CommonMethods
    /// <summary>
    /// Focus moves to the next additional field that is visible, in the order work number, original
    /// number, outline. When no visible field follows, Skip wraps back to the supplier field, and
    /// normal completion hides the keyboard and goes to header confirmation.
    /// </summary>
    void NextActivation(PageStatus status, bool isSkip =  false)
    {
        switch (status)
        {
            case PageStatus.SupplierInput:
                if (AddGrid1.IsVisible == true)
                {
                    WorkNoInputActivation();
                    break;
                }

                if (AddGrid2.IsVisible == true)
                {
                    OriginalNoInputActivation();
                    break;
                }

                if (AddGrid3.IsVisible == true)
                {
                    OutlineInputActivation();
                    break;
                }

                if (isSkip == true)
                {
                    SupplierInputActivation();
                    break;
                }

                SupplierEntry.HideSoftInputAsync();       // MEMO: MAUI 拡張メソッド
                HeaderConfirmActivation();
                break;

            case PageStatus.WorkNoInput:
                if (AddGrid2.IsVisible == true)
                {
                    OriginalNoInputActivation();
                    break;
                }

                if (AddGrid3.IsVisible == true)
                {
                    OutlineInputActivation();
                    break;
                }

                if (isSkip == true)
                {
                    SupplierInputActivation();
                    break;
                }

                WorkNoEntry.HideSoftInputAsync();       // MEMO: MAUI 拡張メソッド
                HeaderConfirmActivation();
                break;

            case PageStatus.OriginalNoInput:
                if (AddGrid3.IsVisible == true)
                {
                    OutlineInputActivation();
                    break;
                }

                if (isSkip == true)
                {
                    SupplierInputActivation();
                    break;
                }

                OriginalNoEntry.HideSoftInputAsync();       // MEMO: MAUI 拡張メソッド
                HeaderConfirmActivation();
                break;

            case PageStatus.OutlineInput:
                if (isSkip == true)
                {
                    SupplierInputActivation();
                    break;
                }

                OutlineEditor.HideSoftInputAsync();       // MEMO: MAUI 拡張メソッド
                HeaderConfirmActivation();
                break;

            case PageStatus.HeaderConfirm:
                SupplierInputActivation();
                break;
        }
    }

    void DispSupplier(bool isInputModeChange = false)
    {
        // The supplier entry text is cleared and the last resolved value is shown as the
        // placeholder instead. A code and name appear as "code:name", and a name-only supplier
        // appears as its registered name.
        if ((supplierCode_BAK != "") ||
            (supplierName_BAK != "") ||
            (supplierRegist_BAK != ""))
        {
            if ((supplierCode_BAK != "") || (supplierName_BAK != ""))
            {
                if (isInputModeChange == true)
                    supplierInputMode = PartnerInputMode.Code;
                SupplierEntry.Text = "";
                SupplierEntry.Placeholder = (supplierCode_BAK == "" ? "" : supplierCode_BAK + ":" + supplierName_BAK);
            }
            else
            {
                if (isInputModeChange == true)
                    supplierInputMode = PartnerInputMode.NameRegist;
                SupplierEntry.Text = "";
                SupplierEntry.Placeholder = supplierRegist_BAK;
            }
        }

        // The clear button is shown only when a supplier is being displayed through the
        // placeholder.
        SupplierClearButton.IsVisible = !string.IsNullOrEmpty(SupplierEntry.Placeholder);
    }

    void SupplierDispClear(bool isModeClear = false)
    {
        if (vmodel.MasterListOfDict.ContainsKey("Q_Supplier"))
            vmodel.MasterListOfDict["Q_Supplier"] = null;

        if (isModeClear == true)
        {
            supplierInputMode = PartnerInputMode.Code;
            vcHelper.DisplayPartnerInputMode(supplierInputMode, SupplierInputModeLabel, SupplierEntry);
        }

        slip.Supplier = new Supplier();
        SupplierEntry.Placeholder = "";
        SupplierEntry.Text = "";
        // A full-width space keeps the label's height when it is empty.
        SupplierDisplayLabel.Text = "　";
        SupplierNameLabel.Text = "";
        supplierCode_BAK = "";
        supplierName_BAK = "";
        supplierRegist_BAK = "";
    }

    void WorkNoDispClear()
    {
        slip.WorkNo = "";
        WorkNoEntry.Text = "";
        WorkNoDisplayLabel.Text = "　";
    }

    void OriginalNoDispClear()
    {
        slip.OriginalNo = "";
        OriginalNoEntry.Text = "";
        OriginalNoDisplayLabel.Text = "　";
    }

    void OutlineDispClear()
    {
        slip.Outline = "";
        OutlineEditor.Text = "";
        OutlineDisplayLabel.Text = "　";
    }

    void InitDispClear()
    {
        // The shared slip is discarded as well, so InitActivation in edit mode finds nothing to
        // reload.
        vmodel.SlipDict["Q_ArrivalSlip"] = null ;
        slip = new ArrivalResultSlip();
        isChange = false;
        SupplierDispClear(true);

        // Only visible additional fields are cleared. Hidden ones keep their values.
        if (AddGrid1.IsVisible == true)
            WorkNoDispClear();

        if (AddGrid2.IsVisible == true)
            OriginalNoDispClear();

        if (AddGrid3.IsVisible == true)
            OutlineDispClear();
    }

    void ConfirmSupplierClear(bool isBeep = false)
    {
        if ((supplierCode_BAK != "") ||
            (supplierName_BAK != "") ||
            (supplierRegist_BAK != ""))
        {
            // An already-set supplier needs confirmation before it is cleared. Confirming also
            // resets the input mode to Code.
            vcHelper.ShowWarningMessage("確認", "仕入先をクリアしますか？",
                leftAct: () =>
                {
                    SupplierClearButton.IsVisible = false;
                    SupplierDispClear(true);
                    NextActivation(PageStatus.SupplierInput);
                },
                rightAct: () => { });
        }
        else
        {
            // The beep is suppressed when the clear came from a scan, presumably because the scan
            // path gives its own feedback.
            if ((vcHelper.scanned == false) && (isBeep == true))
                vmodel.BeepOK();

            SupplierDispClear();
            NextActivation(PageStatus.SupplierInput);
        }
    }

    void EnableControls(PageStatus status)
    {
        SupplierDisplayLabel.Text = SupplierEntry.Text;
        WorkNoDisplayLabel.Text = WorkNoEntry.Text;
        OriginalNoDisplayLabel.Text = OriginalNoEntry.Text;
        OutlineDisplayLabel.Text = OutlineEditor.Text;

        SupplierEntry.IsVisible = (status == PageStatus.SupplierInput);
        SupplierDisplayLabel.IsVisible = !(status == PageStatus.SupplierInput);
        SupplierInputModeLabel.IsVisible = (status == PageStatus.SupplierInput);
        WorkNoEntry.IsVisible = (status == PageStatus.WorkNoInput);
        WorkNoDisplayLabel.IsVisible = !(status == PageStatus.WorkNoInput);
        OriginalNoEntry.IsVisible = (status == PageStatus.OriginalNoInput);
        OriginalNoDisplayLabel.IsVisible = !(status == PageStatus.OriginalNoInput);
        OutlineEditor.IsVisible = (status == PageStatus.OutlineInput);
        OutlineDisplayLabel.IsVisible = !(status == PageStatus.OutlineInput);

        WorkNoRemoveButton.IsVisible = !(status == PageStatus.WorkNoInput);
        OriginalNoRemoveButton.IsVisible = !(status == PageStatus.OriginalNoInput);
        OutlineRemoveButton.IsVisible = !(status == PageStatus.OutlineInput);

        if (status != PageStatus.SupplierInput)
        {
            SupplierNameLabel.IsVisible = true;
            SupplierClearButton.IsVisible = false;

            // In Unknown or Name mode the display label shows the code and the second label shows
            // the name. In the other modes only the name is shown.
            if ((supplierInputMode == PartnerInputMode.Unknown) ||
                (supplierInputMode == PartnerInputMode.Name))
            {
                SupplierDisplayLabel.Text = slip.Supplier.Code.CodeValue;
                SupplierNameLabel.Text = slip.Supplier.ShortNameOrCombinedName;
            }
            else
            {
                SupplierDisplayLabel.Text = slip.Supplier.ShortNameOrCombinedName;
                SupplierNameLabel.Text = "";
            }
        }
        else
        {
            SupplierNameLabel.IsVisible = false;
            DispSupplier(true);
        }

        if (vmodel.ScanButtonOff == true)
        {
            SupplierScanButton.IsVisible = false;
            WorkNoScanButton.IsVisible = false;
            OriginalNoScanButton.IsVisible = false;
            OutlineScanButton.IsVisible = false;
        }
        else
        {
            SupplierScanButton.IsVisible = (status == PageStatus.SupplierInput);
            WorkNoScanButton.IsVisible = (status == PageStatus.WorkNoInput);
            OriginalNoScanButton.IsVisible = (status == PageStatus.OriginalNoInput);
            OutlineScanButton.IsVisible = (status == PageStatus.OutlineInput);
        }
        BackLabel.Text = backTextName;
        FixLabel.Text = "決定";

        InputSwitchButton.IsVisible = (status == PageStatus.SupplierInput);
        SwitchButton.IsVisible = SwitchLabel.IsVisible = false;

        // On the supplier field, Skip is offered only when at least one additional field is
        // visible to skip to.
        if (status == PageStatus.SupplierInput)
            SkipButton.IsVisible = SkipLabel.IsVisible =
                (AddGrid1.IsVisible || AddGrid2.IsVisible || AddGrid3.IsVisible);
        else
            SkipButton.IsVisible = SkipLabel.IsVisible = true;

        InputView? entry = GetCurrentEntry();
        if (entry != null)
            ps.SetFooterManu(entry, FooterMenuType.Menu,
                (SwitchButton.IsVisible ? FooterMenuType.Switch : FooterMenuType.None),
                (SkipButton.IsVisible ? FooterMenuType.Skip : FooterMenuType.None),
                (FixButton.IsVisible ? FooterMenuType.Fix : FooterMenuType.None));
    }

    void InitActivation()
    {
        try
        {
            if (operatingMode == Mode.New)
            {
                if (string.IsNullOrEmpty(initialSupplierCode) == false)
                {
                    // A preset supplier code must exist in the master, or startup fails with
                    // NO_MASTER_INITIAL_SUPPLIER. The catch below reports the error and falls back
                    // to manual supplier input.
                    Supplier? reply = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus, new SupplierCode(initialSupplierCode));
                    if (reply == null)
                        throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_SUPPLIER.ToString());

                    SupplierInputProcess(initialSupplierCode, "", true);
                    // Filling in the preset supplier is not counted as a user edit, so Back does
                    // not ask before discarding.
                    isChange = false;
                }
                else
                    SupplierInputActivation();
            }
            else
            {
                if (vmodel.SlipDict["Q_ArrivalSlip"] != null)
                {
                    var epSlip = vmodel.SlipDict["Q_ArrivalSlip"] as ArrivalResultSlip;
                    // The stored slip is cloned, so edits made here do not touch the shared
                    // instance until TransitionActivity writes the slip back to SlipDict.
                    slip = epSlip!.Clone() as ArrivalResultSlip;

                    // The supplier mode is chosen from what the slip holds: a code means Code
                    // mode, a name with no code means NameRegist mode, and an empty supplier falls
                    // back to Code mode. The _BAK fields keep the values that DispSupplier later
                    // shows as the placeholder.
                    if (slip!.Supplier.Code.CodeValue != "")
                    {
                        supplierInputMode = PartnerInputMode.Code;

                        SupplierEntry.Text = slip.Supplier.Code.CodeValue;
                        supplierCode_BAK = slip.Supplier.Code.CodeValue;
                        supplierName_BAK = slip.Supplier.ShortNameOrCombinedName;
                        supplierRegist_BAK = "";
                    }
                    else
                    {
                        if (slip.Supplier.ShortNameOrCombinedName != "")
                        {
                            supplierInputMode = PartnerInputMode.NameRegist;

                            SupplierEntry.Text = slip.Supplier.ShortNameOrCombinedName;
                            supplierCode_BAK = "";
                            supplierName_BAK = "";
                            supplierRegist_BAK = slip.Supplier.ShortNameOrCombinedName;
                        }
                        else
                            supplierInputMode = PartnerInputMode.Code;
                    }

                    if (AddGrid1.IsVisible == true)
                        WorkNoEntry.Text = slip.WorkNo;

                    if (AddGrid2.IsVisible == true)
                        OriginalNoEntry.Text = slip.OriginalNo;

                    if (AddGrid3.IsVisible == true)
                        OutlineEditor.Text = slip.Outline;

                    isChange = false;
                    HeaderConfirmActivation();
                }
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
            SupplierInputActivation();
        }
    }

    void ButtonRedraw()
    {
        AddButton1.IsVisible = !AddGrid1.IsVisible;
        AddButton2.IsVisible = !AddGrid2.IsVisible;
        AddButton3.IsVisible = !AddGrid3.IsVisible;
    }

 	void TransitionActivity()
    {
        try
        {
            TransitionButtonEnabled(false);

            // SupplierSearch returning true means the supplier still needs resolving, so the
            // transition stops and the buttons are enabled again.
            if (SupplierSearch())
            {
                TransitionButtonEnabled(true);
                return;
            }

            if (slip.WorkNo != WorkNoEntry.Text)
            {
                try
                {
                    // The setter may throw on an invalid value. In that case the field is cleared
                    // and refocused, and the exception is rethrown to the caller's handler.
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


            ArrivalResultSlip arrivalResultSlip;

            // In new mode a fresh initial slip is taken from the server and the entered values are
            // copied onto it. In edit mode the working copy itself is used.
            if (operatingMode == Mode.New)
                arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(vmodel.LoginStatus,ResultInputMethod.Mobile);
            else
                arrivalResultSlip = slip;

            arrivalResultSlip.SlipType = (ArrivalResultSlipType)slipType;

            // Only non-empty values overwrite the target slip, so blank fields keep whatever the
            // server's initial slip held.
            if(slip.Supplier != null)
            {
                if ((slip.Supplier.Code.CodeValue != "") ||
                (slip.Supplier.ShortNameOrCombinedName != ""))
                    arrivalResultSlip.Supplier = slip.Supplier;
            }

            if (slip.WorkNo != "")
                arrivalResultSlip.WorkNo = slip.WorkNo;

            if (slip.OriginalNo != "")
                arrivalResultSlip.OriginalNo = slip.OriginalNo;

            if (slip.Outline != "")
                arrivalResultSlip.Outline = slip.Outline;

            if (operatingMode == Mode.New)
            {
                vmodel.SlipDict["Q_ArrivalSlip"] = arrivalResultSlip;
                // The callback runs when the detail page returns a result. It reloads the field
                // visibility, clears the form and starts a fresh header, unless an automatic
                // logout has already taken place.
                Action? onPageResult = () =>
                {
                    if (AutoLogoutManager.IsAutoLogOut == true)
                        return;

                    LoadDisplayItems();
                    InitDispClear();
                    InitActivation();
                };

                // Windows OS では、直接呼び出しで OK
                // Android OS では、若干のタイムラグを持たないと２重起動が起こり得ることを確認した。
                // そのため、非同期タスクとして起動するように変更した。

                if (slipType == 2)  // 返品画面は、結果入力画面から遷移するように見えて、実は返品新規
                {
                    // Each navigation is queued through Task.Run and then back onto the main
                    // thread instead of pushing directly; on Android an immediate push can open
                    // the next page twice. The transition buttons stay disabled until one second
                    // after the push completes, which blocks a second tap during that window.
                    Task.Run(() =>
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var resultGenerationPage = new ArrivalReturnPage(false);
                            await Navigation.PushAsync(resultGenerationPage, false);
                            resultGenerationPage.OnPageResult = onPageResult;

                            await Task.Delay(1000).ContinueWith(tasks =>
                                MainThread.BeginInvokeOnMainThread(() => TransitionButtonEnabled(true)));
                        });
                    });
                }
                else
                {
                    Task.Run(() =>
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            if (vmodel.SystemSettings.QuantityCountUpArrivalResult && CommonFunc.IsEnabledQuantityCountUp(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                            {
                                var resultGenerationPage = new ArrivalResultPage2(false);
                                await Navigation.PushAsync(resultGenerationPage, false);
                                resultGenerationPage.OnPageResult = onPageResult;
                            }
                            else
                            {
                                var resultGenerationPage = new ArrivalResultPage(false);
                                await Navigation.PushAsync(resultGenerationPage, false);
                                resultGenerationPage.OnPageResult = onPageResult;
                            }

                            await Task.Delay(1000).ContinueWith(tasks =>
                                MainThread.BeginInvokeOnMainThread(() => TransitionButtonEnabled(true)));
                        });
                    });
                }
            }
            else  // Mode.Edit
            {
                // In edit mode the header is only written through the API when the page is not in
                // count-up mode and the slip already has detail lines. In every case the edited
                // slip is stored back in SlipDict so the calling page sees the new header values.
                if ((isQuantityCountUp == false) && (arrivalResultSlip.Details.Count > 0))
                    ZSAPIAccess.Arrival_ResultUpdateHeader_Mobile(vmodel.LoginStatus, arrivalResultSlip);
                vmodel.SlipDict["Q_ArrivalSlip"] = arrivalResultSlip;
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        PopAsync();
                        TransitionButtonEnabled(true);
                    });
                });
            }

            SaveDisplayItems();
            vcHelper.IsEnabledNextEvent(true);
        }
        catch (Exception)
        {
            TransitionButtonEnabled(true);
            throw;
        }
    }

    void PopAsync()
    {
        // The handler is detached before leaving so this page no longer reacts to view-model
        // changes. Edit mode then reports back to the caller through OnPageResult.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);

        if (operatingMode == Mode.Edit)
            OnPageResult?.Invoke();
    }
    void LoadDisplayItems()
    {
        // Slip type 2 reads the return-slip display preferences, and every other type reads the
        // arrival-result preferences. Each additional field defaults to hidden.
        if (slipType == 2)
        {
            AddGrid1.IsVisible = 
                (Preferences.Get("SettingsDisplayItemArrivalReturnWorkNo", false) == true ? true : false);
            AddGrid2.IsVisible =
                (Preferences.Get("SettingsDisplayItemArrivalReturnOriginalNo", false) == true ? true : false);
            AddGrid3.IsVisible =
                (Preferences.Get("SettingsDisplayItemArrivalReturnOutline", false) == true ? true : false);
        }
        else
        {
            AddGrid1.IsVisible =
                (Preferences.Get("SettingsDisplayItemArrivalResultWorkNo", false) == true ? true : false);
            AddGrid2.IsVisible =
                (Preferences.Get("SettingsDisplayItemArrivalResultOriginalNo", false) == true ? true : false);
            AddGrid3.IsVisible =
                (Preferences.Get("SettingsDisplayItemArrivalResultOutline", false) == true ? true : false);
        }
        ButtonRedraw();
    }

    #endregion CommonMethods
}
