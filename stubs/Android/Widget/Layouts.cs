// Android の android.widget のレイアウト（LinearLayout, RelativeLayout, FrameLayout, ScrollView, HorizontalScrollView, Space）と
// その LayoutParams の代役。子を持ち、配置の指定を覚えるだけ（計測・配置はしない）。
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    [Flags]
    public enum ShowDividers
    {
        None = 0,
        Beginning = 1,
        Middle = 2,
        End = 4,
    }

    /// <summary>縦または横に並べる。</summary>
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public LinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs is LayoutAttributes a && a.Get("orientation") == "vertical") Orientation = Orientation.Vertical;
        }

        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public float WeightSum { get; set; }
        public GravityFlags Gravity { get; private set; }
        public Drawable DividerDrawable { get; private set; }
        public ShowDividers ShowDividers { get; set; }

        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        public void SetDividerDrawable(Drawable divider) => DividerDrawable = divider;

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
            => new LayoutParams(Orientation == Orientation.Vertical ? ViewGroup.LayoutParams.MatchParent : ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }

            public LayoutParams(ViewGroup.LayoutParams p) : base(p)
            {
                if (p is LayoutParams l) { Weight = l.Weight; Gravity = l.Gravity; }
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                if (attrs is LayoutAttributes a && float.TryParse(a.Get("layout_weight"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var w)) Weight = w;
            }

            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }

    public enum LayoutRules
    {
        LeftOf = 0,
        RightOf = 1,
        Above = 2,
        Below = 3,
        AlignBaseline = 4,
        AlignLeft = 5,
        AlignTop = 6,
        AlignRight = 7,
        AlignBottom = 8,
        AlignParentLeft = 9,
        AlignParentTop = 10,
        AlignParentRight = 11,
        AlignParentBottom = 12,
        CenterInParent = 13,
        CenterHorizontal = 14,
        CenterVertical = 15,
        StartOf = 16,
        EndOf = 17,
        AlignStart = 18,
        AlignEnd = 19,
        AlignParentStart = 20,
        AlignParentEnd = 21,
    }

    /// <summary>互いの位置関係で並べる。</summary>
    public class RelativeLayout : ViewGroup
    {
        public const int True = -1;

        public RelativeLayout(Context context) : base(context) { }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        public GravityFlags Gravity { get; private set; }

        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            private readonly int[] rules = new int[22];

            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(ViewGroup.LayoutParams p) : base(p)
            {
                if (p is LayoutParams r) Array.Copy(r.rules, rules, rules.Length);
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                if (!(attrs is LayoutAttributes a)) return;
                string[] names =
                {
                    "layout_toLeftOf", "layout_toRightOf", "layout_above", "layout_below", "layout_alignBaseline", "layout_alignLeft",
                    "layout_alignTop", "layout_alignRight", "layout_alignBottom", "layout_alignParentLeft", "layout_alignParentTop",
                    "layout_alignParentRight", "layout_alignParentBottom", "layout_centerInParent", "layout_centerHorizontal",
                    "layout_centerVertical", "layout_toStartOf", "layout_toEndOf", "layout_alignStart", "layout_alignEnd",
                    "layout_alignParentStart", "layout_alignParentEnd",
                };
                for (int i = 0; i < names.Length; i++)
                {
                    string v = a.Get(names[i]);
                    if (v == null) continue;
                    rules[i] = v == "true" ? True : v == "false" ? 0 : a.Table.Resolve(v);
                }
            }

            public void AddRule(LayoutRules verb) => rules[(int)verb] = True;

            public void AddRule(LayoutRules verb, int subject) => rules[(int)verb] = subject;

            public void RemoveRule(LayoutRules verb) => rules[(int)verb] = 0;

            public int GetRule(LayoutRules verb) => rules[(int)verb];

            /// <summary>
            /// Returns a copy, so writing to the array leaves the rules unchanged. Android's
            /// getRules hands back its own array.
            /// </summary>
            public int[] GetRules() => (int[])rules.Clone();
        }
    }

    /// <summary>重ねて置く。</summary>
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        public Drawable Foreground { get; set; }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }

            public LayoutParams(ViewGroup.LayoutParams p) : base(p)
            {
                if (p is LayoutParams f) Gravity = f.Gravity;
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }

            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }

    /// <summary>縦に流せる入れ物。</summary>
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { Init(); }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }

        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Init(); }

        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Init(); }

        private void Init() => DescendantFocusability = DescendantFocusability.AfterDescendants;

        public bool FillViewport { get; set; }

        public bool SmoothScrollingEnabled { get; set; } = true;

        /// <summary>上端または下端へ流す。</summary>
        public bool FullScroll(FocusSearchDirection direction)
        {
            // Jumps straight to the end and leaves focus alone, unlike Android, which scrolls
            // smoothly and moves focus to the view at that edge. For example, a child 1200 high in
            // this 800-high view gives a bottom of 400.
            int bottom = Math.Max(0, (GetChildAt(0)?.Height ?? 0) - Height);
            ScrollTo(ScrollX, direction == FocusSearchDirection.Down ? bottom : 0);
            return true;
        }

        /// <summary>
        /// Goes to the very top or bottom here, unlike Android, which moves by one page.
        /// </summary>
        public bool PageScroll(FocusSearchDirection direction) => FullScroll(direction);

        /// <summary>
        /// Goes to the very top or bottom here, unlike Android, which moves a short step or passes
        /// focus to the next view.
        /// </summary>
        public bool ArrowScroll(FocusSearchDirection direction) => FullScroll(direction);

        /// <summary>
        /// Jumps at once, with no animation.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        public void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);
    }

    public class HorizontalScrollView : FrameLayout
    {
        /// <summary>
        /// Unlike ScrollView here, and unlike Android's HorizontalScrollView, these constructors do
        /// not set descendant focusability to after-descendants.
        /// </summary>
        public HorizontalScrollView(Context context) : base(context) { }

        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool FullScroll(FocusSearchDirection direction)
        {
            ScrollTo(direction == FocusSearchDirection.Right ? Math.Max(0, (GetChildAt(0)?.Width ?? 0) - Width) : 0, ScrollY);
            return true;
        }

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
    }

    public class Space : View
    {
        public Space(Context context) : base(context) { }

        public Space(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
