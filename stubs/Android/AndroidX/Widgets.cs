// AndroidX の androidx.appcompat.widget.Toolbar / androidx.core.widget.NestedScrollView / androidx.gridlayout.widget.GridLayout /
// androidx.coordinatorlayout.widget.CoordinatorLayout / androidx.core.content.ContextCompat / androidx.core.app.ActivityCompat の代役。
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>画面上端の帯（題と戻るボタン）。戻るボタンを押すとアクティビティの OnOptionsItemSelected(Home) を呼ぶ。</summary>
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs is LayoutAttributes a) Title = a.GetText("title");
        }

        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        internal bool HomeAsUp { get; set; }

        /// <summary>
        /// Empty body: the color is ignored, unlike AppCompat's Toolbar, which recolors the title
        /// text.
        /// </summary>
        public void SetTitleTextColor(Color color) { }

        /// <summary>
        /// Empty body: no icon is set, unlike AppCompat's Toolbar, which shows the drawable as the
        /// navigation button.
        /// </summary>
        public void SetNavigationIcon(int resId) { }

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        /// <summary>戻るボタン（ナビゲーション）を押す。</summary>
        public bool PerformNavigationClick()
        {
            if (NavigationClick != null)
            {
                NavigationClick(this, new NavigationClickEventArgs());
                return true;
            }
            return Context is Android.App.Activity activity && activity.OnOptionsItemSelected(new MenuItem(Android.Resource.Id.Home, "home"));
        }

        public class NavigationClickEventArgs : EventArgs
        {
        }
    }
}

namespace AndroidX.Core.Widget
{
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : base(context) { }

        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public void SetOnScrollChangeListener(IOnScrollChangeListener listener)
            => SetOnScrollChangeListener(listener == null ? null : new Bridge(listener));

        public bool FullScroll(FocusSearchDirection direction)
        {
            // Jumps at once to the top or to the child's bottom and moves no focus, unlike
            // AndroidX, which scrolls smoothly and focuses a view at that edge.
            ScrollTo(ScrollX, direction == FocusSearchDirection.Down ? Math.Max(0, (GetChildAt(0)?.Height ?? 0) - Height) : 0);
            return true;
        }

        /// <summary>
        /// Jumps without animation, unlike AndroidX, which animates the scroll.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        public interface IOnScrollChangeListener
        {
            void OnScrollChange(NestedScrollView v, int scrollX, int scrollY, int oldScrollX, int oldScrollY);
        }

        private sealed class Bridge : Java.Lang.Object, View.IOnScrollChangeListener
        {
            private readonly IOnScrollChangeListener inner;

            public Bridge(IOnScrollChangeListener inner) { this.inner = inner; }

            public void OnScrollChange(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
                => inner.OnScrollChange((NestedScrollView)v, scrollX, scrollY, oldScrollX, oldScrollY);
        }
    }
}

namespace AndroidX.GridLayout.Widget
{
    /// <summary>格子に並べる。</summary>
    public class GridLayout : ViewGroup
    {
        public const int Undefined = int.MinValue;
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public GridLayout(Context context) : base(context) { }

        public GridLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs is LayoutAttributes a)
            {
                if (int.TryParse(a.Get("columnCount") ?? (string)a.Element.Attribute(System.Xml.Linq.XName.Get("columnCount", "http://schemas.android.com/apk/res-auto")), out var c)) ColumnCount = c;
                if (int.TryParse(a.Get("rowCount") ?? (string)a.Element.Attribute(System.Xml.Linq.XName.Get("rowCount", "http://schemas.android.com/apk/res-auto")), out var r)) RowCount = r;
            }
        }

        public GridLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        public int ColumnCount { get; set; } = Undefined;
        public int RowCount { get; set; } = Undefined;
        public int Orientation { get; set; } = Horizontal;
        public bool UseDefaultMargins { get; set; }

        public static Alignment FillAlignment { get; } = new Alignment("fill");
        public static Alignment Start { get; } = new Alignment("start");
        public static Alignment End { get; } = new Alignment("end");
        public static Alignment Center { get; } = new Alignment("center");
        public static Alignment Top { get; } = new Alignment("top");
        public static Alignment Bottom { get; } = new Alignment("bottom");
        public static Alignment LeftAlignment { get; } = new Alignment("left");
        public static Alignment RightAlignment { get; } = new Alignment("right");

        public static Spec InvokeSpec(int start) => new Spec(start, 1, null, 0f);
        public static Spec InvokeSpec(int start, int size) => new Spec(start, size, null, 0f);
        public static Spec InvokeSpec(int start, Alignment alignment) => new Spec(start, 1, alignment, 0f);
        public static Spec InvokeSpec(int start, int size, Alignment alignment) => new Spec(start, size, alignment, 0f);
        public static Spec InvokeSpec(int start, float weight) => new Spec(start, 1, null, weight);
        public static Spec InvokeSpec(int start, int size, float weight) => new Spec(start, size, null, weight);
        public static Spec InvokeSpec(int start, Alignment alignment, float weight) => new Spec(start, 1, alignment, weight);
        public static Spec InvokeSpec(int start, int size, Alignment alignment, float weight) => new Spec(start, size, alignment, weight);

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams();

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        /// <summary>揃え方</summary>
        public class Alignment : Java.Lang.Object
        {
            internal Alignment(string name) { Name = name; }
            internal string Name { get; }
            public override string ToString() => Name;
        }

        /// <summary>行または列の位置と幅</summary>
        public class Spec : Java.Lang.Object
        {
            internal Spec(int start, int size, Alignment alignment, float weight) { Start = start; Size = size; Alignment = alignment; Weight = weight; }
            internal int Start { get; }
            internal int Size { get; }
            internal Alignment Alignment { get; }
            internal float Weight { get; }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams() : this(InvokeSpec(Undefined), InvokeSpec(Undefined)) { }

            public LayoutParams(Spec rowSpec, Spec columnSpec) : base(WrapContent, WrapContent)
            {
                RowSpec = rowSpec;
                ColumnSpec = columnSpec;
            }

            public LayoutParams(ViewGroup.LayoutParams p) : base(p)
            {
                if (p is LayoutParams g) { RowSpec = g.RowSpec; ColumnSpec = g.ColumnSpec; }
                else { RowSpec = InvokeSpec(Undefined); ColumnSpec = InvokeSpec(Undefined); }
            }

            public LayoutParams(MarginLayoutParams p) : this((ViewGroup.LayoutParams)p) { }

            public LayoutParams(LayoutParams p) : this((ViewGroup.LayoutParams)p) { }

            /// <summary>
            /// Row and column specs stay undefined, unlike AndroidX, which reads layout_row,
            /// layout_column, their spans and layout_gravity from the attributes.
            /// </summary>
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                RowSpec = InvokeSpec(Undefined);
                ColumnSpec = InvokeSpec(Undefined);
            }

            public Spec RowSpec { get; set; }
            public Spec ColumnSpec { get; set; }
            public GravityFlags Gravity { get; private set; }

            /// <summary>
            /// Only stores the value, unlike AndroidX, whose SetGravity rewrites the alignments of
            /// RowSpec and ColumnSpec.
            /// </summary>
            public void SetGravity(GravityFlags gravity) => Gravity = gravity;
        }
    }
}

namespace AndroidX.CoordinatorLayout.Widget
{
    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context) { }

        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.Core.Content
{
    /// <summary>コンテキストの互換ヘルパー。</summary>
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission)
            => AndroidHost.IsGranted(permission) ? Permission.Granted : Permission.Denied;

        public static Drawable GetDrawable(Context context, int id) => context.GetDrawable(id);

        public static int GetColor(Context context, int id) => context.GetColor(id).ToArgb();

        public static Android.Content.Res.ColorStateList GetColorStateList(Context context, int id) => context.GetColorStateList(id);

        /// <summary>UI キューで実行する実行器。</summary>
        public static Java.Util.Concurrent.IExecutor GetMainExecutor(Context context) => MainExecutor.Instance;

        private sealed class MainExecutor : Java.Lang.Object, Java.Util.Concurrent.IExecutor
        {
            public static readonly MainExecutor Instance = new MainExecutor();

            public void Execute(Java.Lang.IRunnable command) => Android.OS.Looper.MainLooper.Enqueue(command.Run, 0);
        }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);

        /// <summary>
        /// Always false, unlike AndroidX, which returns true after the user has denied the
        /// permission without choosing not to be asked again.
        /// </summary>
        public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) => false;

        public static void FinishAffinity(Android.App.Activity activity) => activity.FinishAffinity();
    }
}
