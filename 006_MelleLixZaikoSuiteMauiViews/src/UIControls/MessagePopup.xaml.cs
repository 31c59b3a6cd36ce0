/*
 * Shows a modal popup with a title and a message, plus either a single OK button or an
 * accept/cancel pair, depending on which constructor is used. Tapping outside cannot close it, so
 * the popup ends only through a button. Only the accept button closes it with true.
 */
using CommunityToolkit.Maui.Views;

namespace MelleLix.ZaikoSuite.Maui.Views.UIControls;

public partial class MessagePopup : Popup
{
    public MessagePopup(string title, string message)
    {
        InitializeComponent();

        TitleLabel.Text = title;
        MessageLabel.Text = message;

        // This form hides the accept/cancel pair and keeps only OK.
        AcceptOrCancelStackLayout.IsVisible = false;
        OkButton.IsVisible = true;
        CanBeDismissedByTappingOutsideOfPopup = false;
    }

	public MessagePopup(string title, string message, string accept, string cancel)
	{
		InitializeComponent();

		TitleLabel.Text = title;
		MessageLabel.Text = message;

        AcceptButton.Text = accept;
        CancelButton.Text = cancel;

		// The reverse of the one-button form: the pair is shown and OK is hidden.
		AcceptOrCancelStackLayout.IsVisible = true;
		OkButton.IsVisible = false;
        CanBeDismissedByTappingOutsideOfPopup = false;
	}

    /// <summary>
    /// OK reports false, just like cancel, so a caller cannot tell an acknowledged message from a
    /// declined one.
    /// </summary>
    private void OnOKButtonClicked(
        object sender, 
        EventArgs e
        )
    {
        // レスポンスに false を設定して閉じる
        CloseAsync(
            result: false
            );
    }

    private void OnCancelButtonClicked(
        object sender,
        EventArgs e
        )
    {
        // レスポンスに false を設定して閉じる
        CloseAsync(
            result: false
            );
    }

    private void OnAcceptButtonClicked(
        object sender,
        EventArgs e
        )
    {
        // レスポンスに true を設定して閉じる
        CloseAsync(
            result: true
            );
    }
}
