using CommunityToolkit.Maui.Alerts;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.Maui.UIControls;
using ZaikoSuite.Maui.Classes;
using MelleLix.ZaikoSuite.Maui.Classes;
using Plugin.Maui.Audio;
using Microsoft.Maui.Devices;
using ZaikoSuite.Maui.Util;
using ZSModel.ZSDataModel;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Graphics;
using Android.Graphics.Fonts;
using Microsoft.Maui.Storage;
#if ANDROID
using Android.Media;
using Microsoft.Maui.ApplicationModel;
#endif

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalHeaderPage : ContentPage, IBasePage
{
    private void SaveDisplayItems()
    {
        if (slipType == 2)
        {
            Preferences.Set("SettingsDisplayItemArrivalReturnWorkNo", AddGrid1.IsVisible);
            Preferences.Set("SettingsDisplayItemArrivalReturnOriginalNo", AddGrid2.IsVisible);
            Preferences.Set("SettingsDisplayItemArrivalReturnOutline", AddGrid3.IsVisible);
        }
        else
        {
            Preferences.Set("SettingsDisplayItemArrivalResultWorkNo", AddGrid1.IsVisible);
            Preferences.Set("SettingsDisplayItemArrivalResultOriginalNo", AddGrid2.IsVisible);
            Preferences.Set("SettingsDisplayItemArrivalResultOutline", AddGrid3.IsVisible);
        }
    }

    private void loadDefaultValues()
    {
        initialSupplierCode = Preferences.Get("InitialSupplierCode", "");
    }
}
