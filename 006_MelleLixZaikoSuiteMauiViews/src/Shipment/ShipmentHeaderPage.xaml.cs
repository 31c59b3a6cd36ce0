using MelleLix.ZaikoSuite.Maui.UIControls;
using static MelleLix.ZaikoSuite.Maui.UIControls.InputHistoryView;
using MelleLix.ZaikoSuite.Maui.Views.Inventory;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.DataModel.Master;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentHeaderPage : ContentPage, IBasePage
{
    #region (private) イベントハンドラー登録 rev.1.1

    /// <summary>
    /// イベントハンドラー登録
    /// </summary>
    private void SetEventHandler()
    {
        this.ps.SetEventHandler(this, this.HeaderScrollView);

        var entryList = new List<Entry> {
            CustomerEntry,
            ReceiverEntry,
            WorkNoEntry,
            OriginalNoEntry
        };

        foreach (var entry in entryList)
        {
            entry.TextChanged += (sender, e) =>
            {
                // The flag is checked so that text set by code during a status update does not
                // re-enter PageStatusUpdate and start a second transition.
                if (this.vcHelper.isPageStatusUpdate == false)
                {
                    this.PageStatusUpdate("EL_TextChange");
                }
            };
        }

        CustomerScanImageButton.Clicked += this.ScanButton_Clicked;
        ReceiverScanImageButton.Clicked += this.ScanButton_Clicked;
        WorkNoScanImageButton.Clicked += this.ScanButton_Clicked;
        OriginalNoScanImageButton.Clicked += this.ScanButton_Clicked;
        OutlineScanImageButton.Clicked += this.ScanButton_Clicked;
        BackButton.Clicked += this.BackButton_Clicked;
        SwitchButton.Clicked += this.SwitchButton_Clicked;
        SkipButton.Clicked += this.SkipButton_Clicked;
        FixButton.Clicked += this.FixButton_Clicked;
        InputSwitchButton.Clicked += this.InputSwitchButton_Clicked;
        // The switch buttons, the mode labels and the switch action all raise the same
        // EL_InputChange event.
        InputSwitchButton2.Clicked += InputSwitchButton_Clicked;

        var modeTapEvt = new TapGestureRecognizer();
        modeTapEvt.Tapped += InputSwitchButton_Clicked;
        CustomerInputModeLabel.GestureRecognizers.Add(modeTapEvt);
        ReceiverInputModeLabel.GestureRecognizers.Add(modeTapEvt);

        var backTapEvt = new TapGestureRecognizer();
        backTapEvt.Tapped += this.BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(backTapEvt);

        var switchTapEvt = new TapGestureRecognizer();
        switchTapEvt.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(switchTapEvt);

        var skipTapEvt = new TapGestureRecognizer();
        skipTapEvt.Tapped += this.SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(skipTapEvt);

        var fixTapEvt = new TapGestureRecognizer();
        fixTapEvt.Tapped += this.FixButton_Clicked;
        FixLabel.GestureRecognizers.Add(fixTapEvt);

        var customerTapEvt = new TapGestureRecognizer();
        customerTapEvt.Tapped += this.Customer_Click;
        CustomerDisplayLabel.GestureRecognizers.Add(customerTapEvt);

        var receiverTapEvt = new TapGestureRecognizer();
        receiverTapEvt.Tapped += this.Receiver_Click;
        ReceiverDisplayLabel.GestureRecognizers.Add(receiverTapEvt);

        // Tapping a field's display label first commits any pending customer or receiver text,
        // because the Search calls run and return before activation. Only then does focus move to
        // the tapped field.
        var workNoTapEvt = new TapGestureRecognizer();
        workNoTapEvt.Tapped += this.WorkNo_Click;
        WorkNoDisplayLabel.GestureRecognizers.Add(workNoTapEvt);

        var OriginalNoTapEvt = new TapGestureRecognizer();
        OriginalNoTapEvt.Tapped += this.OriginalNo_Click;
        OriginalNoDisplayLabel.GestureRecognizers.Add(OriginalNoTapEvt);

        var OutlineTapEvt = new TapGestureRecognizer();
        OutlineTapEvt.Tapped += this.Outline_Click;
        OutlineDisplayLabel.GestureRecognizers.Add(OutlineTapEvt);

        AddButton1.Clicked += this.AddButton_Clicked;
        AddButton2.Clicked += this.AddButton_Clicked;
        AddButton3.Clicked += this.AddButton_Clicked;
        AddButton4.Clicked += this.AddButton_Clicked;

        ReceiverRemoveImageButton.Clicked += this.RemoveButton_Clicked;
        WorkNoRemoveImageButton.Clicked += this.RemoveButton_Clicked;
        OriginalNoRemoveImageButton.Clicked += this.RemoveButton_Clicked;
        OutlineRemoveImageButton.Clicked += this.RemoveButton_Clicked;

        CustomerClearButton.Clicked += this.ClearButton_Clicked;
        ReceiverClearButton.Clicked += this.ClearButton_Clicked;

        var backgroundtap = new TapGestureRecognizer();
        backgroundtap.Tapped += this.background_Tapped;
        // One recognizer is shared by both stacks, so a background tap is handled the same way in
        // the header and in the detail area.
        HeaderStack.GestureRecognizers.Add(backgroundtap);
        DetailStack.GestureRecognizers.Add(backgroundtap);
    }
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        InputView entry = GetCurrentEntry();
        if (entry is not null)
        {
            entry.HideSoftInputAsync(CancellationToken.None);
        }

        Grid grid = null;
        Border button = null;
        switch (this.pageStatus)
        {
            case PageStatus.CustomerInput:
                grid = this.DetailGrid1;
                button = this.CustomerScanButton;
                break;
            case PageStatus.ReceiverInput:
                grid = this.AddGrid1;
                button = this.ReceiverScanButton;
                break;
            case PageStatus.WorkNoInput:
                grid = this.AddGrid2;
                button = this.WorkNoScanButton;
                break;
            case PageStatus.OriginalNoInput:
                grid = this.AddGrid3;
                button = this.OriginalNoScanButton;
                break;
            case PageStatus.OutlineInput:
                grid = this.AddGrid4;
                button = this.OutlineScanButton;
                break;
            case PageStatus.HeaderConfirm:
                break;
        }

        if (grid is not null && button is not null)
        {
            var min = this.vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var point = e.GetPosition(grid);
            Rect? rect = null;
            if (button.IsVisible)
            {
                // The hit area is the scan button's bounds widened on every side by the medium
                // horizontal margin. For example, a margin of 8 turns a 40x40 button into a 56x56
                // target, so near-miss taps still start the scanner.
                rect = new Rect(button.Bounds.X - min, button.Bounds.Y - min, button.Width + min * 2, button.Height + min * 2);
            }

            // GetPosition can return null, and the rect stays null while the scan button is
            // hidden. Either case skips the scanner shortcut.
            if (point.HasValue && rect.HasValue)
            {
                if (rect.Value.Contains(point.Value.X, point.Value.Y))
                {
                    ScanButton_Clicked(sender, e);
                    return;
                }
            }

            // A tap on empty background outside the scan button acts like confirming the current
            // field. A pending customer or receiver search runs first, and if it started a lookup,
            // the lookup's callback owns the next transition.
            if (this.pageStatus != PageStatus.HeaderConfirm && this.vcHelper.IsEnabledNextEvent(false))
            {
                if (CustomerSearch())
                {
                    return;
                }
                else
                {
                    if (ReceiverSearch())
                    {
                        return;
                    }
                    else
                    {
                        HeaderConfirmActivation();
                    }
                }
            }
        }
    }
    private void Customer_Click(object sender, TappedEventArgs e)
    {
        InputView entry = GetCurrentEntry();
        if (entry is not null)
        {
            entry.HideSoftInputAsync(CancellationToken.None);
        }

        if (ReceiverSearch())
        {
            return;
        }
        if (!CustomerEntry.IsFocused)
        {
            CustomerInputActivation();
        }
    }
    private void Receiver_Click(object sender, TappedEventArgs e)
    {
        InputView entry = GetCurrentEntry();
        if (entry is not null)
        {
            entry.HideSoftInputAsync(CancellationToken.None);
        }

        // A hidden field's grid blocks activation. Optional fields must first be shown through
        // their Add button.
        if (!AddGrid1.IsVisible)
        {
            return;
        }
        if (CustomerSearch())
        {
            return;
        }
        if (!ReceiverEntry.IsFocused)
        {
            ReceiverInputActivation();
        }
    }
    private void WorkNo_Click(object sender, TappedEventArgs e)
    {
        InputView entry = GetCurrentEntry();
        if (entry is not null)
        {
            entry.HideSoftInputAsync(CancellationToken.None);
        }

        if (!AddGrid2.IsVisible)
        {
            return;
        }
        if (CustomerSearch())
        {
            return;
        }
        if (ReceiverSearch())
        {
            return;
        }
        if (!WorkNoEntry.IsFocused)
        {
            WorkNoInputActivation();
        }
    }
    private void OriginalNo_Click(object sender, TappedEventArgs e)
    {
        InputView entry = GetCurrentEntry();
        if (entry is not null)
        {
            entry.HideSoftInputAsync(CancellationToken.None);
        }

        if (!AddGrid3.IsVisible)
        {
            return;
        }
        if (CustomerSearch())
        {
            return;
        }
        if (ReceiverSearch())
        {
            return;
        }
        if (!OriginalNoEntry.IsFocused)
        {
            OriginalNoInputActivation();
        }
    }
    private void Outline_Click(object sender, TappedEventArgs e)
    {
        InputView entry = GetCurrentEntry();
        if (entry is not null)
        {
            entry.HideSoftInputAsync(CancellationToken.None);
        }

        if (!AddGrid4.IsVisible)
        {
            return;
        }
        if (CustomerSearch())
        {
            return;
        }
        if (ReceiverSearch())
        {
            return;
        }
        if (!OutlineEditor.IsFocused)
        {
            OutlineInputActivation();
        }
    }
    private bool CustomerSearch()
    {
        bool rtn = false;
        if (this.pageStatus == PageStatus.CustomerInput)
        {
            if (CustomerEntry.Text != "")
            {
                // The entry is compared against the backup for the current input mode: the code in
                // Code mode, the short name in Name mode, and the registered name otherwise. An
                // unchanged entry is not looked up again, and the method returns false so the
                // caller may carry on.
                if (CustomerEntry.Text != (this.customerInputMode == PartnerInputMode.Code ? this.customerCode_BAK : this.customerInputMode == PartnerInputMode.Name ? this.customerName_BAK : this.customerRegist_BAK))
                {
                    // Returns true so the caller stops here. The lookup result then decides where
                    // focus goes, so the caller must not also move to the next field.
                    CustomerInputProcess(CustomerEntry.Text, "");
                    rtn = true;
                }
            }
            else if (this.customerCode_BAK != "" || this.customerName_BAK != "" || this.customerRegist_BAK != "")
            {
                // An emptied entry is restored from the backups instead of being cleared. A code
                // or name backup restores Code mode, and a registered-only backup restores
                // NameRegist mode with an empty code.
                if (this.customerCode_BAK != "" || this.customerName_BAK != "")
                {
                    this.customerInputMode = PartnerInputMode.Code;
                    CustomerEntry.Text = this.customerCode_BAK;
                    CustomerDisplayLabel.Text = this.customerCode_BAK;
                    CustomerNameLabel.Text = this.customerName_BAK;
                }
                else
                {
                    this.customerInputMode = PartnerInputMode.NameRegist;
                    CustomerEntry.Text = "";
                    CustomerDisplayLabel.Text = "";
                    CustomerNameLabel.Text = this.customerRegist_BAK;
                }
            }
            else
            {
                // Only when nothing was ever confirmed does an empty entry clear the customer
                // display.
                CustomerDispClear(true);
            }
        }
        return rtn;
    }
    private bool ReceiverSearch()
    {
        bool rtn = false;
        if (this.pageStatus == PageStatus.ReceiverInput)
        {
            if (ReceiverEntry.Text != "")
            {
                // Same rule as for the customer: the entry is compared against the receiver backup
                // for the current input mode, so unchanged text is not searched again.
                if (ReceiverEntry.Text != (this.receiverInputMode == PartnerInputMode.Code ? this.receiverCode_BAK : this.receiverInputMode == PartnerInputMode.Name ? this.receiverName_BAK : this.receiverRegist_BAK))
                {
                    ReceiverInputProcess(ReceiverEntry.Text, "");
                    rtn = true;
                }
            }
            else if (this.receiverCode_BAK != "" || this.receiverName_BAK != "" || this.receiverRegist_BAK != "")
            {
                // An emptied receiver entry is restored from the backups. A code or name backup
                // restores Code mode, and a registered-only backup restores NameRegist mode.
                if (this.receiverCode_BAK != "" || this.receiverName_BAK != "")
                {
                    this.receiverInputMode = PartnerInputMode.Code;
                    ReceiverEntry.Text = this.receiverCode_BAK;
                    ReceiverDisplayLabel.Text = this.receiverCode_BAK;
                    ReceiverNameLabel.Text = this.receiverName_BAK;
                }
                else
                {
                    this.receiverInputMode = PartnerInputMode.NameRegist;
                    ReceiverEntry.Text = "";
                    ReceiverDisplayLabel.Text = "";
                    ReceiverNameLabel.Text = this.receiverRegist_BAK;
                }
            }
            else
            {
                ReceiverDispClear(true);
            }
        }
        return rtn;
    }

    private void TransitionButtonEnabled(bool isEnabled = true)
    {

        // The transition buttons and their labels are enabled together, because either one raises
        // the same action.
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        SkipButton.IsEnabled = isEnabled;
        SkipLabel.IsEnabled = isEnabled;
        FixButton.IsEnabled = isEnabled;
        FixLabel.IsEnabled = isEnabled;
    }
    #endregion (private) イベントハンドラー登録 rev.1.1

    /// <summary>
    /// 得意先入力後処理
    /// </summary>
    private void CustomerInputProcess(string inputData, string barType, bool isInit = false)
    {
        try
        {
            string customer = inputData;
            string customer_Bak = this.customerCode_BAK;

            if (!string.IsNullOrEmpty(customer))
            {
                // The OK beep sounds only for typed input. Scans are assumed to beep elsewhere,
                // and initial loading (isInit) stays silent.
                if (this.vcHelper.scanned == false && isInit == false)
                {
                    this.vmodel.BeepOK();
                }

                // The lookup completes through a callback. Everything inside it may run after this
                // method returns, including after isChange and IsEnabledNextEvent below.
                vcHelper.CustomerInputAsync(inputData, this.customerInputMode, barType, (result) =>
                {

                    if (result == false)
                    {
                        this.CustomerDispClear(false);
                        CustomerInputActivation();
                    }
                    else
                    {
                        // 遷移・検索結果取得
                        if (!vcHelper.TransitionCustomerInput(this.customerInputMode, this.slip))
                        {
                            if (this.vmodel.MasterListOfDict["Q_Customer"] != null)
                            {
                                List<Customer> rtnVal = this.vmodel.MasterListOfDict["Q_Customer"].Select(x => x as Customer).ToList();
                                // The slip is filled only on an exact single match. With zero or
                                // several matches, the slip keeps its previous customer and focus
                                // still moves on.
                                if (rtnVal.Count == 1)
                                {
                                    // 次の入力へ遷移
                                    this.slip.Customer = rtnVal[0];
                                    if (customerInputMode == PartnerInputMode.Code || customerInputMode == PartnerInputMode.Name)
                                    {
                                        // Code and Name modes both show the code in the entry
                                        // after a match. NameRegist mode shows the short or
                                        // combined name, and only the registered-name backup is
                                        // set.
                                        this.CustomerEntry.Text = this.slip.Customer.Code.CodeValue;
                                        this.customerCode_BAK = this.slip.Customer.Code.CodeValue;        // 得意先コード(バックアップ)
                                        this.customerName_BAK = this.slip.Customer.ShortNameOrCombinedName;   // 得意先名（略称）(バックアップ)
                                        this.customerRegist_BAK = "";       // 得意先登録(バックアップ)
                                    }
                                    else
                                    {
                                        this.CustomerEntry.Text = this.slip.Customer.ShortNameOrCombinedName;
                                        this.customerCode_BAK = "";       // 得意先コード(バックアップ)
                                        this.customerName_BAK = "";
                                        this.customerRegist_BAK = this.slip.Customer.ShortNameOrCombinedName;       // 得意先登録(バックアップ)
                                    }
                                    CustomerEntry.HideSoftInputAsync(CancellationToken.None);
                                }
                                // The query result is cleared so that a later lookup never reuses
                                // a stale list.
                                this.vmodel.MasterListOfDict["Q_Customer"] = null;      // Masterが存在した場合はマスタの名称を再表示するために使用する。
                                NextActivation(PageStatus.CustomerInput);
                            }
                        }
                    }
                });
            }
            else
            {
                ConfirmCustomerClear(true);
            }

            // Only a change against the previous customer code marks the slip as edited.
            // Re-entering the same code leaves isChange untouched.
            if (!isChange && customer_Bak != inputData)
            {
                isChange = true;
            }
            this.vcHelper.IsEnabledNextEvent();
        }
        catch (Exception ex)
        {
            this.CustomerDispClear(false);
            this.CustomerInputActivation();

            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 納品先入力後処理
    /// </summary>
    private void ReceiverInputProcess(string inputData, string barType)
    {
        try
        {
            string receiver = inputData;

            if (!string.IsNullOrEmpty(receiver))
            {
                if (this.vcHelper.scanned == false)
                {
                    this.vmodel.BeepOK();
                }
                vcHelper.ReceiverInputAsync(inputData, this.receiverInputMode, barType, (result) =>
                {
                    if (result == false)
                    {
                        this.ReceiverDispClear(false);
                        ReceiverInputActivation();
                    }
                    else
                    {
                        // 遷移・検索結果取得
                        if (!vcHelper.TransitionReceiverInput(this.receiverInputMode, this.slip))
                        {
                            // A null result list means no query result is waiting, and in that
                            // case the page does not advance.
                            if (this.vmodel.MasterListOfDict["Q_Receiver"] != null)
                            {
                                List<Receiver> rtnVal = this.vmodel.MasterListOfDict["Q_Receiver"].Select(x => x as Receiver).ToList();
                                if (rtnVal.Count == 1)
                                {
                                    // 次の入力へ遷移
                                    this.slip.Receiver = rtnVal[0];
                                    if (receiverInputMode == PartnerInputMode.Code || receiverInputMode == PartnerInputMode.Name)
                                    {
                                        this.ReceiverEntry.Text = this.slip.Receiver.Code.CodeValue;
                                        this.receiverCode_BAK = this.slip.Receiver.Code.CodeValue;        // 納入先コード(バックアップ)
                                        this.receiverName_BAK = this.slip.Receiver.ShortNameOrCombinedName;   // 納入先名（略称）(バックアップ)
                                        this.receiverRegist_BAK = "";       // 納入先登録(バックアップ)
                                    }
                                    else
                                    {
                                        this.ReceiverEntry.Text = this.slip.Receiver.ShortNameOrCombinedName;
                                        this.receiverCode_BAK = "";       // 納入先コード(バックアップ)
                                        this.receiverName_BAK = "";
                                        this.receiverRegist_BAK = this.slip.Receiver.ShortNameOrCombinedName;       // 納入先登録(バックアップ)
                                    }
                                    ReceiverEntry.HideSoftInputAsync(CancellationToken.None);
                                }
                                this.vmodel.MasterListOfDict["Q_Receiver"] = null;      // Masterが存在した場合はマスタの名称を再表示するために使用する。
                                NextActivation(PageStatus.ReceiverInput);
                            }
                        }
                    }
                });
                // Unlike the customer field, any non-empty receiver input marks the slip as
                // edited, even if the value is unchanged.
                isChange = true;
            }
            else
            {
                ConfirmReceiverClear(true);
            }
            this.vcHelper.IsEnabledNextEvent();
        }
        catch (Exception ex)
        {
            this.ReceiverDispClear(false);
            this.ReceiverInputActivation();

            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 発送№入力後処理
    /// </summary>
    private void WorkNoInputProcess(string inputData, string barType)
    {
        try
        {
            if (!string.IsNullOrEmpty(inputData))
            {
                this.slip.WorkNo = inputData;

                if (this.vcHelper.scanned == false)
                {
                    this.vmodel.BeepOK();
                }

                this.WorkNoEntry.Text = this.slip.WorkNo;

                this.WorkNoEntry.HideSoftInputAsync(CancellationToken.None);

                isChange = true;
            }
            else
            {
                if (this.vcHelper.scanned == false)
                {
                    this.vmodel.BeepOK();
                }
                WorkNoDispClear();
            }

            // The page advances whether or not text was entered, so an empty work number simply
            // clears the field and moves on.
            NextActivation(PageStatus.WorkNoInput);
            this.vcHelper.IsEnabledNextEvent();
        }
        catch (Exception ex)
        {
            WorkNoDispClear();
            WorkNoInputActivation();

            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 原NO入力後処理
    /// </summary>
    private void OriginalNoInputProcess(string inputData, string barType)
    {
        try
        {
            if (!string.IsNullOrEmpty(inputData))
            {
                this.slip.OriginalNo = inputData;

                if (this.vcHelper.scanned == false)
                {
                    this.vmodel.BeepOK();
                }

                this.OriginalNoEntry.Text = this.slip.OriginalNo;

                this.OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);

                isChange = true;
            }
            else
            {
                if (this.vcHelper.scanned == false)
                {
                    this.vmodel.BeepOK();
                }
                OriginalNoDispClear();
            }

            // An empty original number clears the field and still moves to the next field.
            NextActivation(PageStatus.OriginalNoInput);
            this.vcHelper.IsEnabledNextEvent();
        }
        catch (Exception ex)
        {
            OriginalNoDispClear();
            OriginalNoInputActivation();

            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 外装入力後処理
    /// </summary>
    private void OutlineInputProcess(string inputData, string barType)
    {
        try
        {
            if (!string.IsNullOrEmpty(inputData))
            {
                this.slip.Outline = inputData;

                if (this.vcHelper.scanned == false)
                {
                    this.vmodel.BeepOK();
                }

                this.OutlineEditor.Text = this.slip.Outline;

                this.OutlineEditor.HideSoftInputAsync(CancellationToken.None);

                isChange = true;
            }
            else
            {
                if (this.vcHelper.scanned == false)
                {
                    this.vmodel.BeepOK();
                }
                OutlineDispClear();
            }

            // The outline field advances on both empty and filled input, the same as the other
            // free-text fields.
            NextActivation(PageStatus.OutlineInput);
            this.vcHelper.IsEnabledNextEvent();
        }
        catch (Exception ex)
        {
            OutlineDispClear();
            OutlineInputActivation();

            vcHelper.ExceptionHandling(ex);
        }
    }

    private void OutlineEditor_TextChanged(object sender, TextChangedEventArgs e)
    {
        Editor editor = sender as Editor;
        if (this.vcHelper.isPageStatusUpdate == false)
        {
            this.PageStatusUpdate("EL_TextChange");
        }
        // The outline editor accepts multiple lines, so a typed or scanned newline is treated as
        // completion. The newline is removed first, which fires TextChanged again, but without a
        // newline this time.
        if (editor.Text.Contains(Environment.NewLine))
        {
            editor.Text = editor.Text.Replace(Environment.NewLine, "");
            // Completion is posted back to the main thread instead of being run inline, so the
            // text replacement finishes before the status update runs.
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    this.PageStatusUpdate("EL_InputCompleted");
                });
            });
        }
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the hardware back button, so leaving the page is possible only
        // through the Back action.
        return true;  // タスクバーを非表示にした際に誤戻りが発生するのを防ぐため、falseからtrueに変更
    }

    /// <summary>
    /// 戻るボタンクリック
    /// </summary>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        this.PageStatusUpdate("EL_Back");
    }

    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        this.PageStatusUpdate("EL_InputChange");
    }

    /// <summary>
    /// 切替ボタンクリック
    /// </summary>
    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        this.PageStatusUpdate("EL_InputChange");
    }

    /// <summary>
    /// スキップボタンクリック
    /// </summary>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        this.PageStatusUpdate("EL_Skip");
    }
    private void FixButton_Clicked(object sender, EventArgs e)
    {
        this.PageStatusUpdate("EL_Register");
    }
    /// <summary>
    /// スキャンボタンクリック
    /// </summary>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        InputView entry = GetCurrentEntry();
        if (entry is not null)
        {
            entry.HideSoftInputAsync(CancellationToken.None);
        }

        // The keyboard is hidden before the scanner page opens, so it does not stay over the
        // camera view.
        this.vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// 項目追加入力クリック
    /// </summary>
    private void AddButton_Clicked(object sender, EventArgs e)
    {
        Button button = sender as Button;

        // CommandParameter selects which optional field to show. It must match one of these
        // strings, or the button only triggers a redraw.
        switch (button.CommandParameter)
        {
            case "AddButton1":
                this.AddGrid1.IsVisible = true;
                ReceiverInputActivation();
                break;
            case "AddButton2":
                this.AddGrid2.IsVisible = true;
                WorkNoInputActivation();
                break;
            case "AddButton3":
                this.AddGrid3.IsVisible = true;
                OriginalNoInputActivation();
                break;
            case "AddButton4":
                this.AddGrid4.IsVisible = true;
                OutlineInputActivation();
                break;
        }

        // Redrawn after showing a field, so the Add buttons reflect which optional fields are now
        // visible.
        ButtonRedraw();
    }
}
