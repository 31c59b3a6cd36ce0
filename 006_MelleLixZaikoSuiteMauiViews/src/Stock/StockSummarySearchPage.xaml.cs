using MelleLix.ZaikoSuite.DataModel.History;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Framework.Common;
using MelleLix.ZaikoSuite.Framework.Common.Logging;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework.ErrorHandling;
using MelleLix.ZaikoSuite.Framework.License;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.WebAPI.Config;
using Maui.FixesAndWorkarounds;
using Java.Net;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock;
[XamlFilePath("Views\\Stock\\StockSummarySearchPage.xaml")]
public partial class StockSummarySearchPage : ContentPage, IBasePage
{
    VCHelper vcHelper;
    PlatformService ps;

    CommonViewModel vmodel;
    bool isLoaded = false;
    int selectedWarehouseIndex = 0;
    int selectedCategoryIndex = 0;

    TapGestureRecognizer? warehouseTG;


    // 画面状態
    enum PageStatus
    {
        WarehouseInput,   　// 倉庫入力中
        ArticleInput,  　 　// 品目入力中
        ArticleNameInput,   // 品名入力中
        ArticleCategoryInput,  // 品目カテゴリー入力中
    }

    PageStatus pageStatus = PageStatus.ArticleInput;

    string articleKeycode_BAK = "";
    string articleCode_BAK = "";

    List<StockSummary> resultList = new List<StockSummary>();

    List<Warehouse> warehouseList = new List<Warehouse>();
    Warehouse selectedWarehouse = new Warehouse();

    List<ArticleCategory> articleCategoryList = new List<ArticleCategory>();
    ArticleCategory selectedCategory = new ArticleCategory();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public StockSummarySearchPage()
    {
        this.InitializeComponent();

        // ビューモデル取得
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        this.BindingContext = vmodel;

        // 共通ヘルパー作成
        vcHelper = new VCHelper(this);

        // プラットフォームサービス取得
        ps = vcHelper.PService;

        this.Loaded += (_, _) =>
        {
            try
            {
                List<Entry> entryList = new List<Entry>
                {
                    ArticleEntry,  ArticleNameEntry
                };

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
                ps.SetUnfocusableEntry(ArticleDisplayLabel);
                ps.SetUnfocusableEntry(ArticleNameDisplayLabel);
                ps.SetUnfocusableEntry(ArticleCategoryDisplayLabel);

                ps.SetUnfocusableEntry(WarehouseSpinner);
                ps.SetUnfocusableEntry(ArticleCategorySpinner);

                ps.SetFocusableButton(WarehouseChangeImageButton);
                ps.SetFocusableButton(ArticleCategoryChangeImageButton);

                // Loaded fires again whenever the page returns to view. The drawables and focus
                // settings above are applied every time, but handlers, lists and defaults are set
                // only once. Running SetEventHandler twice would attach every handler twice.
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

                    // Non-administrators who belong to at least one warehouse get only their
                    // membership list, even when the full list has a single entry. Administrators
                    // never take this branch.
                    if (!vmodel.LoginStatus.Account.Role.HasAuthority(AuthorityType.PolicyAdministrator) && vmodel.LoginStatus.Account.MembershipWarehouse.Count > 0)
                    {
                        warehouseList = vmodel.LoginStatus.Account.MembershipWarehouse;
                    }
                    else if (whs.Count == 1 || !vmodel.LoginStatus.Account.Role.HasAuthority(AuthorityType.PolicyAdministrator) && vmodel.LoginStatus.Account.Warehouse.Code.CodeValue != "")
                    {
                        // When there is only one warehouse, or a non-administrator has a fixed
                        // account warehouse, the list holds just a copy of the login warehouse.
                        // Removing warehouseTG and graying the frame means tapping the warehouse
                        // area no longer moves input there. This depends on SetEventHandler having
                        // run first so warehouseTG is set.
                        warehouseList = new List<Warehouse> { vmodel.LoginStatus.Warehouse.Clone() as Warehouse };
                        WarehouseDisplayLabel.GestureRecognizers.Remove(warehouseTG);
                        ps.SetDrawble(WarehouseDisplayLabel, DrawbleType.GrayFrameStyle);
                    }
                    else
                    {
                        // Administrators, and non-administrators with no membership and no account
                        // warehouse, get the list fetched again with the two extra flags, not the
                        // whs list fetched above.
                        warehouseList = ZSAPIAccess.Warehouse_GetList(vmodel.LoginStatus, true, true);
                    }

                    // 初期値設定
                        WarehouseSpinner.Text = vmodel.LoginStatus.Warehouse.ToString();
                    // The selected warehouse is a clone, so later changes to selectedWarehouse do
                    // not alter the login status object.
                    selectedWarehouse = vmodel.LoginStatus.Warehouse.Clone() as Warehouse;

                    articleCategoryList = ZSAPIAccess.Article_GetCategoryList(vmodel.LoginStatus, true);
                    ArticleCategorySpinner.Text = ItemName.Instance[MelleLix.ZaikoSuite.Framework.Definition.Items.ArticleCategory];

                    // 品目入力モード設定
                    vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.Keycode;

                    // 品目入力欄アクティベート
                    ArticleInputActivation();

                    // 確定用受領データクリア
                    vcHelper.resultDetail = new ArrivalResultSlipDetail();

                    // 画面ロード済み
                    isLoaded = true;
                }
                else
                {
                    // On later loads only the article input mode label is redrawn, and only when
                    // article input is active, so the entered values and selections are kept.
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
                    // Any failure while loading leaves the page unusable, so the handler pops back
                    // to the previous page.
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
            return;
        }

        switch (e.PropertyName)
        {
            case nameof(vmodel.FunctionKey):
                // ファンクションキー
                switch (vmodel.FunctionKey)
                {
                    case "F1":
                        // F1 and F4 act only while their buttons are visible, so a function key
                        // cannot do what the screen does not currently offer.
                        if (BackButton.IsVisible)
                        {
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
                    // F2 and F3 are left to do nothing on this page.
                    case "F2":
                    case "F3":
                        break;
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
            case nameof(vmodel.ReceivedKeyData):
                // バーコードのスキャン受信時の処理
                vcHelper.KeyRecv(vmodel.ReceivedKeyData);
                break;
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
    /// Only the article code and article name inputs set a scan target. The warehouse and category
    /// inputs use Default.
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

        List<Entry> entryList = new List<Entry>
        {
             ArticleEntry,  ArticleNameEntry
        };

        foreach (var entry in entryList)
        {
            // テキスト変更時の処理を設定
            entry.TextChanged += (sender, e) =>
            {
                // isPageStatusUpdate guards against text set during a status update being handled
                // as user typing, which would feed back into PageStatusUpdate.
                if (!vcHelper.isPageStatusUpdate)
                {
                    // 何かが入力された時の動作をする
                    PageStatusUpdate("EL_TextChange");
                }
            };
        }

        // スピナータップ時の動作をカスタム
        var spinnerGesture_W = new TapGestureRecognizer();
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

        SearchButton.Clicked += SearchButton_Click;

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
        bgTG.Tapped += background_Tapped;
        HeaderStack.GestureRecognizers.Add(bgTG);
        // One recognizer serves both stacks. Its position is measured against a detail grid, not
        // the tapped stack.
        DetailStack.GestureRecognizers.Add(bgTG);
    }

    /// <summary>
    /// 背景タップ時の処理
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">イベント</param>
    private void background_Tapped(object? sender, TappedEventArgs e)
    {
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
            double offset = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

            var posDetail = e.GetPosition(detailGrid);
            Rect? posBtnScan = null;
            if (scanButton.IsVisible)
            {
                // マージン幅のオフセットを設定
                posBtnScan = new Rect(scanButton.Bounds.X - offset, scanButton.Bounds.Y - offset, scanButton.Width + offset * 2, scanButton.Height + offset * 2);
            }

            // A hidden button leaves posBtnScan null, so background taps then do nothing.
            if (posDetail.HasValue && posBtnScan.HasValue)
            {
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
            return;
        }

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
        // Re-activating while already focused would redo activation for no reason, so it is
        // skipped.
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
        bool ret = false;

        // 品目入力
        if (pageStatus == PageStatus.ArticleInput)
        {
            if (ArticleEntry.Text != "")
            {
                // The last looked-up value is kept per mode, code or keycode, chosen by the system
                // setting, not by the current article input mode.
                string bkup = vmodel.SystemSettings.ArticleCodeInputSearch ? articleCode_BAK : articleKeycode_BAK;

                // A lookup runs only when the text differs from the last one looked up, so leaving
                // an unchanged field does not query again.
                if (ArticleEntry.Text != bkup)
                {
                    // 最後の入力値に変更があるなら品目取得
                    ArticleInputProcess(ArticleEntry.Text);
                    return true;
                }
            }
            else
            {
                // 品目情報ブランク
                ArticleDispClear();
            }
        }

        // ret is never set to true. A true result comes only from the early return after a lookup.
        return ret;
    }
}
