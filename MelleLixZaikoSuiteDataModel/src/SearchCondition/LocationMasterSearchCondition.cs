using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// ロケーションマスタ検索条件
    /// </summary>
    public class LocationMasterSearchCondition
    {
    }
}
