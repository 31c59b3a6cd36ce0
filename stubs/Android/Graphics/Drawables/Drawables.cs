// Android の android.graphics.drawables（Drawable と ColorDrawable, GradientDrawable, ShapeDrawable, LayerDrawable,
// StateListDrawable, BitmapDrawable, Shapes.RoundRectShape）の代役。描かずに、色や形の設定を持つだけ。
using System.Collections.Generic;

namespace Android.Graphics.Drawables
{
    /// <summary>描けるもの（背景・画像）</summary>
    public class Drawable : Java.Lang.Object
    {
        public Drawable() { }

        /// <summary>どのリソースから作ったか（代役の確認用）</summary>
        public string ResourceName { get; internal set; }

        public int Alpha { get; set; } = 255;
        public Rect Bounds { get; set; } = new Rect();
        public ColorFilter ColorFilter { get; private set; }
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
        public int[] State { get; private set; } = new int[0];

        public void SetAlpha(int alpha) => Alpha = alpha;
        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);
        public void SetColorFilter(ColorFilter filter) => ColorFilter = filter;
        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);
        public void ClearColorFilter() => ColorFilter = null;
        /// <summary>
        /// This replaces the color filter; Android keeps the tint apart from the filter, so
        /// ColorFilter would not change.
        /// </summary>
        public void SetTint(int tintColor) => ColorFilter = new PorterDuffColorFilter(new Color(tintColor), PorterDuff.Mode.SrcIn);
        public bool SetState(int[] stateSet) { State = stateSet; return true; }
        public virtual void Draw(Canvas canvas) { }
        public virtual Drawable Mutate() => this;
        public void InvalidateSelf() { }

        /// <summary>同じ設定の複製を作る。</summary>
        protected virtual Drawable Copy()
        {
            var copy = (Drawable)MemberwiseClone();
            return copy;
        }

        public virtual ConstantState GetConstantState() => new ConstantState(this);

        /// <summary>描画設定の共有部分</summary>
        public class ConstantState : Java.Lang.Object
        {
            private readonly Drawable source;

            internal ConstantState(Drawable source) { this.source = source; }

            public Drawable NewDrawable() => source.Copy();

            public Drawable NewDrawable(Android.Content.Res.Resources res) => source.Copy();
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
        public void SetColor(int color) => Color = new Color(color);
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
        public override int IntrinsicWidth => Bitmap?.Width ?? -1;
        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
    }

    public class GradientDrawable : Drawable
    {
        public GradientDrawable() { }
        /// <summary>
        /// The orientation is ignored; Android uses it for the gradient direction.
        /// </summary>
        public GradientDrawable(Orientation orientation, int[] colors) { Colors = colors; }
        public int[] Colors { get; set; }
        public Color Color { get; private set; }
        public float CornerRadius { get; set; }
        public int StrokeWidth { get; private set; }
        public Color StrokeColor { get; private set; }
        public ShapeType Shape { get; set; }
        public void SetColor(int argb) => Color = new Color(argb);
        public void SetColor(Android.Content.Res.ColorStateList colors) => Color = new Color(colors.DefaultColor);
        public void SetCornerRadius(float radius) => CornerRadius = radius;
        public void SetStroke(int width, Color color) { StrokeWidth = width; StrokeColor = color; }
        public void SetShape(ShapeType shape) => Shape = shape;

        public enum Orientation { TopBottom, TrBl, RightLeft, BrTl, BottomTop, BlTr, LeftRight, TlBr }
    }

    public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }

    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable() { }
        public ShapeDrawable(Shapes.Shape shape) { Shape = shape; }
        public Shapes.Shape Shape { get; set; }
        public Paint Paint { get; private set; } = new Paint();

        protected override Drawable Copy()
        {
            var copy = (ShapeDrawable)base.Copy();
            copy.Paint = new Paint(Paint);
            return copy;
        }
    }

    public class LayerDrawable : Drawable
    {
        private readonly Drawable[] layers;

        public LayerDrawable(Drawable[] layers) { this.layers = layers ?? new Drawable[0]; }

        public int NumberOfLayers => layers.Length;
        public Drawable GetDrawable(int index) => layers[index];
        /// <summary>
        /// The insets are not kept; Android applies them to the layer.
        /// </summary>
        public void SetLayerInset(int index, int l, int t, int r, int b) { }
    }

    public class StateListDrawable : Drawable
    {
        private readonly List<(int[] state, Drawable drawable)> states = new List<(int[], Drawable)>();

        public void AddState(int[] stateSet, Drawable drawable) => states.Add((stateSet, drawable));

        public int StateCount => states.Count;
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public class Shape : Java.Lang.Object
    {
    }

    public class RectShape : Shape
    {
    }

    public class RoundRectShape : RectShape
    {
        public RoundRectShape(float[] outerRadii, RectF inset, float[] innerRadii)
        {
            OuterRadii = outerRadii;
            Inset = inset;
            InnerRadii = innerRadii;
        }

        public float[] OuterRadii { get; }
        public RectF Inset { get; }
        public float[] InnerRadii { get; }
    }
}
