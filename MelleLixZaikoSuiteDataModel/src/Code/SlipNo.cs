using System;
using Newtonsoft.Json;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// 伝票番号
    /// </summary>
    public class SlipNo : Code
    {
        /// <summary>
        /// 空の伝票番号で初期化します。
        /// </summary>
        public SlipNo() { }

        /// <summary>
        /// 指定した伝票番号で初期化します。
        /// </summary>
        /// <param name="codeValue">伝票番号</param>
        public SlipNo(string codeValue) : base(codeValue) { }

        /// <summary>
        /// 伝票番号を数値で取得します。数値でない場合は0を返します。
        /// </summary>
        [JsonIgnore]
        public long CodeLongValue
        {
            get
            {
                long value;
                return long.TryParse(CodeValue, out value) ? value : 0;
            }
        }
    }
}
