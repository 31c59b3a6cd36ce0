using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// セット品目マスタ検索条件
    /// </summary>
    public class SetItemMasterSearchCondition
    {
    }
}
