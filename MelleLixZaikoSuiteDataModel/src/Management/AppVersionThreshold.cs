using System;

namespace MelleLix.ZaikoSuite.DataModel.Management
{
    /// <summary>
    /// アプリバージョンのしきい値
    /// </summary>
    public class AppVersionThreshold
    {
        /// <summary>
        /// これより古いと利用できないバージョンを取得、または設定します。
        /// </summary>
        public string エラーバージョン { get; set; }

        /// <summary>
        /// これより古いと警告するバージョンを取得、または設定します。
        /// </summary>
        public string 警告バージョン { get; set; }

        /// <summary>
        /// これより古いと更新を通知するバージョンを取得、または設定します。
        /// </summary>
        public string 通知バージョン { get; set; }

        /// <summary>
        /// 最新バージョンを取得、または設定します。
        /// </summary>
        public string 最新バージョン { get; set; }
    }
}
