namespace MelleLix.ZaikoSuite.Maui.UIControls;

/// <summary>
/// 入力済みの値を灰色の枠で表示する、編集できない表示欄（*DisplayLabel）。
/// PlatformService.SetUnfocusableEntry に InputView として渡される。
/// </summary>
public class GrayDisplayEditor : Editor
{
    /// <summary>
    /// 表示専用（編集不可）で作る
    /// </summary>
    public GrayDisplayEditor()
    {
        IsReadOnly = true;
        AutoSize = EditorAutoSizeOption.TextChanges;
    }
}
