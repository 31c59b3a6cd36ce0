/*
 * TextView that wraps its text by inserting line breaks itself, through MultilineTextViewFilter,
 * and uses the simple break strategy. After a layout that changed its bounds, it sets its text
 * again so the filter wraps it for the new width.
 */
using System;
using Android.Content;
using Android.Text;
using Android.Widget;
using Android.Util;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls
{
    public class MultilineTextView : TextView
    {
        public MultilineTextView(Context context) : base(context) { SetFilters(new[] { new MultilineTextViewFilter(this) }); Initialize(); }

        public MultilineTextView(Context context, IAttributeSet attrs) : base(context, attrs) { SetFilters(new[] { new MultilineTextViewFilter(this) }); Initialize(); }

        public MultilineTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { SetFilters(new[] { new MultilineTextViewFilter(this) }); Initialize(); }

        public MultilineTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { SetFilters(new[] { new MultilineTextViewFilter(this) }); Initialize(); }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);
            // Setting the text runs the filter again, now with the current width.
            if (changed)
                SetText(Text, BufferType.Normal);
        }

        void Initialize()
        {
            BreakStrategy = BreakStrategy.Simple;
        }

        /// <summary>
        /// Removes every "\n", both the inserted breaks and any the text already had.
        /// </summary>
        public string RawText => Text.Replace("\n", "");
    }
}
