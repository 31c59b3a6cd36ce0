using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// 移動伝票検索条件
    /// </summary>
    public class TransferSlipSearchCondition
    {
    }
}
