// Xamarin.Forms の Android 側（Forms.Init, Xamarin.Forms.Platform.Android.ContextExtensions）の代役。
// アプリは Forms の画面を使わず、ダイアログのフラグメントを出すのにアクティビティの FragmentManager を使うだけ。
using System;
using Android.Content;
using Android.OS;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>Forms を初期化したか</summary>
        public static bool IsInitialized { get; private set; }

        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            // Init only keeps the context and sets the flag, while Xamarin.Forms.Init also sets up
            // renderers and platform services.
            Context = activity;
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public static class ContextExtensions
    {
        /// <summary>コンテキスト（アクティビティ）のフラグメント管理を返す。</summary>
        public static AndroidX.Fragment.App.FragmentManager GetFragmentManager(this Context self)
        {
            for (Context c = self; c != null; c = (c as ContextWrapper)?.BaseContext)
            {
                if (c is AndroidX.Fragment.App.FragmentActivity activity) return activity.SupportFragmentManager;
            }
            throw new InvalidOperationException("Context is not a FragmentActivity");
        }
    }
}
