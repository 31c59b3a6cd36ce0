using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// 理由
    /// </summary>
    public class Reason : Master
    {
        /// <summary>
        /// 理由名を取得、または設定します。
        /// </summary>
        public string Name { get; set; }
    }
}
