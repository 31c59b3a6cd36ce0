// AndroidX の androidx.core.app.ComponentActivity / androidx.fragment.app.FragmentActivity /
// androidx.appcompat.app.AppCompatActivity・ActionBar・AppCompatDelegate の代役。
using System;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace AndroidX.Core.App
{
    public class ComponentActivity : Android.App.Activity
    {
        public ComponentActivity() { }

        protected ComponentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace AndroidX.Activity
{
    public class ComponentActivity : AndroidX.Core.App.ComponentActivity
    {
        public ComponentActivity() { }

        protected ComponentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace AndroidX.Fragment.App
{
    /// <summary>フラグメントを持てるアクティビティ</summary>
    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        private FragmentManager fragmentManager;

        public FragmentActivity() { }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public FragmentManager SupportFragmentManager => fragmentManager ??= new FragmentManager(this);
    }
}

namespace AndroidX.AppCompat.App
{
    /// <summary>AppCompat のアクティビティ（ツールバーをアクションバーにできる）</summary>
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public AppCompatActivity() { }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            SupportActionBar = toolbar == null ? null : new ActionBar(toolbar);
            if (toolbar != null && Title != null && toolbar.Title == null) toolbar.Title = Title;
        }

        /// <summary>
        /// In this stub, the night-mode values here and in DefaultNightMode are only stored.
        /// AndroidX, by contrast, applies a changed mode to running activities.
        /// </summary>
        public AppCompatDelegate Delegate { get; } = new AppCompatDelegate();
    }

    /// <summary>アクションバー（ツールバーの題と戻るボタン）</summary>
    public class ActionBar : Java.Lang.Object
    {
        private readonly AndroidX.AppCompat.Widget.Toolbar toolbar;

        internal ActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar) { this.toolbar = toolbar; }

        public string Title { get => toolbar.Title; set => toolbar.Title = value; }

        public bool IsShowing => toolbar.Visibility == Android.Views.ViewStates.Visible;

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => toolbar.HomeAsUp = showHomeAsUp;

        /// <summary>
        /// The next four methods have empty bodies in this stub. In AndroidX they change how the
        /// home button, title, home area and up indicator appear on the bar.
        /// </summary>
        public void SetHomeButtonEnabled(bool enabled) { }

        public void SetDisplayShowTitleEnabled(bool showTitle) { }

        public void SetDisplayShowHomeEnabled(bool showHome) { }

        public void SetHomeAsUpIndicator(int resId) { }

        public void Hide() => toolbar.Visibility = Android.Views.ViewStates.Gone;

        public void Show() => toolbar.Visibility = Android.Views.ViewStates.Visible;
    }

    public class AppCompatDelegate : Java.Lang.Object
    {
        public const int ModeNightFollowSystem = -1;
        public const int ModeNightNo = 1;
        public const int ModeNightYes = 2;

        public static int DefaultNightMode { get; set; } = ModeNightFollowSystem;

        public int LocalNightMode { get; set; } = ModeNightFollowSystem;
    }

    /// <summary>AppCompat のダイアログ</summary>
    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }

        public AppCompatDialog(Context context, int theme) : base(context, theme) { }
    }

    /// <summary>AppCompat の警告ダイアログ（中身は Android.App.AlertDialog と同じ組み立て）</summary>
    public class AlertDialog : AppCompatDialog
    {
        private readonly AlertParams p;
        private readonly AlertViews views = new AlertViews();

        protected AlertDialog(Context context) : this(context, 0) { }

        protected AlertDialog(Context context, int themeResId) : base(context, themeResId) { p = new AlertParams(); }

        internal AlertDialog(Context context, int themeResId, AlertParams p) : base(context, themeResId) { this.p = p; }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState) => p.Apply(this, views);

        /// <summary>
        /// ListView and GetButton call Create first in this stub, so they always build the dialog.
        /// In AndroidX they give null until the dialog has been created or shown.
        /// </summary>
        public Android.Widget.ListView ListView { get { Create(); return views.ListView; } }

        public Android.Widget.Button GetButton(int whichButton) { Create(); return views.Get(whichButton); }

        public void SetMessage(string message) => p.Message = message;

        public void SetView(Android.Views.View view) => p.View = view;

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => p.SetButton((DialogButtonType)whichButton, text, handler);

        public class Builder : Java.Lang.Object
        {
            private readonly AlertParams p = new AlertParams();

            public Builder(Context context) : this(context, 0) { }

            public Builder(Context context, int themeResId) { Context = context; ThemeResId = themeResId; }

            public Context Context { get; }

            private int ThemeResId { get; }

            public Builder SetTitle(string title) { p.Title = title; return this; }
            public Builder SetTitle(int titleId) { p.Title = Context.Resources.GetString(titleId); return this; }
            public Builder SetTitle(Java.Lang.ICharSequence title) { p.Title = title?.ToString(); return this; }
            public Builder SetMessage(string message) { p.Message = message; return this; }
            public Builder SetMessage(int messageId) { p.Message = Context.Resources.GetString(messageId); return this; }
            public Builder SetMessage(Java.Lang.ICharSequence message) { p.Message = message?.ToString(); return this; }
            public Builder SetIcon(int iconId) { p.IconId = iconId; return this; }
            public Builder SetCancelable(bool cancelable) { p.Cancelable = cancelable; return this; }
            public Builder SetView(Android.Views.View view) { p.View = view; return this; }
            public Builder SetView(int layoutResId) { p.ViewLayoutResId = layoutResId; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { p.SetButton(DialogButtonType.Positive, text, handler); return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(Context.Resources.GetString(textId), handler);
            public Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) => SetPositiveButton(text, AlertParams.Wrap(listener));
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { p.SetButton(DialogButtonType.Negative, text, handler); return this; }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(Context.Resources.GetString(textId), handler);
            public Builder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) => SetNegativeButton(text, AlertParams.Wrap(listener));
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { p.SetButton(DialogButtonType.Neutral, text, handler); return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { p.Items = items; p.ItemsHandler = handler; p.SingleChoice = false; return this; }
            public Builder SetItems(Java.Lang.ICharSequence[] items, EventHandler<DialogClickEventArgs> handler) => SetItems(Array.ConvertAll(items, i => i?.ToString()), handler);
            public Builder SetItems(string[] items, IDialogInterfaceOnClickListener listener) => SetItems(items, AlertParams.Wrap(listener));
            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) { p.Items = items; p.CheckedItem = checkedItem; p.ItemsHandler = handler; p.SingleChoice = true; return this; }
            public Builder SetSingleChoiceItems(Java.Lang.ICharSequence[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) => SetSingleChoiceItems(Array.ConvertAll(items, i => i?.ToString()), checkedItem, handler);
            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { p.CancelListener = listener; return this; }
            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) { p.DismissListener = listener; return this; }

            public AlertDialog Create() => new AlertDialog(Context, ThemeResId, p);

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}
