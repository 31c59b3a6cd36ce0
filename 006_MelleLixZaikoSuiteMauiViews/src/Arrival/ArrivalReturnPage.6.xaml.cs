using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Communication;
using MelleLix.ZaikoSuite.DataModel.Custom;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Transaction;
using MelleLix.ZaikoSuite.DataModel.WPF.Transaction;
using MelleLix.ZaikoSuite.Maui.Communication;
using MelleLix.ZaikoSuite.Maui.DataModel;
using MelleLix.ZaikoSuite.Maui.UIControls.TabbedPage;
using MelleLix.ZaikoSuite.Maui.ViewModels.Arrival;
using Microsoft.Maui.Controls;

using static MelleLix.ZaikoSuite.Maui.Views.Arrival.ArrivalReturnPage;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival
{
    public partial class ArrivalReturnPage : ContentPage, UIControls.IBasePage
    {
        /// <summary>
        /// Steps of the entry screen in the order the user works through them, from article to the
        /// final recheck of stock quantity.
        /// </summary>
        private enum PageStatus
        {
            ArticleInput,       // 条件入力
            Lot1Input,          // ロット入力欄1
            Lot2Input,          // ロット入力欄2
            LocationInput,      // ロケーション入力欄
            StockStatusInput,   // 在庫ステータス入力欄
            QuantityInput,      // 数量入力欄
            StockQuantityCheck  // 在庫数量再確認
        }

        /// <summary>
        /// Whether the screen opens for a new record or for editing an existing one.
        /// </summary>
        public enum Mode
        {
            Input, Edit
        }
    }
}
