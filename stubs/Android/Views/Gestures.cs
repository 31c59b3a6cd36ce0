// Android の android.view.GestureDetector / ScaleGestureDetector の代役。タッチの並びから
// 指一本の移動（OnScroll）・軽く叩く（OnSingleTapUp）と、指二本の広げ縮め（OnScale）を聞き手へ知らせる。
using System;
using Android.Content;

namespace Android.Views
{
    public class GestureDetector : Java.Lang.Object
    {
        private readonly IOnGestureListener listener;
        private MotionEvent down;
        private MotionEvent last;
        private bool moved;

        public GestureDetector(Context context, IOnGestureListener listener) { this.listener = listener; }

        /// <summary>
        /// Any Move after Down counts as a scroll and cancels the tap, with no touch slop as in
        /// Android. Fling, long press and show press are never reported.
        /// </summary>
        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    down = last = e;
                    moved = false;
                    return listener.OnDown(e);
                case MotionEventActions.Move:
                    if (down == null) return false;
                    float dx = last.GetX() - e.GetX(), dy = last.GetY() - e.GetY();
                    last = e;
                    moved = true;
                    return listener.OnScroll(down, e, dx, dy);
                case MotionEventActions.Up:
                    bool handled = !moved && down != null && listener.OnSingleTapUp(e);
                    down = last = null;
                    return handled;
                default:
                    return false;
            }
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
            public virtual void OnLongPress(MotionEvent e) { }
            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
            public virtual void OnShowPress(MotionEvent e) { }
            public virtual bool OnSingleTapUp(MotionEvent e) => false;
        }
    }

    public class ScaleGestureDetector : Java.Lang.Object
    {
        private readonly IOnScaleGestureListener listener;
        private float previousSpan;

        public ScaleGestureDetector(Context context, IOnScaleGestureListener listener) { this.listener = listener; }

        public bool IsInProgress { get; private set; }
        public float FocusX { get; private set; }
        public float FocusY { get; private set; }
        public float CurrentSpan { get; private set; }
        public float PreviousSpan => previousSpan;
        public float ScaleFactor => previousSpan > 0 ? CurrentSpan / previousSpan : 1f;

        public bool OnTouchEvent(MotionEvent e)
        {
            if (e.PointerCount < 2)
            {
                if (IsInProgress && (e.ActionMasked == MotionEventActions.Up || e.ActionMasked == MotionEventActions.Cancel))
                {
                    IsInProgress = false;
                    listener.OnScaleEnd(this);
                }
                return true;
            }
            // Only the first two pointers are used, and scaling begins on the first event with two
            // pointers, without the minimum span that Android waits for.
            FocusX = (e.GetX(0) + e.GetX(1)) / 2;
            FocusY = (e.GetY(0) + e.GetY(1)) / 2;
            float dx = e.GetX(0) - e.GetX(1), dy = e.GetY(0) - e.GetY(1);
            float span = (float)Math.Sqrt(dx * dx + dy * dy);
            if (!IsInProgress)
            {
                previousSpan = CurrentSpan = span;
                IsInProgress = listener.OnScaleBegin(this);
                return true;
            }
            if (e.ActionMasked == MotionEventActions.PointerUp || e.ActionMasked == MotionEventActions.Up)
            {
                IsInProgress = false;
                listener.OnScaleEnd(this);
                return true;
            }
            CurrentSpan = span;
            if (listener.OnScale(this)) previousSpan = CurrentSpan;
            return true;
        }

        public interface IOnScaleGestureListener
        {
            bool OnScale(ScaleGestureDetector detector);
            bool OnScaleBegin(ScaleGestureDetector detector);
            void OnScaleEnd(ScaleGestureDetector detector);
        }

        public class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
        {
            public virtual bool OnScale(ScaleGestureDetector detector) => false;
            public virtual bool OnScaleBegin(ScaleGestureDetector detector) => true;
            public virtual void OnScaleEnd(ScaleGestureDetector detector) { }
        }
    }
}
