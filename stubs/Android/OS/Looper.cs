// Android の android.os.Looper（メインスレッドのメッセージキュー）の代役。
// ホストまたはテストが AndroidHost を通じてこのキューを回す。
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    /// <summary>
    /// UI スレッドのメッセージキュー。ホストが回すスレッドが UI スレッドになる。
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        private static readonly Looper main = new Looper();

        private readonly object gate = new object();
        private readonly List<Message> queue = new List<Message>();
        private long sequence;
        private int threadId = -1;

        /// <summary>メインルーパー</summary>
        public static Looper MainLooper => main;

        /// <summary>呼び出し元スレッドのルーパー（UI スレッド以外は null）</summary>
        public static Looper MyLooper() => main.IsCurrentThread ? main : null;

        /// <summary>このルーパーを回しているスレッド</summary>
        public Thread Thread { get; private set; }

        /// <summary>呼び出し元が UI スレッドか</summary>
        public bool IsCurrentThread => threadId == Environment.CurrentManagedThreadId;

        internal sealed class Message
        {
            public long Due;
            public long Seq;
            public Action Action;
            public object Owner;
            public object Token;
        }

        internal void Enqueue(Action action, long delayMillis, object owner = null, object token = null)
        {
            if (action == null) return;
            lock (gate)
            {
                queue.Add(new Message
                {
                    Due = Environment.TickCount64 + Math.Max(0, delayMillis),
                    Seq = sequence++,
                    Action = action,
                    Owner = owner,
                    Token = token,
                });
                Monitor.PulseAll(gate);
            }
        }

        internal void Remove(object owner, object token, Action action)
        {
            lock (gate)
            {
                queue.RemoveAll(m => m.Owner == owner && (token == null || Equals(m.Token, token)) && (action == null || m.Action == action));
            }
        }

        internal void Clear()
        {
            lock (gate) { queue.Clear(); }
        }

        /// <summary>
        /// 呼び出し元スレッドを UI スレッドにし、終わるまで await の継続が UI キューへ戻るようにする
        /// （Dispose で元の同期コンテキストに戻す）。
        /// </summary>
        internal IDisposable Enter()
        {
            // Until Enter runs, Thread is null and no thread counts as the UI thread, while
            // Android's main looper always has its thread; whichever thread calls Enter last takes
            // over that role.
            threadId = Environment.CurrentManagedThreadId;
            Thread = Thread.CurrentThread;
            var previous = SynchronizationContext.Current;
            if (previous is UiSynchronizationContext) return new Scope(null, false);
            SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext(this));
            return new Scope(previous, true);
        }

        private sealed class Scope : IDisposable
        {
            private readonly SynchronizationContext previous;
            private readonly bool restore;

            public Scope(SynchronizationContext previous, bool restore) { this.previous = previous; this.restore = restore; }

            public void Dispose()
            {
                if (restore) SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>期限の来たメッセージを一つ実行する。無ければ false。</summary>
        internal bool RunOne()
        {
            Message next = null;
            lock (gate)
            {
                long now = Environment.TickCount64;
                foreach (var m in queue)
                {
                    if (m.Due <= now && (next == null || m.Due < next.Due || (m.Due == next.Due && m.Seq < next.Seq)))
                    {
                        next = m;
                    }
                }
                if (next != null) queue.Remove(next);
            }
            if (next == null) return false;
            next.Action();
            return true;
        }

        /// <summary>すぐ実行できるメッセージがあるか</summary>
        internal bool HasReady
        {
            get
            {
                lock (gate)
                {
                    long now = Environment.TickCount64;
                    return queue.Exists(m => m.Due <= now);
                }
            }
        }

        /// <summary>新しいメッセージが来るか、指定時間が過ぎるまで待つ。</summary>
        internal void WaitForWork(int maxMillis)
        {
            lock (gate)
            {
                long now = Environment.TickCount64;
                long wait = maxMillis;
                foreach (var m in queue)
                {
                    wait = Math.Min(wait, Math.Max(0, m.Due - now));
                }
                if (wait > 0) Monitor.Wait(gate, (int)wait);
            }
        }

        /// <summary>
        /// await の継続を UI キューへ戻す同期コンテキスト。
        /// </summary>
        private sealed class UiSynchronizationContext : SynchronizationContext
        {
            private readonly Looper looper;

            public UiSynchronizationContext(Looper looper) { this.looper = looper; }

            public override void Post(SendOrPostCallback d, object state) => looper.Enqueue(() => d(state), 0);

            public override void Send(SendOrPostCallback d, object state)
            {
                if (looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    looper.Enqueue(() => { try { d(state); } finally { done.Set(); } }, 0);
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
