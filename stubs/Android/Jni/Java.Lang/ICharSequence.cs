// Java の java.lang.CharSequence（Xamarin の Java.Lang.ICharSequence と SubSequence 拡張）の代役。
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    /// <summary>文字の並び</summary>
    public partial interface ICharSequence : IJavaObject, IJavaPeerable, IEnumerable<char>
    {
        char CharAt(int index);

        int Length();

        ICharSequence SubSequenceFormatted(int start, int end);

        string ToString();
    }

    public static partial class ICharSequenceExtensions
    {
        /// <summary>部分の文字列</summary>
        public static string SubSequence(this ICharSequence self, int start, int end) => self?.SubSequenceFormatted(start, end)?.ToString();
    }
}
