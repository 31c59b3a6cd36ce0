// 在庫スイートのクラウドサーバー(REST サービス ZSWCFServiceRest.svc)の代役。
// 127.0.0.1 上で HTTPS を待ち受け、POST /ZSWCFServiceRest.svc/{API名} をアプリが呼ぶ API の処理へ振り分ける。
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace MelleLix.ZaikoSuite.Server
{
    /// <summary>
    /// サーバー代役の起動・停止
    /// </summary>
    public static class ZaikoSuiteServer
    {
        /// <summary>
        /// データファイル名(実行ファイルと同じフォルダ)
        /// </summary>
        public const string DATA_FILE = "ZaikoSuiteServerData.json";

        private static readonly object syncRoot = new object();
        private static WebApplication app;
        private static int startCount;

        /// <summary>
        /// 稼働中のサーバーが持つデータを取得します。
        /// </summary>
        public static ServerData Data { get; private set; }

        /// <summary>
        /// 稼働中のサーバーの待ち受けポートを取得します。
        /// </summary>
        public static int Port { get; private set; }

        /// <summary>
        /// アプリのサーバー設定(SetWcfUrl)に渡すアドレスを取得します。
        /// </summary>
        public static string Address => "127.0.0.1:" + Port;

        /// <summary>
        /// データファイルから初期データを読み込み、127.0.0.1 の指定ポートで待ち受けを開始します。
        /// 起動済みの時は、そのサーバーを共有してポートを返します。
        /// </summary>
        /// <param name="port">ポート番号(0 は空きポート)</param>
        /// <returns>待ち受けポート</returns>
        public static int Start(int port)
        {
            lock (syncRoot)
            {
                if (app != null)
                {
                    // 起動済みのサーバーを共有する(停止は Start と同じ回数の Stop で行う)
                    if (port != 0 && port != Port)
                        throw new InvalidOperationException("サーバーは別のポートで起動済みです。：" + Port);
                    startCount++;
                    return Port;
                }

                string folder = AppContext.BaseDirectory;
                Data = ServerData.Load(Path.Combine(folder, DATA_FILE));
                var dispatcher = new ApiDispatcher(Data);
                var certificate = ServerCertificate.Create(folder);

                var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = folder });
                builder.Logging.ClearProviders();
                builder.WebHost.ConfigureKestrel(options =>
                    options.Listen(IPAddress.Loopback, port, listen => listen.UseHttps(certificate)));

                var webApp = builder.Build();
                webApp.MapPost("/ZSWCFServiceRest.svc/{apiName}", async (HttpContext context, string apiName) =>
                {
                    string body;
                    using (var reader = new StreamReader(context.Request.Body, Encoding.UTF8))
                        body = await reader.ReadToEndAsync();

                    string url = context.Request.Scheme + "://" + context.Request.Host + context.Request.Path;
                    if (!dispatcher.Contains(apiName))
                    {
                        context.Response.StatusCode = StatusCodes.Status404NotFound;
                        return;
                    }
                    string json = dispatcher.Invoke(apiName, url, body);
                    context.Response.ContentType = "application/json; charset=utf-8";
                    await context.Response.WriteAsync(json ?? "", Encoding.UTF8);
                });
                webApp.StartAsync().GetAwaiter().GetResult();

                var addresses = webApp.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>();
                Port = new Uri(addresses.Addresses.First()).Port;
                app = webApp;
                startCount = 1;
                return Port;
            }
        }

        /// <summary>
        /// Ctrl+C または SIGTERM で停止を求められるまで待ちます。
        /// </summary>
        public static void WaitForShutdown()
        {
            app?.WaitForShutdown();
        }

        /// <summary>
        /// 待ち受けを停止します(Start を複数回呼んだ時は最後の Stop で停止します)。
        /// </summary>
        public static void Stop()
        {
            lock (syncRoot)
            {
                if (app == null || --startCount > 0)
                    return;
                app.StopAsync().GetAwaiter().GetResult();
                app.DisposeAsync().AsTask().GetAwaiter().GetResult();
                app = null;
            }
        }
    }
}
