// Android の android.view.ViewGroup と LayoutParams / MarginLayoutParams の代役。子ビューとフォーカスを持つ。
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// 子ビューを並べる入れ物。
    /// </summary>
    public class ViewGroup : View, IViewParent, IViewManager
    {
        private readonly List<View> children = new List<View>();
        private View focusedInTree;

        public ViewGroup(Context context) : base(context) { }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        /// <summary>根のビューが載っている窓（根だけが持つ）</summary>
        internal Window OwnerWindow { get; set; }

        public DescendantFocusability DescendantFocusability { get; set; } = DescendantFocusability.BeforeDescendants;

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public int IndexOfChild(View child) => children.IndexOf(child);

        /// <summary>根の木でフォーカスを持つビュー</summary>
        internal View FocusedInTree => focusedInTree;

        public View FocusedChild
        {
            get
            {
                var f = FocusRoot?.FocusedInTree;
                for (View v = f; v != null; v = v.Parent as View)
                {
                    if (v.Parent == this) return v;
                }
                return null;
            }
        }

        public override bool HasFocus
        {
            get
            {
                for (View v = FocusRoot?.FocusedInTree; v != null; v = v.Parent as View)
                {
                    if (v == this) return true;
                }
                return false;
            }
        }

        /// <summary>根でフォーカスを移し、古い方と新しい方に知らせる。</summary>
        internal void MoveFocus(View target)
        {
            if (Parent is View) { FocusRoot?.MoveFocus(target); return; }
            var old = focusedInTree;
            if (old == target) return;
            focusedInTree = target;
            old?.NotifyFocusChanged(false);
            target?.NotifyFocusChanged(true);
        }

        public override bool RequestFocus(FocusSearchDirection direction)
        {
            // The Before and After orders are swapped compared with Android. Here
            // BeforeDescendants tries the children first. AfterDescendants never tries the
            // children, so it fails when the group itself cannot take focus. In Android,
            // BeforeDescendants tries the group first and then its descendants, while
            // AfterDescendants tries the descendants first and falls back to the group.
            if (DescendantFocusability != DescendantFocusability.BlockDescendants && DescendantFocusability != DescendantFocusability.AfterDescendants)
            {
                var list = new List<View>();
                foreach (var child in children) child.CollectFocusables(list);
                if (list.Count > 0) return list[0].RequestFocus(direction);
            }
            return base.RequestFocus(direction);
        }

        internal override void CollectFocusables(List<View> list)
        {
            if (Visibility != ViewStates.Visible) return;
            base.CollectFocusables(list);
            if (DescendantFocusability == DescendantFocusability.BlockDescendants) return;
            foreach (var child in children) child.CollectFocusables(list);
        }

        public override void ClearFocus()
        {
            if (HasFocus) FocusRoot.MoveFocus(null);
        }

        internal override View FindViewTraversal(int id)
        {
            if (id == Id && id != -1) return this;
            foreach (var child in children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null) return found;
            }
            return null;
        }

        internal override View FindViewWithTagTraversal(Java.Lang.Object tag)
        {
            var self = base.FindViewWithTagTraversal(tag);
            if (self != null) return self;
            foreach (var child in children)
            {
                var found = child.FindViewWithTagTraversal(tag);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>子を順に返す（深さ優先）。</summary>
        internal IEnumerable<View> Children => children;

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index)
        {
            var lp = child.LayoutParameters;
            if (lp == null || !CheckLayoutParams(lp)) lp = lp == null ? GenerateDefaultLayoutParams() : GenerateLayoutParams(lp);
            AddView(child, index, lp);
        }

        public virtual void AddView(View child, int width, int height) => AddView(child, -1, GenerateLayoutParams(new LayoutParams(width, height)));

        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = CheckLayoutParams(@params) ? @params : GenerateLayoutParams(@params);
            if (index < 0 || index > children.Count) children.Add(child);
            else children.Insert(index, child);
            child.Parent = this;
            if (IsAttachedToWindow) child.DispatchAttached(true);
        }

        public virtual void RemoveView(View view)
        {
            int index = children.IndexOf(view);
            if (index >= 0) RemoveViewAt(index);
        }

        public virtual void RemoveViewAt(int index)
        {
            var child = children[index];
            bool attached = IsAttachedToWindow;
            if (child.HasFocus || child.IsFocused) FocusRoot?.MoveFocus(null);
            children.RemoveAt(index);
            child.Parent = null;
            if (attached) child.DispatchAttached(false);
        }

        public virtual void RemoveAllViews()
        {
            for (int i = children.Count - 1; i >= 0; i--) RemoveViewAt(i);
        }

        public void RemoveViews(int start, int count)
        {
            for (int i = start + count - 1; i >= start; i--) RemoveViewAt(i);
        }

        void IViewManager.AddView(View view, LayoutParams @params) => AddView(view, @params);

        internal override void DispatchAttached(bool attached)
        {
            base.DispatchAttached(attached);
            foreach (var child in children.ToArray()) child.DispatchAttached(attached);
        }

        protected virtual bool CheckLayoutParams(LayoutParams p) => p != null;

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) => p;

        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        /// <summary>レイアウト XML から子の LayoutParams を作る（インフレーター用）。</summary>
        internal LayoutParams MakeLayoutParams(IAttributeSet attrs) => GenerateLayoutParams(attrs);

        /// <summary>
        /// 子の大きさ指定。
        /// </summary>
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }

            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }

            public LayoutParams(Context c, IAttributeSet attrs)
            {
                if (attrs is LayoutAttributes a)
                {
                    Width = a.GetSize("layout_width");
                    Height = a.GetSize("layout_height");
                }
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        /// <summary>
        /// 余白つきの大きさ指定。
        /// </summary>
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m)
                {
                    LeftMargin = m.LeftMargin; TopMargin = m.TopMargin; RightMargin = m.RightMargin; BottomMargin = m.BottomMargin;
                }
            }

            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                if (attrs is LayoutAttributes a)
                {
                    int all = a.GetDimension("layout_margin", 0);
                    LeftMargin = a.GetDimension("layout_marginLeft", a.GetDimension("layout_marginStart", all));
                    TopMargin = a.GetDimension("layout_marginTop", all);
                    RightMargin = a.GetDimension("layout_marginRight", a.GetDimension("layout_marginEnd", all));
                    BottomMargin = a.GetDimension("layout_marginBottom", all);
                }
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            /// <summary>
            /// MarginStart and MarginEnd are plain aliases of LeftMargin and RightMargin here.
            /// Setting one overwrites the other, and layout direction plays no part. Android keeps
            /// separate start and end margins and resolves them against left and right according to
            /// layout direction.
            /// </summary>
            public int MarginStart { get => LeftMargin; set => LeftMargin = value; }
            public int MarginEnd { get => RightMargin; set => RightMargin = value; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom;
            }
        }
    }
}
