/*
 * Holds the login page's step enumeration and a static checker for app updates. Check reads the
 * date of the last shown update notice from Preferences and passes it with the executing assembly
 * to ZSAPIAccess.CheckAppVersion. It then plays a beep matching the result and hands a title and
 * message to one of two caller-supplied callbacks. A static flag blocks overlapping calls.
 */
using MelleLix.ZaikoSuite.DataModel.Management;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using System.Reflection;

namespace MelleLix.ZaikoSuite.Maui.Views.Login;

public partial class LoginPage : ContentPage, IBasePage
{
    /// <summary>
    /// Steps of the login flow, from group ID input to login confirmation.
    /// </summary>
    enum PageStatus
    {
        GroupIdInput,
        AccountIdInput,
        PasswordInput,
        LoginConfirm
    }
}

public class AppVersionChecker
{
    /// <summary>
    /// Set while Check runs and cleared in its finally block, so a call made during another returns
    /// at once without invoking either callback.
    /// </summary>
    private static bool isChecking { get; set; }

    public static void Check(
        Action<string, string> okProcess,
        Action<string, string> ngProcess)
    {
        var vmodel = CommonViewModel.Instance;

        var title = "";
        var message = "";
        AppVersionThreshold version = null;
        var result = 0;

        if (isChecking)
            return;

        isChecking = true;

        try
        {
            DateTime lastNoticedDate = DateTime.MinValue; // 初期値として未設定（0001/1/1）をセット

            // 最後にチェックした日付が保存されているか確認
            string lastNoticedDateString = Preferences.Get("lastNoticedDate", "");

            // 日付の変換(保存されていない場合未設定（0001/1/1）のまま)
            if (!string.IsNullOrEmpty(lastNoticedDateString))
            {
                // On a parse failure TryParse sets lastNoticedDate to DateTime.MinValue, the same
                // as never having shown a notice.
                DateTime.TryParse(lastNoticedDateString, out lastNoticedDate);
            }

            // バージョンのチェック
            try
            {
                // Exceptions here are swallowed, leaving result at 0 so the switch takes the OK
                // branch.
                result = ZSAPIAccess.CheckAppVersion(
                    vmodel.LoginStatus,
                    Assembly.GetExecutingAssembly(),
                    ref title,
                    ref message,
                    ref version,
                    lastNoticedDate,
                    false);
            }
            catch (Exception ex)
            {
            }

            // 戻り値 0:OK 1:エラー 2:要更新
            switch (result)
            {
                case 0:
                    if (title != "")
                        // ビーブ音をならす
                        vmodel.BeepOK();
                    break;
                case 1:
                    // ビーブ音をならす
                    vmodel.BeepNG();
                    break;
                case 2:
                    // ビーブ音をならす
                    vmodel.BeepInspectionError();
                    break;
            }

            // A non-empty title means a notice is shown: today's date is saved for the next check,
            // result 2 goes to ngProcess and any other result to okProcess.
            if (title != "")
            {
                // 日付を取得して保存
                var nowDate = AzureEnv.Today;
                Preferences.Set("lastNoticedDate", nowDate.ToString());

                message = message + "最新バージョン(" + ZSAPIAccess.FormatVersion(ZSAPIAccess.ParseVersion(version.最新バージョン)) + ")にアップデートしてください。";

                if (result == 2)
                    ngProcess(title, message);
                else
                    okProcess(title, message);
            }
            else
                okProcess("", "");

            return;
        }
        catch(Exception ex)
        {
            throw;
        }
        finally
        {
            // Runs even when the exception is rethrown, so later checks are not blocked.
            isChecking = false;
        }
    }
}
