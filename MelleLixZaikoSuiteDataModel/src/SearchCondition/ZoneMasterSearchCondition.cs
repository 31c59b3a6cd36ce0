using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// ゾーンマスタ検索条件
    /// </summary>
    public class ZoneMasterSearchCondition
    {
    }
}
