// Android の android.content.DialogInterface（とそのクリック引数）の代役。
using System;

namespace Android.Content
{
    public interface IDialogInterface
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnClickListener
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    /// <summary>ダイアログのボタン・項目が押された時の引数。Which は項目番号またはボタン種別（-1,-2,-3）。</summary>
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }

        public int Which { get; }
    }

    /// <summary>ダイアログのボタン種別</summary>
    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3,
    }
}
