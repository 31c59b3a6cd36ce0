using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    /// <summary>
    /// 仕入先マスタ検索条件
    /// </summary>
    public class SupplierMasterSearchCondition
    {
        /// <summary>
        /// 最大取得件数を取得、または設定します。
        /// </summary>
        public int MaxRecordCount { get; set; }

        /// <summary>
        /// 仕入先名を取得、または設定します。
        /// </summary>
        public string SupplierName { get; set; }

        /// <summary>
        /// 仕入先名の一致方法を取得、または設定します。
        /// </summary>
        public InputWordType SupplierNameWordType { get; set; }
    }
}
