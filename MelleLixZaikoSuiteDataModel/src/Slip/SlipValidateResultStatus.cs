using System.Collections.Generic;
using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 伝票検証結果の状態
    /// </summary>
    public enum SlipValidateResultStatus
    {
        /// <summary>
        /// エラー
        /// </summary>
        Error = 1
    }
}
