/*
 * Stock status master with a display name and RGB display color, identified by a StockStatusCode.
 * The JSON-ignored Code override reads and writes that code.
 */
using System;
using Newtonsoft.Json;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    using MelleLix.ZaikoSuite.DataModel.Code;

    /// <summary>
    /// 在庫状態
    /// </summary>
    public class StockStatus : Master
    {
        /// <summary>
        /// 在庫状態コードを取得、または設定します。
        /// </summary>
        public StockStatusCode StockStatusCode { get; set; } = new StockStatusCode();

        /// <summary>
        /// コード（在庫状態コード）を取得、または設定します。
        /// </summary>
        [JsonIgnore]
        public override Code Code
        {
            // The getter returns the typed field, so the base ToString and CompareTo use the stock
            // status code value.
            get => StockStatusCode;
            // Keeps a StockStatusCode by reference, converts any other Code through its CodeValue,
            // and passes null through.
            set => StockStatusCode = value as StockStatusCode ?? (value == null ? null : new StockStatusCode(value.CodeValue));
        }

        /// <summary>
        /// 在庫状態名を取得、または設定します。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 表示色（赤、0〜255）を取得、または設定します。
        /// </summary>
        public int ColorR { get; set; }

        /// <summary>
        /// 表示色（緑、0〜255）を取得、または設定します。
        /// </summary>
        public int ColorG { get; set; }

        /// <summary>
        /// 表示色（青、0〜255）を取得、または設定します。
        /// </summary>
        public int ColorB { get; set; }
    }
}
