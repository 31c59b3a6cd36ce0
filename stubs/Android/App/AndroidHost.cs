// Android 端末（ホスト）の代役の操作口。ホストやテストはここからアプリを起動し、UI キューを回し、
// キーを押し、欄に文字を打ち、ビューを押し、画面に出ている文字を読む。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// 代役端末の操作。UI キューは RunUntil / RunPending を呼んだスレッドで回る。
    /// </summary>
    public static class AndroidHost
    {
        private static readonly List<Dialog> dialogs = new List<Dialog>();
        private static readonly List<string> toasts = new List<string>();
        private static readonly List<string> sounds = new List<string>();
        private static readonly HashSet<string> granted = new HashSet<string>();
        private static string dataDirectory;

        /// <summary>アプリのパッケージ名</summary>
        public static string PackageName { get; set; } = "com.standin.app";

        /// <summary>アプリのリソース（Resource クラスと埋め込み res）を持つアセンブリ</summary>
        public static Assembly AppAssembly { get; set; }

        /// <summary>アプリの版（PackageManager が返す）</summary>
        public static Version AppVersion => AppAssembly?.GetName().Version ?? new Version(1, 0, 0);

        /// <summary>SharedPreferences などを置くフォルダー</summary>
        public static string DataDirectory
        {
            get => dataDirectory ??= Path.Combine(Path.GetTempPath(), "android-host", PackageName);
            set
            {
                dataDirectory = value;
                SharedPreferences.Forget();
            }
        }

        /// <summary>
        /// アプリを起動する：Application を作って OnCreate を呼び、起動アクティビティを UI キューへ積む。
        /// </summary>
        public static void Start(Type launcherActivity, Type applicationType = null)
        {
            AppAssembly ??= launcherActivity.Assembly;
            using var ui = Looper.MainLooper.Enter();
            var app = applicationType == null ? new Application() : CreateApplication(applicationType);
            Application.Current = app;
            app.OnCreate();
            var intent = new Intent(Intent.ActionMain);
            intent.ComponentType = launcherActivity;
            ActivityStack.Start(intent, null, -1);
        }

        /// <summary>アプリの Application を作る（Android が使う (IntPtr, JniHandleOwnership) のコンストラクタも受ける）。</summary>
        private static Application CreateApplication(Type type)
        {
            var peerCtor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }, null);
            // The binding's peer constructor gets a zero handle, so no Java object stands behind
            // the application.
            if (peerCtor != null) return (Application)peerCtor.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer });
            return (Application)Activator.CreateInstance(type);
        }

        /// <summary>全アクティビティ・ダイアログ・UI キューを捨てて初めの状態に戻す。</summary>
        public static void Reset()
        {
            using (Looper.MainLooper.Enter())
            {
                ActivityStack.Clear();
            }
            Looper.MainLooper.Clear();
            lock (dialogs) dialogs.Clear();
            lock (toasts) toasts.Clear();
            lock (sounds) sounds.Clear();
            lock (granted) granted.Clear();
            BluetoothAdapter.DefaultAdapter.UnpairAll();
            Application.Current = null;
            AppAssembly = null;
        }

        // ---- UI キュー ----

        /// <summary>すぐ実行できる UI の処理を、無くなるまで実行する。</summary>
        public static void RunPending()
        {
            using var ui = Looper.MainLooper.Enter();
            while (Looper.MainLooper.RunOne()) { }
        }

        /// <summary>条件が成り立つまで UI キューを回す。時間内に成り立てば true。</summary>
        public static bool RunUntil(Func<bool> condition, int timeoutMillis = 10000)
        {
            var looper = Looper.MainLooper;
            using var ui = looper.Enter();
            long end = Environment.TickCount64 + timeoutMillis;
            while (true)
            {
                while (looper.RunOne())
                {
                    if (condition()) return true;
                }
                if (condition()) return true;
                long left = end - Environment.TickCount64;
                if (left <= 0) return false;
                looper.WaitForWork((int)Math.Min(left, 20));
            }
        }

        /// <summary>指定時間 UI キューを回す。</summary>
        public static void RunFor(int millis) => RunUntil(() => false, millis);

        // ---- 画面 ----

        /// <summary>いちばん上のアクティビティ</summary>
        public static Activity CurrentActivity => ActivityStack.Top;

        /// <summary>戻るスタックのアクティビティ（下から順）</summary>
        public static IReadOnlyList<Activity> Activities => ActivityStack.Activities;

        /// <summary>いちばん上に出ているダイアログ（無ければ null）</summary>
        public static Dialog CurrentDialog
        {
            get { lock (dialogs) return dialogs.Count == 0 ? null : dialogs[dialogs.Count - 1]; }
        }

        internal static void AddDialog(Dialog dialog) { lock (dialogs) { dialogs.Remove(dialog); dialogs.Add(dialog); } }

        internal static void RemoveDialog(Dialog dialog) { lock (dialogs) dialogs.Remove(dialog); }

        internal static void DismissDialogsOf(Activity activity)
        {
            List<Dialog> owned;
            lock (dialogs) owned = dialogs.Where(d => d.Context == activity).ToList();
            foreach (var d in owned) d.Dismiss();
        }

        /// <summary>出たトースト（古い順）</summary>
        public static IReadOnlyList<string> Toasts { get { lock (toasts) return toasts.ToList(); } }

        internal static void AddToast(string text) { lock (toasts) toasts.Add(text); }

        /// <summary>鳴らした音（raw リソース名、古い順）</summary>
        public static IReadOnlyList<string> Sounds { get { lock (sounds) return sounds.ToList(); } }

        internal static void AddSound(string name) { lock (sounds) sounds.Add(name); }

        internal static bool IsGranted(string permission) { lock (granted) return granted.Contains(permission); }

        internal static void Grant(string permission) { lock (granted) granted.Add(permission); }

        /// <summary>ペアリング済みの Bluetooth 機器を加える。接続すると connect の返す流れにつながる。</summary>
        public static void PairBluetoothDevice(string name, string address, MajorDeviceClass deviceClass, Func<Stream> connect)
            => BluetoothAdapter.DefaultAdapter.Pair(new BluetoothDevice(name, address, deviceClass, connect));

        /// <summary>いちばん上の窓（ダイアログかアクティビティ）の根のビュー</summary>
        private static View TopRoot => CurrentDialog?.Window.DecorView ?? CurrentActivity?.Window.DecorView;

        /// <summary>いちばん上の窓で ID のビューを探す。</summary>
        public static T Find<T>(int id) where T : View => (T)TopRoot?.FindViewById(id);

        /// <summary>
        /// いちばん上の窓に見えている文字（TextView の文字、空の入力欄はヒント）を、木の順に一行ずつ返す。
        /// </summary>
        public static string ScreenText()
        {
            var lines = new List<string>();
            Collect(TopRoot, lines);
            return string.Join("\n", lines);
        }

        private static void Collect(View view, List<string> lines)
        {
            if (view == null || view.Visibility != ViewStates.Visible) return;
            if (view is TextView text)
            {
                string value = text.Text;
                if (string.IsNullOrEmpty(value) && view is EditText) value = text.Hint;
                if (!string.IsNullOrEmpty(value)) lines.Add(value);
            }
            if (view is ViewGroup group)
            {
                foreach (var child in group.Children.ToList()) Collect(child, lines);
            }
        }

        // ---- 入力 ----

        /// <summary>ハードキーを押して離す（いちばん上の窓へ）。押下が処理されたら true。</summary>
        public static bool PressKey(Keycode key)
        {
            using var ui = Looper.MainLooper.Enter();
            bool handled = Dispatch(new KeyEvent(KeyEventActions.Down, key));
            Dispatch(new KeyEvent(KeyEventActions.Up, key));
            RunPending();
            return handled;
        }

        private static bool Dispatch(KeyEvent e)
        {
            var dialog = CurrentDialog;
            if (dialog != null) return dialog.DispatchKeyEvent(e);
            return CurrentActivity?.DispatchKeyEvent(e) ?? false;
        }

        /// <summary>欄にフォーカスを移し、文字を入れる（IME で打ったのと同じ）。</summary>
        public static void Type(TextView view, string text)
        {
            using var ui = Looper.MainLooper.Enter();
            RequireShown(view);
            view.RequestFocus();
            view.Text = text;
            RunPending();
        }

        /// <summary>欄に文字を入れ、IME の確定（Done/Next…）を押す。</summary>
        public static void TypeAndSubmit(TextView view, string text, Android.Views.InputMethods.ImeAction action)
        {
            Type(view, text);
            using var ui = Looper.MainLooper.Enter();
            view.OnEditorAction(action);
            RunPending();
        }

        /// <summary>ビューを指で押す（タッチの聞き手、無ければクリック）。見えない・無効のビューは押せない。</summary>
        public static bool Tap(View view)
        {
            using var ui = Looper.MainLooper.Enter();
            RequireShown(view);
            if (!view.Enabled) return false;
            // The touch point is the view's centre in its parent's coordinates (Left/Top), while
            // Android hands a view its events in the view's own coordinates.
            float x = view.Left + view.Width / 2f, y = view.Top + view.Height / 2f;
            bool handled = view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down, x, y));
            handled |= view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up, x, y));
            // An unhandled tap on a direct child of an AdapterView becomes an item click, and the
            // child's index is taken as the adapter position.
            if (!handled && view.Parent is AdapterView list)
            {
                int position = list.IndexOfChild(view);
                handled = list.PerformItemClick(view, position, list.GetItemIdAtPosition(position));
            }
            RunPending();
            return handled;
        }

        /// <summary>一覧の行を押す。</summary>
        public static bool TapItem(AdapterView list, int position)
        {
            using var ui = Looper.MainLooper.Enter();
            RequireShown(list);
            bool handled = list.PerformItemClick(list.GetChildAt(position), position, list.GetItemIdAtPosition(position));
            RunPending();
            return handled;
        }

        /// <summary>いちばん上のダイアログ（Android.App か AndroidX の AlertDialog）のボタンを押す。ボタンが無ければ false。</summary>
        public static bool PressDialogButton(DialogButtonType which)
        {
            var button = CurrentDialog switch
            {
                AlertDialog alert => alert.GetButton(which),
                AndroidX.AppCompat.App.AlertDialog compat => compat.GetButton((int)which),
                _ => null,
            };
            return button != null && Tap(button);
        }

        /// <summary>いちばん上のダイアログ（Android.App か AndroidX の AlertDialog）の項目を選ぶ。</summary>
        public static bool ChooseDialogItem(int position)
        {
            var list = CurrentDialog switch
            {
                AlertDialog alert => alert.ListView,
                AndroidX.AppCompat.App.AlertDialog compat => compat.ListView,
                _ => null,
            };
            return list != null && TapItem(list, position);
        }

        private static void RequireShown(View view)
        {
            if (view == null) throw new ArgumentNullException(nameof(view));
            if (!view.IsShown) throw new InvalidOperationException("view 0x" + view.Id.ToString("x") + " (" + view.GetType().Name + ") is not shown");
        }
    }
}
