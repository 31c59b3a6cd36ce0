// Java の java.util.concurrent.Executor（Xamarin の IExecutor）の代役。
using Android.Runtime;
using Java.Interop;

namespace Java.Util.Concurrent
{
    public partial interface IExecutor : IJavaObject, IJavaPeerable
    {
        void Execute(Java.Lang.IRunnable command);
    }
}
