/*
 * Builds and runs the main menu page: it lists the work menus the logged-in account may use, shows
 * warehouse and user details in the header, and wires the footer actions for switching shipper,
 * switching warehouse, logout and settings. The constructor binds the page to the shared
 * CommonViewModel singleton and listens for its changes, but setup runs only on the first Loaded
 * event, and key handling waits for it. Choosing a list item goes through
 * OnCollectionViewSelectionChanged, which runs Clicked off the UI thread and back onto it to push
 * InventoryPage or SubMenuPage. The pushed page is chosen by the item's displayed text, so the
 * texts built in SettingMenu and the cases in Clicked must match. On a BHT device with a hardware
 * keyboard, SettingMenu numbers each label and Clicked strips that number again before matching.
 */
using MelleLix.ZaikoSuite.Maui.Views.Inventory;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using MelleLix.ZaikoSuite.Maui.UIControls;
using System.Runtime.CompilerServices;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;

namespace MelleLix.ZaikoSuite.Maui.Views.Menu
{
    /// <summary>
    /// <c>MenuPage.xaml.cs</c>：メニュー<br/>
    /// </summary>
    /// <remarks>
    /// overview：コードビハイド
    /// </remarks>
    public partial class MenuPage : ContentPage
    {
        /// <summary>
        /// Menu row model: SettingMenu uses MenuVisible to decide which items go into the list, and
        /// IconImageVisible starts true and is set to false only for items that get keyboard
        /// numbers.
        /// </summary>
        public class OriginalMenuItem : MenuItem {
            public bool MenuVisible { get; set; }

            //画像表示を操作するプロパティを追加
            public bool IconImageVisible { get; set; } = true;
        }

        /// <summary>
        /// Created in the constructor for this page; it is used for the first-load call, footer tab
        /// colours, the confirmation dialog and the IsEnabledNextEvent gate around warehouse
        /// navigation.
        /// </summary>
        VCHelper vcHelper;

        /// <summary>
        /// Shared singleton that supplies login status, system settings, device flags and the
        /// pressed function key.
        /// </summary>
        CommonViewModel vmodel;
        /// <summary>
        /// The selection flag stays true from the start of a Clicked run until it finishes, so
        /// selection changes that arrive meanwhile are dropped; isLoaded keeps the first-load setup
        /// from running twice and blocks function keys until that setup is done.
        /// </summary>
        bool isCollectionViewSelectionChanged = false, // リストの選択を複数回処理しないようにする
            isLoaded = false; // 重複処理防止

        public MenuPage()
        {
            InitializeComponent();

            vmodel = CommonViewModel.Instance;
            // The view model is shared across pages, so its change events can arrive while another
            // page is in front; Vmodel_PropertyChanged filters those out.
            vmodel.PropertyChanged += Vmodel_PropertyChanged;
            BindingContext = vmodel;

            vcHelper = new VCHelper(this);

            // Only the first Loaded event runs setup; without the isLoaded guard a second run
            // would attach every footer and tap handler again, so each tap would fire twice.
            Loaded += async (_, _) =>
            {
                if (!isLoaded)
                {
                    SetUIItems();
                    SetEventHandler();
                    vcHelper.ViewLoaded();
                    isLoaded = true;
                }
            };
        }

        private void Vmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Acts only when the shell's current page is this menu page and setup has finished;
            // otherwise a function key meant for another page would trigger a footer action here.
            if (Application.Current.MainPage is not AppShell appShell || appShell.CurrentPage != this || !isLoaded)
                return;
            // Each key calls its footer handler directly with null arguments, and only when that
            // button is visible, so a hidden footer action cannot be reached from the keyboard.
            if (e.PropertyName == nameof(vmodel.FunctionKey))
            {
                switch (vmodel.FunctionKey)
                {
                    case "F2":
                        // 荷主
                        if (NinushiButton.IsVisible)
                            NinushiButton_Clicked(null, null);
                        break;
                    case "F3":
                        // 倉庫
                        if (WarehouseButton.IsVisible)
                            WarehouseButton_Clicked(null, null);
                        break;
                    case "F4":
                        // ログアウト
                        if (LogoutButton.IsVisible)
                            LogoutButton_Clicked(null, null);
                        break;
                }
            }
        }
        /// <summary>
        /// <c>SetUIItems</c>：アイテムの追加と表示の設定
        /// </summary>
        /// <remarks>
        /// overview：<br/>
        /// UIのアイテムの追加を行います
        /// </remarks>
        private void SetUIItems()
        {
            // Replaces the list with freshly built items on every call, including the rerun that
            // the warehouse-select callback triggers.
            MenuListView.ItemsSource = SettingMenu();

            // ヘッダー
            if (vmodel.LoginStatus.Subscription.IsNinushiOptionValid)
            {
                // With the shipper option valid, the warehouse label shows the company and shipper
                // name joined by a full-width colon.
                MainMenuWarehouseLabel.Text = vmodel.LoginStatus.Subscription.WarehouseCompanyName + "：" + vmodel.LoginStatus.Subscription.NinushiName;
                if (vmodel.LoginStatus.Account.Role.RoleType == RoleType.Ninushi)
                {
                    // Ninushi accounts see only their account text; other roles also see the
                    // warehouse, for example name "A", code "01" gives "A (01) | " followed by the
                    // account text.
                    MainMenuUserLabel.Text = vmodel.LoginStatus.Account.ToString();
                }
                else
                {
                    MainMenuUserLabel.Text = vmodel.LoginStatus.Warehouse.Name + " (" + vmodel.LoginStatus.Warehouse.Code?.ToString() + ") | " + vmodel.LoginStatus.Account.ToString();
                }
            }
            else
            {
                // Without the shipper option, a Ninushi account hides the warehouse label, and
                // other roles see the warehouse name with its code in parentheses.
                if (vmodel.LoginStatus.Account.Role.RoleType == RoleType.Ninushi)
                {
                    MainMenuWarehouseLabel.IsVisible = false;
                }
                else
                {
                    MainMenuWarehouseLabel.Text = vmodel.LoginStatus.Warehouse.Name + " (" + vmodel.LoginStatus.Warehouse.Code?.ToString() + ")";
                }
                MainMenuUserLabel.Text = vmodel.LoginStatus.Account.ToString();
            }
            // フッター
            if ((vmodel.LoginStatus.Account.Warehouse.Code.CodeValue != "" && vmodel.LoginStatus.Account.MembershipWarehouse.Count == 0)
                || vmodel.LoginStatus.Account.Role.RoleType == RoleType.Ninushi)
            {
                WarehouseButton.IsVisible = false;
                WarehouseLabel.IsVisible = false;
            }
            // 荷主機能ONの時は有効化
            NinushiButton.IsVisible = vmodel.LoginStatus.IsNinushiOptionCommonLogin;
            NinushiLabel.IsVisible = vmodel.LoginStatus.IsNinushiOptionCommonLogin;

            MenuListView.Focus();

            // フッターメニュー編集 タブ色(背景色)を変える（下の線に補正をかけて調整）
            vcHelper.SetFooterMenuBackColor(NinushiButton, NinushiLabel, 2);
            vcHelper.SetFooterMenuBackColor(WarehouseButton, WarehouseLabel, 3);
            vcHelper.SetFooterMenuBackColor(LogoutButton, LogoutLabel, 4);
        }
        /// <summary>
        /// <c>SetEventHandler</c>：イベントハンドルの作成
        /// </summary>
        /// <remarks>
        /// overview：<br/>
        /// UIにイベントを追加し、ハンドラを作成します
        /// </remarks>
        private void SetEventHandler()
        {
            // フッター
            NinushiButton.Clicked += NinushiButton_Clicked;
            // These handlers are attached once, guarded by isLoaded; the same handlers also serve
            // the F2 to F4 keys through Vmodel_PropertyChanged.
            WarehouseButton.Clicked += WarehouseButton_Clicked;
            LogoutButton.Clicked += LogoutButton_Clicked;

            // ヘッダー
            var settingsTapGestureRecognizer = new TapGestureRecognizer();
            // The settings icon is an image, so a tap recognizer stands in for a button click.
            settingsTapGestureRecognizer.Tapped += SettingsButton_Clicked;
            SettingsImage.GestureRecognizers.Add(settingsTapGestureRecognizer);

            // フッター倉庫
            TapGestureRecognizer WarehouseLabelTapGesture = new TapGestureRecognizer();
            // Tapping the warehouse or logout label runs the same handler as its button.
            WarehouseLabelTapGesture.Tapped += WarehouseButton_Clicked;
            WarehouseLabel.GestureRecognizers.Add(WarehouseLabelTapGesture);
            TapGestureRecognizer LogoutLabelTapGesture = new TapGestureRecognizer();
            LogoutLabelTapGesture.Tapped += LogoutButton_Clicked;
            LogoutLabel.GestureRecognizers.Add(LogoutLabelTapGesture);
        }

        /// <summary>
        /// <c>SettingsButton_Clicked</c>：設定画面へ遷移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// overview：<br/>
        /// ヘッダーの歯車アイコン（設定・確認）をタップしたときに設定画面へ遷移します
        /// </remarks>
        private void SettingsButton_Clicked(object sender, EventArgs e)
        {
            menuDisableTemporary(); // ボタンを押せないように設定
            // The push is posted to the main thread and not awaited, so this method returns and
            // refreshes the logout timer before navigation completes.
            MainThread.BeginInvokeOnMainThread(
                async () => { await Navigation.PushAsync(new SettingMenuPage("設定・確認"), false); }
            );
            AutoLogoutManager.UpdateAutoLogoutTimer();
        }

        /// <summary>
        /// <c>NinushiButton_Clicked</c>：荷主選択画面へ遷移する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// overview：<br/>
        /// フッターの荷主アイコンをタップしたときに荷主選択画面へ遷移します
        /// </remarks>
        private async void NinushiButton_Clicked(object sender, EventArgs e)
        {
            // Asks for confirmation first; "はい" pushes the shipper select page marked as opened
            // from the menu, and "いいえ" does nothing.
            vcHelper.ShowWarningMessage("確認", "荷主を切り替えますか？", async () => {
                var page = new MelleLix.ZaikoSuite.Maui.Views.Login.NinushiSelectPage(MelleLix.ZaikoSuite.Maui.Views.Login.NinushiSelectPage.FromPage.Menu, null);
                await Navigation.PushAsync(page, false);
            }, () => { }, "はい", "いいえ");
            // Runs as soon as ShowWarningMessage returns, whatever the user answers.
            AutoLogoutManager.UpdateAutoLogoutTimer();
        }

        /// <summary>
        /// <c>WarehouseButton_Clicked</c>：倉庫選択画面へ遷移する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// overview：<br/>
        /// フッターの倉庫アイコンをタップしたときに倉庫選択画面へ遷移します
        /// </remarks>
        private async void WarehouseButton_Clicked(object sender, EventArgs e)
        {
            // Proceeds only when IsEnabledNextEvent(false) returns true; the matching
            // IsEnabledNextEvent(true) call at the end reopens the gate after navigation.
            if (!vcHelper.IsEnabledNextEvent(false)) return;

            // Footer buttons and labels stay disabled during the push so a second tap cannot start
            // another navigation.
            TransitionButtonEnabled(false);
            // The callback handed to WarehouseSelectPage reruns SetUIItems, rebuilding the menu
            // and header from the current login status.
            await Navigation.PushAsync(new MelleLix.ZaikoSuite.Maui.Views.Login.WarehouseSelectPage(MelleLix.ZaikoSuite.Maui.Views.Login.WarehouseSelectPage.FromPage.Menu, () =>
            {
                SetUIItems();
            }), false);
            // Keeps the footer disabled for an extra 300 ms after PushAsync returns before
            // enabling it again.
            await Task.Delay(300); // 補う
            TransitionButtonEnabled(true);
            vcHelper.IsEnabledNextEvent(true);
            AutoLogoutManager.UpdateAutoLogoutTimer();
        }

        /// <summary>
        /// <c>LogoutButton_Clicked</c>：ログアウト画面へ遷移する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// overview：<br/>
        /// フッターのログアウトアイコンをタップしたときにログアウト画面へ遷移します
        /// </remarks>
        private async void LogoutButton_Clicked(object sender, EventArgs e)
        {
            // Pushes LogoutPage straight away, with no confirmation, gate or footer disabling.
            await Navigation.PushAsync(new MelleLix.ZaikoSuite.Maui.Views.Login.LogoutPage(), false);
        }

        /// <summary>
        /// <c>OnCollectionViewSelectionChanged</c>：CollectionView の Tapped イベントの代わりにリストアイテム選択時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// overview：<br/>
        /// SelectionChanged を使用しているのは、Tapped イベントはCollectionViewのセルが押されたときではなく、CollectionView自体が押されたときに反応してしまうため。
        /// </remarks>
        private void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CollectionView collectionView = sender as CollectionView;
            if (collectionView == null)
                return;

            // The first change in a burst starts Clicked on a pool thread, and the flag is cleared
            // only after that task completes.
            if (!isCollectionViewSelectionChanged)
            {
                isCollectionViewSelectionChanged = true;
                Task.Run(async () => {
                    // Clicked hops to the main thread itself and finishes once its navigation and
                    // selection reset are done.
                    await Clicked(collectionView.SelectedItem as OriginalMenuItem); // SelectedItem がループの中で変化するので渡しておく
                    isCollectionViewSelectionChanged = false;
                });
            }
            else
            {
                // Clicked's own reset of SelectedItem to null raises this event while the flag is
                // still true, so it lands here instead of starting a second Clicked.
                collectionView.SelectedItem = null;
            }
        }

        /// <summary>
        /// <c>LoadMenuItemTemplate</c>：メニュー行の表示部品を作る
        /// </summary>
        private object LoadMenuItemTemplate()
        {
            // Gives the row template this page through parentValues and returns whatever
            // LoadDataTemplate produces.
            return new MenuItemTemplate { parentValues = new object[] { this } }.LoadDataTemplate();
        }

        /// <summary>
        /// <c>Clicked</c>：選ばれたメニューの画面へ進む（棚卸は棚卸画面、ほかはサブメニュー）
        /// </summary>
        /// <param name="menuItem">選ばれたメニュー</param>
        private Task Clicked(OriginalMenuItem menuItem)
        {
            // Runs on the main thread because it navigates and changes the list; the returned task
            // completes after the async body, so the caller clears its flag only after navigation.
            return MainThread.InvokeOnMainThreadAsync(async () =>
            {
                if (menuItem == null)
                    return;
                string selectedText = menuItem.Text;
                // 物理キーボード付き BHT は「１.入荷」のように番号が付いている
                if (vmodel.DeviceIsBHT && vmodel.DeviceHasHardwareKeyboard)
                {
                    // Removes the keyboard number, so "１.入荷" becomes "入荷" and matches the cases
                    // below.
                    selectedText = selectedText.Split(".")[1];
                }
                // Matches on the displayed text, so renaming an item in SettingMenu needs the same
                // change here; 棚卸 opens InventoryPage, the other five open SubMenuPage with the
                // text, and unknown text only falls through to the reset below.
                switch (selectedText)
                {
                    case "棚卸":
                        menuDisableTemporary();
                        await Navigation.PushAsync(new InventoryPage(), false);
                        break;
                    case "入荷":
                    case "出荷":
                    case "振替":
                    case "在庫参照":
                    case "ツール":
                        menuDisableTemporary();
                        await Navigation.PushAsync(new SubMenuPage(selectedText), false);
                        break;
                    default:
                        break;
                }
                // Clearing the selection lets the same item be chosen again on return.
                MenuListView.SelectedItem = null;
                // 自動ログアウトタイマーが起動していれば、実行時間を延長する
                AutoLogoutManager.UpdateAutoLogoutTimer();
            });
        }

        /// <summary>
        /// <c>menuDisableTemporary</c>：メニュー一時無効
        /// </summary>
        private void menuDisableTemporary()
        {
        }

        /// <summary>
        /// <c>TransitionButtonEnabled</c>：画面遷移ボタン一時有効・無効処理
        /// </summary>
        /// <param name="isEnabled">有効（初期値）・無効</param>
        /// <remarks>
        /// overview：<br/>
        /// 倉庫ボタンとログアウトボタンを一時的な有効・無効を設定します
        /// </remarks>
        private void TransitionButtonEnabled(bool isEnabled = true)
        {
            // Toggles all six footer controls, whether or not they are visible.
            NinushiButton.IsEnabled = isEnabled;
            NinushiLabel.IsEnabled = isEnabled;
            WarehouseButton.IsEnabled = isEnabled;
            WarehouseLabel.IsEnabled = isEnabled;
            LogoutButton.IsEnabled = isEnabled;
            LogoutLabel.IsEnabled = isEnabled;
        }

        /// <summary>
        /// <c>OnBackButtonPressed</c>：バックボタンが押された時の処理
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // 特に何もしない
            return true;
        }


        /// <summary>
        /// <c>SettingMenu</c>：メニューの作成
        /// </summary>
        private List<OriginalMenuItem> SettingMenu()
        {
            // Builds all six candidate items, sets MenuVisible on each by branch, and then adds
            // only the visible ones in a fixed order.
            var menuItems = new List<OriginalMenuItem>();

            var stockIn = new OriginalMenuItem
            {
                IconImageSource = "nyuuka.png",
                Text = "入荷",
                IsEnabled = true
            };
            var stockOut = new OriginalMenuItem
            {
                IconImageSource = "syukka.png",
                Text = "出荷",
                IsEnabled = true
            };
            var transfer = new OriginalMenuItem
            {
                IconImageSource = "furikae.png",
                Text = "振替",
                IsEnabled = true
            };
            var delivery = new OriginalMenuItem
            {
                IconImageSource = "tanaoroshi.png",
                Text = "棚卸",
                IsEnabled = false
            };
            var stockView = new OriginalMenuItem
            {
                IconImageSource = "zaiko.png",
                Text = "在庫参照",
                IsEnabled = true
            };
            var tool = new OriginalMenuItem
            {
                IconImageSource = "tool.png",
                Text = "ツール",
                IsEnabled = true
            };

            // The edition decides below whether PACKER hides in, out and transfer, and whether
            // inspection settings count (INV only).
            var edition = ApplicationDefinition.Edition.Type;
            // A non-warehouse account under the shipper option gets only the tool menu, plus stock
            // view when the role is not Ninushi and ShowStockSee is on.
            if (vmodel.LoginStatus.Subscription.IsNinushiOptionValid && !vmodel.LoginStatus.Account.Role.CommercialWarehouseman)
            {
                // 倉庫会社権限でない　かつ　荷主オプション有効時の狭義の荷主としてログインしたとき
                stockIn.MenuVisible = false;
                stockOut.MenuVisible = false;
                transfer.MenuVisible = false;
                delivery.MenuVisible = false;
                stockView.MenuVisible = vmodel.LoginStatus.Account.Role.RoleType != RoleType.Ninushi && vmodel.SystemSettings.ShowStockSee;
                tool.MenuVisible = true;
            }
            else if (vmodel.LoginStatus.Account.Role.RoleType != RoleType.参照者
                    && vmodel.LoginStatus.Account.Role.RoleType != RoleType.Ninushi
                )
            {
                // Other editions show each work menu when any of its settings is on; for example,
                // ShowArrivalInspection alone hides 入荷 unless the edition is INV, and location
                // move or general change count only when UseLocation is true.
                if (edition != ApplicationEditionType.PACKER)
                {
                    var useLocation = CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
                    var arrivalActive = (
                        vmodel.SystemSettings.ShowArrivalResult
                        || (vmodel.SystemSettings.ShowArrivalInspection && edition == ApplicationEditionType.INV)
                        || vmodel.SystemSettings.ShowArrivalReturn
                        || vmodel.SystemSettings.ShowArrivalWarehouse
                    );
                    var shipmentActive = (
                        vmodel.SystemSettings.ShowShipmentResult
                        || (vmodel.SystemSettings.ShowShipmentInspection && edition == ApplicationEditionType.INV)
                        || vmodel.SystemSettings.ShowShipmentReturn
                        || vmodel.SystemSettings.ShowShipmentWarehouse
                    );
                    var transferActive = (
                        (vmodel.SystemSettings.ShowLocationMove && useLocation)
                        || (vmodel.SystemSettings.ShowGeneralChange && useLocation)
                        || vmodel.SystemSettings.ShowStockStatusChange
                    );
                    stockIn.MenuVisible = arrivalActive;
                    stockOut.MenuVisible = shipmentActive;
                    transfer.MenuVisible = transferActive;
                }
                else
                {
                    stockIn.MenuVisible = false;
                    stockOut.MenuVisible = false;
                    transfer.MenuVisible = false;
                }
                // Inventory and stock view follow their settings in both edition branches.
                delivery.MenuVisible = vmodel.SystemSettings.ShowInventory;
                stockView.MenuVisible = vmodel.SystemSettings.ShowStockSee;
                tool.MenuVisible = true;
            }
            else if (vmodel.LoginStatus.Account.Role.RoleType == RoleType.Ninushi)
            {
                // A Ninushi account that does not match the first branch gets only the tool menu.
                stockIn.MenuVisible = false;
                stockOut.MenuVisible = false;
                transfer.MenuVisible = false;
                delivery.MenuVisible = false;
                stockView.MenuVisible = false;
                tool.MenuVisible = true;
            }
            else
            {
                // Only the 参照者 role reaches this branch; tool is visible in every branch, so the
                // list never comes back empty.
                stockIn.MenuVisible = false;
                stockOut.MenuVisible = false;
                transfer.MenuVisible = false;
                delivery.MenuVisible = false;
                stockView.MenuVisible = vmodel.SystemSettings.ShowStockSee;
                tool.MenuVisible = true;
            }
            // This order sets the list order and the keyboard numbers.
            if (stockIn.MenuVisible)
                menuItems.Add(stockIn);
            if (stockOut.MenuVisible)
                menuItems.Add(stockOut);
            if (transfer.MenuVisible)
                menuItems.Add(transfer);
            if (delivery.MenuVisible)
                menuItems.Add(delivery);
            if (stockView.MenuVisible)
                menuItems.Add(stockView);
            if (tool.MenuVisible)
                menuItems.Add(tool);

            // Every item here was added because it is visible, so each one gets a number, and its
            // icon is hidden.
            if (vmodel.DeviceIsBHT && vmodel.DeviceHasHardwareKeyboard)
            {
                // 内蔵キーボード搭載の場合は番号を振る
                int index = 0;
                foreach (var item in menuItems)
                {
                    if (item.MenuVisible)
                    {
                        item.IconImageVisible = false;
                        // Adds the index to the full-width digit '１', so with three items the
                        // labels become "１.入荷", "２.在庫参照" and "３.ツール"; there are at most six items,
                        // so digits run from １ to ６.
                        item.Text = ((char)('１' + index)).ToString() + "." + item.Text;
                        index++;
                    }
                }
            }
            return menuItems;
        }
    }
}
