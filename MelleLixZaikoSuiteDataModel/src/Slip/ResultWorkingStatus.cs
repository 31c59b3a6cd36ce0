using System;

namespace MelleLix.ZaikoSuite.DataModel.Slip
{
    /// <summary>
    /// 作業状態
    /// </summary>
    public enum ResultWorkingStatus
    {
        /// <summary>
        /// 未設定
        /// </summary>
        None = 0,
        /// <summary>
        /// 未完了（指示状態）
        /// </summary>
        Incomplete = 1,
        /// <summary>
        /// 検品中（作業中）
        /// </summary>
        Inspecting = 2,
        /// <summary>
        /// 完了
        /// </summary>
        Completed = 3
    }
}
