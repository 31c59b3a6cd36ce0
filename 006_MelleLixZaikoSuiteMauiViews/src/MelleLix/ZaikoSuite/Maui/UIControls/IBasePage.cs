using MelleLix.ZaikoSuite.Maui.Common;

namespace MelleLix.ZaikoSuite.Maui.UIControls
{
    /// <summary>
    /// Implemented by pages so shared scanner handling can reach the active field and target
    /// without knowing the concrete page.
    /// </summary>
    public interface IBasePage
    {
        /// <summary>
        /// ページ状態を更新し、フッターメニュー等の表示状態を調整する
        /// </summary>
        /// <param name="element"></param>
        void PageStatusUpdate(string element = "");

        /// <summary>
        /// 現在有効なEntryフィールドを返却
        /// （スキャン目標値指示時に使用）
        /// </summary>
        /// <returns></returns>
        InputView GetCurrentEntry();

        /// <summary>
        /// スキャナー文字入力対象項目を返却
        /// </summary>
        /// <returns></returns>
        ScannerTargetItem GetScannerTargetItem();
    }
}
