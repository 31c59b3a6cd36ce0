// Xamarin 版アプリ(005)の試験の入力: 利用者と同じく、いま入力中の欄に打って確定し、キーを押す。
// 画面は確定・スキップを前の操作から 500ms の間受けない(連打よけ)ので、利用者と同じく間をおいて操作する。
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Xunit;

namespace ZaikoSuite.Tests.Xamarin
{
    using AndroidHost = Android.App.AndroidHost;

    using View = Android.Views.View;

    public static class XamarinInput
    {
        /// <summary>いま入力中の欄</summary>
        public static View Focused => AndroidHost.CurrentActivity.Window.CurrentFocus
            ?? throw new InvalidOperationException("入力中の欄がありません:\n" + AndroidHost.ScreenText());

        /// <summary>入力中の欄に打って確定する。</summary>
        public static void Enter(string text)
        {
            AndroidHost.TypeAndSubmit((EditText)Focused, text, ImeAction.Done);
            XamarinSession.Pause();
        }

        /// <summary>欄 id に打って確定する(その欄が入力中であること)。</summary>
        public static void Enter(int id, string text)
        {
            Assert.True(Focused.Id == id, "入力中の欄が違います:\n" + AndroidHost.ScreenText());
            Enter(text);
        }

        /// <summary>ハードキーを押す。</summary>
        public static void Key(Keycode key)
        {
            AndroidHost.PressKey(key);
            XamarinSession.Pause();
        }

        /// <summary>ビュー id を指で押す。</summary>
        public static void Tap(int id)
        {
            AndroidHost.Tap(AndroidHost.Find<View>(id));
            XamarinSession.Pause();
        }

        /// <summary>入力中の欄(一覧を開く欄)を押し、出た一覧の項目を選ぶ。</summary>
        public static void ChooseFromFocused(int position)
        {
            AndroidHost.Tap(Focused);
            Assert.True(AndroidHost.RunUntil(() => AndroidHost.CurrentDialog != null, 5000), "一覧が出ません:\n" + AndroidHost.ScreenText());
            XamarinSession.Pause();
            Assert.True(AndroidHost.ChooseDialogItem(position), AndroidHost.ScreenText());
            XamarinSession.Pause();
        }

        /// <summary>文字の項目を押す。</summary>
        public static void Press(string label)
        {
            XamarinSession.Press(label);
            XamarinSession.Pause();
        }
    }
}
