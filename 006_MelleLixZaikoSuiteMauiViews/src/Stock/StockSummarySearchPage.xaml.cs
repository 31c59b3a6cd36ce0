/*
 * Collects stock search criteria (warehouse, article code or key code, article name and article
 * category), runs a stock summary search and pushes the result list page. Input moves through four
 * field states held in pageStatus. Key, scanner, text and button events all go through
 * PageStatusUpdate, which calls the operation method for the current state. Those methods move
 * focus with the *InputActivation methods, which call EnableControls to swap entries and display
 * labels. An article lookup fills vcHelper.resultDetail.Article and the two _BAK fields, and
 * ArticleSearch checks the entry against these before any field change or search is allowed. The
 * Loaded handler must finish its first-time setup before events are acted on; isLoaded and the
 * shared view model's PropertyChanged subscription enforce this.
 */
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using MelleLix.ZaikoSuite.DataModel.Code;
using Microsoft.Maui;
using Microsoft.Maui.Platform;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock;
public partial class StockSummarySearchPage : ContentPage, IBasePage
{
    /// <summary>
    /// Page helper shared by every step: it holds the article input mode, the looked-up
    /// resultDetail, the scan data and the isPageStatusUpdate re-entry flag.
    /// </summary>
    VCHelper vcHelper;
    /// <summary>
    /// Platform service taken from vcHelper; it sets drawables, focus behaviour and the footer menu
    /// shown under the soft keyboard.
    /// </summary>
    PlatformService ps;

    /// <summary>
    /// Singleton view model shared with other pages; its PropertyChanged delivers function keys and
    /// scanner data to this page until PopAsync unsubscribes.
    /// </summary>
    CommonViewModel vmodel;
    /// <summary>
    /// Set true at the end of the first Loaded run. It separates one-time setup from later
    /// re-appearances and makes Vmodel_PropertyChanged ignore events before setup is done.
    /// </summary>
    bool isLoaded = false;
    /// <summary>
    /// Position in warehouseList of the last warehouse picked from the action sheet, written by
    /// Warehouse_Selected.
    /// </summary>
    int selectedWarehouseIndex = 0;
    /// <summary>
    /// Position in articleCategoryList of the last category picked; reset to 0 whenever a warehouse
    /// is picked.
    /// </summary>
    int selectedCategoryIndex = 0;

    /// <summary>
    /// Kept as a field so the first Loaded run can remove it from WarehouseDisplayLabel when only
    /// one warehouse is offered.
    /// </summary>
    TapGestureRecognizer? warehouseTG;


    // 画面状態
    enum PageStatus
    {
        WarehouseInput,   　// 倉庫入力中
        ArticleInput,  　 　// 品目入力中
        ArticleNameInput,   // 品名入力中
        ArticleCategoryInput,  // 品目カテゴリー入力中
    }

    /// <summary>
    /// The page starts in article input, so focus first lands on ArticleEntry.
    /// </summary>
    PageStatus pageStatus = PageStatus.ArticleInput;

    /// <summary>
    /// Last values confirmed by a successful article lookup. ArticleSearch compares ArticleEntry
    /// against the one that matches the ArticleCodeInputSearch setting to decide whether the text
    /// still needs a lookup. ArticleDispClear and the return from the list page set both back to
    /// "".
    /// </summary>
    string articleKeycode_BAK = "";
    string articleCode_BAK = "";

    /// <summary>
    /// Rows from the last search; handed to vmodel.StockSummaryList before the list page is pushed.
    /// </summary>
    List<StockSummary> resultList = new List<StockSummary>();

    /// <summary>
    /// Choices for the warehouse action sheet, filled once in Loaded according to the account role.
    /// When the category step is skipped, its Count decides whether the warehouse step comes next.
    /// </summary>
    List<Warehouse> warehouseList = new List<Warehouse>();
    /// <summary>
    /// Warehouse used for the search condition; starts as a clone of the login warehouse. Its
    /// ToString text is compared with the NotSpecified label to decide whether a warehouse filter
    /// is added.
    /// </summary>
    Warehouse selectedWarehouse = new Warehouse();

    /// <summary>
    /// Categories offered in the category action sheet; loaded once in Loaded.
    /// </summary>
    List<ArticleCategory> articleCategoryList = new List<ArticleCategory>();
    /// <summary>
    /// Category used for the search. Its ToString text is compared with two labels to choose
    /// between no filter, a category filter and the not-specified search flag.
    /// </summary>
    ArticleCategory selectedCategory = new ArticleCategory();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public StockSummarySearchPage()
    {
        // Must run first, because every named control used below is created here.
        this.InitializeComponent();

        // ビューモデル取得
        vmodel = CommonViewModel.Instance;
        // The view model is a singleton, so this subscription stays active until it is removed
        // again in PopAsync or BackButton_Clicked.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        this.BindingContext = vmodel;

        // 共通ヘルパー作成
        vcHelper = new VCHelper(this);

        // プラットフォームサービス取得
        ps = vcHelper.PService;

        // Loaded can fire each time the page is shown. Drawables and focus rules are reapplied on
        // every run, and data setup runs only on the first.
        this.Loaded += (_, _) =>
        {
            try
            {
                List<Entry> entryList = new List<Entry>
                {
                    ArticleEntry,  ArticleNameEntry
                };

                // Pressing the keyboard's completion key in either entry becomes
                // "EL_InputCompleted", which the current state's operation method handles.
                foreach (var entry in entryList)
                {
                    // 完了アクション設定
                    ps.SetCompletedAction(entry, () =>
                    {
                        // 入力完了時
                        PageStatusUpdate("EL_InputCompleted");
                    });
                    // 背景ドローブル設定
                    ps.SetDrawble(entry, DrawbleType.EntryFrameStyle);
                }
                // スピナーのドローブル設定
                ps.SetDrawble(WarehouseSpinner, DrawbleType.EntryFrameStyle);
                ps.SetDrawble(ArticleCategorySpinner, DrawbleType.EntryFrameStyle);

                // 背景ドローブル設定
                ps.SetDrawble(WarehouseDisplayLabel, DrawbleType.BlueFrameStyle);
                ps.SetDrawble(ArticleDisplayLabel, DrawbleType.BlueFrameStyle);
                ps.SetDrawble(ArticleNameDisplayLabel, DrawbleType.BlueFrameStyle);
                ps.SetDrawble(ArticleCategoryDisplayLabel, DrawbleType.BlueFrameStyle);

                ps.SetDrawble(WarehouseSpinner, DrawbleType.EntryFrameStyle);
                ps.SetDrawble(ArticleCategorySpinner, DrawbleType.EntryFrameStyle);

                // フォーカス禁止
                ps.SetUnfocusableEntry(WarehouseDisplayLabel);
                // The display labels cannot take focus, so they stay read-only; taps on them are
                // handled by the recognizers added in SetEventHandler.
                ps.SetUnfocusableEntry(ArticleDisplayLabel);
                ps.SetUnfocusableEntry(ArticleNameDisplayLabel);
                ps.SetUnfocusableEntry(ArticleCategoryDisplayLabel);

                ps.SetUnfocusableEntry(WarehouseSpinner);
                ps.SetUnfocusableEntry(ArticleCategorySpinner);

                ps.SetFocusableButton(WarehouseChangeImageButton);
                ps.SetFocusableButton(ArticleCategoryChangeImageButton);

                // First appearance only. SetEventHandler has to run before the warehouse branch
                // below, because that branch removes warehouseTG, which SetEventHandler creates.
                if (!isLoaded)
                {
                    // UI項目設定
                    SetUIItems();

                    // イベント設定
                    SetEventHandler();

                    // 画面Loaded共通処理
                    vcHelper.ViewLoaded();

                    // 倉庫一覧取得
                    List<Warehouse> whs = ZSAPIAccess.Warehouse_GetList(vmodel.LoginStatus);

                    // An account without ALLWH authority that belongs to one or more warehouses
                    // can only choose among those warehouses.
                    if (!vmodel.LoginStatus.Account.Role.HasAuthority(AuthorityType.ALLWH) && vmodel.LoginStatus.Account.MembershipWarehouse.Count > 0)
                    {
                        warehouseList = vmodel.LoginStatus.Account.MembershipWarehouse;
                    }
                    else if (whs.Count == 1 || !vmodel.LoginStatus.Account.Role.HasAuthority(AuthorityType.ALLWH) && vmodel.LoginStatus.Account.Warehouse.Code.CodeValue != "")
                    {
                        // Because && binds tighter than ||, this branch runs when the API returns
                        // exactly one warehouse, or when the account lacks ALLWH and has a
                        // non-empty warehouse code. In that case the only choice is the login
                        // warehouse, and the label tap and blue frame are removed so the warehouse
                        // step cannot be opened by tapping.
                        warehouseList = new List<Warehouse> { vmodel.LoginStatus.Warehouse.Clone() as Warehouse };
                        WarehouseDisplayLabel.GestureRecognizers.Remove(warehouseTG);
                        ps.SetDrawble(WarehouseDisplayLabel, DrawbleType.GrayFrameStyle);
                    }
                    else
                    {
                        // All other accounts get the full warehouse list from the API.
                        warehouseList = ZSAPIAccess.Warehouse_GetList(vmodel.LoginStatus, true, true);
                    }

                    // 初期値設定
                        WarehouseSpinner.Text = vmodel.LoginStatus.Warehouse.ToString();
                    // The initial selection is the login warehouse in every branch, even when the
                    // action sheet list was built from membership warehouses.
                    selectedWarehouse = vmodel.LoginStatus.Warehouse.Clone() as Warehouse;

                    // Category choices for the action sheet. Until the user picks one, the spinner
                    // shows the category item name while selectedCategory stays a new
                    // ArticleCategory.
                    articleCategoryList = ZSAPIAccess.Article_GetCategoryList(vmodel.LoginStatus, true);
                    ArticleCategorySpinner.Text = ItemName.Instance[MelleLix.ZaikoSuite.Framework.Definition.Items.ArticleCategory];

                    // 品目入力モード設定
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;

                    // 品目入力欄アクティベート
                    ArticleInputActivation();

                    // 確定用受領データクリア
                    vcHelper.resultDetail = new ArrivalResultSlipDetail();

                    // 画面ロード済み
                    isLoaded = true;
                }
                else
                {
                    // On a later appearance only the input-mode label is refreshed, and only when
                    // the article entry is the active field.
                    if (pageStatus == PageStatus.ArticleInput)
                    {
                        // 入力モードを設定する
                        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
                    }
                }
            }
            catch (Exception ex)
            {
                // 例外処理
                vcHelper.ExceptionHandling(ex,  () =>
                {
                    // If first-time setup throws, the page is closed once the exception has been
                    // handled.
                    PopAsync();
                });
            }
        };
    }

    /// <summary>
    /// スキャンキーなどのプロパティーが変更された時の処理
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">イベント</param>
    private void Vmodel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // 事前条件： 表示中の画面でない場合はリターン
        if (Application.Current.MainPage is not AppShell appShell || appShell.CurrentPage != this || !isLoaded)
        {
            // The view model is shared, so key and scan events are ignored unless this page is the
            // shell's current page and setup has finished.
            return;
        }

        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
                // ファンクションキー
                switch (vmodel.FunctionKey)
                {
                    // F1 acts as the back button when it is visible, then closes the soft keyboard
                    // of the field in use.
                    case "F1":
                        if (BackButton.IsVisible)
                        {
                            // Null sender and arguments are passed because BackButton_Clicked does
                            // not read them.
                            BackButton_Clicked(null, null);

                            // フォーカスのあるEntryを取得
                            InputView? currentEntry = GetCurrentEntry();
                            if (currentEntry != null)
                            {
                                // ソフトキーボード非表示
                                currentEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                        }
                        break;
                    // F2 and F3 are ignored on this page.
                    case "F2":
                    case "F3":
                        break;
                    // F4 acts as the skip button when it is visible, then closes the soft
                    // keyboard.
                    case "F4":
                        if (SkipButton.IsVisible)
                        {
                            SkipButton_Clicked(null, null);

                            // フォーカスのあるEntryを取得
                            InputView? currentEntry = GetCurrentEntry();
                            if (currentEntry != null)
                            {
                                // ソフトキーボード非表示
                                currentEntry.HideSoftInputAsync(CancellationToken.None);
                            }
                        }
                        break;
                }
                break;
            // Raw scanner characters are passed to vcHelper.KeyRecv as they arrive.
            case nameof(vmodel.ReceivedKeyData):
                // バーコードのスキャン受信時の処理
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
            // Any completed scanner input counts as input completion for the current state.
            case nameof(vmodel.CompletedKeyData):
                // バーコードのスキャン（連続入力時も1バイトでも受信すると入力完了とみなす）
                PageStatusUpdate("EL_InputCompleted");
                break;
        }
    }

    /// <summary>
    /// フォーカスされている入力欄を取得
    /// </summary>
    public InputView? GetCurrentEntry()
    {
        // フォーカスされている入力欄を取得
        InputView? inputView = null;

        // Each of the four states maps to one control, spinners included, so the callers that hide
        // the keyboard or set the footer menu always get a control for a defined state.
        switch (pageStatus)
        {
            case PageStatus.WarehouseInput:
                inputView = WarehouseSpinner;
                break;
            case PageStatus.ArticleInput:
                inputView = ArticleEntry;
                break;
            case PageStatus.ArticleNameInput:
                inputView = ArticleNameEntry;
                break;
            case PageStatus.ArticleCategoryInput:
                inputView = ArticleCategorySpinner;
                break;
        }

        return inputView;
    }

    /// <summary>
    /// Tells the scanner which kind of value the focused field expects. Warehouse and category
    /// states use Default, and the name state uses ArticleName. The article state follows
    /// vcHelper.articleInputMode: ArticleName, then ArticleCode, and Keycode for any other mode.
    /// </summary>
    public ScannerTargetItem GetScannerTargetItem()
    {
        ScannerTargetItem scannerTargetItem = ScannerTargetItem.Default;

        switch (pageStatus)
        {
            case PageStatus.ArticleInput:
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    scannerTargetItem = ScannerTargetItem.ArticleName;
                }
                else if (vcHelper.articleInputMode == InputMode.ArticleCode)
                {
                    scannerTargetItem = ScannerTargetItem.ArticleCode;
                }
                else
                {
                    scannerTargetItem = ScannerTargetItem.Keycode;
                }
                break;
            case PageStatus.ArticleNameInput:
                scannerTargetItem = ScannerTargetItem.ArticleName;
                break;
        }

        return scannerTargetItem;
    }

    /// <summary>
    /// イベント設定
    /// </summary>
    void SetEventHandler()
    {
        // Entryのキーボード動作イベント設定
        ps.SetEventHandler(this, HeaderScrollView);

        // Only the two typed entries report text changes. The spinners are changed through action
        // sheets.
        List<Entry> entryList = new List<Entry>
        {
             ArticleEntry,  ArticleNameEntry
        };

        foreach (var entry in entryList)
        {
            // テキスト変更時の処理を設定
            entry.TextChanged += (sender, e) =>
            {
                // Text set while PageStatusUpdate is running (the flag is true then) does not feed
                // back into another PageStatusUpdate call.
                if (!vcHelper.isPageStatusUpdate)
                {
                    // 何かが入力された時の動作をする
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

        // スピナータップ時の動作をカスタム
        var spinnerGesture_W = new TapGestureRecognizer();
        // Spinner taps and the change buttons all go to Spinner_Click, which opens the list that
        // matches the current state.
        spinnerGesture_W.Tapped += Spinner_Click;
        WarehouseSpinner.GestureRecognizers.Add(spinnerGesture_W);

        WarehouseChangeImageButton.Clicked += Spinner_Click;

        var spinnerGesture_C = new TapGestureRecognizer();
        spinnerGesture_C.Tapped += Spinner_Click;
        ArticleCategorySpinner.GestureRecognizers.Add(spinnerGesture_C);

        ArticleCategoryChangeImageButton.Clicked += Spinner_Click;

        // スキャンボタンのイベント設定
        ArticleScanImageButton.Clicked += ScanButton_Clicked;
        ArticleNameScanImageButton.Clicked += ScanButton_Clicked;

        // The search button goes through ArticleEntry_Completed, which checks for an unconfirmed
        // article entry before searching.
        SearchButton.Clicked += (s, e) => ArticleEntry_Completed();

        // 戻るボタンのイベント設定
        BackButton.Clicked += BackButton_Clicked;

        // スキップボタンのイベント設定
        SkipButton.Clicked += SkipButton_Clicked;

        // 入力モード変更ボタンのイベント設定
        InputSwitchButton.Clicked += InputSwitchButton_Clicked;

        // 入力モード変更テキストのイベント設定
        var inputModeTG = new TapGestureRecognizer();
        inputModeTG.Tapped += InputSwitchButton_Clicked;
        ArticleInputModeLabel.GestureRecognizers.Add(inputModeTG);

        // 戻るボタンのイベント設定
        var backTG = new TapGestureRecognizer();
        backTG.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(backTG);

        // スキップボタンのイベント設定
        var skipTG = new TapGestureRecognizer();
        skipTG.Tapped += SkipButton_Clicked;
        SkipLabel.GestureRecognizers.Add(skipTG);

        // 倉庫
        warehouseTG = new TapGestureRecognizer();
        warehouseTG.Tapped += Warehouse_Click;
        WarehouseDisplayLabel.GestureRecognizers.Add(warehouseTG);

        // 品目
        var articleTG = new TapGestureRecognizer();
        articleTG.Tapped += Article_Click;
        ArticleDisplayLabel.GestureRecognizers.Add(articleTG);

        // 品名
        var articleNameTG = new TapGestureRecognizer();
        articleNameTG.Tapped += ArticleName_Click;
        ArticleNameDisplayLabel.GestureRecognizers.Add(articleNameTG);

        // 品目カテゴリー
        var articleCategoryTG = new TapGestureRecognizer();
        articleCategoryTG.Tapped += ArticleCategory_Click;
        ArticleCategoryDisplayLabel.GestureRecognizers.Add(articleCategoryTG);

        // 背景のタップイベント
        var bgTG = new TapGestureRecognizer();
        // The same recognizer instance is attached to both stacks, so a tap anywhere on the header
        // or detail area reaches background_Tapped.
        bgTG.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(bgTG);
        DetailStack.GestureRecognizers.Add(bgTG);
    }

    /// <summary>
    /// 背景タップ時の処理
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">イベント</param>
    private void background_Tapped(object? sender, TappedEventArgs e)
    {
        // Picks the grid and button of the active field. A background tap that lands near that
        // button acts like a tap on the button, which gives the small button a larger hit area.
        Grid? detailGrid = null;
        Border? scanButton = null;
        switch (pageStatus)
        {
            case PageStatus.WarehouseInput:
                detailGrid = DetailGrid1;
                scanButton = WarehouseChangeButton;
                break;
            case PageStatus.ArticleInput:
                detailGrid = DetailGrid1;
                scanButton = ArticleScanButton;
                break;
            case PageStatus.ArticleNameInput:
                detailGrid = DetailGrid2;
                scanButton = ArticleNameScanButton;
                break;
            case PageStatus.ArticleCategoryInput:
                detailGrid = DetailGrid2;
                scanButton = ArticleCategoryChangeButton;
                break;
        }

        if (detailGrid != null && scanButton != null)
        {
            // The hit area grows by this margin on every side. Example: a 40×40 button at (200,10)
            // with offset 8 gives the rectangle (192,2,56,56), so a tap at (195,5) counts as a
            // hit.
            double offset = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

            var posDetail = e.GetPosition(detailGrid);
            Rect? posBtnScan = null;
            // A hidden button produces no rectangle, so the tap is ignored.
            if (scanButton.IsVisible)
            {
                // マージン幅のオフセットを設定
                posBtnScan = new Rect(scanButton.Bounds.X - offset, scanButton.Bounds.Y - offset, scanButton.Width + offset * 2, scanButton.Height + offset * 2);
            }

            if (posDetail.HasValue && posBtnScan.HasValue)
            {
                // A hit opens the warehouse or category list in those states. In the two text
                // states it runs the scan action.
                if (posBtnScan.Value.Contains(posDetail.Value.X, posDetail.Value.Y))
                {
                    if (pageStatus == PageStatus.WarehouseInput)
                    {
                        // 倉庫スピナーをタップしているのと同じ
                        Warehouse_ShowList();
                    }
                    else if (pageStatus == PageStatus.ArticleCategoryInput)
                    {
                        // 品目カテゴリーピナーをタップしているのと同じ
                        ArticleCategory_ShowList();
                    }
                    else
                    {
                        // スキャンボタンボタンをタップしているのと同じ
                        ScanButton_Clicked(sender, e);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 倉庫情報入力
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">イベント</param>
    private void Warehouse_Click(object? sender, TappedEventArgs e)
    {
        // 品目情報を取得
        if (ArticleSearch())
        {
            // If the article entry holds text that has not been looked up, a lookup starts instead
            // and this tap does nothing else, so the user taps again after the lookup.
            return;
        }

        // The warehouse step is opened after a 100 ms delay, and the change runs back on the main
        // thread.
        if (pageStatus != PageStatus.WarehouseInput)
        {
            // 倉庫情報入力欄をアクティベートする。
            Task.Run(async () =>
            {
                await Task.Delay(100);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // 倉庫情報入力欄をアクティベート
                    WarehouseInputActivation();
                });
            });
        }
    }

    /// <summary>
    /// 品目情報入力
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">イベント</param>
    private void Article_Click(object? sender, TappedEventArgs e)
    {
        // A tap on the article label switches to article input without a lookup check, because
        // that is the field being edited.
        if (!ArticleEntry.IsFocused)
        {
            // 品目情報入力欄をアクティベートする。
            ArticleInputActivation();
        }
    }

    /// <summary>
    /// 品名情報入力
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">イベント</param>
    private void ArticleName_Click(object? sender, TappedEventArgs e)
    {
        // 品目情報を取得
        if (ArticleSearch())
        {
            // An unconfirmed article entry is looked up first, and the name field opens on a later
            // tap.
            return;
        }

        if (!ArticleNameEntry.IsFocused)
        {
            // 品名情報入力欄をアクティベートする。
            ArticleNameInputActivation();
        }
    }

    /// <summary>
    /// 品目カテゴリー情報入力
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">イベント</param>
    private void ArticleCategory_Click(object? sender, TappedEventArgs e)
    {
        // 品目情報を取得
        if (ArticleSearch())
        {
            // An unconfirmed article entry is looked up first, and the category step opens on a
            // later tap.
            return;
        }

        // 品目カテゴリー情報入力
        if (pageStatus != PageStatus.ArticleCategoryInput)
        {
            // 品目カテゴリー情報入力欄をアクティベートする。
            Task.Run(async () =>
            {
                await Task.Delay(100);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // 品目カテゴリー情報入力欄をアクティベート
                    ArticleCategoryInputActivation();
                });
            });

        }
    }

    /// <summary>
    /// 品目入力内容を検索する
    /// </summary>
    /// <returns>品目の検索を行った場合は true</returns>
    private bool ArticleSearch()
    {
        // Returns true only in article input when the entry is not empty and differs from the
        // confirmed backup; a lookup has been started in that case. Example: with
        // ArticleCodeInputSearch on, articleCode_BAK "C1" and entry "C2", a lookup starts and the
        // method returns true. An empty entry clears the article and returns false.
        bool ret = false;

        // 品目入力
        if (pageStatus == PageStatus.ArticleInput)
        {
            if (ArticleEntry.Text != "")
            {
                // The backup compared here is the same value AfterArticleInputProcess writes into
                // ArticleEntry: the article code when ArticleCodeInputSearch is on, the barcode
                // when it is off.
                string bkup = vmodel.SystemSettings.ArticleCodeInputSearch ? articleCode_BAK : articleKeycode_BAK;

                if (ArticleEntry.Text != bkup)
                {
                    // 最後の入力値に変更があるなら品目取得
                    ArticleInputProcess(ArticleEntry.Text, "");
                    return true;
                }
            }
            else
            {
                // 品目情報ブランク
                ArticleDispClear();
            }
        }

        return ret;
    }

        // クリックイベント

        private void Spinner_Click(object sender, EventArgs e)
        {
            // Acts only in the warehouse and category states; in the text states the call does
            // nothing.
            if (pageStatus == PageStatus.WarehouseInput)
            {
                // 倉庫一覧表示
                Warehouse_ShowList();
            }

            if (pageStatus == PageStatus.ArticleCategoryInput)
            {
                // カテゴリ一覧表示
                ArticleCategory_ShowList();
            }
        }

        /// <summary>
        /// Enables or disables the search button and the footer buttons together, so a second
        /// search cannot start while one is running.
        /// </summary>
        private void TransitionButtonEnabled(bool isEnabled = true)
        {
            SearchButton.IsEnabled = isEnabled;

            BackButton.IsEnabled = isEnabled;
            BackLabel.IsEnabled = isEnabled;
            SwitchButton.IsEnabled = isEnabled;
            SwitchLabel.IsEnabled = isEnabled;
            SkipButton.IsEnabled = isEnabled;
            SkipLabel.IsEnabled = isEnabled;
        }

        private void ArticleInputProcess(string inputData, string bartype)
        {
            try
            {
                // Input that came from a scan does not beep here.
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }

                // Empty input clears the article display and moves on to the name field.
                if (string.IsNullOrEmpty(inputData))
                {
                    //未入力で入力項目からフォーカスが外れたら、表示を元に戻す
                    ArticleDispClear();
                    ArticleNameInputActivation();
                }
                else
                {
                    // Saved so that a failed lookup leaves the input mode as it was before this
                    // call.
                    InputMode articleInputModeBefore = vcHelper.articleInputMode;

                    /*　入力文字列や入力エリアから品目データを取得し、品目情報取得完了後、処理を行う　*/
                    vcHelper.ArticleInputAsync(inputData, vcHelper.articleInputMode, bartype, (result) =>
                    {
                        // On a failed lookup the article fields are cleared and focus returns to
                        // article input.
                        if (!result)
                        {
                            //品目情報が取得できなかった場合、表示を元に戻す
                            vcHelper.articleInputMode = articleInputModeBefore;
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                        // AfterArticleInputProcess runs unless TransitionKeyCodeInput returns
                        // true, including after a failed lookup.
                        if (!vcHelper.TransitionKeyCodeInput())
                        {
                            AfterArticleInputProcess();
                        }
                    });
                }

                // Runs as soon as the lookup has been started, not when its callback fires. It
                // lets the next IsEnabledNextEvent(false) check in the operation methods pass
                // again.
                vcHelper.IsEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                // On an exception the article is cleared and the user re-enters it.
                ArticleDispClear();
                ArticleInputActivation();
                vcHelper.ExceptionHandling(ex);
            }
        }

        private void AfterArticleInputProcess()
        {
            // Acts only when the lookup produced an article with a non-empty barcode.
            if (vcHelper.resultDetail.Article != null && ((Code)vcHelper.resultDetail.Article.Barcode).CodeValue != "")
            {
                // 指定コード入力検索
                if (vmodel.SystemSettings.ArticleCodeInputSearch)
                {
                    // The entry shows the value that matches the search setting, and the label
                    // shows the other. Example: with the setting off, barcode "B1" and code "C1",
                    // the entry gets "B1", the label gets "C1" and articleKeycode_BAK becomes
                    // "B1".
                    ArticleEntry.Text = vcHelper.GetArticleCode();
                    ArticleCodeLabel.Text = ((Code)vcHelper.resultDetail.Article.Barcode).CodeValue;
                }
                else
                {
                    ArticleEntry.Text = ((Code)vcHelper.resultDetail.Article.Barcode).CodeValue;
                    ArticleCodeLabel.Text = vcHelper.GetArticleCode();
                }

                // Both backups are stored, so ArticleSearch finds no change until the user edits
                // the entry.
                articleKeycode_BAK = ((Code)vcHelper.resultDetail.Article.Barcode).CodeValue;
                articleCode_BAK = vcHelper.GetArticleCode();
                ArticleNameInputActivation();

                // Article-name mode is replaced by the default mode for the next article input.
                if (vcHelper.articleInputMode == InputMode.ArticleName)
                {
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                }
            }
        }

        // フッターメニュー

        protected override bool OnBackButtonPressed()
        {
            // 上（戻るキー）ならバツ
            return true;
        }

        /// <summary>
        /// Unsubscribes before navigating. PopAsync removes the same handler again, and removing a
        /// handler that is no longer attached does nothing.
        /// </summary>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                vmodel.PropertyChanged -= new PropertyChangedEventHandler(Vmodel_PropertyChanged);

                // A TargetInvocationException thrown during the pop is caught and ignored.
                PopAsync();
            }
            catch (System.Reflection.TargetInvocationException)
            {
            }
        }

        /// <summary>
        /// Changing the input mode only applies while the article entry is the active field.
        /// </summary>
        private void InputSwitchButton_Clicked(object sender, EventArgs e)
        {
            if (pageStatus == PageStatus.ArticleInput)
            {
                // 入力切り替え
                PageStatusUpdate("EL_InputChange");
            }
        }

        private void SpaceButton_Clicked(object sender, EventArgs e) { }

        /// <summary>
        /// Skip is handled by the current state's operation method.
        /// </summary>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            PageStatusUpdate("EL_Skip");
        }

        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            // The soft keyboard is closed before the scanner page opens over this page.
            InputView currentEntry = GetCurrentEntry();
            if (currentEntry != null)
            {
                currentEntry.HideSoftInputAsync(CancellationToken.None);
            }
            // スキャン実行
            vcHelper.ShowScannerPage();
        }

        /// <summary>
        /// Single entry point for every field event. The isPageStatusUpdate flag stays true for the
        /// whole call so TextChanged handlers do not re-enter. Each call ends by refreshing the
        /// auto-logout timer. With the default "" no operation method has a matching case, so the
        /// call only refreshes the timer.
        /// </summary>
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                vcHelper.isPageStatusUpdate = true;

                switch (pageStatus)
                {
                    case PageStatus.WarehouseInput:
                        WarehouseInputOperation(element);
                        break;

                    case PageStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;

                    case PageStatus.ArticleNameInput:
                        ArticleNameInputOperation(element);
                        break;

                    case PageStatus.ArticleCategoryInput:
                        ArticleCategoryInputOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
            finally
            {
                AutoLogoutManager.UpdateAutoLogoutTimer();
                vcHelper.isPageStatusUpdate = false;
            }
        }

        void WarehouseInputActivation()
        {
            // pageStatus is set before EnableControls because EnableControls reads it through
            // GetCurrentEntry to attach the footer menu.
            pageStatus = PageStatus.WarehouseInput;

            EnableControls(pageStatus);
            WarehouseSetFocus();
        }

        /// <summary>
        /// Article-name mode is only used for the article field while a lookup is running, so it is
        /// replaced by the mode from the settings here.
        /// </summary>
        void ArticleInputActivation()
        {
            // ●未定義だが入力モードが品目名称の場合、品目コードへ戻す
            if (vcHelper.articleInputMode == InputMode.ArticleName)
            {
                vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
            }

            pageStatus = PageStatus.ArticleInput;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(ArticleEntry);
            // Sets the selection length to the full text length.
            ArticleEntry.SelectionLength = ArticleEntry.Text.Length;

            // Updates the mode label and the entry to show the current input mode.
            vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
        }

        void ArticleNameInputActivation()
        {
            pageStatus = PageStatus.ArticleNameInput;
            EnableControls(pageStatus);
            ps.SetFocusAndHydeKeyboard(ArticleNameEntry);
            ArticleNameEntry.SelectionLength = ArticleNameEntry.Text.Length;
        }

        void ArticleCategoryInputActivation()
        {
            pageStatus = PageStatus.ArticleCategoryInput;
            EnableControls(pageStatus);
            ArticleCategorySetFocus();
        }

        void WarehouseInputOperation(string element)
        {
            try
            {
                // Completion and skip pass only when IsEnabledNextEvent(false) allows it;
                // otherwise the event is dropped.
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    // Skip order: warehouse, then article, then name, then category, then back to
                    // warehouse or article.
                    case "EL_Skip":
                        vmodel.BeepOK();
                        ArticleInputActivation();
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

        void ArticleInputOperation(string element)
        {
            try
            {
                // Completion and skip are dropped while IsEnabledNextEvent(false) refuses them.
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    // The scan button shows only while the entry is empty, unless scan buttons are
                    // switched off in the view model.
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff)
                        {
                            return;
                        }

                        ArticleScanButton.IsVisible = ArticleEntry.Text == "";
                        break;

                    // Scanned data is looked up together with its barcode type.
                    case "EL_InputScan":
                        ArticleInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;

                    // Typed input is looked up with an empty barcode type.
                    case "EL_InputCompleted":
                        // 入力完了
                        ArticleInputProcess(ArticleEntry.Text, "");
                        break;

                    // Applies a lookup result that was chosen elsewhere, without starting a new
                    // lookup.
                    case "EL_Article_Select":
                        AfterArticleInputProcess();
                        break;

                    // Moves to the next input mode. The DisplayArticleCode setting is passed to
                    // NextInputMode.
                    case "EL_InputChange":
                        // 入力切り替え
                        vcHelper.articleInputMode = CommonFunc.NextInputMode(
                            vcHelper.articleInputMode,
                            vmodel.SystemSettings.DisplayArticleCode
                        );
                        vcHelper.DisplayInputMode(
                            vcHelper.articleInputMode,
                            ArticleInputModeLabel,
                            ArticleEntry
                        );
                        break;

                    case "EL_Skip":
                        ArticleEntry.HideSoftInputAsync(CancellationToken.None);
                        vmodel.BeepOK();
                        // Text that differs from the confirmed backup is discarded before the step
                        // is skipped. Example: backup "B1" and entry "B12" clear the article,
                        // while an unchanged "B1" is kept.
                        if (
                            ArticleEntry.Text == ""
                            || ArticleEntry.Text
                                != (
                                    vmodel.SystemSettings.ArticleCodeInputSearch
                                        ? articleCode_BAK
                                        : articleKeycode_BAK
                                )
                        )
                        {
                            ArticleDispClear();
                        }
                        ArticleNameInputActivation();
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

        void ArticleNameInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    // Same scan-button rule as the article entry.
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff)
                        {
                            return;
                        }

                        ArticleNameScanButton.IsVisible = ArticleNameEntry.Text == "";
                        break;

                    // Scanned text is written into the name field and the category step opens.
                    case "EL_InputScan":
                        //品目名称はバーコード入力では入れないが一応
                        ArticleNameEntry.Text = vcHelper.scanData;
                        ArticleCategoryInputActivation();
                        break;

                    // A completed name is not validated; it is only trimmed later when the search
                    // is built.
                    case "EL_InputCompleted":
                        // 入力完了
                        vmodel.BeepOK();
                        ArticleCategoryInputActivation();
                        break;

                    case "EL_Skip":
                        ArticleNameEntry.HideSoftInputAsync(CancellationToken.None);
                        vmodel.BeepOK();
                        ArticleCategoryInputActivation();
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

        void ArticleCategoryInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" || element == "EL_Skip")
                {
                    if (!vcHelper.IsEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_Back":
                        PopAsync();
                        break;

                    // After the category step, the warehouse step follows only when there is more
                    // than one warehouse to choose from; otherwise input returns to the article
                    // field.
                    case "EL_Skip":
                        vmodel.BeepOK();
                        if (warehouseList.Count > 1)
                        {
                            WarehouseInputActivation();
                        }
                        else
                        {
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }

        void SetUIItems()
        {
            // Fixed page title, plus item-name labels for the three field headers.
            TitleLabel.Text = "在庫参照（品目別）";
            WarehouseTitleLabel.Text = ItemName.Instance[Items.Warehouse];
            ArticleTitleLabel.Text = ItemName.Instance[Items.KeyCode];
            ArticleCategoryTitleLabel.Text = ItemName.Instance[Items.ArticleCategory];

            vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
            vcHelper.SetFooterMenuBackColor(SwitchButton, SwitchLabel, 2);
            vcHelper.SetFooterMenuBackColor(SkipButton, SkipLabel, 4);
        }

        void ArticleDispClear()
        {
            // Resets the looked-up article, the entry, the helper's ArticleInputITFJANbowlData and
            // both backups. With the backups empty, the next non-empty entry always triggers a
            // lookup.
            vcHelper.resultDetail.Article = new DataModel.Master.Article();
            ArticleEntry.Text = "";
            vcHelper.ArticleInputITFJANbowlData = "";
            ArticleCodeLabel.Text = "　";
            articleKeycode_BAK = "";
            articleCode_BAK = "";
        }

        void EnableControls(PageStatus status)
        {
            // All four footer slots start as Space, and only the ones set below change.
            FooterMenuType leftButtonFM = FooterMenuType.Space;
            FooterMenuType centerButtonFM = FooterMenuType.Space;
            FooterMenuType rightButtonFM = FooterMenuType.Space;
            FooterMenuType enterButtonFM = FooterMenuType.Space;

            // Copies the current field values into the display labels before the visibility swap,
            // so inactive fields show the latest input.
            WarehouseDisplayLabel.Text = WarehouseSpinner.Text;
            ArticleDisplayLabel.Text = ArticleEntry.Text;
            ArticleNameDisplayLabel.Text = ArticleNameEntry.Text;
            ArticleCategoryDisplayLabel.Text = ArticleCategorySpinner.Text;

            //入力モード
            ArticleInputModeLabel.IsVisible = (status == PageStatus.ArticleInput);
            //コードラベル
            if (vmodel.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.IsVisible = !(status == PageStatus.ArticleInput);
            }
            else
            {
                if (vcHelper.ArticleInputITFJANbowlData != "")
                {
                    ArticleCodeLabel.IsVisible = !(status == PageStatus.ArticleInput);
                }
                else
                {
                    ArticleCodeLabel.IsVisible = false;
                }
            }

            //入力切替ボタン
            InputSwitchButton.IsVisible = status == PageStatus.ArticleInput;
            //実行ボタン
            SwitchButton.IsVisible = false;
            SwitchLabel.IsVisible = false;
            //スキップボタン
            SkipButton.IsVisible = true;
            SkipLabel.IsVisible = true;
            enterButtonFM = FooterMenuType.Skip;

            // With scan buttons switched off, both stay hidden in every state. Otherwise each
            // shows only while its field is active.
            if (vmodel.ScanButtonOff)
            {
                ArticleScanButton.IsVisible = false;
                ArticleNameScanButton.IsVisible = false;
            }
            else
            {
                //品目コードボタン
                ArticleScanButton.IsVisible = (status == PageStatus.ArticleInput);
                //品目名称ボタン
                ArticleNameScanButton.IsVisible = (status == PageStatus.ArticleNameInput);
            }

            WarehouseChangeButton.IsVisible = (status == PageStatus.WarehouseInput);
            ArticleCategoryChangeButton.IsVisible = (status == PageStatus.ArticleCategoryInput);

            //spinner
            WarehouseSpinner.IsVisible = (status == PageStatus.WarehouseInput);
            WarehouseDisplayLabel.IsVisible = (status != PageStatus.WarehouseInput);

            //品目コードエントリー
            ArticleEntry.IsVisible = status == PageStatus.ArticleInput;
            //品目コード表示ラベル
            ArticleDisplayLabel.IsVisible = !(status == PageStatus.ArticleInput);
            //品目名称エントリー
            ArticleNameEntry.IsVisible = status == PageStatus.ArticleNameInput;
            //品目名称表示ラベル
            ArticleNameDisplayLabel.IsVisible = !(status == PageStatus.ArticleNameInput);
            //カテゴリエントリー
            ArticleCategorySpinner.IsVisible = (status == PageStatus.ArticleCategoryInput);
            //カテゴリ表示ラベル
            ArticleCategoryDisplayLabel.IsVisible = !(status == PageStatus.ArticleCategoryInput);

            BackLabel.Text = "メニュー";

            // The left slot is set to Menu to match the back button's "メニュー" label.
            leftButtonFM = FooterMenuType.Menu;

            // 各エントリーのキーボード下にフッターメニューを出す対応
            InputView currentEntry = GetCurrentEntry();
            if (currentEntry != null)
            {
                ps.SetFooterManu(
                    currentEntry,
                    BackButton.IsVisible ? leftButtonFM : FooterMenuType.Space,
                    SwitchButton.IsVisible ? centerButtonFM : FooterMenuType.Space,
                    rightButtonFM,
                    SkipButton.IsVisible ? enterButtonFM : FooterMenuType.Space
                );
            }
        }

        /// <summary>
        /// Runs from the search button. The buttons stay disabled until stockSummarySearchAsync or
        /// an error path enables them again.
        /// </summary>
        private async void ArticleEntry_Completed()
        {
            try
            {
                TransitionButtonEnabled(false);
                // An unconfirmed article entry starts a lookup instead of a search, and the user
                // presses search again afterwards.
                if (ArticleSearch())
                {
                    // 入力チェック失敗のため処理終了
                    TransitionButtonEnabled(true);
                    return;
                }

                vmodel.BeepOK();

                // 検索条件をセットしします
                StockSummarySearchCondition condition = new();
                condition.IsSelectMode = true;
                // 倉庫設定（指定しない場合は以降の項目を未入力）
                if (!selectedWarehouse.ToString().Equals(ItemName.Instance[Framework.Definition.Items.NotSpecified]))
                {
                    condition.Warehouse.Code.CodeValue = selectedWarehouse.Code.CodeValue;
                }
                // 品番
                if (vcHelper.resultDetail.Article.Barcode.CodeValue != "")
                {
                    condition.ArticleBarcodeEqual.CodeValue = vcHelper.resultDetail.Article.Barcode.CodeValue;
                }
                // 品名
                if (ArticleNameEntry.Text.Trim() != "")
                {
                    condition.ArticleName = ArticleNameEntry.Text.Trim();
                    condition.ArticleNameWordType = InputWordType.PartialMatch;
                }

                // カテゴリ
                if (selectedCategory.ToString().Equals(ItemName.Instance[Framework.Definition.Items.NotSpecified]))
                {
                    // 指定しないが選択された
                    condition.ArticleCategory = new ArticleCategory();
                }
                else
                {
                    condition.ArticleCategory = selectedCategory;
                }
                condition.ArticleCategoryNotSpecified = selectedCategory.ToString().Equals(ItemName.Instance[Framework.Definition.Items.ArticleCategoryNotSpecifiedSearch]);

                //条件をセットしたら検索を行い次へ

                stockSummarySearchAsync(condition);
            }
            catch (Exception ex)
            {
                TransitionButtonEnabled(true);
                vcHelper.ExceptionHandling(ex);
            }
            finally
            {
                AutoLogoutManager.UpdateAutoLogoutTimer();
            }
        }

        async Task stockSummarySearchAsync(StockSummarySearchCondition condition)
        {
            StockSummaryListPage stockSummaryListPage = null!;
            try
            {
                // The record cap of 301 is set on the condition before the API call.
                condition.MaxRecordCount = 301;
                StockSummarySearchResult? result = ZSAPIAccess.Stock_SearchSummary(vmodel.LoginStatus, condition);
                // A null result or zero hits becomes an exception carrying the NO_HIT_STOCK code,
                // which the catch below passes to ExceptionHandling.
                if (result == null || result.ResultCount == 0)
                {
                    throw (new Exception(ErrInfo.ErrCode.NO_HIT_STOCK.ToString()));
                }
                resultList = result.Results;

                // 表示用在庫一覧ページを作成。非同期で呼び出すため、MainThread上で動かす。
                await MainThread.InvokeOnMainThreadAsync(() => stockSummaryListPage = new StockSummaryListPage()).WaitAsync(CancellationToken.None);

                if (resultList.Count > 0)
                {
                    // The results go to the list page through the shared view model, not through
                    // the page's constructor.
                    vmodel.StockSummaryList = resultList;
                    await Navigation.PushAsync(stockSummaryListPage, false);
                    // 次ページから戻ってくるときに、画面表示ではなく初期化する
                    stockSummaryListPage.AfterDisappearing = () =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut)
                        {
                            return;
                        }
                        WarehouseSpinner.Text = vmodel.LoginStatus.Warehouse.ToString();
                        selectedWarehouse = vmodel.LoginStatus.Warehouse.Clone() as DataModel.Master.Warehouse;
                        ArticleEntry.Text = "";
                        articleKeycode_BAK = "";
                        articleCode_BAK = "";
                        ArticleCodeLabel.Text = "";
                        ArticleNameEntry.Text = "";
                        // After a search, the category spinner shows the NotSpecified label, not
                        // the placeholder that Loaded sets.
                        ArticleCategorySpinner.Text = ItemName.Instance[Framework.Definition.Items.NotSpecified];
                        selectedCategory = new ArticleCategory();
                        vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                        ArticleInputActivation();
                        vcHelper.resultDetail = new ArrivalResultSlipDetail();
                    };
                }
                TransitionButtonEnabled(true);
            }
            catch (Exception ex)
            {
                TransitionButtonEnabled(true);
                vcHelper.ExceptionHandling(ex);
            }
        }

        void WarehouseSetFocus()
        {
            // pageStatus is already the warehouse state here, so this closes the keyboard for the
            // warehouse spinner before focus moves to the change button.
            InputView currentEntry = GetCurrentEntry();
            if (currentEntry != null)
            {
                currentEntry.HideSoftInputAsync(CancellationToken.None);
            }
            WarehouseChangeButton.Focus();
        }

        void ArticleCategorySetFocus()
        {
            // Same order as WarehouseSetFocus: close the keyboard, then focus the category change
            // button.
            InputView currentEntry = GetCurrentEntry();
            if (currentEntry != null)
            {
                currentEntry.HideSoftInputAsync(CancellationToken.None);
            }
            ArticleCategoryChangeButton.Focus();
        }

        private async void Warehouse_ShowList()
        {
            // 倉庫一覧表示
            List<string> arraylist = new List<string>();
            // The sheet lists each warehouse's ToString text. The choice is mapped back by
            // IndexOf, so when two warehouses share a text, the first one is used.
            arraylist.AddRange(warehouseList.Select(w => w.ToString()).ToArray());
            string selected = await DisplayActionSheet(
                "倉庫を選択してください",
                "キャンセル",
                null,
                arraylist.ToArray()
            );
            //選択された場合、選択された項目を表示する
            if (selected != null && selected != "キャンセル")
            {
                string selectedItem = arraylist.FirstOrDefault(item => item == selected);
                WarehouseSpinner.Text = selectedItem.ToString();
                Thread.Sleep(400);
                //ここでArticleCategory並び替え
                Task task = Task.Run(() =>
                {
                    return MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        // 選んだ倉庫を検索条件に反映する
                        Warehouse_Selected(arraylist.IndexOf(selectedItem));
                        selectedCategoryIndex = 0;
                        this.PageStatusUpdate();
                    });
                });
            }
        }

        private void Warehouse_Selected(int index)
        {
            // The index comes from the sheet's list, which has the same order as warehouseList.
            selectedWarehouse = warehouseList[index];
            selectedWarehouseIndex = index;
            WarehouseSpinner.Text = selectedWarehouse.ToString();

            ArticleInputActivation();
        }

        private async void ArticleCategory_ShowList()
        {
            // カテゴリ一覧表示
            List<string> arraylist = new List<string>();
            // Built and mapped back the same way as the warehouse sheet, so categories with the
            // same text resolve to the first one.
            arraylist.AddRange(articleCategoryList.Select(w => w.ToString()).ToArray());
            string selected = await DisplayActionSheet(
                ItemName.Instance[Items.ArticleCategory] + "を選択",
                "キャンセル",
                null,
                arraylist.ToArray()
            );
            //選択された場合、選択された項目を表示する
            if (selected != null && selected != "キャンセル")
            {
                string selectedItem = arraylist.FirstOrDefault(item => item == selected);
                ArticleCategorySpinner.Text = selectedItem.ToString();
                Thread.Sleep(400);
                //カテゴリ画面の再描画
                Task task = Task.Run(() =>
                {
                    // Unlike a warehouse pick, a category pick keeps the category step active. The
                    // PageStatusUpdate() call only refreshes the timer.
                    return MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        // 選んだ分類を検索条件に反映する
                        ArticleCategory_Selected(arraylist.IndexOf(selectedItem));
                        this.PageStatusUpdate();
                    });
                });
            }
        }

        private void ArticleCategory_Selected(int index)
        {
            // The chosen category is stored as the list instance itself, and it is passed into the
            // search condition unchanged.
            selectedCategory = articleCategoryList[index];
            selectedCategoryIndex = index;
            ArticleCategorySpinner.Text = selectedCategory.ToString();
        }

        private void PopAsync()
        {
            // Unsubscribes from the shared view model and calls vcHelper.ViewUnloaded before
            // popping without animation. The pop task is not awaited.
            vmodel.PropertyChanged -= new PropertyChangedEventHandler(Vmodel_PropertyChanged);
            vcHelper.ViewUnloaded();
            Navigation.PopAsync(false);
        }
}
