using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// 倉庫マスタ検索条件
    /// </summary>
    public class WarehouseMasterSearchCondition
    {
    }
}
