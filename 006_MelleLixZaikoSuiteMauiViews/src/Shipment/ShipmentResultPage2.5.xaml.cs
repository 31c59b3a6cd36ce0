using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.Maui.Tools;
using MelleLix.ZaikoSuite.Maui.Tools.Navigation;
using MelleLix.ZaikoSuite.Maui.UIControls;

using Microsoft.Maui.Controls;
using Microsoft.Extensions.DependencyInjection;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShipmentResultPage2 : ContentPage, IBasePage
    {
        /// <summary>
        /// Selects whether the page records new results or edits existing ones.
        /// </summary>
        public enum Mode
        {
            Input, Edit,
        }

        /// <summary>
        /// Steps of the entry flow; the order of members follows the input sequence of location,
        /// article, total quantity, then quantity.
        /// </summary>
        private enum PageStatus
        {
            LocationInput, ArticleInput, TotalQuantityInput, QuantityInput,
        }
    }
}
