/*
 * Lets the user choose a default shipping-destination customer and save it, with a two-state
 * machine in pageStatus that moves from CustomerInput to CustomerConfirm. Footer buttons, their
 * labels, entry completion, text changes and F1–F4 keys from the shared CommonViewModel singleton
 * become element strings such as "EL_InputCompleted", and PageStatusUpdate sends them to
 * CustomerInputOperation or CustomerConfirmOperation according to the current state. Typed or
 * scanned input goes through CustomerInputProcess to vcHelper.CustomerInputAsync. When vcHelper
 * does not take over, a single match from the "Q_Customer" master list is copied into slip and the
 * page moves to confirm. Confirming saves the default, shows it in the setting labels and pops the
 * page after a pause.
 */
using 

MelleLix.ZaikoSuite.Maui.UIControls;
using 

MelleLix.ZaikoSuite.Maui.Common;


using MelleLix.ZaikoSuite.Framework.Definition;
using System.ComponentModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Setting
{
    public partial class InitialCustomerSettingPage : ContentPage, IBasePage
    {
        
        /// <summary>
        /// vcHelper is built around this page in the constructor, and ps is read from its PService,
        /// so both share one helper for the page's lifetime.
        /// </summary>
        private VCHelper vcHelper;
        private Platforms.PartialMethods.PlatformService ps;
        private CommonViewModel vmodel;

        /// <summary>
        /// Guards the one-time setup in the Loaded handler, and makes Vmodel_PropertyChanged ignore
        /// key events until that setup has run.
        /// </summary>
        private bool isLoaded = false;

        /// <summary>
        /// Current state of the page. It starts in CustomerInput, and GetCurrentEntry,
        /// GetScannerTargetItem, background_Tapped and PageStatusUpdate all branch on it.
        /// </summary>
        private PageStatus pageStatus = PageStatus.CustomerInput;
        /// <summary>
        /// Tells whether input is read as a code or as a name. "EL_InputChange" toggles it, and
        /// CustomerDispClear(true) and "EL_Customer_Select" reset it to Code.
        /// </summary>
        private PartnerInputMode customerInputMode = PartnerInputMode.Code;

    	public Action OnPageResult { get; set; }


        public InitialCustomerSettingPage()
        {
            InitializeComponent();
            vmodel = CommonViewModel.Instance;
            // The view model is a singleton that other pages share, so the handler itself checks
            // that this page is the shell's current page before reacting.
            vmodel.PropertyChanged += Vmodel_PropertyChanged;
            this.BindingContext = vmodel;

            vcHelper = new VCHelper(this);
            ps = vcHelper.PService;

            // Loaded may fire more than once. The drawable and unfocusable settings are reapplied
            // on every load, while the block guarded by isLoaded runs only on the first.
            this.Loaded += (object? _, EventArgs _) =>{
                List<Entry> entryList = new()
                {
                    InitialPartnerEntry,
                };
                foreach (Entry entry in entryList)
                {
                    // Finishing input in the entry, for example with the keyboard's done action,
                    // is handled the same as pressing Confirm.
                    ps.SetCompletedAction(entry, () => {
                        PageStatusUpdate("EL_InputCompleted");
                    });
                    ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
                }
                ps.SetDrawble(PartnerCodeSettingLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(InitialPartnerDisplayLabel, DrawbleType.BlueFrameStyle);
                // The two display labels are entries made unfocusable, so they show values without
                // taking input.
                ps.SetUnfocusableEntry(PartnerCodeSettingLabel);
                ps.SetUnfocusableEntry(InitialPartnerDisplayLabel);

                if (!isLoaded)
                {
                    SetUIItems();
                    SetEventHandler();
                    vcHelper.ViewLoaded();
                    // isLoaded is set only after the whole setup, so key events that arrive while
                    // it runs are ignored.
                    InitActivation();
                    
                    isLoaded = true;
                }
            };
        }
        

        /// <summary>
        /// キー・バーコード受信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Vmodel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            Microsoft.Maui.Controls.Application app = Microsoft.Maui.Controls.Application.Current!;
            // Acts only when the shell's current page is this instance and setup has finished.
            // Otherwise, events raised on the shared view model for other pages would drive this
            // page too.
            if (app.MainPage is AppShell && 
                (app.MainPage as AppShell)!.CurrentPage == this && 
                isLoaded)
            {
                switch(e.PropertyName)
                {
                    case "FunctionKey":
                        switch (vmodel.FunctionKey)
                        {
                            // F1 to F4 mirror the four footer buttons, and each fires only while
                            // its button is visible. The handlers are called with null sender and
                            // args, which they never read. The keyboard is hidden afterwards.
                            case "F1":
                                if (BackButton.IsVisible)
                                {
                                    BackButton_Clicked(null, null);
                                    InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);
                                }
                                break;
                            case "F2":
                                // F2 checks InputSwitchButton but calls SwitchButton_Clicked. Both
                                // raise "EL_InputChange", so the result is the same.
                                if (InputSwitchButton.IsVisible)
                                {
                                    SwitchButton_Clicked(null, null);
                                    InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);
                                }
                                break;
                            case "F3":
                                if (ClearButton.IsVisible)
                                {
                                    ClearButton_Clicked(null, null);
                                    InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);
                                }
                                break;
                            case "F4":
                                if (ConfirmButton.IsVisible)
                                {
                                    ConfirmButton_Clicked(null, null);
                                    InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);
                                }
                                break;
                        }
                        break;
                    case "ReceivedKeyData":
                        // Raw key data is handed to vcHelper without any page state check.
                        vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                        break;
                    case "CompletedKeyData":
                        // Completed key data goes through the same path as the Confirm button.
                        PageStatusUpdate("EL_InputCompleted");
                        break;
                }
            }
        }


        /// <summary>
        /// 現在のEntryを取得
        /// </summary>
        /// <returns></returns>
        public InputView? GetCurrentEntry()
        {
            // Returns null in CustomerConfirm, so callers must handle the case where no entry is
            // active.
            InputView? entry = null;
            switch (pageStatus)
            {
                case PageStatus.CustomerInput:
                    entry = InitialPartnerEntry;
                    break;
            }
            return entry;
        }


        /// <summary>
        /// スキャン対象アイテム取得
        /// </summary>
        /// <returns></returns>
        public ScannerTargetItem GetScannerTargetItem()
        {
            // The target follows the input mode: Customer for code input, CustomerName for name
            // input. In CustomerConfirm it stays Default.
            ScannerTargetItem scannerItem = ScannerTargetItem.Default;
            switch (pageStatus)
            {
                case PageStatus.CustomerInput:
                    if (customerInputMode == PartnerInputMode.Code)
                    {
                        scannerItem = ScannerTargetItem.Customer;
                    }
                    else
                    {
                        scannerItem = ScannerTargetItem.CustomerName;
                    }
                    break;
            }
            return scannerItem;
        }

        /// <summary>
        /// 変数ラベルの表示変更
        /// </summary>
        private void SetUIItems()
        {
            // ラベル文言
            this.TitleLabel.Text = "出荷先初期値";
            // The placeholder is the configurable item name for Customer with "を入力" appended.
            // CustomerDispClear later sets it to an empty string.
            this.InitialPartnerEntry.Placeholder = ItemName.Instance[Items.Customer] + "を入力";

            // フッターメニューボタンの表示
            vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
            vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
            vcHelper.SetFooterMenuBackColor(ClearButton, ClearLabel, 3);
            vcHelper.SetFooterMenuBackColor(ConfirmButton, ConfirmLabel, 4);
        }

        /// <summary>
        /// イベント
        /// </summary>
        private void SetEventHandler()
        {
            ps.SetEventHandler(this, HeaderScrollView);

            List<Entry> entryList = new()
            {
                InitialPartnerEntry,
            };
            foreach (Entry entry in entryList)
            {
                entry.TextChanged += (object? sender, TextChangedEventArgs e) => {
                    // PageStatusUpdate sets isPageStatusUpdate while it runs. Text set by code
                    // during an update, such as CustomerDispClear emptying the entry, therefore
                    // does not feed a second "EL_TextChange" back into the state machine.
                    if (!vcHelper.isPageStatusUpdate)
                    {
                        PageStatusUpdate("EL_TextChange");
                    }
                };
            }
            InitialPartnerScanImageButton.Clicked += ScanButton_Clicked;
            BackButton.Clicked += BackButton_Clicked;
            SwitchButton.Clicked += SwitchButton_Clicked;
            ClearButton.Clicked += ClearButton_Clicked;
            ConfirmButton.Clicked += ConfirmButton_Clicked;

            InputSwitchButton.Clicked += InputSwitchButton_Clicked;
            
            // Tapping a label next to a button does the same as clicking the button. The mode
            // label acts as the input switch.
            var tgr0 = new TapGestureRecognizer();
            tgr0.Tapped += InputSwitchButton_Clicked;
            PartnerInputModeLabel.GestureRecognizers.Add(tgr0);
            
            var tgr1 = new TapGestureRecognizer();
            tgr1.Tapped += BackButton_Clicked;
            BackLabel.GestureRecognizers.Add(tgr1);
            var tgr2 = new TapGestureRecognizer();
            tgr2.Tapped += SwitchButton_Clicked;
            SwitchLabel.GestureRecognizers.Add(tgr2);
            var tgr3 = new TapGestureRecognizer();
            tgr3.Tapped += ClearButton_Clicked;
            ClearLabel.GestureRecognizers.Add(tgr3);
            var tgr4 = new TapGestureRecognizer();
            tgr4.Tapped += ConfirmButton_Clicked;
            ConfirmLabel.GestureRecognizers.Add(tgr4);
            // One recognizer is shared by the header and detail stacks, so a tap anywhere on
            // either background goes to background_Tapped.
            var tgr9 = new TapGestureRecognizer();
            tgr9.Tapped += background_Tapped;
            HeaderStack.GestureRecognizers.Add(tgr9);
            DetailStack.GestureRecognizers.Add(tgr9);
        }
        private void background_Tapped(object sender, TappedEventArgs e)
        {
            // Every background tap hides the keyboard. Only in CustomerInput does it also test
            // whether the tap fell near the scan button.
            this.InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);

            Grid? grid = null;
            Border? border = null;
            switch (pageStatus)
            {
                case PageStatus.CustomerInput:
                    grid = InitialPartnerGrid;
                    border = InitialPartnerScanButton;
                    break;
                case PageStatus.CustomerConfirm:
                    break;
            }
            if (grid != null && border != null)
            {
                // The margin widens the scan button's hit area on every side. With bounds X=10,
                // Y=5, 40×40 and a margin of 8, the clickable rectangle is (2, -3, 56, 56),
                // measured in the grid's coordinates.
                var margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
                var position = e.GetPosition(grid);
                Rect? clickableRect = null;
                // A hidden scan button, for example when the entry has text, leaves clickableRect
                // null, so no scan starts.
                if (border!.IsVisible)
                {
                    clickableRect = 
                        new Rect(border!.Bounds.X - margin, 
                                border!.Bounds.Y - margin, 
                                border!.Width + margin * 2, 
                                border!.Height + margin * 2);
                }
                if (position != null && clickableRect != null && clickableRect.Value.Contains((double)position!.Value.X, (double)position!.Value.Y))
                {
                    ScanButton_Clicked(sender, e);
                }
            }
        }

        /// <summary>
        /// フッターボタン使用可否の変更
        /// </summary>
        /// <param name="isEnabled"></param>
        private void TransitionButtonEnabled(bool isEnabled = true)
        {
            // Each button and its tappable label are switched together. Otherwise the label's
            // gesture would still work while the button is disabled.
            BackButton.IsEnabled = isEnabled;
            BackLabel.IsEnabled = isEnabled;
            SwitchButton.IsEnabled = isEnabled;
            SwitchLabel.IsEnabled = isEnabled;
            ClearButton.IsEnabled = isEnabled;
            ClearLabel.IsEnabled = isEnabled;
            ConfirmButton.IsEnabled = isEnabled;
            ConfirmLabel.IsEnabled = isEnabled;
        }


        string customerCode = "";
        /// <summary>
        /// Holds the customer chosen during input until confirm. It is passed to
        /// vcHelper.TransitionCustomerInput and replaced with an empty Customer on clear or back.
        /// </summary>
        DataModel.Slip.ShipmentResultSlip slip = new();

        /// <summary>
        /// 出荷先を入力されたコードから取得
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="barType"></param>
        /// <param name="isInit"></param>
        private void CustomerInputProcess(string inputData, string barType, bool isInit = false)
        {
            try
            {
                string code = inputData;
                // Empty input is ignored without a beep or lookup, and the page stays in its
                // current state.
                if (!string.IsNullOrEmpty(code))
                {
                    // The OK beep sounds only when vcHelper.scanned is false.
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }

                    vcHelper.CustomerInputAsync(inputData, customerInputMode, barType, (bool result) => {
                        if (result)
                        {
                            // If vcHelper.TransitionCustomerInput returns true, this page does
                            // nothing more with the result. Only on false does it read the
                            // "Q_Customer" results itself.
                            if (!vcHelper.TransitionCustomerInput(customerInputMode, slip))
                            {
                                if (vmodel.MasterListOfDict["Q_Customer"] != null)
                                {
                                    List<DataModel.Master.Customer> results = vmodel.MasterListOfDict["Q_Customer"].Select(x => x as DataModel.Master.Customer)!.ToList();
                                    // Only an exact single match fills slip and the display. With
                                    // zero or several matches slip is left as it was. The list is
                                    // still cleared and the page still moves to CustomerConfirm.
                                    if (results.Count == 1)
                                    {
                                        slip.Customer = results[0];
                                        InitialPartnerEntry.Text = slip.Customer!.Code.CodeValue;
                                        InitialPartnerNameLabel.Text = slip.Customer.ShortNameOrCombinedName;
                                        InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);
                                    }
                                    vmodel.MasterListOfDict["Q_Customer"] = null!;
                                    CustomerConfirmActivation();
                                }
                            }
                            // Success passes true to IsEnabledNextEvent. CustomerInputOperation
                            // and CustomerConfirmOperation call it without arguments and stop
                            // handling "EL_InputCompleted", "EL_Delete" and "EL_Back" when it
                            // returns false.
                            vcHelper.IsEnabledNextEvent(true);
                        }
                        else
                        {
                            // A failed lookup clears the display and keeps focus in the entry,
                            // staying in CustomerInput.
                            CustomerDispClear();
                            InitialPartnerEntry.Focus();
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // A synchronous failure resets both the display and the state before the exception
                // is reported.
                CustomerDispClear();
                CustomerInputActivation();
                vcHelper.ExceptionHandling(ex);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true cancels the platform back navigation. The page can be left only
            // through the "EL_Back" path.
            return true;
        }

        private void BackButton_Clicked(object? sender, EventArgs e)
        {
            PageStatusUpdate("EL_Back");
        }
        private void InputSwitchButton_Clicked(object? sender, EventArgs e)
        {
            PageStatusUpdate("EL_InputChange");     
        }
        private void SwitchButton_Clicked(object? sender, EventArgs e)
        {
            PageStatusUpdate("EL_InputChange");
        }
        private void ClearButton_Clicked(object? sender, EventArgs e)
        {
            PageStatusUpdate("EL_Delete");
        }
        private void ConfirmButton_Clicked(object? sender, EventArgs e)
        {
            PageStatusUpdate("EL_InputCompleted");
        }
        private void ScanButton_Clicked(object? sender, EventArgs e)
        {
            InitialPartnerEntry.HideSoftInputAsync(CancellationToken.None);
            vcHelper.ShowScannerPage(false);
        }

        /// <summary>
        /// Single entry point for every page event. The element string is interpreted by the
        /// handler for the current pageStatus, and strings that handler does not match do nothing.
        /// </summary>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                // Marks the update so that TextChanged events raised by code during it are
                // skipped.
                vcHelper.isPageStatusUpdate = true;

                switch (pageStatus)
                {
                    case PageStatus.CustomerInput:
                        CustomerInputOperation(element);
                        break;
                    case PageStatus.CustomerConfirm:
                        CustomerConfirmOperation(element);
                        break;
                }

            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
            finally
            {
                // Runs in finally, so every event, even one that fails, restarts the auto-logout
                // timer and clears the update flag.
                AutoLogoutManager.UpdateAutoLogoutTimer();    //オートログアウト
                vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>
        /// ページステータスが出荷先入力の場合
        /// </summary>
        private void CustomerInputActivation()
        {
            pageStatus = PageStatus.CustomerInput;
            this.EnableControls(pageStatus);
            // Focus is set after a 100 ms delay on the main thread, not at once. The cursor is
            // then placed at the end of any existing text.
            Task.Run(async () =>
            {
                await Task.Delay(100);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(InitialPartnerEntry);
                    InitialPartnerEntry.CursorPosition = InitialPartnerEntry.Text.Length;
                });
            });
            vcHelper.DisplayPartnerInputMode(customerInputMode, PartnerInputModeLabel, InitialPartnerEntry);
        }

        /// <summary>
        /// ページステータスが出荷先確認の場合
        /// </summary>
        private void CustomerConfirmActivation()
        {
            // Only the state and control enablement change. The entry keeps the values filled in
            // by the lookup.
            pageStatus = PageStatus.CustomerConfirm;
            this.EnableControls(pageStatus);
        }

        /// <summary>
        /// 出荷先入力モード
        /// </summary>
        /// <param name="element"></param>
        private void CustomerInputOperation(string element)
        {
            try
            {
                // These three elements are gated by vcHelper.IsEnabledNextEvent(). Text changes,
                // scans, mode switches and selection are not.
                if (element == "EL_InputCompleted" || element == "EL_Delete" || element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff) break;
                        // With ScanButtonOff set, visibility is left alone. Otherwise the scan
                        // button shows only while the entry is empty: "" shows it and "A" hides
                        // it.
                        InitialPartnerScanButton.IsVisible = InitialPartnerEntry.Text == "";
                        break;
                    case "EL_InputScan":
                        // Scanned data and its barcode type come from vcHelper. Typed input passes
                        // an empty barcode type.
                        CustomerInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        CustomerInputProcess(InitialPartnerEntry.Text, "");
                        break;
                    case "EL_InputChange":
                        // Toggles between the two modes: Code becomes Name, and Name becomes Code.
                        customerInputMode = customerInputMode == PartnerInputMode.Code ? PartnerInputMode.Name : PartnerInputMode.Code;
                        vcHelper.DisplayPartnerInputMode(customerInputMode, PartnerInputModeLabel, InitialPartnerEntry);
                        break;
                    case "EL_Customer_Select":
                        customerInputMode = PartnerInputMode.Code;
                        // Expects slip.Customer to be set already, as the ! asserts, and always
                        // returns the mode to Code.
                        InitialPartnerEntry.Text = slip.Customer!.Code.CodeValue;
                        InitialPartnerNameLabel.Text = slip.Customer.ShortNameOrCombinedName;
                        CustomerConfirmActivation();
                        vmodel.MasterListOfDict["Q_Customer"] = null!;
                        break;
                    case "EL_Delete":
                        // Clearing happens only after the user confirms with "はい". Choosing "いいえ"
                        // leaves everything as it was.
                        vcHelper.ShowWarningMessage("確認", "設定済" + ItemName.Instance[Items.Customer] + "をクリアしますか？",
                        () =>
                        {
                            vmodel.BeepRegister();
                            customerCode = "";
                            // An empty Customer is saved, and the setting labels show "なし", so the
                            // stored default is removed rather than just hidden.
                            slip.Customer = new DataModel.Master.Customer(); 
                            saveDefaultValues();
                            PartnerCodeSettingLabel.Text = "なし";
                            PartnerNameSettingLabel.Text = " ";
                            CustomerInputActivation();
                        },
                        () =>
                        {
                            return;
                        },
                        "はい", "いいえ");
                        break;
                    case "EL_Back":
                        PopAsync();
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }


		/// <summary>
		/// 出荷先確認モード
		/// </summary>
		/// <param name="element"></param>
		private void CustomerConfirmOperation(string element)
        {
            try
            {
                // Only "EL_InputCompleted" and "EL_Back" are handled in this state. "EL_Delete",
                // text changes and mode switches do nothing.
                if (element == "EL_InputCompleted" || element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_InputCompleted":
                        Task.Run(async () =>
                        {
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                // The footer is disabled during the 1500 ms pause so that no
                                // second confirm or back can run before the page pops.
                                TransitionButtonEnabled(false);
                            vmodel.BeepRegister();
                            saveDefaultValues();
                            // The setting labels read slip.Customer before CustomerDispClear
                            // replaces it with an empty Customer. Swapping these steps would show
                            // blank values.
                            PartnerCodeSettingLabel.Text = slip.Customer!.Code.CodeValue;
                            PartnerNameSettingLabel.Text = slip.Customer.ShortNameOrCombinedName;
                            CustomerDispClear();
                            await Task.Delay(1500);
                            PopAsync();
                            TransitionButtonEnabled();
                        });
                        });
                        break;
                    case "EL_Back":
                        // Back from confirm discards the looked-up customer and returns to input
                        // instead of leaving the page.
                        CustomerDispClear();
                        CustomerInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 出荷先を表示する変数をクリア
        /// </summary>
        /// <param name="isModeClear"></param>
        private void CustomerDispClear(bool isModeClear = false)
        {
            // The key is checked first, because clearing can happen before any lookup has created
            // the "Q_Customer" entry.
            if (vmodel.MasterListOfDict.ContainsKey("Q_Customer"))
            {
                vmodel.MasterListOfDict["Q_Customer"] = null!;
            }
            // The input mode is kept unless true is passed. The calls in this page all use the
            // default false.
            if (isModeClear)
            {
                customerInputMode = PartnerInputMode.Code;
                vcHelper.DisplayPartnerInputMode(customerInputMode, PartnerInputModeLabel, InitialPartnerEntry);
            }
            slip.Customer = new DataModel.Master.Customer();

            // 設定する出荷先の表示をクリア
            InitialPartnerEntry.Placeholder = "";
            InitialPartnerEntry.Text = "";
            // The display label is set to a single ideographic space, not to an empty string.
            InitialPartnerDisplayLabel.Text = "\u3000";
            InitialPartnerNameLabel.Text = "";
        }
    }
}
