// Android の android.view.Window / IWindowManager / Display / WindowManagerLayoutParams と android.os.IBinder の代役。
// 窓は根のビュー（DecorView）とフォーカスとソフトキーボードの設定を持つ。画面は縦 480x800 の代役端末。
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// アクティビティやダイアログの窓。
    /// </summary>
    public class Window : Java.Lang.Object
    {
        private readonly Android.Widget.FrameLayout decor;
        private readonly Android.Widget.FrameLayout content;

        internal Window(Context context)
        {
            Context = context;
            decor = new Android.Widget.FrameLayout(context);
            decor.LayoutParameters = new ViewGroup.LayoutParams(Display.StandIn.Width, Display.StandIn.Height);
            content = new Android.Widget.FrameLayout(context) { Id = Android.Resource.Id.Content };
            decor.AddView(content, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public Context Context { get; }

        /// <summary>窓の根のビュー</summary>
        public View DecorView => decor;

        /// <summary>中身を入れる枠（android.R.id.content）</summary>
        internal ViewGroup Content => content;

        internal IBinder Token { get; } = new Binder();

        private bool attached;

        /// <summary>窓が画面に出ているか</summary>
        internal bool IsShowing { get; private set; }

        internal void Show(bool showing)
        {
            if (IsShowing == showing) return;
            IsShowing = showing;
            decor.OwnerWindow = showing ? this : null;
            if (!showing || attached) return;
            attached = true;
            decor.DispatchAttached(true);
            // 窓が出た時、フォーカスが無ければ最初のフォーカスできるビューに渡す（キー操作の端末と同じ）
            if (decor.FocusedInTree == null) decor.RequestFocus();
        }

        public View CurrentFocus => decor.FocusedInTree;

        public SoftInput SoftInputMode { get; private set; }

        /// <summary>
        /// Stores the mode only on this property, so Attributes.SoftInputMode does not change,
        /// unlike Android, where the window's layout attributes hold it.
        /// </summary>
        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        public WindowManagerFlags Flags { get; private set; }

        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);

        public Color StatusBarColor { get; set; }

        public void SetStatusBarColor(Color color) => StatusBarColor = color;

        public Color NavigationBarColor { get; set; }

        public void SetNavigationBarColor(Color color) => NavigationBarColor = color;

        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable drawable) => decor.Background = drawable;

        public void SetBackgroundDrawableResource(int resId) => decor.SetBackgroundResource(resId);

        /// <summary>
        /// Does nothing here, unlike Android's Window.setLayout, which writes the width and height
        /// into the window's layout attributes.
        /// </summary>
        public void SetLayout(int width, int height) { }

        /// <summary>
        /// Does nothing here, unlike Android's Window.setGravity, which writes the gravity into the
        /// window's layout attributes.
        /// </summary>
        public void SetGravity(GravityFlags gravity) { }

        public View FindViewById(int id) => decor.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => decor.FindViewById<T>(id);

        /// <summary>中身のビューを入れ替える。</summary>
        internal void SetContentView(View view, ViewGroup.LayoutParams lp)
        {
            content.RemoveAllViews();
            if (view != null) content.AddView(view, lp ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public void SetContentView(View view) => SetContentView(view, null);

        public void SetContentView(int layoutResId) => SetContentView(LayoutInflater.From(Context).Inflate(layoutResId, content, false), null);
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
        Fullscreen = 1024,
        NotTouchable = 16,
        NotFocusable = 8,
        Secure = 8192,
        DimBehind = 2,
        DrawsSystemBarBackgrounds = int.MinValue,
        TranslucentStatus = 67108864,
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }

        public float DimAmount { get; set; }
        public GravityFlags Gravity { get; set; }
        public SoftInput SoftInputMode { get; set; }
        public float ScreenBrightness { get; set; } = -1f;
        public int X { get; set; }
        public int Y { get; set; }
    }

    public interface IWindowManager : IViewManager
    {
        Display DefaultDisplay { get; }
    }

    /// <summary>窓の管理（既定の画面を返すだけ）</summary>
    internal sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public static readonly WindowManagerImpl Instance = new WindowManagerImpl();

        public Display DefaultDisplay => Display.StandIn;

        /// <summary>
        /// Adding and removing views is ignored here, so nothing is put on or taken off the screen,
        /// unlike Android's window manager.
        /// </summary>
        public void AddView(View view, ViewGroup.LayoutParams @params) { }

        public void RemoveView(View view) { }
    }

    /// <summary>
    /// 画面。代役端末は縦 480x800、密度 1。
    /// </summary>
    public class Display : Java.Lang.Object
    {
        internal static readonly Display StandIn = new Display();

        public int Width => 480;
        public int Height => 800;
        public int DisplayId => 0;
        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;

        public void GetSize(Point outSize) => outSize.Set(Width, Height);

        public void GetRealSize(Point outSize) => outSize.Set(Width, Height);

        /// <summary>
        /// Fills only the pixel width and height and leaves the density fields as they were, unlike
        /// Android, which also fills density values.
        /// </summary>
        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = Width;
            outMetrics.HeightPixels = Height;
        }

        public void GetRealMetrics(DisplayMetrics outMetrics) => GetMetrics(outMetrics);
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3,
    }
}

namespace Android.OS
{
    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    /// <summary>窓を表す印（プロセス間の相手）</summary>
    public class Binder : Java.Lang.Object, IBinder
    {
        public Binder() { }

        protected Binder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected virtual bool OnTransact(int code, Parcel data, Parcel reply, int flags) => false;
    }
}
