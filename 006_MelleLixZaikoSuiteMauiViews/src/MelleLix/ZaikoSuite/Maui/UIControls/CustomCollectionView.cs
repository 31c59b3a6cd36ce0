namespace MelleLix.ZaikoSuite.Maui.UIControls;

/// <summary>
/// 一覧（明細リスト）。キー操作などで注目行が移ったことを ItemFocusChanged で知らせる。
/// Android では MauiCustomCollectionViewRenderer がスクロールバーを重ねて描く。
/// </summary>
public class CustomCollectionView : CollectionView, IDisposable
{
    /// <summary>
    /// 注目行の移動の通知内容
    /// </summary>
    public class FocusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 移動先の行（なければ -1）
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// フォーカスを得たか
        /// </summary>
        public bool HasFocus { get; }

        public FocusChangedEventArgs(int index, bool hasFocus)
        {
            Index = index;
            HasFocus = hasFocus;
        }
    }

    /// <summary>
    /// 注目行が移ったときに発生する
    /// </summary>
    public event EventHandler<FocusChangedEventArgs> ItemFocusChanged;

    /// <summary>
    /// 注目行が移ったことを知らせる
    /// </summary>
    public void OnItemFocusChanged(int index, bool hasFocus)
    {
        ItemFocusChanged?.Invoke(this, new FocusChangedEventArgs(index, hasFocus));
    }

    /// <summary>
    /// 一覧の中身とイベントの登録を外す
    /// </summary>
    public void Dispose()
    {
        ItemFocusChanged = null;
        ItemsSource = null;
    }
}
