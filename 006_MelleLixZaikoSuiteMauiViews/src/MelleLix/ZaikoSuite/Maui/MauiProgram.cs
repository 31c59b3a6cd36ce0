/*
 * Assembles the application for the platform host: App as the root type, the Community Toolkit and
 * FFImageLoading services, two font files under short aliases, and compatibility renderers for two
 * custom controls. Build returns the finished MauiApp.
 */
using CommunityToolkit.Maui;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.Maui.Platforms.Renderers;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls.Compatibility.Hosting;

namespace MelleLix.ZaikoSuite.Maui;

/// <summary>
/// MAUI アプリの組み立て。
/// </summary>
public static class MauiProgram
{
    /// <summary>
    /// アプリ（App）、ツールキット、画像読み込み、フォント、互換レンダラーを登録してアプリを作る。
    /// </summary>
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .UseMauiCommunityToolkit()
            .UseFFImageLoading()
            .ConfigureFonts(fonts =>
            {
                fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
            })
            .ConfigureMauiHandlers(handlers =>
            {
                // Maps each custom control type to the renderer that draws it; a control type not
                // listed here gets no such renderer.
                handlers.AddCompatibilityRenderer(typeof(FocusableGrid), typeof(MauiCustomGridRenderer));
                handlers.AddCompatibilityRenderer(typeof(CustomCollectionView), typeof(MauiCustomCollectionViewRenderer));
            });

        return builder.Build();
    }
}
