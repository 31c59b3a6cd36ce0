/*
 * Shows two settings entries and opens the chosen settings page. The constructor subscribes to the
 * shared view model, and the first Loaded event fills the list and wires the back button and back
 * label. PopAsync, reached through the back controls or F1, unsubscribes and pops. A flag held for
 * one extra second drops selections made while one is being handled.
 */
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Setting;

namespace MelleLix.ZaikoSuite.Maui.Views.Menu;

/// <summary>
/// 設定のサブメニュー画面（実績ヘッダ初期値: 仕入先、出荷先）。
/// 選んだ設定画面を開き、呼び出し元の設定メニューはスタックから外す。
/// </summary>
public partial class SettingSubMenuPage : ContentPage
{
    private VCHelper vcHelper;
    private CommonViewModel vmodel;
    private bool isCollectionViewSelectionChanged = false;
    /// <summary>
    /// Loaded can fire again when the page is shown again. Without this flag the list would be
    /// rebuilt and BackButton_Clicked attached twice, popping twice per press.
    /// </summary>
    private bool isLoaded = false;

    /// <summary>
    /// 呼び出し元の設定メニュー
    /// </summary>
    private readonly Page parentPage;

    /// <summary>
    /// 表示中のメニュー項目
    /// </summary>
    public List<MenuItem> SettingMenus = new List<MenuItem>();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="menuName">メニュー名</param>
    /// <param name="parentPage">呼び出し元の設定メニュー</param>
    public SettingSubMenuPage(string menuName, Page parentPage)
    {
        InitializeComponent();
        vmodel = CommonViewModel.Instance;
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        this.parentPage = parentPage;

        this.Loaded += (_, _) =>
        {
            if (!isLoaded)
            {
                TitleLabel.Text = menuName;
                SettingMenus = SettingMenu();
                SubMenuListView.ItemsSource = SettingMenus;
                vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);
                BackButton.Clicked += BackButton_Clicked;
                var labelClicked = new TapGestureRecognizer();
                labelClicked.Tapped += BackButton_Clicked;
                BackLabel.GestureRecognizers.Add(labelClicked);
                vcHelper.ViewLoaded();
                isLoaded = true;
            }
        };
    }

    /// <summary>
    /// メニュー項目（仕入先、出荷先）
    /// </summary>
    private List<MenuItem> SettingMenu()
    {
        var menus = new List<MenuItem>
        {
            new MenuItem { Text = "仕入先", IsEnabled = true },
            new MenuItem { Text = "出荷先", IsEnabled = true },
        };
        if (vmodel.DeviceIsBHT && vmodel.DeviceHasHardwareKeyboard)
        {
            var count = 0;
            foreach (var item in menus)
            {
                // '１' is the full-width digit one, so adding count gives '１', '２' and so on, as in
                // "１.仕入先". Past nine items the character would leave the full-width digits.
                item.Text = ((char)('１' + count)) + "." + item.Text;
                count++;
            }
        }
        return menus;
    }

    //プロパティ（ViewModel側プロパティ）が変わったときに実行されるイベント
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var mainPage = Application.Current?.MainPage as AppShell;
        // The singleton notifies every subscribed page. This page therefore acts only when it is
        // on screen and loaded, the changed property is FunctionKey, its value is F1, and the back
        // button is showing.
        if (mainPage?.CurrentPage == this && isLoaded && e.PropertyName == nameof(vmodel.FunctionKey)
            && vmodel.FunctionKey == "F1" && BackButton.IsVisible)
        {
            BackButton_Clicked(null, null);
        }
    }

    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PopAsync();
        AutoLogoutManager.UpdateAutoLogoutTimer();
    }

    void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        var collectionView = sender as CollectionView;
        // Clearing SelectedItem further down raises this event again with no selection, and this
        // type test returns early in that case.
        if (collectionView?.SelectedItem is not MenuItem selectedItem) return;
        if (isCollectionViewSelectionChanged)
        {
            collectionView.SelectedItem = null;
            return;
        }
        isCollectionViewSelectionChanged = true;
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Drops the numbering prefix: "１.仕入先".Split(".")[1] is "仕入先", so the switch matches
            // with or without numbering.
            string text = selectedItem.Text.Contains('.') ? selectedItem.Text.Split(".")[1] : selectedItem.Text;
            Page page = text switch
            {
                "仕入先" => new InitialSupplierSettingPage(),
                "出荷先" => new InitialCustomerSettingPage(),
                _ => null,
            };
            if (page != null)
            {
                vmodel.BeepOK();
                await Navigation.PushAsync(page, false);
                // 設定画面から戻ると、設定メニューを飛ばしてメニューへ戻る
                if (parentPage != null && Navigation.NavigationStack.Contains(parentPage))
                {
                    Navigation.RemovePage(parentPage);
                }
            }
            collectionView.SelectedItem = null;
            AutoLogoutManager.UpdateAutoLogoutTimer();
            // The flag stays set for one second after navigation, so repeated taps or key presses
            // in that window are discarded.
            await Task.Delay(1000);
            isCollectionViewSelectionChanged = false;
        });
    }

    /// <summary>
    /// バックボタンで戻るとアプリがエラーで落ちるので抑止
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the hardware back press, so the page can be left only through
        // PopAsync, which also unsubscribes.
        return true;
    }

    private void PopAsync()
    {
        // Unsubscribing first stops this page from reacting to an F1 meant for the page shown
        // after the pop. Otherwise the singleton's event would also keep this page reachable.
        vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        vcHelper.ViewUnloaded();
        Navigation.PopAsync(false);
    }
}
