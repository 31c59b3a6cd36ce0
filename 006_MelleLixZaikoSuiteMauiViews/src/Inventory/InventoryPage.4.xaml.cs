using CommunityToolkit.Maui.Core.Extensions;
using FFImageLoading;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Helpers;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Utilities;
using MelleLix.ZaikoSuite.Maui.Views.Master;
using MelleLix.ZaikoSuite.Maui.Views.System;
using MemoryToolkit.Maui;
using Module = MelleLix.ZaikoSuite.DataModel.Setting.Module;

namespace MelleLix.ZaikoSuite.Maui.Views.Inventory;

public partial class InventoryPage : ContentPage, IBasePage
{
    /// <summary>
    /// Steps of the counting flow, in the order a worker passes through them; the numeric values
    /// follow that order, so insert new steps at their place in the sequence.
    /// </summary>
    private enum PageStatus
    {
        LocationInput = 0,
        ArticleInput = 1,
        Lot1Input = 2,
        Lot2Input = 3,
        StockStatusInput = 4,
        QuantityInput = 5,
        /// <summary>
        /// Final step, where the counted amount is confirmed.
        /// </summary>
        QuantityConfirm = 6
    }
}
