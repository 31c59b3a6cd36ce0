/*
 * Sets up the app's single launcher activity, locked to portrait. OnCreate swaps the splash theme
 * named in the attribute for the main theme, colours the status bar, turns off night mode and
 * makes the soft keyboard resize the page. It also keeps the shared CommonViewModel singleton, the
 * same instance the grid renderer takes. OnKeyDown writes the hardware keys F1 to F4 and the D-pad
 * up and down keys into that view model's FunctionKey, where shared code can read which key was
 * pressed.
 */
using Color = Android.Graphics.Color;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Microsoft.Maui;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using Microsoft.Maui.Devices.Sensors;

namespace MelleLix.ZaikoSuite.Maui.Platforms;

[Activity(Label = "在庫スイートM", Theme = "@style/SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density, ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustNothing)]
public class MainActivity : MauiAppCompatActivity
{
    private CommonViewModel vmodel;

    protected override void OnCreate(Bundle? savedInstanceState)
    {
        // The theme is set before base.OnCreate so that the window is built with the main theme
        // rather than the splash one.
        SetTheme(Resource.Style.MainTheme);

        base.OnCreate(savedInstanceState);

        RequestedOrientation = ScreenOrientation.Portrait;
        Window.SetStatusBarColor(Color.Rgb(2, 136, 209));
        AndroidX.AppCompat.App.AppCompatDelegate.DefaultNightMode = AndroidX.AppCompat.App.AppCompatDelegate.ModeNightNo;
        // This resizes the page when the keyboard opens, even though the activity attribute asks
        // for AdjustNothing.
        Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);

        vmodel = CommonViewModel.Instance;
    }


    public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent? e)
    {

        // 機能キーの状態取得
        switch (keyCode)
        {
            // For F1 to F4, returning true consumes the key. For example, after pressing F2,
            // FunctionKey is "F2" and base.OnKeyDown never sees the key.
            case Keycode.F1:
                vmodel.FunctionKey = "F1";
                return true;
            case Keycode.F2:
                vmodel.FunctionKey = "F2";
                return true;
            case Keycode.F3:
                vmodel.FunctionKey = "F3";
                return true;
            case Keycode.F4:
                vmodel.FunctionKey = "F4";
                return true;
            // The D-pad keys are recorded and then passed on to base, so normal focus movement
            // still happens. Other keys leave FunctionKey unchanged.
            case Keycode.DpadUp:
                vmodel.FunctionKey = "DpadUp";
                break;
            case Keycode.DpadDown:
                vmodel.FunctionKey = "DpadDown";
                break;
        }
        return base.OnKeyDown(keyCode, e);
    }
}
