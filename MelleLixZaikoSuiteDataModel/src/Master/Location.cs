/*
 * Location master identified by a LocationCode and linked to a Warehouse and a Zone. The
 * JSON-ignored Code override maps onto LocationCode, so only the typed field is serialized.
 */
using System;
using Newtonsoft.Json;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    using MelleLix.ZaikoSuite.DataModel.Code;

    /// <summary>
    /// ロケーション
    /// </summary>
    public class Location : Master
    {
        /// <summary>
        /// ロケーションコードを取得、または設定します。
        /// </summary>
        public LocationCode LocationCode { get; set; } = new LocationCode();

        /// <summary>
        /// コード（ロケーションコード）を取得、または設定します。
        /// </summary>
        [JsonIgnore]
        public override Code Code
        {
            get => LocationCode;
            // A LocationCode is kept by reference, other Code types get a new LocationCode built
            // from their CodeValue, and null stays null.
            set => LocationCode = value as LocationCode ?? (value == null ? null : new LocationCode(value.CodeValue));
        }

        /// <summary>
        /// 倉庫を取得、または設定します。
        /// </summary>
        public Warehouse Warehouse { get; set; } = new Warehouse();

        /// <summary>
        /// ゾーンを取得、または設定します。
        /// </summary>
        public Zone Zone { get; set; } = new Zone();

        /// <summary>
        /// 預り品ロケーションかどうかを取得、または設定します。
        /// </summary>
        public bool IsConsignment { get; set; }
    }
}
