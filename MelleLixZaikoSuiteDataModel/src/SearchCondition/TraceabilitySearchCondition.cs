using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// トレーサビリティ検索条件
    /// </summary>
    public class TraceabilitySearchCondition
    {
    }
}
