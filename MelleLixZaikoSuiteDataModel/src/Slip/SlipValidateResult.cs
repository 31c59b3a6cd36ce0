using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 伝票検証結果
    /// </summary>
    public class SlipValidateResult
    {
        /// <summary>
        /// 検証結果の状態を取得、または設定します。
        /// </summary>
        public SlipValidateResultStatus Status { get; set; }

        /// <summary>
        /// 対象の明細番号を取得、または設定します。
        /// </summary>
        public int DetaiNo { get; set; }

        /// <summary>
        /// 検証結果の内容を取得、または設定します。
        /// </summary>
        public string Detail { get; set; } = "";
    }
}
