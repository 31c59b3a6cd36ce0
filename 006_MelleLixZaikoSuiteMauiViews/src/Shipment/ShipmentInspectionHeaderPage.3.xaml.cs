using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Enum;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels.Shipment;
using MelleLix.ZaikoSuite.Maui.ViewModels.SlipCommon;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionHeaderPage : ContentPage, UIControls.IBasePage
{
	/// <summary>
	/// Lays out one of two screens: the slip detail view for IndicationSelect and
	/// IndicationConfirm, or the number input view for every other status. Each footer variable
	/// starts as Space and is passed to SetFooterManu only if its button ends up visible, so a
	/// branch that hides a button never hands a stale menu type to the hardware keys.
	/// </summary>
	private void EnableControls(PageStatus status)
	{
        FooterMenuType footerPrev = FooterMenuType.Space;
        FooterMenuType footerSwitch = FooterMenuType.Space;
        FooterMenuType footerPrev2 = FooterMenuType.Space;
        FooterMenuType footerFix = FooterMenuType.Space;
        (string, string) imageAndTitle;

        // The entered number is copied to the display label first, so the detail view always shows
        // the key the user searched by.
        TargetSlipNoDisplayLabel.Text = TargetSlipNoEntry.Text;
        // Hidden here and shown again only for a cross-warehouse transfer slip whose target
        // warehouse allows concurrent registration, so no earlier slip's warning carries over.
        WarehouseMessageLabel.IsVisible = false;

        // The Prev footer item is set up in every status, but it only shows while browsing past
        // the first hit.
        footerPrev2 = FooterMenuType.Prev;
        imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerPrev2);
        PrevButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
        PrevLabel.Text = imageAndTitle.Item2;

        if (status == PageStatus.IndicationSelect || status == PageStatus.IndicationConfirm)
        {
        // workType 1 handles slip as a ShipmentReservationSlip and every other value handles it as
        // a ShipmentIndicationSlip. The cast uses "as", so slip must already hold the matching
        // type.
        if (workType == 1)
        {
            var reservationSlip = slip as DataModel.Slip.ShipmentReservationSlip;

            IndicationSlipNoDisplayLabel.Text = reservationSlip.SlipNo.CodeValue;
            SlipTypeDisplayLabel.Text = DataModel.EnumPurser.Instance.EnumToString(reservationSlip.SlipType);
            OriginalNoDisplayLabel.Text = reservationSlip.OriginalNo;
            // Transfer slips have no customer or receiver, so the target warehouse name goes in
            // the customer field and the receiver row is hidden.
            if (reservationSlip.SlipType == DataModel.Slip.ShipmentReservationSlipType.現場在庫移動)
            {
                CustomerDisplayLabel.Text = reservationSlip.TargetWarehouse.Name;
                ReceiverTitleLabel.IsVisible = ReceiverDisplayLabel.IsVisible = false;
                if (DataModel.Slip.ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, reservationSlip.TargetWarehouse))
                {
                    WarehouseMessageLabel.IsVisible = true;
                }

            }
            else
            {
                CustomerDisplayLabel.Text = reservationSlip.Customer.ShortNameOrCombinedName;
                ReceiverDisplayLabel.Text = reservationSlip.Receiver.ShortNameOrCombinedName;
                ReceiverTitleLabel.IsVisible = ReceiverDisplayLabel.IsVisible = true;
            }
            OutlineDisplayLabel.Text = reservationSlip.Outline;
            // Only the reservation branch sets footerFix to Fix. The indication branch shows the
            // button but leaves footerFix as Space, so no footer key is registered for it.
            footerFix = FooterMenuType.Fix;
            imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerFix);
            ConfirmButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
            ConfirmLabel.Text = imageAndTitle.Item2;
            ConfirmButton.IsVisible = ConfirmLabel.IsVisible = true;
        }
        else
        {
            var indicationSlip = slip as DataModel.Slip.ShipmentIndicationSlip;

            IndicationSlipNoDisplayLabel.Text = indicationSlip.SlipNo.CodeValue;
            SlipTypeDisplayLabel.Text = DataModel.EnumPurser.Instance.EnumToString(indicationSlip.SlipType);
            OriginalNoDisplayLabel.Text = indicationSlip.OriginalNo;
            if (indicationSlip.SlipType == DataModel.Slip.ShipmentIndicationSlipType.現場在庫移動指示)
            {
                CustomerDisplayLabel.Text = indicationSlip.TargetWarehouse.Name;
                ReceiverTitleLabel.IsVisible = ReceiverDisplayLabel.IsVisible = false;
                if (DataModel.Slip.ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, indicationSlip.TargetWarehouse))
                {
                    WarehouseMessageLabel.IsVisible = true;
                }
            }
            else
            {
                CustomerDisplayLabel.Text = indicationSlip.Customer.ShortNameOrCombinedName;
                ReceiverDisplayLabel.Text = indicationSlip.Receiver.ShortNameOrCombinedName;
                ReceiverTitleLabel.IsVisible = ReceiverDisplayLabel.IsVisible = true;
            }
            OutlineDisplayLabel.Text = indicationSlip.Outline;
            ConfirmButton.IsVisible = ConfirmLabel.IsVisible = true;
        }

        footerPrev = FooterMenuType.Back;
        imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerPrev);
        BackButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
        BackLabel.Text = imageAndTitle.Item2;

        if (status == PageStatus.IndicationSelect)
        {
            // PageIndex is zero-based. For example, index 0 of 12 hits shows "001/" and "012".
            Counter1Label.Text = (PageIndex + 1).ToString("000") + "/";

            Counter2Label.Text = maxCount.ToString("000");
            // The total turns red when the loaded list holds more than 999 entries, the most the
            // three-digit counter format is built for.
            if (workType == 0 && indicationList.Count > 999 || workType == 1 && reservationList.Count > 999) {
                Counter2Label.TextColor = Colors.Red;
            }
            else {
                Counter2Label.TextColor = Colors.White;
            }

            Counter1Label.IsVisible = Counter2Label.IsVisible = true;
                
            MultipleHitLabel.IsVisible = maxCount > 1;

            footerSwitch = FooterMenuType.Next;
            imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerSwitch);
            SwitchButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
            SwitchLabel.Text = imageAndTitle.Item2;

            // Next shows only before the last hit and Prev only after the first, so PageIndex
            // stays within 0 to maxCount - 1.
            SwitchButton.IsVisible = SwitchLabel.IsVisible = (PageIndex < maxCount - 1);
            PrevButton.IsVisible = PrevLabel.IsVisible = (PageIndex > 0);

            // Browsing uses a coloured background and dark frames. Confirm mode uses a transparent
            // background and gray frames, so the user can tell the two apart.
            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");
            ps.SetDrawble(IndicationSlipNoDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(SlipTypeDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(OriginalNoDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(CustomerDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(ReceiverDisplayLabel, DrawbleType.DarkGrayFrameStyle);
            ps.SetDrawble(OutlineDisplayLabel, DrawbleType.DarkGrayFrameStyle);
        }
        else
        {
            Counter1Label.IsVisible = Counter2Label.IsVisible = MultipleHitLabel.IsVisible = false;

            SwitchButton.IsVisible = SwitchLabel.IsVisible = PrevButton.IsVisible = PrevLabel.IsVisible = false;

            DetailGrid2.Background = vmodel.GetResourceDictionaryColors("Tranparent_Color");
            ps.SetDrawble(IndicationSlipNoDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(SlipTypeDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(OriginalNoDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(CustomerDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(ReceiverDisplayLabel, DrawbleType.GrayFrameStyle);
            ps.SetDrawble(OutlineDisplayLabel, DrawbleType.GrayFrameStyle);
        }
        DetailGrid1.IsVisible = false;
        DetailGrid2.IsVisible = true;
        }

        else {
        if (workType == 1)
        {
            // Slip numbers get the numeric keyboard. The other start key uses the Email keyboard
            // so letters can be typed.
            if (targetInputMode == DataModel.Setting.InspectionStartKey.ShipmentReservation)
            {
                TargetNameLabel.Text = "出荷引当No.";
                ps.SetQuantityKeyboard(TargetSlipNoEntry);
            }
            else
            {
                TargetNameLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.INP端末棚卸データ番号Stage];
                TargetSlipNoEntry.Keyboard = Microsoft.Maui.Keyboard.Email;
            }

            footerFix = FooterMenuType.ListItem;
            imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerFix);
            ConfirmButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
            ConfirmLabel.Text = imageAndTitle.Item2;

            ConfirmButton.IsVisible = ConfirmLabel.IsVisible = true;
        }
        else
        {
            if (targetInputMode == DataModel.Setting.InspectionStartKey.ShipmentIndication)
            {
                TargetNameLabel.Text = "出荷指示No.";
                ps.SetQuantityKeyboard(TargetSlipNoEntry);
            }
            else
            {
                TargetNameLabel.Text = Framework.Definition.ItemName.Instance[Framework.Definition.Items.INP端末棚卸データ番号Stage];
                TargetSlipNoEntry.Keyboard = Microsoft.Maui.Keyboard.Email;
            }

            ConfirmButton.IsVisible = ConfirmLabel.IsVisible = false;
        }

        // The label is highlighted in red when the current input key is not the start key set in
        // the system settings, so the user notices that the target was switched.
        if (targetInputMode != vmodel.SystemSettings.StartKeyOfShipmentInspection)
        {
            TargetNameLabel.TextColor = Colors.White;
            TargetNameLabel.Background = vmodel.GetResourceDictionaryColors("Red_Color");
        }
        else
        {
            TargetNameLabel.TextColor = Colors.Black;
            TargetNameLabel.Background = vmodel.GetResourceDictionaryColors("Tranparent_Color");
        }
        Counter1Label.IsVisible = Counter2Label.IsVisible = MultipleHitLabel.IsVisible = false;

        DetailGrid1.IsVisible = true;
        DetailGrid2.IsVisible = false;

        footerPrev = FooterMenuType.Menu;
        imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerPrev);
        BackButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
        BackLabel.Text = imageAndTitle.Item2;

        footerSwitch = FooterMenuType.TargetChange;
        imageAndTitle = CommonFunc.GetFotterImageAndTitle(footerSwitch);
        SwitchButton.Source = ImageSource.FromFile(imageAndTitle.Item1);
        SwitchLabel.Text = imageAndTitle.Item2;
        SwitchButton.IsVisible = SwitchLabel.IsVisible = true;

        PrevButton.IsVisible = PrevLabel.IsVisible = false;
        }

        // The scan button shows only on the input screen, and never when scanning is turned off.
        if (vmodel.ScanButtonOff)
        {
            TargetSlipNoScanButton.IsVisible = false;
        }
        else
        {
            TargetSlipNoScanButton.IsVisible = (status == PageStatus.IndicationNoInput);
        }

        var entry = GetCurrentEntry();
        if (entry != null)
        {
            ps.SetFooterManu(entry, BackButton.IsVisible ? footerPrev : FooterMenuType.Space , SwitchButton.IsVisible ? footerSwitch : FooterMenuType.Space, 
                PrevButton.IsVisible ? footerPrev2 : FooterMenuType.Space, ConfirmButton.IsVisible ? footerFix : FooterMenuType.Space);
        }

    }

    /// <summary>
    /// Opens the inspection screen for the current slip. Buttons are disabled until the push has
    /// finished so a second tap cannot open the page twice. pageStatus goes back to
    /// IndicationNoInput first, so returning from the inspection screen shows a clean input screen.
    /// </summary>
    private void TransitionDetailActivity()
    {
        vmodel.BeepOK();

        TransitionButtonEnabled(false);
        pageStatus = PageStatus.IndicationNoInput;

        Action onPageResult = () =>
        {
            // After an auto logout the page is being torn down, so the input is left alone.
            if (AutoLogoutManager.IsAutoLogOut)
            {
                return;
            }
            TargetSlipNoEntry.Text = "";
            TargetSlipNoInputActivation(false);
            return;
        };

        if (workType == 1)
        {
            // The next page reads the slip from SlipDict under this key, so it must be stored
            // before the page is pushed.
            vmodel.SlipDict["Q_ShipmentSlip"] = (slip as DataModel.Slip.ShipmentReservationSlip);
            // The count-up inspection page is used only for sales slips when count-up is turned on
            // in the settings and enabled for the login warehouse. All other cases use the
            // standard page.
            if ((slip as DataModel.Slip.ShipmentReservationSlip).SlipType == DataModel.Slip.ShipmentReservationSlipType.売上引当
                && vmodel.SystemSettings.QuantityCountUpShipmentInspection 
                && CommonFunc.IsEnabledQuantityCountUp(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var inspectionPage = new ShipmentReservationInspectionPage2();
                        await Navigation.PushAsync(inspectionPage, false);
                        // OnPageResult is assigned after PushAsync returns, so it only needs to be
                        // in place before the pushed page closes.
                        inspectionPage.OnPageResult = onPageResult;

                        TransitionButtonEnabled(true);
                        return;
                    });
                });
            }
            else
            {
                Task.Run(() =>
                {

                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var inspectionPage = new ShipmentReservationInspectionPage();
                        await Navigation.PushAsync(inspectionPage, false);
                        inspectionPage.OnPageResult = onPageResult;

                        TransitionButtonEnabled(true);
                        return;
                    });
                });
            }
        }
        else
        {
            vmodel.SlipDict["Q_ShipmentSlip"] = (slip as DataModel.Slip.ShipmentIndicationSlip);
            if ((slip as DataModel.Slip.ShipmentIndicationSlip).SlipType == DataModel.Slip.ShipmentIndicationSlipType.売上指示
                && vmodel.SystemSettings.QuantityCountUpShipmentInspection
                && CommonFunc.IsEnabledQuantityCountUp(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
            {
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var inspectionPage = new ShipmentInspectionPage2();
                        await Navigation.PushAsync(inspectionPage, false);
                        inspectionPage.OnPageResult = onPageResult;

                        TransitionButtonEnabled(true);
                        return;
                    });
                });
            }
            else
            {
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var inspectionPage = new ShipmentInspectionPage();
                        await Navigation.PushAsync(inspectionPage, false);
                        inspectionPage.OnPageResult = onPageResult;

                        TransitionButtonEnabled(true);
                        return;
                    });
                });
            }
        }
        vcHelper.IsEnabledNextEvent(true);
    }

    /// <summary>
    /// Rejects a slip if any detail uses lot or location data that the login warehouse does not
    /// use, or if it breaks the lot-required rules. It throws on the first failing detail, so later
    /// details are not checked. An empty string counts as no value.
    /// </summary>
    private void UnUseItemCheck(DataModel.Slip.Slip slip)
    {
        foreach(var detail in slip.Details)
        {
            if ((CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false && detail.Lot != "")
                || (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false && detail.Lot2 != ""))
            {
                throw new Exception(ErrInfo.ErrCode.NOT_USE_LOT_DATA.ToString());
            }

            if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) == false && detail.Location.LocationCode.CodeValue != "")
            {
                throw new Exception(ErrInfo.ErrCode.NOT_USE_LOC_DATA.ToString());
            }

            string errMsg = "";
            // Reservation slips and indication slips are checked by different lot-required rules.
            if (slip is DataModel.Slip.ReservationSlip)
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    errMsg = CommonFunc.CheckLotRequired(detail.Article.Lot1Required, detail.Lot, DataModel.Setting.LotID.LOT1ID);
                }
                // Lot 2 is checked only when lot 1 passed, so a detail reports one lot error at
                // most.
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && errMsg == "")
                {
                    errMsg = CommonFunc.CheckLotRequired(detail.Article.Lot2Required, detail.Lot2, DataModel.Setting.LotID.LOT2ID);
                }
            }
            else
            {
                if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                {
                    errMsg = CommonFunc.CheckLotIndicationRequired(detail.Article.Lot1Required, detail.Lot, DataModel.Setting.LotID.LOT1ID);
                }
                if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && errMsg == "")
                {
                    errMsg = CommonFunc.CheckLotIndicationRequired(detail.Article.Lot2Required, detail.Lot2, DataModel.Setting.LotID.LOT2ID);
                }
            }
            if (errMsg != "")
            {
                errMsg = (new ErrInfo()).Message(ErrInfo.Code(errMsg));
                // The detail number is added to the front of the message so the user can find the
                // failing line.
                throw new Exception($"明細{detail.DetailNo}：{errMsg}");
            }
        }
    }

    /// <summary>
    /// Runs the start checks in order: the slip exists, it is not yet inspected, the transfer is
    /// allowed, and its items are usable. Each failure throws an error code. Only after all of them
    /// pass does it look for another worker's progress.
    /// </summary>
    private void InspectionStartCheck()
    {
        // The slip is fetched again from the server so the status checks use current data, not the
        // copy shown while browsing.
        slip = ZSAPIAccess.ShipmentIndication_Select(vmodel.LoginStatus, slip.SlipNo);

        if (slip == null)
        {
            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INSPECTION_SLIP.ToString());
        }

        // Slips already marked 検品済 cannot be inspected again.
        if ((slip as DataModel.Slip.ShipmentIndicationSlip).WorkingStatus == DataModel.Slip.ResultWorkingStatus.検品済)
        {
            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_ALREADY.ToString());
        }

        //倉庫間移動チェック
        if ((slip as DataModel.Slip.ShipmentIndicationSlip).SlipType == DataModel.Slip.ShipmentIndicationSlipType.現場在庫移動指示
            && DataModel.Slip.ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, (slip as DataModel.Slip.ShipmentIndicationSlip).TargetWarehouse)
            && !DataModel.Slip.ShipmentResultSlip.CanRegisterWithArrival(vmodel.LoginStatus, vmodel.SystemSettings, vmodel.LoginStatus.Warehouse, (slip as DataModel.Slip.ShipmentIndicationSlip).TargetWarehouse, null))
        {
            throw new Exception(ErrInfo.ErrCode.UNAUTHORIZED_REGIST_SHIPMENT_WAREHOUSE.ToString());
        }
        

        //未使用情報チェック
        UnUseItemCheck(slip as DataModel.Slip.ShipmentIndicationSlip);

        //出荷実績伝票取得
        var searchCond = new DataModel.SearchCondition.ShipmentResultSlipSearchCondition();
        searchCond.IsSelectMode = true;
        searchCond.IndicationSlipNoStart = searchCond.IndicationSlipNoEnd = slip.SlipNo;
        var result = ZSAPIAccess.Shipment_ResultSearch(vmodel.LoginStatus, searchCond);
        // Only the first result is compared. If a different account started the first inspection,
        // the user is warned: confirming continues to the inspection screen, and cancelling clears
        // the input. With no results, or when the same account started it, the inspection screen
        // opens directly.
        if (result.ResultCount > 0 && result.Results[0].Inspection1StartAccount.Code.CodeValue != vmodel.LoginStatus.Account.Code.CodeValue)
        {
            vcHelper.ShowWarningMessageNotice("作業開始済", MsgInfo.MakeShipmentIndicationMessage(result.Results[0]), () =>
            {
                TransitionDetailActivity();
                return;
            }, () =>
            {
                TargetSlipNoEntry.Text = "";
                TargetSlipNoInputActivation(false);
                return;
            });
        }
        else
        {
            TransitionDetailActivity();

        }
        vcHelper.IsEnabledNextEvent(true);
    }

}
