using System;

namespace MelleLix.ZaikoSuite.DataModel.Setting
{
    /// <summary>
    /// ハンディのロケーション初期値
    /// </summary>
    public enum HT_LocationDefault
    {
        /// <summary>
        /// 初期値なし（都度入力）
        /// </summary>
        None = 0,
        /// <summary>
        /// 前回入力したロケーションを引き継ぐ
        /// </summary>
        ContinuedEntry = 1
    }
}
