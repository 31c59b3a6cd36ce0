using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// 得意先マスタ検索条件
    /// </summary>
    public class CustomerMasterSearchCondition
    {
        /// <summary>
        /// 検索結果の並び順
        /// </summary>
        public enum OrderType
        {
        }

        /// <summary>
        /// 最大取得件数を取得、または設定します。
        /// </summary>
        public int MaxRecordCount { get; set; }

        /// <summary>
        /// 得意先名を取得、または設定します。
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 得意先名の一致方法を取得、または設定します。
        /// </summary>
        public InputWordType CustomerNameWordType { get; set; }
    }
}
