using MelleLix.ZaikoSuite.Maui.Conversions;
using MelleLix.ZaikoSuite.Maui.Extensions;
using MelleLix.ZaikoSuite.Maui.Notifications;
using MelleLix.ZaikoSuite.Maui.Resources.Strings;
using MelleLix.ZaikoSuite.Maui.Stores;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewModels.Scanner;
using ZaikoSuite.Extension.Models;
using ZaikoSuite.Extension.Services;

namespace MelleLix.ZaikoSuite.Maui.Views.Scanner;

public partial class BarcodeReadingPage : ContentPage, IBasePage
{
    /// <summary>
    /// The page is always in one of these two states: reading a barcode, then confirming the value
    /// that was read.
    /// </summary>
    private enum PageStatus { BarcodeInput, BarcodeConfirm };
}
