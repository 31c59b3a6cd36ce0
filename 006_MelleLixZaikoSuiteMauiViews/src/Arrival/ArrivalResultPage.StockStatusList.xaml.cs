/*
 * Lists every name in StockStatusFactory.StockStatus.StockStatusNames in an action sheet and, when
 * one is picked, passes its zero-based position to StockStatusPicker_Completed on the main thread;
 * the Mode and PageStatus enums for the page are also declared here.
 */
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Maui.UIControls;
using static MelleLix.ZaikoSuite.Maui.Views.Setting.MasterSynchronization;
namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

// All the code in this file is included in all platforms.
public partial class ArrivalResultPage : ContentPage, IBasePage
{
    public enum Mode
    {
        Input,
        Edit,
    }

    #region 画面状態

    private enum PageStatus
    {
        ArticleInput,
        Lot1Input,
        Lot2Input,
        LocationInput,
        StockStatusInput,
        QuantityInput
    }

    #endregion

    //入庫状態リスト
    private async void ShowStockStatusList()
    {
        List<string> list = new List<string>();
        StockStatusFactory.StockStatus.StockStatusNames.ToList().ForEach(delegate (StockStatus s) { list.Add(s.Name); });
        string[] arraylist = list.ToArray();

        // Cancelling returns the cancel text, and dismissing the sheet returns nothing from the
        // list, so neither passes the check below.
        string selected = await this.DisplayActionSheet("入庫状態を選択してください", "キャンセル", null, arraylist);

        if (arraylist.Where((string w) => w.ToString() == selected).Count() > 0)
        {
            await Task.Run(async () =>
            {
                // Posts the handler back to the main thread from the pool thread that Task.Run
                // uses; the await ends once it is queued, not after it runs.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // The index follows StockStatusNames order, so picking the third name gives 2;
                    // with duplicate names the first match wins.
                    var selectIndex = Array.IndexOf(arraylist, selected);
                    StockStatusPicker_Completed(selectIndex);
                });
                return Task.CompletedTask;
            });
        }

    }

}
