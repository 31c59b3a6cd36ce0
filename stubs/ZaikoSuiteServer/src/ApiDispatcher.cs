// 在庫スイートのクラウドサーバーの代役(ZaikoSuiteServer)：API 名から処理を選び、引数 JSON を読み、戻り値または RestApiError を JSON で返す。
using System;
using System.Collections.Generic;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using Newtonsoft.Json;

namespace MelleLix.ZaikoSuite.Server
{
    /// <summary>
    /// API 振り分けクラス。各 API の処理は Api*.cs の部分クラスで登録する。
    /// </summary>
    internal partial class ApiDispatcher
    {
        /// <summary>
        /// 戻り値・引数の JSON 設定(クライアントと同じく多態モデルの型名を扱う)
        /// </summary>
        internal static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            MissingMemberHandling = MissingMemberHandling.Ignore,
        };

        private readonly Dictionary<string, Func<ApiRequest, string>> apis = new Dictionary<string, Func<ApiRequest, string>>();
        private readonly ServerData data;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">サーバーのデータ</param>
        public ApiDispatcher(ServerData data)
        {
            this.data = data;
            RegisterAuthorization();
            RegisterMasters();
            RegisterIndications();
            RegisterResults();
            RegisterStocks();
            RegisterInventories();
        }

        /// <summary>
        /// 指定した API があるかどうか
        /// </summary>
        public bool Contains(string apiName) => apis.ContainsKey(apiName);

        /// <summary>
        /// API を実行し、戻り値の JSON(void の API は空文字)を返します。エラーは RestApiError の JSON になります。
        /// </summary>
        /// <param name="apiName">API名</param>
        /// <param name="url">呼び出された URL</param>
        /// <param name="body">引数の JSON</param>
        public string Invoke(string apiName, string url, string body)
        {
            try
            {
                var request = new ApiRequest(body);
                lock (data)
                {
                    return apis[apiName](request);
                }
            }
            catch (Exception ex)
            {
                return ErrorJson(url, ex);
            }
        }

        /// <summary>
        /// 例外を、クライアントが例外に戻す RestApiError の JSON にします。
        /// ルートに $type を付け、戻り値型として読めないようにする(読めない時にクライアントは RestApiError として読み直す)。
        /// </summary>
        internal static string ErrorJson(string url, Exception ex)
        {
            var error = new RestApiError(new RestApiException(url, ex.Message, ex));
            return JsonConvert.SerializeObject(error, typeof(object), JsonSettings);
        }

        /// <summary>
        /// 戻り値のある API を登録します。
        /// </summary>
        private void Api<T>(string apiName, Func<ApiRequest, T> func)
        {
            apis.Add(apiName, request => JsonConvert.SerializeObject(func(request), typeof(T), JsonSettings));
        }

        /// <summary>
        /// 戻り値のない API を登録します。
        /// </summary>
        private void Api(string apiName, Action<ApiRequest> action)
        {
            apis.Add(apiName, request => { action(request); return ""; });
        }
    }
}
