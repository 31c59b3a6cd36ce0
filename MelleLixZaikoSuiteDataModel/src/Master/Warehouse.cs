/*
 * Warehouse master holding its name, location and lot usage flags, and negative-stock warning
 * handling. It also holds an optional linked warehouse that registers arrivals along with
 * shipments. Its Code override maps to WarehouseCode, and display prefers the name over the code.
 */
using System;
using Newtonsoft.Json;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Common;

    /// <summary>
    /// 倉庫
    /// </summary>
    public class Warehouse : Master
    {
        /// <summary>
        /// 倉庫コードを取得、または設定します。
        /// </summary>
        public WarehouseCode WarehouseCode { get; set; } = new WarehouseCode();

        /// <summary>
        /// コード（倉庫コード）を取得、または設定します。
        /// </summary>
        [JsonIgnore]
        public override Code Code
        {
            get => WarehouseCode;
            // A WarehouseCode keeps its reference, another Code becomes a new WarehouseCode from
            // its CodeValue, and null clears it.
            set => WarehouseCode = value as WarehouseCode ?? (value == null ? null : new WarehouseCode(value.CodeValue));
        }

        /// <summary>
        /// 倉庫名を取得、または設定します。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 表示用に倉庫名を返します。倉庫名がなければ倉庫コードを返します。
        /// </summary>
        public override string ToString()
        {
            // A null or empty Name falls back to Master.ToString, so a warehouse with code W01 and
            // no name displays as W01, and one with neither shows an empty string.
            return string.IsNullOrEmpty(Name) ? base.ToString() : Name;
        }

        /// <summary>
        /// 出荷と同時に入荷を計上する倉庫を取得、または設定します。
        /// </summary>
        public Warehouse ConcurrentRegisterWarehouse { get; set; }

        /// <summary>
        /// ロケーションを使用するかどうかを取得、または設定します。
        /// </summary>
        public UseFlag UseLocation { get; set; }

        /// <summary>
        /// ロットを使用するかどうかを取得、または設定します。
        /// </summary>
        public UseFlag UseLot { get; set; }

        /// <summary>
        /// 在庫マイナス時の警告の扱いを取得、または設定します。
        /// </summary>
        public StockMinusWarningType NoStockMinusWarning { get; set; }
    }
}
