namespace MelleLix.ZaikoSuite.Maui.UIControls;

/// <summary>
/// 入力済みの値を表示する、編集できない一行の表示欄（ログイン画面の ID 表示など）。
/// </summary>
public class DisplayEntry : Entry
{
    /// <summary>
    /// 表示専用（編集不可）で作る
    /// </summary>
    public DisplayEntry()
    {
        IsReadOnly = true;
    }
}
