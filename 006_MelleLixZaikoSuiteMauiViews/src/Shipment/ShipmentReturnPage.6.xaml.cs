using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Helper;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.ViewModels;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.MasterMaint;
using MelleLix.ZaikoSuite.Utils;
using MelleLix.ZaikoSuite.Maui.ViewModels;
using MelleLix.ZaikoSuite.Framework.Service;
using Microsoft.Maui.Storage;
using MelleLix.ZaikoSuite.Framework;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentReturnPage : ContentPage, IBasePage
{
    /// <summary>
    /// Input creates a new return and Edit changes an existing one.
    /// </summary>
    public enum Mode
    {
        Input,
        Edit,
    }

    /// <summary>
    /// Steps of the entry sequence, numbered 0 to 5 in the order the inputs are listed. Keep the
    /// explicit values when adding or moving a step.
    /// </summary>
    private enum PageStatus
    {
        ArticleInput = 0,
        Lot1Input = 1,
        Lot2Input = 2,
        LocationInput = 3,
        StockStatusInput = 4,
        QuantityInput = 5,
    }
}
