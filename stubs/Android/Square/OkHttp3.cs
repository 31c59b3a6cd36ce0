// Square OkHttp3（Xamarin の Square.OkHttp3 バインディング: OkHttpClient, Request, Response, Route, Credentials）の代役。
// 要求は System.Net.Http で送り、プロキシ認証（407）には登録された認証器で作り直した要求を送り直す。
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace Square.OkHttp3
{
    /// <summary>HTTP の送り手。</summary>
    public class OkHttpClient : Java.Lang.Object
    {
        private static readonly HttpClient http = new HttpClient();

        private OkHttpClient(Func<Route, Response, Request> proxyAuthenticator) { ProxyAuthenticatorFunc = proxyAuthenticator; }

        internal Func<Route, Response, Request> ProxyAuthenticatorFunc { get; }

        /// <summary>要求を送る。プロキシが 407 を返せば認証器の要求で送り直す（認証器が null を返すまで、最大 20 回）。</summary>
        internal Response Execute(Request request)
        {
            for (int attempt = 0; ; attempt++)
            {
                var message = new HttpRequestMessage(HttpMethod.Get, request.Url);
                foreach (var header in request.Headers) message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                var raw = http.Send(message);
                var response = new Response(request, (int)raw.StatusCode, raw.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult());
                // After 20 retries, the last 407 response is returned, whereas OkHttp throws a
                // ProtocolException once its follow-ups pass 20; the authenticator is also given
                // an empty Route.
                if (response.Code != 407 || ProxyAuthenticatorFunc == null || attempt >= 20) return response;
                var retry = ProxyAuthenticatorFunc(new Route(), response);
                if (retry == null) return response;
                request = retry;
            }
        }

        public class Builder : Java.Lang.Object
        {
            private Func<Route, Response, Request> proxyAuthenticator;

            public Builder ProxyAuthenticator(Func<Route, Response, Request> authenticator)
            {
                proxyAuthenticator = authenticator;
                return this;
            }

            public OkHttpClient Build() => new OkHttpClient(proxyAuthenticator);
        }
    }

    /// <summary>HTTP の要求</summary>
    public class Request : Java.Lang.Object
    {
        internal Request(string url, Dictionary<string, string> headers)
        {
            Url = url;
            Headers = headers;
        }

        internal string Url { get; }

        internal Dictionary<string, string> Headers { get; }

        /// <summary>
        /// Name lookup is case-sensitive here, while OkHttp matches header names without regard to
        /// case.
        /// </summary>
        public string Header(string name) => Headers.TryGetValue(name, out var v) ? v : null;

        public Builder NewBuilder() => new Builder(Url, new Dictionary<string, string>(Headers));

        public class Builder : Java.Lang.Object
        {
            private string url;
            private readonly Dictionary<string, string> headers;

            public Builder() : this(null, new Dictionary<string, string>()) { }

            internal Builder(string url, Dictionary<string, string> headers)
            {
                this.url = url;
                this.headers = headers;
            }

            public Builder Url(string value) { url = value; return this; }

            public Builder Header(string name, string value) { headers[name] = value; return this; }

            /// <summary>
            /// A null URL is accepted here; OkHttp throws IllegalStateException from build() when
            /// no URL was set.
            /// </summary>
            public Request Build() => new Request(url, headers);
        }
    }

    /// <summary>HTTP の応答</summary>
    public class Response : Java.Lang.Object
    {
        private readonly Request request;

        internal Response(Request request, int code, byte[] body)
        {
            this.request = request;
            Code = code;
            Body = body;
        }

        public int Code { get; }

        public bool IsSuccessful => Code >= 200 && Code < 300;

        internal byte[] Body { get; }

        public Request Request() => request;
    }

    public class Route : Java.Lang.Object
    {
    }

    public static class Credentials
    {
        /// <summary>Basic 認証の値</summary>
        public static string Basic(string userName, string password)
            => "Basic " + Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(userName + ":" + password));
    }
}
