using MelleLix.ZaikoSuite.DataModel.Item;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.DataModel.Control;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.VCHelpers;
using Plugin.Maui.Audio;
using ZS.ZSFramework.Collections;
using ZSSystemConfig.Log;
using ZSSystemConfig.ApplicationSettings;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionPage : ContentPage, IBasePage, IArticleInputPage
{
    /// <summary>
    /// Returns to the previous screen by popping this page off the navigation stack.
    /// </summary>
    private void ClosePage()
    {
        PopAsync();
    }
    /// <summary>
    /// Inspection steps, declared in the order the screen walks through them: item, two lot codes,
    /// location, stock status, quantity, then the stock check.
    /// </summary>
    private enum PageStatus
    {
        ArticleInput,
        Lot1Input,
        Lot2Input,
        LocationInput,
        StockStatusInput,
        QuantityInput,
        StockQuantityCheck
    }

}
