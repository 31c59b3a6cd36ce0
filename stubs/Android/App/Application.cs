// Android の android.app.Application の代役。アプリ全体のコンテキスト。
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    /// <summary>
    /// アプリ全体。ホストが起動時に一つ作る（アプリの Application クラスがあればそれを）。
    /// </summary>
    public class Application : ContextWrapper
    {
        private static Application current;

        public Application() { }

        /// <summary>
        /// Both arguments are ignored in this stub; in Xamarin.Android they bind the object to a
        /// Java handle.
        /// </summary>
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) { }

        /// <summary>今のアプリ（無ければ素の Application を作る）</summary>
        internal static Application Current
        {
            get
            {
                if (current == null) current = new Application();
                return current;
            }
            set => current = value;
        }

        /// <summary>アプリ全体のコンテキスト</summary>
        public static Context Context => Current;

        public override Context ApplicationContext => this;

        internal override System.Reflection.Assembly ResourceAssembly => AndroidHost.AppAssembly ?? GetType().Assembly;

        public virtual void OnCreate() { }

        public virtual void OnTerminate() { }

        public virtual void OnLowMemory() { }
    }
}
