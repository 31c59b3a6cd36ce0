using System;

namespace MelleLix.ZaikoSuite.DataModel.Setting
{
    /// <summary>
    /// 項目名の定義（利用者が変更した画面の項目名）
    /// </summary>
    public class DefinedItemName
    {
        /// <summary>
        /// 項目名を取得、または設定します。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 項目名を返します。項目名の一覧（ItemName）はこの文字列を表示に使います。
        /// </summary>
        public override string ToString()
        {
            return Name ?? "";
        }
    }
}
