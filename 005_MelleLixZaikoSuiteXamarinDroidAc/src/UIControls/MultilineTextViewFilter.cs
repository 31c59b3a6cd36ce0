/*
 * Input filter that hard-wraps text for one TextView. Wherever the measured width of the current
 * line would exceed the view's width minus its compound padding, it inserts '\n'. It remembers the
 * last text it was given, so that a re-set after layout is wrapped again from that text. While the
 * view has no width yet, text passes through without inserted breaks.
 */
using System;

using Java.Interop;
using Java.Lang;
using Android.Text;
using Android.Widget;
using Android.Util;
using Android.Runtime;


namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls
{
    public class MultilineTextViewFilter : Java.Lang.Object, IInputFilter
    {
        private TextView view;
        private string givenText;

        public MultilineTextViewFilter(TextView view)
        {
            this.view = view;
        }

        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, Android.Text.ISpanned dest, int dstart, int dend)
        {
            // The text set again after layout still holds the breaks inserted here for the old width,
            // so the text as last given is wrapped again instead; real line breaks in it stay.
            string text = source.SubSequence(start, end);
            if (givenText != null && text == view.Text)
            {
                source = new SpannableStringBuilder(givenText);
                start = 0;
                end = givenText.Length;
            }
            else
            {
                // Any text that differs from what the view shows is treated as new, and is kept
                // for later re-wrapping.
                givenText = text;
            }

            Android.Text.TextPaint sourcePaint = view.Paint;
            int viewWidth = view.Width;
            int viewPaddingLeft = view.CompoundPaddingLeft;
            int viewPaddingRight = view.CompoundPaddingRight;


            // The space for text is the view width minus the left and right compound padding.
            int targetWidth = viewWidth - viewPaddingLeft - viewPaddingRight;
            SpannableStringBuilder destFormatted = new SpannableStringBuilder();

            // Before the first layout the width is 0, so no breaks are inserted.
            if (viewWidth > 0)
            {
                for (int i = start; i < end; i++)
                {
                    // The line is measured from its start up to and including character i.
                    // Example: with a target of 100 and 30-pixel characters, "ABCD" first exceeds
                    // the target at i = 3, which gives "ABC\n", and the remaining "D" follows.
                    if (Android.Text.Layout.GetDesiredWidth(source, start, i + 1, sourcePaint) > targetWidth)
                    {
                        destFormatted.Append(source.SubSequence(start, i));
                        destFormatted.Append("\n");
                        start = i;
                    }
                    else if (source.CharAt(i) == '\n')
                    {
                        destFormatted.Append(source.SubSequence(start, i));
                        start = i;
                    }
                }
            }

            // Appends whatever follows the last break.
            if (start < end)
            {
                destFormatted.Append(source.SubSequence(start, end));
            }

            return destFormatted;
        }

    }
}
