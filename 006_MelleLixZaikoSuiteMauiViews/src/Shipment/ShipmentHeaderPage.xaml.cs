/*
 * Collects the header of a shipment or shipment-return slip: the customer, an optional receiver,
 * work number, original number and outline. Each field is filled in turn. The page then either
 * opens a detail page or, in edit mode, writes the header back and returns. Every input source is
 * turned into an event string and passed to PageStatusUpdate: entry completion, text changes,
 * function keys from the shared view model, scanner data, taps and buttons. PageStatusUpdate
 * dispatches the event to the operation method for the current pageStatus. Activation methods set
 * pageStatus, redraw through EnableControls and focus the matching entry, and NextActivation walks
 * the visible fields in a fixed order. A working ShipmentResultSlip and _BAK copies of the last
 * accepted customer and receiver are kept; the search methods compare typed text against these
 * copies to decide whether a new lookup is needed.
 */
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Inventory;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using Microsoft.Maui.ApplicationModel;
using System.Runtime.CompilerServices;
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.DataModel.Code;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

//-------------------------------------------------------------------------------------------------
// 名称 : MelleLix.ZaikoSuite.Maui.Views.ShipmentHeaderPage
// 説明 : 出荷登録/返品登録のヘッダデータを登録するページ
//-------------------------------------------------------------------------------------------------
namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentHeaderPage : ContentPage, IBasePage
{
    #region フィールド・コンストラクタ
    /// <summary>
    /// Helper created with this page. It supplies scan data, partner lookups, dialogs, error
    /// handling and the IsEnabledNextEvent gate. Its isPageStatusUpdate flag is true while
    /// PageStatusUpdate runs, so text the code itself writes into entries does not raise a nested
    /// EL_TextChange.
    /// </summary>
    VCHelper vcHelper;
    PlatformService ps;
    /// <summary>
    /// Shared singleton view model that other pages also use. This page subscribes to its
    /// PropertyChanged in the constructor and unsubscribes in PopAsync. The handler also ignores
    /// events while another page is current.
    /// </summary>
    private CommonViewModel vmodel;
    /// <summary>
    /// Becomes true after the first Loaded run has registered handlers and set the starting state.
    /// Any later Loaded event only redraws controls for the current pageStatus, so handlers are not
    /// added twice and the inputs are not reset.
    /// </summary>
    private bool isLoaded;

    /// <summary>
    /// 動作モード（通常、修正）
    /// </summary>
    private Mode operatingMode;

    /// <summary>
    /// 出荷 or 出荷返品
    /// </summary>
    int slipType;

    /// <summary>
    /// コードと名称の入力モード
    /// </summary>
    PartnerInputMode customerInputMode;
    /// <summary>
    /// Customer and receiver each keep their own mode. The mode is cycled by EL_InputChange through
    /// CommonFunc.NextPartnerInputMode. Code and Name modes show a code plus a short name. Any
    /// other mode shows only the registered name.
    /// </summary>
    PartnerInputMode receiverInputMode;

    /// <summary>
    /// 入力画面状態
    /// </summary>
    PageStatus pageStatus;

    /// <summary>
    /// ヘッダ内容が変更されたか（ヘッダ情報を表示している付属画面で実行時に使う変数）
    /// </summary>
    bool isChange = false;

    /// <summary>
    /// 数量を加算するか
    /// </summary>
    bool isQuantityCountUp;

    /// <summary>
    /// Callback set by the page that opened this one. PopAsync invokes it only in Edit mode, right
    /// after starting the pop.
    /// </summary>
    public Action OnPageResult { get; set; }

    /// <summary>
    /// The _BAK fields hold customer and receiver values from before an edit so they can be restored.
    /// </summary>
    private string initialCustomerCode = "";
    /// <summary>
    /// Invariant kept by every assignment here: code and name are set while regist is empty, or
    /// regist is set while code and name are empty, or all three are empty. CustomerSearch and
    /// DispCustomer rely on this to tell a master-coded customer from a name-only one.
    /// </summary>
    private string customerCode_BAK = "";
    private string customerName_BAK = "";
    private string customerRegist_BAK = "";
    private string receiverCode_BAK = "";
    private string receiverName_BAK = "";
    private string receiverRegist_BAK = "";
    /// <summary>
    /// Text shown on BackLabel each time EnableControls runs.
    /// </summary>
    private string backTextName = "メニュー";
    /// <summary>
    /// Working slip for this header. InitDispClear replaces it after a detail page returns. In Edit
    /// mode InitActivation replaces it with the result of Clone on the stored slip.
    /// </summary>
    private ShipmentResultSlip slip = new ShipmentResultSlip();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="type">伝票種別（1: 出荷実績、2: 出荷返品）</param>
    /// <param name="mode">動作モード</param>
    /// <param name="isCountUp">数量を加算するか</param>
    public ShipmentHeaderPage(int type, Mode mode, bool isCountUp = false)
    {
        // InitializeComponent creates the XAML controls, so it must run before any field or
        // handler touches them.
        InitializeComponent();

        vmodel = CommonViewModel.Instance;
        // Setting the binding context to the shared model lets XAML bindings read from it as well.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        //共通処理（データセット埋め込みに必要なものもあるため、Loaded前に設定）
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;
        slipType = type;
        operatingMode = mode;
        isQuantityCountUp = isCountUp;

        // The Loaded handler styles the controls each time it runs. The one-time setup it guards
        // depends on controls that exist only once the page is in the visual tree.
        Loaded += (_, _) =>
        {
            try
            {
                // Finishing input in any of the four single-line entries raises EL_InputCompleted
                // for the current state, not for the entry that finished. The outline editor gets
                // its completion from OutlineEditor_TextChanged instead.
                var entryList = new List<Entry> { CustomerEntry, ReceiverEntry, WorkNoEntry, OriginalNoEntry };
                foreach (var entry in entryList)
                {
                    ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                    ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
                }
                ps.SetDrawble(this.OutlineEditor, DrawbleType.EntryFrameStyle);
                // The read-only display rows are InputViews made unfocusable. They show values
                // without opening a keyboard, and taps on them are handled by the recognizers
                // added in SetEventHandler.
                foreach (var label in new InputView[] { CustomerDisplayLabel, ReceiverDisplayLabel, WorkNoDisplayLabel, OriginalNoDisplayLabel, OutlineDisplayLabel })
                {
                    ps.SetDrawble(label, DrawbleType.BlueFrameStyle);
                    ps.SetUnfocusableEntry(label);
                }

                // Order matters: loadDefaultValues must fill initialCustomerCode before
                // InitActivation reads it. The event handlers must also exist before
                // InitActivation can raise input events.
                if (!isLoaded)
                {
                    SetEventHandler();
                    vcHelper.ViewLoaded();
                    loadDefaultValues();
                    InitActivation();
                    isLoaded = true;
                }
                else
                {
                    EnableControls(pageStatus);
                }
            }
            catch (Exception ex)
            {
                // Any setup failure is reported and the page is closed, so a half-initialised page
                // is never left on screen.
                vcHelper.ExceptionHandling(ex, () =>
                {
                    PopAsync();
                });
            }
        };
    }

    /// <summary>
    /// 全体ViewModelの更新を契機に実行する処理
    /// </summary>
    void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // The view model is shared with other pages. Events are handled only when this page is the
        // shell's current page and has finished loading.
        AppShell? contentPage = (Application.Current.MainPage as AppShell);
        if (contentPage == null || contentPage.CurrentPage != this || !isLoaded)
        {
            return;
        }
        switch (e.PropertyName)
        {
            // F1 to F4 act only when the matching footer button is visible. EnableControls always
            // hides SwitchButton, so F2 does nothing once controls are set up.
            case "FunctionKey":
                switch (vmodel.FunctionKey)
                {
                    case "F1":
                        if (BackButton.IsVisible) BackButton_Clicked(null, null);
                        break;
                    case "F2":
                        if (SwitchButton.IsVisible) SwitchButton_Clicked(null, null);
                        break;
                    case "F3":
                        if (SkipButton.IsVisible) SkipButton_Clicked(null, null);
                        break;
                    case "F4":
                        if (FixButton.IsVisible) FixButton_Clicked(null, null);
                        break;
                }
                // The keyboard is closed after any function key, whichever one it was.
                GetCurrentEntry()?.HideSoftInputAsync(CancellationToken.None);
                break;
            case "ReceivedKeyData":
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            // A completion key from the shared model commits the current field, just as the
            // entry's completed action does.
            case "CompletedKeyData":
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }
    #endregion

    #region (private) イベントハンドラー登録 rev.1.1

    /// <summary>
    /// イベントハンドラー登録
    /// </summary>
    private void SetEventHandler()
    {
        // The platform service hooks this page and its header scroll view.
        this.ps.SetEventHandler(this, this.HeaderScrollView);

        var entryList = new List<Entry> {
            CustomerEntry,
            ReceiverEntry,
            WorkNoEntry,
            OriginalNoEntry
        };

        foreach (var entry in entryList)
        {
            // The outer check keeps changes made inside PageStatusUpdate (for example clearing an
            // entry) from starting another status update.
            entry.TextChanged += (sender, e) =>
            {
                if (this.vcHelper.isPageStatusUpdate == false)
                {
                    this.PageStatusUpdate("EL_TextChange");
                }
            };
        }

        // All five scan buttons share one handler that ignores its sender. The target field is
        // decided from pageStatus through GetScannerTargetItem.
        CustomerScanImageButton.Clicked += this.ScanButton_Clicked;
        ReceiverScanImageButton.Clicked += this.ScanButton_Clicked;
        WorkNoScanImageButton.Clicked += this.ScanButton_Clicked;
        OriginalNoScanImageButton.Clicked += this.ScanButton_Clicked;
        OutlineScanImageButton.Clicked += this.ScanButton_Clicked;
        BackButton.Clicked += this.BackButton_Clicked;
        SwitchButton.Clicked += this.SwitchButton_Clicked;
        SkipButton.Clicked += this.SkipButton_Clicked;
        FixButton.Clicked += this.FixButton_Clicked;
        // Two buttons and two tappable mode labels all raise EL_InputChange. Only the customer and
        // receiver operations handle that event, so it does nothing in the other states.
        InputSwitchButton.Clicked += this.InputSwitchButton_Clicked;
        InputSwitchButton2.Clicked += InputSwitchButton_Clicked;

        // One recognizer instance is attached to both mode labels.
        var modeTapEvt = new TapGestureRecognizer();
        modeTapEvt.Tapped += InputSwitchButton_Clicked;
        CustomerInputModeLabel.GestureRecognizers.Add(modeTapEvt);
        ReceiverInputModeLabel.GestureRecognizers.Add(modeTapEvt);

        // The text labels under the footer buttons get tap recognizers that call the same handlers
        // as the buttons.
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

        // Tapping a read-only row switches input to that field. The handlers first commit any
        // pending customer or receiver text.
        var customerTapEvt = new TapGestureRecognizer();
        customerTapEvt.Tapped += this.Customer_Click;
        CustomerDisplayLabel.GestureRecognizers.Add(customerTapEvt);

        var receiverTapEvt = new TapGestureRecognizer();
        receiverTapEvt.Tapped += this.Receiver_Click;
        ReceiverDisplayLabel.GestureRecognizers.Add(receiverTapEvt);

        var workNoTapEvt = new TapGestureRecognizer();
        workNoTapEvt.Tapped += this.WorkNo_Click;
        WorkNoDisplayLabel.GestureRecognizers.Add(workNoTapEvt);

        var OriginalNoTapEvt = new TapGestureRecognizer();
        OriginalNoTapEvt.Tapped += this.OriginalNo_Click;
        OriginalNoDisplayLabel.GestureRecognizers.Add(OriginalNoTapEvt);

        var OutlineTapEvt = new TapGestureRecognizer();
        OutlineTapEvt.Tapped += this.Outline_Click;
        OutlineDisplayLabel.GestureRecognizers.Add(OutlineTapEvt);

        // The four add buttons share one handler that tells them apart by CommandParameter.
        AddButton1.Clicked += this.AddButton_Clicked;
        AddButton2.Clicked += this.AddButton_Clicked;
        AddButton3.Clicked += this.AddButton_Clicked;
        AddButton4.Clicked += this.AddButton_Clicked;

        // Only the four optional rows can be removed. The customer row always stays.
        ReceiverRemoveImageButton.Clicked += this.RemoveButton_Clicked;
        WorkNoRemoveImageButton.Clicked += this.RemoveButton_Clicked;
        OriginalNoRemoveImageButton.Clicked += this.RemoveButton_Clicked;
        OutlineRemoveImageButton.Clicked += this.RemoveButton_Clicked;

        CustomerClearButton.Clicked += this.ClearButton_Clicked;
        ReceiverClearButton.Clicked += this.ClearButton_Clicked;

        // A tap on empty space in either stack is treated as leaving the current field. See
        // background_Tapped.
        var backgroundtap = new TapGestureRecognizer();
        backgroundtap.Tapped += this.background_Tapped;
        HeaderStack.GestureRecognizers.Add(backgroundtap);
        DetailStack.GestureRecognizers.Add(backgroundtap);
    }
    /// <summary>
    /// A tap near the active row's scan button counts as a scan press; the hit area is the button
    /// grown by a margin on each side. Any other tap outside header-confirm commits pending
    /// customer or receiver text. If no lookup was started, the page moves to header-confirm.
    /// </summary>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        InputView entry = GetCurrentEntry();
        if (entry is not null)
        {
            entry.HideSoftInputAsync(CancellationToken.None);
        }

        // In header-confirm no grid is chosen, so the rest of the method does nothing.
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
            // Example: with a margin of 8 and a visible 40x40 button at (100,20), the hit
            // rectangle is (92,12) with size 56x56. A tap at (95,15) then counts as a scan press.
            var min = this.vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var point = e.GetPosition(grid);
            Rect? rect = null;
            if (button.IsVisible)
            {
                rect = new Rect(button.Bounds.X - min, button.Bounds.Y - min, button.Width + min * 2, button.Height + min * 2);
            }

            if (point.HasValue && rect.HasValue)
            {
                if (rect.Value.Contains(point.Value.X, point.Value.Y))
                {
                    ScanButton_Clicked(sender, e);
                    return;
                }
            }

            // When CustomerSearch or ReceiverSearch returns true, a lookup has started that will
            // move focus itself. Jumping to header-confirm at that point would override it.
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
    /// <summary>
    /// Pending receiver text is committed first; if that starts a lookup, the tap is dropped.
    /// Re-activating an already focused customer entry is skipped so its keyboard and cursor are
    /// not reset.
    /// </summary>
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

        // Taps on hidden optional rows are ignored. The customer and receiver checks run before
        // focus moves, so pending text in either is not lost.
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
    /// <summary>
    /// Returns true only in CustomerInput when the entry holds text that differs from the backup
    /// for the current mode, which starts a lookup. Example: in Code mode with code backup "A01",
    /// the text "A01" returns false without a lookup and "A02" returns true. An empty entry puts
    /// back the last accepted customer if there is one, and otherwise clears the row and resets the
    /// mode to Code.
    /// </summary>
    private bool CustomerSearch()
    {
        bool rtn = false;
        if (this.pageStatus == PageStatus.CustomerInput)
        {
            if (CustomerEntry.Text != "")
            {
                // Code mode compares with the code backup and Name mode with the name backup.
                // Every other mode compares with the registered-name backup.
                if (CustomerEntry.Text != (this.customerInputMode == PartnerInputMode.Code ? this.customerCode_BAK : this.customerInputMode == PartnerInputMode.Name ? this.customerName_BAK : this.customerRegist_BAK))
                {
                    CustomerInputProcess(CustomerEntry.Text, "");
                    rtn = true;
                }
            }
            else if (this.customerCode_BAK != "" || this.customerName_BAK != "" || this.customerRegist_BAK != "")
            {
                // A master-coded customer is restored in Code mode, showing its code and name. A
                // name-only customer is restored in NameRegist mode, showing only the name.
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
                CustomerDispClear(true);
            }
        }
        return rtn;
    }
    /// <summary>
    /// Same rules as CustomerSearch, applied to the receiver row and its backups. It only acts in
    /// ReceiverInput.
    /// </summary>
    private bool ReceiverSearch()
    {
        bool rtn = false;
        if (this.pageStatus == PageStatus.ReceiverInput)
        {
            if (ReceiverEntry.Text != "")
            {
                if (ReceiverEntry.Text != (this.receiverInputMode == PartnerInputMode.Code ? this.receiverCode_BAK : this.receiverInputMode == PartnerInputMode.Name ? this.receiverName_BAK : this.receiverRegist_BAK))
                {
                    ReceiverInputProcess(ReceiverEntry.Text, "");
                    rtn = true;
                }
            }
            else if (this.receiverCode_BAK != "" || this.receiverName_BAK != "" || this.receiverRegist_BAK != "")
            {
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

    /// <summary>
    /// Disables the four footer buttons and their labels together, so a second tap cannot start
    /// another registration while one is running. TransitionActivity turns them back on at every
    /// early return, on errors and after navigation.
    /// </summary>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {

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
        // Non-empty input goes to the helper's customer lookup with a result callback. On failure
        // the row is cleared while keeping the mode, and focus returns to the customer. When the
        // helper's transition check returns false, the query list Q_Customer is read. Only a
        // single match is accepted into slip.Customer and the backups. The list is then reset and
        // NextActivation moves on, whatever the match count. Empty input goes through
        // ConfirmCustomerClear.
        try
        {
            string customer = inputData;
            // The previous code backup is captured before the lookup can replace it. isChange then
            // compares the new input with the value from before this call.
            string customer_Bak = this.customerCode_BAK;

            if (!string.IsNullOrEmpty(customer))
            {
                // No confirmation beep for scanned input or for the preset customer applied by
                // InitActivation (isInit).
                if (this.vcHelper.scanned == false && isInit == false)
                {
                    this.vmodel.BeepOK();
                }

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
                                if (rtnVal.Count == 1)
                                {
                                    // 次の入力へ遷移
                                    this.slip.Customer = rtnVal[0];
                                    // In Code or Name mode the entry shows the code and the
                                    // backups hold the code and short name. In the other modes the
                                    // entry shows the name and only the registered-name backup is
                                    // set, which keeps the _BAK invariant.
                                    if (customerInputMode == PartnerInputMode.Code || customerInputMode == PartnerInputMode.Name)
                                    {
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
                                this.vmodel.MasterListOfDict["Q_Customer"] = null;      // Masterが存在した場合はマスタの名称を再表示するために使用する。
                                NextActivation(PageStatus.CustomerInput);
                            }
                        }
                    }
                });
            }
            else
            {
                // The beep flag is passed so that clearing by submitting an empty entry beeps when
                // there was nothing to confirm.
                ConfirmCustomerClear(true);
            }

            if (!isChange && customer_Bak != inputData)
            {
                isChange = true;
            }
            this.vcHelper.IsEnabledNextEvent();
        }
        catch (Exception ex)
        {
            // On an exception the customer row is reset and refocused before the helper reports
            // the error.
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
        // Works like CustomerInputProcess for the receiver, with two differences: there is no
        // isInit case, and any non-empty input sets isChange whether or not it differs from the
        // previous value.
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
        // The work number needs no lookup; non-empty text is stored straight into slip.WorkNo and
        // echoed to the entry. Empty input clears the row. Both paths beep unless the value came
        // from the scanner, then focus moves to the next visible field.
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
        // Same flow as WorkNoInputProcess, writing slip.OriginalNo and the original-number row.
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
        // Same flow as WorkNoInputProcess, writing slip.Outline and the outline editor.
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

    /// <summary>
    /// The editor accepts line breaks, so a typed Environment.NewLine is treated as completion. The
    /// break is removed, and EL_InputCompleted is queued on the main thread to run after this
    /// handler returns. Example: where NewLine is "\n", the text "ABC\n" becomes "ABC" and is then
    /// committed. Setting Text here raises this handler once more, but with no break in the text.
    /// </summary>
    private void OutlineEditor_TextChanged(object sender, TextChangedEventArgs e)
    {
        Editor editor = sender as Editor;
        if (this.vcHelper.isPageStatusUpdate == false)
        {
            this.PageStatusUpdate("EL_TextChange");
        }
        if (editor.Text.Contains(Environment.NewLine))
        {
            editor.Text = editor.Text.Replace(Environment.NewLine, "");
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    this.PageStatusUpdate("EL_InputCompleted");
                });
            });
        }
    }

    /// <summary>
    /// Returning true keeps the hardware back key from leaving the page. Leaving goes through
    /// EL_Back, which asks before discarding changes.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;  // タスクバーを非表示にした際に誤戻りが発生するのを防ぐため、falseからtrueに変更
    }

    /// <summary>
    /// 戻るボタンクリック
    /// </summary>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        this.PageStatusUpdate("EL_Back");
    }

    /// <summary>
    /// Both input-switch buttons, and the mode labels that share this handler, raise the same event
    /// as the footer switch button.
    /// </summary>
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
    /// <summary>
    /// The footer fix button and label, and F4, all raise EL_Register.
    /// </summary>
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

        this.vcHelper.ShowScannerPage(false);
    }

    /// <summary>
    /// 項目追加入力クリック
    /// </summary>
    private void AddButton_Clicked(object sender, EventArgs e)
    {
        // The CommandParameter decides which optional row to reveal and focus. ButtonRedraw then
        // hides that row's add button. Any other parameter reveals nothing and only redraws.
        Button button = sender as Button;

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

        ButtonRedraw();
    }

        /// <summary>
        /// 取消ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveButton_Clicked(object sender, EventArgs? e)
        {
            // Removing a row asks for confirmation only when the row's display shows content. On
            // confirmation, or at once when there is no content, the row is hidden and cleared.
            // The page then goes to header-confirm and the add buttons are redrawn.
            ImageButton? imagebutton = sender as ImageButton;
            bool isConfirm = false;
            Action? okAction = null;

            switch (imagebutton?.CommandParameter)
            {
                case "ReceiverRemoveButton":
                    // The receiver counts as having content if either its code label or its name
                    // label has text.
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

            if (isConfirm)
            {
                vcHelper.ShowWarningMessage("確認", "入力内容がクリアされます。\nよろしいですか？", () =>
                 {
                     okAction();
                     HeaderConfirmActivation();
                     ButtonRedraw();
                 }, () => { /* Cancel */ });
            }
            else
            {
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
            // Both clear buttons go through the confirm-clear methods. The auto-logout timer is
            // refreshed here as well, because this path does not pass through PageStatusUpdate.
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
            AutoLogoutManager.UpdateAutoLogoutTimer();
        }

        /// <summary>
        /// 入力項目表示更新
        /// </summary>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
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
                vcHelper.ExceptionHandling(ex);
            }
            finally
            {
                // This runs even after an exception, so the logout timer is always refreshed and
                // the re-entry flag always cleared. A flag left set would stop all later
                // EL_TextChange events.
                AutoLogoutManager.UpdateAutoLogoutTimer();

                this.vcHelper.isPageStatusUpdate = false;
            }
        }

        /// <summary>
        /// 入力項目－得意先活性化
        /// </summary>
        private void CustomerInputActivation()
        {
            // Activation methods share one pattern: set the state, redraw all rows for it, then
            // focus the entry. The focus call is delayed 100 ms and marshalled to the main thread,
            // so it runs after this method and the current event have returned. The cursor goes to
            // the end of any existing text.
            pageStatus = PageStatus.CustomerInput;

            EnableControls(pageStatus);

            Task.Run(async () =>
            {
                await Task.Delay(100);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(CustomerEntry);
                    CustomerEntry.CursorPosition = CustomerEntry.Text.Length;
                });
            });

            // The mode label is refreshed after EnableControls, because EnableControls may reset
            // customerInputMode through DispCustomer(true).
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
            // Same pattern as CustomerInputActivation; this field has no input mode to display.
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
            // Same pattern for the original-number entry.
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
            // Same pattern for the multi-line outline editor.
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
            // No entry is focused in header-confirm. GetCurrentEntry returns null here, so
            // EnableControls leaves the footer menu unchanged.
            pageStatus = PageStatus.HeaderConfirm;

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
                // Committing events must pass the helper's gate first; a refused event is dropped.
                // Text changes, scans, mode switches and selections are not gated.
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
                        // The scan button is shown only while the entry is empty and scan buttons
                        // are not turned off globally. The clear button is shown only while the
                        // entry is empty and its placeholder holds a previous value.
                        if (vmodel.ScanButtonOff == false)
                        {
                            CustomerScanButton.IsVisible = CustomerEntry.Text == "";
                        }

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
                        // Switching the mode keeps the new mode: DispCustomer(false) empties the
                        // entry and shows the accepted customer as a placeholder.
                        customerInputMode = CommonFunc.NextPartnerInputMode(customerInputMode);
                        vcHelper.DisplayPartnerInputMode(customerInputMode, CustomerInputModeLabel, CustomerEntry);
                        DispCustomer(false);
                        break;
                    // ----------------- 伝票から選択 -----------------
                    case "EL_Customer_Select":
                        // Accepts the customer already placed in slip.Customer, in Code mode,
                        // fills the backups and moves on. The query list is reset afterwards.
                        customerInputMode = PartnerInputMode.Code;
                        CustomerEntry.Text = ((Customer)slip.Customer).Code.CodeValue;
                        CustomerNameLabel.Text = ((Partner)slip.Customer).ShortNameOrCombinedName;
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
                        // Registration runs from any input state, and pending customer or receiver
                        // text is committed first inside TransitionActivity.
                        TransitionActivity();
                        break;
                    // ----------------- 戻るボタン -----------------
                    case "EL_Back":
                        //キーボードを閉じる
                        CustomerEntry.HideSoftInputAsync(CancellationToken.None);

                        // When the header has changed, the dispose warning pops the page on one
                        // choice and re-activates this field on the other. An unchanged header
                        // pops at once.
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
            // Mirrors CustomerInputOperation for the receiver row: same gate, same event cases and
            // same back handling.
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
                            ReceiverScanButton.IsVisible = ReceiverEntry.Text == "";
                        }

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
                        // Cycles the receiver mode; DispReceiver(false) keeps the new mode while
                        // showing the accepted receiver as a placeholder.
                        receiverInputMode = CommonFunc.NextPartnerInputMode(receiverInputMode);
                        vcHelper.DisplayPartnerInputMode(receiverInputMode, ReceiverInputModeLabel, ReceiverEntry);
                        DispReceiver(false);
                        break;
                    // ----------------- 伝票から選択 -----------------
                    case "EL_Receiver_Select":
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

                        // As with the customer, changed receiver text starts a lookup and ends the
                        // skip. With no later visible row, skipping wraps back to the customer.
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
            // The single-line number fields have no input mode and no clear button. Only the scan
            // button reacts to text changes.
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

                        // Skip does not save the typed text. NextActivation moves on, and
                        // TransitionActivity copies any differing entry text into the slip at
                        // registration.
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
            // Same handling as WorkNoInputOperation, for the original-number row.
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
            // Same handling as WorkNoInputOperation, for the outline editor.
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
                // In header-confirm, Skip is not gated. It wraps back to the customer row, so the
                // user can go through the fields again.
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

                        NextActivation(PageStatus.HeaderConfirm);
                        break;
                    // ----------------- 登録ボタン -----------------
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    // ----------------- 戻るボタン -----------------
                    case "EL_Back":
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
            // Fields are visited in a fixed order: customer, receiver, work number, original
            // number, outline. Hidden optional rows are skipped. After the last visible field, a
            // skip wraps to the customer and a normal completion closes the keyboard and enters
            // header-confirm. Example: with only the original-number row shown, completing the
            // customer goes to original number. Completing that goes to header-confirm, and
            // skipping it returns to the customer.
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
                        CustomerEntry.HideSoftInputAsync(CancellationToken.None);
                        HeaderConfirmActivation();
                    }

                    break;
                case PageStatus.ReceiverInput:
                    // From the receiver only the rows after it are checked; the customer row is
                    // not in the forward path.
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
            // When a customer has been accepted, the entry is emptied and the accepted value
            // becomes its placeholder. New typing then replaces it while the old value stays
            // visible. Example: code "A01" with name "Foo" gives the placeholder "A01:Foo". With
            // isInputModeChange the mode is forced to match the stored form: Code for a coded
            // customer, NameRegist for a name-only one.
            if (customerCode_BAK != "" || customerName_BAK != "" || customerRegist_BAK != "")
            {
                if (customerCode_BAK != "" || customerName_BAK != "")
                {
                    //コード入力 -> コード＋名称表示
                    if (isInputModeChange)
                    {
                        customerInputMode = PartnerInputMode.Code;
                    }

                    CustomerEntry.Text = "";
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

            // The clear button depends only on the placeholder, so it appears exactly when a
            // previous customer is shown.
            CustomerClearButton.IsVisible = !string.IsNullOrEmpty(CustomerEntry.Placeholder);
        }

        /// <summary>
        /// 納入先情報表示
        /// </summary>
        private void DispReceiver(bool isInputModeChange = false)
        {
            // Same placeholder logic for the receiver.
            if (receiverCode_BAK != "" || receiverName_BAK != "" || receiverRegist_BAK != "")
            {
                if (receiverCode_BAK != "" || receiverName_BAK != "")
                {
                    //コード入力 -> コード＋名称表示
                    if (isInputModeChange)
                    {
                        receiverInputMode = PartnerInputMode.Code;
                    }

                    ReceiverEntry.Text = "";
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
            // The query list is reset so an old result cannot be taken as the answer to the next
            // lookup. With isModeClear the mode goes back to Code and its label is refreshed. The
            // slip's customer becomes a new empty Customer, and all three backups are emptied.
            if (vmodel.MasterListOfDict.ContainsKey("Q_Customer"))
            {
                vmodel.MasterListOfDict["Q_Customer"] = null;
            }

            if (isModeClear)
            {
                customerInputMode = PartnerInputMode.Code;
                vcHelper.DisplayPartnerInputMode(customerInputMode, CustomerInputModeLabel, CustomerEntry);
            }

            slip.Customer = new DataModel.Master.Customer();
            CustomerEntry.Placeholder = "";
            CustomerEntry.Text = "";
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
            // Same clearing steps for the receiver and its backups.
            if (vmodel.MasterListOfDict.ContainsKey("Q_Receiver"))
            {
                vmodel.MasterListOfDict["Q_Receiver"] = null;
            }

            if (isModeClear)
            {
                receiverInputMode = PartnerInputMode.Code;
                vcHelper.DisplayPartnerInputMode(receiverInputMode, ReceiverInputModeLabel, ReceiverEntry);
            }
            slip.Receiver = new DataModel.Master.Receiver();
            ReceiverEntry.Placeholder = "";
            ReceiverEntry.Text = "";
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
            // Each simple field clears its slip value, its entry and its display row together.
            slip.WorkNo = "";
            WorkNoEntry.Text = "";
            WorkNoDisplayLabel.Text = "　";
        }

        /// <summary>
        /// 原伝票番号情報クリア
        /// </summary>
        private void OriginalNoDispClear()
        {
            slip.OriginalNo = "";
            OriginalNoEntry.Text = "";
            OriginalNoDisplayLabel.Text = "　";
        }

        /// <summary>
        /// 付記情報クリア
        /// </summary>
        private void OutlineDispClear()
        {
            slip.Outline = "";
            OutlineEditor.Text = "";
            OutlineDisplayLabel.Text = "　";
        }


	/// <summary>クリア</summary>
	private void InitDispClear()
	{
		// Clears the stored slip entry, starts a new working slip and resets isChange. Only
		// visible rows are cleared on screen; the customer row is also reset to Code mode.
		vmodel.SlipDict["Q_ShipmentSlip"] = null;
		slip = new ShipmentResultSlip();
		isChange = false;

		CustomerDispClear(true);
		if (AddGrid1.IsVisible)
		{
			ReceiverDispClear(true);
		}
		if (AddGrid2.IsVisible)
		{
			WorkNoDispClear();
		}
		if (AddGrid3.IsVisible)
		{
			OriginalNoDispClear();
		}
		if (AddGrid4.IsVisible)
		{
			OutlineDispClear();
		}
	}

	/// <summary>出荷先のクリアキーまたは入力-クリアボタン押下の確認</summary>
	/// <param name="isBeep">Beepを使用せさせるかどうか</param>
	private void ConfirmCustomerClear(bool isBeep = false)
	{
		// A previously accepted customer is cleared only after a yes/no dialog. With nothing to
		// lose the row is cleared at once, keeping the mode, with a beep when asked and the input
		// was not scanned. Both paths then advance without skip semantics.
		if ((customerCode_BAK != "") || (customerName_BAK != "") || (customerRegist_BAK != ""))
		{
			vcHelper.ShowWarningMessage("確認", "出荷先をクリアしますか？", () =>
			{
				CustomerClearButton.IsVisible = false;
				CustomerDispClear(true);
				NextActivation(PageStatus.CustomerInput, false);
			}, () => { }, "はい", "いいえ");
		}
		else
		{
			if (!vcHelper.scanned && isBeep)
			{
				vmodel.BeepOK();
			}
			CustomerDispClear(false);
			NextActivation(PageStatus.CustomerInput, false);
		}
	}

	/// <summary>直送先のクリアキーまたは入力-クリアボタン押下の確認</summary>
	/// <param name="isBeep">Beepを使用せさせるかどうか</param>
	private void ConfirmReceiverClear(bool isBeep = false)
	{
		// Same confirm-or-clear flow for the receiver row.
		if ((receiverCode_BAK != "") || (receiverName_BAK != "") || (receiverRegist_BAK != ""))
		{
			vcHelper.ShowWarningMessage("確認", "直送先をクリアしますか？", () =>
			{
				ReceiverClearButton.IsVisible = false;
				ReceiverDispClear(true);
				NextActivation(PageStatus.ReceiverInput, false);
			}, () => { }, "はい", "いいえ");
		}
		else
		{
			if (!vcHelper.scanned && isBeep)
			{
				vmodel.BeepOK();
			}
			ReceiverDispClear(false);
			NextActivation(PageStatus.ReceiverInput, false);
		}
	}

	/// <summary>指定した画面状態の時、有効にするコントロールを設定する </summary>
	/// <param name="status">画面状態</param>
	private void EnableControls(PageStatus status)
	{
		// 入力モードを表示
		CustomerDisplayLabel.Text = CustomerEntry.Text;
		// The display rows first copy the entry texts, so the simple fields show what was typed.
		// The customer and receiver rows are overwritten below with the values accepted into the
		// slip.
		ReceiverDisplayLabel.Text = ReceiverEntry.Text;
		WorkNoDisplayLabel.Text = WorkNoEntry.Text;
		OriginalNoDisplayLabel.Text = OriginalNoEntry.Text;
		OutlineDisplayLabel.Text = OutlineEditor.Text;

		// Each row shows its editable entry only in its own state and its read-only display in
		// every other state. The remove button of the active row is hidden.
		CustomerEntry.IsVisible = status == PageStatus.CustomerInput;
		CustomerDisplayLabel.IsVisible = !(status == PageStatus.CustomerInput);
		CustomerInputModeLabel.IsVisible = status == PageStatus.CustomerInput;
		ReceiverEntry.IsVisible = status == PageStatus.ReceiverInput;
		ReceiverDisplayLabel.IsVisible = !(status == PageStatus.ReceiverInput);
		ReceiverInputModeLabel.IsVisible = status == PageStatus.ReceiverInput;
		WorkNoEntry.IsVisible = status == PageStatus.WorkNoInput;
		WorkNoDisplayLabel.IsVisible = !(status == PageStatus.WorkNoInput);
		OriginalNoEntry.IsVisible = status == PageStatus.OriginalNoInput;
		OriginalNoDisplayLabel.IsVisible = !(status == PageStatus.OriginalNoInput);
		OutlineEditor.IsVisible = status == PageStatus.OutlineInput;
		OutlineDisplayLabel.IsVisible = !(status == PageStatus.OutlineInput);

		ReceiverRemoveButton.IsVisible = status != PageStatus.ReceiverInput;
		WorkNoRemoveButton.IsVisible = status != PageStatus.WorkNoInput;
		OriginalNoRemoveButton.IsVisible = status != PageStatus.OriginalNoInput;
		OutlineRemoveButton.IsVisible = status != PageStatus.OutlineInput;

		// 名前表示
		if (status != PageStatus.CustomerInput)
		{
			// In a non-customer state the row shows the slip's customer, not the raw typed text.
			// Code and Name modes show the code with the short name beside it. Other modes show
			// only the name. Example: typed "A0" but accepted code "A01" displays "A01".
			CustomerNameLabel.IsVisible = true;
			CustomerClearButton.IsVisible = false;

			if ((customerInputMode == PartnerInputMode.Code) || (customerInputMode == PartnerInputMode.Name))
			{
				CustomerDisplayLabel.Text = slip.Customer.Code.CodeValue;
				CustomerNameLabel.Text = slip.Customer.ShortNameOrCombinedName;
			}
			else
			{
				CustomerDisplayLabel.Text = slip.Customer.ShortNameOrCombinedName;
				CustomerNameLabel.Text = "";
			}
		}
		else
		{
			CustomerNameLabel.IsVisible = false;
			// Entering the customer state calls DispCustomer with isInputModeChange, so the mode
			// is reset to match the stored customer.
			DispCustomer(true);
		}

		if (status != PageStatus.ReceiverInput)
		{
			// Same display rules for the receiver outside its own state.
			ReceiverNameLabel.IsVisible = true;
			ReceiverClearButton.IsVisible = false;

			if ((receiverInputMode == PartnerInputMode.Code) || (receiverInputMode == PartnerInputMode.Name))
			{
				ReceiverDisplayLabel.Text = slip.Receiver.Code.CodeValue;
				ReceiverNameLabel.Text = slip.Receiver.ShortNameOrCombinedName;
			}
			else
			{
				ReceiverDisplayLabel.Text = slip.Receiver.ShortNameOrCombinedName;
				ReceiverNameLabel.Text = "";
			}
		}
		else
		{
			ReceiverNameLabel.IsVisible = false;
			// The receiver row keeps its current mode when activated, because isInputModeChange is
			// false here.
			DispReceiver(false);
		}

		// ボタン表示
		if (vmodel.ScanButtonOff)
		{
			// スキャンボタン＆アイコン
			CustomerScanButton.IsVisible = false;
			// When scan buttons are turned off globally, all five are hidden. Otherwise only the
			// active row's button is shown.
			ReceiverScanButton.IsVisible = false;
			WorkNoScanButton.IsVisible = false;
			OriginalNoScanButton.IsVisible = false;
			OutlineScanButton.IsVisible = false;
		}
		else
		{
			// スキャンボタン＆アイコン
			CustomerScanButton.IsVisible = status == PageStatus.CustomerInput;
			ReceiverScanButton.IsVisible = status == PageStatus.ReceiverInput;
			WorkNoScanButton.IsVisible = status == PageStatus.WorkNoInput;
			OriginalNoScanButton.IsVisible = status == PageStatus.OriginalNoInput;
			OutlineScanButton.IsVisible = status == PageStatus.OutlineInput;
		}

		// 戻るボタン、決定ボタン
		BackLabel.Text = backTextName;
		FixLabel.Text = "決定";

		// 入力欄切りかえボタン
		InputSwitchButton.IsVisible = status == PageStatus.CustomerInput;
		// Each mode-switch button is visible only in the state of the partner it cycles.
		InputSwitchButton2.IsVisible = status == PageStatus.ReceiverInput;

		//切り替えボタンは常に非表示
		SwitchButton.IsVisible = SwitchLabel.IsVisible = false;
		// Skip from the customer row is offered only when at least one optional row is visible.
		// With none, NextActivation would only refocus the customer. Skip is shown in every other
		// state.
		if (status == PageStatus.CustomerInput)
		{
			//出荷先の時
			if (AddGrid1.IsVisible || AddGrid2.IsVisible || AddGrid3.IsVisible || AddGrid4.IsVisible)
			{
				//いずれかのコントロールが表示されているとき
				SkipButton.IsVisible = SkipLabel.IsVisible = true;
			}
			else
			{
				//いずれのコントロールも非表示のとき
				SkipButton.IsVisible = SkipLabel.IsVisible = false;
			}
		}
		else if (status == PageStatus.ReceiverInput)
		{
			//直送先の時は飛ばす
			SkipButton.IsVisible = SkipLabel.IsVisible = true;
		}
		else
		{
			SkipButton.IsVisible = SkipLabel.IsVisible = true;
		}

		//フッターモードの切替
		var entry = GetCurrentEntry();
		if (entry != null)
		{
			// The footer menu is tied to the current entry and mirrors the visibility of the
			// switch, skip and fix buttons. An invisible button gives a blank slot.
			ps.SetFooterManu(entry, FooterMenuType.Menu,
				SwitchButton.IsVisible ? FooterMenuType.InputChange : FooterMenuType.Space,//切替
				SkipButton.IsVisible ? FooterMenuType.Skip : FooterMenuType.Space,//飛ばす
				FixButton.IsVisible ? FooterMenuType.Fix : FooterMenuType.Space//決定
			);
		}
	}

	/// <summary>初期表示時の画面設定 </summary>
	private void InitActivation()
	{
		// In Normal mode a preset customer from preferences must exist in the master. It is
		// applied without a beep, and isChange is reset because a preset is not a user change.
		// Without a preset, input starts at the customer. In Edit mode the stored slip fills the
		// rows and the page opens in header-confirm. When no slip is stored, no activation runs.
		// Any failure is reported and input starts at the customer.
		try
		{
			if (operatingMode == Mode.Normal)
			{
				//通常
				if (!string.IsNullOrEmpty(initialCustomerCode))
				{
					var customerSearch = ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(initialCustomerCode));

					// A missing master record throws with the error code's name as its message.
					// The catch below reports it and falls back to customer input.
					if (customerSearch == null) throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_CUSTOMER.ToString());

					CustomerInputProcess(initialCustomerCode, "", true);
					isChange = false;
				}
				else
				{
					CustomerInputActivation();
				}
			}
			else
			{
				//変更
				if (vmodel.SlipDict["Q_ShipmentSlip"] != null)
				{
					var resultSlip = vmodel.SlipDict["Q_ShipmentSlip"] as ShipmentResultSlip;
					// The page works on the result of Clone rather than on the object stored under
					// Q_ShipmentSlip. The stored object is replaced only at registration.
					slip = resultSlip.Clone() as ShipmentResultSlip;

					//出荷先
					if (slip.Customer.Code.CodeValue != "")
					{
						// Restores the customer the same way CustomerSearch does: a coded customer
						// in Code mode, a name-only one in NameRegist, and an empty one in Code
						// mode.
						customerInputMode = PartnerInputMode.Code;
						CustomerEntry.Text = slip.Customer.Code.CodeValue;
						customerCode_BAK = slip.Customer.Code.CodeValue;
						customerName_BAK = slip.Customer.ShortNameOrCombinedName;
						customerRegist_BAK = "";
					}
					else if (slip.Customer.ShortNameOrCombinedName != "")
					{
						customerInputMode = PartnerInputMode.NameRegist;
						CustomerEntry.Text = slip.Customer.ShortNameOrCombinedName;
						customerCode_BAK = "";
						customerName_BAK = "";
						customerRegist_BAK = slip.Customer.ShortNameOrCombinedName;
					}
					else 
					{
						customerInputMode = PartnerInputMode.Code;
					}

					//直送先
					if (AddGrid1.IsVisible)
					{
						// The receiver is loaded only when its row is visible; the same visibility
						// check applies to the three rows after it.
						if (slip.Receiver.Code.CodeValue != "")
						{
							receiverInputMode = PartnerInputMode.Code;
							ReceiverEntry.Text = slip.Receiver.Code.CodeValue;
							receiverCode_BAK = slip.Receiver.Code.CodeValue;
							receiverName_BAK = slip.Receiver.ShortNameOrCombinedName;
							receiverRegist_BAK = "";
						}
						else if (slip.Receiver.ShortNameOrCombinedName != "")
						{
							receiverInputMode = PartnerInputMode.NameRegist;
							ReceiverEntry.Text = slip.Receiver.ShortNameOrCombinedName;
							receiverCode_BAK = "";
							receiverName_BAK = "";
							receiverRegist_BAK = slip.Receiver.ShortNameOrCombinedName;
						}
						else
						{
							receiverInputMode = PartnerInputMode.Code;
						}
					}

					//作業No
					if (AddGrid2.IsVisible) WorkNoEntry.Text = slip.WorkNo;
					//原票No
					if (AddGrid3.IsVisible) OriginalNoEntry.Text = slip.OriginalNo;
					//摘要欄
					if (AddGrid4.IsVisible) OutlineEditor.Text = slip.Outline;

					// Filling the entries above can raise text changes, so isChange is reset
					// afterwards. Otherwise the page would report changes that the user never
					// made.
					isChange = false;
					HeaderConfirmActivation();
				}
			}
		}
		catch (Exception ex)
		{
			vcHelper.ExceptionHandling(ex);
			CustomerInputActivation();
		}
	}

	/// <summary>追加ボタンの表示設定 </summary>
	private void ButtonRedraw()
	{
		// An add button is shown only while its optional row is hidden.
		AddButton1.IsVisible = !AddGrid1.IsVisible;
		AddButton2.IsVisible = !AddGrid2.IsVisible;
		AddButton3.IsVisible = !AddGrid3.IsVisible;
		AddButton4.IsVisible = !AddGrid4.IsVisible;
	}

	/// <summary>決定ボタン押下時 </summary>
	private void TransitionActivity()
	{
		try
		{
			// Registration steps: footer buttons are locked, and pending customer or receiver text
			// is committed. If that starts a lookup, registration stops and must be pressed again.
			// Changed optional entries are copied into the slip, and the customer/receiver pairing
			// is checked. A slip is then built and the page navigates. Every exception unlocks the
			// buttons and is rethrown to the operation method that reports it.
			TransitionButtonEnabled(false);

			//数値として検索できる場合
			if (CustomerSearch())
			{
				TransitionButtonEnabled(true);
				return;
			}

			//数値として検索できる場合
			if (ReceiverSearch())
			{
				TransitionButtonEnabled(true);
				return;
			}

			//作業No
			if (AddGrid2.IsVisible && slip.WorkNo != WorkNoEntry.Text)
			{
				// If storing the entry text throws, the row is cleared and focused before the
				// exception moves on.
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

			//原票No
			if (AddGrid3.IsVisible && slip.OriginalNo != OriginalNoEntry.Text)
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

			//摘要欄
			if (AddGrid4.IsVisible && slip.Outline != OutlineEditor.Text)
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

			try
			{
				// A failed customer/receiver pairing check sends focus to the customer row before
				// the error is reported.
				CommonFunc.CheckRelatedCustomer(slip.Customer, slip.Receiver);
			}
			catch (Exception)
			{
				CustomerInputActivation();
				throw;
			}

			//ヘッダーヘッド情報をマスタから取得しスリップにセットする
			vmodel.BeepOK();
			ShipmentResultSlip newSlip;
			if (operatingMode == Mode.Normal)
			{
				// Normal mode starts from an initial slip fetched from the server. Edit mode keeps
				// the working slip, so its details are carried over.
				newSlip = ZSAPIAccess.Shipment_ResultGetInitialSlip(vmodel.LoginStatus, ResultInputMethod.Mobile);
			}
			else
			{
				//ヘッダ部を変更するよ
				newSlip = slip;
			}
			newSlip.SlipType = (ShipmentResultSlipType)slipType;

			//出荷先
			if (slip.Customer != null)
			{
				// A customer with neither code nor name leaves the initial slip's customer
				// unchanged. The same rule applies to the receiver and to each empty text field
				// below.
				if ((slip.Customer.Code.CodeValue != "") || (slip.Customer.ShortNameOrCombinedName != ""))
				{
					newSlip.Customer = slip.Customer;
				}
			}

			//直送先
			if (slip.Receiver != null)
			{
				if ((slip.Receiver.Code.CodeValue != "") || (slip.Receiver.ShortNameOrCombinedName != ""))
				{
					newSlip.Receiver = slip.Receiver;
				}
			}

			//作業No
			if (slip.WorkNo != "")
			{
				newSlip.WorkNo = slip.WorkNo;
			}

			//原票No
			if (slip.OriginalNo != "")
			{
				newSlip.OriginalNo = slip.OriginalNo;
			}

			//摘要欄
			if (slip.Outline != "")
			{
				newSlip.Outline = slip.Outline;
			}

			if (operatingMode == Mode.Normal)
			{
				//通常
				vmodel.SlipDict["Q_ShipmentSlip"] = newSlip;
				// Runs when the detail page calls back. It reloads the row visibility from
				// preferences, clears the header and runs the start-up logic again for the next
				// slip. It returns at once while an auto-logout is in progress.
				Action onPageResult = () =>
				{
					if (AutoLogoutManager.IsAutoLogOut) return; //タイムアウト中

					LoadDisplayItems();
					InitDispClear();
					InitActivation();
				};

				// Slip type 2 opens the return detail page, and every other type opens a result
				// page.
				if (slipType == 2)
				{
					//返品登録へ
					Task.Run(() => MainThread.BeginInvokeOnMainThread(async () =>
					{
						var page = new ShipmentReturnPage();
						await Navigation.PushAsync(page, false);
						// The callback is attached only after the push has completed.
						page.OnPageResult = onPageResult;//戻ってきたときの処理を登録
						// Buttons stay locked for one more second after the push and are then
						// unlocked on the main thread.
						await Task.Delay(1000).ContinueWith(_ =>//画面が重い、反応が遅い（２回反応する）のに対応するやっつけ対応
							MainThread.BeginInvokeOnMainThread(
								() => TransitionButtonEnabled(true)
							)
						);
					}));
				}
				else
				{
					//出荷登録へ
					Task.Run(() => MainThread.BeginInvokeOnMainThread(async () =>
					{
						//数量カウントアップの設定がを参照し、表示する画面を決める
						if (
							//設定で決められていて
							vmodel.SystemSettings.QuantityCountUpShipmentResult &&
							//OpeLocationMstで決められている
							CommonFunc.IsEnabledQuantityCountUp(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)
						   )
						{
							var page = new ShipmentResultPage2();
							await Navigation.PushAsync(page, false);
							page.OnPageResult = onPageResult;//戻ってきたときの処理を登録
						}
						else
						{
							var page = new ShipmentResultPage();
							await Navigation.PushAsync(page, false);
							page.OnPageResult = onPageResult;//戻ってきたときの処理を登録
						}

						await Task.Delay(1000).ContinueWith(_ =>//画面が重い、反応が遅い（２回反応する）のに対応するやっつけ対応
							MainThread.BeginInvokeOnMainThread(
								() => TransitionButtonEnabled(true)
							)
						);
					}));
				}
			}
			else
			{
				//ヘッダー部のみ変更
				if (isQuantityCountUp == false)
				{
					//通常
					if (newSlip.Details.Count > 0)
					{
						// The header is sent to the server only when not in count-up mode and the
						// slip already has detail lines. In every case the updated slip is stored
						// for the previous page.
						ZSAPIAccess.Shipment_ResultUpdateHeader_Mobile(vmodel.LoginStatus, newSlip);
					}
				}
				vmodel.SlipDict["Q_ShipmentSlip"] = newSlip;

				// 前画面へ戻る
				Task.Run(() => MainThread.BeginInvokeOnMainThread(() =>
				{
					// Pop and unlock are queued to the main thread, so they run after this method
					// and SaveDisplayItems have finished.
					PopAsync();
					TransitionButtonEnabled(true);
				}));
			}

			// The current row visibility is saved, so the next header for the same slip type opens
			// with the same optional rows.
			SaveDisplayItems();
			vcHelper.IsEnabledNextEvent(true);
		}
		catch (Exception)
		{
			TransitionButtonEnabled(true);
			throw;
		}
	}

	/// <summary>ページをポップする。インスタンスの保存</summary>
	private void PopAsync()
	{
		// Unsubscribing first means function keys and scanner events from the shared model no
		// longer reach this page once it starts closing. The pop is not awaited, so in Edit mode
		// OnPageResult runs while the pop is still in progress.
		vmodel.PropertyChanged -= Vmodel_PropertyChanged;
		vcHelper.ViewUnloaded();
		Navigation.PopAsync(false);
		if (operatingMode == Mode.Edit)
			OnPageResult?.Invoke();//ページが戻る前に任意のメソッドを実行
	}

	/// <summary>表示項目を読み込む</summary>
	private void LoadDisplayItems()
	{
		// Each slip type has its own four preference keys. A missing key counts as false, so all
		// optional rows start hidden until the user adds them.
		if (slipType == 2)
		{
			AddGrid1.IsVisible = Preferences.Get("SettingsDisplayItemShipmentReturnReceiverCode", false) ? true : false;
			AddGrid2.IsVisible = Preferences.Get("SettingsDisplayItemShipmentReturnWorkNo", false) ? true : false;
			AddGrid3.IsVisible = Preferences.Get("SettingsDisplayItemShipmentReturnOriginalNo", false) ? true : false;
			AddGrid4.IsVisible = Preferences.Get("SettingsDisplayItemShipmentReturnOutline", false) ? true : false;
		}
		else
		{
			AddGrid1.IsVisible = Preferences.Get("SettingsDisplayItemShipmentResultReceiverCode", false) ? true : false;
			AddGrid2.IsVisible = Preferences.Get("SettingsDisplayItemShipmentResultWorkNo", false) ? true : false;
			AddGrid3.IsVisible = Preferences.Get("SettingsDisplayItemShipmentResultOriginalNo", false) ? true : false;
			AddGrid4.IsVisible = Preferences.Get("SettingsDisplayItemShipmentResultOutline", false) ? true : false;
		}

		ButtonRedraw();
	}

	/// <summary>表示項目を保存する</summary>
	private void SaveDisplayItems()
	{
		// Writes to the same keys that LoadDisplayItems reads, chosen by the same slip-type rule.
		if (slipType == 2)
		{
			Preferences.Set("SettingsDisplayItemShipmentReturnReceiverCode", AddGrid1.IsVisible);
			Preferences.Set("SettingsDisplayItemShipmentReturnWorkNo", AddGrid2.IsVisible);
			Preferences.Set("SettingsDisplayItemShipmentReturnOriginalNo", AddGrid3.IsVisible);
			Preferences.Set("SettingsDisplayItemShipmentReturnOutline", AddGrid4.IsVisible);
		}
		else
		{
			Preferences.Set("SettingsDisplayItemShipmentResultReceiverCode", AddGrid1.IsVisible);
			Preferences.Set("SettingsDisplayItemShipmentResultWorkNo", AddGrid2.IsVisible);
			Preferences.Set("SettingsDisplayItemShipmentResultOriginalNo", AddGrid3.IsVisible);
			Preferences.Set("SettingsDisplayItemShipmentResultOutline", AddGrid4.IsVisible);
		}
	}
	/// <summary>初期値を読み込む</summary>
	void loadDefaultValues()
	{
		//初期出荷先
		initialCustomerCode = Preferences.Get("InitialCustomerCode", "");
	}


	/// <summary>
	/// Normal builds a new slip and opens a detail page. Edit changes the header of the slip stored
	/// under Q_ShipmentSlip and returns.
	/// </summary>
	public enum Mode {
		Normal, Edit
	}

	private enum PageStatus {
		/// <summary>
		/// As the first member, CustomerInput is also the value pageStatus holds before any
		/// activation method runs.
		/// </summary>
		CustomerInput,
		ReceiverInput,
		WorkNoInput,
		OriginalNoInput,
		OutlineInput,
		/// <summary>
		/// The review state, in which no entry is active.
		/// </summary>
		HeaderConfirm,
	}

	/// <summary>
	/// 現在の入力状態に対応する入力コントロールを取得する
	/// </summary>
	public InputView GetCurrentEntry()
	{
		// Returns null in HeaderConfirm, so every caller checks for null before hiding the
		// keyboard or setting the footer.
		InputView result = null;
		switch (pageStatus)
		{
			case PageStatus.CustomerInput:
				result = CustomerEntry;
				break;
			case PageStatus.ReceiverInput:
				result = ReceiverEntry;
				break;
			case PageStatus.WorkNoInput:
				result = WorkNoEntry;
				break;
			case PageStatus.OriginalNoInput:
				result = OriginalNoEntry;
				break;
			case PageStatus.OutlineInput:
				result = OutlineEditor;
				break;
		}
		return result;
	}

	/// <summary>
	/// スキャナから受信時の対象項目
	/// </summary>
	public ScannerTargetItem GetScannerTargetItem()
	{
		// The scanner target follows the active field. A partner in Code mode targets its code,
		// and any other mode targets its name. HeaderConfirm gives Default.
		ScannerTargetItem result = ScannerTargetItem.Default;
		switch (pageStatus)
		{
			case PageStatus.CustomerInput:
				result = (customerInputMode == PartnerInputMode.Code) ? ScannerTargetItem.Customer : ScannerTargetItem.CustomerName;
				break;
			case PageStatus.ReceiverInput:
				result = (receiverInputMode == PartnerInputMode.Code) ? ScannerTargetItem.Receiver : ScannerTargetItem.ReceiverName;
				break;
			case PageStatus.WorkNoInput:
				result = ScannerTargetItem.ShipmentWorkNo;
				break;
			case PageStatus.OriginalNoInput:
				result = ScannerTargetItem.ShipmentOriginalNo;
				break;
			case PageStatus.OutlineInput:
				result = ScannerTargetItem.Outline;
				break;
		}
		return result;
	}
}
