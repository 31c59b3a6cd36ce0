// CommunityToolkit.Maui の Toast の代役。画面がないため、表示した文言を Shown に残し標準出力に書く。
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Maui.Core;

namespace CommunityToolkit.Maui.Core
{
    /// <summary>トーストの表示時間。</summary>
    public enum ToastDuration
    {
        Short,
        Long
    }

    /// <summary>トースト。</summary>
    public interface IToast
    {
        string Text { get; }
        ToastDuration Duration { get; }
        Task Show(CancellationToken token = default);
        Task Dismiss(CancellationToken token = default);
    }
}

namespace CommunityToolkit.Maui.Alerts
{
    /// <summary>
    /// 短いメッセージの通知。
    /// </summary>
    public class Toast : IToast
    {
        static readonly List<string> shown = new List<string>();

        /// <summary>これまでに表示した文言。</summary>
        public static IReadOnlyList<string> Shown
        {
            get { lock (shown) { return shown.ToArray(); } }
        }

        public string Text { get; private set; }
        public ToastDuration Duration { get; private set; }
        public double TextSize { get; private set; }

        /// <summary>トーストを作る。</summary>
        public static IToast Make(string message, ToastDuration duration = ToastDuration.Short, double textSize = 14)
        {
            return new Toast { Text = message, Duration = duration, TextSize = textSize };
        }

        public Task Show(CancellationToken token = default)
        {
            lock (shown) { shown.Add(Text); }
            Console.WriteLine("[Toast] " + Text);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Does nothing, whereas the toolkit removes the toast from the screen. Entries in Shown
        /// are never removed.
        /// </summary>
        public Task Dismiss(CancellationToken token = default) => Task.CompletedTask;
    }
}
