/*
 * Supplier master identified by a SupplierCode; Code maps onto it and is excluded from JSON.
 */
using System;
using Newtonsoft.Json;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    using MelleLix.ZaikoSuite.DataModel.Code;

    /// <summary>
    /// 仕入先
    /// </summary>
    public class Supplier : Partner
    {
        /// <summary>
        /// 仕入先コードを取得、または設定します。
        /// </summary>
        public SupplierCode SupplierCode { get; set; } = new SupplierCode();

        /// <summary>
        /// コード（仕入先コード）を取得、または設定します。
        /// </summary>
        [JsonIgnore]
        public override Code Code
        {
            get => SupplierCode;
            // Reuses a SupplierCode instance, wraps another Code's CodeValue in a new
            // SupplierCode, or stores null.
            set => SupplierCode = value as SupplierCode ?? (value == null ? null : new SupplierCode(value.CodeValue));
        }
    }
}
