namespace MelleLix.ZaikoSuite.Maui;

/// <summary>
/// 画面遷移の入れ物。ルートはログイン画面（ルート名 "LoginPage"）で、以降の画面は Navigation.PushAsync で積む。
/// </summary>
public partial class AppShell : Shell
{
    public AppShell()
    {
        InitializeComponent();
    }
}
