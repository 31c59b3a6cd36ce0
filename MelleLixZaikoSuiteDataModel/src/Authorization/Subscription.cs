using System;

namespace MelleLix.ZaikoSuite.DataModel.Authorization
{
    /// <summary>
    /// 契約（サブスクリプション）情報
    /// </summary>
    public class Subscription
    {
        /// <summary>
        /// 契約IDを取得、または設定します。
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 荷主オプションが有効かどうかを取得、または設定します。
        /// </summary>
        public bool IsNinushiOptionValid { get; set; }

        /// <summary>
        /// 同時利用端末ライセンス数を取得、または設定します。
        /// </summary>
        public int MultiDeviceLicenseCount { get; set; }

        /// <summary>
        /// 荷主名を取得、または設定します。
        /// </summary>
        public string NinushiName { get; set; }

        /// <summary>
        /// 荷主を表す文字列を取得、または設定します。
        /// </summary>
        public string NinushiString { get; set; }

        /// <summary>
        /// サービス製品名を取得、または設定します。
        /// </summary>
        public string ServiceProduct { get; set; }

        /// <summary>
        /// 倉庫会社名を取得、または設定します。
        /// </summary>
        public string WarehouseCompanyName { get; set; }
    }
}
