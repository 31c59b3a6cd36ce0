/*
 * A plain row for the stock detail list: each property is either a display value or a visibility
 * or colour setting filled in by whoever builds the row, and the class holds no logic of its own.
 */
namespace MelleLix.ZaikoSuite.Maui.Views.Stock
{
    /// <summary>
    /// 在庫参照（詳細）の一行。一覧の行テンプレートが名前でバインドする表示値を持つ。
    /// </summary>
    public class StockDetailItem
    {
        public int Index { set; get; }
        public string Warehouse { set; get; }
        public bool WarehouseVisible { set; get; }
        public bool ArticleInfoVisible { set; get; }
        public ImageSource ArticleImage { set; get; }
        public bool ArticleImageVisible { set; get; }
        public string KeyCode { set; get; }
        public string ArticleCode { set; get; }
        public bool ArticleCodeVisible { set; get; }
        public string ArticleName { set; get; }
        public int ArticleNameMaxLines { set; get; }
        public string Lot1 { set; get; }
        /// <summary>
        /// Unlike the other visibility flags, which default to false, both lot flags start true, so
        /// a row shows its lots unless the builder hides them.
        /// </summary>
        public bool Lot1Visible { set; get; } = true;
        public string Lot2 { set; get; }
        public bool Lot2Visible { set; get; } = true;
        public string Location { set; get; }
        /// <summary>
        /// The two background colours stay null unless they are set.
        /// </summary>
        public Color LocationBackGround { set; get; }
        public string StockStatus { set; get; }
        public bool StockStatusVisible { set; get; }
        public Color StockStatusBackGround { set; get; }
        public string ExistingQuantity { set; get; }
        public bool ExistingQuantityVisible { set; get; }
        public string UnreservedQuantity { set; get; }
        public bool UnreservedQuantityVisible { set; get; }
        public string Unit { set; get; }
        public bool UnitVisible { set; get; }
        /// <summary>行が一覧に表示されたか（一行目を選ぶ前に待ち合わせる）</summary>
        public bool TopRowFocus { set; get; }
    }
}
