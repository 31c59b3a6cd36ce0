/*
 * Defines the page's two private states: customer input and customer confirmation.
 */
using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Setting;

public partial class InitialCustomerSettingPage : ContentPage, IBasePage
{
    private enum PageStatus
    {
        CustomerInput,
        CustomerConfirm,
    }
}
