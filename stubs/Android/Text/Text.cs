// Android の android.text（InputTypes, ITextWatcher と文字変更イベント引数, IEditable, ISpanned, IInputFilter,
// SpannableStringBuilder, Layout, TextPaint, TextUtils, BreakStrategy）の代役。
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Graphics;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        Number = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        TextVariationEmailAddress = 32,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
        NumberVariationPassword = 16,
        NumberFlagSigned = 4096,
        NumberFlagDecimal = 8192,
        TextFlagCapCharacters = 4096,
        TextFlagMultiLine = 131072,
        TextFlagNoSuggestions = 524288,
    }

    public enum BreakStrategy
    {
        Simple = 0,
        HighQuality = 1,
        Balanced = 2,
    }

    public interface ITextWatcher
    {
        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);
        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
        void AfterTextChanged(IEditable s);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text; Start = start; BeforeCount = beforeCount; AfterCount = afterCount;
        }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class BeforeTextChangedEventArgs : TextChangedEventArgs
    {
        public BeforeTextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount) : base(text, start, beforeCount, afterCount) { }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public interface IEditable : ISpanned
    {
        IEditable Append(string text);
        void Clear();
    }

    public interface IInputFilter
    {
        Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    /// <summary>
    /// 書き換えられる文字列。
    /// </summary>
    public class SpannableStringBuilder : Java.Lang.Object, IEditable
    {
        /// <summary>
        /// Only the characters are kept, unlike Android's SpannableStringBuilder: spans are not
        /// stored, and appending a spanned sequence keeps only its text.
        /// </summary>
        private readonly System.Text.StringBuilder text;

        public SpannableStringBuilder() { text = new System.Text.StringBuilder(); }

        public SpannableStringBuilder(string text) { this.text = new System.Text.StringBuilder(text ?? ""); }

        public SpannableStringBuilder(Java.Lang.ICharSequence text) : this(text?.ToString()) { }

        public SpannableStringBuilder Append(Java.Lang.ICharSequence s) { text.Append(s?.ToString()); return this; }

        public SpannableStringBuilder Append(string s) { text.Append(s); return this; }

        public SpannableStringBuilder Append(char c) { text.Append(c); return this; }

        IEditable IEditable.Append(string s) => Append(s);

        public void Clear() => text.Clear();

        public char CharAt(int index) => text[index];

        public int Length() => text.Length;

        public Java.Lang.ICharSequence SubSequenceFormatted(int start, int end) => new SpannableStringBuilder(text.ToString(start, end - start));

        public IEnumerator<char> GetEnumerator() => text.ToString().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => text.ToString();
    }

    /// <summary>文字を描く時の設定</summary>
    public class TextPaint : Paint
    {
        public TextPaint() { }

        public TextPaint(Paint p) : base(p) { }
    }

    /// <summary>文字の並べ方。代役では幅を Paint の目安で測るだけ。</summary>
    public abstract class Layout : Java.Lang.Object
    {
        /// <summary>
        /// A newline does not start a new line here, because the text is measured as one run;
        /// Android instead returns the width of the widest paragraph.
        /// </summary>
        public static float GetDesiredWidth(Java.Lang.ICharSequence source, int start, int end, TextPaint paint)
            => paint.MeasureText(source.ToString(), start, end);

        public static float GetDesiredWidth(Java.Lang.ICharSequence source, TextPaint paint)
            => paint.MeasureText(source.ToString());

        public static float GetDesiredWidth(string source, TextPaint paint) => paint.MeasureText(source);
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string text) => string.IsNullOrEmpty(text);

        public static bool IsEmpty(Java.Lang.ICharSequence text) => text == null || text.Length() == 0;

        public enum TruncateAt
        {
            Start,
            Middle,
            End,
            Marquee,
        }
    }
}
