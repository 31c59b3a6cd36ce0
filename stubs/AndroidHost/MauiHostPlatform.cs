// Android ホストの代役: 素の net10.0 では MAUI Essentials にプラットフォーム部がないため、その部分をここで与える。
// ディスパッチャー（UI キュー）、Preferences（ファイル保存）、SecureStorage（端末の暗号化ストレージの代わりに別のファイルへ保存）、
// MainThread（Harmony パッチ）、Permissions、DeviceInfo、Clipboard、
// ソフトキーボード、アラート・アクションシート（Harmony パッチでホストが受け、答えを待つ）。
using System.Reflection;
using System.Text.Json;
using HarmonyLib;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Storage;

namespace ZaikoSuiteHost;

/// <summary>
/// 画面に出たアラート・アクションシート。ホスト（またはテスト）が答える。
/// </summary>
public sealed class HostDialog
{
    internal Action<string> answer;

    public Page Page { get; init; }
    public string Title { get; init; }
    public string Message { get; init; }
    /// <summary>選択肢（アラートは accept, cancel の順）</summary>
    public IReadOnlyList<string> Buttons { get; init; }
    public bool IsActionSheet { get; init; }
    public bool IsAnswered { get; private set; }

    /// <summary>ボタンを押す（アクションシートは選んだ文字列、アラートは accept の文字列で true）。</summary>
    public void Choose(string button)
    {
        if (IsAnswered) return;
        IsAnswered = true;
        MauiHostPlatform.RemoveDialog(this);
        answer(button);
    }

    public override string ToString() => (Title + " " + Message).Trim() + " [" + string.Join(" / ", Buttons) + "]";
}

/// <summary>Android の UI キュー（メインの Looper）に渡すディスパッチャー。</summary>
sealed class HostDispatcher : IDispatcher
{
    readonly Android.OS.Handler handler = new(Android.OS.Looper.MainLooper);
    public bool IsDispatchRequired => !Android.OS.Looper.MainLooper.IsCurrentThread;
    public bool Dispatch(Action action) => handler.Post(action);
    public bool DispatchDelayed(TimeSpan delay, Action action) => handler.PostDelayed(action, (long)delay.TotalMilliseconds);
    public IDispatcherTimer CreateTimer() => new HostTimer(this);
}

sealed class HostTimer(HostDispatcher dispatcher) : IDispatcherTimer
{
    bool running;
    public TimeSpan Interval { get; set; }
    public bool IsRepeating { get; set; } = true;
    public bool IsRunning => running;
    public event EventHandler Tick;
    public void Start()
    {
        if (running) return;
        running = true;
        Schedule();
    }
    void Schedule() => dispatcher.DispatchDelayed(Interval, () =>
    {
        if (!running) return;
        if (!IsRepeating) running = false;
        Tick?.Invoke(this, EventArgs.Empty);
        if (running) Schedule();
    });
    public void Stop() => running = false;
}

sealed class HostDispatcherProvider : IDispatcherProvider
{
    readonly HostDispatcher dispatcher = new();
    /// <summary>
    /// This stub hands every thread the one main-looper dispatcher, whereas MAUI's provider gives
    /// null on a thread that has no dispatcher of its own.
    /// </summary>
    public IDispatcher GetForCurrentThread() => dispatcher;
}

/// <summary>Preferences をファイル（JSON）に保存する。</summary>
sealed class FilePreferences(string path) : IPreferences
{
    readonly object gate = new();
    Dictionary<string, string> Load() =>
        File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new() : new();
    void Save(Dictionary<string, string> d) => File.WriteAllText(path, JsonSerializer.Serialize(d));
    static string Key(string key, string sharedName) => (sharedName ?? "") + "/" + key;

    public bool ContainsKey(string key, string sharedName = null) { lock (gate) return Load().ContainsKey(Key(key, sharedName)); }
    public void Remove(string key, string sharedName = null) { lock (gate) { var d = Load(); d.Remove(Key(key, sharedName)); Save(d); } }
    public void Clear(string sharedName = null) { lock (gate) { var d = Load(); foreach (var k in d.Keys.Where(k => k.StartsWith((sharedName ?? "") + "/")).ToList()) d.Remove(k); Save(d); } }
    public void Set<T>(string key, T value, string sharedName = null)
    {
        // A null value is stored here as an empty string, whereas MAUI's Preferences removes the
        // key when it is given null.
        lock (gate) { var d = Load(); d[Key(key, sharedName)] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture); Save(d); }
    }
    public T Get<T>(string key, T defaultValue, string sharedName = null)
    {
        lock (gate)
        {
            if (!Load().TryGetValue(Key(key, sharedName), out var s)) return defaultValue;
            return typeof(T) == typeof(DateTime) ? (T)(object)DateTime.Parse(s) : (T)Convert.ChangeType(s, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

/// <summary>
/// SecureStorage: 端末の暗号化ストレージ（Android Keystore）の代わりに、Preferences とは別のファイル（JSON）に保存する。
/// </summary>
sealed class FileSecureStorage(string path) : ISecureStorage
{
    readonly FilePreferences store = new(path);
    public Task<string> GetAsync(string key) => Task.FromResult(store.Get<string>(key, null));
    public Task SetAsync(string key, string value) { ArgumentNullException.ThrowIfNull(value); store.Set(key, value); return Task.CompletedTask; }
    public bool Remove(string key) { bool had = store.ContainsKey(key); store.Remove(key); return had; }
    public void RemoveAll() => store.Clear();
}

/// <summary>端末情報（ホスト機）。</summary>
sealed class HostDeviceInfo : IDeviceInfo
{
    /// <summary>
    /// In this stub the model, manufacturer, version and device type are fixed values, unlike MAUI
    /// on a device, which reports the hardware's own.
    /// </summary>
    public string Model => "AndroidHost";
    public string Manufacturer => "AndroidHost";
    public string Name => Environment.MachineName;
    public string VersionString => "14";
    public Version Version => new(14, 0);
    public DevicePlatform Platform => DevicePlatform.Android;
    public DeviceIdiom Idiom => DeviceIdiom.Phone;
    public DeviceType DeviceType => DeviceType.Virtual;
}

/// <summary>クリップボード（プロセス内）。</summary>
sealed class HostClipboard : IClipboard
{
    string text;
    public bool HasText => !string.IsNullOrEmpty(text);
    public event EventHandler<EventArgs> ClipboardContentChanged;
    public Task<string> GetTextAsync() => Task.FromResult(text);
    public Task SetTextAsync(string value) { text = value; ClipboardContentChanged?.Invoke(this, EventArgs.Empty); return Task.CompletedTask; }
}

/// <summary>
/// MAUI のプラットフォーム部を与える。
/// </summary>
public static class MauiHostPlatform
{
    static bool installed;

    public static void Install(string preferencesPath)
    {
        if (installed) return;
        installed = true;
        DispatcherProvider.SetCurrent(new HostDispatcherProvider());
        typeof(Preferences).GetMethod("SetDefault", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [new FilePreferences(preferencesPath)]);
        typeof(SecureStorage).GetMethod("SetDefault", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [new FileSecureStorage(Path.ChangeExtension(preferencesPath, ".secure.json"))]);
        typeof(DeviceInfo).GetMethod("SetCurrent", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [new HostDeviceInfo()]);
        typeof(Clipboard).GetMethod("SetDefault", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [new HostClipboard()]);

        var harmony = new Harmony("AndroidHost.MauiPlatform");
        var flags = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        harmony.Patch(typeof(MainThread).GetProperty("PlatformIsMainThread", flags)!.GetGetMethod(true),
            prefix: new HarmonyMethod(typeof(MauiHostPlatform), nameof(IsMainThreadPrefix)));
        harmony.Patch(typeof(MainThread).GetMethod("PlatformBeginInvokeOnMainThread", flags),
            prefix: new HarmonyMethod(typeof(MauiHostPlatform), nameof(BeginInvokePrefix)));
        harmony.Patch(typeof(Permissions.BasePlatformPermission).GetMethod(nameof(Permissions.BasePlatformPermission.CheckStatusAsync)),
            prefix: new HarmonyMethod(typeof(MauiHostPlatform), nameof(PermissionPrefix)));
        harmony.Patch(typeof(Permissions.BasePlatformPermission).GetMethod(nameof(Permissions.BasePlatformPermission.RequestAsync)),
            prefix: new HarmonyMethod(typeof(MauiHostPlatform), nameof(PermissionPrefix)));

        // ソフトキーボード（画面がないので出ていない）
        var soft = typeof(Microsoft.Maui.SoftInputExtensions);
        harmony.Patch(soft.GetMethod("HideSoftInput", flags, [typeof(object)]), prefix: new HarmonyMethod(typeof(MauiHostPlatform), nameof(SoftInputPrefix)));
        harmony.Patch(soft.GetMethod("ShowSoftInput", flags, [typeof(object)]), prefix: new HarmonyMethod(typeof(MauiHostPlatform), nameof(SoftInputPrefix)));
        harmony.Patch(soft.GetMethod("IsSoftInputShowing", flags, [typeof(object)]), prefix: new HarmonyMethod(typeof(MauiHostPlatform), nameof(SoftInputShowingPrefix)));

        // 画面の Loaded の前に部品のハンドラー（Android のビュー）を付ける
        harmony.Patch(typeof(VisualElement).GetMethod("SendLoaded", BindingFlags.Instance | BindingFlags.NonPublic, [typeof(bool)]),
            prefix: new HarmonyMethod(typeof(MauiHostPlatform), nameof(SendLoadedPrefix)));

        // アラート・アクションシートの画面部がないので、ホストが受けて答えを待つ
        foreach (var m in typeof(Page).GetMethods(BindingFlags.Instance | BindingFlags.Public))
        {
            string prefix = m.Name switch
            {
                "DisplayActionSheet" or "DisplayActionSheetAsync" => nameof(ActionSheetPrefix),
                "DisplayAlert" or "DisplayAlertAsync" => m.ReturnType == typeof(Task<bool>) ? nameof(AlertPrefix) : nameof(AlertNoResultPrefix),
                _ => null
            };
            if (prefix != null) harmony.Patch(m, prefix: new HarmonyMethod(typeof(MauiHostPlatform), prefix));
        }
    }

    static readonly List<HostDialog> dialogs = new();

    /// <summary>答えを待っているアラート・アクションシート（古い順）。</summary>
    public static IReadOnlyList<HostDialog> Dialogs { get { lock (dialogs) return dialogs.ToArray(); } }

    internal static void RemoveDialog(HostDialog dialog) { lock (dialogs) dialogs.Remove(dialog); }

    static void AddDialog(HostDialog dialog) { lock (dialogs) dialogs.Add(dialog); }

    // (title, cancel, destruction, [flowDirection,] buttons)
    static bool ActionSheetPrefix(Page __instance, object[] __args, ref Task<string> __result)
    {
        var tcs = new TaskCompletionSource<string>();
        var buttons = new List<string>((string[])__args[__args.Length - 1] ?? []);
        foreach (var extra in new[] { (string)__args[2], (string)__args[1] }) if (extra != null) buttons.Add(extra);
        AddDialog(new HostDialog { Page = __instance, Title = (string)__args[0], Buttons = buttons, IsActionSheet = true, answer = b => tcs.TrySetResult(b) });
        __result = tcs.Task;
        return false;
    }

    // (title, message, accept, cancel[, flowDirection])
    static bool AlertPrefix(Page __instance, object[] __args, ref Task<bool> __result)
    {
        var tcs = new TaskCompletionSource<bool>();
        string accept = (string)__args[2];
        AddDialog(new HostDialog { Page = __instance, Title = (string)__args[0], Message = (string)__args[1], Buttons = [accept, (string)__args[3]], answer = b => tcs.TrySetResult(b == accept) });
        __result = tcs.Task;
        return false;
    }

    // (title, message, cancel[, flowDirection])
    static bool AlertNoResultPrefix(Page __instance, object[] __args, ref Task __result)
    {
        var tcs = new TaskCompletionSource<bool>();
        AddDialog(new HostDialog { Page = __instance, Title = (string)__args[0], Message = (string)__args[1], Buttons = [(string)__args[2]], answer = _ => tcs.TrySetResult(true) });
        __result = tcs.Task;
        return false;
    }

    static bool IsMainThreadPrefix(ref bool __result) { __result = Android.OS.Looper.MainLooper.IsCurrentThread; return false; }

    static bool BeginInvokePrefix(Action action) { new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(action); return false; }

    /// <summary>
    /// Since no keyboard exists, this stub always reports success for hiding or showing the soft
    /// keyboard and always says it is not showing, whereas MAUI asks the platform view.
    /// </summary>
    static bool SoftInputPrefix(ref bool __result) { __result = true; return false; }

    static bool SoftInputShowingPrefix(ref bool __result) { __result = false; return false; }

    static void SendLoadedPrefix(VisualElement __instance) => MauiHost.BeforeLoaded(__instance);

    // 端末の権限はすべて許可済みとする
    static bool PermissionPrefix(ref Task<PermissionStatus> __result) { __result = Task.FromResult(PermissionStatus.Granted); return false; }
}
