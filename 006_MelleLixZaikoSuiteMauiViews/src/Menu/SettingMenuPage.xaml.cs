/*
 * Shows a settings menu whose entries open a sub-menu, a printer page or a device info page, and
 * sends the F1 key, the back button and the back label to one exit path. The constructor
 * subscribes to the shared CommonViewModel. Building the list and wiring handlers wait for the
 * first Loaded event. Selections are handled on the main thread behind a flag that holds off new
 * selections for about a second. Leaving detaches the view-model subscription and runs the
 * helper's unload step before the page is popped.
 */
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Setting;
using Microsoft.Maui.Controls;

namespace MelleLix.ZaikoSuite.Maui.Views.Menu;

/// <summary>
/// 設定メニュー画面
/// </summary>
public partial class SettingMenuPage : ContentPage
{
    private VCHelper vcHelper;
    private CommonViewModel vmodel;
    private Platforms.PartialMethods.PlatformService ps;
    /// <summary>
    /// Set while a selection is being handled; until it is reset, further selection events only
    /// clear the highlight.
    /// </summary>
    private bool isCollectionViewSelectionChanged = false;
    /// <summary>
    /// Makes the Loaded setup run once per instance, and makes Vmodel_PropertyChanged ignore keys
    /// until that setup is done.
    /// </summary>
    private bool isLoaded = false;

    public List<MenuItem> SettingMenus = new List<MenuItem>();

    public SettingMenuPage(string menuName)
    {
        InitializeComponent();

        vmodel = CommonViewModel.Instance;
        // The view model is a shared instance, so this handler stays attached until PopAsync
        // removes it.
        vmodel.PropertyChanged += Vmodel_PropertyChanged;
        BindingContext = vmodel;
        vcHelper = new VCHelper(this);
        ps = vcHelper.PService;

        this.Loaded += async (_, _) =>
        {
            if (!isLoaded)
            {
                TitleLabel.Text = menuName;

                SettingMenus = SettigMenu();
                SettigMenuListView.ItemsSource = SettingMenus;

                vcHelper.SetFooterMenuBackColor(BackButton, BackLabel, 1);

                // イベントハンドラをセット
                SetEventHandler();

                // ロード完了後の共通処理
                vcHelper.ViewLoaded();


                isLoaded = true;
            }
        };
    }

    //プロパティ（ViewModel側プロパティ）が変わったときに実行されるイベント
    private void Vmodel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var mainPage = Microsoft.Maui.Controls.Application.Current.MainPage as AppShell;
        // Every page can share the view model, so a key is handled only when this page is the
        // shell's current page.
        if (mainPage?.CurrentPage == this //表示中の画面か？
            && isLoaded //画面ロードされているか？
            && e.PropertyName == nameof(vmodel.FunctionKey))
        {
            switch (vmodel.FunctionKey)
            {
                // F1 acts as back only while the back button is visible; F2 to F4 do nothing here.
                case "F1":
                    //戻るボタンあるか？
                    if (BackButton.IsVisible) BackButton_Clicked(null, null);
                    break;
                case "F2":
                    break;
                case "F3":
                    break;
                case "F4":
                    break;
            }
        }
    }

    /// <summary>
    /// イベントハンドラをセット
    /// </summary>
    private void SetEventHandler()
    {
        BackButton.Clicked += BackButton_Clicked;
        var labelClicked = new TapGestureRecognizer();
        labelClicked.Tapped += BackButton_Clicked;
        this.BackLabel.GestureRecognizers.Add(labelClicked);
    }

    private async void BackButton_Clicked(object? sender, EventArgs e)
    {
        PopAsync();

        AutoLogoutManager.UpdateAutoLogoutTimer();
    }


    void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        var collectionView = sender as CollectionView;
        if (collectionView is null) return;

        if (!isCollectionViewSelectionChanged)
        {
            isCollectionViewSelectionChanged = true;
            // The work is queued onto the UI thread and runs after this selection event has
            // returned.
            Task.Run(() =>
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // The switch matches the text after the first '.'. IndexOf gives -1 when there
                    // is no dot, so Substring(0) keeps the whole text. From "２.実績ヘッダ初期値" it keeps
                    // "実績ヘッダ初期値".
                    var selectedItem = collectionView.SelectedItem as MenuItem;

                    // The cases match unnumbered text. On a scanner with hardware keys the
                    // numbering prefix is skipped before matching.
                    switch (selectedItem.Text.Substring(selectedItem.Text.IndexOf('.') + 1))
                    {
                        case "実績ヘッダ初期値":
                            {
                                menuDisableTemporary();
                                // Unlike the other two entries, this one leaves the menu page on
                                // the stack under the sub-menu.
                                await Navigation.PushAsync(new SettingSubMenuPage("実績ヘッダ初期値", this), false);
                                break;
                            }
                        case "プリンター":
                            {
                                menuDisableTemporary();
                                // The printer page opens only when the Bluetooth permission check
                                // returns true; otherwise the user stays on this menu.
                                var enable = await ps.CheckBluetoothPermissions();
                                if (enable)
                                {
                                    // 設定プリンター設定画面に移行
                                    await Navigation.PushAsync(new PrinterSettingPage(), false);
                                    // The menu page is removed after the push, so going back from
                                    // the printer page skips this menu.
                                    Navigation.RemovePage(this);
                                }
                                break;
                            }
                        case "デバイス情報":
                            {
                                menuDisableTemporary();
                                await Navigation.PushAsync(new DeviceInfoPage(), false);
                                Navigation.RemovePage(this);
                                break;
                            }
                        default:
                            break;
                    }

                    // Clears the selection so the same entry can raise SelectionChanged again the
                    // next time it is tapped.
                    collectionView.SelectedItem = null;

                    AutoLogoutManager.UpdateAutoLogoutTimer();

                    // The flag is cleared in a continuation one second later. Selections made
                    // during that second reach the else branch and are only cleared.
                    await Task.Delay(1000).ContinueWith(_ => this.isCollectionViewSelectionChanged = false);
                }));
        }
        else
        {
            collectionView.SelectedItem = null;
        }
    }

    /// <summary>
    /// メニューを一時的にdisableにする。
    /// </summary>
    private void menuDisableTemporary()
    {
    }
    /// <summary>
    /// メニューアイコンの有効無効を変更
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
    }

    protected override bool OnBackButtonPressed()
    {
        // バックボタンで戻るとアプリがエラーで落ちるので抑止
        return true;
    }

    private List<MenuItem> SettigMenu()
    {
        var settingMenus = new List<MenuItem>();
        // The printer and device info entries start disabled and the header entry starts enabled.
        // The EDGE edition leaves the header entry out of the list.
        var printerMenuItem = new MenuItem() { Text = "プリンター", IsEnabled = false };
        var headerMenuItem = new MenuItem() { Text = "実績ヘッダ初期値", IsEnabled = true };
        var deviceInfoMenuItem = new MenuItem() { Text = "デバイス情報",  IsEnabled = false };
        // The menus list is built in the same order as settingMenus below, so each number matches
        // the row where the entry is shown.
        if (vmodel.DeviceIsBHT && vmodel.DeviceHasHardwareKeyboard)
        {
            var menus = new List<MenuItem>();
            menus.Add(printerMenuItem);
            if (ApplicationDefinition.Edition.Type != ApplicationEditionType.EDGE)
                menus.Add(headerMenuItem);
            //*****20241118 BHT対応
            menus.Add(deviceInfoMenuItem);

            var count = 0;
            foreach (var item in menus)
            {
                // Adds the count to the full-width digit '１', so with three entries the prefixes
                // are "１.", "２.", "３.". The same objects go into settingMenus below, and the
                // selection switch skips the prefix before matching.
                item.Text = ((char)('１' + count)) + "." + item.Text;
                count++;
            }
        }

        settingMenus.Add(printerMenuItem);
        if (ApplicationDefinition.Edition.Type != ApplicationEditionType.EDGE)
            settingMenus.Add(headerMenuItem);
        //*****20241118 BHT対応
        settingMenus.Add(deviceInfoMenuItem);

        return settingMenus;
    }
    /// <summary>
    /// Both the back button and F1 reach here, so each exit detaches the handler and runs the
    /// unload step before the pop.
    /// </summary>
    private void PopAsync()
    {
        // イベントハンドラを解除
        this.vmodel.PropertyChanged -= Vmodel_PropertyChanged;
        // 共通処理
        vcHelper.ViewUnloaded();

        Navigation.PopAsync(false);
    }

}
