using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// 取引先（仕入先・得意先・届け先の基底）
    /// </summary>
    public class Partner : Master
    {
        /// <summary>
        /// 名称1を取得、または設定します。
        /// </summary>
        public string Name1 { get; set; } = "";

        /// <summary>
        /// 略称（なければ名称）を取得、または設定します。
        /// </summary>
        public string ShortNameOrCombinedName { get; set; } = "";
    }
}
