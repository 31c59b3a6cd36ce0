// Google Play 開発者サービスのタスク（Android.Gms.Tasks.Task と Android.Gms.Extensions.TasksExtensions.AsAsync）の代役。
using System;

namespace Android.Gms.Tasks
{
    /// <summary>
    /// 非同期の処理（ML Kit の検出など）。結果は AsAsync で待つ。
    /// </summary>
    public class Task : Java.Lang.Object
    {
        internal Task(System.Threading.Tasks.Task<Java.Lang.Object> work) { Work = work; }

        /// <summary>処理の本体</summary>
        internal System.Threading.Tasks.Task<Java.Lang.Object> Work { get; }
    }
}

namespace Android.Gms.Extensions
{
    /// <summary>Play 開発者サービスのタスクを .NET のタスクとして待つ。</summary>
    public static class TasksExtensions
    {
        /// <summary>タスクの結果を TResult として返す。タスクが失敗すればその例外を投げる。</summary>
        public static async System.Threading.Tasks.Task<TResult> AsAsync<TResult>(this Android.Gms.Tasks.Task task) where TResult : Java.Lang.Object
            => (TResult)await task.Work.ConfigureAwait(false);
    }
}
