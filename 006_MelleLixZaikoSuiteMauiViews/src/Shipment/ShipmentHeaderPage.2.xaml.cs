using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Controllers.Shipment;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.ApplicationModel;
using System.Runtime.CompilerServices;
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment
{
    /// <summary>
    /// 出荷伝票入力
    /// </summary>
    public partial class ShipmentHeaderPage : ContentPage, IBasePage
    {
        /// <summary>
        /// 取消ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveButton_Clicked(object sender, EventArgs? e)
        {
            // Any caller can be the sender, so the cast is soft and the switch is keyed on
            // CommandParameter rather than on which button instance fired.
            ImageButton? imagebutton = sender as ImageButton;
            bool isConfirm = false;
            Action? okAction = null;

            // Each case does two things. It decides whether a confirmation is needed, and it
            // builds the clear step. Hiding the AddGrid removes that field from the Next order in
            // NextActivation.
            switch (imagebutton?.CommandParameter)
            {
                case "ReceiverRemoveButton":
                    // The destination has two labels, code and name, so it counts as filled if
                    // either one holds text.
                    if (ReceiverDisplayLabel.Text != "" || ReceiverNameLabel.Text != "")
                    {
                        isConfirm = true;
                    }
                    okAction = () =>
                    {
                        AddGrid1.IsVisible = false;
                        ReceiverDispClear();
                    };
                    break;
                case "WorkNoRemoveButton":
                    if (WorkNoDisplayLabel.Text != "")
                    {
                        isConfirm = true;
                    }
                    okAction = () =>
                    {
                        AddGrid2.IsVisible = false;
                        WorkNoDispClear();
                    };
                    break;
                case "OriginalNoRemoveButton":
                    if (OriginalNoDisplayLabel.Text != "")
                    {
                        isConfirm = true;
                    }
                    okAction = () =>
                    {
                        AddGrid3.IsVisible = false;
                        OriginalNoDispClear();
                    };
                    break;
                case "OutlineRemoveButton":
                    if (OutlineDisplayLabel.Text != "")
                    {
                        isConfirm = true;
                    }
                    okAction = () =>
                    {
                        AddGrid4.IsVisible = false;
                        OutlineDispClear();
                    };
                    break;
            }

            // Only a field that already has a value asks before clearing. An empty field is
            // cleared and hidden straight away.
            if (isConfirm)
            {
                // On OK, the clear runs before the page returns to header confirmation, so
                // EnableControls and the button redraw see the hidden grid and the emptied values.
                // Cancel leaves everything unchanged, including pageStatus.
                vcHelper.ShowWarningMessage("確認", "入力内容がクリアされます。\nよろしいですか？", () =>
                 {
                     okAction();
                     HeaderConfirmActivation();
                     ButtonRedraw();
                 }, () => { /* Cancel */ });
            }
            else
            {
                // Same order as the confirmed path: clear, switch to header confirmation, then
                // redraw.
                okAction();
                HeaderConfirmActivation();
                ButtonRedraw();
            }

        }

        /// <summary>
        /// クリアボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearButton_Clicked(object sender, EventArgs e)
        {
            // This is a hard cast, so only Button senders are expected here. A parameter that
            // matches neither case still refreshes the auto-logout timer.
            Button button = (Button)sender;

            switch (button.CommandParameter)
            {
                case "CustomerClearButton":
                    ConfirmCustomerClear();
                    break;
                case "ReceiverClearButton":
                    ConfirmReceiverClear();
                    break;
            }
            // Any press counts as activity for auto-logout, whether or not a clear ran.
            AutoLogoutManager.UpdateAutoLogoutTimer();
        }

        /// <summary>
        /// 入力項目表示更新
        /// </summary>
        public void PageStatusUpdate(string element = "")
        {
            // This is the single entry point for page events. The element string picks the action
            // and the current pageStatus picks which field handles it.
            try
            {
                // The flag is raised for the whole dispatch and lowered in finally, so it is reset
                // even when a handler throws.
                this.vcHelper.isPageStatusUpdate = true;

                switch (pageStatus)
                {
                    case PageStatus.CustomerInput:
                        CustomerInputOperation(element);
                        break;
                    case PageStatus.ReceiverInput:
                        ReceiverInputOperation(element);
                        break;
                    case PageStatus.WorkNoInput:
                        WorkNoInputOperation(element);
                        break;
                    case PageStatus.OriginalNoInput:
                        OriginalNoInputOperation(element);
                        break;
                    case PageStatus.OutlineInput:
                        OutlineInputOperation(element);
                        break;
                    case PageStatus.HeaderConfirm:
                        HeaderConfirmOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the field handlers are reported here instead of escaping to the
                // UI event.
                vcHelper.ExceptionHandling(ex);
            }
            finally
            {
                // Every event, even one a handler ignores, resets the auto-logout timer.
                AutoLogoutManager.UpdateAutoLogoutTimer();

                this.vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>
        /// 入力項目－得意先活性化
        /// </summary>
        private void CustomerInputActivation()
        {
            // pageStatus is set before EnableControls, which receives it, and before any later
            // event, which PageStatusUpdate routes by it.
            pageStatus = PageStatus.CustomerInput;

            EnableControls(pageStatus);

            // Focus is set after a 100 ms delay, posted back to the main thread. This lets the
            // control changes from EnableControls take effect first. Focus and cursor changes must
            // run on the main thread.
            Task.Run(async () =>
            {
                await Task.Delay(100);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(CustomerEntry);
                    // The cursor goes to the end so scanned or typed input adds to the existing
                    // text. This assumes Text is not null.
                    CustomerEntry.CursorPosition = CustomerEntry.Text.Length;
                });
            });

            // Only the customer and destination fields have a switchable input mode, so only their
            // activations refresh the mode label.
            vcHelper.DisplayPartnerInputMode(customerInputMode, CustomerInputModeLabel, CustomerEntry);
        }

        /// <summary>
        /// 入力項目－納入先活性化
        /// </summary>
        private void ReceiverInputActivation()
        {
            pageStatus = PageStatus.ReceiverInput;

            EnableControls(pageStatus);

            Task.Run(async () =>
            {
                await Task.Delay(100);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(ReceiverEntry);
                    ReceiverEntry.CursorPosition = ReceiverEntry.Text.Length;
                });
            });

            vcHelper.DisplayPartnerInputMode(receiverInputMode, ReceiverInputModeLabel, ReceiverEntry);
        }

        /// <summary>
        /// 入力項目－伝票番号活性化
        /// </summary>
        private void WorkNoInputActivation()
        {
            pageStatus = PageStatus.WorkNoInput;

            EnableControls(pageStatus);

            Task.Run(async () =>
            {
                await Task.Delay(100);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(WorkNoEntry);
                    WorkNoEntry.CursorPosition = WorkNoEntry.Text.Length;
                });
            });


        }

        /// <summary>
        /// 入力項目－原伝票番号活性化
        /// </summary>
        private void OriginalNoInputActivation()
        {
            pageStatus = PageStatus.OriginalNoInput;

            EnableControls(pageStatus);

            Task.Run(async () =>
            {
                await Task.Delay(100);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(OriginalNoEntry);
                    OriginalNoEntry.CursorPosition = OriginalNoEntry.Text.Length;
                });
            });

        }

        /// <summary>
        /// 入力項目－付記活性化
        /// </summary>
        private void OutlineInputActivation()
        {
            pageStatus = PageStatus.OutlineInput;

            EnableControls(pageStatus);

            Task.Run(async () =>
            {
                await Task.Delay(100);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(OutlineEditor);
                    OutlineEditor.CursorPosition = OutlineEditor.Text.Length;
                });
            });

        }

        /// <summary>
        /// 入力項目－ヘッダー確認活性化
        /// </summary>
        private void HeaderConfirmActivation()
        {
            pageStatus = PageStatus.HeaderConfirm;

            // Header confirmation has no field to focus, so nothing is delayed or focused here.
            EnableControls(pageStatus);
        }

        /// <summary>
        /// 入力項目－得意先動作
        /// </summary>
        /// <param name="element"></param>
        private void CustomerInputOperation(string element)
        {
            try
            {
                // Events that move on, leave or register are dropped while IsEnabledNextEvent says
                // no. Text changes, scans and mode switches always pass through.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                {
                    if (vcHelper.IsEnabledNextEvent() == false)
                    {
                        return;
                    }
                }

                switch (element)
                {
                    // ----------------- テキスト変更 -----------------
                    case "EL_TextChange":
                        // The scan button appears only while the entry is empty and scanning isn't
                        // switched off.
                        if (vmodel.ScanButtonOff == false)
                        {
                            CustomerScanButton.IsVisible = CustomerEntry.Text == "";
                        }

                        // A non-empty placeholder means a customer is already chosen, shown as a
                        // hint. The clear button is offered only while nothing new is being typed
                        // over it.
                        if (!string.IsNullOrEmpty(CustomerEntry.Placeholder))
                        {
                            CustomerClearButton.IsVisible = CustomerEntry.Text == "";
                        }
                        break;
                    // ----------------- バーコードスキャン -----------------
                    case "EL_InputScan":
                        //得意先チェック
                        CustomerInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    // ----------------- 入力完了 -----------------
                    case "EL_InputCompleted":
                        //得意先チェック
                        CustomerInputProcess(CustomerEntry.Text, "");
                        break;
                    // ----------------- 入力モード切替 -----------------
                    case "EL_InputChange":
                        // Switching modes redraws the mode label. DispCustomer(false) then
                        // re-shows the saved customer without forcing the mode back.
                        customerInputMode = CommonFunc.NextPartnerInputMode(customerInputMode);
                        vcHelper.DisplayPartnerInputMode(customerInputMode, CustomerInputModeLabel, CustomerEntry);
                        DispCustomer(false);
                        break;
                    // ----------------- 伝票から選択 -----------------
                    case "EL_Customer_Select":
                        customerInputMode = PartnerInputMode.Code;
                        // The customer taken from the slip is shown as code plus name. Regist is
                        // emptied so DispCustomer treats it as code input, not name input.
                        CustomerEntry.Text = ((Customer)slip.Customer).Code.CodeValue;
                        CustomerNameLabel.Text = ((Partner)slip.Customer).ShortNameOrCombinedName;
                        // The _BAK fields hold the confirmed customer. DispCustomer builds the
                        // placeholder from them.
                        customerCode_BAK = ((Customer)slip.Customer).Code.CodeValue;
                        customerName_BAK = ((Partner)slip.Customer).ShortNameOrCombinedName;
                        customerRegist_BAK = "";
                        //得意先の背景色を通常色に戻す
                        NextActivation(PageStatus.CustomerInput);
                        //得意先リストを初期状態に戻す
                        vmodel.MasterListOfDict["Q_Customer"] = null;
                        break;
                    // ----------------- スキップ -----------------
                    case "EL_Skip":
                        //キーボードを閉じる
                        CustomerEntry.HideSoftInputAsync(CancellationToken.None);

                        //得意先検索処理
                        if (CustomerSearch())
                        {
                            break;
                        }

                        //ブザー
                        vmodel.BeepOK();

                        //得意先の背景色を通常色に戻す
                        NextActivation(PageStatus.CustomerInput, true);
                        break;
                    // ----------------- 登録ボタン -----------------
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    // ----------------- 戻るボタン -----------------
                    case "EL_Back":
                        //キーボードを閉じる
                        CustomerEntry.HideSoftInputAsync(CancellationToken.None);

                        // With unsaved changes, leaving asks first. Cancelling reactivates this
                        // same field so focus and the keyboard come back.
                        if (isChange)
                        {
                            vcHelper.ShowWarningDispose(() => { PopAsync(); }, CustomerInputActivation, false);
                        }
                        else
                        {
                            PopAsync();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 入力項目－納入先動作
        /// </summary>
        /// <param name="element"></param>
        private void ReceiverInputOperation(string element)
        {
            try
            {
                // Same gate as the customer field: only completion, skip, register and back wait
                // on IsEnabledNextEvent.
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                {
                    if (vcHelper.IsEnabledNextEvent() == false)
                    {
                        return;
                    }
                }

                switch (element)
                {
                    // ----------------- テキスト変更 -----------------
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff == false)
                        {
                            ReceiverScanButton.IsVisible = ReceiverEntry.Text == "";
                        }

                        // The clear button is shown only when a destination is chosen (a
                        // placeholder is present) and the entry is empty.
                        if (!string.IsNullOrEmpty(ReceiverEntry.Placeholder))
                        {
                            ReceiverClearButton.IsVisible = ReceiverEntry.Text == "";
                        }
                        break;
                    // ----------------- バーコードスキャン -----------------
                    case "EL_InputScan":
                        //納入先チェック
                        ReceiverInputProcess(vcHelper.scanData, vcHelper.barcodeType);

                        break;
                    // ----------------- 入力完了 -----------------
                    case "EL_InputCompleted":
                        //納入先チェック
                        ReceiverInputProcess(ReceiverEntry.Text, "");
                        break;
                    // ----------------- 入力モード切替 -----------------
                    case "EL_InputChange":
                        receiverInputMode = CommonFunc.NextPartnerInputMode(receiverInputMode);
                        vcHelper.DisplayPartnerInputMode(receiverInputMode, ReceiverInputModeLabel, ReceiverEntry);
                        DispReceiver(false);
                        break;
                    // ----------------- 伝票から選択 -----------------
                    case "EL_Receiver_Select":
                        // The slip's destination is shown as code plus name. Emptying regist makes
                        // DispReceiver use the code form.
                        receiverInputMode = PartnerInputMode.Code;
                        ReceiverEntry.Text = ((Receiver)slip.Receiver).Code.CodeValue;
                        ReceiverNameLabel.Text = ((Partner)slip.Receiver).ShortNameOrCombinedName;
                        receiverCode_BAK = ((Receiver)slip.Receiver).Code.CodeValue;
                        receiverName_BAK = ((Partner)slip.Receiver).ShortNameOrCombinedName;
                        receiverRegist_BAK = "";
                        //納入先の背景色を通常色に戻す
                        NextActivation(PageStatus.ReceiverInput);
                        //納入先リストを初期状態に戻す
                        vmodel.MasterListOfDict["Q_Receiver"] = null;
                        break;
                    // ----------------- スキップ -----------------
                    case "EL_Skip":
                        //キーボードを閉じる
                        ReceiverEntry.HideSoftInputAsync(CancellationToken.None);

                        // A true result from ReceiverSearch stops the skip with no beep and no
                        // move.
                        if (ReceiverSearch())
                        {
                            break;
                        }

                        //ブザー
                        vmodel.BeepOK();

                        //納入先の背景色を通常色に戻す
                        NextActivation(PageStatus.ReceiverInput, true);
                        break;
                    // ----------------- 登録ボタン -----------------
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    // ----------------- 戻るボタン -----------------
                    case "EL_Back":
                        //キーボードを閉じる
                        ReceiverEntry.HideSoftInputAsync(CancellationToken.None);

                        // With unsaved changes, the user confirms first. Cancel re-enters
                        // destination input.
                        if (isChange)
                        {
                            vcHelper.ShowWarningDispose(() => { PopAsync(); }, ReceiverInputActivation, false);
                        }
                        else
                        {
                            PopAsync();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 入力項目－伝票番号動作
        /// </summary>
        /// <param name="element"></param>
        private void WorkNoInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                {
                    if (vcHelper.IsEnabledNextEvent() == false)
                    {
                        return;
                    }
                }

                switch (element)
                {
                    // ----------------- テキスト変更 -----------------
                    case "EL_TextChange":
                        // Slip number has no clear button and no mode, so a text change only
                        // toggles the scan button.
                        if (vmodel.ScanButtonOff == false)
                        {
                            WorkNoScanButton.IsVisible = WorkNoEntry.Text == "";
                        }
                        break;
                    // ----------------- バーコードスキャン -----------------
                    case "EL_InputScan":
                        //伝票番号チェック
                        WorkNoInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    // ----------------- 入力完了 -----------------
                    case "EL_InputCompleted":
                        //伝票番号チェック
                        WorkNoInputProcess(WorkNoEntry.Text, "");
                        break;
                    // ----------------- スキップ -----------------
                    case "EL_Skip":
                        //キーボードを閉じる
                        WorkNoEntry.HideSoftInputAsync(CancellationToken.None);

                        //ブザー
                        vmodel.BeepOK();

                        // Skip does no lookup here. It always beeps and moves on, wrapping to the
                        // customer field if no later field is visible.
                        NextActivation(PageStatus.WorkNoInput, true);
                        break;
                    // ----------------- 登録ボタン -----------------
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    // ----------------- 戻るボタン -----------------
                    case "EL_Back":
                        //キーボードを閉じる
                        WorkNoEntry.HideSoftInputAsync(CancellationToken.None);

                        // Unsaved changes prompt first. Cancel restores slip number input.
                        if (isChange)
                        {
                            vcHelper.ShowWarningDispose(() => { PopAsync(); }, WorkNoInputActivation, false);
                        }
                        else
                        {
                            PopAsync();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 入力項目－原伝票番号動作
        /// </summary>
        /// <param name="element"></param>
        private void OriginalNoInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                {
                    if (vcHelper.IsEnabledNextEvent() == false)
                    {
                        return;
                    }
                }

                switch (element)
                {
                    // ----------------- テキスト変更 -----------------
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff == false)
                        {
                            OriginalNoScanButton.IsVisible = OriginalNoEntry.Text == "";
                        }
                        break;
                    // ----------------- バーコードスキャン -----------------
                    case "EL_InputScan":
                        //原伝票番号チェック
                        OriginalNoInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    // ----------------- 入力完了 -----------------
                    case "EL_InputCompleted":
                        //原伝票番号チェック
                        OriginalNoInputProcess(OriginalNoEntry.Text, "");
                        break;
                    // ----------------- スキップ -----------------
                    case "EL_Skip":
                        //キーボードを閉じる
                        OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);

                        //ブザー
                        vmodel.BeepOK();

                        // Skip beeps and moves on. Outline is the only field that can follow.
                        NextActivation(PageStatus.OriginalNoInput, true);
                        break;
                    // ----------------- 登録ボタン -----------------
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    // ----------------- 戻るボタン -----------------
                    case "EL_Back":
                        //キーボードを閉じる
                        OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);

                        // Unsaved changes prompt first. Cancel restores original slip number
                        // input.
                        if (isChange)
                        {
                            vcHelper.ShowWarningDispose(() => { PopAsync(); }, OriginalNoInputActivation, false);
                        }
                        else
                        {
                            PopAsync();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 入力項目－付記動作
        /// </summary>
        /// <param name="element"></param>
        private void OutlineInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip" || element == "EL_Register" || element == "EL_Back")
                {
                    if (vcHelper.IsEnabledNextEvent() == false)
                    {
                        return;
                    }
                }

                switch (element)
                {
                    // ----------------- テキスト変更 -----------------
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff == false)
                        {
                            OutlineScanButton.IsVisible = OutlineEditor.Text == "";
                        }
                        break;
                    // ----------------- バーコードスキャン -----------------
                    case "EL_InputScan":
                        //付記チェック
                        OutlineInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    // ----------------- 入力完了 -----------------
                    case "EL_InputCompleted":
                        //付記チェック
                        OutlineInputProcess(OutlineEditor.Text, "");
                        break;
                    // ----------------- スキップ -----------------
                    case "EL_Skip":
                        //キーボードを閉じる
                        OutlineEditor.HideSoftInputAsync(CancellationToken.None);

                        //ブザー
                        vmodel.BeepOK();

                        // Outline is the last field, so a skip always wraps back to the customer
                        // field.
                        NextActivation(PageStatus.OutlineInput, true);
                        break;
                    // ----------------- 登録ボタン -----------------
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    // ----------------- 戻るボタン -----------------
                    case "EL_Back":
                        //キーボードを閉じる
                        OutlineEditor.HideSoftInputAsync(CancellationToken.None);

                        // Unsaved changes prompt first. Cancel restores outline input.
                        if (isChange)
                        {
                            vcHelper.ShowWarningDispose(() => { PopAsync(); }, OutlineInputActivation, false);
                        }
                        else
                        {
                            PopAsync();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 入力項目－ヘッダー確認動作
        /// </summary>
        /// <param name="element"></param>
        private void HeaderConfirmOperation(string element)
        {
            try
            {
                // Skip is not gated here, unlike the field handlers, so it always goes back to the
                // customer field.
                if (element == "EL_InputCompleted" || element == "EL_Register" || element == "EL_Back")
                {
                    if (vcHelper.IsEnabledNextEvent() == false)
                    {
                        return;
                    }
                }

                switch (element)
                {
                    // ----------------- スキップ -----------------
                    case "EL_Skip":
                        //ブザー
                        vmodel.BeepOK();

                        // From header confirmation, Next always restarts at the customer field.
                        NextActivation(PageStatus.HeaderConfirm);
                        break;
                    // ----------------- 登録ボタン -----------------
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    // ----------------- 戻るボタン -----------------
                    case "EL_Back":
                        // No keyboard is hidden here, because header confirmation has no focused
                        // entry. Cancel stays on header confirmation.
                        if (isChange)
                        {
                            vcHelper.ShowWarningDispose(() => { PopAsync(); }, HeaderConfirmActivation, false);
                        }
                        else
                        {
                            PopAsync();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 入力項目－「次へ」動作
        /// </summary>
        /// <param name="status"></param>
        private void NextActivation(PageStatus status, bool isSkip = false)
        {
            // The fixed field order is customer, destination (AddGrid1), slip number (AddGrid2),
            // original slip number (AddGrid3), outline (AddGrid4). A hidden grid is skipped.
            // Example: from customer with only AddGrid3 visible, the next field is original slip
            // number.
            switch (status)
            {
                case PageStatus.CustomerInput:
                    if (AddGrid1.IsVisible)
                    {
                        ReceiverInputActivation();
                    }
                    else if (AddGrid2.IsVisible)
                    {
                        WorkNoInputActivation();
                    }
                    else if (AddGrid3.IsVisible)
                    {
                        OriginalNoInputActivation();
                    }
                    else if (AddGrid4.IsVisible)
                    {
                        OutlineInputActivation();
                    }
                    else if (isSkip)
                    {
                        //キーボードを表示
                        CustomerInputActivation();
                    }
                    else
                    {
                        // The keyboard is closed before entering header confirmation, since no
                        // entry takes focus there.
                        CustomerEntry.HideSoftInputAsync(CancellationToken.None);
                        HeaderConfirmActivation();
                    }

                    break;
                case PageStatus.ReceiverInput:
                    if (AddGrid2.IsVisible)
                    {
                        WorkNoInputActivation();
                    }
                    else if (AddGrid3.IsVisible)
                    {
                        OriginalNoInputActivation();
                    }
                    else if (AddGrid4.IsVisible)
                    {
                        OutlineInputActivation();
                    }
                    else if (isSkip)
                    {
                        //キーボードを表示
                        CustomerInputActivation();
                    }
                    else
                    {
                        ReceiverEntry.HideSoftInputAsync(CancellationToken.None);
                        HeaderConfirmActivation();
                    }

                    break;
                case PageStatus.WorkNoInput:
                    if (AddGrid3.IsVisible)
                    {
                        OriginalNoInputActivation();
                    }
                    else if (AddGrid4.IsVisible)
                    {
                        OutlineInputActivation();
                    }
                    else if (isSkip)
                    {
                        //キーボードを表示
                        CustomerInputActivation();
                    }
                    else
                    {
                        WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
                        HeaderConfirmActivation();
                    }

                    break;
                case PageStatus.OriginalNoInput:
                    if (AddGrid4.IsVisible)
                    {
                        OutlineInputActivation();
                    }
                    else if (isSkip)
                    {
                        //キーボードを表示
                        CustomerInputActivation();
                    }
                    else
                    {
                        OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);
                        HeaderConfirmActivation();
                    }

                    break;
                case PageStatus.OutlineInput:
                    if (isSkip)
                    {
                        //キーボードを表示
                        CustomerInputActivation();
                    }
                    else
                    {
                        OutlineEditor.HideSoftInputAsync(CancellationToken.None);
                        HeaderConfirmActivation();
                    }

                    break;
                case PageStatus.HeaderConfirm:
                    //キーボードを表示
                    CustomerInputActivation();
                    break;
            }
        }

        /// <summary>
        /// 得意先情報表示
        /// </summary>
        private void DispCustomer(bool isInputModeChange = false)
        {
            // When all three saved values are empty, placeholder and text are left alone and only
            // the clear button is synced.
            if (customerCode_BAK != "" || customerName_BAK != "" || customerRegist_BAK != "")
            {
                // Code and name take priority over regist. The regist placeholder is used only
                // when both are empty.
                if (customerCode_BAK != "" || customerName_BAK != "")
                {
                    //コード入力 -> コード＋名称表示
                    if (isInputModeChange)
                    {
                        customerInputMode = PartnerInputMode.Code;
                    }

                    // Text is emptied so the placeholder shows. Example: code "C01" and name "ABC"
                    // display as "C01:ABC".
                    CustomerEntry.Text = "";
                    // If only a name is saved, the code is empty and the placeholder becomes
                    // empty.
                    CustomerEntry.Placeholder = customerCode_BAK == "" ? "" : customerCode_BAK + ":" + customerName_BAK;
                }
                else
                {
                    //名称入力
                    if (isInputModeChange)
                    {
                        customerInputMode = PartnerInputMode.NameRegist;
                    }

                    CustomerEntry.Text = "";
                    CustomerEntry.Placeholder = customerRegist_BAK;
                }
            }

            // The clear button follows whether a placeholder exists. That is the same test the
            // TextChange handler uses.
            CustomerClearButton.IsVisible = !string.IsNullOrEmpty(CustomerEntry.Placeholder);
        }

        /// <summary>
        /// 納入先情報表示
        /// </summary>
        private void DispReceiver(bool isInputModeChange = false)
        {
            // All empty: the display is left as is, and only the clear button is synced.
            if (receiverCode_BAK != "" || receiverName_BAK != "" || receiverRegist_BAK != "")
            {
                // Code and name outrank regist, as for the customer.
                if (receiverCode_BAK != "" || receiverName_BAK != "")
                {
                    //コード入力 -> コード＋名称表示
                    if (isInputModeChange)
                    {
                        receiverInputMode = PartnerInputMode.Code;
                    }

                    ReceiverEntry.Text = "";
                    // Example: code "R01" and name "XYZ" show as "R01:XYZ". Without a code the
                    // placeholder is empty.
                    ReceiverEntry.Placeholder = receiverCode_BAK == "" ? "" : receiverCode_BAK + ":" + receiverName_BAK;
                }
                else
                {
                    //名称入力
                    if (isInputModeChange)
                    {
                        receiverInputMode = PartnerInputMode.NameRegist;
                    }

                    ReceiverEntry.Text = "";
                    ReceiverEntry.Placeholder = receiverRegist_BAK;
                }
            }

            ReceiverClearButton.IsVisible = !string.IsNullOrEmpty(ReceiverEntry.Placeholder);
        }

        /// <summary>
        /// 得意先情報クリア
        /// </summary>
        private void CustomerDispClear(bool isModeClear = false)
        {
            // The key is reset only if it already exists, so a clear never adds an entry.
            if (vmodel.MasterListOfDict.ContainsKey("Q_Customer"))
            {
                vmodel.MasterListOfDict["Q_Customer"] = null;
            }

            // Only a full clear forces code mode back. Otherwise the current mode is kept.
            if (isModeClear)
            {
                customerInputMode = PartnerInputMode.Code;
                vcHelper.DisplayPartnerInputMode(customerInputMode, CustomerInputModeLabel, CustomerEntry);
            }

            // The slip gets a fresh empty customer, so no previous code stays on it.
            slip.Customer = new DataModel.Master.Customer();
            CustomerEntry.Placeholder = "";
            CustomerEntry.Text = "";
            // Cleared display labels hold a full-width space, not an empty string.
            CustomerDisplayLabel.Text = "　";
            CustomerNameLabel.Text = "";
            customerCode_BAK = "";
            customerName_BAK = "";
            customerRegist_BAK = "";
        }

        /// <summary>
        /// 納入先情報クリア
        /// </summary>
        private void ReceiverDispClear(bool isModeClear = false)
        {
            // The entry is reset only when present, so no key is added.
            if (vmodel.MasterListOfDict.ContainsKey("Q_Receiver"))
            {
                vmodel.MasterListOfDict["Q_Receiver"] = null;
            }

            if (isModeClear)
            {
                receiverInputMode = PartnerInputMode.Code;
                vcHelper.DisplayPartnerInputMode(receiverInputMode, ReceiverInputModeLabel, ReceiverEntry);
            }
            // A new empty destination replaces the one on the slip.
            slip.Receiver = new DataModel.Master.Receiver();
            ReceiverEntry.Placeholder = "";
            ReceiverEntry.Text = "";
            // The label holds a full-width space, not an empty string.
            ReceiverDisplayLabel.Text = "　";
            ReceiverNameLabel.Text = "";
            receiverCode_BAK = "";
            receiverName_BAK = "";
            receiverRegist_BAK = "";
        }

        /// <summary>
        /// 伝票番号情報クリア
        /// </summary>
        private void WorkNoDispClear()
        {
            // The slip value, the entry and the label are reset together so they stay consistent.
            slip.WorkNo = "";
            WorkNoEntry.Text = "";
            WorkNoDisplayLabel.Text = "　";
        }

        /// <summary>
        /// 原伝票番号情報クリア
        /// </summary>
        private void OriginalNoDispClear()
        {
            // The slip, entry and label are cleared together. The label keeps a full-width space.
            slip.OriginalNo = "";
            OriginalNoEntry.Text = "";
            OriginalNoDisplayLabel.Text = "　";
        }

        /// <summary>
        /// 付記情報クリア
        /// </summary>
        private void OutlineDispClear()
        {
            // The slip, editor and label are cleared together. The label keeps a full-width space.
            slip.Outline = "";
            OutlineEditor.Text = "";
            OutlineDisplayLabel.Text = "　";
        }
    }
}
