/*
 * Drives the header step of arrival and arrival-return entry. The user fills in the supplier and,
 * if shown, a work number, an original number and an outline, one at a time; the header then goes
 * to a detail page or back into an existing slip. The pageStatus field selects the active field.
 * Keyboard completion, text changes, footer buttons, function keys and label taps become element
 * strings such as EL_Skip, which PageStatusUpdate routes to that state's operation method; it
 * calls an input process method and then NextActivation to move to the next visible field or to
 * HeaderConfirm. Which optional fields show is read from Preferences on load and saved when the
 * header is confirmed, and TransitionActivity stores the built slip in the shared view model under
 * Q_ArrivalSlip.
 */
using System.ComponentModel;
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.Master;
using Microsoft.Maui.Controls.Shapes;
using System.Threading.Tasks;
using System.Timers;
using System.Diagnostics;
using MelleLix.ZaikoSuite.DataModel.Code;
using CommunityToolkit.Maui.Alerts;
using FFImageLoading.Maui;
using Microsoft.Maui.Devices;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using Android.Media;
using Microsoft.Maui.ApplicationModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalHeaderPage : ContentPage , IBasePage
{
    #region フィールド宣言
    /// <summary>
    /// Helper built around this page. It supplies the platform service and handles key input, the
    /// scanner page, warning dialogs, exception display and the guard used by IsEnabledNextEvent.
    /// </summary>
    VCHelper vcHelper;
    /// <summary>
    /// Taken from vcHelper.PService in the constructor. Used for entry styling, completion actions,
    /// focus, unfocusable labels and the footer layout passed with the active entry.
    /// </summary>
    MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods.PlatformService ps;
    /// <summary>
    /// Shared singleton view model. It is subscribed to in the constructor and unsubscribed in
    /// PopAsync. Through MasterListOfDict and SlipDict it also carries supplier candidates and the
    /// slip between pages.
    /// </summary>
    private CommonViewModel vmodel;
    /// <summary>
    /// False until the first Loaded pass finishes all setup. Until then Vmodel_PropertyChanged
    /// ignores every notification, and later Loaded passes only redraw the controls.
    /// </summary>
    private bool isLoaded;

    /// <summary>
    /// 動作モード（通常、変更）
    /// </summary>
    public enum Mode
    {
        /// <summary>
        /// Normal starts a new slip and pushes a detail page on confirm. The Back footer then reads
        /// "メニュー" and the guidance label is shown.
        /// </summary>
        Normal,
        /// <summary>
        /// Edit corrects the header of the slip found in SlipDict["Q_ArrivalSlip"], writes it back
        /// on confirm and pops the page. On leaving it invokes OnPageResult.
        /// </summary>
        Edit
    }
    /// <summary>
    /// Fixed by the constructor. SetUIItems, InitActivation, TransitionActivity and PopAsync branch
    /// on it.
    /// </summary>
    private Mode operatingMode;

    /// <summary>
    /// 入荷 or 入荷返品
    /// </summary>
    int slipType;

    /// <summary>
    /// コードと名称の入力モード
    /// </summary>
    PartnerInputMode supplierInputMode;

    /// <summary>
    /// 入力画面状態
    /// </summary>
    public enum PageStatus
    {
        SupplierInput, // 納入者入力
        WorkNoInput, // 作業番号入力
        OriginalNoInput, // 自社番号入力
        OutlineInput, // 説明入力
        /// <summary>
        /// No field is active in this state, so GetCurrentEntry returns null and no footer layout
        /// is passed to the platform service.
        /// </summary>
        HeaderConfirm
    }
    /// <summary>
    /// Starts at SupplierInput, the enum default. It only changes in the *Activation methods, each
    /// of which calls EnableControls right after.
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
    /// Callback run by PopAsync, and only in Edit mode, after this page has been popped.
    /// </summary>
    public Action OnPageResult { get; set; }

    /// <summary>
    /// Filled from Preferences by loadDefaultValues. When it is not empty in Normal mode,
    /// InitActivation checks it against the API and enters it as the supplier without a beep.
    /// </summary>
    private string initialSupplierCode = "";
    /// <summary>
    /// Last accepted supplier code. With the name and registered-name backups below it, either code
    /// and name are set (Code or Name mode) or only the registered name is set (NameRegist mode).
    /// SupplierSearch uses these to detect edited text, and DispSupplier uses them for the
    /// placeholder.
    /// </summary>
    private string supplierCode_BAK = "";
    private string supplierName_BAK = "";
    private string supplierRegist_BAK = "";
    /// <summary>
    /// Text for the Back footer label. SetUIItems sets it from the mode, and EnableControls
    /// reapplies it on every redraw.
    /// </summary>
    private string backTextName = "メニュー";
    /// <summary>
    /// Working header for the page. InitDispClear replaces it with a fresh slip, and Edit mode
    /// replaces it with a clone of the shared slip.
    /// </summary>
    private ArrivalResultSlip slip = new ArrivalResultSlip();
    #endregion

    #region 初期化
    /// <summary>
    /// type is 1 for arrival results and 2 for arrival returns. isCountUp only matters in Edit
    /// mode, where true skips the server header update.
    /// </summary>
    public ArrivalHeaderPage(int type, Mode mode, bool isCountUp = false)
    {
        // Must run before anything else, because every named control used below comes from the
        // XAML.
        InitializeComponent();

        // The handler and binding are attached here, before Loaded. Notifications that arrive
        // early are still dropped by the isLoaded check.
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        
        //共通処理（データセット埋め込みに必要なものもあるため、Loaded前に設定）
        vcHelper = new VCHelper(this);
        // vcHelper has to exist first, because the platform service is taken from it.
        ps = vcHelper.PService;
        slipType = type;
        operatingMode = mode;
        isQuantityCountUp = isCountUp;

        // InitializeComponent()以降でBaseControlにイベント追加する
        Loaded += (_, _) =>
        {
            try
            {
                // Only the three single-line entries get a completion action. OutlineEditor is an
                // Editor and gets only the frame style below; its Enter key is handled in
                // OutlineEditor_TextChanged.
                var enrtyList = new List<Entry>
                {
                    SupplierEntry,
                    WorkNoEntry,
                    OriginalNoEntry,
                };

                // Runs on every Loaded, including returns from a pushed page. Each entry's
                // completion is wired to PageStatusUpdate with EL_InputCompleted.
                foreach(var enrty in enrtyList)
                {
                    ps.SetCompletedAction(enrty, () =>
                    {
                        PageStatusUpdate("EL_InputCompleted");
                    });
                    ps.SetDrawble(enrty, DrawbleType.EntryFrameStyle);
                }
                ps.SetDrawble(this.OutlineEditor, DrawbleType.EntryFrameStyle);
                ps.SetDrawble(this.SupplierDisplayLabel, DrawbleType.BlueFrameStyle);
                ps.SetDrawble(this.WorkNoDisplayLabel, DrawbleType.BlueFrameStyle);
                ps.SetDrawble(this.OriginalNoDisplayLabel, DrawbleType.BlueFrameStyle);
                ps.SetDrawble(this.OutlineDisplayLabel, DrawbleType.BlueFrameStyle);

                // The display labels stand in for the entries while a field is inactive. Making
                // them unfocusable keeps key focus on the active entry, and taps on them are
                // handled by the gesture recognizers added in SetEventHandler.
                ps.SetUnfocusableEntry(this.SupplierDisplayLabel);
                ps.SetUnfocusableEntry(this.WorkNoDisplayLabel);
                ps.SetUnfocusableEntry(this.OriginalNoDisplayLabel);
                ps.SetUnfocusableEntry(this.OutlineDisplayLabel);

                // SetUIItems must come before the width calculation, because the widths are
                // computed from the Add button texts it sets. loadDefaultValues must come before
                // InitActivation, which reads initialSupplierCode.
                if (!isLoaded)
                {//初回のみ

                    //画面項目埋め込み、UIリソース文字列の挿入など
                    SetUIItems();

                    //イベントハンドラ登録
                    SetEventHandler();

                    //入力キー制御
                    vcHelper.ViewLoaded();

                    // 追加ボタン用グリッドの幅
                    AddGridLayout.WidthRequest = this.Window.Width - 8;

                    // Worked example: with TextSize_Medium 14 and Text_Padding_Horizontal 8,
                    // txt_size_def is 16 and btn_padding is 16. minsize is then 16+24+5+1 = 46, so
                    // a four-character button text gets 4*16+46 = 110.
                    int txt_size_def = (int)vmodel.GetResourceDictionaryStyles("TextSize_Medium") + 2;
                    int btn_padding = 2 * (int)vmodel.GetResourceDictionaryStyles("Text_Padding_Horizontal");
                    // The fixed 24, 5 and 1 are added to every button regardless of its text.
                    int minsize = btn_padding + 24 + 5 + 1;
                    int tcalc1 = AddButton1.Text.Length * txt_size_def + minsize;
                    int tcalc2 = AddButton2.Text.Length * txt_size_def + minsize;
                    int tcalc3 = AddButton3.Text.Length * txt_size_def + minsize;

                    // ボタンの幅設定
                    AddButton1.WidthRequest = tcalc1;
                    AddButton2.WidthRequest = tcalc2;
                    AddButton3.WidthRequest = tcalc3;

                    //表示初期設定
                    loadDefaultValues();

                    //先頭画面グレーアウト
                    InitActivation();

                    // Set last, so a failed setup pass does not mark the page as loaded.
                    isLoaded = true;

                }
                else
                {
                    // On a later Loaded, such as after returning from the detail page, only the
                    // visibility and labels are redrawn for the state the page was left in.
                    EnableControls(pageStatus);
                }
            }
            catch (Exception ex)
            {
                //標準例外処理→BrowserBackしないメソッドを指定
                vcHelper.ExceptionHandling(ex, () =>
                {
                    // Any setup failure closes the page. PopAsync also detaches the view model
                    // handler.
                    PopAsync();
                });
            }
        };
    }

    /// <summary>
    /// 全体ViewModelの更新を契機に実行する処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // The view model is a singleton shared by every page, so each page receives every
        // notification. Only the shell's current page, once loaded, acts on one.
        AppShell? contentPage = (Application.Current.MainPage as AppShell);

        //現在表示中のページのみ処理する
        if(contentPage != null && contentPage.CurrentPage == this && isLoaded)
        {
            switch (e.PropertyName)
            {
                case "FunctionKey":
                    // F1 to F4 act like taps on Back, Switch, Skip and Fix, but only while that
                    // footer button is visible. The soft keyboard of the then-current entry is
                    // hidden afterwards.
                    switch (vmodel.FunctionKey)
                    {
                        case "F1":
                            if (BackButton.IsVisible)
                            {
                                // The click handlers ignore sender and e, so passing null is
                                // enough here.
                                BackButton_Clicked(null, null);
                                var entry = GetCurrentEntry();
                                if (entry != null) entry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F2":
                            if (SwitchButton.IsVisible)
                            {
                                SwitchButton_Clicked(null, null);
                                var entry = GetCurrentEntry();
                                if (entry != null) entry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F3":
                            if (SkipButton.IsVisible)
                            {
                                SkipButton_Clicked(null, null);
                                var entry = GetCurrentEntry();
                                if (entry != null) entry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                        case "F4":
                            if (FixButton.IsVisible)
                            {
                                FixButton_Clicked(null, null);
                                var entry = GetCurrentEntry();
                                if (entry != null) entry.HideSoftInputAsync(CancellationToken.None);
                            }
                            break;
                    }
                    break;
                case "ReceivedKeyData":
                    // Raw key data is handed to the helper. Scanned input presumably comes back
                    // into the page through PageStatusUpdate, which is public.
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;
                case "CompletedKeyData":
                    // A completion signal from the view model is treated exactly like the Enter
                    // key on the active entry.
                    PageStatusUpdate("EL_InputCompleted");
                    break;
            }
        }
    }

    /// <summary>
    /// 現在の入力状態に対応する入力コントロールを取得する
    /// </summary>
    /// <returns></returns>
    public InputView? GetCurrentEntry()
    {
        // Returns null in HeaderConfirm. Every caller checks for null before hiding the keyboard
        // or passing the entry to the platform service.
        InputView? result = null;

        switch (pageStatus)
        {
            case PageStatus.SupplierInput:
                result = SupplierEntry;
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

    #region スキャナデータ
    /// <summary>
    /// スキャナから受信時の対象処理 
    /// </summary>
    /// <returns></returns>
    public ScannerTargetItem GetScannerTargetItem()
    {
        // Tells the scanner handling which item the scan is for. In HeaderConfirm it stays
        // Default.
        ScannerTargetItem result = ScannerTargetItem.Default;

        switch (pageStatus)
        {
            case PageStatus.SupplierInput:
                // Only Code mode scans a supplier code. Both Name and NameRegist modes scan a
                // supplier name.
                result = (supplierInputMode == PartnerInputMode.Code) ? ScannerTargetItem.Supplier : ScannerTargetItem.SupplierName;
                break;
            case PageStatus.WorkNoInput:
                result = ScannerTargetItem.ArrivalWorkNo;
                break;
            case PageStatus.OriginalNoInput:
                result = ScannerTargetItem.ArrivalOriginalNo;
                break;
            case PageStatus.OutlineInput:
                result = ScannerTargetItem.Outline;
                break;
        }

        return result;
    }
    #endregion

    /// <summary>
    /// 画面項目埋め込み、UIリソース文字列の挿入など
    /// </summary>
    void SetUIItems()
    {
        // Only slip types 1 and 2 set a title. Any other value leaves the XAML title as it is.
        if (slipType == 1)
        {
            //入荷実績
            TitleLabel.Text = operatingMode == Mode.Normal ? "入荷実績" : "入荷実績 - ヘッダ修正";
        }
        else if (slipType == 2)
        {
            //入荷返品
            TitleLabel.Text = operatingMode == Mode.Normal ? "入荷返品" : "入荷返品 - ヘッダ修正";
        }



        // Field captions come from the shared ItemName table, so they follow the configured item
        // names.
        WorkNoTitleLabel.Text = ItemName.Instance[Items.WorkNo_A];
        OriginalNoTitleLabel.Text = ItemName.Instance[Items.OriginalNo_A];
        OutlineTitleLabel.Text = ItemName.Instance[Items.Outline];

        // The Add buttons reuse the same captions. Their length drives the width calculation in
        // the Loaded handler.
        AddButton1.Text = ItemName.Instance[Items.WorkNo_A];
        AddButton2.Text = ItemName.Instance[Items.OriginalNo_A];
        AddButton3.Text = ItemName.Instance[Items.Outline];

        // 訂正時のみ「戻る」に
        backTextName = (operatingMode == Mode.Normal) ? "メニュー" : "戻る";

        // モードがNormalの時のみ説明テキストを表示する
        GuidanceLabel.IsVisible = operatingMode == Mode.Normal;

        // Must run before InitActivation, because InitActivation and NextActivation depend on
        // which optional grids are visible.
        LoadDisplayItems();

        //各ボタンのFrameに背景色を一括設定
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
        // The last argument is the footer position, 1 to 4, of each button and label pair.
        vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
        vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 3);
        vcHelper.SetFooterMenuBackColor(FixButton, FixLabel, 4);
    }
    
    /// <summary>
    /// イベントハンドラ登録
    /// </summary>
    void SetEventHandler()
    {
        //スキャナからデータ受信時の処理を設定
        this.ps.SetEventHandler(this, HeaderScrollView);

        // OutlineEditor is not in this list. Its text changes go through OutlineEditor_TextChanged
        // instead.
        var controlList = new List<Entry>
        {
            SupplierEntry,
            WorkNoEntry,
            OriginalNoEntry,
        };

        foreach(var control in controlList)
        {
            // Each keystroke reaches the current state's operation as EL_TextChange, which toggles
            // the scan button.
            control.TextChanged += (object? sender, TextChangedEventArgs e) =>
            {
                // Text set by code while PageStatusUpdate is running would raise this event again.
                // The flag stops that from re-entering the state machine.
                if (!vcHelper.isPageStatusUpdate)
                {
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

        // One handler serves all four scan buttons; it works from pageStatus, not from which
        // button was pressed.
        SupplierScanImageButton.Clicked += ScanButton_Clicked;
        WorkNoScanImageButton.Clicked += ScanButton_Clicked;
        OriginalNoScanImageButton.Clicked += ScanButton_Clicked;
        OutlineScanImageButton.Clicked += ScanButton_Clicked;

        //各ボタン押下
        this.BackButton.Clicked += BackButton_Clicked;
        this.SwitchButton.Clicked += SwitchButton_Clicked;
        this.SkipButton.Clicked += SkipButton_Clicked;
        this.FixButton.Clicked += FixButton_Clicked;
        this.InputSwitchButton.Clicked += InputSwitchButton_Clicked;

        // A tap on the input mode label has the same effect as the input switch button.
        TapGestureRecognizer tapGestureRecognizer = new();
        tapGestureRecognizer.Tapped += InputSwitchButton_Clicked;
        SupplierInputModeLabel.GestureRecognizers.Add(tapGestureRecognizer);

        // Each footer label gets its own recognizer that calls the same handler as its button, so
        // a tap on the text works like a tap on the button.
        TapGestureRecognizer tapGestureRecognizer2 = new();
        tapGestureRecognizer2.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(tapGestureRecognizer2);

        TapGestureRecognizer tapGestureRecognizer3 = new();
        tapGestureRecognizer3.Tapped += SwitchButton_Clicked;
        SwitchLabel.GestureRecognizers.Add(tapGestureRecognizer3);

        TapGestureRecognizer tapGestureRecognizer4 = new();
        tapGestureRecognizer4.Tapped += SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(tapGestureRecognizer4);

        TapGestureRecognizer tapGestureRecognizer5 = new();
        tapGestureRecognizer5.Tapped += FixButton_Clicked;
        FixLabel.GestureRecognizers.Add(tapGestureRecognizer5);

        //入力項目用のタップイベント設定
        //※ラベル（サンプル：ViewLoaded-1）
        TapGestureRecognizer supplierClickTGR = new();
        // Tapping a field's display label jumps to that field. The handlers first settle any
        // pending supplier text.
        supplierClickTGR.Tapped += Supplier_Click;
        SupplierDisplayLabel.GestureRecognizers.Add(supplierClickTGR);

        TapGestureRecognizer workClickTGR = new();
        workClickTGR.Tapped += WorkNo_Click;
        WorkNoDisplayLabel.GestureRecognizers.Add(workClickTGR);

        TapGestureRecognizer originalClickTGR = new();
        originalClickTGR.Tapped += OriginalNo_Click;
        OriginalNoDisplayLabel.GestureRecognizers.Add(originalClickTGR);

        TapGestureRecognizer outlineClickTGR = new();
        outlineClickTGR.Tapped += Outline_Click;
        OutlineDisplayLabel.GestureRecognizers.Add(outlineClickTGR);

        //追加ボタン用のタップイベント設定
        AddButton1.Clicked += AddButton_Clicked;
        // The three Add buttons share one handler and are told apart by their CommandParameter.
        AddButton2.Clicked += AddButton_Clicked;
        AddButton3.Clicked += AddButton_Clicked;

        //削除ボタン用のタップイベント設定
        WorkNoRemoveImageButton.Clicked += RemoveButton_Clicked;
        // The three remove buttons are likewise told apart by CommandParameter.
        OriginalNoRemoveImageButton.Clicked += RemoveButton_Clicked;
        OutlineRemoveImageButton.Clicked += RemoveButton_Clicked;

        // クリアボタンタップイベント設定
        SupplierClearButton.Clicked += ClearButton_Clicked;

        //各グリッドの空白部分のタップイベント設定
        TapGestureRecognizer backgroundClickTGR = new();
        // One recognizer is shared by both stacks, so a tap on blank space in either one is
        // handled the same way.
        backgroundClickTGR.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(backgroundClickTGR);
        DetailStack.GestureRecognizers.Add(backgroundClickTGR);

    }

    #endregion


        //
        // 背景部Tappedイベント
        //
        void background_Tapped(object sender, TappedEventArgs e)
        {
            //ソフトキーボードを隠す
            InputView editor = GetCurrentEntry();
            // The soft keyboard is hidden on every background tap, whatever happens next.
            if (editor != null)
            {
                SoftInputExtensions.HideSoftInputAsync(
                        editor, CancellationToken.None);
            }

            // Picks the grid and scan button of the active field. In HeaderConfirm both stay null
            // and the tap does nothing more.
            Grid currentGrid = null;
            Border currentScanButton = null;

            switch (pageStatus)
            {
                case PageStatus.SupplierInput:
                    currentGrid = DetailGrid1;
                    currentScanButton = SupplierScanButton;
                    break;
                case PageStatus.WorkNoInput:
                    currentGrid = AddGrid1;
                    currentScanButton = WorkNoScanButton;
                    break;
                case PageStatus.OriginalNoInput:
                    currentGrid = AddGrid2;
                    currentScanButton = OriginalNoScanButton;
                    break;
                case PageStatus.OutlineInput:
                    currentGrid = AddGrid3;
                    currentScanButton = OutlineScanButton;
                    break;
                case PageStatus.HeaderConfirm:
                    break;
            }
            // Tap positions are taken relative to the active field's grid, so the scan button
            // bounds can be compared in the same coordinates.
            if (currentGrid != null && currentScanButton != null)
            {

                //マージン調整値取得
                var margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

                //タップ座標の取得
                var point = e.GetPosition(currentGrid);

                //透明ボーダーの座標計算
                Rect? tamakuru_ScanButton_renge = null;
                // The hit area around the visible scan button is widened by the margin on every
                // side. Worked example: a 40x40 button at (200,10) with margin 8 gives the
                // rectangle (192,2) sized 56x56.
                if (currentScanButton.IsVisible)
                {
                    tamakuru_ScanButton_renge = new Rect(
                        currentScanButton.Bounds.X - margin,
                        currentScanButton.Bounds.Y - margin,
                        currentScanButton.Width + (margin * 2),
                        currentScanButton.Height + (margin * 2)
                        );
                }

                //スキャンボタン周辺のタップ判定
                if (point != null && tamakuru_ScanButton_renge != null)
                {
                    // A tap near the scan button opens the scanner instead of leaving the field.
                    if (((Rect)tamakuru_ScanButton_renge).Contains(((Point)point).X, ((Point)point).Y))
                    {
                        //スキャンボタン動作
                        ScanButton_Clicked(sender, e);
                        return;
                    }
                }

                //仕入先の場合はコード確認
                if (pageStatus != PageStatus.HeaderConfirm)
                {
                    // Any other tap leaves the active field. The guard stops this while a scan or
                    // input completion is still being processed.
                    if (vcHelper.IsEnabledNextEvent(false))
                    {
                        // A true result means a supplier lookup has just started for edited text,
                        // so the lookup decides where focus goes next.
                        if (SupplierSearch() == true)
                        {
                            return;
                        }

                        // Text typed into an optional entry without pressing Enter stays in the
                        // entry. EnableControls copies it to the label, and TransitionActivity
                        // copies it into the slip.
                        HeaderConfirmActivation();

                    }
                }
            }
        }

        //
        // 仕入先Tappedイベント
        //
        private void Supplier_Click(object sender, TappedEventArgs e)
        {
            //ソフトキーボードを隠す
            InputView editor = GetCurrentEntry();
            if (editor != null)
            {
                SoftInputExtensions.HideSoftInputAsync(
                        editor, CancellationToken.None);
            }

            // Re-activating an already focused entry would run EnableControls again and reset its
            // contents through DispSupplier, so only an unfocused entry is activated.
            if (SupplierEntry.IsFocused == false)
            {
                SupplierInputActivation();
            }
        }

        //
        // 作番Tappedイベント
        //
        private void WorkNo_Click(object sender, TappedEventArgs e)
        {
            //ソフトキーボードを隠す
            InputView editor = GetCurrentEntry();
            if (editor != null)
            {
                SoftInputExtensions.HideSoftInputAsync(
                        editor, CancellationToken.None);
            }

            // A hidden optional field cannot be selected, even if its label is tapped.
            if (AddGrid1.IsVisible == false)
            {
                return;
            }

            // Any pending supplier text is resolved first. If a lookup starts, focus is left to
            // its result.
            if (SupplierSearch() == true)
            {
                return;
            }

            if (WorkNoEntry.IsFocused == false)
            {
                WorkNoInputActivation();
            }
        }

        //
        // 受注番号Tappedイベント
        //
        private void OriginalNo_Click(object sender, TappedEventArgs e)
        {
            //ソフトキーボードを隠す
            InputView editor = GetCurrentEntry();
            if (editor != null)
            {
                SoftInputExtensions.HideSoftInputAsync(
                        editor, CancellationToken.None);
            }

            if (AddGrid2.IsVisible == false)
            {
                return;
            }

            if (SupplierSearch() == true)
            {
                return;
            }

            if (OriginalNoEntry.IsFocused == false)
            {
                OriginalNoInputActivation();
            }
        }

        //
        // 摘要Tappedイベント
        //
        private void Outline_Click(object sender, TappedEventArgs e)
        {
            //ソフトキーボードを隠す
            InputView editor = GetCurrentEntry();
            if (editor != null)
            {
                SoftInputExtensions.HideSoftInputAsync(
                        editor, CancellationToken.None);
            }

            if (AddGrid3.IsVisible == false)
            {
                return;
            }

            if (SupplierSearch() == true)
            {
                return;
            }

            if (OutlineEditor.IsFocused == false)
            {
                OutlineInputActivation();
            }
        }

        //
        // 仕入先名称検索
        //
        private bool SupplierSearch()
        {
            // Returns true only when a new lookup was started, which happens in SupplierInput with
            // non-empty text that differs from the backup for the current mode. Worked example:
            // code backup "1001" in Code mode with "1002" typed starts a lookup and returns true;
            // with "1001" typed it returns false.
            bool result = false;

            // In every other state nothing is changed and false is returned.
            if (pageStatus == PageStatus.SupplierInput)
            {
                // EnableControls empties the supplier entry on activation and shows the old value
                // as a placeholder, so empty text usually means the user kept the previous
                // supplier.
                if (SupplierEntry.Text != "")
                {
                    //入力値が変わっていたら再検索を実行する
                    if (SupplierEntry.Text !=
                        (supplierInputMode == PartnerInputMode.Code ? supplierCode_BAK : supplierInputMode == PartnerInputMode.Name ? supplierName_BAK : supplierRegist_BAK))
                    {
                        SupplierInputProcess(SupplierEntry.Text, "");
                        result = true;
                    }
                }
                else
                {
                    //バックアップがあったら値を戻す
                    if (supplierCode_BAK != "" || supplierName_BAK != "" || supplierRegist_BAK != "")
                    {
                        // The mode is restored from whichever backup is set: Code when a code or
                        // name is kept, otherwise NameRegist with the registered name only in the
                        // name label.
                        if (supplierCode_BAK != "" || supplierName_BAK != "")
                        {
                            supplierInputMode = PartnerInputMode.Code;
                            SupplierEntry.Text = supplierCode_BAK;
                            SupplierDisplayLabel.Text = supplierCode_BAK;
                            SupplierNameLabel.Text = supplierName_BAK;
                        }
                        else
                        {
                            supplierInputMode = PartnerInputMode.NameRegist;
                            SupplierEntry.Text = "";
                            SupplierDisplayLabel.Text = "";
                            SupplierNameLabel.Text = supplierRegist_BAK;
                        }
                    }
                    else
                    {
                        // With no backup there is nothing to restore, so the supplier and the
                        // input mode are both reset.
                        SupplierDispClear(true);
                    }
                }
            }

            return result;
        }

        //
        // 画面遷移ボタン制御
        //引数は有効/無効
        //
        private void TransitionButtonEnabled(bool isEnabled = true)
        {
            // Each footer button and its label are toggled together, so a tap on the label cannot
            // bypass a disabled button.
            BackButton.IsEnabled = isEnabled;
            BackLabel.IsEnabled = isEnabled;
            SwitchButton.IsEnabled = isEnabled;
            SwitchLabel.IsEnabled = isEnabled;
            SkipButton.IsEnabled = isEnabled;
            SkipLabel.IsEnabled = isEnabled;
            FixButton.IsEnabled = isEnabled;
            FixLabel.IsEnabled = isEnabled;

        }

        //
        // 仕入先入力判定処理
        //
        private void SupplierInputProcess(string inputData, string barType, bool isInit = false)
        {
            // inputData may be a supplier code or a name, depending on supplierInputMode. isInit
            // is true only for the stored initial supplier, which suppresses the beep.
            try
            {
                //入力値がnull時処理
                var InputDataBase = inputData;
                // The code backup is captured before the lookup, because the lookup callback may
                // overwrite supplierCode_BAK.
                var BackUp_cache = supplierCode_BAK;

                if (!string.IsNullOrEmpty(InputDataBase))
                {
                    // Typed input beeps here. Scanned input and the initial supplier do not.
                    if (!vcHelper.scanned && !isInit)
                    {
                        vmodel.BeepOK();
                    }

                    //入力値取得処理と文字数確認処理
                    vcHelper.SupplierInputAsync(inputData, supplierInputMode, barType, result =>
                    {

                        // A failed lookup clears the supplier display and backups and returns to
                        // supplier input.
                        if (result == false)
                        {
                            SupplierDispClear(false);
                            SupplierInputActivation();
                            return;
                        }

                        // When TransitionSupplierInput returns false, the page itself resolves the
                        // candidates the lookup left in MasterListOfDict["Q_Supplier"].
                        if (vcHelper.TransitionSupplierInput(supplierInputMode, slip) == false)
                        {

                            if (vmodel.MasterListOfDict["Q_Supplier"] != null)
                            {
                                // The stored objects are cast to Supplier. An entry of another
                                // type becomes null in this list.
                                List<Supplier> hit_Code_list = vmodel.MasterListOfDict["Q_Supplier"].Select(x => x as Supplier).ToList();

                                // Only a single hit is taken. With zero or several hits the slip
                                // keeps its supplier, but the list is still cleared and focus
                                // still moves on.
                                if (hit_Code_list.Count == 1)
                                {
                                    (slip).Supplier = hit_Code_list[0];

                                    // In Code or Name mode the code is shown and backed up with
                                    // its name. In NameRegist mode only the name is kept and both
                                    // code backups are emptied.
                                    if (supplierInputMode == PartnerInputMode.Code || supplierInputMode == PartnerInputMode.Name)
                                    {
                                        SupplierEntry.Text = ((Master)slip.Supplier).Code.CodeValue;
                                        supplierCode_BAK = ((Master)slip.Supplier).Code.CodeValue;
                                        supplierName_BAK = ((Partner)slip.Supplier).ShortNameOrCombinedName;
                                        supplierRegist_BAK = "";
                                    }
                                    else
                                    {
                                        SupplierEntry.Text = ((Partner)slip.Supplier).ShortNameOrCombinedName;
                                        supplierCode_BAK = "";
                                        supplierName_BAK = "";
                                        supplierRegist_BAK = ((Partner)slip.Supplier).ShortNameOrCombinedName;
                                    }
                                    SoftInputExtensions.HideSoftInputAsync(
                                        SupplierEntry, CancellationToken.None);
                                }
                                // The shared candidate list is cleared, so a later lookup does not
                                // pick up these results.
                                vmodel.MasterListOfDict["Q_Supplier"] = null;
                                // Moves to the next visible optional field, or to HeaderConfirm
                                // when none is shown.
                                NextActivation(PageStatus.SupplierInput);
                            }

                        }
                    });
                }
                else
                {
                    // Empty input clears the supplier. If a supplier was set, the user is asked
                    // first; otherwise it beeps for typed input.
                    ConfirmSupplierClear(true);
                }

                // Any input other than the previous code marks the header as changed. In
                // NameRegist mode the code backup is empty, so any non-empty input counts.
                // InitActivation resets the flag after the initial supplier.
                if (isChange == false && BackUp_cache != inputData)
                {
                    //再スキャン時の対応
                    isChange = true;
                }
                // This runs as soon as the lookup has been started, possibly before its callback.
                vcHelper.IsEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                // On an exception the supplier is cleared and re-activated before the error is
                // shown, so the user can enter it again.
                SupplierDispClear(false);
                SupplierInputActivation();
                vcHelper.ExceptionHandling(ex);
            }

        }

        //
        // 作番入力判定処理
        //
        private void WorkNoInputProcess(string inputData, string barType)
        {
            try
            {
                if (!string.IsNullOrEmpty(inputData))
                {
                    // The slip is updated at once, and TransitionActivity later copies the entry
                    // text again if it differs.
                    slip.WorkNo = inputData;
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }
                    WorkNoEntry.Text = slip.WorkNo;
                    SoftInputExtensions.HideSoftInputAsync(
                            WorkNoEntry, CancellationToken.None);

                    // Only a non-empty value marks the header as changed. Clearing the field does
                    // not.
                    isChange = true;
                }
                else
                {
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }
                    // Empty input clears the slip value and the display, but the field stays
                    // visible.
                    WorkNoDispClear();
                }

                // Focus moves on whether the value was kept or cleared.
                NextActivation(PageStatus.WorkNoInput);

                vcHelper.IsEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                WorkNoDispClear();
                WorkNoInputActivation();
                vcHelper.ExceptionHandling(ex);
            }
        }

        //
        // 受注番号入力判定処理
        //
        private void OriginalNoInputProcess(string inputData, string barType)
        {
            try
            {
                if (!string.IsNullOrEmpty(inputData))
                {
                    slip.OriginalNo = inputData;
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }
                    OriginalNoEntry.Text = slip.OriginalNo;
                    SoftInputExtensions.HideSoftInputAsync(
                            OriginalNoEntry, CancellationToken.None);

                    isChange = true;
                }
                else
                {
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }
                    OriginalNoDispClear();
                }

                NextActivation(PageStatus.OriginalNoInput);

                vcHelper.IsEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                OriginalNoDispClear();
                OriginalNoInputActivation();
                vcHelper.ExceptionHandling(ex);
            }
        }

        //
        // 摘要入力判定処理
        //
        private void OutlineInputProcess(string inputData, string barType)
        {
            try
            {
                if (!string.IsNullOrEmpty(inputData))
                {
                    slip.Outline = inputData;
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }
                    OutlineEditor.Text = slip.Outline;
                    SoftInputExtensions.HideSoftInputAsync(
                            OutlineEditor, CancellationToken.None);

                    isChange = true;
                }
                else
                {
                    if (!vcHelper.scanned)
                    {
                        vmodel.BeepOK();
                    }
                    OutlineDispClear();
                }

                NextActivation(PageStatus.OutlineInput);

                vcHelper.IsEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                OutlineDispClear();
                OutlineInputActivation();
                vcHelper.ExceptionHandling(ex);
            }
        }

        //
        // 摘要改行キー押下時処理
        //
        private void OutlineEditor_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This handler is not attached in SetEventHandler, so it is presumably wired in the
            // XAML.
            var editor = sender as Editor;

            // Same re-entry guard as the single-line entries, so code-set text does not restart
            // the state machine.
            if (vcHelper.isPageStatusUpdate == false)
            {
                PageStatusUpdate("EL_TextChange");
            }

            // The Enter key in the Editor inserts a newline. It is removed and treated as input
            // completion, keeping the outline on one line.
            if (editor.Text.Contains(Environment.NewLine))
            {
                // Setting Text raises this handler again. That nested call sees no newline and
                // only updates the scan button.
                editor.Text = editor.Text.Replace(Environment.NewLine, "");

                // The completion is posted back to the main thread instead of being called
                // directly, so it runs after this handler and the text replacement have finished.
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(
                        () =>
                        {
                            PageStatusUpdate("EL_InputCompleted");
                        });
                });
            }
        }

        //---------------- 画面操作 ------------------
        //
        // バックボタン利用不可
        //
        protected override bool OnBackButtonPressed()
        {
            // Returning true swallows the hardware back button, so the page can only be left
            // through the Back footer and its unsaved-change prompt.
            return true;
        }

        //
        // 戻るボタン押下時処理
        //
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Every footer action is only a state machine event, and the operation for the current
            // state decides what it means.
            PageStatusUpdate("EL_Back");
        }

        //
        // 入力モード切替時処理
        //
        private void InputSwitchButton_Clicked(object sender, EventArgs e)
        {
            // Only SupplierInputOperation handles EL_InputChange. In other states the event does
            // nothing.
            PageStatusUpdate("EL_InputChange");
        }

        //
        // 切替ボタン押下時処理
        //
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // EnableControls always hides SwitchButton, so this path is reached mainly through its
            // label or F2 while visible.
            PageStatusUpdate("EL_InputChange");
        }

        //
        // 飛ばすボタン押下時処理
        //
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            PageStatusUpdate("EL_Skip");
        }

        //
        // 確定ボタン押下時処理
        //
        private void FixButton_Clicked(object sender, EventArgs e)
        {
            PageStatusUpdate("EL_Register");
        }

        //
        // スキャンボタン動作
        //
        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            var editor = GetCurrentEntry();
            if (editor != null)
            {
                SoftInputExtensions.HideSoftInputAsync(
                        editor, CancellationToken.None);
            }
            vcHelper.ShowScannerPage();
        }

        //
        // 追加ボタン押下時処理
        //
        private void AddButton_Clicked(object sender, EventArgs e)
        {
            // Distinguishes the three Add buttons by CommandParameter. An unknown value only
            // redraws the buttons.
            var button = sender as Button;
            // Showing a grid also moves focus into it. The change is saved to Preferences only
            // when the header is confirmed.
            switch (button.CommandParameter)
            {
                case "AddButton1":
                    AddGrid1.IsVisible = true;
                    WorkNoInputActivation();
                    break;
                case "AddButton2":
                    AddGrid2.IsVisible = true;
                    OriginalNoInputActivation();
                    break;
                case "AddButton3":
                    AddGrid3.IsVisible = true;
                    OutlineInputActivation();
                    break;
                default:
                    break;
            }
            // The Add button of every visible field is hidden.
            ButtonRedraw();
        }

        //
        // 削除ボタン押下時処理
        //
        private void RemoveButton_Clicked(object sender, EventArgs e)
        {
            // The confirmation asks only when the display label is not empty. A label reset by a
            // *DispClear method holds a full-width space, which also counts as not empty.
            var button = sender as ImageButton;
            bool isbackupCheck = false;
            Action okAction = null;

            switch (button.CommandParameter)
            {
                case "WorkNoRemoveButton":
                    // The display label is checked rather than the entry, because EnableControls
                    // copies every entry into its label on each redraw.
                    if (WorkNoDisplayLabel.Text != "") isbackupCheck = true;
                    okAction = () =>
                    {
                        AddGrid1.IsVisible = false;
                        WorkNoDispClear();
                    };
                    break;
                case "OriginalNoRemoveButton":
                    if (OriginalNoDisplayLabel.Text != "") isbackupCheck = true;
                    okAction = () =>
                    {
                        AddGrid2.IsVisible = false;
                        OriginalNoDispClear();
                    };
                    break;
                case "OutlineRemoveButton":
                    if (OutlineDisplayLabel.Text != "") isbackupCheck = true;
                    okAction = () =>
                    {
                        AddGrid3.IsVisible = false;
                        OutlineDispClear();
                    };
                    break;
                default:
                    break;
            }

            // On confirmation or directly, the grid is hidden and its value is cleared. The page
            // then goes to HeaderConfirm and the Add buttons are redrawn.
            if (isbackupCheck)
            {
                vcHelper.ShowWarningMessage("確認",
                "入力内容がクリアされます。" + "\n" + "よろしいですか？",
                () =>
                {
                    // okAction is only null for an unknown CommandParameter. The three remove
                    // buttons each set it.
                    okAction.Invoke();
                    HeaderConfirmActivation();
                    ButtonRedraw();
                }, () =>
                {
                    // Cancel keeps the field and its value unchanged.
                    return;
                }, "はい", "いいえ");
            }
            else
            {
                okAction.Invoke();
                HeaderConfirmActivation();
                ButtonRedraw();
            }
        }

        //
        // クリアボタン押下時処理
        //
        private void ClearButton_Clicked(object sender, EventArgs e)
        {
            // Passes false, so clearing from this button never beeps.
            var button = (Button)sender;
            switch (button.CommandParameter)
            {
                case "SupplierClearButton":
                    ConfirmSupplierClear(false);
                    break;
                default:
                    break;
            }

            // Counts as user activity for the auto-logout timer, as every state machine event
            // does.
            AutoLogoutManager.UpdateAutoLogoutTimer();
        }

        //
        // ステータスに沿った処理呼び出し
        //
        public void PageStatusUpdate(string element = "")
        {
            // Central dispatcher. element names the event, and pageStatus selects which operation
            // handles it. EL_InputScan and EL_Supplier_Select are handled there but are not sent
            // by any handler in this class.
            try
            {
                // Set for the whole dispatch, so text changes made by the handlers are not fed
                // back as EL_TextChange.
                vcHelper.isPageStatusUpdate = true;

                // An element that the current state does not handle is ignored.
                switch (pageStatus)
                {
                    case PageStatus.SupplierInput:
                        SupplierInputOperation(element);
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
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
            finally
            {
                // Runs even after an exception, so the guard flag is always cleared and the logout
                // timer is refreshed.
                AutoLogoutManager.UpdateAutoLogoutTimer();

                vcHelper.isPageStatusUpdate = false;
            }

        }

        // 仕入先入力位置有効化
        //　
        private void SupplierInputActivation()
        {
            // Each *Activation method follows the same order: set the state, redraw the controls,
            // then focus the entry.
            pageStatus = PageStatus.SupplierInput;

            EnableControls(pageStatus);

            //  フォーカスとソフトキーボード表示
            Task.Run(async () =>
            {
                // Focus waits 100 ms on a background task and is then set on the main thread,
                // after EnableControls has made the entry visible.
                await Task.Delay(100);  //必要な待機時間
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(SupplierEntry);
                    // Places the cursor after any existing text, so typing appends to it.
                    SupplierEntry.CursorPosition = SupplierEntry.Text.Length;
                });
            });
            // Updates the mode label and entry for the current supplier input mode.
            vcHelper.DisplayPartnerInputMode(supplierInputMode, SupplierInputModeLabel, SupplierEntry);
        }

        //
        // 作番入力位置有効化
        //
        private void WorkNoInputActivation()
        {
            pageStatus = PageStatus.WorkNoInput;

            EnableControls(pageStatus);

            //  フォーカスとソフトキーボード表示
            Task.Run(async () =>
            {
                await Task.Delay(100);  //必要な待機時間
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(WorkNoEntry);
                    WorkNoEntry.CursorPosition = WorkNoEntry.Text.Length;
                });
            });
        }

        //
        // 受注番号入力位置有効化
        //
        private void OriginalNoInputActivation()
        {
            pageStatus = PageStatus.OriginalNoInput;

            EnableControls(pageStatus);

            //  フォーカスとソフトキーボード表示
            Task.Run(async () =>
            {
                await Task.Delay(100);  //必要な待機時間
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(OriginalNoEntry);
                    OriginalNoEntry.CursorPosition = OriginalNoEntry.Text.Length;
                });
            });
        }

        //
        // 摘要入力位置有効化
        //
        private void OutlineInputActivation()
        {
            pageStatus = PageStatus.OutlineInput;

            EnableControls(pageStatus);

            //  フォーカスとソフトキーボード表示
            Task.Run(async () =>
            {
                await Task.Delay(100);  //必要な待機時間
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(OutlineEditor);
                    OutlineEditor.CursorPosition = OutlineEditor.Text.Length;
                });
            });
        }

        //
        // ヘッダー確認アクティベーション
        //
        private void HeaderConfirmActivation()
        {
            // No entry is focused here. EnableControls shows every field as a display label.
            pageStatus = PageStatus.HeaderConfirm;

            EnableControls(pageStatus);
        }


        //
        // 仕入先入力処理
        //
        private void SupplierInputOperation(string element)
        {
            try
            {
                // Completion-type events are dropped while IsEnabledNextEvent reports that earlier
                // input is still being processed. EL_TextChange and EL_InputChange always pass.
                if (element == "EL_InputCompleted" ||
                    element == "EL_Skip" ||
                    element == "EL_Register" ||
                    element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        // The scan button shows only while the entry is empty.
                        if (vmodel.ScanButtonOff == false)
                        {
                            SupplierScanButton.IsVisible = SupplierEntry.Text == "";
                        }

                        // When a placeholder holds the previous supplier, the same rule applies
                        // even with ScanButtonOff set.
                        if (!string.IsNullOrEmpty(SupplierEntry.Placeholder))
                        {
                            SupplierScanButton.IsVisible = SupplierEntry.Text == "";
                        }
                        break;
                    case "EL_InputScan":
                        SupplierInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        SupplierInputProcess(SupplierEntry.Text, "");
                        break;
                    case "EL_InputChange":
                        //入力方法を切り替えて、表示ラベル変更
                        supplierInputMode = CommonFunc.NextPartnerInputMode(supplierInputMode);
                        vcHelper.DisplayPartnerInputMode(supplierInputMode, SupplierInputModeLabel, SupplierEntry);
                        DispSupplier();
                        break;
                    case "EL_Supplier_Select":
                        // Expects slip.Supplier to be set before this event. The mode is switched
                        // to Code and the backups are refreshed, so SupplierSearch sees the entry
                        // as unchanged.
                        supplierInputMode = PartnerInputMode.Code;
                        SupplierEntry.Text = ((Master)slip.Supplier).Code.CodeValue;
                        SupplierNameLabel.Text = ((Partner)slip.Supplier).ShortNameOrCombinedName;
                        supplierCode_BAK = ((Master)slip.Supplier).Code.CodeValue;
                        supplierName_BAK = ((Partner)slip.Supplier).ShortNameOrCombinedName;
                        supplierRegist_BAK = "";

                        NextActivation(PageStatus.SupplierInput);

                        // The shared candidate list is cleared after moving focus.
                        vmodel.MasterListOfDict["Q_Supplier"] = null;
                        break;
                    case "EL_Skip":
                        SoftInputExtensions.HideSoftInputAsync(
                            SupplierEntry, CancellationToken.None);

                        // When supplier text was edited, a lookup runs instead of the skip.
                        if (SupplierSearch() == false)
                        {
                            vmodel.BeepOK();

                            // With isSkip, NextActivation goes to the first visible optional
                            // field, or stays on the supplier when none is shown. SkipButton is
                            // hidden in that case anyway.
                            NextActivation(PageStatus.SupplierInput, true);
                        }
                        break;
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    case "EL_Back":
                        SoftInputExtensions.HideSoftInputAsync(
                            SupplierEntry, CancellationToken.None);
                        // When something has changed, the user must confirm discarding it. Cancel
                        // re-activates this field.
                        if (isChange == true)
                        {
                            vcHelper.ShowWarningDispose(() =>
                            {
                                PopAsync();

                            }, SupplierInputActivation);
                        }
                        else
                        {
                            PopAsync();
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }

        }

        //
        // 作番入力処理
        //
        private void WorkNoInputOperation(string element)
        {
            try
            {
                // Same guard as the supplier state, for events that move focus or leave the page.
                if (element == "EL_InputCompleted" ||
                    element == "EL_Skip" ||
                    element == "EL_Register" ||
                    element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        // Unlike the supplier state, the placeholder is not checked, so
                        // ScanButtonOff always keeps this scan button hidden.
                        if (vmodel.ScanButtonOff == false)
                        {
                            WorkNoScanButton.IsVisible = WorkNoEntry.Text == "";
                        }
                        break;
                    case "EL_InputScan":
                        WorkNoInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        WorkNoInputProcess(WorkNoEntry.Text, "");
                        break;
                    case "EL_Skip":
                        SoftInputExtensions.HideSoftInputAsync(
                            WorkNoEntry, CancellationToken.None);

                        vmodel.BeepOK();

                        // Skipping the last visible field wraps back to the supplier, not to
                        // HeaderConfirm.
                        NextActivation(PageStatus.WorkNoInput, true);
                        break;
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    case "EL_Back":
                        SoftInputExtensions.HideSoftInputAsync(
                            WorkNoEntry, CancellationToken.None);
                        // Cancelling the discard prompt returns to this field.
                        if (isChange == true)
                        {
                            vcHelper.ShowWarningDispose(() => 
                            { 
                                PopAsync(); 
                            }, WorkNoInputActivation);
                        }
                        else
                        {
                            PopAsync();
                        }

                        break;
                    default:
                        break;
                }


            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }

        }

        //
        // 受注番号入力処理
        //
        private void OriginalNoInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" ||
                    element == "EL_Skip" ||
                    element == "EL_Register" ||
                    element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff == false)
                        {
                            OriginalNoScanButton.IsVisible = OriginalNoEntry.Text == "";
                        }
                        break;
                    case "EL_InputScan":
                        OriginalNoInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        OriginalNoInputProcess(OriginalNoEntry.Text, "");
                        break;
                    case "EL_Skip":
                        SoftInputExtensions.HideSoftInputAsync(
                            OriginalNoEntry, CancellationToken.None);

                        vmodel.BeepOK();

                        NextActivation(PageStatus.OriginalNoInput, true);
                        break;
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    case "EL_Back":
                        SoftInputExtensions.HideSoftInputAsync(
                            OriginalNoEntry, CancellationToken.None);
                        if (isChange == true)
                        {
                            vcHelper.ShowWarningDispose(() =>
                            {
                                PopAsync();
                            }, OriginalNoInputActivation);
                        }
                        else
                        {
                            PopAsync();
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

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
                // Same guard as the other input states, here called with an explicit false.
                if (vcHelper.IsEnabledNextEvent(false) == false)
                    return;
            }

            switch (element)
            {
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff == false)
                        OutlineScanButton.IsVisible = (OutlineEditor.Text == "");
                    break;

                case "EL_InputScan":
                    OutlineInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                    break;

                case "EL_InputCompleted":
                    OutlineInputProcess(OutlineEditor.Text, "");
                    break;

                // Skipping the outline, the last field in order, always wraps to supplier input.
                case "EL_Skip":
                    OutlineEditor.HideSoftInputAsync(CancellationToken.None);       // MEMO: MAUI 拡張メソッド
                    vmodel.BeepOK();
                    NextActivation(PageStatus.OutlineInput, true);
                    break;

                case "EL_Register":
                    TransitionActivity();
                    break;

                case "EL_Back":
                    OutlineEditor.HideSoftInputAsync(CancellationToken.None);       // MEMO: MAUI 拡張メソッド
                    // PopAsync detaches the handler, pops the page and, in Edit mode, reports back
                    // through OnPageResult.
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
                if (vcHelper.IsEnabledNextEvent(false) == false)
                    return;
            }

            switch (element)
            {
                // Skip is not guarded in this state, and from HeaderConfirm it starts the cycle
                // again at the supplier.
                case "EL_Skip":
                    vmodel.BeepOK();
                    NextActivation(PageStatus.HeaderConfirm);
                    break;

                // Registering from HeaderConfirm still re-checks the supplier in
                // TransitionActivity before leaving.
                case "EL_Register":
                    TransitionActivity();
                    break;

                case "EL_Back":
                    // Cancelling the discard prompt keeps the page in HeaderConfirm.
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
    void NextActivation(PageStatus status, bool isSkip =  false)
    {
        // Fixed order: supplier, work number, original number, outline, then HeaderConfirm. Hidden
        // grids are skipped. Worked example: with only AddGrid2 shown, the supplier goes to the
        // original number, which then goes to HeaderConfirm, or back to the supplier when skipped.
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

                // Only the skip path stays on or returns to supplier input. Normal completion ends
                // in HeaderConfirm.
                if (isSkip == true)
                {
                    SupplierInputActivation();
                    break;
                }

                // Hides the keyboard before confirming, because HeaderConfirm focuses no entry.
                SupplierEntry.HideSoftInputAsync(CancellationToken.None);       // MEMO: MAUI 拡張メソッド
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

                WorkNoEntry.HideSoftInputAsync(CancellationToken.None);       // MEMO: MAUI 拡張メソッド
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

                OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);       // MEMO: MAUI 拡張メソッド
                HeaderConfirmActivation();
                break;

            case PageStatus.OutlineInput:
                // The outline is last, so it has no further field to try.
                if (isSkip == true)
                {
                    SupplierInputActivation();
                    break;
                }

                OutlineEditor.HideSoftInputAsync(CancellationToken.None);       // MEMO: MAUI 拡張メソッド
                HeaderConfirmActivation();
                break;

            // From HeaderConfirm the next field is always the supplier.
            case PageStatus.HeaderConfirm:
                SupplierInputActivation();
                break;
        }
    }

    void DispSupplier(bool isInputModeChange = false)
    {
        // When a supplier is kept, the entry is emptied and the previous value appears as a
        // placeholder. Typing replaces it, and leaving it empty restores it in SupplierSearch.
        if ((supplierCode_BAK != "") ||
            (supplierName_BAK != "") ||
            (supplierRegist_BAK != ""))
        {
            if ((supplierCode_BAK != "") || (supplierName_BAK != ""))
            {
                // Only EnableControls passes true, which puts the mode back to match the kept
                // backup.
                if (isInputModeChange == true)
                    supplierInputMode = PartnerInputMode.Code;
                SupplierEntry.Text = "";
                // Worked example: code "1001" with name "ABC" gives the placeholder "1001:ABC". A
                // name backup without a code gives an empty placeholder.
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

        // The clear button shows only while a previous supplier is offered as the placeholder.
        SupplierClearButton.IsVisible = !string.IsNullOrEmpty(SupplierEntry.Placeholder);
    }

    void SupplierDispClear(bool isModeClear = false)
    {
        // Also drops any pending supplier candidates, so a later lookup starts clean.
        if (vmodel.MasterListOfDict.ContainsKey("Q_Supplier"))
            vmodel.MasterListOfDict["Q_Supplier"] = null;

        // Only a full clear resets the mode to Code. ConfirmSupplierClear without confirmation
        // keeps the current mode.
        if (isModeClear == true)
        {
            supplierInputMode = PartnerInputMode.Code;
            vcHelper.DisplayPartnerInputMode(supplierInputMode, SupplierInputModeLabel, SupplierEntry);
        }

        // The slip gets an empty Supplier object, not null, so EnableControls can still read its
        // code and name.
        slip.Supplier = new Supplier();
        SupplierEntry.Placeholder = "";
        SupplierEntry.Text = "";
        // A full-width space, not an empty string. The Remove confirmation reads this kind of
        // value as non-empty.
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
        // Resets the page for the next slip after the detail page returns, and drops the shared
        // slip so it is not reused.
        vmodel.SlipDict["Q_ArrivalSlip"] = null ;
        slip = new ArrivalResultSlip();
        isChange = false;
        SupplierDispClear(true);

        // Only visible optional fields are cleared. The new slip already holds fresh values for
        // every field.
        if (AddGrid1.IsVisible == true)
            WorkNoDispClear();

        if (AddGrid2.IsVisible == true)
            OriginalNoDispClear();

        if (AddGrid3.IsVisible == true)
            OutlineDispClear();
    }

    void ConfirmSupplierClear(bool isBeep = false)
    {
        // Clearing a kept supplier needs confirmation, and confirming also resets the input mode.
        if ((supplierCode_BAK != "") ||
            (supplierName_BAK != "") ||
            (supplierRegist_BAK != ""))
        {
            vcHelper.ShowWarningMessage("確認", "仕入先をクリアしますか？",
                okAction: () =>
                {
                    SupplierClearButton.IsVisible = false;
                    SupplierDispClear(true);
                    NextActivation(PageStatus.SupplierInput);
                },
                cancelAction: () => { });
        }
        else
        {
            // Without a kept supplier the field is simply emptied. It beeps only for typed input,
            // and only when the caller asked for it.
            if ((vcHelper.scanned == false) && (isBeep == true))
                vmodel.BeepOK();

            SupplierDispClear();
            NextActivation(PageStatus.SupplierInput);
        }
    }

    void EnableControls(PageStatus status)
    {
        // Entry text is copied into the display labels first, so an inactive field still shows
        // whatever was typed.
        SupplierDisplayLabel.Text = SupplierEntry.Text;
        WorkNoDisplayLabel.Text = WorkNoEntry.Text;
        OriginalNoDisplayLabel.Text = OriginalNoEntry.Text;
        OutlineDisplayLabel.Text = OutlineEditor.Text;

        // Exactly one field is shown as an editable entry, the active one. The others show as
        // display labels, and in HeaderConfirm all of them do.
        SupplierEntry.IsVisible = (status == PageStatus.SupplierInput);
        SupplierDisplayLabel.IsVisible = !(status == PageStatus.SupplierInput);
        SupplierInputModeLabel.IsVisible = (status == PageStatus.SupplierInput);
        WorkNoEntry.IsVisible = (status == PageStatus.WorkNoInput);
        WorkNoDisplayLabel.IsVisible = !(status == PageStatus.WorkNoInput);
        OriginalNoEntry.IsVisible = (status == PageStatus.OriginalNoInput);
        OriginalNoDisplayLabel.IsVisible = !(status == PageStatus.OriginalNoInput);
        OutlineEditor.IsVisible = (status == PageStatus.OutlineInput);
        OutlineDisplayLabel.IsVisible = !(status == PageStatus.OutlineInput);

        // The Remove button is hidden on the field being edited, so that field can only be left by
        // finishing or skipping it.
        WorkNoRemoveButton.IsVisible = !(status == PageStatus.WorkNoInput);
        OriginalNoRemoveButton.IsVisible = !(status == PageStatus.OriginalNoInput);
        OutlineRemoveButton.IsVisible = !(status == PageStatus.OutlineInput);

        // Outside supplier input the supplier display is rebuilt from the slip, overwriting the
        // entry text copied above.
        if (status != PageStatus.SupplierInput)
        {
            SupplierNameLabel.IsVisible = true;
            SupplierClearButton.IsVisible = false;

            // In Unknown or Name mode the label shows the code and the name label shows the name.
            // In Code or NameRegist mode the label shows the name and the name label is left
            // empty.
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
            // In supplier input the name label is hidden, and the kept supplier moves into the
            // entry's placeholder with the mode restored.
            SupplierNameLabel.IsVisible = false;
            DispSupplier(true);
        }

        // ScanButtonOff hides every scan button. Otherwise only the active field's scan button is
        // shown.
        if (vmodel.ScanButtonOff == true)
        {
            SupplierScanButton.IsVisible = false;
            WorkNoScanButton.IsVisible = false;
            OriginalNoScanButton.IsVisible = false;
            OutlineScanButton.IsVisible = false;
        }
        else
        {
            // EL_TextChange later hides it again while the entry has text.
            SupplierScanButton.IsVisible = (status == PageStatus.SupplierInput);
            WorkNoScanButton.IsVisible = (status == PageStatus.WorkNoInput);
            OriginalNoScanButton.IsVisible = (status == PageStatus.OriginalNoInput);
            OutlineScanButton.IsVisible = (status == PageStatus.OutlineInput);
        }
        // Reapplied on every redraw, so the footer labels stay fixed whatever the state.
        BackLabel.Text = backTextName;
        FixLabel.Text = "決定";

        InputSwitchButton.IsVisible = (status == PageStatus.SupplierInput);
        // The Switch footer is hidden in every state, and the input mode is switched with
        // InputSwitchButton next to the supplier entry.
        SwitchButton.IsVisible = SwitchLabel.IsVisible = false;

        // On the supplier, Skip only makes sense when an optional field exists to skip to. Every
        // other state always offers it.
        if (status == PageStatus.SupplierInput)
            SkipButton.IsVisible = SkipLabel.IsVisible =
                (AddGrid1.IsVisible || AddGrid2.IsVisible || AddGrid3.IsVisible);
        else
            SkipButton.IsVisible = SkipLabel.IsVisible = true;

        // The footer layout is passed with the active entry, with Space for each hidden button. In
        // HeaderConfirm no entry exists and it is not passed.
        InputView? entry = GetCurrentEntry();
        if (entry != null)
            ps.SetFooterManu(entry, FooterMenuType.Menu,
                (SwitchButton.IsVisible ? FooterMenuType.InputChange : FooterMenuType.Space),
                (SkipButton.IsVisible ? FooterMenuType.Skip : FooterMenuType.Space),
                (FixButton.IsVisible ? FooterMenuType.Fix : FooterMenuType.Space));
    }

    void InitActivation()
    {
        try
        {
            // Normal mode starts at the supplier, or enters the stored initial supplier. Edit mode
            // loads the shared slip and starts in HeaderConfirm.
            if (operatingMode == Mode.Normal)
            {
                if (string.IsNullOrEmpty(initialSupplierCode) == false)
                {
                    // The initial supplier is checked against the API first. A missing master
                    // record raises an error, which falls to the catch below and leaves the user
                    // at supplier input.
                    Supplier? reply = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus, new SupplierCode(initialSupplierCode));
                    if (reply == null)
                        throw new Exception(ErrInfo.ErrCode.NO_MASTER_INITIAL_SUPPLIER.ToString());

                    // Runs the same lookup as typed input, but without the beep.
                    SupplierInputProcess(initialSupplierCode, "", true);
                    // The initial supplier does not count as a user change, so leaving at once
                    // needs no discard prompt.
                    isChange = false;
                }
                else
                    SupplierInputActivation();
            }
            else
            {
                // Edit mode needs a slip in the shared slot. Without one no field is activated
                // here.
                if (vmodel.SlipDict["Q_ArrivalSlip"] != null)
                {
                    var epSlip = vmodel.SlipDict["Q_ArrivalSlip"] as ArrivalResultSlip;
                    // Works on a clone. The shared slot is replaced only when TransitionActivity
                    // confirms.
                    slip = epSlip!.Clone() as ArrivalResultSlip;

                    // The mode follows the stored supplier: Code when it has a code, NameRegist
                    // when it has only a name, otherwise Code with nothing entered.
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

                    // Only fields whose grids are visible are loaded into entries, so values of
                    // hidden fields stay in the slip but are not shown.
                    if (AddGrid1.IsVisible == true)
                        WorkNoEntry.Text = slip.WorkNo;

                    if (AddGrid2.IsVisible == true)
                        OriginalNoEntry.Text = slip.OriginalNo;

                    if (AddGrid3.IsVisible == true)
                        OutlineEditor.Text = slip.Outline;

                    // Reset after the entries were filled, so loading the slip does not count as a
                    // change.
                    isChange = false;
                    HeaderConfirmActivation();
                }
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
            // After any failure the user can still enter a supplier manually.
            SupplierInputActivation();
        }
    }

    void ButtonRedraw()
    {
        // A field has either its Add button or its grid showing, never both.
        AddButton1.IsVisible = !AddGrid1.IsVisible;
        AddButton2.IsVisible = !AddGrid2.IsVisible;
        AddButton3.IsVisible = !AddGrid3.IsVisible;
    }

 	void TransitionActivity()
    {
        try
        {
            // The footer buttons are disabled at once so repeated taps cannot start a second
            // transition. Every exit path enables them again.
            TransitionButtonEnabled(false);

            // Edited supplier text has to be resolved before leaving. The pending lookup decides
            // what happens next.
            if (SupplierSearch())
            {
                TransitionButtonEnabled(true);
                return;
            }

            // Text typed without completion is copied into the slip here. If the setter throws,
            // the field is cleared, focused again and the error rethrown.
            if (AddGrid1.IsVisible && slip.WorkNo != WorkNoEntry.Text)
            {
                try
                {
                    slip.WorkNo = WorkNoEntry.Text;
                }
                catch (Exception)
                {
                    WorkNoDispClear();
                    WorkNoInputActivation();
                    // Rethrown to the catch at the bottom, which re-enables the buttons, and from
                    // there to PageStatusUpdate's handler.
                    throw;
                }
            }

            if (AddGrid2.IsVisible && slip.OriginalNo != OriginalNoEntry.Text)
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

            if (AddGrid3.IsVisible && slip.Outline != OutlineEditor.Text)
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

            // The beep comes after all entry values have been copied, so a failure above never
            // beeps.
            vmodel.BeepOK();


            ArrivalResultSlip arrivalResultSlip;

            // Normal mode asks the API for a fresh initial slip for mobile input. Edit mode
            // updates the working clone itself.
            if (operatingMode == Mode.Normal)
                arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(vmodel.LoginStatus,ResultInputMethod.Mobile);
            else
                arrivalResultSlip = slip;

            // slipType 1 or 2 is cast directly to the slip type enum.
            arrivalResultSlip.SlipType = (ArrivalResultSlipType)slipType;

            // Only non-empty values are copied over. Worked example: with WorkNo "" on the page,
            // the initial slip keeps whatever WorkNo the API gave it.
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

            // Normal mode hands the slip to the detail page through the shared slot. Edit mode
            // writes it back and pops.
            if (operatingMode == Mode.Normal)
            {
                vmodel.SlipDict["Q_ArrivalSlip"] = arrivalResultSlip;
                // Runs when the detail page reports back. It resets this page for the next slip
                // unless the app is logging out.
                Action? onPageResult = () =>
                {
                    if (AutoLogoutManager.IsAutoLogOut == true)
                        return;

                    // Preferences are reloaded first, so InitDispClear and InitActivation see the
                    // grids as they were saved on confirm.
                    LoadDisplayItems();
                    InitDispClear();
                    InitActivation();
                };

                // Windows OS では、直接呼び出しで OK
                // Android OS では、若干のタイムラグを持たないと２重起動が起こり得ることを確認した。
                // そのため、非同期タスクとして起動するように変更した。

                if (slipType == 2)  // 返品画面は、結果入力画面から遷移するように見えて、実は返品新規
                {
                    // Navigation is posted through a background task to the main thread. The
                    // comment above ties this to double launches on Android.
                    Task.Run(() =>
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // Slip type 2 always opens the return page.
                            var resultGenerationPage = new ArrivalReturnPage(false);
                            await Navigation.PushAsync(resultGenerationPage, false);
                            // The callback is attached only after the push has completed.
                            resultGenerationPage.OnPageResult = onPageResult;

                            // The footer buttons are enabled again one second after the push.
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
                            // The count-up result page is used only when the system setting is on
                            // and CommonFunc allows it for the login warehouse.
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
                // The header is written to the server only when this is not count-up input and the
                // slip already has details. Either way the shared slot gets the updated slip.
                if ((isQuantityCountUp == false) && (arrivalResultSlip.Details.Count > 0))
                    ZSAPIAccess.Arrival_ResultUpdateHeader_Mobile(vmodel.LoginStatus, arrivalResultSlip);
                vmodel.SlipDict["Q_ArrivalSlip"] = arrivalResultSlip;
                // Pop and re-enable are posted to the main thread, the same as the Normal-mode
                // navigation.
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        PopAsync();
                        TransitionButtonEnabled(true);
                    });
                });
            }

            // Remembers which optional fields were shown, for the next time this slip type is
            // opened.
            SaveDisplayItems();
            vcHelper.IsEnabledNextEvent(true);
        }
        catch (Exception)
        {
            // Re-enables the footer on any failure, then passes the exception on.
            TransitionButtonEnabled(true);
            throw;
        }
    }

    void PopAsync()
    {
        // Detaching first stops the shared view model from calling into a page that is being
        // removed.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        // The pop is started without being awaited and without animation.
        Navigation.PopAsync(false);

        // Only Edit mode reports back. In Normal mode the page is left without a callback.
        if (operatingMode == Mode.Edit)
            OnPageResult?.Invoke();
    }
    void LoadDisplayItems()
    {
        // Returns and results keep separate preference keys. Every key defaults to false, so
        // optional fields start hidden on first use.
        if (slipType == 2)
        {
            // The comparison with true is redundant; the stored bool is used as it is.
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
        // Add buttons are redrawn to match the grids just loaded.
        ButtonRedraw();
    }

    #endregion CommonMethods

    private void SaveDisplayItems()
    {
        // Uses the same keys per slip type as LoadDisplayItems.
        if (slipType == 2)
        {
            Preferences.Set("SettingsDisplayItemArrivalReturnWorkNo", AddGrid1.IsVisible);
            Preferences.Set("SettingsDisplayItemArrivalReturnOriginalNo", AddGrid2.IsVisible);
            Preferences.Set("SettingsDisplayItemArrivalReturnOutline", AddGrid3.IsVisible);
        }
        else
        {
            Preferences.Set("SettingsDisplayItemArrivalResultWorkNo", AddGrid1.IsVisible);
            Preferences.Set("SettingsDisplayItemArrivalResultOriginalNo", AddGrid2.IsVisible);
            Preferences.Set("SettingsDisplayItemArrivalResultOutline", AddGrid3.IsVisible);
        }
    }

    private void loadDefaultValues()
    {
        // An empty default means no initial supplier, and InitActivation then starts at supplier
        // input.
        initialSupplierCode = Preferences.Get("InitialSupplierCode", "");
    }
}
