using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// アカウントマスタ検索条件
    /// </summary>
    public class AccountMasterSearchCondition
    {
    }
}
