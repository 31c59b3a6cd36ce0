/*
 * Handles a tap on the stock status picker. It lists the name of every status from
 * StockStatusManager, with a QR scan entry added at the end, and shows them in a native list
 * dialog with the current selection preset. The chosen entry's index is then passed to
 * StockStatusPicker_Completed on the main thread.
 */
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;
public partial class ArrivalInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    /// <summary>
    /// ページ状態定義
    /// </summary>
    private enum PageStatus
    {
        /// <summary>
        /// 品物入力
        /// </summary>
        ArticleInput,
        /// <summary>
        /// Lot1入力
        /// </summary>
        Lot1Input,
        /// <summary>
        /// Lot2入力
        /// </summary>
        Lot2Input,
        /// <summary>
        /// 倉庫棚入力
        /// </summary>
        LocationInput,
        /// <summary>
        /// 状態入力
        /// </summary>
        StockStatusInput,
        /// <summary>
        /// 現在庫入力
        /// </summary>
        QuantityInput
    }

    private async void StockStatusPicker_Tapped(object sender, EventArgs e)
    {
        // Taps from anything other than a ListPicker with a non-null ItemsSource are ignored.
        if (sender is ListPicker curPickerView && curPickerView.ItemsSource != null) {

            var list = new List<string>();
            StockStatusManager.GetStockStatusList().ToList().ForEach(s => list.Add(s.Name));

            // The QR entry comes after every status, so with three statuses its index is 3.
            list.Add("QRスキャン");

            string selected;

            var arraylist = list.ToArray();
            // A negative SelectedIndex means nothing is chosen yet, so the placeholder text is
            // passed as the initial selection.
            if (curPickerView.SelectedIndex < 0) {
                selected = "選択してください";
            }
            else
                selected = arraylist[curPickerView.SelectedIndex];
            string n = await NativeMessageBox.ShowListAsync(
                                    items: arraylist,
                                    title: "状態選択",
                                    selectedItem: selected,       // 初期選択をセットしたければ
                                    cancel: "閉じる❌",           // 必要に応じてラベルを指定
                                    allowKeyboardNavigation: true); // TV/KBでの上下選択を有効化

            // A null result means the dialog was closed without choosing, so nothing is passed on.
            if (n != null) {
                await Task.Run(async () => {
                    MainThread.BeginInvokeOnMainThread(() => {
                        // Array.IndexOf turns the chosen text back into a position, and with
                        // duplicate names it returns the first match.
                        int n1 = Array.IndexOf(arraylist, n);
                        StockStatusPicker_Completed(n1);
                    });
                    return Task.CompletedTask;
                });
            }
        }
    }
}
