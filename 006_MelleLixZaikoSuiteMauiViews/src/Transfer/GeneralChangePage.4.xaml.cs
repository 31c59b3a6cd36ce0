using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls;

namespace MelleLix.ZaikoSuite.Maui.Views.Transfer;

public partial class GeneralChangePage : ContentPage, IBasePage
{
    /// <summary>
    /// Input steps of the screen; only one step is active at a time.
    /// </summary>
    private enum PageStatus
    {
        /// <summary>
        /// Idle.
        /// </summary>
        Default,
        DescLocationSourceInput,
        StockStatusInput,
        QuantityInput,
    }
}
