// Java の java.lang.IndexOutOfBoundsException の代役。
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException() { }

        public IndexOutOfBoundsException(string message) : base(message) { }

        protected IndexOutOfBoundsException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
