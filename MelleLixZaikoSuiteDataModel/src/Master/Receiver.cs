using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// 届け先
    /// </summary>
    public class Receiver : Partner
    {
        /// <summary>
        /// 届け先の得意先を取得、または設定します。
        /// </summary>
        public Customer Customer { get; set; } = new Customer();
    }
}
