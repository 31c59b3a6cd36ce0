using System;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    /// <summary>
    /// コードの種別
    /// </summary>
    public class CodeType
    {
        /// <summary>
        /// ロットなどの読み取りバーコードの種別
        /// </summary>
        public enum BarType
        {
            /// <summary>
            /// 品目バーコードに続けて読み取ったロット
            /// </summary>
            LOT_CONTINUED = 1
        }
    }
}
