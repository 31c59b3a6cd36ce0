using System;

namespace MelleLix.ZaikoSuite.DataModel.Stock
{
    /// <summary>
    /// 在庫計上の明細
    /// </summary>
    public class ResultDetail
    {
    }
}
