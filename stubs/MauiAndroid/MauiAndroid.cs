// MAUI の Android 専用の型（Microsoft.Maui.MauiApplication / MauiAppCompatActivity / Microsoft.Maui.Platform.LayoutViewGroup）の代役。
// アプリの MauiApp を作って IPlatformApplication に載せるまでを行い、画面（ハンドラー）は作らない。
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Microsoft.Maui
{
    /// <summary>
    /// MAUI アプリの Android の Application。OnCreate で CreateMauiApp を呼ぶ。
    /// </summary>
    public abstract class MauiApplication : Android.App.Application, IPlatformApplication
    {
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership) { }

        /// <summary>今の MAUI アプリ</summary>
        public static MauiApplication Current { get; private set; }

        public IServiceProvider Services { get; protected set; }

        public IApplication Application { get; protected set; }

        protected abstract MauiApp CreateMauiApp();

        public override void OnCreate()
        {
            Current = this;
            IPlatformApplication.Current = this;
            var mauiApp = CreateMauiApp();
            Services = mauiApp.Services;
            // Gives null when no IApplication is registered; MAUI's own MauiApplication fetches it
            // with GetRequiredService, which throws instead.
            Application = (IApplication)Services.GetService(typeof(IApplication));
            base.OnCreate();
        }
    }

    /// <summary>
    /// MAUI の画面を載せる Android のアクティビティ。
    /// </summary>
    public class MauiAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        public MauiAppCompatActivity() { }

        protected MauiAppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Only stored in this stub; in MAUI, a false value makes the activity's OnCreate drop the
        /// saved fragment state before restoring.
        /// </summary>
        public bool AllowFragmentRestore { get; set; }
    }
}

namespace Microsoft.Maui.Platform
{
    /// <summary>MAUI のレイアウトの Android 側のビュー</summary>
    public class LayoutViewGroup : Android.Views.ViewGroup
    {
        public LayoutViewGroup(Context context) : base(context) { }

        public LayoutViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool ClipsToBounds { get; set; }

        public bool InputTransparent { get; set; }
    }
}

namespace Microsoft.Maui.Platform
{
    /// <summary>コンテキストの拡張（MAUI の Android 側）</summary>
    public static class ContextExtensions
    {
        /// <summary>コンテキスト（アクティビティ）のフラグメント管理。アクティビティでなければ null。</summary>
        public static AndroidX.Fragment.App.FragmentManager GetFragmentManager(this Context context)
        {
            for (Context c = context; c != null; c = (c as ContextWrapper)?.BaseContext)
            {
                if (c is AndroidX.Fragment.App.FragmentActivity activity) return activity.SupportFragmentManager;
            }
            return null;
        }
    }
}
