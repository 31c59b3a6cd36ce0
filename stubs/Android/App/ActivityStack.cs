// Android の ActivityManager（タスクの戻るスタックとアクティビティの生存期間の呼び出し）の代役。
// 操作はすべて UI キューで順に行う。
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;

namespace Android.App
{
    /// <summary>
    /// アクティビティの戻るスタック。
    /// </summary>
    internal static class ActivityStack
    {
        internal enum State { Created, Started, Resumed, Paused, Stopped, Destroyed }

        internal sealed class Record
        {
            public Activity Activity;
            public Record Caller;
            public int RequestCode = -1;
            public Result ResultCode = Result.Canceled;
            public Intent ResultData;
            public bool Finishing;
            public State State;
            public readonly List<(int requestCode, Result resultCode, Intent data)> PendingResults = new List<(int, Result, Intent)>();
        }

        private static readonly List<Record> stack = new List<Record>();

        internal static IReadOnlyList<Activity> Activities
        {
            get { lock (stack) return stack.Select(r => r.Activity).ToList(); }
        }

        internal static Activity Top
        {
            get { lock (stack) return stack.Count == 0 ? null : stack[stack.Count - 1].Activity; }
        }

        /// <summary>アプリが裏へ回ったか（MoveTaskToBack）</summary>
        internal static bool InBackground { get; private set; }

        public static void Start(Intent intent, Activity caller, int requestCode)
        {
            // Only an intent that names its activity type can start here, and any other intent
            // throws; on Android, an intent matched by its action or category alone also starts an
            // activity.
            if (intent?.ComponentType == null) throw new ActivityNotFoundException("No Activity found to handle " + intent?.Action);
            var copy = new Intent(intent);
            Looper.MainLooper.Enqueue(() => Launch(copy, caller?.Record, requestCode), 0);
        }

        public static void Finish(Activity activity)
        {
            var record = activity.Record;
            if (record == null || record.Finishing) return;
            record.Finishing = true;
            Looper.MainLooper.Enqueue(() => Remove(record), 0);
        }

        public static void FinishAffinity(Activity activity)
        {
            List<Record> all;
            lock (stack) all = stack.ToList();
            foreach (var r in all.TakeWhile(r => r.Activity != activity).Concat(new[] { activity.Record }).Reverse())
            {
                if (r != null) Finish(r.Activity);
            }
        }

        public static bool MoveTaskToBack()
        {
            Looper.MainLooper.Enqueue(() =>
            {
                InBackground = true;
                var top = TopRecord();
                if (top != null) { Pause(top); Stop(top); }
            }, 0);
            return true;
        }

        /// <summary>全アクティビティを閉じる（プロセス終了）。</summary>
        public static void KillAll()
        {
            List<Record> all;
            lock (stack) all = stack.ToList();
            all.Reverse();
            foreach (var r in all) Finish(r.Activity);
        }

        /// <summary>全アクティビティを上から順にその場で止めて破棄し、記録を捨てる（ホストの作り直し）。</summary>
        internal static void Clear()
        {
            List<Record> all;
            lock (stack) all = stack.ToList();
            all.Reverse();
            foreach (var r in all)
            {
                r.Finishing = true;
                try
                {
                    Pause(r);
                    StopAndDestroy(r);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("AndroidHost.Reset: " + r.Activity.GetType().Name + " teardown failed: " + e.Message);
                }
            }
            lock (stack) stack.Clear();
            InBackground = false;
        }

        private static Record TopRecord()
        {
            lock (stack) return stack.Count == 0 ? null : stack[stack.Count - 1];
        }

        private static void Launch(Intent intent, Record caller, int requestCode)
        {
            var type = intent.ComponentType;
            InBackground = false;
            var previous = TopRecord();

            // Only ClearTask together with NewTask, and ClearTop, change how the launch goes;
            // other flags such as SingleTop, and the manifest launch mode, are not applied as they
            // would be on Android.
            if ((intent.Flags & (ActivityFlags.ClearTask | ActivityFlags.NewTask)) == (ActivityFlags.ClearTask | ActivityFlags.NewTask))
            {
                List<Record> all;
                lock (stack) all = stack.ToList();
                foreach (var r in all) r.Finishing = true;
                foreach (var r in all.AsEnumerable().Reverse()) Destroy(r);
                previous = null;
            }
            else if ((intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                Record existing;
                lock (stack) existing = stack.LastOrDefault(r => r.Activity.GetType() == type && !r.Finishing);
                if (existing != null)
                {
                    List<Record> above;
                    lock (stack) above = stack.Skip(stack.IndexOf(existing) + 1).ToList();
                    foreach (var r in above) r.Finishing = true;
                    foreach (var r in above.AsEnumerable().Reverse()) Destroy(r);
                    // The found instance is always kept and gets the new intent; on Android, a
                    // standard-mode activity launched without SingleTop is itself finished and
                    // created anew.
                    existing.Activity.Intent = intent;
                    existing.Activity.PerformNewIntent(intent);
                    Resume(existing);
                    return;
                }
            }

            var activity = (Activity)Activator.CreateInstance(type);
            var record = new Record { Activity = activity, Caller = requestCode >= 0 ? caller : null, RequestCode = requestCode, State = State.Created };
            activity.Record = record;
            activity.Intent = intent;
            if (previous != null) Pause(previous);
            lock (stack) stack.Add(record);
            ApplyManifest(activity);
            activity.PerformCreate(null);
            if (record.Finishing)
            {
                // OnCreate の中で Finish した
                return;
            }
            record.State = State.Created;
            activity.PerformStart();
            record.State = State.Started;
            Resume(record);
            if (previous != null && TopRecord() != previous) Stop(previous);
        }

        /// <summary>[Activity] 属性の窓の設定を反映する。</summary>
        private static void ApplyManifest(Activity activity)
        {
            // Only the soft input mode, the orientation and the label are taken from the
            // attribute; Android also applies other manifest settings, such as the theme.
            var attr = (ActivityAttribute)Attribute.GetCustomAttribute(activity.GetType(), typeof(ActivityAttribute), false);
            if (attr == null) return;
            activity.Window.SetSoftInputMode(attr.WindowSoftInputMode);
            activity.RequestedOrientation = attr.ScreenOrientation;
            activity.Title = attr.Label;
        }

        private static void Resume(Record record)
        {
            if (record.State == State.Resumed || record.State == State.Destroyed) return;
            if (record.State == State.Stopped)
            {
                record.Activity.PerformRestart();
                record.Activity.PerformStart();
                record.State = State.Started;
            }
            while (record.PendingResults.Count > 0)
            {
                var (code, result, data) = record.PendingResults[0];
                record.PendingResults.RemoveAt(0);
                record.Activity.PerformActivityResult(code, result, data);
            }
            if (record.Finishing || TopRecord() != record) return;
            record.Activity.PerformResume();
            record.State = State.Resumed;
            record.Activity.Window.Show(true);
            record.Activity.PerformWindowFocusChanged(true);
        }

        private static void Pause(Record record)
        {
            if (record.State != State.Resumed) return;
            record.Activity.PerformPause();
            record.State = State.Paused;
        }

        private static void Stop(Record record)
        {
            if (record.State != State.Paused && record.State != State.Started && record.State != State.Created) return;
            record.Activity.Window.Show(false);
            record.Activity.PerformStop();
            record.State = State.Stopped;
        }

        private static void Destroy(Record record)
        {
            if (record.State == State.Destroyed) return;
            Pause(record);
            lock (stack) stack.Remove(record);
            DeliverResult(record);
            StopAndDestroy(record);
        }

        private static void DeliverResult(Record record)
        {
            if (record.Caller != null && record.RequestCode >= 0)
            {
                record.Caller.PendingResults.Add((record.RequestCode, record.ResultCode, record.ResultData));
            }
        }

        private static void StopAndDestroy(Record record)
        {
            if (record.State == State.Destroyed) return;
            Stop(record);
            record.Activity.PerformDestroy();
            record.State = State.Destroyed;
            AndroidHost.DismissDialogsOf(record.Activity);
        }

        /// <summary>
        /// 閉じたアクティビティを止めてスタックから外し、下の画面を再開してから破棄する
        /// （同じ処理の中で次の画面が起動されていれば、そちらが先に出る）。
        /// </summary>
        private static void Remove(Record record)
        {
            bool wasTop = TopRecord() == record;
            Pause(record);
            lock (stack) stack.Remove(record);
            DeliverResult(record);
            if (!wasTop)
            {
                StopAndDestroy(record);
                return;
            }
            Looper.MainLooper.Enqueue(() =>
            {
                var top = TopRecord();
                if (top != null && !InBackground) Resume(top);
                StopAndDestroy(record);
            }, 0);
        }
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }
}
