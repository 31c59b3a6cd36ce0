/*
 * Serves as Android's application entry point. The handle constructor lets the runtime instantiate
 * it, and the MAUI app comes from MauiProgram.CreateMauiApp.
 */
using Android.App;
using Android.Runtime;

namespace MelleLix.ZaikoSuite.Maui.Platforms;

/// <summary>
/// Android が起動するアプリケーション。MauiProgram でアプリを作る。
/// </summary>
[Application]
public class MainApplication : MauiApplication
{
    public MainApplication(IntPtr handle, JniHandleOwnership ownership)
        : base(handle, ownership)
    {
    }

    protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
}
