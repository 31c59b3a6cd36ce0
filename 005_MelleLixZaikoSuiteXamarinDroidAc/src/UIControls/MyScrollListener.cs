/*
 * Calls the given action on each downward scroll step of a ScrollView once the scroll position
 * passes 90% of its range.
 */
using System;
using Android.Views;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls
{
    public class MyScrollListener : Java.Lang.Object, Android.Views.View.IOnScrollChangeListener
    {
        Action displayAction;

        public MyScrollListener(Action action)
        {
            this.displayAction = action;
        }

        public void OnScrollChange(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
        {
            var scrollView = v as Android.Widget.ScrollView;
            var viewGroup = (ViewGroup)scrollView;
            // Scroll range is the first child's height minus the view height. Example: a child of
            // 2000 in a view of 1000 gives 1000, so the action fires once scrollY exceeds 900
            // while the scroll position is still increasing.
            int contentHeight = viewGroup.GetChildAt(0).Height - scrollView.Height;
            if (scrollY > oldScrollY &&
                scrollY > contentHeight * 0.9 &&
                !(this.displayAction is null))
            {
                this.displayAction();
            }
        }
    }
}
