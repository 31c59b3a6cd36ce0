/*
 * Logs the user out automatically after the set number of hours without an operation. All state is
 * static: a System.Threading.Timer checks every 5 seconds, and when time is up it sets
 * lastOperatedTime to DateTime.MaxValue and pushes LogoutPage on the main thread. Checks do
 * nothing while IsLoggedOut is true, so it must be false before timing starts.
 */
using MelleLix.ZaikoSuite.Maui.Views.Login;

namespace MelleLix.ZaikoSuite.Maui;

/// <summary>
/// 自動ログアウト。最後の操作からシステム設定の時間（AutoLogoutTime、時間単位）が過ぎたら
/// ログアウト画面を開く。ページは表示時に SetAutoLogoutTimer を呼び、操作のたびに UpdateAutoLogoutTimer を呼ぶ。
/// </summary>
public static class AutoLogoutManager
{
    /// <summary>
    /// 確認の間隔（ミリ秒）
    /// </summary>
    private const int AUTO_LOGOUT_POLLING_INTERVAL = 5000;

    private static Timer autoLogoutTimer;

    private static View targetView;

    private static int logoutHours = 1;

    /// <summary>
    /// 最後に操作した日時（自動ログアウトした後は MaxValue）
    /// </summary>
    private static DateTime lastOperatedTime = DateTime.Now;

    /// <summary>
    /// 自動ログアウトしたか
    /// </summary>
    public static bool IsAutoLogOut
    {
        // MaxValue acts as the logged-out marker; setting false restarts timing from now.
        get => lastOperatedTime == DateTime.MaxValue;
        set => lastOperatedTime = value ? DateTime.MaxValue : DateTime.Now;
    }

    /// <summary>
    /// ログアウト済みか（ログイン画面で true、ログイン後に false）
    /// </summary>
    public static bool IsLoggedOut { get; set; } = true;

    /// <summary>
    /// 表示中のページの中身と、自動ログアウトまでの時間（時間単位）を設定し、確認を始める。
    /// </summary>
    public static void SetAutoLogoutTimer(View view, int hours)
    {
        targetView = view;
        logoutHours = hours;
        UpdateAutoLogoutTimer();
        // The timer is created only once; later calls replace only the view and hours.
        autoLogoutTimer ??= new Timer(CheckAutoLogoutTimer, null, AUTO_LOGOUT_POLLING_INTERVAL, AUTO_LOGOUT_POLLING_INTERVAL);
    }

    /// <summary>
    /// 操作があったので最後の操作日時を更新する（ログアウト後は更新しない）。
    /// </summary>
    public static void UpdateAutoLogoutTimer()
    {
        // After logout the time is left unchanged so MaxValue is kept.
        if (!IsLoggedOut && !IsAutoLogOut)
        {
            lastOperatedTime = DateTime.Now;
        }
    }

    private static void CheckAutoLogoutTimer(object state)
    {
        if (IsLoggedOut || IsAutoLogOut)
        {
            return;
        }

        // Example: with 2 hours, a gap of 2.1 hours logs out; with 36 hours, 36 / 24 = 1, so one
        // full day is enough.
        TimeSpan span = DateTime.Now - lastOperatedTime;
        // 24時間未満は時間、24時間以上は日で比べる
        if ((logoutHours < 24 && span.TotalHours >= logoutHours)
            || (logoutHours >= 24 && span.Days >= logoutHours / 24))
        {
            IsAutoLogOut = true;
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // If neither page is found, nothing is pushed, yet IsAutoLogOut stays true.
                var page = targetView?.Parent as Page ?? (Application.Current?.MainPage as Shell)?.CurrentPage;
                if (page != null)
                {
                    await page.Navigation.PushAsync(new LogoutPage(), false);
                }
            });
        }
    }
}
