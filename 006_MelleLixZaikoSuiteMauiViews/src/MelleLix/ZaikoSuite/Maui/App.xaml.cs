/*
 * Loads the XAML-declared resources before creating the shell, so its pages can resolve them.
 */
namespace MelleLix.ZaikoSuite.Maui;

/// <summary>
/// アプリケーション。色とスタイルのリソースを読み込み、AppShell（ルートはログイン画面）を開く。
/// </summary>
public partial class App : Application
{
    public App()
    {
        InitializeComponent();

        MainPage = new AppShell();
    }
}
