using MelleLix.ZaikoSuite.Maui;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.Inventory;

namespace MelleLix.ZaikoSuite.Maui.Views.Menu;
public partial class MenuPage {

    public class OriginalMenuItem : MenuItem {
        public bool MenuVisible { get; set; }

        //画像表示を操作するプロパティを追加
        public bool IconImageVisible { get; set; } = true;
    }

    #region events
    void MenuItem_Clicked(System.Object sender, System.EventArgs e) {
    }

    private async void MenuItemView_Touched(System.Object sender, TouchedEventArgs e) {
        if (e.Event == TouchEvent.DoubleTap) return;
    }

    async void LoginButton_CommandCanExecuteChanged(System.Object sender, System.EventArgs e) {
        if ((sender as Command).CanExecute(this)) {
            menuDisableTemporary();
            await Shell.Current.GoToAsync(nameof(LoginPage));
        }
    }

    async void SettingsButton_CommandCanExecuteChanged(System.Object? sender, System.EventArgs e) {
        await PopupSettings();
    }

    async void CollectionView_SelectionChanged(System.Object? sender, Microsoft.Maui.Controls.SelectionChangedEventArgs e) {
#if DEBUG
        Console.WriteLine($"CollectionView_SelectionChanged");
#endif
        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () => {
            OriginalMenuItem menuItem = (collectionView.SelectedItem as OriginalMenuItem)!;
            string selectedText = menuItem.Text;
            if (vmodel.DeviceIsBHT && vmodel.DeviceHasHardwareKeyboard) {
                selectedText = selectedText.Split(".")[1];
            }
            switch (selectedText) {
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
            collectionView.SelectedItem = null;
            // 自動ログアウトタイマーが起動していれば、実行時間を延長する
            AutoLogoutManager.UpdateAutoLogoutTimer();
            await Task.Delay(1000).ContinueWith(_ => (isCollectionViewSelectionChanged = false));
        });
    }
    #endregion
}
