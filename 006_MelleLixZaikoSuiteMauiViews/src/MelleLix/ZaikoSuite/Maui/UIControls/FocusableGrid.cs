namespace MelleLix.ZaikoSuite.Maui.UIControls;

/// <summary>
/// フォーカスを受け取れるグリッド（Android では MauiCustomGridRenderer が描く）。
/// </summary>
public class FocusableGrid : Grid
{
}
