// CommunityToolkit.Maui の Popup / PopupExtensions の代役（v5～v11 の API 形）。
// 画面を持たないため、表示中のポップアップを OpenPopups に並べ、CloseAsync の結果で ShowPopupAsync を完了させる。
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Behaviors")]

namespace CommunityToolkit.Maui.Views
{
    /// <summary>
    /// ポップアップ。Content に中身を持ち、CloseAsync で結果を返して閉じる。
    /// </summary>
    public class Popup : ContentView
    {
        readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        /// <summary>ポップアップの外側をタップして閉じられるか。</summary>
        public bool CanBeDismissedByTappingOutsideOfPopup { get; set; } = true;

        /// <summary>閉じたときの結果を待つタスク。</summary>
        internal Task<object> Result => result.Task;

        /// <summary>
        /// 結果を設定してポップアップを閉じる。
        /// </summary>
        public Task CloseAsync(object result = null, CancellationToken token = default)
        {
            PopupExtensions.Remove(this);
            this.result.TrySetResult(result);
            return Task.CompletedTask;
        }

        /// <summary>
        /// 外側のタップで閉じる（閉じられる設定のときだけ）。結果は null。
        /// </summary>
        public bool DismissByTappingOutside()
        {
            if (!CanBeDismissedByTappingOutsideOfPopup)
            {
                return false;
            }
            // Always closes with null, whereas the toolkit returns
            // ResultWhenUserTapsOutsideOfPopup.
            _ = CloseAsync(null);
            return true;
        }
    }

    /// <summary>
    /// ページからポップアップを開く拡張メソッド。
    /// </summary>
    public static class PopupExtensions
    {
        static readonly List<Popup> openPopups = new List<Popup>();

        /// <summary>開いているポップアップ（古い順）。</summary>
        public static IReadOnlyList<Popup> OpenPopups
        {
            get { lock (openPopups) { return openPopups.ToArray(); } }
        }

        /// <summary>ポップアップが開いたときに通知する。</summary>
        public static event EventHandler<Popup> PopupOpened;

        /// <summary>
        /// ポップアップを開き、閉じられたときの結果を返す。
        /// </summary>
        public static Task<object> ShowPopupAsync(this Page page, Popup popup, CancellationToken token = default)
        {
            // The token is ignored and nothing is drawn: the popup is only listed and announced
            // through PopupOpened, which the toolkit lacks. The task ends only when CloseAsync
            // runs.
            popup.Parent = page;
            lock (openPopups) { openPopups.Add(popup); }
            PopupOpened?.Invoke(page, popup);
            return popup.Result;
        }

        internal static void Remove(Popup popup)
        {
            lock (openPopups) { openPopups.Remove(popup); }
        }
    }
}
