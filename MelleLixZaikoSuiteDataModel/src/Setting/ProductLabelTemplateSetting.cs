using System;

namespace MelleLix.ZaikoSuite.DataModel.Setting
{
    /// <summary>
    /// 商品ラベルのテンプレート設定
    /// </summary>
    public class ProductLabelTemplateSetting
    {
        /// <summary>
        /// テンプレートのキー割当を取得、または設定します。
        /// </summary>
        public int KeyAssignment { get; set; }

        /// <summary>
        /// レイアウト名を取得、または設定します。
        /// </summary>
        public string LayoutName { get; set; }

        /// <summary>
        /// キー割当とレイアウト名を取得、または設定します。
        /// </summary>
        public string KeyAndLayoutName { get; set; }

        /// <summary>
        /// 表示項目の種別を取得、または設定します。
        /// </summary>
        public int DisplayItemType { get; set; }

        /// <summary>
        /// レイアウトアイコンの種別を取得、または設定します。
        /// </summary>
        public int LayoutIconType { get; set; }
    }
}
