// 在庫スイートのクラウドサーバーの代役(ZaikoSuiteServer)：単独起動用。`dotnet run --project stubs/ZaikoSuiteServer [ポート]`
using System;

namespace MelleLix.ZaikoSuite.Server
{
    /// <summary>
    /// 起動クラス
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 既定の待ち受けポート
        /// </summary>
        public const int DEFAULT_PORT = 44300;

        /// <summary>
        /// サーバーを起動し、Ctrl+C(SIGTERM)まで待ち受けます。引数でポートを指定できます。
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DEFAULT_PORT;
            ZaikoSuiteServer.Start(port);
            Console.WriteLine("ZaikoSuiteServer: https://" + ZaikoSuiteServer.Address + "/ZSWCFServiceRest.svc/ で待ち受け中です。");
            Console.WriteLine("アプリのサーバー設定に " + ZaikoSuiteServer.Address + " を指定してください(Ctrl+C で終了)。");

            ZaikoSuiteServer.WaitForShutdown();
            ZaikoSuiteServer.Stop();
        }
    }
}
