using System.ComponentModel;
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Popups;
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalHeaderPage : ContentPage , IBasePage
{
    #region フィールド宣言
    VCHelper vcHelper;
    MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods.PlatformService ps;
    private CommonViewModel vmodel;
    private bool isLoaded;

    /// <summary>
    /// 動作モード（通常、変更）
    /// </summary>
    public enum Mode
    {
        Normal,
        Change
    }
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
        SupplierInput,          // 納入者入力
        WorkNoInput,            // 作業番号入力
        OriginalNoInput,        // 自社番号入力
        OutlineInput            // 説明入力
    }
    PageStatus pageStatus;

    /// <summary>
    /// ヘッダ内容が変更されたか（ヘッダ情報を表示している付属画面で実行時に使う変数）
    /// </summary>
    bool isChange = false;

    /// <summary> 
    /// 数量を加算するか
    /// </summary>
    bool isQuantityCountUp;

    public Action OnPageResult { get; set; }

    /// <summary>
    /// The _BAK fields hold supplier values from before an edit so they can be restored.
    /// </summary>
    private string initialSupplierCode = "";
    private string supplierCode_BAK = "";
    private string supplierName_BAK = "";
    private string supplierRegist_BAK = "";
    private string backTextName = "メニュー";
    private ArrivalResultSlip slip = new ArrivalResultSlip();
    #endregion

    #region 初期化
    public ArrivalHeaderPage(int type, Mode mode, bool isCountUp = false)
    {
        InitializeComponent();

        vmodel = CommonViewModel.Instance;
        // The handler is added to the shared singleton and never removed in this code, so it stays
        // registered as long as the page instance lives.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        
        //共通処理（データセット埋め込みに必要なものもあるため、Loaded前に設定）
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;
        slipType = type;
        operatingMode = mode;
        isQuantityCountUp = isCountUp;

        // InitializeComponent()以降でBaseControlにイベント追加する
        Loaded += (_, _) =>
        {
            try
            {
                // The outline Editor is left out here because it gets no completed action; only
                // the single-line entries move to the next state when input is completed.
                var enrtyList = new List<Entry>
                {
                    SupplierEntry,
                    WorkNoEntry,
                    OriginalNoEntry,
                };

                foreach(var enrty in enrtyList)
                {
                    ps.SetCompletedAction(enrty, () =>
                    {
                        PageStatusUpdate("EL_InputCompleted");
                    });
                    ps.SetDrawble(enrty, DrawbleType.EntryFrameStyle);
                }
                // The display labels are styled and made unfocusable, so tapping them goes through
                // their gesture handlers and never opens a keyboard.
                ps.SetDrawble(this.OutlineEditor, DrawbleType.EntryFrameStyle);
                ps.SetDrawble(this.SupplierDisplayLabel, DrawbleType.BlueFrameStyle);
                ps.SetDrawble(this.WorkNoDisplayLabel, DrawbleType.BlueFrameStyle);
                ps.SetDrawble(this.OriginalNoDisplayLabel, DrawbleType.BlueFrameStyle);
                ps.SetDrawble(this.OutlineDisplayLabel, DrawbleType.BlueFrameStyle);

                ps.SetUnfocusableEntry(this.SupplierDisplayLabel);
                ps.SetUnfocusableEntry(this.WorkNoDisplayLabel);
                ps.SetUnfocusableEntry(this.OriginalNoDisplayLabel);
                ps.SetUnfocusableEntry(this.OutlineDisplayLabel);

                // Loaded fires again each time the page reappears (for example after returning
                // from a pushed page), so the one-time setup below runs only on the first load;
                // later loads just re-apply the enabled state for the current pageStatus.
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

                    // Button width is estimated from the character count rather than measured. For
                    // example, with TextSize_Medium 16 (giving 18) and a horizontal padding of 5
                    // (giving 10), minsize is 10 + 24 + 5 + 1 = 40, so a 4-character label gets 4
                    // * 18 + 40 = 112.
                    int txt_size_def = (int)vmodel.GetResourceDictionaryStyles("TextSize_Medium") + 2;
                    int btn_padding = 2 * (int)vmodel.GetResourceDictionaryStyles("Text_Padding_Horizontal");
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

                    isLoaded = true;

                }
                else
                {
                    EnableControls(pageStatus);
                }
            }
            catch (Exception ex)
            {
                //標準例外処理→BrowserBackしないメソッドを指定
                vcHelper.ExceptionHandling(ex, () =>
                {
                    // On an exception during load, the page is popped without the browser-style
                    // back navigation.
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
        AppShell? contentPage = (Application.Current.MainPage as AppShell);

        //現在表示中のページのみ処理する
        if(contentPage != null && contentPage.CurrentPage == this && isLoaded)
        {
            switch (e.PropertyName)
            {
                case "FunctionKey":
                    switch (vmodel.FunctionKey)
                    {
                        // A function key acts only when its footer button is visible, so a key
                        // does nothing in a state where its button is hidden. The keyboard of the
                        // entry for the new state is then hidden, because the click handler may
                        // have changed pageStatus first.
                        case "F1":
                            if (BackButton.IsVisible)
                            {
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
                    vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                    break;
                case "CompletedKeyData":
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
        // Returns null only for a pageStatus outside the four states. Callers check for null
        // before hiding the soft keyboard.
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
                // The outline field is an Editor, not an Entry, which is why the return type is
                // InputView.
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
        // Default is returned only if pageStatus holds a value outside the four listed states.
        ScannerTargetItem result = ScannerTargetItem.Default;

        switch (pageStatus)
        {
            case PageStatus.SupplierInput:
                // In the supplier state, scanned data goes to the supplier code or the supplier
                // name, depending on the current input mode.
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
        // slipType 1 is an arrival-result slip and 2 is an arrival return; any other value leaves
        // the title text as it was.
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



        WorkNoTitleLabel.Text = ItemName.Instance[Items.ArrivalWorkNo];
        OriginalNoTitleLabel.Text = ItemName.Instance[Items.ArrivalOriginalNo];
        OutlineTitleLabel.Text = ItemName.Instance[Items.ArrivalOutline];

        // The add buttons reuse the item names from the item-name table, so the width calculation
        // in the Loaded handler must run after this method has set their text.
        AddButton1.Text = ItemName.Instance[Items.ArrivalWorkNo];
        AddButton2.Text = ItemName.Instance[Items.ArrivalOriginalNo];
        AddButton3.Text = ItemName.Instance[Items.ArrivalOutline];

        // 訂正時のみ「戻る」に
        backTextName = (operatingMode == Mode.Normal) ? "メニュー" : "戻る";

        // モードがNormalの時のみ説明テキストを表示する
        GuidanceLabel.IsVisible = operatingMode == Mode.Normal;

        LoadDisplayItems();

        //各ボタンのFrameに背景色を一括設定
        vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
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

        var controlList = new List<Entry>
        {
            SupplierEntry,
            WorkNoEntry,
            OriginalNoEntry,
        };

        foreach(var control in controlList)
        {
            control.TextChanged += (object? sender, TextChangedEventArgs e) =>
            {
                // Text set from code while the page status is being updated would raise
                // TextChanged again; the isPageStatusUpdate flag keeps those changes from starting
                // a second, nested status update.
                if (!vcHelper.isPageStatusUpdate)
                {
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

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

        TapGestureRecognizer tapGestureRecognizer = new();
        tapGestureRecognizer.Tapped += InputSwitchButton_Clicked;
        SupplierInputModeLabel.GestureRecognizers.Add(tapGestureRecognizer);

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
        AddButton2.Clicked += AddButton_Clicked;
        AddButton3.Clicked += AddButton_Clicked;

        //削除ボタン用のタップイベント設定
        WorkNoRemoveImageButton.Clicked += RemoveButton_Clicked;
        OriginalNoRemoveImageButton.Clicked += RemoveButton_Clicked;
        OutlineRemoveImageButton.Clicked += RemoveButton_Clicked;

        // クリアボタンタップイベント設定
        SupplierClearButton.Clicked += ClearButton_Clicked;

        //各グリッドの空白部分のタップイベント設定
        TapGestureRecognizer backgroundClickTGR = new();
        backgroundClickTGR.Tapped += background_Tapped;
        // The same recognizer is shared by both stacks, so a tap on empty space in either area
        // goes to background_Tapped.
        HeaderStack.GestureRecognizers.Add(backgroundClickTGR);
        DetailStack.GestureRecognizers.Add(backgroundClickTGR);

    }

    #endregion
}
