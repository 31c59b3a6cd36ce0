using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Master;
    using MelleLix.ZaikoSuite.DataModel.Slip;

    /// <summary>
    /// 棚卸検索条件
    /// </summary>
    public class InventorySearchCondition
    {
        /// <summary>
        /// 棚卸状態を取得、または設定します。
        /// </summary>
        public InventoryState? State { get; set; }

        /// <summary>
        /// 倉庫を取得、または設定します。
        /// </summary>
        public Warehouse Warehouse { get; set; }
    }
}
