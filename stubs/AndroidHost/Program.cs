// Android ホストの代役（コンソール）。Android の担う部分だけを行う:
// サーバーの代役をプロセス内で起動し、MAUI のプラットフォーム部を与え、Android と同じく MainApplication（→ MauiProgram）と
// MainActivity を起動し、ウィンドウを開いて最初の画面（ログイン画面）の表示内容を書き出す。
// 使い方: AndroidHost maui|xamarin
using System.Reflection;
using EditText = Android.Widget.EditText;
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.Maui.Platforms;
using MelleLix.ZaikoSuite.Server;
using Microsoft.Maui.Storage;

namespace ZaikoSuiteHost;

public static class Program
{
    public static int Main(string[] args)
    {
        string app = args.Length > 0 ? args[0] : "";
        switch (app)
        {
            case "maui":
                ZaikoSuiteServer.Start(0);
                try
                {
                    var page = MauiHost.Start(Path.Combine(Path.GetTempPath(), "zaikosuite-maui-prefs.json"), ZaikoSuiteServer.Address);
                    Console.WriteLine(ScreenText.Dump(page));
                }
                finally
                {
                    ZaikoSuiteServer.Stop();
                }
                return 0;
            case "xamarin":
                return XamarinHost.Run();
            default:
                Console.Error.WriteLine("usage: AndroidHost maui|xamarin");
                return 2;
        }
    }
}

/// <summary>
/// MAUI アプリを Android と同じ順で起動し、画面の表示（ハンドラーとビュー、Loaded）を受け持つ。
/// UI スレッドは RunUntil を呼んだスレッド（Android の代役のメイン Looper）。
/// </summary>
public static class MauiHost
{
    static IMauiContext context;
    static Page shownPage;
    static readonly HashSet<Page> loadedPages = new();
    static bool layoutRequested;

    public static Window Window { get; private set; }

    /// <summary>端末（ハンディ）の画面の大きさ（論理単位）。ウィンドウはこの大きさで開く。</summary>
    public static Size ScreenSize { get; } = new(400, 800);

    /// <summary>
    /// アプリを起動してウィンドウを開き、最初の画面（ログイン画面）が読み込まれるまで UI キューを回す。
    /// serverAddress はアプリのサーバー設定（サーバー設定画面が保存する "ServerAddress"）に入れる。
    /// </summary>
    public static Page Start(string preferencesPath, string serverAddress)
    {
        MauiHostPlatform.Install(preferencesPath);
        Preferences.Set("ServerAddress", serverAddress);

        // Android がするように、Application（MainApplication → MauiProgram）を作り、起動アクティビティを開く
        Android.App.AndroidHost.Start(typeof(MainActivity), typeof(MainApplication));
        Android.App.AndroidHost.RunUntil(() => Android.App.AndroidHost.CurrentActivity is MainActivity);

        // ウィンドウを開く（MauiAppCompatActivity がするように、UI スレッドで）
        new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(OpenWindow);
        RunUntil(() => CurrentPage != null);
        RunFor(1000);
        return CurrentPage;
    }

    static void OpenWindow()
    {
        var application = (Application)IPlatformApplication.Current.Application;
        context = new MauiContext(IPlatformApplication.Current.Services);
        var appHandler = new HostApplicationHandler();
        appHandler.SetMauiContext(context);
        application.Handler = appHandler;

        Window = (Window)((IApplication)application).CreateWindow(new Microsoft.Maui.ActivationState(context));
        // Android のウィンドウと同じく、画面いっぱいの大きさを知らせる
        ((IWindow)Window).FrameChanged(new Rect(Point.Zero, ScreenSize));
        var windowHandler = new HostWindowHandler();
        windowHandler.SetMauiContext(context);
        Window.Handler = windowHandler;
        if (Window.Page is Shell shell)
        {
            var content = shell.CurrentItem.CurrentItem.CurrentItem;
            ((IShellContentController)content).GetOrCreateContent();
        }
    }

    /// <summary>
    /// 画面が読み込まれる前に、その部品にハンドラー（Android のビュー）を付ける（MauiHostPlatform の Loaded のパッチから呼ぶ）。
    /// </summary>
    internal static void BeforeLoaded(VisualElement element)
    {
        if (element is Page page && context != null) HostViews.Build(page, context);
    }

    /// <summary>いま表示中の画面（ナビゲーションの一番上）。</summary>
    public static Page CurrentPage => (Window?.Page as Shell)?.CurrentPage ?? Window?.Page;

    /// <summary>UI キューを回して、条件が成り立つのを待つ。画面が積まれたら表示して Loaded を送る。</summary>
    public static bool RunUntil(Func<bool> until, double seconds = 10)
        => Android.App.AndroidHost.RunUntil(() => { Show(); return until(); }, (int)(seconds * 1000));

    /// <summary>指定時間 UI キューを回す。</summary>
    public static void RunFor(int millis) => RunUntil(() => false, millis / 1000.0);

    /// <summary>
    /// いまの画面の部品にハンドラー（Android のビュー）を付けてアクティビティに載せ、初めて出た画面には
    /// Android の画面部品の読み込み完了と同じく Loaded / Appearing を送る。
    /// </summary>
    static void Show()
    {
        var page = CurrentPage;
        if (page == null || context == null) return;
        var root = HostViews.Build(page, context);
        if (page != shownPage)
        {
            shownPage = page;
            // Shell のツールバー（TitleView）を画面の上に載せる
            var content = root;
            if (Shell.GetTitleView(page) is View title && Android.App.AndroidHost.CurrentActivity is Android.App.Activity activity)
            {
                var bar = HostViews.Build(title, context);
                var frame = new Microsoft.Maui.Platform.LayoutViewGroup(activity);
                foreach (var v in new[] { bar, root }) { (v.Parent as Android.Views.ViewGroup)?.RemoveView(v); frame.AddView(v); }
                content = frame;
            }
            Android.App.AndroidHost.CurrentActivity?.SetContentView(content);
            layoutRequested = true;
        }
        if (layoutRequested)
        {
            // Android の描画前のレイアウトと同じく、MAUI の Measure / Arrange で画面をウィンドウの大きさに並べる
            layoutRequested = false;
            ((IView)page).Measure(Window.Width, Window.Height);
            ((IView)page).Arrange(new Rect(0, 0, Window.Width, Window.Height));
        }
        // loadedPages is never cleared, so each page gets Loaded or Appearing only the first time
        // it is shown. MAUI raises Appearing again whenever a page becomes current once more, for
        // example after the page above it is popped. That second Appearing never comes here.
        if (loadedPages.Add(page))
        {
            if (!page.IsLoaded) SendLoaded(page);
            else SendAppearing(page);
        }
    }

    /// <summary>部品の大きさ・配置が変わったので、次に UI キューを回すときに画面を並べ直す（Android の RequestLayout）。</summary>
    internal static void RequestLayout() => layoutRequested = true;

    /// <summary>
    /// 画面が表示されたことを知らせる（Android では画面部品の読み込み完了で起きる Loaded / Appearing）。
    /// </summary>
    public static void SendLoaded(VisualElement element)
    {
        // MAUI raises Loaded when the platform view is attached to the window. Here it is forced
        // by calling the non-public VisualElement.SendLoaded through reflection, and if that
        // method is not found, the ?. makes the call do nothing.
        typeof(VisualElement).GetMethod("SendLoaded", BindingFlags.Instance | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(element, null);
        if (element is Page page) SendAppearing(page);
    }

    static void SendAppearing(Page page)
        => typeof(Page).GetMethod("SendAppearing", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(page, null);

    /// <summary>画面の部品（x:Name / コードで作ったフィールド）を名前で取り出す。</summary>
    public static T Control<T>(Element owner, string name) where T : class
    {
        for (var t = owner.GetType(); t != null; t = t.BaseType)
        {
            var field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (field != null) return field.GetValue(owner) as T;
        }
        return owner.FindByName<T>(name);
    }

    /// <summary>入力欄（の Android のビュー）に文字を打ち、IME の確定を押す。</summary>
    public static void TypeAndSubmit(InputView input, string text)
    {
        Android.App.AndroidHost.TypeAndSubmit((EditText)input.Handler.PlatformView, text, Android.Views.InputMethods.ImeAction.Done);
        RunFor(500);
    }

    /// <summary>一覧（CollectionView など）の行の部品（項目の順）。</summary>
    public static IReadOnlyList<View> Items(ItemsView items) => HostItems.Views(items);

    /// <summary>一覧の index 番目の行を指で押す。</summary>
    public static void TapItem(ItemsView items, int index) => Tap(Items(items)[index]);

    /// <summary>部品（の Android のビュー）を指で押す。ポップアップ（ウィンドウの外の部品）のボタンはクリックを送る。</summary>
    public static void Tap(View view)
    {
        if (view.Handler?.PlatformView is Android.Views.View platformView && platformView.IsAttachedToWindow)
        {
            Android.App.AndroidHost.Tap(platformView);
        }
        else
        {
            // On Android, a view that is not attached to a window gets no touch at all. Here the
            // click is sent straight to the control instead, so the view must implement
            // IButtonController.
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(((IButtonController)view).SendClicked);
        }
        RunFor(300);
    }
}

/// <summary>
/// 画面に出ている文字を上から順に書き出す（開いているポップアップ、答え待ちのアラート・アクションシートも）。
/// </summary>
public static class ScreenText
{
    public static string Dump(Page page)
    {
        var sb = new System.Text.StringBuilder();
        Walk(page, sb);
        foreach (var popup in PopupExtensions.OpenPopups) Walk(popup, sb);
        foreach (var dialog in MauiHostPlatform.Dialogs) sb.AppendLine(dialog.ToString());
        return sb.ToString();
    }

    static void Walk(IVisualTreeElement element, System.Text.StringBuilder sb)
    {
        if (element is VisualElement ve && !ve.IsVisible) return;
        switch (element)
        {
            case Label l when !string.IsNullOrWhiteSpace(l.Text): sb.AppendLine(l.Text); break;
            case Button b when !string.IsNullOrWhiteSpace(b.Text): sb.AppendLine("[" + b.Text + "]"); break;
            case InputView i: sb.AppendLine("<" + (string.IsNullOrEmpty(i.Text) ? i.Placeholder : i.Text) + ">"); break;
            case Switch s: sb.AppendLine(s.IsToggled ? "(ON)" : "(OFF)"); break;
        }
        foreach (var child in element.GetVisualChildren()) Walk(child, sb);
    }
}
