// Android ホストの代役の xamarin モード: サーバーの代役を起動し、Xamarin 版アプリ(005)を起動アクティビティ MainActivity から
// 代役の端末で起動して、最初に出るログイン画面の表示内容を書き出す。
using Android.Content;
using MelleLix.ZaikoSuite.Server;
using MelleLix.ZaikoSuite.Xamarin.Droid;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;

namespace ZaikoSuiteHost;

/// <summary>
/// Xamarin 版アプリを Android と同じ順(MainActivity → SplashActivity → LoginActivity)で起動する。
/// </summary>
public static class XamarinHost
{
    public static int Run()
    {
        ZaikoSuiteServer.Start(0);
        try
        {
            Android.App.AndroidHost.DataDirectory = Path.Combine(Path.GetTempPath(), "zaikosuite-xamarin");
            // サーバー設定画面が保存する設定に、代役サーバーのアドレスを入れる
            new ContextWrapper(null).GetSharedPreferences("pref", FileCreationMode.Private)
                .Edit().PutString("ServerAddress", ZaikoSuiteServer.Address).Commit();

            Android.App.AndroidHost.Start(typeof(MainActivity));
            // Unlike Android, the app stops after its first screen: the queue runs for up to 15
            // seconds waiting for the login activity, and then the host ends.
            if (!Android.App.AndroidHost.RunUntil(() => Android.App.AndroidHost.CurrentActivity is LoginActivity, 15000))
            {
                Console.Error.WriteLine("ログイン画面が表示されませんでした: " + Android.App.AndroidHost.CurrentActivity);
                return 1;
            }
            Console.WriteLine(Android.App.AndroidHost.ScreenText());
            return 0;
        }
        finally
        {
            ZaikoSuiteServer.Stop();
        }
    }
}
