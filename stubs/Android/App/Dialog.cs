// Android の android.app.Dialog / AlertDialog（Builder つき）/ ProgressDialog の代役。
// 表示中のダイアログはホストの一覧に載り、ボタン・項目を押すと聞き手を呼んで閉じる。
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// 画面の上に出る小窓。
    /// </summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private readonly Window window;
        private bool created;

        public Dialog(Context context) : this(context, 0) { }

        public Dialog(Context context, int themeResId)
        {
            Context = context;
            // The theme is only stored and never applied to the window, unlike Android, which
            // styles the dialog from it.
            ThemeResId = themeResId;
            window = new Window(context);
        }

        public Context Context { get; }

        public int ThemeResId { get; }

        public Window Window => window;

        public Activity OwnerActivity => Context as Activity;

        public bool IsShowing { get; private set; }

        public bool Cancelable { get; private set; } = true;

        public bool CanceledOnTouchOutside { get; private set; } = true;

        public string Title { get; private set; }

        public View CurrentFocus => window.CurrentFocus;

        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);

        public virtual void SetTitle(string title) => Title = title;

        public void SetTitle(int titleId) => Title = Context.Resources.GetString(titleId);

        public virtual void SetCancelable(bool flag) => Cancelable = flag;

        public void SetCanceledOnTouchOutside(bool cancel) => CanceledOnTouchOutside = cancel;

        public void SetContentView(int layoutResID) => window.SetContentView(layoutResID);

        public void SetContentView(View view) => window.SetContentView(view, null);

        public void SetContentView(View view, ViewGroup.LayoutParams @params) => window.SetContentView(view, @params);

        public T FindViewById<T>(int id) where T : View => window.FindViewById<T>(id);

        public View FindViewById(int id) => window.FindViewById(id);

        public void Create()
        {
            if (created) return;
            created = true;
            OnCreate(null);
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnStart() { }

        protected virtual void OnStop() { }

        /// <summary>表示する（ホストの一覧に載せ、ShowEvent を起こす）。</summary>
        public virtual void Show()
        {
            // After Hide, calling Show again returns here and the window stays hidden; Android's
            // show makes a hidden but still-showing dialog visible again.
            if (IsShowing) return;
            Create();
            OnStart();
            IsShowing = true;
            window.Show(true);
            AndroidHost.AddDialog(this);
            showListener?.OnShow(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            window.Show(false);
            AndroidHost.RemoveDialog(this);
            OnStop();
            dismissListener?.OnDismiss(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Hide() => window.Show(false);

        public virtual void Cancel()
        {
            cancelListener?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        /// <summary>キーを配る：フォーカスのあるビュー、次に戻るキーで取り消し。</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            var target = window.CurrentFocus ?? window.DecorView;
            if (target.DispatchKeyEvent(e)) return true;
            // The key listener is asked only after the focused view; Android's Dialog asks its key
            // listener first, before the window's views.
            if (keyListener != null && keyListener.OnKey(this, e.KeyCode, e)) return true;
            if (KeyPress != null)
            {
                var args = new DialogKeyEventArgs(true, e.KeyCode, e);
                KeyPress(this, args);
                if (args.Handled) return true;
            }
            if (e.KeyCode == Keycode.Back && e.Action == KeyEventActions.Up)
            {
                OnBackPressed();
                return true;
            }
            return e.KeyCode == Keycode.Back;
        }

        public virtual void OnBackPressed()
        {
            if (Cancelable) Cancel();
        }

        private IDialogInterfaceOnShowListener showListener;
        private IDialogInterfaceOnDismissListener dismissListener;
        private IDialogInterfaceOnCancelListener cancelListener;
        private IDialogInterfaceOnKeyListener keyListener;

        public void SetOnShowListener(IDialogInterfaceOnShowListener listener) => showListener = listener;

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => dismissListener = listener;

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => cancelListener = listener;

        public void SetOnKeyListener(IDialogInterfaceOnKeyListener listener) => keyListener = listener;

        public event EventHandler ShowEvent;

        public event EventHandler DismissEvent;

        public event EventHandler CancelEvent;

        public event EventHandler<DialogKeyEventArgs> KeyPress;
    }

    public interface IDialogInterfaceOnShowListener { void OnShow(IDialogInterface dialog); }

    public interface IDialogInterfaceOnDismissListener { void OnDismiss(IDialogInterface dialog); }

    public interface IDialogInterfaceOnCancelListener { void OnCancel(IDialogInterface dialog); }

    public interface IDialogInterfaceOnKeyListener { bool OnKey(IDialogInterface dialog, Keycode keyCode, KeyEvent e); }

    public class DialogKeyEventArgs : EventArgs
    {
        public DialogKeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
        public bool Handled { get; set; }
        public Keycode KeyCode { get; }
        public KeyEvent Event { get; }
    }

    /// <summary>
    /// 警告ダイアログの中身（題・本文・項目・自前のビュー・ボタン）。Android.App と AndroidX の AlertDialog が使う。
    /// </summary>
    internal sealed class AlertParams
    {
        public string Title;
        public string Message;
        public string[] Items;
        public int CheckedItem = -1;
        public bool SingleChoice;
        public EventHandler<DialogClickEventArgs> ItemsHandler;
        public View View;
        public int ViewLayoutResId;
        public bool Cancelable = true;
        /// <summary>
        /// The icon is kept but never drawn by Apply, whereas Android shows it beside the title.
        /// </summary>
        public int IconId;
        public readonly string[] ButtonText = new string[3];
        public readonly EventHandler<DialogClickEventArgs>[] ButtonHandler = new EventHandler<DialogClickEventArgs>[3];
        public IDialogInterfaceOnCancelListener CancelListener;
        public IDialogInterfaceOnDismissListener DismissListener;

        public void SetButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            int index = -(int)which - 1;
            ButtonText[index] = text;
            ButtonHandler[index] = handler;
        }

        public static EventHandler<DialogClickEventArgs> Wrap(IDialogInterfaceOnClickListener listener)
            => listener == null ? null : (s, e) => listener.OnClick((IDialogInterface)s, e.Which);

        /// <summary>中身のビューを組み立て、ダイアログに載せる。</summary>
        public void Apply(Dialog dialog, AlertViews views)
        {
            var context = dialog.Context;
            var root = new LinearLayout(context) { Orientation = Orientation.Vertical };
            dialog.SetTitle(Title);
            dialog.SetCancelable(Cancelable);
            if (CancelListener != null) dialog.SetOnCancelListener(CancelListener);
            if (DismissListener != null) dialog.SetOnDismissListener(DismissListener);
            if (Title != null) root.AddView(new TextView(context) { Text = Title, Id = AlertViews.TitleId });
            if (Message != null) root.AddView(new TextView(context) { Text = Message, Id = Android.Resource.Id.Message });
            if (Items != null)
            {
                var list = new ListView(context) { Id = Android.Resource.Id.List };
                if (SingleChoice)
                {
                    list.ChoiceMode = ChoiceMode.Single;
                    if (CheckedItem >= 0) list.SetItemChecked(CheckedItem, true);
                }
                var handler = ItemsHandler;
                bool single = SingleChoice;
                list.ItemClick += (s, e) =>
                {
                    if (single) list.SetItemChecked(e.Position, true);
                    handler?.Invoke(dialog, new DialogClickEventArgs(e.Position));
                    if (!single) dialog.Dismiss();
                };
                list.Adapter = new ArrayAdapter<string>(context, Android.Resource.Layout.SimpleListItem1, Items);
                root.AddView(list);
                views.ListView = list;
            }
            var custom = View ?? (ViewLayoutResId != 0 ? LayoutInflater.From(context).Inflate(ViewLayoutResId, null) : null);
            if (custom != null)
            {
                if (custom.Parent is ViewGroup p) p.RemoveView(custom);
                root.AddView(custom);
            }
            int[] ids = { Android.Resource.Id.Button1, Android.Resource.Id.Button2, AlertViews.Button3Id };
            for (int i = 0; i < 3; i++)
            {
                if (ButtonText[i] == null) continue;
                var button = new Button(context) { Text = ButtonText[i], Id = ids[i] };
                var handler = ButtonHandler[i];
                int which = -(i + 1);
                button.Click += (s, e) =>
                {
                    handler?.Invoke(dialog, new DialogClickEventArgs(which));
                    dialog.Dismiss();
                };
                root.AddView(button);
                views.Buttons[i] = button;
            }
            dialog.SetContentView(root);
        }
    }

    /// <summary>組み立てた警告ダイアログの部品</summary>
    internal sealed class AlertViews
    {
        public const int TitleId = 0x01020016;
        public const int Button3Id = 0x0102001b;
        public ListView ListView;
        public readonly Button[] Buttons = new Button[3];

        public Button Get(int whichButton) => whichButton <= -1 && whichButton >= -3 ? Buttons[-whichButton - 1] : null;
    }

    /// <summary>
    /// 題・本文・項目・ボタンを持つダイアログ。
    /// </summary>
    public class AlertDialog : Dialog
    {
        private readonly AlertParams p;
        private readonly AlertViews views = new AlertViews();

        protected AlertDialog(Context context) : this(context, 0) { }

        protected AlertDialog(Context context, int themeResId) : base(context, themeResId) { p = new AlertParams(); }

        internal AlertDialog(Context context, int themeResId, AlertParams p) : base(context, themeResId) { this.p = p; }

        protected override void OnCreate(Bundle savedInstanceState) => p.Apply(this, views);

        public ListView ListView { get { Create(); return views.ListView; } }

        /// <summary>
        /// Create is forced here, so a button comes back even before Show; Android returns null
        /// until the dialog has been created.
        /// </summary>
        public Button GetButton(int whichButton) { Create(); return views.Get(whichButton); }

        public Button GetButton(DialogButtonType whichButton) => GetButton((int)whichButton);

        /// <summary>
        /// The message view is built once in Apply, so later calls do not change the shown text,
        /// whereas Android's AlertDialog updates it.
        /// </summary>
        public void SetMessage(string message) => p.Message = message;

        /// <summary>
        /// As with SetMessage, the title TextView built in Apply keeps its old text; Android
        /// updates the shown title.
        /// </summary>
        public override void SetTitle(string title) { p.Title = title; base.SetTitle(title); }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => p.SetButton((DialogButtonType)whichButton, text, handler);

        public void SetView(View view) => p.View = view;

        public void SetIcon(int resId) => p.IconId = resId;

        /// <summary>警告ダイアログを組み立てる。</summary>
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
            public Builder SetView(View view) { p.View = view; return this; }
            public Builder SetView(int layoutResId) { p.ViewLayoutResId = layoutResId; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { p.SetButton(DialogButtonType.Positive, text, handler); return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(Context.Resources.GetString(textId), handler);
            public Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) => SetPositiveButton(text, AlertParams.Wrap(listener));
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { p.SetButton(DialogButtonType.Negative, text, handler); return this; }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(Context.Resources.GetString(textId), handler);
            public Builder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) => SetNegativeButton(text, AlertParams.Wrap(listener));
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { p.SetButton(DialogButtonType.Neutral, text, handler); return this; }
            public Builder SetNeutralButton(string text, IDialogInterfaceOnClickListener listener) => SetNeutralButton(text, AlertParams.Wrap(listener));
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { p.Items = items; p.ItemsHandler = handler; p.SingleChoice = false; return this; }
            public Builder SetItems(Java.Lang.ICharSequence[] items, EventHandler<DialogClickEventArgs> handler) => SetItems(Array.ConvertAll(items, i => i?.ToString()), handler);
            public Builder SetItems(string[] items, IDialogInterfaceOnClickListener listener) => SetItems(items, AlertParams.Wrap(listener));
            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) { p.Items = items; p.CheckedItem = checkedItem; p.ItemsHandler = handler; p.SingleChoice = true; return this; }
            public Builder SetSingleChoiceItems(Java.Lang.ICharSequence[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) => SetSingleChoiceItems(Array.ConvertAll(items, i => i?.ToString()), checkedItem, handler);
            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { p.CancelListener = listener; return this; }
            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) { p.DismissListener = listener; return this; }

            /// <summary>
            /// The dialog shares this builder's AlertParams rather than a copy, so builder calls
            /// made later, before the dialog is created, still change it; Android copies the
            /// settings when create is called.
            /// </summary>
            public AlertDialog Create() => new AlertDialog(Context, ThemeResId, p);

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
        Horizontal = 1,
    }

    /// <summary>処理中を示すダイアログ。</summary>
    public class ProgressDialog : AlertDialog
    {
        private string message;

        public ProgressDialog(Context context) : base(context) { }

        public ProgressDialog(Context context, int theme) : base(context, theme) { }

        public ProgressDialogStyle ProgressStyle { get; private set; }

        public bool Indeterminate { get; set; }

        public int Max { get; set; } = 100;

        /// <summary>
        /// No progress bar is drawn; Max and Progress are only stored, and Progress is not held
        /// within 0 to Max as Android's bar would hold it.
        /// </summary>
        public int Progress { get; set; }

        public string Message => message;

        public void SetProgressStyle(ProgressDialogStyle style) => ProgressStyle = style;

        public new void SetMessage(string value)
        {
            message = value;
            base.SetMessage(value);
            if (FindViewById<TextView>(Android.Resource.Id.Message) is TextView text) text.Text = value;
        }

        public void SetMessage(Java.Lang.ICharSequence value) => SetMessage(value?.ToString());

        public void IncrementProgressBy(int diff) => Progress += diff;

        public static ProgressDialog Show(Context context, string title, string message)
        {
            var dialog = new ProgressDialog(context);
            dialog.SetTitle(title);
            dialog.SetMessage(message);
            dialog.Show();
            return dialog;
        }

        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var dialog = Show(context, title, message);
            dialog.Indeterminate = indeterminate;
            return dialog;
        }
    }
}
