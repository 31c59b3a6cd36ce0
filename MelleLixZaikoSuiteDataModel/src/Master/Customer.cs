/*
 * Customer master identified by a typed CustomerCode, which the base Code property reads and
 * writes.
 */
using System;
using Newtonsoft.Json;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    using MelleLix.ZaikoSuite.DataModel.Code;

    /// <summary>
    /// 得意先
    /// </summary>
    public class Customer : Partner
    {
        /// <summary>
        /// 得意先コードを取得、または設定します。
        /// </summary>
        public CustomerCode CustomerCode { get; set; } = new CustomerCode();

        /// <summary>
        /// コード（得意先コード）を取得、または設定します。
        /// </summary>
        [JsonIgnore]
        public override Code Code
        {
            get => CustomerCode;
            // A CustomerCode is stored as the same reference, any other Code type is copied by
            // CodeValue into a new CustomerCode, and null clears the field.
            set => CustomerCode = value as CustomerCode ?? (value == null ? null : new CustomerCode(value.CodeValue));
        }
    }
}
