// 在庫スイートのクラウドサーバーの代役(ZaikoSuiteServer)：クライアントが送る引数 JSON(匿名型、または LoginStatus そのもの)を読む。
using System;
using System.IO;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.Framework.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MelleLix.ZaikoSuite.Server
{
    /// <summary>
    /// API 引数
    /// </summary>
    internal class ApiRequest
    {
        private static readonly JsonSerializer serializer = JsonSerializer.Create(ApiDispatcher.JsonSettings);
        private readonly JObject root;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="body">引数の JSON</param>
        public ApiRequest(string body)
        {
            // ロットなどの文字列を日付に読み替えないように、日付・小数はそのまま読む
            using (var reader = new JsonTextReader(new StringReader(string.IsNullOrWhiteSpace(body) ? "{}" : body))
                { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal })
                root = JObject.Load(reader);
            // ルートの $type はクライアントの匿名型名なので読まない
            root.Remove("$type");
        }

        /// <summary>
        /// 指定した名前の引数を取得します(無い場合は既定値)。
        /// </summary>
        public T Arg<T>(string name)
        {
            var token = root[name];
            if (token == null || token.Type == JTokenType.Null)
                return default;
            return token.ToObject<T>(serializer);
        }

        /// <summary>
        /// 引数そのもの(LoginStatus だけを送る API)を取得します。
        /// </summary>
        public T Body<T>() => root.ToObject<T>(serializer);

        /// <summary>
        /// ログイン情報を取得します。引数名は API により loginStatus と login の二通りがあり、どちらでも受け付けます。
        /// LoginStatus だけを送る API では引数そのものです。
        /// </summary>
        public LoginStatus Login
        {
            get
            {
                var login = Arg<LoginStatus>("loginStatus") ?? Arg<LoginStatus>("login");
                if (login == null && root["Account"] != null)
                    login = Body<LoginStatus>();
                if (login == null)
                    throw new AuthorizationException();
                return login;
            }
        }
    }
}
