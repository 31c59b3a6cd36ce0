// Guava の com.google.common.util.concurrent.ListenableFuture（CameraX が結果を返す先物）の代役。
using System;
using System.Collections.Generic;
using System.Threading;

namespace Google.Common.Util.Concurrent
{
    /// <summary>
    /// 完了を待てる結果。完了したら登録された処理を指定の実行器で動かす。
    /// </summary>
    public interface IListenableFuture
    {
        /// <summary>完了したら listener を executor で実行する（完了済みならすぐ実行する）。</summary>
        void AddListener(Java.Lang.IRunnable listener, Java.Util.Concurrent.IExecutor executor);

        /// <summary>完了を待って結果を返す。失敗していればその例外を投げる。</summary>
        Java.Lang.Object Get();
    }

    /// <summary>
    /// 後から値（または失敗）を入れる先物。
    /// </summary>
    internal sealed class SettableFuture : IListenableFuture
    {
        private readonly object gate = new object();
        private readonly List<(Java.Lang.IRunnable, Java.Util.Concurrent.IExecutor)> listeners = new List<(Java.Lang.IRunnable, Java.Util.Concurrent.IExecutor)>();
        private bool done;
        private Java.Lang.Object value;
        private Exception failure;

        /// <summary>完了済みの先物</summary>
        public static SettableFuture Of(Java.Lang.Object value)
        {
            var future = new SettableFuture();
            future.Set(value);
            return future;
        }

        public void Set(Java.Lang.Object result) => Complete(result, null);

        public void SetException(Exception exception) => Complete(null, exception);

        private void Complete(Java.Lang.Object result, Exception exception)
        {
            List<(Java.Lang.IRunnable, Java.Util.Concurrent.IExecutor)> toRun;
            lock (gate)
            {
                if (done)
                {
                    return;
                }
                done = true;
                value = result;
                failure = exception;
                toRun = new List<(Java.Lang.IRunnable, Java.Util.Concurrent.IExecutor)>(listeners);
                listeners.Clear();
                Monitor.PulseAll(gate);
            }
            foreach (var (listener, executor) in toRun)
            {
                executor.Execute(listener);
            }
        }

        public void AddListener(Java.Lang.IRunnable listener, Java.Util.Concurrent.IExecutor executor)
        {
            lock (gate)
            {
                if (!done)
                {
                    listeners.Add((listener, executor));
                    return;
                }
            }
            executor.Execute(listener);
        }

        public Java.Lang.Object Get()
        {
            lock (gate)
            {
                while (!done)
                {
                    Monitor.Wait(gate);
                }
                if (failure != null)
                {
                    // The stored exception is rethrown as it is, unlike Guava, whose Get wraps the
                    // failure in an ExecutionException.
                    throw failure;
                }
                return value;
            }
        }
    }
}
