using MelleLix.Api.Contracts.Stock;
using MelleLix.Api.Contracts.Stock.Move;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels;
using MelleLix.ZaikoSuite.Maui.Views.Popups;
using MelleLix.ZaikoSuite.Maui.Views.Popups.Barcode;
using MelleLix.ZaikoSuite.Maui.Views.StockViews;
using Microsoft.Maui.Platform;
using Org.Apmem.Tools.Layouts;
using static MelleLix.ZaikoSuite.Maui.AppConst;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer
{
    public partial class LocationMovePage : ContentPage, IBasePage
    {
        #region 入力モードはNUM/アルファのみ＋エディット画面あり
        // Default will be Input mode
        public enum Mode
        {
            /// <summary>
            /// Input is zero, so an unset Mode is Input.
            /// </summary>
            Input = 0,
            Edit = 1,
        }
        #endregion

        /// <summary>
        /// Values follow the screen's step order from the item through the two lot numbers, source
        /// and target location, stock status and quantity, ending with the stock quantity check.
        /// </summary>
        private enum PageStatus
        {
            ArticleInput = 0,
            Lot1Input = 1,
            Lot2Input = 2,
            LocationSourceInput = 3,
            LocationDestinationInput = 4,
            StockStatusInput = 5,
            QuantityInput = 6,
            StockQuantityCheck = 7,
        }
    }
}
