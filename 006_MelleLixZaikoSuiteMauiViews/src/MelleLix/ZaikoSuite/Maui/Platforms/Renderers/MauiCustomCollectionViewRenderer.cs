/*
 * Android renderer for CollectionView that shows a vertical scrollbar drawn inside and over the
 * content, which fades out while the list is not scrolling.
 */
using Android.Content;
using Android.Views;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;

namespace MelleLix.ZaikoSuite.Maui.Platforms.Renderers
{
    public class MauiCustomCollectionViewRenderer : CollectionViewRenderer
    {
        public MauiCustomCollectionViewRenderer(Context context) : base(context)
        {
            VerticalScrollBarEnabled = true;
            ScrollBarStyle = ScrollbarStyles.InsideOverlay;
            ScrollbarFadingEnabled = true;
        }
    }
}
