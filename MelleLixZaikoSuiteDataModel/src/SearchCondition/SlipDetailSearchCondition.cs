using System;

namespace MelleLix.ZaikoSuite.DataModel.SearchCondition
{
    using MelleLix.ZaikoSuite.DataModel.Code;

    /// <summary>
    /// 伝票明細検索条件
    /// </summary>
    public class SlipDetailSearchCondition
    {
        /// <summary>
        /// 伝票番号を取得、または設定します。
        /// </summary>
        public string SlipNo { get; set; }

        /// <summary>
        /// 品目のキーコード（バーコード等）を取得、または設定します。
        /// </summary>
        public string KeyCode { get; set; }

        /// <summary>
        /// ロット1を取得、または設定します。
        /// </summary>
        public string Lot1 { get; set; }

        /// <summary>
        /// ロット2を取得、または設定します。
        /// </summary>
        public string Lot2 { get; set; }

        /// <summary>
        /// ロケーションコードを取得、または設定します。
        /// </summary>
        public string LocationCode { get; set; }

        /// <summary>
        /// 在庫状態コードを取得、または設定します。
        /// </summary>
        public string StockStatusCode { get; set; }
    }
}
