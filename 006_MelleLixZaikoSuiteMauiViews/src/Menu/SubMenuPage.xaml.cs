/*
 * Builds the second-level menu for one of the 入荷, 出荷, 振替, 在庫参照 or ツール groups and opens the
 * business screen the user picks. On first load, SubMenu fills a dictionary that maps each menu
 * item to a page factory. Which items it adds depends on the shared CommonViewModel's system
 * settings, the login warehouse and the application edition, and the dictionary keys become the
 * list's ItemsSource. A selection looks the tapped item up, builds its page and pushes it, while a
 * busy flag drops further taps. Leaving always goes through PopAsync, reached from the back label,
 * the back button or the F1 key.
 */
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Arrival;
using MelleLix.ZaikoSuite.Maui.Views.LabelPublication;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using MelleLix.ZaikoSuite.Maui.Views.Stock;
using MelleLix.ZaikoSuite.Maui.Views.Transfer;
using MelleLix.ZaikoSuite.Maui.Views.Scanner;

namespace MelleLix.ZaikoSuite.Maui.Views.Menu;

/// <summary>
/// サブメニュー画面（入荷／出荷／振替／在庫参照／ツール）。
/// メニュー名ごとに、システム設定と版で使える業務を並べ、選ばれた業務の画面へ進む。
/// </summary>
public partial class SubMenuPage : ContentPage
{
    private VCHelper vcHelper;
    private CommonViewModel vmodel;
    private Platforms.PartialMethods.PlatformService ps;
    /// <summary>
    /// Set when a selection starts and cleared one second after it finishes; while it is set,
    /// further selections are dropped.
    /// </summary>
    private bool isCollectionViewSelectionChanged = false;
    /// <summary>
    /// Makes the Loaded setup run once even if Loaded fires again, and keeps the F1 handler idle
    /// until that setup is done.
    /// </summary>
    private bool isLoaded = false;
    private readonly string menuName;

    /// <summary>
    /// メニュー項目と、選ばれたときに開く画面
    /// </summary>
    private readonly Dictionary<MenuItem, Func<Task<Page>>> menuActions = new Dictionary<MenuItem, Func<Task<Page>>>();

    /// <summary>
    /// 表示中のメニュー項目
    /// </summary>
    public List<MenuItem> SubMenus = new List<MenuItem>();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="menuName">メニュー名（入荷、出荷、振替、在庫参照、ツール）</param>
    public SubMenuPage(string menuName)
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;
        this.menuName = menuName;

        // Because of the guard, a second Loaded does not rebuild the menu or attach the back
        // handlers again, which would make one tap pop twice.
        this.Loaded += (_, _) =>
        {
            if (!isLoaded)
            {
                TitleLabel.Text = menuName;
                // The displayed items are the same objects as the keys of menuActions, so a tapped
                // item finds its factory directly.
                SubMenus = SubMenu();
                SubMenuListView.ItemsSource = SubMenus;
                SetLoginInfo();
                vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
                SetEventHandler();
                vcHelper.ViewLoaded();
                isLoaded = true;
            }
        };
    }

    /// <summary>
    /// メニュー項目を作る（物理キーボード付き BHT は「１.」からの番号付き）
    /// </summary>
    private List<MenuItem> SubMenu()
    {
        var settings = vmodel.SystemSettings;
        var login = vmodel.LoginStatus;
        var edition = ApplicationDefinition.Edition.Type;
        // These two values are computed once, when the menu is built, and the factories capture
        // them; settings properties used inside a factory are read when the item is tapped.
        bool countUpEnabled = CommonFunc.IsEnabledQuantityCountUp(login.Warehouse, settings);
        bool useLocation = CommonFunc.UseLocation(login.Warehouse, settings);

        switch (menuName)
        {
            case "入荷":
                if (settings.ShowArrivalResult)
                    Add("入荷実績", () =>
                    {
                        bool countUp = settings.QuantityCountUpArrivalResult && countUpEnabled;
                        if (CommonFunc.IsInputHeader("入荷実績", settings))
                            return new ArrivalHeaderPage(1, ArrivalHeaderPage.Mode.Normal, countUp);
                        return countUp ? new ArrivalResultPage2(true) : new ArrivalResultPage(true);
                    });
                if (settings.ShowArrivalInspection && edition == ApplicationEditionType.INV)
                    Add("入荷検品", () => new ArrivalInspectionHeaderPage());
                if (settings.ShowArrivalReturn)
                    Add("入荷返品", () => CommonFunc.IsInputHeader("入荷返品", settings)
                        ? new ArrivalHeaderPage(2, ArrivalHeaderPage.Mode.Normal, false)
                        : new ArrivalReturnPage(true));
                if (settings.ShowArrivalWarehouse)
                    Add("倉庫間入荷", () => new ArrivalWarehousePage());
                break;
            case "出荷":
                if (settings.ShowShipmentResult)
                    Add("出荷実績", () =>
                    {
                        bool countUp = settings.QuantityCountUpShipmentResult && countUpEnabled;
                        if (CommonFunc.IsInputHeader("出荷実績", settings))
                            return new ShipmentHeaderPage(1, ShipmentHeaderPage.Mode.Normal, countUp);
                        return countUp ? new ShipmentResultPage2(true) : new ShipmentResultPage();
                    });
                if (settings.ShowShipmentInspection && edition == ApplicationEditionType.INV)
                    // 引当が有効なら引当伝票(1)、でなければ出荷指示伝票で検品する
                    Add("出荷検品", () => new ShipmentInspectionHeaderPage(settings.ShipmentReservationEnabled ? 1 : 2));
                if (settings.ShowShipmentReturn)
                    Add("出荷返品", () => CommonFunc.IsInputHeader("出荷返品", settings)
                        ? new ShipmentHeaderPage(2, ShipmentHeaderPage.Mode.Normal, false)
                        : new ShipmentReturnPage());
                if (settings.ShowShipmentWarehouse)
                    Add("倉庫間出荷", () => new ShipmentWarehouseHeaderPage(ShipmentWarehouseHeaderPage.Mode.Normal));
                break;
            case "振替":
                if (settings.ShowLocationMove && useLocation)
                    Add("移動", () => new LocationMovePage());
                // The label depends on whether locations are used, but both labels open the same
                // search page in general-change mode.
                if (settings.ShowGeneralChange)
                    Add(useLocation ? "移動＆在庫状態変更" : "在庫状態変更", () => new StockDetailSearchPage(StockDetailPage.Mode.SelectGeneralChange));
                if (settings.ShowStockStatusChange)
                    Add("在庫状態変更", () => new StockStatusChangePage());
                break;
            case "在庫参照":
                Add("品目別", () => new StockSummarySearchPage());
                Add("詳細", () => new StockDetailSearchPage());
                break;
            case "ツール":
                // This is the only asynchronous factory; when it returns null the user stays on
                // the menu, because the selection handler skips navigation for a null page.
                AddAsync("現品票発行", async () =>
                {
                    // 印刷に Bluetooth を使うので、許可がなければ開かない
                    return await ps.CheckBluetoothPermissions() ? new ProductTagPage() : null;
                });
                Add("バーコード検証", () => new BarcodeReadingPage());
                break;
            default:
                break;
        }

        var menus = menuActions.Keys.ToList();
        if (vmodel.DeviceIsBHT && vmodel.DeviceHasHardwareKeyboard)
        {
            var count = 0;
            foreach (var item in menus)
            {
                // The full-width digit is '１' shifted by the index, so the item at index 2 named
                // "入荷返品" becomes "３.入荷返品".
                item.Text = ((char)('１' + count)) + "." + item.Text;
                count++;
            }
        }
        return menus;
    }

    private void Add(string text, Func<Page> createPage)
    {
        // A synchronous factory is wrapped in a completed task so every entry is awaited the same
        // way; the page is built only on selection.
        AddAsync(text, () => Task.FromResult(createPage()));
    }

    private void AddAsync(string text, Func<Task<Page>> createPage)
    {
        // Each call stores the factory under a new item that starts enabled.
        menuActions[new MenuItem { Text = text, IsEnabled = true }] = createPage;
    }

    /// <summary>
    /// 画面下のログイン情報（倉庫、アカウント）
    /// </summary>
    private void SetLoginInfo()
    {
        var login = vmodel.LoginStatus;
        // With IsNinushiOptionValid, the top line shows company and NinushiName, and roles other
        // than RoleType.Ninushi get a prefix such as "Main (W01) | " before the account text;
        // without it, a Ninushi role hides the warehouse line.
        if (login.Subscription.IsNinushiOptionValid)
        {
            WarehouseNameLabel.Text = login.Subscription.WarehouseCompanyName + "：" + login.Subscription.NinushiName;
            AccountNameLabel.Text = login.Account.Role.RoleType == RoleType.Ninushi
                ? login.Account.ToString()
                : login.Warehouse.Name + " (" + login.Warehouse.Code + ") | " + login.Account.ToString();
        }
        else
        {
            if (login.Account.Role.RoleType == RoleType.Ninushi)
                WarehouseNameLabel.IsVisible = false;
            else
                WarehouseNameLabel.Text = login.Warehouse.Name + " (" + login.Warehouse.Code + ")";
            AccountNameLabel.Text = login.Account.ToString();
        }
    }

    //プロパティ（ViewModel側プロパティ）が変わったときに実行されるイベント
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var mainPage = Application.Current?.MainPage as AppShell;
        // Every subscriber to the shared view model receives this event, so only the page
        // currently shown in the shell, after setup, reacts; F1 is ignored while the back button
        // is hidden.
        if (mainPage?.CurrentPage == this && isLoaded && e.PropertyName == nameof(vmodel.FunctionKey))
        {
            if (vmodel.FunctionKey == "F1" && BackButton.IsVisible)
            {
                BackButton_Clicked(null, null);
            }
        }
    }

    private void SetEventHandler()
    {
        BackButton.Clicked += BackButton_Clicked;
        var labelClicked = new TapGestureRecognizer();
        labelClicked.Tapped += BackButton_Clicked;
        BackLabel.GestureRecognizers.Add(labelClicked);
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PopAsync();
        AutoLogoutManager.UpdateAutoLogoutTimer();
    }

    void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        var collectionView = sender as CollectionView;
        // Clearing SelectedItem later raises this event again with no selection, and this check
        // returns at once in that case.
        if (collectionView?.SelectedItem is not MenuItem selectedItem) return;
        // 処理中の選択は無視する（二重に画面を開かない）
        if (isCollectionViewSelectionChanged)
        {
            collectionView.SelectedItem = null;
            return;
        }
        isCollectionViewSelectionChanged = true;
        // The flag is set before the posted work runs, so a second tap that arrives before the
        // work starts is already dropped.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            try
            {
                vmodel.BeepOK();
                // The factory may return null, as the tool factory does without Bluetooth
                // permission.
                var page = await menuActions[selectedItem]();
                if (page != null)
                {
                    await Navigation.PushAsync(page, false);
                }
            }
            catch (Exception ex)
            {
                // Failures in the factory or the push go to the common handler, and the cleanup
                // below still runs.
                vcHelper.ExceptionHandling(ex);
            }
            // Clearing the selection lets the same item be chosen again, since a selection event
            // fires only on a change.
            collectionView.SelectedItem = null;
            AutoLogoutManager.UpdateAutoLogoutTimer();
            // Keeping the flag set for one more second stops fast repeated taps from opening a
            // second page.
            await Task.Delay(1000);
            isCollectionViewSelectionChanged = false;
        });
    }

    /// <summary>
    /// バックボタンで戻るとアプリがエラーで落ちるので抑止
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back key, so the page is left only through the
        // footer back control or F1.
        return true;
    }

    private void PopAsync()
    {
        // Detaching first stops the shared view model from calling into this page after it is
        // popped.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
    }
}
