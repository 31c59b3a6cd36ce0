using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival
{
    public partial class ArrivalResultPage2 : ContentPage, IBasePage
    { public enum Mode
        {
            /// <summary>
            /// Input enters a new arrival; Edit changes an existing one.
            /// </summary>
            Input,
            Edit,
        }

        /// <summary>
        /// Tracks which input step is currently active on the page.
        /// </summary>
        private enum PageStatus {
            LocationInput, ArticleInput, TotalQuantityInput, QuantityInput
        };
    }
}
