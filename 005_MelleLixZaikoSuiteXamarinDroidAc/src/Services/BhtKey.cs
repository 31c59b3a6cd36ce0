using Android.Views;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Services
{
    /// <summary>
    /// ハンディターミナル（BHT）のキー判定
    /// </summary>
    public static class BhtKey
    {
        /// <summary>
        /// ENTキーが押されたイベントか
        /// </summary>
        /// <param name="e">キーイベント（IMEのアクションでは null）</param>
        /// <returns>ENTキーの押下なら true。離したときや null は false。</returns>
        public static bool IsENTKeyEvent(this KeyEvent e)
        {
            return e != null && e.KeyCode == Keycode.Enter && e.Action == KeyEventActions.Down;
        }
    }
}
