using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 棚卸状態
    /// </summary>
    public enum InventoryState
    {
        /// <summary>
        /// 棚卸中
        /// </summary>
        Wip = 0
    }
}
