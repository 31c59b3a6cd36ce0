// Android の android.view.ISurfaceHolder / ISurfaceHolderCallback / SurfaceView の代役。描画面は無く、作成・破棄を聞き手に知らせるだけ。
using System.Collections.Generic;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public interface ISurfaceHolder
    {
        void AddCallback(ISurfaceHolderCallback callback);
        void RemoveCallback(ISurfaceHolderCallback callback);
    }

    public interface ISurfaceHolderCallback
    {
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public class SurfaceView : View, ISurfaceHolder
    {
        private readonly List<ISurfaceHolderCallback> callbacks = new List<ISurfaceHolderCallback>();

        public SurfaceView(Context context) : base(context) { }

        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ISurfaceHolder Holder => this;

        public void AddCallback(ISurfaceHolderCallback callback) => callbacks.Add(callback);

        public void RemoveCallback(ISurfaceHolderCallback callback) => callbacks.Remove(callback);

        /// <summary>
        /// Created and changed fire together on attach, using the view's size at that moment, which
        /// can be 0 before layout. No drawing surface exists.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            foreach (var c in callbacks.ToArray())
            {
                c.SurfaceCreated(this);
                c.SurfaceChanged(this, Android.Graphics.Format.Rgba8888, Width, Height);
            }
        }

        protected override void OnDetachedFromWindow()
        {
            foreach (var c in callbacks.ToArray()) c.SurfaceDestroyed(this);
        }
    }
}
