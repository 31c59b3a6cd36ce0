/*
 * Custom view that draws one bitmap at a time from a list and lets the user pinch-zoom and drag
 * it. The view and both gesture listeners share a single Matrix, so any change the listeners make
 * shows up on the next OnDraw. After construction or ChangeImage, the first draw fits the current
 * bitmap into the view and centres it. It then writes "position/max" to an optional counter, and
 * passes the fit scale and the bitmap size to the scroll listener, which uses them to limit
 * dragging. Later draws only apply the matrix as the gestures have left it. Finish recycles the
 * bitmaps.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.Framework;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls
{
    public class ImageShowerView : View
    {
        private Context context;
        private List<Bitmap> mBitmapList = new List<Bitmap>();
        /// <summary>
        /// Zero-based index of the bitmap shown now; ChangeImage keeps it between 0 and
        /// mPositionMax - 1.
        /// </summary>
        public int mBitmapPosition;
        /// <summary>
        /// Set by the caller to the number of images. It is the denominator of the counter and the
        /// upper bound in ChangeImage, and the methods that add bitmaps do not update it.
        /// </summary>
        public int mPositionMax;
        /// <summary>
        /// Optional; if it is null, no counter text is written.
        /// </summary>
        public TextView counterTextView;
        /// <summary>
        /// When true, the next OnDraw fits and centres the bitmap again, before any gesture changes
        /// it.
        /// </summary>
        private bool isChangedFirstDraw = true;
        /// <summary>
        /// This one instance is handed to both listeners in init, so their changes affect what is
        /// drawn.
        /// </summary>
        Matrix bitmapMatrix = new Matrix();
        private ScaleGestureListener mScaleGestureListener;
        private ScrollGestureListener mScrollGestureListener;
        private ScaleGestureDetector mScaleGestureDetector;
        private GestureDetector mScrollGestureDetector;
        /// <summary>
        /// Holds the fit scale of the current bitmap; the draw and the scroll listener treat this
        /// value as the unzoomed state.
        /// </summary>
        private static float mLastScaleFactor = 1.0f;
        private Paint mPaint = new Paint();

        public ImageShowerView(Context context) : base(context)
        {
            this.context = context;
            init();
        }

        public ImageShowerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.context = context;
            init();
        }

        public ImageShowerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.context = context;
            init();
        }

        public ImageShowerView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            this.context = context;
            init();
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            System.Console.WriteLine(e.Action.ToString());
            return mScrollGestureDetector.OnTouchEvent(e) || mScaleGestureDetector.OnTouchEvent(e) || base.OnTouchEvent(e);
        }

        protected override void OnDraw(Canvas canvas)
        {
            // An empty list draws nothing and leaves the matrix untouched.
            if (mBitmapList.Count > 0)
            {
                if (isChangedFirstDraw)
                {
                    // 初期倍率
                    float scaleW = (float)Width / (float)mBitmapList[mBitmapPosition].Width;
                    // The smaller ratio makes the whole bitmap fit. Example: a 1080x1920 view and
                    // a 2160x1440 bitmap give 0.5 and about 1.33, so 0.5 is used and the bitmap is
                    // drawn at 1080x720.
                    float scaleH = (float)Height / (float)mBitmapList[mBitmapPosition].Height;
                    mLastScaleFactor = Math.Min(scaleW, scaleH);
                    // The scale is posted onto an identity matrix here, because the matrix is new
                    // after construction and ChangeImage resets it.
                    bitmapMatrix.PostScale(mLastScaleFactor, mLastScaleFactor, 0, 0);
                    // 拡大・縮小を行い、端に余白
                    float offSetX = 0;
                    float offSetY = 0;
                    // The centring axis is chosen by the bitmap's shape. A wider bitmap is offset
                    // vertically; in the example above that is (1920 - 720) / 2 = 600. Any other
                    // bitmap is offset horizontally.
                    if (mBitmapList[mBitmapPosition].Width > mBitmapList[mBitmapPosition].Height)
                    {
                        offSetY = (Height - mBitmapList[mBitmapPosition].Height * mLastScaleFactor) / 2;
                    }
                    else
                    {
                        offSetX = (Width - mBitmapList[mBitmapPosition].Width * mLastScaleFactor) / 2;
                    }
                    bitmapMatrix.PostTranslate(offSetX, offSetY);

                    isChangedFirstDraw = false;

                    if (counterTextView != null)
                    {
                        counterTextView.Text = (mBitmapPosition + 1).ToString() + "/" + mPositionMax.ToString();
                    }

                    // 描画
                    canvas.Save();
                    canvas.DrawBitmap(mBitmapList[mBitmapPosition], bitmapMatrix, mPaint);
                    canvas.Restore();
                    // The scroll listener needs the unscaled size to find the image edges, and the
                    // fit scale to tell when the image is not zoomed.
                    mScrollGestureListener.imageOriginalHeight = mBitmapList[mBitmapPosition].Height;
                    mScrollGestureListener.imageOriginalWidth = mBitmapList[mBitmapPosition].Width;
                    mScrollGestureListener.imageDefaultScale = mLastScaleFactor;
                    // True when the bitmap was centred vertically, which means its horizontal
                    // translation starts at 0.
                    mScrollGestureListener.imageDefaultPosionX0 = offSetX == 0;
                }
                else
                {
                    // 描画
                    canvas.DrawBitmap(mBitmapList[mBitmapPosition], bitmapMatrix, mPaint);
                }
            }
        }

        /// <summary>
        /// Both listeners receive this view and the shared matrix before the detectors are built
        /// around them.
        /// </summary>
        private void init()
        {
            // タッチ可能にするリスナー
            mScaleGestureListener = new ScaleGestureListener();
            mScaleGestureListener.iView = this;
            mScaleGestureListener.bitmapMatrix = this.bitmapMatrix;
            mScrollGestureListener = new ScrollGestureListener();
            mScrollGestureListener.iView = this;
            mScrollGestureListener.bitmapMatrix = this.bitmapMatrix;
            mScrollGestureListener.mPositionMax = mPositionMax;
            mScrollGestureListener.mBitmapPosition = mBitmapPosition;

            // ジェスチャーを検知させるオブジェクト
            mScaleGestureDetector = new ScaleGestureDetector(context, mScaleGestureListener);
            mScrollGestureDetector = new GestureDetector(context, mScrollGestureListener);
        }

        /// <summary>
        /// Replaces the list and redraws. The position, zoom and fit flag are not reset here.
        /// </summary>
        public void setBitmapList(List<Bitmap> bitmapList)
        {
            this.mBitmapList = bitmapList;
            Invalidate();
        }
        /// <summary>
        /// Does not redraw; the added bitmap is seen on the next draw.
        /// </summary>
        public void addBitmapList(Bitmap bitmap)
        {
            this.mBitmapList.Add(bitmap);
        }
        /// <summary>
        /// Null arguments are skipped, so from zero to three bitmaps are added. A single redraw
        /// follows.
        /// </summary>
        public void addBitmapList2(Bitmap bitmap1, Bitmap bitmap2 , Bitmap bitmap3)
        {
            if (bitmap1 !=null)
                this.mBitmapList.Add(bitmap1);
            if (bitmap2 !=null)
                this.mBitmapList.Add(bitmap2);
            if (bitmap3 != null)
                this.mBitmapList.Add(bitmap3);
            Invalidate();
        }

        public void ChangeImage(bool isNext)
        {
            if (isNext)
            {
                // mPositionMax is the image count that the counter shows, so the last position is
                // one less.
                if (this.mBitmapPosition < mPositionMax - 1)
                    this.mBitmapPosition++;
            }
            else
            {
                // At the first image, going back keeps position 0.
                if (0 < this.mBitmapPosition)
                    this.mBitmapPosition--;
            }
            // These run even when the position did not move, so pressing at either end still
            // resets zoom and pan. The next draw refits the bitmap, and the pinch limits start
            // again from 1.0.
            isChangedFirstDraw = true;
            bitmapMatrix.Reset();
            mScaleGestureListener.defaultScaleFactor = 1.0f;
            Invalidate();
        }
        /// <summary>
        /// Each bitmap is recycled and its slot set to null; the list keeps its count.
        /// </summary>
        public void Finish()
        {
            for(int i = 0; i < mBitmapList.Count; i++)
            {
                if(mBitmapList[i]!=null)
                {
                    mBitmapList[i].Recycle();
                    mBitmapList[i] = null;
                }
            }
        }
        /// <summary>
        /// Drags the shared matrix with one finger, so the image cannot leave the centre of the
        /// view.
        /// </summary>
        private class ScrollGestureListener : GestureDetector.SimpleOnGestureListener
        {
            public View iView;
            /// <summary>
            /// The view's shared matrix replaces this one in init.
            /// </summary>
            public Matrix bitmapMatrix = new Matrix();
            public int mBitmapPosition = 0;
            public int mPositionMax = 0;
            public int imageOriginalHeight;
            public int imageOriginalWidth;
            public float imageDefaultScale;
            public bool imageDefaultPosionX0 = true;

            public override bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
            {
                // Only a one-finger drag by the pointer that started the gesture moves the image,
                // so pinches do not pan.
                if (e2.PointerCount == 1 && e1.GetPointerId(0) == e2.GetPointerId(0))
                {
                    float[] values = new float[9];
                    bitmapMatrix.GetValues(values);
                    float x0 = values[Android.Graphics.Matrix.MtransX];
                    float y0 = values[Android.Graphics.Matrix.MtransY];
                    // While the image sits at its fitted position (translation 0 on the axis that
                    // was not centred) and its scale is within 0.01 of the fit scale, dragging
                    // does nothing.
                    if (imageDefaultPosionX0 && x0 == 0 ||
                        imageDefaultPosionX0 == false && y0 == 0)
                    {
                        if (Math.Abs(values[Android.Graphics.Matrix.MscaleX] - imageDefaultScale) < 0.01)
                        {
                            return base.OnScroll(e1, e2, distanceX, distanceY);
                        }
                    }
                    // Right and bottom edges of the drawn image in view coordinates.
                    float x1 = (x0 + (imageOriginalWidth * values[Android.Graphics.Matrix.MscaleX]));
                    float y1 = (y0 + (imageOriginalHeight * values[Android.Graphics.Matrix.MscaleY]));
                    float moveValueX = distanceX;
                    float moveValueY = distanceY;
                    // GestureDetector gives distance as previous position minus current position,
                    // so a negative distanceX is a drag to the right. The shift is cut so that the
                    // left edge stops at the view centre. Example: width 1080, x0 500, distanceX
                    // -100 gives 600 > 540, so the move becomes -40 and the image shifts right by
                    // 40.
                    if (distanceX < 0 && (x0 - distanceX) > iView.Width / 2)
                    {
                        moveValueX = x0 - iView.Width / 2;
                    }
                    else if (distanceX > 0 && x1 - distanceX < iView.Width / 2)
                    {
                        moveValueX = x1 - iView.Width / 2;
                    }
                    // The same limits apply vertically, using the top and bottom edges against
                    // half the view height.
                    if (distanceY < 0 && (y0 - distanceY) > iView.Height / 2)
                    {
                        moveValueY = y0 - iView.Height / 2;
                    }
                    else if (distanceY > 0 && y1 - distanceY < iView.Height / 2)
                    {
                        moveValueY = y1 - iView.Height / 2;
                    }

                    // The move is negated to turn scroll distance into image translation.
                    bitmapMatrix.PostTranslate(-moveValueX, -moveValueY);
                    iView.Invalidate();
                }
                return base.OnScroll(e1, e2, distanceX, distanceY);
            }

        }

        /// <summary>
        /// Pinch zoom on the shared matrix. The total zoom stays at least 1.0 and below 10.0 times
        /// the fitted size.
        /// </summary>
        private class ScaleGestureListener : ScaleGestureDetector.SimpleOnScaleGestureListener
        {
            private float mLastScaleFactor = 1.0f;
            /// <summary>
            /// Running product of the pinch factors, relative to the fit scale. ChangeImage resets
            /// it to 1.0.
            /// </summary>
            public float defaultScaleFactor = 1.0f;
            private float touchPointX;
            private float touchPointY;
            public View iView;
            public Matrix bitmapMatrix = new Matrix();

            /// <summary>
            /// The focus is taken once, at the start of the pinch, so the whole gesture scales
            /// about that point even if the fingers drift.
            /// </summary>
            public override bool OnScaleBegin(ScaleGestureDetector detector)
            {
                this.touchPointX = detector.FocusX;
                this.touchPointY = detector.FocusY;
                return base.OnScaleBegin(detector);
            }

            public override void OnScaleEnd(ScaleGestureDetector detector)
            {
                base.OnScaleEnd(detector);
            }


            /// <summary>
            /// A step is applied only if the new total stays in range; otherwise the total is
            /// restored and the step is dropped, not clamped. Example: total 9.0 and factor 1.2
            /// give 10.8, so the zoom stays 9.0. From 1.0, a factor of 0.9 is also dropped.
            /// </summary>
            public override bool OnScale(ScaleGestureDetector detector)
            {
                float tempScaleFactor = defaultScaleFactor;
                defaultScaleFactor *= detector.ScaleFactor;
                if (1.0 <= defaultScaleFactor && defaultScaleFactor < 10.0)
                {
                    mLastScaleFactor = detector.ScaleFactor;
                    bitmapMatrix.PostScale(mLastScaleFactor, mLastScaleFactor, this.touchPointX, this.touchPointY);
                    iView.Invalidate();
                }
                else
                {
                    defaultScaleFactor = tempScaleFactor;
                }
                base.OnScale(detector);
                // Returning true tells the detector the step was used, so the next ScaleFactor is
                // measured from this span.
                return true;
            }
        }
    }
}
