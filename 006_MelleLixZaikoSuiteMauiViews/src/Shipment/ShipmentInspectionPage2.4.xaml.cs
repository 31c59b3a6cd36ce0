using MelleLix.ZaikoSuite.Maui;
using MelleLix.ZaikoSuite.Maui.DataModels;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls;
using ZaikoSuite.Maui.DataModels;
using ZaikoSuite.Maui.Util;
using ZaikoSuite.Maui.ViewModels;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment
{
    /// <summary>
    /// 出荷検品ページ class.
    /// </summary>
    public partial class ShipmentInspectionPage2 : ContentPage, IBasePage, IArticleInputPage
    {
        #region Types

        /// <summary>
        /// Steps of one inspection, listed in the order staff work through them: location, article,
        /// quantity, stock check, shortage confirmation, done.
        /// </summary>
        private enum PageStatus
        {
            LocationInput,
            ArticleInput,
            QuantityInput,
            StockQuantityCheck,
            /// <summary>
            /// Reached only when the entered quantity needs a shortage to be confirmed before
            /// finishing.
            /// </summary>
            ShortageConfirm,
            InspectionDone
        }

        #endregion
    } // End of the ShipmentInspectionPage2 class.
} // End of the namespace MelleLix.ZaikoSuite.Maui.Views.Shipment.
