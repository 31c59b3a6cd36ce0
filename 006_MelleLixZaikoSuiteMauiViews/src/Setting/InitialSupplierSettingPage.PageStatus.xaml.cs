/*
 * Adds a nested state enumeration to the partial settings page class.
 */
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls.Xaml;

namespace MelleLix.ZaikoSuite.Maui.Views.Setting;

public partial class InitialSupplierSettingPage : ContentPage, IBasePage
{
    /// <summary>
    /// Having no access modifier makes it private, so only this page class's partial files can use
    /// it.
    /// </summary>
    enum PageStatus
    {
        SupplierInput,
        SupplierConfirm,
        NoSupplierInput
    }
}
