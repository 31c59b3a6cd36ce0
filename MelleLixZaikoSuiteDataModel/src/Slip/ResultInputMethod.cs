using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 実績の入力方法
    /// </summary>
    public enum ResultInputMethod
    {
        /// <summary>
        /// モバイル（ハンディ）での入力
        /// </summary>
        Mobile = 0,
        /// <summary>
        /// 手動での読み込み
        /// </summary>
        Manual = 1
    }
}
