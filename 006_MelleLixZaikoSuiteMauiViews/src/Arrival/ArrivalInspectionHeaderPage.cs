using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Search;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Switch;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival
{
    // 入荷検品オープン
    public partial class ArrivalInspectionHeaderPage : ContentPage, IBasePage
    {
        /// <summary>
        /// 切替ボタン・クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // The switch button is reused: in input state it toggles the key mode, and in select
            // state it moves to the next page.
            if (pageStatus == PageStatus.IndicationNoInput) PageStatusUpdate(VCHelper.Element.EL_InputChange);
            else if (pageStatus == PageStatus.IndicationSelect) PageStatusUpdate(VCHelper.Element.EL_Next);
        }

        /// <summary>
        /// 戻るボタン・クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrevButton_Clicked(object sender, EventArgs e)
        {
            if (pageStatus == PageStatus.IndicationSelect) PageStatusUpdate(VCHelper.Element.EL_Prev);
        }

        /// <summary>
        /// 確定ボタン・クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfirmButton_Clicked(object sender, EventArgs e)
        {
            // In the input state the confirm button acts as skip. In the other states it confirms.
            if (pageStatus == PageStatus.IndicationNoInput) PageStatusUpdate(VCHelper.Element.EL_Skip);
            else PageStatusUpdate(VCHelper.Element.EL_InputCompleted);
        }


        /// <summary>
        /// スキャン・クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The keyboard is hidden first so it does not cover the scanner page. The hide is not
            // awaited.
            TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.ShowScannerPage(false);
        }



        /// <summary>
        /// 画面状態更新
        /// </summary>
        /// <param name="element">操作</param>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                // This flag is raised for the whole dispatch and always cleared in finally, even
                // after an exception. Leaving it set would make vcHelper treat later events as
                // still inside an update.
                vcHelper.isPageStatusUpdate = true;

                switch (pageStatus)
                {
                    case PageStatus.IndicationNoInput:                      // 処理No入力
                        TargetSlipNoInputOperation(element);
                        break;
                    case PageStatus.IndicationSelect:                       // 処理No確認
                        IndicationSelectOperation(element);
                        break;
                    case PageStatus.IndicationConfirm:                      // 処理No単一
                        IndicationConfirmOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
            finally
            {
                // Any handled operation, even one that failed, counts as activity and restarts the
                // auto-logout timer.
                AutoLogoutManager.UpdateAutoLogoutTimer();
                vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>
        /// 対象入力画面
        /// </summary>
        /// <param name="keepInputMode">入力モード継続</param>
        private void TargetSlipNoInputActivation(bool keepInputMode = false)
        {
            pageStatus = PageStatus.IndicationNoInput;
            // Only a full reset goes back to the configured start key. An input-mode switch passes
            // true, so the chosen mode survives redrawing the page.
            if (!keepInputMode)
                targetInputMode = vmodel.SystemSettings.StartKeyOfArrivalInspection;

            EnableControls(pageStatus);
            // Keyboardclose()の対応
            Task.Run(async () =>
            {
                await Task.Delay(100);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(TargetSlipNoEntry);
                    // This assumes Text is not null. Callers set it to an empty string before
                    // reactivating the page.
                    TargetSlipNoEntry.CursorPosition = TargetSlipNoEntry.Text.Length;

                });
            });
        }


        /// <summary>
        /// 処理No選択画面
        /// </summary>
        private void IndicationSelectActivation()
        {
            pageStatus = PageStatus.IndicationSelect;
            EnableControls(pageStatus);
        }

        /// <summary>
        /// 処理No確定画面
        /// </summary>
        private void IndicationConfirmActivation()
        {
            pageStatus = PageStatus.IndicationConfirm;
            EnableControls(pageStatus);
        }

        /// <summary>
        /// 処理No入力処理
        /// </summary>
        /// <param name="element"></param>
        private void TargetSlipNoInputOperation(string element)
        {
            try
            {
                // Only confirm, skip and back pass through the next-event guard, which filters
                // repeated or overlapping presses. Text change, scan and input-mode switch always
                // run.
                if (element == VCHelper.Element.EL_InputCompleted || element == VCHelper.Element.EL_Skip || element == VCHelper.Element.EL_Back) // ネクスト処理
                    if (!vcHelper.IsEnabledNextEvent())
                        return;

                switch (element)
                {
                    case VCHelper.Element.EL_TextChange:        // テキスト変更時イベント
                        // In the input state the scan button shows only while the entry is empty.
                        if (!vmodel.ScanButtonOff)
                            TargetSlipNoScanButton.IsVisible = TargetSlipNoEntry.Text == "";
                        break;
                    case VCHelper.Element.EL_InputScan:            // スキャン完了
                        TargetSlipNoInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case VCHelper.Element.EL_InputCompleted:       // 入力完了時イベント
                        vmodel.BeepOK();
                        TargetSlipNoInputProcess(TargetSlipNoEntry.Text, "");
                        break;
                    case VCHelper.Element.EL_Skip:            // SKIPイベント
                        vmodel.BeepOK();
                        // Skip submits an empty key, which TargetSlipNoInputProcess treats as a
                        // search with no number.
                        TargetSlipNoInputProcess("", "");
                        break;
                    case VCHelper.Element.EL_InputChange:      // 切替時イベント
                        targetInputMode = (targetInputMode == InspectionStartKey.InspectionStartKey_Indication) ?
                                                        InspectionStartKey.InspectionStartKey_Inspection : InspectionStartKey.InspectionStartKey_Indication;
                        TargetSlipNoInputActivation(true);
                        break;
                    case VCHelper.Element.EL_Back:              // バック
                        TargetSlipNoEntry.HideSoftInputAsync(CancellationToken.None);
                        this.PopAsync();
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 処理No選択処理
        /// </summary>
        /// <param name="element"></param>
        private void IndicationSelectOperation(string element)
        {
            // ネクスト処理
            if (element == VCHelper.Element.EL_InputCompleted)
                if (!vcHelper.IsEnabledNextEvent())
                    return;

            try
            {
                switch (element)
                {
                    case VCHelper.Element.EL_Back:              // バック
                        TargetSlipNoEntry.Text = "";
                        TargetSlipNoInputActivation();
                        break;
                    case VCHelper.Element.EL_Prev:              // 戻る
                        // Paging is clamped to the range 0 to maxCount minus 1. For example, with
                        // maxCount 3, Next from index 2 stays at 2 and Prev from 0 stays at 0.
                        PageIndex = Math.Max((PageIndex - 1), 0);
                        getIndicationSlip(PageIndex);
                        IndicationSelectActivation();
                        break;
                    case VCHelper.Element.EL_Next:              // 進む
                        PageIndex = Math.Min((PageIndex + 1), maxCount - 1);
                        getIndicationSlip(PageIndex);
                        IndicationSelectActivation();
                        break;
                    case VCHelper.Element.EL_InputCompleted:    // 確定
                        InspectionStartCheck();                 // 入荷検品開始チェック
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
                TargetSlipNoEntry.Text = "";
                TargetSlipNoInputActivation();
            }
        }

        /// <summary>
        /// 処理No確定処理
        /// </summary>
        /// <param name="element"></param>
        private void IndicationConfirmOperation(string element)
        {
            // ネクスト処理
            if (element == VCHelper.Element.EL_InputCompleted)
                if (!vcHelper.IsEnabledNextEvent())
                    return;

            try
            {
                switch (element)
                {
                    case VCHelper.Element.EL_Back:              // バック
                        TargetSlipNoEntry.Text = "";
                        TargetSlipNoInputActivation();
                        break;
                    case VCHelper.Element.EL_InputCompleted:       // 確定
                        InspectionStartCheck();                 // 入荷検品開始チェック
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
                TargetSlipNoEntry.Text = "";
                TargetSlipNoInputActivation();
            }
        }

        /// <summary>
        /// 帳票表示クリア
        /// </summary>
        private void IndicationDispClear()
        {
            TargetSlipNoEntry.Text = "";
            // A full-width space keeps the label at its height while it is empty.
            TargetSlipNoDisplayLabel.Text = CommonFunc.FULLWIDTH_SPACE;
        }

        /// <summary>
        /// コントロール使用可否
        /// </summary>
        /// <param name="status"></param>
        private void EnableControls(PageStatus status)
        {
            FooterMenuType backType = FooterMenuType.Space;
            FooterMenuType switchType = FooterMenuType.Space;
            FooterMenuType prevType = FooterMenuType.Prev;
            FooterMenuType confirmType = FooterMenuType.Fix;

            TargetSlipNoDisplayLabel.Text = TargetSlipNoEntry.Text;

            if (status == PageStatus.IndicationSelect || status == PageStatus.IndicationConfirm)
            {
                // The select and confirm states require slip to be an ArrivalIndicationSlip that
                // is already loaded. Otherwise the cast yields null and the label lines throw.
                ArrivalIndicationSlip slip = this.slip as ArrivalIndicationSlip;
                IndicationSlipNoDisplayLabel.Text = slip.SlipNo.CodeValue;
                SlipTypeDisplayLabel.Text = EnumPurser.Instance.EnumToString(slip.SlipType);
                OriginalNoDisplayLabel.Text = slip.OriginalNo;
                SupplierDisplayLabel.Text = slip.Supplier.ShortNameOrCombinedName;
                OutlineDisplayLabel.Text = slip.Outline;
                ConfirmButton.IsVisible = ConfirmLabel.IsVisible = true;

                backType = FooterMenuType.Back;
                var backFooter = CommonFunc.GetFotterImageAndTitle(backType);
                BackButton.Source = ImageSource.FromFile(backFooter.ImageName);
                BackLabel.Text = backFooter.TitleName;

                if (status == PageStatus.IndicationSelect)
                {
                    // Both counters are padded to three digits, so slip 2 of 15 shows as 002/015.
                    Counter1Label.Text = (PageIndex + 1).ToString("000") + "/";                     // 明細1
                    Counter2Label.Text = maxCount.ToString("000");
                    // 999件を越える検品は通常ありえないので警告表示
                    if (indicationList.Count > 999) Counter2Label.TextColor = Colors.Red;
                    else Counter2Label.TextColor = Colors.White;

                    Counter1Label.IsVisible = Counter2Label.IsVisible = true;
                    MultipleHitLabel.IsVisible = (maxCount > 1);
                    switchType = FooterMenuType.Next;
                    var switchFooter = CommonFunc.GetFotterImageAndTitle(switchType);
                    SwitchButton.Source = ImageSource.FromFile(switchFooter.ImageName);
                    SwitchLabel.Text = switchFooter.TitleName;
                    // The next button is hidden on the last page and the previous button on the
                    // first, so the clamps above are only a fallback.
                    SwitchButton.IsVisible = SwitchLabel.IsVisible = PageIndex < maxCount - 1;      // 進むボタン
                    PrevButton.IsVisible = PrevLabel.IsVisible = (PageIndex > 0);                   // 戻るボタン

                    DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("ItemInfo_BackgroundColor");

                    ps.SetDrawble(IndicationSlipNoDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                    ps.SetDrawble(SlipTypeDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                    ps.SetDrawble(OriginalNoDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                    ps.SetDrawble(SupplierDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                    ps.SetDrawble(OutlineDisplayLabel, DrawbleType.DarkGrayFrameStyle);
                }
                else
                {
                    Counter1Label.IsVisible = Counter2Label.IsVisible = MultipleHitLabel.IsVisible = false;
                    SwitchButton.IsVisible = SwitchLabel.IsVisible = PrevButton.IsVisible = PrevLabel.IsVisible = false;

                    DetailGrid2.Background = (Brush)vmodel.GetResourceDictionaryColors("Tranparent_Color");

                    ps.SetDrawble(IndicationSlipNoDisplayLabel, DrawbleType.GrayFrameStyle);
                    ps.SetDrawble(SlipTypeDisplayLabel, DrawbleType.GrayFrameStyle);
                    ps.SetDrawble(OriginalNoDisplayLabel, DrawbleType.GrayFrameStyle);
                    ps.SetDrawble(SupplierDisplayLabel, DrawbleType.GrayFrameStyle);
                    ps.SetDrawble(OutlineDisplayLabel, DrawbleType.GrayFrameStyle);
                }

                DetailGrid1.IsVisible = false;
                DetailGrid2.IsVisible = true;
            }
            else
            {
                if (targetInputMode == InspectionStartKey.InspectionStartKey_Indication)
                {
                    TargetNameLabel.Text = "入荷予定No.";
                    // Expected-arrival numbers use the numeric keyboard, and accounts use the
                    // email keyboard so letters and symbols can be typed.
                    ps.SetQuantityKeyboard(TargetSlipNoEntry);
                }
                else
                {
                    TargetNameLabel.Text = ItemName.Instance[Items.ArrivalResultAccountName];
                    TargetSlipNoEntry.Keyboard = Keyboard.Email;
                }

                ConfirmButton.IsVisible = ConfirmLabel.IsVisible = false;
                // The label is shown red while the current input mode differs from the system's
                // configured start key. This warns that the worker is keying a different kind of
                // value than usual.
                if (targetInputMode != vmodel.SystemSettings.StartKeyOfArrivalInspection)
                {
                    TargetNameLabel.TextColor = Colors.White; TargetNameLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Red_Color");
                }
                else
                {
                    TargetNameLabel.TextColor = Colors.Black; TargetNameLabel.Background = (Brush)vmodel.GetResourceDictionaryColors("Tranparent_Color");
                }

                Counter1Label.IsVisible = Counter2Label.IsVisible = MultipleHitLabel.IsVisible = false;
                DetailGrid1.IsVisible = true;
                DetailGrid2.IsVisible = false;

                backType = FooterMenuType.Menu;
                var backFooter = CommonFunc.GetFotterImageAndTitle(backType);
                BackButton.Source = ImageSource.FromFile(backFooter.ImageName);
                BackLabel.Text = backFooter.TitleName;
                switchType = FooterMenuType.TargetChange;
                var switchFooter = CommonFunc.GetFotterImageAndTitle(switchType);
                SwitchButton.Source = ImageSource.FromFile(switchFooter.ImageName);
                SwitchLabel.Text = switchFooter.TitleName;
                SwitchButton.IsVisible = SwitchLabel.IsVisible = true;
                PrevButton.IsVisible = PrevLabel.IsVisible = false;
            }
            // When scanning is turned off in the settings, the scan button stays hidden in every
            // state and on every text change.
            if (vmodel.ScanButtonOff)
                TargetSlipNoScanButton.IsVisible = false;
            else
            {
                TargetSlipNoScanButton.IsVisible = (status == PageStatus.IndicationNoInput);
            }
            // The footer menu mirrors the visible buttons. A hidden button's slot is sent as
            // Space, so the footer never offers an action whose button is hidden.
            var footerEntry = GetCurrentEntry();
            if (footerEntry != null) ps.SetFooterManu(footerEntry,
                                                BackButton.IsVisible ? backType : FooterMenuType.Space,  // Back
                                                SwitchButton.IsVisible ? switchType : FooterMenuType.Space,  // Switch
                                                PrevButton.IsVisible ? prevType : FooterMenuType.Space,  // Prev
                                                ConfirmButton.IsVisible ? confirmType : FooterMenuType.Space
                                            );  // Fix

        }

        /// <summary>
        /// 再鑑中入力へ遷移
        /// </summary>
        private void TransitionDetailActivity()
        {
            vmodel.BeepOK();
            TransitionButtonEnabled(false);
            // The status is set back to number input before the inspection page opens. If the page
            // pops back, or something fails there, scans arrive in the input state instead of the
            // select or confirm state.
            pageStatus = PageStatus.IndicationNoInput;   // 在庫開始不可時の再スキャン用

            // The callback runs when the inspection page returns. It does nothing while the
            // auto-logout display is up, so the page is not rebuilt under the logout flow.
            Action? onPageResult = () =>
            {
                if (AutoLogoutManager.IsAutoLogOut) return;    // AutoLogoutManager.IsAutoLogOut表示中は処理しない

                TargetSlipNoEntry.Text = "";
                TargetSlipNoInputActivation();
            };

            // The inspection page takes its slip from this dictionary entry, so the key must stay
            // in step with it.
            vmodel.SlipDict["Q_ArrivalSlip"] = slip as ArrivalIndicationSlip;

            Task.Run(() =>
            {
                // The callback is set after PushAsync completes, and the transition buttons are
                // enabled again only then. This stops a second tap from pushing the page twice.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var inspectionPage = new ArrivalInspectionPage();
                    await Navigation.PushAsync(inspectionPage, false);
                    inspectionPage.OnPageResult = onPageResult;
                    TransitionButtonEnabled(true);
                });
            });

            // This re-enables the next event that the guard at the top of the operation consumed.
            // Without it, later confirm or enter presses would be ignored.
            vcHelper.IsEnabledNextEvent(true);
        }

        /// <summary>
        /// 未使用項目チェック
        /// </summary>
        private void UnUseItemCheck(Slip slip)
        {
            // Every detail is checked, and the first one that breaks a rule throws, so the rest
            // are not checked. A lot or location value present while that feature is off for the
            // login warehouse is rejected before any required-lot check runs.
            foreach (SlipDetail detail in slip.Details)
            {
                if ((!CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && detail.Lot != "") ||
                    (!CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && detail.Lot2 != ""))
                    throw new Exception(ErrInfo.ErrCode.NOT_USE_LOT_DATA.ToString());
                if (!CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && detail.Location.LocationCode.CodeValue != "")
                    throw new Exception(ErrInfo.ErrCode.NOT_USE_LOC_DATA.ToString());

                // Only the first missing lot is reported: the lot 2 check runs only while
                // errorCode is still empty. Reservation slips use CheckLotRequired, and all other
                // slips use CheckLotIndicationRequired.
                string errorCode = "";
                if (slip is ReservationSlip)
                {
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        errorCode = CommonFunc.CheckLotRequired(detail.Article.Lot1Required, detail.Lot, LotID.LOT1);
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && errorCode == "")
                        errorCode = CommonFunc.CheckLotRequired(detail.Article.Lot2Required, detail.Lot2, LotID.LOT2);
                }
                else
                {
                    if (CommonFunc.UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
                        errorCode = CommonFunc.CheckLotIndicationRequired(detail.Article.Lot1Required, detail.Lot, LotID.LOT1);
                    if (CommonFunc.UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) && errorCode == "")
                        errorCode = CommonFunc.CheckLotIndicationRequired(detail.Article.Lot2Required, detail.Lot2, LotID.LOT2);
                }

                if (errorCode != "")
                {
                    ErrInfo errInfo = new ErrInfo();
                    errorCode = errInfo.Message(ErrInfo.Code(errorCode));
                    // The message is prefixed with the detail number, so the worker can see which
                    // line failed.
                    throw new Exception($"明細{detail.DetailNo}：{errorCode}");
                }
            }
        }

        /// <summary>
        /// 入荷開始チェック
        /// </summary>
        private void InspectionStartCheck()
        {
            // The slip is fetched again from the server instead of trusting the copy shown on
            // screen, so a cancellation or a change made since paging is caught before inspection
            // starts. This reassigns the slip field, so the page works from the fresh copy
            // afterwards.
            slip = ZSAPIAccess.ArrivalIndication_Select(vmodel.LoginStatus, slip.SlipNo);
            if (slip == null) throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INSPECTION_SLIP.ToString());
            if ((slip as ArrivalIndicationSlip).WorkingStatus == ResultWorkingStatus.Cancelled) throw new Exception(ErrInfo.ErrCode.NO_ARRIVAL_INDICATION_SLIP_ALREADY.ToString());
            UnUseItemCheck(slip as ArrivalIndicationSlip);
            ArrivalResultSlipSearchCondition cond = new ArrivalResultSlipSearchCondition();
            cond.IsSelectMode = true;
            cond.IndicationSlipNoStart = cond.IndicationSlipNoEnd = slip.SlipNo;
            var resultSearchResult = ZSAPIAccess.Arrival_ResultSearch(vmodel.LoginStatus, cond);
            // Another worker already holds this slip when the first matching result shows an
            // inspection-start account different from the logged-in one. Continuing from the
            // warning still opens the inspection, while cancelling clears the entry and returns to
            // number input. When there are no results, or the same account started it, the page
            // goes straight on.
            if (resultSearchResult.ResultCount > 0 && resultSearchResult.Results[0].InspectionStartAccount.Code.CodeValue != vmodel.LoginStatus.Account.Code.CodeValue)
            {
                vcHelper.ShowWarningMessageNotice("作業開始済",
                                        MsgInfo.MakeArrivalInspectionMessage(resultSearchResult.Results[0]),
                                        () => { TransitionDetailActivity(); },
                                        () => { TargetSlipNoEntry.Text = ""; TargetSlipNoInputActivation(); });
            }
            else
            {
                TransitionDetailActivity();
            }
            // This runs on both paths, including the warning dialog, so next events are accepted
            // again while the dialog is open.
            vcHelper.IsEnabledNextEvent(true);
        }


        private void PopAsync()
        {
            // The view-model handler is detached before popping, so the model stops calling back
            // into a page that has left the stack.
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;
            vcHelper.ViewUnloaded();
            _ = Navigation.PopAsync(false);
        }


    }
}
