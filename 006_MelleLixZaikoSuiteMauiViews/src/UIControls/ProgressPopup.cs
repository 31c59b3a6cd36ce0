/*
 * A popup that shows a title above a running indicator and a message line, and a tap outside
 * cannot close it. TitleLabel and MessageLabel are exposed so callers can change the text while
 * the popup is open.
 */
using CommunityToolkit.Maui.Views;

namespace MelleLix.ZaikoSuite.Maui.Views.UIControls;

/// <summary>
/// 処理中ポップアップ（タイトル、メッセージ、くるくる）。処理が終わったら ClosePopUp で閉じる。
/// </summary>
public class ProgressPopup : Popup
{
    /// <summary>
    /// タイトル
    /// </summary>
    public Label TitleLabel { get; }

    /// <summary>
    /// メッセージ
    /// </summary>
    public Label MessageLabel { get; }

    public ProgressPopup(string title, string message)
    {
        TitleLabel = new Label { Text = title, FontSize = 20 };
        MessageLabel = new Label { Text = message, FontSize = 16 };
        Content = new VerticalStackLayout
        {
            Padding = 20,
            BackgroundColor = Colors.White,
            Children =
            {
                TitleLabel,
                new HorizontalStackLayout
                {
                    Children = { new ActivityIndicator { IsRunning = true }, MessageLabel }
                }
            }
        };
        // 処理が終わるまで外側のタップでは閉じない
        CanBeDismissedByTappingOutsideOfPopup = false;
    }

    /// <summary>
    /// ポップアップを閉じる
    /// </summary>
    public void ClosePopUp()
    {
        // CloseAsync is started and discarded, so this returns before the popup has finished
        // closing.
        _ = CloseAsync();
    }
}
