using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 伝票検証結果の状態
    /// </summary>
    public enum SlipValidateResultStatus
    {
        /// <summary>
        /// 警告（利用者の確認で登録できる）
        /// </summary>
        Warning = 0,
        /// <summary>
        /// エラー（登録できない）
        /// </summary>
        Error = 1
    }
}
