/*
 * A popup holding only a running activity indicator that a tap outside cannot close; the caller
 * closes it with ClosePopUp, which starts CloseAsync without awaiting it.
 */
using CommunityToolkit.Maui.Views;

namespace MelleLix.ZaikoSuite.Maui.Views.UIControls;

/// <summary>
/// 処理中インジケーターだけのポップアップ。処理が終わったら ClosePopUp で閉じる。
/// </summary>
public class ProgressIndicatorPopup : Popup
{
    public ProgressIndicatorPopup()
    {
        Content = new ActivityIndicator { IsRunning = true };
        CanBeDismissedByTappingOutsideOfPopup = false;
    }

    /// <summary>
    /// ポップアップを閉じる
    /// </summary>
    public void ClosePopUp()
    {
        _ = CloseAsync();
    }
}
