using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// 理由マスタ検索条件
    /// </summary>
    public class ReasonMasterSearchCondition
    {
    }
}
