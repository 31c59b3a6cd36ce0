// AndroidX の androidx.fragment.app（Fragment, DialogFragment, FragmentManager）の代役。
// ダイアログのフラグメントは Show で OnCreateDialog のダイアログを出す。
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
    /// <summary>画面の一部分。</summary>
    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) { }

        public FragmentActivity Activity { get; internal set; }

        public Context Context => Activity;

        public Android.Content.Res.Resources Resources => (Activity ?? (Context)Android.App.Application.Context).Resources;

        public FragmentManager FragmentManager { get; internal set; }

        /// <summary>
        /// Returns null while the fragment is not added, unlike AndroidX, whose
        /// ParentFragmentManager throws IllegalStateException in that case.
        /// </summary>
        public FragmentManager ParentFragmentManager => FragmentManager;

        public Bundle Arguments { get; set; }

        public string Tag { get; internal set; }

        public bool IsAdded => Activity != null;

        public Context RequireContext() => Context ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to a context.");

        public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to an activity.");

        public virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual void OnStart() { }

        public virtual void OnResume() { }

        public virtual void OnPause() { }

        public virtual void OnStop() { }

        public virtual void OnDestroy() { }

        public string GetString(int resId) => Resources.GetString(resId);
    }

    /// <summary>ダイアログを出すフラグメント。</summary>
    public class DialogFragment : Fragment, IDialogInterfaceOnDismissListener, IDialogInterfaceOnCancelListener
    {
        public DialogFragment() { }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Dialog Dialog { get; private set; }

        public bool Cancelable { get; set; } = true;

        public bool ShowsDialog { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        /// <summary>フラグメントを加え、ダイアログを出す（UI キューで）。</summary>
        public virtual void Show(FragmentManager manager, string tag)
        {
            // ShowsDialog is never read, so a dialog is always created and shown, unlike AndroidX,
            // which creates no dialog when ShowsDialog is false.
            Looper.MainLooper.Enqueue(() =>
            {
                manager.Add(this, tag);
                OnCreate(null);
                Dialog = OnCreateDialog(null);
                Dialog.SetCancelable(Cancelable);
                Dialog.SetOnDismissListener(this);
                Dialog.SetOnCancelListener(this);
                OnStart();
                Dialog.Show();
                OnResume();
            }, 0);
        }

        public void SetCancelable(bool cancelable)
        {
            Cancelable = cancelable;
            Dialog?.SetCancelable(cancelable);
        }

        public virtual void Dismiss() => Dialog?.Dismiss();

        public void DismissAllowingStateLoss() => Dismiss();

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            OnPause();
            OnStop();
            OnDestroy();
            FragmentManager?.RemoveFragment(this);
        }

        public virtual void OnCancel(IDialogInterface dialog) { }
    }

    /// <summary>アクティビティのフラグメントの管理。</summary>
    public class FragmentManager : Java.Lang.Object
    {
        private readonly List<Fragment> fragments = new List<Fragment>();

        internal FragmentManager(FragmentActivity activity) { Activity = activity; }

        internal FragmentActivity Activity { get; }

        public IList<Fragment> Fragments => fragments.ToArray();

        public Fragment FindFragmentByTag(string tag) => fragments.Find(f => f.Tag == tag);

        internal void Add(Fragment fragment, string tag)
        {
            fragment.Activity = Activity;
            fragment.FragmentManager = this;
            fragment.Tag = tag;
            fragments.Add(fragment);
        }

        internal void RemoveFragment(Fragment fragment)
        {
            fragments.Remove(fragment);
            fragment.Activity = null;
        }

        /// <summary>
        /// Always returns true, unlike AndroidX, which returns whether any pending transactions
        /// were executed.
        /// </summary>
        public bool ExecutePendingTransactions()
        {
            AndroidHost.RunPending();
            return true;
        }
    }
}
