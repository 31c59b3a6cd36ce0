using System;

namespace MelleLix.ZaikoSuite.DataModel.Stock
{
    /// <summary>
    /// 在庫マイナスチェックの結果
    /// </summary>
    public class CheckStockMinusResult
    {
    }
}
