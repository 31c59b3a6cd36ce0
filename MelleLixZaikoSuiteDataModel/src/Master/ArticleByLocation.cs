using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// ロケーション別品目
    /// </summary>
    public class ArticleByLocation
    {
    }
}
