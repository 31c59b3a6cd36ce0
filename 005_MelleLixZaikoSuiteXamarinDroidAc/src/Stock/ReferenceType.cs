namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock
{
    /// <summary>
    /// 在庫参照（明細）検索の用途
    /// </summary>
    public enum ReferenceType
    {
        /// <summary>在庫参照</summary>
        Normal,

        /// <summary>在庫状態変更(在庫を選んで状態変更へ進む)</summary>
        General,
    }
}
