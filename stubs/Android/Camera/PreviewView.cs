// AndroidX の androidx.camera.view.PreviewView（カメラのプレビューを映すビュー）の代役。
using Android.Content;
using Android.Util;
using AndroidX.Camera.Core;

namespace AndroidX.Camera.View
{
    /// <summary>
    /// カメラのプレビューを映すビュー。Preview の表示先（SurfaceProvider）になる。
    /// </summary>
    public class PreviewView : Android.Widget.FrameLayout
    {
        public PreviewView(Context context) : base(context) { }

        public PreviewView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>Preview の表示先</summary>
        public Preview.ISurfaceProvider SurfaceProvider { get; } = new PreviewSurfaceProvider();

        /// <summary>このビューの表示面</summary>
        private sealed class PreviewSurfaceProvider : Preview.ISurfaceProvider
        {
        }
    }
}
