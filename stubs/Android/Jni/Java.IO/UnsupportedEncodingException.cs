// Java の java.io.UnsupportedEncodingException の代役。
using System;
using Android.Runtime;

namespace Java.IO
{
    public partial class UnsupportedEncodingException : IOException
    {
        public UnsupportedEncodingException() { }

        public UnsupportedEncodingException(string message) : base(message) { }

        protected UnsupportedEncodingException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
