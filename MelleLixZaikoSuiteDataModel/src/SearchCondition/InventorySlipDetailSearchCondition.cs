using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// 棚卸明細検索条件
    /// </summary>
    public class InventorySlipDetailSearchCondition
    {
    }
}
