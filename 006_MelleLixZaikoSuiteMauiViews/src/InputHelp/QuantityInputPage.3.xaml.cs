using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.Core;
using MelleLix.ZaikoSuite.Maui.Helpers;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Media;
using ZaikoDataModel.Views;
using ZaikoDataModel.WebAPIs;
using static MelleLix.ZaikoSuite.Maui.AppConstants;


namespace MelleLix.ZaikoSuite.Maui.Views.InputHelp;

public partial class QuantityInputPage : ContentPage, IBasePage
{
    /// <summary>
    /// Steps of the quantity entry flow, in the order staff move through them: package, box, loose
    /// units, then total confirmation.
    /// </summary>
    private enum PageStatus
    {
        PackagedQuantityInput,
        BoxQuantityInput,
        /// <summary>
        /// Loose units not grouped into a package or box.
        /// </summary>
        UnBoundQuantityInput,
        TotalQuantityConfirm
    }
}
