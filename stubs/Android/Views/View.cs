// Android の android.view.View の代役。プロパティを持ち、クリック・長押し・キー・タッチ・フォーカスのイベントを起こす。
// 描画と計測はしない（大きさは LayoutParameters に数値が書かれた時と、LinearLayout が重みで分ける時だけ持つ）。
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// 画面の部品。
    /// </summary>
    public class View : Java.Lang.Object
    {
        private static int nextGeneratedId = 1;

        private ViewStates visibility = ViewStates.Visible;
        private bool enabled = true;
        private ViewGroup.LayoutParams layoutParameters;
        private Drawable background;
        private Dictionary<int, Java.Lang.Object> keyedTags;

        private EventHandler click;
        private IOnClickListener clickListener;
        private IOnLongClickListener longClickListener;
        private IOnTouchListener touchListener;
        private IOnKeyListener keyListener;
        private IOnFocusChangeListener focusChangeListener;
        private IOnScrollChangeListener scrollChangeListener;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            Context = context;
            if (attrs is LayoutAttributes a) ApplyAttributes(a);
        }

        /// <summary>レイアウト XML の共通属性を反映する。</summary>
        private void ApplyAttributes(LayoutAttributes a)
        {
            Id = a.GetId();
            switch (a.Get("visibility"))
            {
                case "invisible": visibility = ViewStates.Invisible; break;
                case "gone": visibility = ViewStates.Gone; break;
            }
            if (a.Get("enabled") == "false") enabled = false;
            if (a.Get("focusable") is string f) Focusable = f == "true";
            if (a.Get("focusableInTouchMode") is string ft) FocusableInTouchMode = ft == "true";
            if (a.Get("clickable") is string c) Clickable = c == "true";
            if (a.Get("background") is string bg) background = a.GetDrawable(bg);
        }

        public Context Context { get; }

        public int Id { get; set; } = -1;

        public virtual ViewStates Visibility
        {
            get => visibility;
            set
            {
                if (visibility == value) return;
                visibility = value;
                if (value != ViewStates.Visible && HasFocus) FocusRoot?.MoveFocus(null);
            }
        }

        public virtual bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public virtual bool Focusable { get; set; }
        public virtual bool FocusableInTouchMode { get; set; }
        public virtual bool Clickable { get; set; }
        public virtual bool LongClickable { get; set; }
        public bool Selected { get; set; }
        public bool Activated { get; set; }
        public bool Pressed { get; set; }
        public bool HapticFeedbackEnabled { get; set; } = true;
        public bool SoundEffectsEnabled { get; set; } = true;
        public bool KeepScreenOn { get; set; }
        public string ContentDescription { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public float Alpha { get; set; } = 1f;
        public float PivotX { get; set; }
        public float PivotY { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float Rotation { get; set; }
        public float Elevation { get; set; }
        public int ScrollX { get; protected set; }
        public int ScrollY { get; protected set; }
        public bool VerticalScrollBarEnabled { get; set; } = true;
        public bool HorizontalScrollBarEnabled { get; set; } = true;
        public bool ScrollbarFadingEnabled { get; set; } = true;
        public ScrollbarStyles ScrollBarStyle { get; set; }
        public int MinimumHeight { get; set; }
        public int MinimumWidth { get; set; }

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
        }

        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

        public void SetMinimumWidth(int minWidth) => MinimumWidth = minWidth;

        public virtual ViewGroup.LayoutParams LayoutParameters
        {
            get => layoutParameters;
            set => layoutParameters = value;
        }

        /// <summary>数値で書かれた幅（match_parent は親の幅）。計測はしないので他は 0。</summary>
        public int Width => right.HasValue ? right.Value - Left : Measure(layoutParameters?.Width ?? 0, p => p.Width, Android.Widget.Orientation.Horizontal);

        public int Height => bottom.HasValue ? bottom.Value - Top : Measure(layoutParameters?.Height ?? 0, p => p.Height, Android.Widget.Orientation.Vertical);

        private int Measure(int spec, Func<View, int> parentSize, Android.Widget.Orientation axis)
        {
            if (spec > 0) return spec;
            if (spec == ViewGroup.LayoutParams.MatchParent && Parent is View parent) return parentSize(parent);
            // LinearLayout の並べる向きに大きさ 0・重みを持つ子は、親の大きさから他の子の分を除いた残りを重みで分ける（Android と同じ）
            if (spec == 0 && layoutParameters is Android.Widget.LinearLayout.LayoutParams { Weight: > 0 } own
                && Parent is Android.Widget.LinearLayout row && row.Orientation == axis)
            {
                int rest = parentSize(row) - (axis == Android.Widget.Orientation.Vertical ? row.PaddingTop + row.PaddingBottom : row.PaddingLeft + row.PaddingRight);
                float weights = 0;
                for (int i = 0; i < row.ChildCount; i++)
                {
                    var child = row.GetChildAt(i);
                    if (child.Visibility == ViewStates.Gone) continue;
                    if (child.layoutParameters is Android.Widget.LinearLayout.LayoutParams { Weight: > 0 } lp) weights += lp.Weight;
                    else rest -= parentSize(child);
                }
                return Math.Max(0, (int)(rest * own.Weight / (row.WeightSum > 0 ? row.WeightSum : weights)));
            }
            return 0;
        }

        public int MeasuredWidth => Width;
        public int MeasuredHeight => Height;
        public int Left { get; set; }
        public int Top { get; set; }
        private int? right;
        private int? bottom;
        public int Right { get => right ?? Left + Width; set => right = value; }
        public int Bottom { get => bottom ?? Top + Height; set => bottom = value; }

        public void Layout(int l, int t, int r, int b)
        {
            Left = l;
            Top = t;
            right = r;
            bottom = b;
            // The changed flag is always true here and OnSizeChanged is never called. Android
            // works out whether the frame really moved and calls onSizeChanged when the size
            // differs.
            OnLayout(true, l, t, r, b);
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        /// <summary>
        /// This keeps nothing, so MeasuredWidth and MeasuredHeight are not affected. They return
        /// Width and Height. In Android this call records the measured size that getMeasuredWidth
        /// and getMeasuredHeight return.
        /// </summary>
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { }

        public IViewParent Parent { get; internal set; }

        public View RootView
        {
            get
            {
                View v = this;
                while (v.Parent is View p) v = p;
                return v;
            }
        }

        /// <summary>このビューが載っている窓（アクティビティかダイアログ）</summary>
        internal Window AttachedWindow => (RootView as ViewGroup)?.OwnerWindow;

        public bool IsAttachedToWindow => AttachedWindow != null;

        public IBinder WindowToken => AttachedWindow?.Token;

        /// <summary>自分と祖先が全て表示中で、窓に載っているか</summary>
        public bool IsShown
        {
            get
            {
                for (View v = this; v != null; v = v.Parent as View)
                {
                    if (v.visibility != ViewStates.Visible) return false;
                }
                return IsAttachedToWindow;
            }
        }

        // ---- 背景 ----

        public Drawable Background
        {
            get => background;
            set => background = value;
        }

        public void SetBackgroundColor(Color color) => background = new ColorDrawable(color);

        public void SetBackgroundResource(int resid) => background = resid == 0 ? null : Context.Resources.GetDrawable(resid);

        public void SetBackgroundDrawable(Drawable d) => background = d;

        public void SetBackground(Drawable d) => background = d;

        public Java.Lang.Object GetTag(int key) => keyedTags != null && keyedTags.TryGetValue(key, out var v) ? v : null;

        public void SetTag(int key, Java.Lang.Object tag) => (keyedTags ??= new Dictionary<int, Java.Lang.Object>())[key] = tag;

        // ---- 検索 ----

        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);

        public View FindViewById(int id) => FindViewTraversal(id);

        internal virtual View FindViewTraversal(int id) => id == Id && id != -1 ? this : null;

        public View FindViewWithTag(Java.Lang.Object tag) => FindViewWithTagTraversal(tag);

        internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag) => Tag != null && Tag.Equals(tag) ? this : null;

        /// <summary>
        /// The first call returns 0x01000001, and every later value is also above 0x00FFFFFF.
        /// Android hands out IDs from 1 upward, wraps them back to 1, and keeps them at or below
        /// 0x00FFFFFF, apart from resource IDs.
        /// </summary>
        public static int GenerateViewId() => System.Threading.Interlocked.Increment(ref nextGeneratedId) + 0x00FFFFFF;

        // ---- フォーカス ----

        internal ViewGroup FocusRoot => RootView as ViewGroup;

        public bool IsFocused => FocusRoot?.FocusedInTree == this;

        public virtual bool HasFocus => IsFocused;

        /// <summary>フォーカスを受けられるか（表示中・有効・フォーカス可）</summary>
        internal bool CanTakeFocus
        {
            get
            {
                if (!Focusable || !enabled) return false;
                for (View v = this; v != null; v = v.Parent as View)
                {
                    if (v.visibility != ViewStates.Visible) return false;
                }
                return true;
            }
        }

        public bool RequestFocus() => RequestFocus(FocusSearchDirection.Down);

        public virtual bool RequestFocus(FocusSearchDirection direction)
        {
            if (!CanTakeFocus) return false;
            var root = FocusRoot;
            if (root == null) return false;
            root.MoveFocus(this);
            return true;
        }

        public bool RequestFocusFromTouch() => RequestFocus();

        public virtual void ClearFocus()
        {
            if (IsFocused) FocusRoot.MoveFocus(null);
        }

        public View FindFocus() => IsFocused ? this : null;

        /// <summary>次にフォーカスを受けられるビュー（木の並び順）</summary>
        public View FocusSearch(FocusSearchDirection direction)
        {
            var all = new List<View>();
            RootView.CollectFocusables(all);
            int index = all.IndexOf(this);
            bool forward = direction == FocusSearchDirection.Down || direction == FocusSearchDirection.Forward || direction == FocusSearchDirection.Right;
            int next = forward ? index + 1 : (index < 0 ? all.Count - 1 : index - 1);
            return next >= 0 && next < all.Count ? all[next] : null;
        }

        internal virtual void CollectFocusables(List<View> list)
        {
            if (CanTakeFocus) list.Add(this);
        }

        /// <summary>フォーカスの出入りを知らせる。</summary>
        internal void NotifyFocusChanged(bool gained)
        {
            // The direction is always reported as Down, with no previous rectangle, whatever
            // direction RequestFocus was given. Android passes on the real direction of the focus
            // move.
            OnFocusChanged(gained, FocusSearchDirection.Down, null);
            focusChangeListener?.OnFocusChange(this, gained);
            FocusChange?.Invoke(this, new FocusChangeEventArgs(gained));
        }

        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { }

        // ---- イベント ----

        public event EventHandler Click
        {
            add { click += value; Clickable = true; }
            remove { click -= value; }
        }

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<KeyEventArgs> KeyPress;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;

        public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;

        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        public void SetOnClickListener(IOnClickListener l) { clickListener = l; if (l != null) Clickable = true; }

        public void SetOnLongClickListener(IOnLongClickListener l) { longClickListener = l; if (l != null) LongClickable = true; }

        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        public void SetOnKeyListener(IOnKeyListener l) => keyListener = l;

        public void SetOnFocusChangeListener(IOnFocusChangeListener l) => focusChangeListener = l;

        public void SetOnScrollChangeListener(IOnScrollChangeListener l) => scrollChangeListener = l;

        /// <summary>クリックを起こす。聞き手がいれば true。</summary>
        public virtual bool PerformClick()
        {
            bool handled = false;
            if (clickListener != null) { clickListener.OnClick(this); handled = true; }
            if (click != null) { click(this, EventArgs.Empty); handled = true; }
            return handled;
        }

        public virtual bool PerformLongClick()
        {
            if (longClickListener != null) return longClickListener.OnLongClick(this);
            if (LongClick != null)
            {
                var e = new LongClickEventArgs(true);
                LongClick(this, e);
                return e.Handled;
            }
            return false;
        }

        public bool CallOnClick() => PerformClick();

        /// <summary>キーを配る：キーの聞き手、無ければ OnKeyDown/OnKeyUp。</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (keyListener != null && enabled && keyListener.OnKey(this, e.KeyCode, e)) return true;
            if (KeyPress != null && enabled)
            {
                var args = new KeyEventArgs(true, e.KeyCode, e);
                KeyPress(this, args);
                if (args.Handled) return true;
            }
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : e.Action == KeyEventActions.Up && OnKeyUp(e.KeyCode, e);
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;

        /// <summary>タッチを配る：タッチの聞き手、無ければ OnTouchEvent。</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (touchListener != null && enabled && touchListener.OnTouch(this, e)) return true;
            if (Touch != null && enabled)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled) return true;
            }
            return OnTouchEvent(e);
        }

        /// <summary>指を離した時、クリックできればクリックする。</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (!enabled) return Clickable;
            if (e.Action == MotionEventActions.Up && (Clickable || click != null || clickListener != null))
            {
                // Here the view takes focus and then still clicks on the same touch. In Android,
                // when requestFocus succeeds on a focusable-in-touch-mode view that was not
                // focused, the click is skipped. That is why the first tap on a text field only
                // focuses it.
                if (FocusableInTouchMode && !IsFocused) RequestFocus();
                PerformClick();
                return true;
            }
            return Clickable;
        }

        internal void NotifyScroll(int x, int y, int oldX, int oldY)
        {
            OnScrollChanged(x, y, oldX, oldY);
            scrollChangeListener?.OnScrollChange(this, x, y, oldX, oldY);
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(x, y, oldX, oldY));
        }

        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt) { }

        public void ScrollTo(int x, int y)
        {
            if (x == ScrollX && y == ScrollY) return;
            int ox = ScrollX, oy = ScrollY;
            ScrollX = x;
            ScrollY = y;
            NotifyScroll(x, y, ox, oy);
        }

        public void ScrollBy(int x, int y) => ScrollTo(ScrollX + x, ScrollY + y);

        internal virtual void DispatchAttached(bool attached)
        {
            if (attached)
            {
                OnAttachedToWindow();
                ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this));
            }
            else
            {
                OnDetachedFromWindow();
                ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this));
            }
        }

        protected virtual void OnAttachedToWindow() { }

        protected virtual void OnDetachedFromWindow() { }

        protected virtual void OnDraw(Canvas canvas) { }

        /// <summary>
        /// Only OnDraw runs here, so the background is not painted and the children are not drawn.
        /// Android's draw paints the background and the content, then dispatches drawing to the
        /// children.
        /// </summary>
        public virtual void Draw(Canvas canvas) => OnDraw(canvas);

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }

        /// <summary>
        /// This default is empty. Android's default onMeasure sets the measured size from the
        /// suggested minimum and the measure specs.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }

        /// <summary>
        /// This method and the ones through BringToFront do nothing here. Android schedules a
        /// redraw or a layout pass, refreshes drawable state, or moves the view to the end of its
        /// parent's child list.
        /// </summary>
        public void Invalidate() { }

        public void PostInvalidate() { }

        public void RequestLayout() { }

        public void ForceLayout() { }

        public void RefreshDrawableState() { }

        public void BringToFront() { }

        /// <summary>
        /// This always returns true without any feedback, even when HapticFeedbackEnabled is false.
        /// In that case Android returns false.
        /// </summary>
        public bool PerformHapticFeedback(FeedbackConstants feedbackConstant) => true;

        public void PlaySoundEffect(SoundEffects soundConstant) { }

        // ---- UI キュー ----

        public bool Post(Action action) { Looper.MainLooper.Enqueue(action, 0, this); return true; }

        public bool Post(Java.Lang.IRunnable action) { Looper.MainLooper.Enqueue(action.Run, 0, this, action); return true; }

        public bool PostDelayed(Action action, long delayMillis) { Looper.MainLooper.Enqueue(action, delayMillis, this); return true; }

        public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis) { Looper.MainLooper.Enqueue(action.Run, delayMillis, this, action); return true; }

        public bool RemoveCallbacks(Java.Lang.IRunnable action) { Looper.MainLooper.Remove(this, action, null); return true; }

        // ---- 聞き手とイベント引数 ----

        public interface IOnClickListener { void OnClick(View v); }

        public interface IOnLongClickListener { bool OnLongClick(View v); }

        public interface IOnTouchListener { bool OnTouch(View v, MotionEvent e); }

        public interface IOnKeyListener { bool OnKey(View v, Keycode keyCode, KeyEvent e); }

        public interface IOnFocusChangeListener { void OnFocusChange(View v, bool hasFocus); }

        public interface IOnScrollChangeListener { void OnScrollChange(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY); }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }

        public class ViewAttachedToWindowEventArgs : EventArgs
        {
            public ViewAttachedToWindowEventArgs(View attachedView) { AttachedView = attachedView; }
            public View AttachedView { get; }
        }

        public class ViewDetachedFromWindowEventArgs : EventArgs
        {
            public ViewDetachedFromWindowEventArgs(View detachedView) { DetachedView = detachedView; }
            public View DetachedView { get; }
        }

        public class ScrollChangeEventArgs : EventArgs
        {
            public ScrollChangeEventArgs(int scrollX, int scrollY, int oldScrollX, int oldScrollY)
            {
                ScrollX = scrollX; ScrollY = scrollY; OldScrollX = oldScrollX; OldScrollY = oldScrollY;
            }
            public int ScrollX { get; }
            public int ScrollY { get; }
            public int OldScrollX { get; }
            public int OldScrollY { get; }
        }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
            public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;
            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & unchecked((int)0xC0000000));
        }
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = unchecked((int)0x80000000),
    }

    public enum FeedbackConstants
    {
        LongPress = 0,
        VirtualKey = 1,
        KeyboardTap = 3,
    }

    public enum SoundEffects
    {
        Click = 0,
    }

    public interface IViewParent
    {
        IViewParent Parent { get; }
    }

    public interface IViewManager
    {
        void AddView(View view, ViewGroup.LayoutParams @params);
        void RemoveView(View view);
    }
}
