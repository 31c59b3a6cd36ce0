// Google Material Components（Google.Android.Material.ImageView.ShapeableImageView）の代役。角の形を持つ ImageView。
using Android.Content;
using Android.Util;

namespace Google.Android.Material.ImageView
{
    /// <summary>
    /// No corner shaping here, unlike Material's class; only the ImageView base.
    /// </summary>
    public class ShapeableImageView : global::Android.Widget.ImageView
    {
        public ShapeableImageView(Context context) : base(context) { }

        public ShapeableImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ShapeableImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
    }
}
