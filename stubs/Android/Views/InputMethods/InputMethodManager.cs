// Android の android.view.inputmethod（InputMethodManager, ImeAction, HideSoftInputFlags, ShowFlags）の代役。
// ソフトキーボードは無いので、出ているかどうかだけを覚える。
using System;
using Android.OS;
using Android.Views;

namespace Android.Views.InputMethods
{
    /// <summary>ソフトキーボードの出し入れ。</summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();

        private InputMethodManager() { }

        /// <summary>ソフトキーボードが出ているか</summary>
        public bool IsAcceptingText { get; private set; }

        public bool IsActive => IsAcceptingText;

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            bool was = IsAcceptingText;
            IsAcceptingText = false;
            return was;
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, int flags) => HideSoftInputFromWindow(windowToken, (HideSoftInputFlags)flags);

        /// <summary>
        /// Any non-null view counts as showing the keyboard, and the flags are ignored. Android
        /// also requires the view to be the one receiving input.
        /// </summary>
        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            IsAcceptingText = view != null;
            return IsAcceptingText;
        }

        public bool ShowSoftInput(View view, int flags) => ShowSoftInput(view, (ShowFlags)flags);

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => IsAcceptingText = !IsAcceptingText;
    }

    public enum ImeAction
    {
        ImeNull = 0,
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7,
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2,
    }
}
