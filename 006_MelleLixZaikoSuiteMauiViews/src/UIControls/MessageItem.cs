/*
 * Plain mutable data holder pairing a title string with message text.
 */
namespace MelleLix.ZaikoSuite.Maui.Views.UIControls
{
    public class MessageItem
    {
        public string Title { get; set; }
        public string Message { get; set; }
    }
}
