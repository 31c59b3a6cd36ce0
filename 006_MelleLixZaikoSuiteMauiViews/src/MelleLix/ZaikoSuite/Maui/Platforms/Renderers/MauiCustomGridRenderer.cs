/*
 * Compatibility renderer that draws a FocusableGrid with a native Android view. The constructor
 * takes the shared CommonViewModel singleton, the same instance MainActivity writes key presses
 * into. OnElementChanged hands off to the base renderer first and then reads the native control
 * and the newly attached element.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Java.Util;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Graphics.Platform;
using System.ComponentModel.Design;


namespace MelleLix.ZaikoSuite.Maui.Platforms.Renderers
{
    public class MauiCustomGridRenderer : Microsoft.Maui.Controls.Compatibility.Platform.Android.ViewRenderer<FocusableGrid, Android.Views.View>
    {
        private CommonViewModel vmodel;

        public MauiCustomGridRenderer(Context context) : base(context)
        {
            vmodel = CommonViewModel.Instance;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<FocusableGrid> e)
        {
            // Control and NewElement are read only after base has handled the element change.
            base.OnElementChanged(e);

            var grid = Control;
            var element = e.NewElement;
        }
    }
}
