using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// 品目分類
    /// </summary>
    public class ArticleCategory : Master
    {
    }
}
