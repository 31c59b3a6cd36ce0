using System;

namespace MelleLix.ZaikoSuite.DataModel.Setting
{
    using MelleLix.ZaikoSuite.DataModel.Code;

    /// <summary>
    /// 検品開始時に入力するキー
    /// </summary>
    public enum InspectionStartKey
    {
        /// <summary>
        /// 伝票番号
        /// </summary>
        SlipNo = 0,
        /// <summary>
        /// 元伝票番号
        /// </summary>
        OriginalNo = 1
    }
}
