/*
 * Adds a private two-value status enum to the barcode reading page.
 */
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Scanner;

public partial class BarcodeReadingPage : ContentPage, IBasePage
{
    private enum PageStatus { BarcodeInput, BarcodeConfirm };
}
