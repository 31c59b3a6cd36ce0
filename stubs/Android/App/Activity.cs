// Android の android.app.Activity と ContextThemeWrapper, Result, ActivityAttribute, ApplicationAttribute の代役。
// 生存期間の呼び出しと戻り値の受け渡しは ActivityStack が行う。
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Views
{
    /// <summary>テーマを持つコンテキスト</summary>
    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }

        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext) { ThemeResId = themeResId; }

        public int ThemeResId { get; private set; }

        public override void SetTheme(int resId) => ThemeResId = resId;
    }
}

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
    }

    /// <summary>
    /// 画面一つ。
    /// </summary>
    public class Activity : ContextThemeWrapper
    {
        private readonly Window window;
        private bool backTracking;

        public Activity()
        {
            window = new Window(this);
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : this() { }

        /// <summary>ActivityStack の記録</summary>
        internal ActivityStack.Record Record { get; set; }

        public Intent Intent { get; set; }

        public Window Window => window;

        public IWindowManager WindowManager => WindowManagerImpl.Instance;

        public Application Application => Application.Current;

        public override LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public View CurrentFocus => window.CurrentFocus;

        public bool IsFinishing => Record?.Finishing ?? false;

        public bool IsDestroyed => Record?.State == ActivityStack.State.Destroyed;

        /// <summary>
        /// Follows the Resumed state of the record rather than actual window focus, as Android
        /// uses.
        /// </summary>
        public bool HasWindowFocus => Record?.State == ActivityStack.State.Resumed;

        public string Title { get; set; }

        public void SetTitle(int titleId) => Title = Resources.GetString(titleId);

        public ScreenOrientation RequestedOrientation { get; set; }

        public Activity Parent => null;

        public ComponentName ComponentName => new ComponentName(PackageName, GetType().FullName);

        // ---- 画面の中身 ----

        public virtual void SetContentView(int layoutResID) => window.SetContentView(layoutResID);

        public virtual void SetContentView(View view) => window.SetContentView(view, null);

        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) => window.SetContentView(view, @params);

        public virtual void AddContentView(View view, ViewGroup.LayoutParams @params) => window.Content.AddView(view, @params);

        public T FindViewById<T>(int id) where T : View => window.FindViewById<T>(id);

        public View FindViewById(int id) => window.FindViewById(id);

        // ---- UI キュー ----

        /// <summary>UI スレッドなら今実行し、そうでなければ UI キューへ積む。</summary>
        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread) action();
            else Looper.MainLooper.Enqueue(action, 0, this);
        }

        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);

        // ---- 画面遷移 ----

        public override void StartActivity(Intent intent) => ActivityStack.Start(intent, this, -1);

        public override void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public virtual void StartActivityForResult(Intent intent, int requestCode) => ActivityStack.Start(intent, this, requestCode);

        public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            if (Record == null) return;
            Record.ResultCode = resultCode;
            Record.ResultData = data;
        }

        public virtual void Finish() => ActivityStack.Finish(this);

        /// <summary>
        /// Same as Finish here, whereas Android also removes the task from the recent tasks.
        /// </summary>
        public void FinishAndRemoveTask() => ActivityStack.Finish(this);

        public void FinishAffinity() => ActivityStack.FinishAffinity(this);

        /// <summary>
        /// nonRoot is ignored, unlike Android, where false makes the call do nothing unless this
        /// activity is the root of its task.
        /// </summary>
        public bool MoveTaskToBack(bool nonRoot) => ActivityStack.MoveTaskToBack();

        public void OverridePendingTransition(int enterAnim, int exitAnim) { }

        /// <summary>
        /// Empty body: nothing is destroyed or recreated, unlike Android, which restarts the
        /// activity as a new instance.
        /// </summary>
        public void Recreate() { }

        // ---- 権限 ----

        public Permission CheckSelfPermission(string permission) => AndroidHost.IsGranted(permission) ? Permission.Granted : Permission.Denied;

        /// <summary>権限を求める。代役では利用者が許可したものとして OnRequestPermissionsResult を呼ぶ。</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = new Permission[permissions.Length];
            for (int i = 0; i < permissions.Length; i++)
            {
                AndroidHost.Grant(permissions[i]);
                results[i] = Permission.Granted;
            }
            Looper.MainLooper.Enqueue(() => OnRequestPermissionsResult(requestCode, permissions, results), 0, this);
        }

        public bool ShouldShowRequestPermissionRationale(string permission) => false;

        // ---- 生存期間 ----

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnPostCreate(Bundle savedInstanceState) { }

        protected virtual void OnStart() { }

        protected virtual void OnRestart() { }

        protected virtual void OnResume() { }

        protected virtual void OnPostResume() { }

        protected virtual void OnPause() { }

        protected virtual void OnStop() { }

        protected virtual void OnDestroy() { }

        protected virtual void OnSaveInstanceState(Bundle outState) { }

        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }

        protected virtual void OnNewIntent(Intent intent) { }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        public virtual void OnWindowFocusChanged(bool hasFocus) { }

        public virtual void OnUserInteraction() { }

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }

        public virtual void OnLowMemory() { }

        /// <summary>
        /// OnPostCreate runs right after OnCreate here, whereas Android calls it after OnStart and
        /// OnRestoreInstanceState.
        /// </summary>
        internal void PerformCreate(Bundle state) { OnCreate(state); OnPostCreate(state); }
        internal void PerformStart() => OnStart();
        internal void PerformRestart() => OnRestart();
        internal void PerformResume() { OnResume(); OnPostResume(); }
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        internal void PerformWindowFocusChanged(bool hasFocus) => OnWindowFocusChanged(hasFocus);

        // ---- キーとタッチ ----

        /// <summary>キーを配る：フォーカスのあるビュー、次に OnKeyDown/OnKeyUp。</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            OnUserInteraction();
            var target = window.CurrentFocus ?? window.DecorView;
            if (target.DispatchKeyEvent(e)) return true;
            switch (e.Action)
            {
                case KeyEventActions.Down: return OnKeyDown(e.KeyCode, e);
                case KeyEventActions.Up: return OnKeyUp(e.KeyCode, e);
                default: return false;
            }
        }

        /// <summary>戻るキーは押下で追跡を始め、離した時に OnBackPressed を呼ぶ。</summary>
        public virtual bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                backTracking = true;
                return true;
            }
            return false;
        }

        public virtual bool OnKeyUp([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back && backTracking)
            {
                backTracking = false;
                OnBackPressed();
                return true;
            }
            return false;
        }

        public virtual bool OnKeyLongPress([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;

        public virtual void OnBackPressed() => Finish();

        /// <summary>
        /// Views get no touch events here, whereas Android first passes the event to the window's
        /// view tree and calls OnTouchEvent only if none handles it.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent ev)
        {
            OnUserInteraction();
            return OnTouchEvent(ev);
        }

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        /// <summary>
        /// Empty body: OnCreateOptionsMenu is not called again, as it would be in Android.
        /// </summary>
        public void InvalidateOptionsMenu() { }

        public override object GetSystemService(string name) => name == WindowService ? WindowManager : base.GetSystemService(name);
    }

    /// <summary>アクティビティの名前</summary>
    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string packageName, string className) { PackageName = packageName; ClassName = className; }
        public string PackageName { get; }
        public string ClassName { get; }
        /// <summary>
        /// Returns the full class name, unlike Android, which drops the package prefix when the
        /// class name starts with it.
        /// </summary>
        public string ShortClassName => ClassName;
    }

    /// <summary>マニフェストのアクティビティ宣言。</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public string TaskAffinity { get; set; }
        public bool ClearTaskOnLaunch { get; set; }
        public bool HardwareAccelerated { get; set; }
    }

    /// <summary>マニフェストのアプリ宣言。</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AllowBackup { get; set; }
        public bool Debuggable { get; set; }
        public bool UsesCleartextTraffic { get; set; }
        public bool LargeHeap { get; set; }
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }
}
