/*
 * A lazily created shared writer that sends each line to System.Diagnostics.Trace, tagged with a
 * category.
 */
using System.Diagnostics;

namespace MelleLix.ZaikoSuite.Framework.Logging
{
    /// <summary>
    /// トレースログ出力のシングルトンクラス
    /// </summary>
    public class TraceLogWriter
    {
        private static TraceLogWriter instance;

        /// <summary>
        /// トレースログ出力の共有オブジェクトを返します。
        /// </summary>
        public static TraceLogWriter Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TraceLogWriter();
                }
                return instance;
            }
        }

        /// <summary>
        /// アプリケーション分類のログを1行出力します。
        /// </summary>
        public void WriteLine(string log)
        {
            // The category is the enum member's name as text, so trace listeners receive
            // "Application" as the category string.
            Trace.WriteLine(log, TraceLogCategory.Application.ToString());
        }
    }
}
