using System;

namespace MelleLix.ZaikoSuite.DataModel.Code
{
    /// <summary>
    /// ロケーションコード
    /// </summary>
    public class LocationCode : Code
    {
        /// <summary>
        /// 空のコードで初期化します。
        /// </summary>
        public LocationCode() { }

        /// <summary>
        /// 指定したコード値で初期化します。
        /// </summary>
        /// <param name="codeValue">コード値</param>
        public LocationCode(string codeValue) : base(codeValue) { }
    }
}
