namespace MelleLix.ZaikoSuite.Maui.UIControls;

/// <summary>
/// 設定値などを表示する、編集できない複数行の表示欄。
/// </summary>
public class DisplayEditor : Editor
{
    /// <summary>
    /// 表示専用（編集不可）で作る
    /// </summary>
    public DisplayEditor()
    {
        IsReadOnly = true;
        AutoSize = EditorAutoSizeOption.TextChanges;
    }
}
