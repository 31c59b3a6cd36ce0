// Java の java.io.IOException の代役。
using System;
using Android.Runtime;

namespace Java.IO
{
    public partial class IOException : Java.Lang.Exception
    {
        public IOException() { }

        public IOException(string message) : base(message) { }

        public IOException(string message, Java.Lang.Throwable cause) : base(message, cause) { }

        protected IOException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
