/*
 * Calls one callback when a ScrollView is scrolled down near its bottom, and another, given the
 * new position, when it is scrolled up near its top.
 */
using System;
using Android.Views;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls
{
    public class MyScrollListener2 : Java.Lang.Object, View.IOnScrollChangeListener
    {
        Action displayAction;
        Action<int, int> displayAction2;

        public MyScrollListener2(Action action, Action<int, int> action2)
        {
            displayAction = action;
            displayAction2 = action2;
        }

        public void OnScrollChange(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
        {
            // The maximum offset is content height minus view height: with 2000 and 800 it is
            // 1200, so a downward scroll past 1080 or an upward scroll below 12 fires, once per
            // such event. A null callback is skipped.
            int scrollY_max = (v as Android.Widget.ScrollView).GetChildAt(0).Height - v.Height;
            if (scrollY > oldScrollY)
            {
                if (scrollY > (scrollY_max * 0.9) && displayAction != null)
                {
                    displayAction();
                }

            }
            else if (scrollY < oldScrollY)
            {
                if (scrollY < (scrollY_max * 0.01) && displayAction2 != null)
                {
                    displayAction2(scrollX, scrollY);
                }
            }
        }
    }
}
