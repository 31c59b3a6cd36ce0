// Java の java.util.concurrent.ExecutorService（Xamarin の IExecutorService）の代役。
namespace Java.Util.Concurrent
{
    public partial interface IExecutorService : IExecutor
    {
        void Shutdown();

        bool IsShutdown { get; }
    }
}
