/*
 * Declares the page, binding Shell's ParamGuid navigation query parameter to the same-named
 * property.
 */
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace MelleLix.ZaikoSuite.Maui.Views.Setting;

[QueryProperty(nameof(ParamGuid), nameof(ParamGuid))]
public partial class InitialSupplierSettingPage : ContentPage, IBasePage
{
    public InitialSupplierSettingPage()
    {
        // Builds the XAML-declared controls; named elements stay null until this runs.
        InitializeComponent();
	}
 
}
