// Java の java.util.concurrent.Executors（NewSingleThreadExecutor）の代役。一つの専用スレッドで順に実行する。
using System.Collections.Concurrent;
using System.Threading;

namespace Java.Util.Concurrent
{
    public partial class Executors : Java.Lang.Object
    {
        public static IExecutorService NewSingleThreadExecutor() => new SingleThreadExecutor();

        private sealed class SingleThreadExecutor : Java.Lang.Object, IExecutorService
        {
            private readonly BlockingCollection<Java.Lang.IRunnable> queue = new BlockingCollection<Java.Lang.IRunnable>();

            public SingleThreadExecutor()
            {
                // This is a background thread, unlike Java's non-daemon worker, and a command that
                // throws ends the process, where Java replaces the worker and keeps running.
                var thread = new Thread(() =>
                {
                    foreach (var command in queue.GetConsumingEnumerable()) command.Run();
                }) { IsBackground = true, Name = "pool-executor" };
                thread.Start();
            }

            public bool IsShutdown => queue.IsAddingCompleted;

            public void Execute(Java.Lang.IRunnable command)
            {
                if (queue.IsAddingCompleted) throw new RejectedExecutionException("executor is shut down");
                queue.Add(command);
            }

            public void Shutdown() => queue.CompleteAdding();
        }
    }

    public partial class RejectedExecutionException : Java.Lang.RuntimeException
    {
        public RejectedExecutionException(string message) : base(message) { }
    }
}
