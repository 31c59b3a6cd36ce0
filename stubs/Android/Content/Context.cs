// Android の android.content.Context / ContextWrapper の代役。
// サービス取得、SharedPreferences（ファイル保存）、リソース参照を持つ。
using System;
using System.Collections.Generic;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace Android.Content
{
    /// <summary>
    /// アプリの環境（サービス、設定、リソース）。
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string BluetoothService = "bluetooth";
        public const string AudioService = "audio";
        public const string WindowService = "window";
        public const string VibratorService = "vibrator";
        public const string ConnectivityService = "connectivity";
        public const string LayoutInflaterService = "layout_inflater";
        public const string ClipboardService = "clipboard";
        public const string PowerService = "power";
        public const string WifiService = "wifi";
        public const string TelephonyService = "phone";

        private Resources resources;

        /// <summary>このコンテキストのリソースを持つアセンブリ（アプリの Resource クラスがある所）</summary>
        internal virtual System.Reflection.Assembly ResourceAssembly => GetType().Assembly;

        public virtual Resources Resources => resources ??= new Resources(ResourceTable.For(ResourceAssembly));

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual string PackageName => Android.App.AndroidHost.PackageName;

        public virtual PackageManager PackageManager => PackageManager.Instance;

        /// <summary>
        /// Always null here, and SetTheme below ignores its id, whereas Android's Context keeps a
        /// theme and returns it.
        /// </summary>
        public virtual Res.Resources.Theme Theme => null;

        public virtual void SetTheme(int resId) { }

        public virtual object GetSystemService(string name) => SystemServices.Get(name, this);


        /// <summary>
        /// The mode is ignored here; Android throws a SecurityException for world-readable or
        /// world-writeable modes from API level 24.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

        public ISharedPreferences GetSharedPreferences(string name, int mode) => GetSharedPreferences(name, (FileCreationMode)mode);

        public Drawable GetDrawable(int id) => Resources.GetDrawable(id);

        public Android.Graphics.Color GetColor(int id) => Resources.GetColor(id);

        public ColorStateList GetColorStateList(int id) => Resources.GetColorStateList(id);

        public string GetString(int id) => Resources.GetString(id);

        public virtual void StartActivity(Intent intent) => Android.App.ActivityStack.Start(intent, null, -1);

        public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public virtual Android.Views.LayoutInflater LayoutInflater => Android.Views.LayoutInflater.From(this);

        public virtual System.IO.DirectoryInfo FilesDir => new System.IO.DirectoryInfo(Android.App.AndroidHost.DataDirectory);
    }

    /// <summary>
    /// 別のコンテキストに処理を任せるコンテキスト。
    /// </summary>
    public class ContextWrapper : Context
    {
        /// <summary>
        /// Nothing is forwarded to this base context, because the inherited members answer for
        /// themselves, whereas Android's ContextWrapper delegates each call to it.
        /// </summary>
        private Context baseContext;

        public ContextWrapper() { }

        public ContextWrapper(Context baseContext) { this.baseContext = baseContext; }

        public Context BaseContext => baseContext;

        protected virtual void AttachBaseContext(Context context) { baseContext = context; }
    }

    /// <summary>SharedPreferences を開く時のモード</summary>
    public enum FileCreationMode
    {
        Private = 0,
        WorldReadable = 1,
        WorldWriteable = 2,
        Append = 32768,
        MultiProcess = 4,
    }

    /// <summary>
    /// システムサービスの取り次ぎ。
    /// </summary>
    internal static class SystemServices
    {
        public static object Get(string name, Context context)
        {
            switch (name)
            {
                case Context.InputMethodService: return Android.Views.InputMethods.InputMethodManager.Instance;
                case Context.BluetoothService: return Android.Bluetooth.BluetoothManager.Instance;
                case Context.AudioService: return Android.Media.AudioManager.Instance;
                case Context.LayoutInflaterService: return Android.Views.LayoutInflater.From(context);
                case Context.WindowService: return Android.Views.WindowManagerImpl.Instance;
                // Vibrator, connectivity, clipboard, power, wifi and telephony names give null
                // here, whereas Android returns those system services.
                default: return null;
            }
        }
    }
}
