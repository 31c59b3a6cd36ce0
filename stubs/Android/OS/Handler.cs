// Android の android.os.Handler の代役。UI キュー（Looper）へ処理を積む。
using System;

namespace Android.OS
{
    /// <summary>
    /// ルーパーへ処理を投げるハンドラー。
    /// </summary>
    public class Handler : Java.Lang.Object
    {
        private readonly Looper looper;

        public Handler() : this(Looper.MainLooper) { }

        public Handler(Looper looper) { this.looper = looper ?? Looper.MainLooper; }

        public Looper Looper => looper;

        /// <summary>
        /// This always reports true, whereas Android returns false when the looper is quitting;
        /// this stub's looper has no quitting state.
        /// </summary>
        public bool Post(Action action)
        {
            looper.Enqueue(action, 0, this);
            return true;
        }

        public bool Post(Java.Lang.IRunnable runnable)
        {
            looper.Enqueue(runnable.Run, 0, this, runnable);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            looper.Enqueue(action, delayMillis, this);
            return true;
        }

        public bool PostDelayed(Java.Lang.IRunnable runnable, long delayMillis)
        {
            looper.Enqueue(runnable.Run, delayMillis, this, runnable);
            return true;
        }

        public void RemoveCallbacks(Java.Lang.IRunnable runnable) => looper.Remove(this, runnable, null);

        public void RemoveCallbacks(Action action) => looper.Remove(this, null, action);

        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => looper.Remove(this, token, null);
    }
}
