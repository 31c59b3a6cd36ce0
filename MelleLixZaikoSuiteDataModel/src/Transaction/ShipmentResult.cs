using System;

namespace MelleLix.ZaikoSuite.DataModel.Transaction
{
    /// <summary>
    /// 出荷実績
    /// </summary>
    public class ShipmentResult
    {
        /// <summary>
        /// 品名（改訂）を取得、または設定します。
        /// </summary>
        public string ArticleNameRev { get; set; }
    }
}
