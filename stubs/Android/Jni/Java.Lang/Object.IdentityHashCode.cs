// Java の java.lang.Object の System.identityHashCode（Xamarin の Java.Lang.Object.JniIdentityHashCode）と
// java.lang.Throwable.printStackTrace の代役。Java.Lang.Object.cs の部分クラスに足す。
using System;
using System.Runtime.CompilerServices;

namespace Java.Lang
{
    public partial class Object
    {
        /// <summary>オブジェクトごとの識別ハッシュ（Java の System.identityHashCode）</summary>
        public int JniIdentityHashCode => RuntimeHelpers.GetHashCode(this);
    }

    public partial class Throwable
    {
        /// <summary>スタックトレースを標準エラーへ書く。</summary>
        public void PrintStackTrace() => Console.Error.WriteLine(ToString());

        public int JniIdentityHashCode => RuntimeHelpers.GetHashCode(this);
    }
}
