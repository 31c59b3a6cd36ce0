// Android の android.widget.ImageView / ImageButton / ProgressBar の代役。画像と拡大方法を持つだけ。
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>画像を表示するビュー。</summary>
    public class ImageView : View
    {
        private ScaleType scaleType = ScaleType.FitCenter;

        public ImageView(Context context) : base(context) { }

        public ImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs is LayoutAttributes a && a.Get("src") is string src) Drawable = a.GetDrawable(src);
        }

        public Drawable Drawable { get; private set; }

        public Matrix ImageMatrix { get; set; } = new Matrix();

        public bool AdjustViewBounds { get; set; }

        public ColorFilter ColorFilter { get; private set; }

        public void SetImageBitmap(Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable(bm);

        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;

        public void SetImageResource(int resId) => Drawable = resId == 0 ? null : Context.Resources.GetDrawable(resId);

        public void SetImageMatrix(Matrix matrix) => ImageMatrix = matrix;

        public void SetScaleType(ScaleType type) => scaleType = type;

        public ScaleType GetScaleType() => scaleType;

        public void SetColorFilter(Color color) => ColorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop);

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

        public void ClearColorFilter() => ColorFilter = null;

        public enum ScaleType
        {
            Matrix,
            FitXy,
            FitStart,
            FitCenter,
            FitEnd,
            Center,
            CenterCrop,
            CenterInside,
        }
    }

    /// <summary>画像のボタン</summary>
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Init(null); }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Init(attrs); }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Init(attrs); }

        private void Init(IAttributeSet attrs)
        {
            Focusable = (attrs as LayoutAttributes)?.Get("focusable") != "false";
            Clickable = true;
        }
    }

    /// <summary>進み具合（くるくる）</summary>
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        public bool Indeterminate { get; set; } = true;
        public Drawable IndeterminateDrawable { get; set; }
        public Android.Content.Res.ColorStateList IndeterminateTintList { get; set; }
        public PorterDuff.Mode? IndeterminateTintMode { get; set; }
        public int Progress { get; set; }
        public int Max { get; set; } = 100;

        /// <summary>
        /// The sum is not clamped here, so Progress can go below 0 or above Max. Android keeps
        /// progress within 0 and max.
        /// </summary>
        public void IncrementProgressBy(int diff) => Progress += diff;
    }
}
