using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// 品目分類マスタ検索条件
    /// </summary>
    public class ArticleCategoryMasterSearchCondition
    {
    }
}
