/*
 * Collects a quantity in steps: items per package, number of boxes, and a loose remainder. It then
 * shows total = per-package × boxes + remainder for confirmation. The private pageStatus field is
 * the state machine. Buttons, label taps, function keys, entry completion and text changes all
 * become element strings passed to PageStatusUpdate, which routes them to the handler for the
 * current state. Each handler validates its input through vcHelper, moves to the next or previous
 * state, and calls EnableControls to swap entries and labels. Confirming stores TotalQuantity and
 * pops the page; AfterDisappearing then runs.
 */
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Common;
using Microsoft.Maui;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;

namespace MelleLix.ZaikoSuite.Maui.Views.InputHelp;

public partial class QuantityInputPage : ContentPage, IBasePage
{
    /// <summary>
    /// Shared helpers: vcHelper handles quantity parsing, scanning, errors and focus, and ps comes
    /// from it for platform styling. vmodel is the singleton view model whose PropertyChanged
    /// carries function keys and key data. isLoaded makes sure the one-time setup in the Loaded
    /// handler runs once.
    /// </summary>
    VCHelper vcHelper;
    PlatformService ps;
    CommonViewModel vmodel;
    bool isLoaded;

    /// <summary>
    /// Default per-package quantity given by the opener. SetUIItems parses it into unitQuantity,
    /// and a value above zero skips the first step.
    /// </summary>
    public string PackagedQuantity { get; set; }
    public string ArticleUnit { get; set; }
    /// <summary>
    /// Result of the page, assigned only when the total is confirmed with EL_Register.
    /// </summary>
    public DataModel.Common.Quantity TotalQuantity { get; set; }

    /// <summary>
    /// Called from OnDisappearing after every disappearance, so the opener can react after the page
    /// is popped.
    /// </summary>
    public Action AfterDisappearing { get; set; } = null;

    /// <summary>
    /// Starting state only. SetUIItems replaces it with the packaged or box step before any input
    /// is handled.
    /// </summary>
    PageStatus pageStatus = PageStatus.BoxQuantityInput;
    /// <summary>
    /// Parsed PackagedQuantity. It decides the first step, what Back does in the first two steps,
    /// and whether the change button can appear.
    /// </summary>
    DataModel.Common.Quantity unitQuantity = 0;

    public QuantityInputPage()
    {
        InitializeComponent();

        // プロパティ変更通知
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;

        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        // Loaded can fire more than once. The completion actions and frame styles are applied on
        // every load, but the setup inside the isLoaded guard runs only on the first.
        Loaded += (_, _) =>
        {
            try
            {
                var entries = new List<Entry>() { PackagedQuantityEntry, BoxQuantityEntry, UnBoundQuantityEntry };
                foreach (var entry in entries)
                {
                    // Pressing the keyboard's done action on any of the three entries acts like
                    // EL_InputCompleted for whichever step is current.
                    ps.SetCompletedAction(entry, () => PageStatusUpdate("EL_InputCompleted"));
                    ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
                }
                ps.SetDrawble(PackagedQuantityDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(BoxQuantityDisplayLabel, DrawbleType.GrayFrameStyle);
                ps.SetDrawble(UnBoundQuantityDisplayLabel, DrawbleType.GrayFrameStyle);

                // The display labels only show finished values and are made unfocusable so taps
                // cannot give them keyboard focus.
                ps.SetUnfocusableEntry(PackagedQuantityDisplayLabel);
                ps.SetUnfocusableEntry(BoxQuantityDisplayLabel);
                ps.SetUnfocusableEntry(UnBoundQuantityDisplayLabel);
                if (!isLoaded)
                {
                    SetUIItems();
                    SetEventHandler();
                    vcHelper.ViewLoaded();

                    isLoaded = true;
                }
            }
            catch (Exception ex)
            {
                // An error during loading is reported, and the page is then closed through
                // PopAsync, which also unsubscribes from the view model.
                vcHelper.ExceptionHandling(ex, () => PopAsync());
            }
        };
    }

    /// <summary>
    /// Routes view-model notifications to this page's actions. F1 means Back, F2 means change the
    /// per-package quantity, and F4 means confirm; each runs only while its footer button is
    /// visible.
    /// </summary>
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // The view model is a shared singleton, so notifications are ignored unless this page is
        // the shell's current page and has finished loading. Otherwise another page's key presses
        // would drive this one.
        if (Application.Current.MainPage is AppShell shell && shell.CurrentPage == this && isLoaded)
        {
            switch (e.PropertyName)
            {
                case "FunctionKey":
                    switch (vmodel.FunctionKey)
                    {
                        case "F1":
                            if (BackButton.IsVisible)
                            {
                                BackButton_Clicked(null, null);
                                // After the action the step may have changed, so the entry is
                                // looked up again, and its keyboard is hidden only if the new
                                // state has an entry.
                                var entry = GetCurrentEntry();
                                if (entry == null) return;
                                entry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F2":
                            if (PackagedQuantityChangeButton.IsVisible)
                            {
                                PackagedQuantityChangeButton_Clicked(null, null);
                                var entry = GetCurrentEntry();
                                if (entry == null) return;
                                entry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F4":
                            if (ConfirmButton.IsVisible)
                            {
                                ConfirmButton_Clicked(null, null);
                                var entry = GetCurrentEntry();
                                if (entry == null) return;
                                entry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                    }
                    break;
                case "ReceivedKeyData":
                    // Raw key data goes to vcHelper, while CompletedKeyData is handled like
                    // pressing done on the current entry.
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;
                case "CompletedKeyData":
                    PageStatusUpdate("EL_InputCompleted");
                    break;
            }
        }
    }

    /// <summary>
    /// Called once from the first Loaded event. Attaching these handlers again on a later load
    /// would make each tap or text change fire twice.
    /// </summary>
    void SetEventHandler()
    {
        var entries = new List<Entry>() { PackagedQuantityEntry, BoxQuantityEntry, UnBoundQuantityEntry };
        foreach (var entry in entries)
        {
            entry.TextChanged += (sender, e) =>
            {
                // vcHelper.isPageStatusUpdate is true while PageStatusUpdate runs. Text set by the
                // code inside a step, such as clearing an entry, therefore does not start a nested
                // EL_TextChange update.
                if (!vcHelper.isPageStatusUpdate) PageStatusUpdate("EL_TextChange");
            };
        }

        PackagedQuantityScanImageButton.Clicked += ScanButton_Clicked;
        BoxQuantityScanImageButton.Clicked += ScanButton_Clicked;
        UnBoundQuantityScanImageButton.Clicked += ScanButton_Clicked;

        BackButton.Clicked += BackButton_Clicked;
        PackagedQuantityChangeButton.Clicked += PackagedQuantityChangeButton_Clicked;
        ConfirmButton.Clicked += ConfirmButton_Clicked;

        #region [タップジェスチャー対応]

        // The labels under the footer buttons get the same click handlers, so tapping the caption
        // works like tapping the button.
        var gestureBack = new TapGestureRecognizer();
        gestureBack.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(gestureBack);

        var gestureChange = new TapGestureRecognizer();
        gestureChange.Tapped += PackagedQuantityChangeButton_Clicked;
        PackagedQuantityChangeLabel.GestureRecognizers.Add(gestureChange);

        var gestureConfirm = new TapGestureRecognizer();
        gestureConfirm.Tapped += ConfirmButton_Clicked;
        ConfirmLabel.GestureRecognizers.Add(gestureConfirm);

        // Taps on the header close the keyboard, and a tap near the visible scan button also
        // starts a scan.
        var gesture = new TapGestureRecognizer();
        gesture.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(gesture);

        #endregion
    }

    /// <summary>
    /// The tap point is measured relative to the current step's detail grid and tested against the
    /// scan button's bounds grown by a margin on every side. For example, a 40×40 button at (200,
    /// 10) with a margin of 8 accepts taps inside the rectangle from (192, 2), 56 wide and 56 high.
    /// In TotalQuantityConfirm no grid is chosen, so the tap only closes the keyboard.
    /// </summary>
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        // キーボードを閉じる
        var entry = GetCurrentEntry();
        entry?.HideSoftInputAsync(CancellationToken.None);

        // スキャンボタン位置の取得
        Grid detailGrid = null;
        Border scnaButton = null;
        switch (pageStatus)
        {
            case PageStatus.PackagedQuantityInput:
                detailGrid = DetailGrid1;
                scnaButton = PackagedQuantityScanButton;
                break;
            case PageStatus.BoxQuantityInput:
                detailGrid = DetailGrid2;
                scnaButton = BoxQuantityScanButton;
                break;
            case PageStatus.UnBoundQuantityInput:
                detailGrid = DetailGrid3;
                scnaButton = UnBoundQuantityScanButton;
                break;
        }

        if (detailGrid != null && scnaButton != null)
        {
            var margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            var position = e.GetPosition(detailGrid);
            Rect? buttonRect = null;
            // A hidden scan button gives no rectangle, so the HasValue check below skips the scan.
            if (scnaButton.IsVisible)
            {
                buttonRect = new Rect(scnaButton.Bounds.X - margin, scnaButton.Bounds.Y - margin, scnaButton.Width + (margin * 2), scnaButton.Height + (margin * 2));
            }

            if (position.HasValue && buttonRect.HasValue)
            {
                if (buttonRect.Value.Contains(position.Value.X, position.Value.Y))
                {
                    ScanButton_Clicked(sender, e);
                }
            }
        }
    }

    /// <summary>
    /// Switches to the per-package step. The selection is cleared before the cursor moves to 0,
    /// then the whole text is selected so the next keystroke replaces the previous value.
    /// </summary>
    private void PackagedQuantityInputActivation()
    {
        pageStatus = PageStatus.PackagedQuantityInput;
        EnableControls(pageStatus);

        PackagedQuantityEntry.SelectionLength = 0;
        PackagedQuantityEntry.CursorPosition = 0;
        PackagedQuantityEntry.SelectionLength = PackagedQuantityEntry.Text.Length;
        vcHelper.QuantitySetFocus(PackagedQuantityEntry);
    }

    private void BoxQuantityInputActivation()
    {
        pageStatus = PageStatus.BoxQuantityInput;
        EnableControls(pageStatus);

        BoxQuantityEntry.SelectionLength = 0;
        BoxQuantityEntry.CursorPosition = 0;
        BoxQuantityEntry.SelectionLength = BoxQuantityEntry.Text.Length;
        vcHelper.QuantitySetFocus(BoxQuantityEntry);
    }

    private void UnboundQuantityInputActivation()
    {
        pageStatus = PageStatus.UnBoundQuantityInput;
        EnableControls(pageStatus);

        UnBoundQuantityEntry.SelectionLength = 0;
        UnBoundQuantityEntry.CursorPosition = 0;
        UnBoundQuantityEntry.SelectionLength = UnBoundQuantityEntry.Text.Length;
        vcHelper.QuantitySetFocus(UnBoundQuantityEntry);
    }

    /// <summary>
    /// The last step has no entry, so the keyboard is hidden on the remainder entry that was just
    /// left.
    /// </summary>
    void TotalQuantityConfirmActivation()
    {
        UnBoundQuantityEntry.HideSoftInputAsync(CancellationToken.None);
        pageStatus = PageStatus.TotalQuantityConfirm;
        EnableControls(pageStatus);
    }

    /// <summary>
    /// Sets visibility for the given state. Only the active step shows an editable entry, and the
    /// other steps show their read-only labels. The four footer slots map to function keys F1, F2,
    /// F3 and F4, matching the back colours set in SetUIItems for positions 1, 2 and 4.
    /// </summary>
    private void EnableControls(PageStatus status)
    {
        const FooterMenuType back = FooterMenuType.Back;
        const FooterMenuType change = FooterMenuType.PackagedQuantityChange;
        const FooterMenuType fix = FooterMenuType.Fix;
        const FooterMenuType space = FooterMenuType.Space;

        // When ScanButtonOffQuantity is true, every scan button stays hidden. Otherwise only the
        // active step's scan button is shown.
        if (vmodel.ScanButtonOffQuantity == true)
        {
            PackagedQuantityScanButton.IsVisible = BoxQuantityScanButton.IsVisible = UnBoundQuantityScanButton.IsVisible = false;
        }
        else
        {
            PackagedQuantityScanButton.IsVisible = status == PageStatus.PackagedQuantityInput;
            BoxQuantityScanButton.IsVisible = status == PageStatus.BoxQuantityInput;
            UnBoundQuantityScanButton.IsVisible = status == PageStatus.UnBoundQuantityInput;
        }

        PackagedQuantityEntry.IsVisible = status == PageStatus.PackagedQuantityInput;
        PackagedQuantityDisplayLabel.IsVisible = status != PageStatus.PackagedQuantityInput;
        BoxQuantityEntry.IsVisible = status == PageStatus.BoxQuantityInput;
        BoxQuantityDisplayLabel.IsVisible = status != PageStatus.BoxQuantityInput;
        UnBoundQuantityEntry.IsVisible = status == PageStatus.UnBoundQuantityInput;
        UnBoundQuantityDisplayLabel.IsVisible = status != PageStatus.UnBoundQuantityInput;
        // Only the box and remainder labels are copied here. The per-package label is written
        // directly when that value is accepted or prefilled.
        BoxQuantityDisplayLabel.Text = BoxQuantityEntry.Text;
        UnBoundQuantityDisplayLabel.Text = UnBoundQuantityEntry.Text;
        // The change button is offered only in the box step, and only when a per-package quantity
        // was given at open.
        if (unitQuantity > 0)
        {
            PackagedQuantityChangeButton.IsVisible = status == PageStatus.BoxQuantityInput;
            PackagedQuantityChangeLabel.IsVisible = status == PageStatus.BoxQuantityInput;
        }
        else
        {
            PackagedQuantityChangeButton.IsVisible = false;
            PackagedQuantityChangeLabel.IsVisible = false;
        }

        ConfirmButton.IsVisible = status == PageStatus.TotalQuantityConfirm;
        ConfirmLabel.IsVisible = status == PageStatus.TotalQuantityConfirm;

        // No entry exists in TotalQuantityConfirm, so the keyboard footer is not updated in that
        // state.
        var entry = GetCurrentEntry();
        if (entry != null)
        {
            ps.SetFooterManu(entry,
                BackButton.IsVisible ? back : FooterMenuType.Space
                , PackagedQuantityChangeButton.IsVisible ? change : FooterMenuType.Space
                , space
                , ConfirmButton.IsVisible ? fix : FooterMenuType.Space);
        }

    }

    /// <summary>
    /// 現在の状態から入力エントリーを取得する
    /// </summary>
    /// <returns></returns>
    public Microsoft.Maui.Controls.InputView GetCurrentEntry()
    {
        InputView entry = null;
        // Returns null for TotalQuantityConfirm, and callers check for that before hiding the
        // keyboard.
        switch (pageStatus)
        {
            case PageStatus.PackagedQuantityInput:
                entry = PackagedQuantityEntry;
                break;
            case PageStatus.BoxQuantityInput:
                entry = BoxQuantityEntry;
                break;
            case PageStatus.UnBoundQuantityInput:
                entry = UnBoundQuantityEntry;
                break;
        }
        return entry;
    }

    /// <summary>
    /// The scanner treats the scan as a quantity in any of the three input steps, and as Default
    /// while the total is being confirmed.
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        var target = ScannerTargetItem.Default;

        switch (pageStatus)
        {
            case PageStatus.PackagedQuantityInput:
            case PageStatus.BoxQuantityInput:
            case PageStatus.UnBoundQuantityInput:
                target = ScannerTargetItem.Quantity;
                break;
        }
        return target;
    }

    /// <summary>
    /// Validates the per-package value. An empty entry, or a value that vcHelper.QuantityInput
    /// leaves at 0 (including when its callback never runs), raises an error with a message.
    /// </summary>
    private void PackagedQuantityInputProcess(string inputData, string bartype)
    {
        try
        {
            if (string.IsNullOrEmpty(inputData)) throw new Exception(ItemName.Instance[Items.Quantity] + "を入力してください");

            DataModel.Common.Quantity inQty = 0;
            // QuantityInput returns its result only through the callback, so inQty stays 0 if the
            // callback is not called.
            vcHelper.QuantityInput(inputData, bartype, (qty) =>
            {
                inQty = qty;
            });

            if (inQty == 0) throw new Exception(ItemName.Instance[Items.Quantity] + "を入力してください");

            PackagedQuantityDisplayLabel.Text = PackagedQuantityEntry.Text = inQty.ToString();

            // The success beep sounds only when vcHelper.scanned is false.
            if (vcHelper.scanned == false) vmodel.BeepOK();

            BoxQuantityInputActivation();
        }
        catch (Exception ex)
        {
            PackagedQuantityEntry.Text = "";
            // On failure the entry is cleared, and vcHelper.ExceptionHandling receives the
            // activation method so it can return focus to this step.
            vcHelper.ExceptionHandling(ex, PackagedQuantityInputActivation);
        }
    }

    /// <summary>
    /// Same validation as the per-package step, applied to the number of boxes. On success it moves
    /// on to the remainder step.
    /// </summary>
    private void BoxQuantityInputProcess(string inputData, string bartype)
    {
        try
        {
            if (string.IsNullOrEmpty(inputData)) throw new Exception(ItemName.Instance[Items.PackagedQuantity] + "を入力してください");

            DataModel.Common.Quantity inQty = 0;
            vcHelper.QuantityInput(inputData, bartype, (qty) =>
            {
                inQty = qty;
            });

            if (inQty == 0) throw new Exception(ItemName.Instance[Items.PackagedQuantity] + "を入力してください");

            BoxQuantityDisplayLabel.Text = BoxQuantityEntry.Text = inQty.ToString();

            if (vcHelper.scanned == false) vmodel.BeepOK();

            UnboundQuantityInputActivation();
        }
        catch (Exception ex)
        {
            BoxQuantityEntry.Text = "";
            vcHelper.ExceptionHandling(ex, BoxQuantityInputActivation);
        }
    }

    // ページ区分
    enum PageStatus
    {
        /// <summary>
        /// States in the order they are normally visited. PackagedQuantityInput is skipped at start
        /// when unitQuantity is above zero.
        /// </summary>
        PackagedQuantityInput,
        BoxQuantityInput,
        UnBoundQuantityInput,
        TotalQuantityConfirm,
    }

    /// <summary>
    /// 端数数量の入力処理
    /// </summary>
    /// <param name="inputData"></param>
    /// <param name="bartype"></param>
    private void UnBoundQuantityInputProcess(string inputData, string bartype)
    {
        try
        {
            // Unlike the first two steps, an empty remainder is accepted as 0 and a zero result is
            // not rejected.
            Quantity unBoundQty = 0;

            if(!string.IsNullOrEmpty(inputData))
                vcHelper.QuantityInput(inputData, bartype, qty => unBoundQty = qty);

            UnBoundQuantityDisplayLabel.Text = UnBoundQuantityEntry.Text = unBoundQty.ToString();

            // The per-package value is read from its display label and the box count from its
            // entry; both hold values accepted in earlier steps. For example, 12 per box × 3 boxes
            // + 5 loose gives 41.
            Quantity total = vcHelper.DecimalParse(PackagedQuantityDisplayLabel.Text) * vcHelper.DecimalParse(BoxQuantityEntry.Text) +
                vcHelper.DecimalParse(UnBoundQuantityEntry.Text);

            TotalQuantityDisplayLabel.Text = total.ToString();

            if (!vcHelper.scanned)
                vmodel.BeepOK();

            TotalQuantityConfirmActivation();
        }
        catch (Exception exc)
        {
            UnBoundQuantityEntry.Text = "";

            // A parse failure clears only the remainder entry and keeps the earlier two values.
            vcHelper.ExceptionHandling(exc, UnboundQuantityInputActivation);
        }

        return;
    }

    /// <summary>
    /// 入力中に発生する指定された状態をエミュレート
    /// </summary>
    /// <param name="element"></param>
    public void PageStatusUpdate(string element = "")
    {
        try
        {
            // This flag is raised for the whole dispatch and cleared in finally, even when a step
            // throws. If it stayed set, text-change updates would stop for good.
            vcHelper.isPageStatusUpdate = true;

            // 基本数量入力中のイベント処理
            if (pageStatus == PageStatus.PackagedQuantityInput)
                PackagedQuantityInputOperation(element);

            // 梱包数量入力中のイベント処理
            else if (pageStatus == PageStatus.BoxQuantityInput)
                BoxQuantityInputOperation(element);

            // 端数数量入力中のイベント処理
            else if (pageStatus == PageStatus.UnBoundQuantityInput)
                UnBoundQuantityInputOperation(element);

            // 合計数量確認中のイベント処理
            else if (pageStatus == PageStatus.TotalQuantityConfirm)
                QuantityConfirmOperation(element);
        }
        catch (Exception exc)
        {
            // Errors not already handled inside a step are reported here without changing state.
            vcHelper.ExceptionHandling(exc);
        }
        finally
        {
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// 基本数量入力中のイベント処理
    /// </summary>
    /// <param name="element"></param>
    void PackagedQuantityInputOperation(string? element)
    {
        // 数量テキスト変更
        if (element == "EL_TextChange")
        {
            if (vmodel.ScanButtonOffQuantity == true)
                return;

            // While typing, the scan button is shown only when the entry is empty, unless scan
            // buttons are switched off.
            PackagedQuantityScanButton.IsVisible = PackagedQuantityEntry.Text == "";
        }

        // 基本数量スキャン
        else if (element == "EL_InputScan")
        {
            PackagedQuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
        }

        // 数量入力完了
        else if (element == "EL_InputCompleted")
        {
            PackagedQuantityInputProcess(PackagedQuantityEntry.Text, "");
        }

        // 戻る
        else if (element == "EL_Back")
        {

            // Back from the per-package step closes the page when this was the first step (no
            // preset value). Otherwise it returns to the box step that came first.
            if (unitQuantity == 0)
            {
                PopAsync();
                return;
            }
            BoxQuantityInputActivation();
        }
    }

    /// <summary>
    /// 梱包数量入力中のイベント処理
    /// </summary>
    /// <param name="element"></param>
    void BoxQuantityInputOperation(string? element)
    {
        // Completion in this step is ignored when vcHelper.IsEnabledNextEvent returns false.
        if (element == "EL_InputCompleted" && vcHelper.IsEnabledNextEvent() == false)
            return;

        // 数量テキスト変更
        if (element == "EL_TextChange")
        {
            if (vmodel.ScanButtonOffQuantity == true)
                return;

            BoxQuantityScanButton.IsVisible = BoxQuantityEntry.Text == "";
        }

        // 梱包数量スキャン
        else if (element == "EL_InputScan")
        {
            BoxQuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
        }

        // 入力補助
        else if (element == "EL_Assist")
        {
            // Assist reopens the per-package step to change it. The box count is cleared because
            // it must be entered again for the new per-package value.
            BoxQuantityEntry.Text = "";

            PackagedQuantityInputActivation();

            PackagedQuantityEntry.CursorPosition = 0;
            PackagedQuantityEntry.SelectionLength = PackagedQuantityEntry.Text.Length;
        }

        // 数量入力完了
        else if (element == "EL_InputCompleted")
        {
            BoxQuantityInputProcess(BoxQuantityEntry.Text, "");
        }

        // 戻る
        else if (element == "EL_Back")
        {
            // With no preset value, Back clears both values and returns to the per-package step.
            // With a preset, the box step was first, so Back closes the page.
            if (unitQuantity == 0)
            {
                // 数量をクリアする
                BoxQuantityEntry.Text = "";
                PackagedQuantityEntry.Text = "";

                // 入数数量フォーカスへ移行
                PackagedQuantityInputActivation();
            }
            else
            {
                PopAsync();
            }
        }
    }

    /// <summary>
    /// 端数数量入力中のイベント処理
    /// </summary>
    /// <param name="element"></param>
    void UnBoundQuantityInputOperation(string? element)
    {
        if (element == "EL_InputCompleted" && vcHelper.IsEnabledNextEvent() == false)
            return;

        // 数量テキスト変更
        if (element == "EL_TextChange")
        {
            if (vmodel.ScanButtonOffQuantity == true)
                return;

            UnBoundQuantityScanButton.IsVisible = UnBoundQuantityEntry.Text == "";
        }

        // 端数数量スキャン
        else if (element == "EL_InputScan")
        {
            UnBoundQuantityInputProcess(vcHelper.scanData, vcHelper.barcodeType);
        }

        // 数量入力完了
        else if (element == "EL_InputCompleted")
        {
            UnBoundQuantityInputProcess(UnBoundQuantityEntry.Text, "");
        }

        // 戻る
        else if (element == "EL_Back")
        {
            // 端数数量をクリアする
            UnBoundQuantityEntry.Text = "";

            // 梱包数量をクリアする
            BoxQuantityEntry.Text = "";
            // Back from the remainder clears both the remainder and the box count, so the box step
            // starts empty.
            BoxQuantityInputActivation();
        }
    }

    /// <summary>
    /// 合計数量確認中のイベント処理
    /// </summary>
    /// <param name="element"></param>
    void QuantityConfirmOperation(string? element)
    {
        // Registration is ignored when vcHelper.IsEnabledNextEvent returns false.
        if (element == "EL_Register" && vcHelper.IsEnabledNextEvent() == false)
            return;

        if (element == "EL_Back")
        {
            // Back from confirmation clears the remainder and total and re-enters the remainder
            // step. The per-package and box values are kept.
            UnBoundQuantityEntry.Text = "";
            TotalQuantityDisplayLabel.Text = "";

            UnboundQuantityInputActivation();
        }
        else if (element == "EL_Register")
        {
            vmodel.BeepOK();
            // The total label holds the text written by UnBoundQuantityInputProcess. It is parsed
            // as a decimal and cast to Quantity before the page closes.
            TotalQuantity = (Quantity)decimal.Parse(TotalQuantityDisplayLabel.Text);

            PopAsync();
        }
    }

    /// <summary>
    /// Returning true consumes the hardware back key, so the page can only be left through the
    /// EL_Back and EL_Register flows, which unsubscribe first.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // バックキー無効
        return true;
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    private void PackagedQuantityChangeButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Assist");
    }

    private void ConfirmButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Register");
    }

    /// <summary>
    /// Hides the keyboard of the current entry, if any, before vcHelper opens the scanner page.
    /// </summary>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        var currentEntry = GetCurrentEntry();

        if (currentEntry != null)
            _ = currentEntry.HideSoftInputAsync(CancellationToken.None);

        vcHelper.ShowScannerPage();
    }

    private void SetUIItems()
    {
        TitleLabel.Text = "数量詳細入力";

        // 基本数量
        unitQuantity = vcHelper.DecimalParse(PackagedQuantity);

        // Only a positive preset fills the per-package entry and label. A preset of zero or one
        // that does not parse leaves them unfilled.
        if (unitQuantity > 0)
        {
            PackagedQuantityEntry.Text = PackagedQuantityDisplayLabel.Text = PackagedQuantity;
        }

        // 各入力欄ラベル
        PackagedQuantityTitleLabel.Text = ItemName.Instance[Items.PackagedQuantity];
        BoxQuantityTitleLabel.Text = ItemName.Instance[Items.BoxQuantity];
        UnBoundQuantityTitleLabel.Text = ItemName.Instance[Items.UnBoundQuantity];

        // 各入力欄ラベル（Entryのプレイスホルダー）
        PackagedQuantityEntry.Placeholder = ItemName.Instance[Items.Hint_PackagedQuantity];
        BoxQuantityEntry.Placeholder = ItemName.Instance[Items.Hint_BoxQuantity];
        UnBoundQuantityEntry.Placeholder = ItemName.Instance[Items.Hint_UnBoundQuantity];

        ArticleUnitLabel.Text = ArticleUnit;
        ArticleUnitLabel2.Text = ArticleUnit;
        ArticleUnitLabel3.Text = ArticleUnit;
        // Unit names are truncated to one line so a long unit cannot push the quantity column out
        // of place.
        ArticleUnitLabel.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel.MaxLines = 1;
        ArticleUnitLabel2.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel2.MaxLines = 1;
        ArticleUnitLabel3.LineBreakMode = LineBreakMode.TailTruncation;
        ArticleUnitLabel3.MaxLines = 1;

        // Position numbers match the footer slots used in EnableControls: back 1, change 2,
        // confirm 4.
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        vcHelper.SetFooterMenuBackColor(PackagedQuantityChangeButton, PackagedQuantityChangeLabel, 2);
        vcHelper.SetFooterMenuBackColor(ConfirmButton, ConfirmLabel, 4);

        vcHelper.SetQuantityAndUnitColumn(DetailGrid1);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid2);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid3);
        vcHelper.SetQuantityAndUnitColumn(DetailGrid4);

        ps.SetQuantityKeyboard(PackagedQuantityEntry);
        ps.SetQuantityKeyboard(BoxQuantityEntry);
        ps.SetQuantityKeyboard(UnBoundQuantityEntry);

        // Picks the first step. Without a preset value the per-package step comes first; otherwise
        // input starts at the box count.
        if (unitQuantity == 0)
        {
            // 入数数量フォーカスへ移行
            PackagedQuantityInputActivation();
        }
        else
        {
            BoxQuantityInputActivation();
        }
    }
    
    /// <summary>
    /// Every exit route passes through here. It detaches from the singleton view model first, so
    /// this page stops reacting to its notifications, then tells vcHelper the view is unloaded and
    /// pops without animation. The pop is not awaited.
    /// </summary>
    private void PopAsync()
    {
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;

        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        // Runs on every disappearance, including any that happen while the page is still on the
        // stack.
        AfterDisappearing?.Invoke();
    }
}
