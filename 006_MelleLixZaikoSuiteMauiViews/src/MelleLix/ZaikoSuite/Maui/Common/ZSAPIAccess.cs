/*
 * Wraps remote server operations as static methods. Each one posts a JSON body to one REST
 * endpoint and turns the reply into model objects. The calling methods pack their arguments into
 * an anonymous object, and getArgsContent serializes it with Json.NET type names. invokeAPI or
 * invokeAPI<T> then posts it through the lazily built shared HttpClient to the URL from
 * getWcfsUrl, and blocks until the reply has been read. Error payloads and unreadable replies
 * become exceptions through throwRestApiException. The static state is the server host, the proxy
 * credential, the cached client, and the timing of calls made on the thread that first touched the
 * class. Call SetWcfUrl and SetWebProxyCredential before the requests they should affect.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using Android.Content.Res;
using Android.Views;
using System.Net.Http;
using System.Net.Http.Json;
using Newtonsoft.Json;
using System.Net.Security;
using System.Net.Http.Headers;

using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Management;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.DataModel.LabelPublication;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Exceptions;

using static MelleLix.ZaikoSuite.DataModel.SearchCondition.CustomerMasterSearchCondition.OrderType;
using static MelleLix.ZaikoSuite.DataModel.SearchCondition.ReceiverMasterSearchCondition.OrderType;
using ListView = Android.Widget.ListView;

namespace MelleLix.ZaikoSuite.Maui.Common
{
    /// <summary>
    /// 在庫スイート アクセスクラス<br />
    /// このクラスはViewModelからService(Model)へのアクセスのために利用されます。
    /// </summary>
    public class ZSAPIAccess
    {
        private static string serverURL = "";

        /// <summary>
        /// メインスレッド上で、WebAPIを呼び出した時間の範囲を取得、または設定します。
        /// </summary>
        public static TimePeriod TimeOfInvokeAPIOnMainThread { get; private set; } = new TimePeriod();

        #region 時間範囲クラス
        /// <summary>
        /// 時間範囲クラス
        /// </summary>
        public class TimePeriod
        {
            /// <summary>
            /// 開始時間を取得、または設定します。
            /// </summary>
            public DateTime StartTime { get; set; }

            /// <summary>
            /// 終了時間を取得、または設定します。
            /// </summary>
            public DateTime EndTime { get; set; }

            /// <summary>
            /// 時間の長さを取得、または設定します。
            /// </summary>
            /// <returns>期間</returns>
            public TimeSpan Span => EndTime - StartTime;
        }
        #endregion

        /// <summary>
        /// Holds the managed thread id captured by the static constructor. Each invokeAPI variant
        /// compares the current thread id with it in its finally block, and only matching calls
        /// update TimeOfInvokeAPIOnMainThread.
        /// </summary>
        private static int mainThreadId;
        /// <summary>
        /// Holds the start timestamp written at the top of each invokeAPI variant. The finally
        /// block copies it into TimeOfInvokeAPIOnMainThread.StartTime. It is a static field rather
        /// than a local, so every thread that calls the API writes to the same slot.
        /// </summary>
        private static DateTime _temp_startTimeOfInvokeAPIOnMainThread;
        /// <summary>
        /// Backing field for restClient. It stays null until the getter first builds a client, and
        /// SetWebProxyCredential disposes it and sets it back to null so that the next request
        /// builds a client with the new proxy settings.
        /// </summary>
        private static HttpClient _restClient = null;
        /// <summary>
        /// Proxy credential set by SetWebProxyCredential. While it is null, the restClient getter
        /// leaves the handler's proxy and credential settings at their defaults. Once it is set,
        /// the next client that gets built routes through a proxy that uses this credential.
        /// </summary>
        private static NetworkCredential webProxyCredential = null;

        /// <summary>
        /// クラス初期化
        /// </summary>
        static ZSAPIAccess()
        {
            // The static constructor runs once, on the thread that first touches any static member
            // of the class. That thread's id therefore becomes the reference thread for timing,
            // and calls made from any other thread leave TimeOfInvokeAPIOnMainThread untouched.
            mainThreadId = System.Environment.CurrentManagedThreadId;
        }

        /// <summary>
        /// 自己署名証明書に対する安全でない SSL 証明書と証明書履歴を検証するのを
        /// <br /> SelfCertificateValidator 検証クラスを指定することでスキップできるようにする
        /// </summary>
        public static void EnableSelfCertificateValidator()
        {
            // Only sets the Enabled flag on SelfCertificateValidator. The handler built in
            // restClient always points its certificate callback at
            // SelfCertificateValidator.OnHttpCertificateValidationCallback, so the callback reads
            // this flag on each handshake, including handshakes on a client that was built before
            // this call. invokeAPI2 uses HttpWebRequest and does not pass through that handler.
            SelfCertificateValidator.Enabled = true;
        }

        /// <summary>
        /// 多態モデルのシリアル化を有効にしてHttpContentオブジェクトを返却
        /// </summary>
        /// <param name="argObj">JSONに変更するオブジェクト</param>
        /// <returns>HttpContent</returns>
        static StringContent getArgsContent(object argObj)
        {
            // With TypeNameHandling.Auto, Json.NET writes a $type entry for every value whose
            // runtime type differs from its declared type. A model member declared as a base class
            // therefore keeps its derived type name, so a reader that uses type-name handling can
            // rebuild the derived object.
            var setting = new Newtonsoft.Json.JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Auto };
            // Passing typeof(object) as the declared type means the root object's runtime type
            // always differs from its declared type. Under Auto, the root object itself is
            // therefore written with its type name as well.
            string json = JsonConvert.SerializeObject(argObj, typeof(object), setting);
            // StringContent with Encoding.UTF8 and "application/json" sends a Content-Type header
            // of application/json with charset utf-8. Each public method builds a new content
            // object for each call, and PostAsync consumes it for that single request.
            StringContent content = new StringContent(json, Encoding.UTF8, "application/json");
            return content;
        }

        /// <summary>
        /// 多態モデルのシリアル化を有効にして文字列を返却
        /// </summary>
        /// <param name="obj">シリアライズするオブジェクト</param>
        /// <returns></returns>
        static string getJsonString(object obj)
        {
            // Uses the same settings and declared type as getArgsContent, so the string returned
            // here is identical to the body that getArgsContent would post for the same object.
            // The text is returned directly instead of being wrapped in HttpContent.
            var setting = new Newtonsoft.Json.JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Auto };
            string json = JsonConvert.SerializeObject(obj, typeof(object), setting);
            return json;
        }
        #region 共通のヘルパーメソッド

        /// <summary>
        /// 対象となるサービスのURLを取得
        /// </summary>
        /// <param name="apiName">メソッド名</param>
        private static string getWcfsUrl(string apiName)
        {
            string url = "https://" +
                (serverURL != "" ? serverURL : "inventory-service.example") +
                "/ZSWCFServiceRest.svc/" + apiName;

            return url;
        }

        /// <summary>
        /// サーバーのURLを設定した値に設定します。
        /// </summary>
        /// <param name="url">サーバーのURL</param>
        public static void SetWcfUrl(string url)
        {
            serverURL = url;
        }

        #endregion

        #region RestClient
        /// <summary>
        /// Lazily creates the single HttpClient that invokeAPI and invokeAPI&lt;T&gt; share. All
        /// requests through this client reuse one handler, with the certificate callback, the
        /// optional proxy setup and a 15-second timeout.
        /// </summary>
        private static HttpClient restClient
        {
            get
            {
                // The client is built only while the cached field is null: on first use, and after
                // SetWebProxyCredential has cleared it. Every later access returns the same
                // instance, so changes to the handler settings below only take effect when the
                // client is rebuilt.
                if (_restClient == null)
                {
                    // 15000 ms is 15 seconds. For PostAsync this limit covers sending the request
                    // and reading the whole response. When it expires, the HttpClient cancels the
                    // request, and the caller's Wait then throws an AggregateException that wraps
                    // an OperationCanceledException. Shipment_PickReservation looks for exactly
                    // that.
                    TimeSpan timeout = TimeSpan.FromMilliseconds(15000);

                    // The handler is passed to the HttpClient constructor without a disposeHandler
                    // argument, so the client owns it and disposes it along with itself, for
                    // example when SetWebProxyCredential disposes the client.
                    var handler = new HttpClientHandler();

                    try
                    {
						// リモート証明書の検証のコールバックと同じ役割を
						// HttpsClientHandler の ServerCertificateCustomValidationCallback という関数が担っていて、
						// HttpRequestMessage としてどういったリクエストのときに検証を行うか分岐ができる
						// しかし、ServerCertificateCustomValidationCallback が定義されているのは .NET Core 3.0 以上なので
						// .NET Core 3.0 より前を使用している場合は NotImplementedException 例外が発生する
						handler.ServerCertificateCustomValidationCallback = SelfCertificateValidator.OnHttpCertificateValidationCallback;
                    }
                    catch (NotImplementedException)
                    {
                    }

                    // Proxy routing is configured only after a credential has been set. Without
                    // one, the handler keeps its default proxy behaviour and no credentials are
                    // attached.
                    if (webProxyCredential != null)
                    {
                        // プロキシ認証の資格情報設定
                        handler.Credentials = webProxyCredential;
                        // Starts from the process-wide default proxy. If the Java system
                        // properties checked next name both a proxy host and a proxy port, that
                        // default is replaced.
                        handler.Proxy = WebRequest.DefaultWebProxy;

                        // ネットワークプロキシ設定を反映する
                        // システムプロパティにHTTPプロキシが定義されているかどうかチェック
                        var host = Java.Lang.JavaSystem.GetProperty("http.proxyHost");
                        // Both properties come back as strings from the Android Java runtime. A
                        // missing property gives null, which the blank checks below treat the same
                        // as an empty value.
                        var port = Java.Lang.JavaSystem.GetProperty("http.proxyPort");
                        // Both values must be non-blank. For example, host H and port P produce a
                        // WebProxy for the address "H:P". If only one of the two is set, the
                        // default proxy from above stays in place.
                        if (!System.String.IsNullOrWhiteSpace(host) && !System.String.IsNullOrWhiteSpace(port))
                        {
                            // プロキシが定義されているので反映する
                            handler.Proxy = new WebProxy(host + ":" + port);
                        }
                        // The credential is attached to whichever proxy object ended up on the
                        // handler, as well as to handler.Credentials. This way both a proxy
                        // authentication challenge and a server authentication challenge can be
                        // answered with the same user name and password.
                        handler.Proxy.Credentials = webProxyCredential;
                        // UseProxy makes the handler send requests through handler.Proxy.
                        // PreAuthenticate makes it send the authorization header on later requests
                        // once a challenge has been answered, instead of waiting for a new
                        // challenge each time.
                        handler.UseProxy = true;
                        handler.PreAuthenticate = true;
                    }

                    // The new client is cached in _restClient. Its Timeout can only be changed
                    // before the first request is sent, which is why it is set here, at
                    // construction time.
                    _restClient = new HttpClient(handler)
                    {
                        Timeout = timeout,
                    };
                }
                return _restClient;
            }
        }


        /// <summary>
        /// プロキシ認証設定します。
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <param name="domainName">ドメイン名(任意)</param>
        public static void SetWebProxyCredential(string userName, string password, string domainName = "")
        {
            // An omitted domainName gives a NetworkCredential with an empty domain. The credential
            // replaces any previous one and is only read when the next client is built.
            webProxyCredential = new NetworkCredential(userName, password, domainName);
            // Disposes the current client, together with the handler it owns, and then clears the
            // cache. The next restClient access therefore runs the build path again and applies
            // this credential. If no client has been built yet, the null-conditional call does
            // nothing.
            _restClient?.Dispose();
            _restClient = null;
        }

        /// <summary>
        /// プロキシ認証情報(資格情報)を取得します。
        /// </summary>
        public static NetworkCredential WebProxyCredential
        {
            // Returns null until SetWebProxyCredential has been called. After that it returns the
            // credential object that the most recently built client uses, or will use.
            get { return webProxyCredential; }
        }
        /// <summary>
        /// 指定された API を非同期呼び出しにより実行し、戻り値のオブジェクトを返却
        /// </summary>
        /// <typeparam name="T">APIメソッドの戻り値型</typeparam>
        /// <param name="apiName">API名(メソッド名)</param>
        /// <param name="argsContent">引数をJSON化したHttpContentオブジェクト</param>
        private static T invokeAPI<T>(string apiName, HttpContent argsContent)
        {
            // The start time is taken before the URL is built and the request is posted, so the
            // recorded span includes URL building, the network round trip and deserialization.
            _temp_startTimeOfInvokeAPIOnMainThread = AzureEnv.Now;
            try
            {
                T returnObj = default;
                // The URL is built again on every call, so SetWcfUrl takes effect on the very next
                // request.
                var url = getWcfsUrl(apiName);
                string json = null;

                // PostAsync followed by Wait blocks the calling thread until the response headers
                // and body arrive or the 15-second timeout expires. A connection failure or a
                // timeout makes Wait throw an AggregateException that wraps the real exception.
                var request = restClient.PostAsync(url, argsContent);
                request.Wait();
                // By this point the task has completed, so EnsureSuccessStatusCode throws a plain
                // HttpRequestException for any status outside 2xx, without an AggregateException
                // around it. The body of a non-success reply is therefore never parsed into a
                // RestApiError. ShipmentReservation_SelectSortByLocation relies on this exception
                // type.
                request.Result.EnsureSuccessStatusCode();
                // Reading the body is a second blocking wait. A failure while reading also arrives
                // wrapped in an AggregateException.
                var task = request.Result.Content.ReadAsStringAsync();
                task.Wait();
                json = task.Result;

                // MissingMemberHandling.Ignore skips JSON properties that have no matching member,
                // so extra fields from the server do not cause an error. TypeNameHandling.Auto
                // reads any $type entries, so members declared as base classes can come back as
                // their derived types.
                var setting = new Newtonsoft.Json.JsonSerializerSettings() 
                { 
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                    TypeNameHandling = TypeNameHandling.Auto 
                };
                try
                {
                    // A body that is the JSON literal null gives null for reference types such as
                    // lists and slips, so callers must allow for a null result. Values that fit T
                    // deserialize directly. For example, a body of 42 becomes 42 when T is int.
                    returnObj = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json, setting);
                }
                catch (JsonSerializationException ex)
                {
                    // If the body is valid JSON but does not fit T, it is assumed to be an error
                    // object from the server and is handed to throwRestApiException. That method
                    // always throws, so the return below runs only after a successful
                    // deserialization.
                    throwRestApiException(url, json, ex);
                }
                catch (JsonReaderException ex)
                {
                    // Malformed JSON, for example plain text returned by a proxy, follows the same
                    // path. The parse exception is kept as the cause in case the body cannot be
                    // read as a RestApiError either.
                    throwRestApiException(url, json, ex);
                }
                return returnObj;
            }
            finally
            {
                // The finally block runs after both success and failure, so failed and timed-out
                // calls made on the reference thread also overwrite the recorded period. Calls
                // made on any other thread do not touch it.
                if (System.Environment.CurrentManagedThreadId == mainThreadId)
                {
                    // The lock is taken on the TimePeriod instance itself, so a reader that locks
                    // the same object sees a StartTime and EndTime that belong to the same call.
                    lock (TimeOfInvokeAPIOnMainThread)
                    {
                        TimeOfInvokeAPIOnMainThread.StartTime = _temp_startTimeOfInvokeAPIOnMainThread;
                        // Span is EndTime minus StartTime. For example, an EndTime 1250 ms after
                        // StartTime gives a Span of 00:00:01.250.
                        TimeOfInvokeAPIOnMainThread.EndTime = AzureEnv.Now;
                    }
                }
            }
        }

        /// <summary>
        /// 指定された API を非同期呼び出しにより実行し、戻り値はなしとして返却
        /// </summary>
        /// <param name="apiName">API名(メソッド名)</param>
        /// <param name="argsContent">引数をJSON化したHttpContentオブジェクト</param>
        private static void invokeAPI(string apiName, HttpContent argsContent)
        {
            // This variant is for operations that return nothing. It follows the same post, wait
            // and status-check steps as invokeAPI<T>, but treats the body as an error signal
            // instead of a value.
            _temp_startTimeOfInvokeAPIOnMainThread = AzureEnv.Now;
            try
            {
                string url = getWcfsUrl(apiName);
                string responceStr = null;

                var request = restClient.PostAsync(url, argsContent);
                request.Wait();
                request.Result.EnsureSuccessStatusCode();
                var task = request.Result.Content.ReadAsStringAsync();
                task.Wait();
                responceStr = task.Result;
                // The call counts as successful only when the body is empty or is exactly the text
                // "null". Any other body, including a JSON true or a number, is passed to
                // throwRestApiException as an error payload.
                if (responceStr != "null" && !string.IsNullOrEmpty(responceStr))
                {
                    // In this path no parse exception exists. If the body cannot be read as a
                    // RestApiError, the thrown exception carries the raw text in its message and
                    // has no inner exception.
                    throwRestApiException(url, responceStr);
                }
            }
            finally
            {
                if (System.Environment.CurrentManagedThreadId == mainThreadId)
                {
                    lock (TimeOfInvokeAPIOnMainThread)
                    {
                        TimeOfInvokeAPIOnMainThread.StartTime = _temp_startTimeOfInvokeAPIOnMainThread;
                        TimeOfInvokeAPIOnMainThread.EndTime = AzureEnv.Now;
                    }
                }
            }
        }

        #region 旧実装

        /// <summary>
        /// ファイルアップロード用_引数-JSON/戻り値JSON変換
        /// </summary>
        /// <typeparam name="T">返却値の型</typeparam>
        /// <param name="apiName">WCFメソッド名</param>
        /// <param name="argsJson">引数をJSON化した文字列</param>
        private static T invokeAPI2<T>(string apiName, string argsJson)
        {
            // Sends the request with HttpWebRequest instead of the shared HttpClient. The proxy
            // credential and the certificate callback configured in restClient do not apply here,
            // and the body is passed in as a ready-made JSON string rather than as HttpContent.
            _temp_startTimeOfInvokeAPIOnMainThread = AzureEnv.Now;
            try
            {
                T returnObj = default(T);

                string url = getWcfsUrl(apiName);
                // The JSON text is encoded as UTF-8 bytes once. Their byte count, not the
                // character count, becomes ContentLength, so multi-byte characters in the payload
                // are sized correctly.
                var byteSendMessage = Encoding.UTF8.GetBytes(argsJson);

                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = byteSendMessage.Length;
                // Timeout is in milliseconds, so this matches the 15-second limit of the shared
                // HttpClient. It covers the GetRequestStream and GetResponse calls.
                httpWebRequest.Timeout = 15000;
                // The request stream has to be written and disposed before GetResponse is called.
                // Otherwise the declared ContentLength would not have been sent.
                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteSendMessage, 0, byteSendMessage.Length);
                }

                // For a non-success status, GetResponse throws a WebException. As in invokeAPI<T>,
                // the body of such a reply is never read or parsed.
                var webResponse = httpWebRequest.GetResponse();
                string responseMessage = string.Empty;
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader streamReader = new StreamReader(stream, Encoding.UTF8))
                {
                    responseMessage = streamReader.ReadToEnd();
                }

                var setting = new Newtonsoft.Json.JsonSerializerSettings() 
                { 
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                    TypeNameHandling = TypeNameHandling.Auto 
                };
                try
                {
                    // Uses the same reader settings as invokeAPI<T>, and the literal null again
                    // gives default(T).
                    returnObj = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(responseMessage, setting);
                }
                catch (JsonSerializationException ex)
                {
                    // Only JsonSerializationException is converted here. A JsonReaderException
                    // from malformed text is not caught and reaches the caller unchanged.
                    throwRestApiException(url, responseMessage, ex);
                }

                return returnObj;
            }
            finally
            {
                if (System.Environment.CurrentManagedThreadId == mainThreadId)
                {
                    lock (TimeOfInvokeAPIOnMainThread)
                    {
                        TimeOfInvokeAPIOnMainThread.StartTime = _temp_startTimeOfInvokeAPIOnMainThread;
                        TimeOfInvokeAPIOnMainThread.EndTime = AzureEnv.Now;
                    }
                }
            }
        }

        /// <summary>
        /// 指定されたURLのレスポンスの内容から、アプリケーション側のRestAPI例外をスローします。
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="respContent">読み取るレスポンスの内容</param>
        /// <param name="ex">関連する例外(存在しない場合はnull)</param>
        /// <exception cref="Exception">読み取れなかった場合</exception>
        private static void throwRestApiException(string url, string respContent, System.Exception ex = null)
        {
            // Stays null unless the body parses as a RestApiError and its ToException call returns
            // an exception. The check below falls back to a generic exception in every other case.
            Exception restApiEx = null;
            // TypeNameHandling.None ignores any $type entries, so the error body is always read as
            // a plain RestApiError, whatever type name it carries.
            var setting = new Newtonsoft.Json.JsonSerializerSettings()
            {
                MissingMemberHandling = MissingMemberHandling.Ignore,
                TypeNameHandling = TypeNameHandling.None
            };
            try
            {
                // A body of the literal null deserializes to null, and the ToException call then
                // throws a NullReferenceException. The second catch below catches it and uses it
                // as the cause only when no earlier exception was supplied.
                var restApiError = Newtonsoft.Json.JsonConvert.DeserializeObject<RestApiError>(respContent, setting);
                restApiEx = restApiError.ToException();
            }
            catch (JsonReaderException) { }     //JSON化できなかった場合は単なる文字列？
            catch (Exception ex2) { ex = ex == null ? ex2 : ex; } //上記以外は"例外発生"なので例外データを利用する。
            // This method always throws. For example, a body of plain text such as "abc" raises a
            // JsonReaderException, which is ignored, so restApiEx stays null. The result is a
            // generic Exception whose message ends with that text, whose inner exception is the
            // supplied ex (null when called from the void invokeAPI), and whose Source is the URL.
            if (restApiEx == null)
                throw new Exception("戻り値のデシリアライズに失敗しました。：" + respContent, ex) { Source = url };
            else
                throw restApiEx;
        }
        #endregion

        #endregion

        #region 認証処理

        #region ログイン関連

        /// <summary>
        /// 契約ID、アカウントID、アカウントパスワード、バージョン情報を指定してログインを行います。
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <returns>ログイン情報</returns>
        /// <exception cref="RestAPI.Exceptions.LoginException">認証失敗時</exception>
        public static LoginStatus Login2(LoginStatus loginStatus)
        {
            // Login2 posts four separate fields taken from loginStatus rather than the whole
            // object, so Subscription and Account must both be non-null before the call. The
            // server returns a fresh LoginStatus, which callers use in place of the one they
            // passed in.
            try
            {
                LoginStatus retLogin = null;
                var args = new { subscription = loginStatus.Subscription.ID, account = loginStatus.Account.ID.CodeValue, password = loginStatus.Account.Password, clientProgramVersion = loginStatus.ClientProgramVersion };
                // Uses the generic path, so a null body gives a null LoginStatus without any
                // exception being raised.
                retLogin = invokeAPI<LoginStatus>("Login2", getArgsContent(args));

                return retLogin;
            }
            catch (RestApiException ex)
            {//RestAPI例外の場合はログイン例外に再変換
                // The RestApiException itself is not passed on: callers receive its InnerException
                // and should catch that type.
                throw ex.InnerException;
            }
            catch (System.Exception ex)
            {//その他の例外の場合はそのまま再スロー
                // When the blocking waits throw an AggregateException, its InnerException is the
                // first wrapped exception, so callers see the underlying HttpRequestException or
                // TaskCanceledException instead of the wrapper. A plain HttpRequestException from
                // a non-success status usually has no inner exception and is rethrown as it is.
                if (ex.InnerException != null) 
                    throw ex.InnerException;
                throw ex;
            }
        }

        /// <summary>
        /// 指定したログイン情報の権限でログインを行います。
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <returns>ログイン情報</returns>
        /// <exception cref="RestApiException">予期せぬエラー発生時</exception>
        public static LoginStatus Login3(LoginStatus loginStatus)
        {
            try
            {
                // Unlike Login2, the whole LoginStatus object is serialized as the request body,
                // with its type name at the root because getArgsContent declares it as object.
                LoginStatus retLogin = invokeAPI<LoginStatus>("Login3", getArgsContent(loginStatus));
                return retLogin;
            }
            catch (RestApiException ex)
            {//RestAPI例外の場合はログイン例外に再変換
                throw ex.InnerException;
            }
            catch (System.Exception ex)
            {//その他の例外の場合はそのまま再スロー
                if (ex.InnerException != null) 
                    throw ex.InnerException;
                // Uses throw; rather than throw ex;, so an exception without an inner exception
                // keeps its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// 指定したログイン情報のユーザーをログアウトさせます。
        /// </summary>
        /// <param name="loginStatus">アウトするログイン情報</param>
        public static void Logout(LoginStatus loginStatus)
        {
            try
            {
                // Takes the void path, so logout succeeds only when the server answers with an
                // empty body or the literal null. Any other body is raised as an error, and the
                // catch rethrows it unchanged.
                invokeAPI("Logout", getArgsContent(loginStatus));
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        #endregion

        #region バージョン関連

        /// <summary>
        /// リリースバージョンの利用可能可否を判定します。利用可能であれば 0 を返却します。
        /// </summary>
        /// <param name="loginStatus">ログイン情報</param>
        /// <param name="myAssembly">Assemblyオブジェクト</param>
        /// <param name="title">警告ダイアログタイトル</param>
        /// <param name="message">警告ダイアログ表示メッセージ</param>
        /// <param name="threshold">登録されているバージョン閾値</param>
        /// <param name="lastNoticedDate">最後に報知を行った日付</param>
        /// <param name="isBHT">BHT(エクセレンス)向け処理かどうか？(省略時はfalse)</param>
        /// <returns>利用可能可否</returns>
        public static int CheckAppVersion(LoginStatus loginStatus, Assembly myAssembly, ref string title, ref string message, ref AppVersionThreshold threshold, DateTime lastNoticedDate, bool isBHT = false)
        {
            // Return codes: 0 means the app may be used, with or without a notice; 1 means a
            // warning; 2 means this version is blocked. title and message are changed only in the
            // branches below that assign them.
            int ret = 0;

            //自分のバージョン取得
            Version myVer = myAssembly.GetName().Version;
            // ManifestModule.Name is the file name of the module, such as "App.dll". That file
            // name, not the assembly name, is the base of the name used to look up the threshold.
            string appName = myAssembly.ManifestModule.Name;
            // The extension check ignores case. For example, "App.DLL" loses its last four
            // characters and becomes "App". Other names are kept unchanged.
            if (appName.EndsWith(".exe", StringComparison.CurrentCultureIgnoreCase) 
                || appName.EndsWith(".dll", StringComparison.CurrentCultureIgnoreCase))
                appName = appName.Remove(appName.Length - 4);

            // The platform suffix is always appended, so the example name above is looked up on
            // the server as "App.Android". The isBHT parameter is not used in building the name.
            appName += ".Android";

            //バージョン閾値取得
            var args = new { login = loginStatus, appName = appName };

            // threshold is always overwritten with the server result, even when the caller passed
            // a value in. A null result skips every check and leaves the method returning 0
            // without setting title or message.
            threshold = invokeAPI<AppVersionThreshold>("AppVersion_GetThreshold", getArgsContent(args));


            if (threshold != null)
            {
                if (!string.IsNullOrEmpty(threshold.エラーバージョン)
                    && myVer.CompareTo(ParseVersion(threshold.エラーバージョン)) <= 0)
                {
                    ret = 2;
                    title = "【バージョンエラー】";
                    message = "このバージョン(" + FormatVersion(myVer) + ")は使用できません。";
                }

                else if (lastNoticedDate.Date < AzureEnv.Today)
                {
                    // Warnings and notices are only raised when the last notice was shown before
                    // today. The warning check comes first, so a version at or below both the
                    // warning limit and the notice limit gets the warning (code 1), not the
                    // notice.
                    if (!string.IsNullOrEmpty(threshold.警告バージョン)
                        && myVer.CompareTo(ParseVersion(threshold.警告バージョン)) <= 0)
                    {
                        // Code 1 tells the caller that this version will soon be refused. The
                        // caller decides how to show it and when to update lastNoticedDate.
                        ret = 1;
                        title = "■■ アップデート警告 ■■";
                        message = "このバージョン(" + FormatVersion(myVer) + ")は、間もなく使用できなくなります。";
                    }
                    else if (!string.IsNullOrEmpty(threshold.通知バージョン)
                        && myVer.CompareTo(ParseVersion(threshold.通知バージョン)) <= 0)
                    {
                        // The notice keeps code 0, the same as "no message". A caller can only
                        // tell the two apart by whether title and message were assigned.
                        ret = 0;
                        title = "アップデート通知";
                        message = "新しいアプリがリリースされています。";
                    }
                }
            }

            // Returns 0 unless the error or warning branch changed the code.
            return ret;
        }

        /// <summary>
        /// 指定した文字列をVersionオブジェクトに変換します。
        /// </summary>
        /// <param name="verStr">文字列</param>
        /// <returns>Versionオブジェクト</returns>
        public static Version ParseVersion(string verStr)
        {
            // A bare number gets ".0" appended because System.Version needs at least two parts.
            // For example, "3" becomes "3.0". verStr must not be null: Contains is called before
            // the try, and CheckAppVersion checks IsNullOrEmpty before calling this method.
            if (!verStr.Contains("."))
                verStr = verStr + ".0";

            try
            {//未指定(マイナス)の要素を 0 に置き換える

                var buildStr = new Version(verStr);
                // Text that System.Version cannot parse, such as "abc.0", throws, and the catch
                // below returns new Version(), which is 0.0. An unreadable limit therefore only
                // matches versions at or below 0.0.
                buildStr = new Version(buildStr.Major, (buildStr.Minor < 0) ? 0 : buildStr.Minor, (buildStr.Build < 0) ? 0 : buildStr.Build, (buildStr.Revision < 0) ? 0 : buildStr.Revision);
                return buildStr;
            }
            catch { return new Version(); }
        }

        /// <summary>
        /// バージョンオブジェクトを、1.01.10形式に変換。最後の0は省略
        /// </summary>
        /// <param name="ver">バージョンオブジェクト</param>
        /// <returns>バージョン文字列</returns>
        public static string FormatVersion(Version ver)
        {
            return $"{ver.Major}.{ver.Minor:00}.{ver.Build:#}.{ver.Revision:#}".TrimEnd('.').Replace("..", ".0.");
        }
 
        #endregion

        #region 新出戦略

        /// <summary>
        /// 初回ログイン後の対象契約情報を取得
        /// </summary>
        public static List<Subscription> Subscription_GetNinushiSyncList(LoginStatus login)
        {
            // The LoginStatus itself is the whole request body, not wrapped in a named property. A
            // null reply body gives a null list, not an empty one.
            List<Subscription> list = invokeAPI<List<Subscription>>("Subscription_GetNinushiSyncList", getArgsContent(login));
            return list;
        }

        #endregion

        #endregion

        #region 設定情報処理
 
        /// <summary>
        /// 項目名称の取得を行います。
        /// </summary>
        /// <param name="items">対象の項目を含めたリスト</param>
        /// <returns>指定リストに対する項目名称一覧</returns>
        public static Dictionary<string, DefinedItemName> Setting_GetItemNames(LoginStatus loginStatus, List<Items> items)
        {
            try
            {
                // The anonymous object's property names become the JSON keys, here login and
                // items. Renaming a property changes the key the server receives.
                var args = new { login = loginStatus, items = items };
                // The reply is read as a dictionary keyed by string. Json.NET builds it from the
                // keys of the returned JSON object.
                Dictionary<string, DefinedItemName> retList = invokeAPI<Dictionary<string, DefinedItemName>>("Setting_GetItemNames", getArgsContent(args));
                return retList;
            }
            catch (System.Exception)
            {
                // The catch rethrows unchanged, so errors reach the caller exactly as invokeAPI
                // raised them.
                throw;
            }
        }

        /// <summary>
        /// システム設定情報の取得を行います。
        /// </summary>
        /// <param name="keyCodes">取得するシステム設定項目</param>
        /// <returns>システム設定情報の設定値一覧</returns>
        public static SystemSettings Setting_GetSystemSettings(LoginStatus loginStatus, List<string> systemSettingkeys)
        {
            try
            {
                // The list of setting names is sent under the key systemSettingNames, not under
                // the parameter's own name.
                var args = new { login = loginStatus, systemSettingNames = systemSettingkeys };
                // The returned SystemSettings is what Article_Select and Stock_Search take to
                // decide whether to clear the lot-required flags.
                SystemSettings retSetting = invokeAPI<SystemSettings>("Setting_GetSystemSettings", getArgsContent(args));
                return retSetting;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        #endregion

        #region アカウントマスタ処理

        /// <summary>
        /// アカウントマスタの一覧を取得します。
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="forSearch">検索用の値の取得かどうか？</param>
        /// <returns>アカウントマスタリスト</returns>
        public static List<Account> Account_GetList(LoginStatus login, bool forSearch = false)
        {
            // forSearch defaults to false, and both values are always sent explicitly as a JSON
            // boolean.
            var args = new { login = login, forSearch = forSearch };
            var list = invokeAPI<List<Account>>("Account_GetList", getArgsContent(args));
            return list;
        }

        /// <summary>
        /// アカウントマスタリストを検索します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static AccountSearchResult Account_Search(LoginStatus login, AccountMasterSearchCondition condition)
        {
            // This endpoint takes the login under the key loginStatus, while Account_Select and
            // Account_GetList use login. Each method's key has to match what its own endpoint
            // expects.
            var args = new { loginStatus = login, condition = condition };
            var result = invokeAPI<AccountSearchResult>("Account_Search", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 指定した契約内の引数アカウントIDに該当するアカウントのアカウントマスタ情報を取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="accountID">アカウントID</param>
        /// <returns>アカウントマスタオブジェクト</returns>
        public static Account Account_Select(LoginStatus loginStatus, AccountID accountID)
        {
            // A null reply body gives a null Account rather than an exception, so callers check
            // the result.
            var args = new { login = loginStatus, accountID = accountID };
            var value = invokeAPI<Account>("Account_Select", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// HTコードから、アカウントマスタを特定します。
        /// </summary>
        /// <param name="login">ログイン情報</param>
        /// <param name="handyCode">HTコード</param>
        /// <returns>アカウントマスタ情報</returns>
        public static Account Account_Select_for_HT(LoginStatus login, HandyCode handyCode)
        {
            // handyCode is serialized with its full object shape. Under the Auto setting, a
            // derived HandyCode instance carries its type name.
            var args = new { login = login, handyCode = handyCode };
            Account value = invokeAPI<Account>("Account_Select_for_HT", getArgsContent(args));
            return value;
        }

        #endregion

        #region 倉庫マスタ処理

        /// <summary>
        /// 倉庫マスタリスト
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="forSearch">検索用の値取得かどうか？(省略時:false)</param>
        /// <param name="accountRestrict">分担率に基づいて取得するかどうか？(省略時:false)</param>
        /// <returns></returns>
        public static List<Warehouse> Warehouse_GetList(LoginStatus login, bool forSearch = false, bool accountRestrict = false)
        {
            // Both flags default to false and are always sent, so the server never sees either of
            // them missing.
            var args = new { login = login, forSearch = forSearch, accountRestrict = accountRestrict };
            var list = invokeAPI<List<Warehouse>>("Warehouse_GetList", getArgsContent(args));
            return list;
        }

        /// <summary>
        /// 倉庫マスタリストを検索します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static WarehouseSearchResult Warehouse_Search(LoginStatus login, WarehouseMasterSearchCondition condition = null)
        {
            // condition defaults to null, in which case it is sent as the JSON literal null under
            // the key condition.
            var args = new { loginStatus = login, condition = condition };
            var result = invokeAPI<WarehouseSearchResult>("Warehouse_Search", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 指定した契約内の倉庫コードに該当する倉庫のアカウントマスタ情報を取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="accountID">アカウントID</param>
        /// <returns>アカウントマスタオブジェクト</returns>
        public static Warehouse Warehouse_Select(LoginStatus loginStatus, WarehouseCode warehouseCode)
        {
            // The login is sent as loginStatus and the code object as warehouseCode. A trailing
            // comma in an anonymous object declaration is allowed and adds no member.
            var args = new
            {
                loginStatus = loginStatus,
                warehouseCode = warehouseCode,
            };
            var value = invokeAPI<Warehouse>("Warehouse_Select", getArgsContent(args));
            return value;
        }

        #endregion

        #region 商品マスタ処理

        /// <summary>
        /// 商品マスタリストを検索します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static ArticleSearchResult Article_Search(LoginStatus loginStatus, ArticleMasterSearchCondition condition)
        {
            // Sends the search condition with its full object graph, so any derived condition type
            // keeps its $type.
            var args = new
            {
                loginStatus = loginStatus,
                condition = condition,
            };
            var value = invokeAPI<ArticleSearchResult>("Article_Search", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 商品マスタリストを検索し、総カウントを返します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>商品情報総カウント</returns>
        public static int Article_SearchCount(LoginStatus login, ArticleMasterSearchCondition condition)
        {
            var args = new
            {
                loginStatus = login,
                condition = condition,
            };
            // The count comes back as a bare JSON number. A body that does not convert to int is
            // routed through throwRestApiException.
            var value = invokeAPI<int>("Article_SearchCount", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 指定した契約内の商品コードに該当する商品のアカウントマスタ情報を取得します
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <param name="articleBarcode">検索対象商品に付属するJANコード</param>
        /// <param name="setting">システム設定値</param>
        /// <returns>アカウントマスタオブジェクト</returns>
        public static Article Article_Select(LoginStatus loginStatus, ArticleBarcode articleBarcode, SystemSettings setting, string[] extraParameters = null)
        {
            Article value;
            // The extra-parameter endpoint is used only when the array is non-null and non-empty.
            // Both null and a zero-length array select the plain Article_Select endpoint.
            if (extraParameters != null && extraParameters.Length > 0)
            {
                var args = new
                {
                    loginStatus = loginStatus,
                    articleBarcode = articleBarcode,
                    extraParameters = extraParameters
                };
                // The names in extraParameters are sent as a JSON string array under
                // extraParameters.
                value = invokeAPI<Article>("Article_SelectExtra", getArgsContent(args));
            }
            else
            {
                var args = new
                {
                    loginStatus = loginStatus,
                    articleBarcode = articleBarcode,
                };
                // The plain endpoint receives only the login and the barcode.
                value = invokeAPI<Article>("Article_Select", getArgsContent(args));
            }
            // The lot-required flags are cleared only when a setting is supplied and its
            // DisplayArticleInputLot is false. A null setting, or a null article, leaves the
            // server values unchanged.
            if (value != null && setting != null && !setting.DisplayArticleInputLot)
            {//設定により利用しない場合は必須なしとする(設定を渡さない呼び出しはそのまま)
                value.Lot1Required = RequiredFlag.NotRequired;
                value.Lot2Required = RequiredFlag.NotRequired;
            }
            return value;
        }

        /// <summary>
        /// 指定した契約内の商品コードに該当する商品のアカウントマスタ情報を取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="articleBarcode">検索対象商品に付属するJANコード</param>
        /// <param name="setting">システム設定値</param>
        /// <returns>アカウントマスタオブジェクト</returns>
        public static Article Article_Select(LoginStatus loginStatus, ArticleBarcode articleBarcode, SystemSettings setting)
        {
            string[] extraParameteres = null;
            // && binds tighter than ||, so this reads as (setting non-null and lot 1 condition) or
            // (setting non-null and lot 2 condition). For example, lot 2 set to UsingFirstReadDate
            // with DatePurposeLot2 BestBeforeDate requests the extra data even when lot 1 matches
            // neither value. A null setting requests nothing extra.
            if (setting != null &&
                (setting.DateFormatingLot1 == DateFormatingType.UsingFirstReadDate
                && setting.DatePurposeLot1 == DatePurposeType.BestBeforeDate)
                || setting != null &&
                (setting.DateFormatingLot2 == DateFormatingType.UsingFirstReadDate
                && setting.DatePurposeLot2 == DatePurposeType.BestBeforeDate))
            {
                // The single name "LastArrivalLot" is what switches the call to the
                // Article_SelectExtra endpoint in the other overload.
                extraParameteres = new string[] { "LastArrivalLot" };
            }
            // Passing four arguments binds to the overload with extraParameters. A three-argument
            // call from elsewhere binds to this overload, because C# prefers the candidate that
            // needs no omitted optional parameter.
            return Article_Select(loginStatus, articleBarcode, setting, extraParameteres);
        }

        /// <summary>
        /// 指定した検索条件で指定のバーコードが何行目に位置するか？のカウントを取得
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">商品マスタ検索条件</param>
        /// <param name="barcode">検索対象のバーコード</param>
        /// <returns>該当行</returns>
        public static int Article_GetRownum(LoginStatus login, ArticleMasterSearchCondition condition, ArticleBarcode barcode)
        {
            // The barcode is sent together with the same condition object used for the search, so
            // the row number is computed within that condition's result set and ordering.
            var args = new
            {
                login = login,
                condition = condition,
                barcode = barcode
            };
            // The row position comes back as a bare JSON number.
            var result = invokeAPI<int>("Article_GetRownum", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 商品マスタに登録されている"単位"の一覧を重複排除の上取得します。
        /// </summary>
        /// <param name="login">ログイン情報</param>
        /// <returns>取得単位リスト</returns>
        public static List<string> Article_GetUnitList(LoginStatus login)
        {
            // The body is the bare LoginStatus. The comment above says duplicate removal is done
            // before the list arrives, and this method does no filtering of its own.
            var list = invokeAPI<List<string>>("Article_GetUnitList", getArgsContent(login));
            return list;
        }

        /// <summary>
        /// 指定された契約内の商品分類マスター一覧を取得します。
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <param name="includeAll">「包含」項目を含むかどうか</param>
        /// <returns>コードマスター一覧</returns>
        public static List<ArticleCategory> Article_GetCategoryList(LoginStatus loginStatus, bool includeAll)
        {
            // includeAll is always sent, so each caller must choose explicitly whether the
            // all-inclusive entry is returned.
            var args = new
            {
                loginStatus = loginStatus,
                includeAll = includeAll,
            };
            // A null reply gives a null list, not an empty one.
            var list = invokeAPI<List<ArticleCategory>>("Article_GetCategoryList", getArgsContent(args));
            return list;
        }
        #endregion

        #region 商品分類マスタ処理

        /// <summary>
        /// 商品分類リストを検索します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static ArticleCategorySearchResult ArticleCategory_Search(LoginStatus login, ArticleCategoryMasterSearchCondition condition)
        {
            // Follows the same login key convention (loginStatus) as the other master Search
            // methods.
            var args = new
            {
                loginStatus = login,
                condition = condition,
            };
            var result = invokeAPI<ArticleCategorySearchResult>("ArticleCategory_Search", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 商品分類マスタオブジェクトを取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="code">商品分類コードオブジェクト</param>
        /// <returns>if not null;商品分類マスタオブジェクト</returns>
        public static ArticleCategory ArticleCategory_Select(LoginStatus login, ArticleCategoryCode code)
        {
            // Select endpoints like this one take the login under the key login, while the Search
            // endpoints use loginStatus.
            var args = new { login = login, code = code };
            var result = invokeAPI<ArticleCategory>("ArticleCategory_Select", getArgsContent(args));
            return result;
        }

        #endregion

        #region セット商品マスタ処理

        /// <summary>
        /// セット品マスタリストを検索します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static SetItemSearchResult SetItem_Search(LoginStatus login, SetItemMasterSearchCondition condition)
        {
            // The result type carries whatever paging or count data SetItemSearchResult defines.
            // This method passes it through without changes.
            var args = new
            {
                loginStatus = login,
                condition = condition,
            };
            var result = invokeAPI<SetItemSearchResult>("SetItem_Search", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 引数のバーコードに該当するセット品の情報を取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="setItemBarcode">セット品のバーコード</param>
        /// <returns>セット品</returns>
        public static SetItem SetItem_Select(LoginStatus login, ArticleBarcode setItemBarcode)
        {
            // The barcode is sent under the key SetItemBarcode, with a capital S, unlike the other
            // camel-case keys. Changing the case changes the JSON key.
            var args = new
            {
                loginStatus = login,
                SetItemBarcode = setItemBarcode,
            };
            var result = invokeAPI<SetItem>("SetItem_Select", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 引数のバーコードに該当するセット品の情報を取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="setItemBarcodelist">セット品のバーコードリスト</param>
        /// <param name="withShippableQuantity">総在庫-使用済予約数を返すかどうかの未使用フラグ</param>
        /// <returns>セット品</returns>
        public static List<SetItem> SetItem_SelectRange(LoginStatus login, List<ArticleBarcode> setItemBarcodelist, bool withShippableQuantity)
        {
            // withShippableQuantity is forwarded as given. The list of barcodes is sent as one
            // JSON array, so a single request covers every set item in it.
            var args = new
            {
                loginStatus = login,
                setItemBarcodelist = setItemBarcodelist,
                withShippableQuantity = withShippableQuantity,
            };
            var result = invokeAPI<List<SetItem>>("SetItem_SelectRange", getArgsContent(args));
            return result;
        }
        #endregion

        #region ロケーションマスタ処理

        /// <summary>
        /// ロケーションマスタリストを検索します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static LocationSearchResult Location_Search(LoginStatus login, LocationMasterSearchCondition condition)
        {
            // Sends the condition object as a whole. Any filtering or sorting happens on the
            // server.
            var args = new
            {
                loginStatus = login,
                condition = condition,
            };
            var result = invokeAPI<LocationSearchResult>("Location_Search", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// ロケーションマスタオブジェクトを取得します
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <param name="warehouseCode">倉庫コードオブジェクト</param>
        /// <param name="locationCode"　>ロケーションコードオブジェクト</param>
        /// <returns>ロケーションマスタオブジェクト</returns>
        public static Location Location_Select(LoginStatus loginStatus, WarehouseCode warehouseCode, LocationCode locationCode)
        {
            // Both the warehouse code and the location code are sent, so a location is looked up
            // within its warehouse.
            var args = new { loginStatus = loginStatus, warehouseCode = warehouseCode, locationCode = locationCode };

            var result = invokeAPI<Location>("Location_Select", getArgsContent(args));
            return result;
        }

        #endregion

        #region ゾーンマスタ処理

        /// <summary>
        /// ゾーンマスタリストを検索します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static ZoneSearchResult Zone_Search(LoginStatus login, ZoneMasterSearchCondition condition)
        {
            // Uses the same request shape, loginStatus plus condition, as the other Search
            // methods.
            var args = new
            {
                loginStatus = login,
                condition = condition,
            };
            var result = invokeAPI<ZoneSearchResult>("Zone_Search", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// ゾーンマスタオブジェクトを取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="warehouseCode">倉庫コードオブジェクト</param>
        /// <param name="zoneCode">ゾーンコードオブジェクト</param>
        /// <returns>ゾーンマスタオブジェクト</returns>
        public static Zone Zone_Select(LoginStatus login, WarehouseCode warehouseCode, ZoneCode zoneCode)
        {
            // A zone is identified by its warehouse and its zone code together, and both are sent
            // as objects.
            var args = new { loginStatus = login, warehouseCode = warehouseCode, zoneCode = zoneCode };

            var result = invokeAPI<Zone>("Zone_Select", getArgsContent(args));
            return result;
        }

        #endregion

        #region 事由マスタ処理

        /// <summary>
        /// 事由マスタリストを検索します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static ReasonSearchResult Reason_Search(LoginStatus login, ReasonMasterSearchCondition condition)
        {
            // Sends the reason search condition under condition.
            var args = new
            {
                loginStatus = login,
                condition = condition,
            };
            var result = invokeAPI<ReasonSearchResult>("Reason_Search", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 事由マスタを取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="code">商品分類コードオブジェクト</param>
        /// <returns>if not null;商品分類マスタオブジェクト</returns>
        public static Reason Reason_Select(LoginStatus login, ReasonCode code)
        {
            // Sends the login as login and the ReasonCode object as code.
            var args = new { login = login, code = code };
            var result = invokeAPI<Reason>("Reason_Select", getArgsContent(args));
            return result;
        }

        #endregion

        #region 得意先マスタ処理

        /// <summary>
        /// 商品分類リストを検索します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static CustomerSearchResult Customer_Search(LoginStatus login, CustomerMasterSearchCondition condition)
        {
            // Sends the customer search condition with the loginStatus key.
            var args = new
            {
                loginStatus = login,
                condition = condition,
            };
            var result = invokeAPI<CustomerSearchResult>("Customer_Search", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 取引先マスタオブジェクトを取得します
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <param name="customerCode">取引先コードオブジェクト</param>
        /// <returns>取引先マスタオブジェクト</returns>
        public static Customer Customer_Select(LoginStatus loginStatus, CustomerCode customerCode)
        {
            // Sends the customer code object under customerCode.
            var args = new
            {
                loginStatus = loginStatus,
                customerCode = customerCode,
            };
            var result = invokeAPI<Customer>("Customer_Select", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 得意先マスタの敬称リストを取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <returns>敬称リスト</returns>
        public static List<string> Customer_GetRespectNames(LoginStatus login)
        {
            // The body is the bare LoginStatus. The reply is a plain list of strings.
            var list = invokeAPI<List<string>>("Customer_GetRespectNames", getArgsContent(login));
            return list;
        }

        #endregion

        #region 納入先マスタ処理

        /// <summary>
        /// 商品分類リストを検索します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static ReceiverSearchResult Receiver_Search(LoginStatus login, ReceiverMasterSearchCondition condition)
        {
            // Sends the receiver search condition under the loginStatus and condition keys.
            var args = new
            {
                loginStatus = login,
                condition = condition,
            };
            var result = invokeAPI<ReceiverSearchResult>("Receiver_Search", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 納入先マスタを取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="code">納入先コードオブジェクト</param>
        /// <returns>if not null;商品分類マスタオブジェクト</returns>
        public static Receiver Receiver_Select(LoginStatus loginStatus, ReceiverCode code)
        {
            // The method parameter is named loginStatus but is sent under the key login, which
            // this endpoint expects.
            var args = new { login = loginStatus, code = code };
            var result = invokeAPI<Receiver>("Receiver_Select", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 納入先マスタの敬称リストを取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <returns>敬称リスト</returns>
        public static List<string> Receiver_GetRespectNames(LoginStatus login)
        {
            // Same request shape as Customer_GetRespectNames, on the receiver endpoint.
            var list = invokeAPI<List<string>>("Receiver_GetRespectNames", getArgsContent(login));
            return list;
        }

        #endregion

        #region 仕入先マスタ処理

        /// <summary>
        /// 商品分類リストを検索します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static SupplierSearchResult Supplier_Search(LoginStatus login, SupplierMasterSearchCondition condition)
        {
            // Sends the supplier search condition under the loginStatus and condition keys.
            var args = new
            {
                loginStatus = login,
                condition = condition,
            };
            var result = invokeAPI<SupplierSearchResult>("Supplier_Search", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 仕入先マスタを取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="code">仕入先コードオブジェクト</param>
        /// <returns>if not null;商品分類マスタオブジェクト</returns>
        public static Supplier Supplier_Select(LoginStatus loginStatus, SupplierCode code)
        {
            // The parameter loginStatus is again sent as login.
            var args = new { login = loginStatus, code = code };
            var result = invokeAPI<Supplier>("Supplier_Select", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 仕入先マスタの敬称リストを取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <returns>敬称リスト</returns>
        public static List<string> Supplier_GetRespectNames(LoginStatus login)
        {
            // The body is the bare LoginStatus. A null reply body gives a null list.
            var list = invokeAPI<List<string>>("Supplier_GetRespectNames", getArgsContent(login));
            return list;
        }

        #endregion

        #region 在庫状態マスタ処理

        /// <summary>
        /// 在庫状態マスタを取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="code">仕入先コードオブジェクト</param>
        /// <returns>if not null;在庫状態マスタオブジェクト</returns>
        public static StockStatus StockStatus_Select(LoginStatus login, StockStatusCode code)
        {
            // Sends the StockStatusCode object under code.
            var args = new { login = login, code = code };
            var result = invokeAPI<StockStatus>("StockStatus_Select", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 在庫状態マスタを取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="code">仕入先コード(文字列)</param>
        /// <returns>if not null;在庫状態マスタオブジェクト</returns>
        public static StockStatus StockStatus_Select_StringCode(LoginStatus loginStatus, string code)
        {
            // The plain string code goes under the same key, code, as in StockStatus_Select. Only
            // the endpoint name tells the server which form it is getting.
            var args = new { login = loginStatus, code = code };
            var result = invokeAPI<StockStatus>("StockStatus_Select_StringCode", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 指定契約の在庫状態マスターリストを取得します。
        /// </summary>
        /// <param name="loginStatus">ログイン情報</param>
        /// <param name="forSearch">検索用の値の取得かどうか？</param>
        /// <returns>コードマスター一覧</returns>
        public static List<StockStatus> StockStatus_GetList(LoginStatus loginStatus, bool forSearch)
        {
            // forSearch has no default here, so callers must always pass it.
            var args = new { login = loginStatus, forSearch = forSearch };
            var list = invokeAPI<List<StockStatus>>("StockStatus_GetList", getArgsContent(args));
            return list;
        }

        #endregion

        #region 入荷予定伝票

        /// <summary>
        /// 指定した条件に合致する入荷指示の総数を取得します
        /// </summary>
        public static ArrivalIndicationSlipSearchResult ArrivalIndication_Search(LoginStatus loginStatus, ArrivalIndicationSlipSearchCondition condition)
        {
            // The catch rethrows with throw;, so an AggregateException from the blocking waits, an
            // HttpRequestException for a non-success status, or whatever throwRestApiException
            // raises reaches the caller unchanged.
            try
            {
                var args = new
                {
                    loginStatus = loginStatus,
                    condition = condition,
                };
                var result = invokeAPI<ArrivalIndicationSlipSearchResult>("ArrivalIndication_Search", getArgsContent(args));
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した入荷予定伝票Noに該当する入荷指示伝票ヘッダ情報を取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slipNo">入荷予定伝票Noオブジェクト</param>
        /// <returns>伝票No</returns>
        public static ArrivalIndicationSlip ArrivalIndication_Select(LoginStatus loginStatus, SlipNo slipNo)
        {
            try
            {
                // The SlipNo object is sent whole under slipNo.
                var args = new { loginStatus = loginStatus, slipNo = slipNo };
                var value = invokeAPI<ArrivalIndicationSlip>("ArrivalIndication_Select", getArgsContent(args));
                return value;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した入荷指示伝票No内の検索条件に該当する入荷指示伝票明細情報リスト、該当リスト数を取得します。
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slipNo">入荷指示伝票No</param>
        /// <param name="keyCode">検索キーコード</param>
        /// <param name="lot1">検索ロット1</param>
        /// <param name="lot2">検索ロット2</param>
        /// <param name="locationCode">検索ロケーションコード</param>
        /// <returns>入荷指示伝票明細情報リスト</returns>
        public static List<ArrivalIndicationSlipDetail> ArrivalIndication_SearchDetail(LoginStatus loginStatus, string slipNo,
                                                                            string keyCode, string lot1, string lot2, string locationCode)
        {
            try
            {
                // Every filter is sent as a plain string, so a null filter is sent as JSON null.
                // The slip number here is a string, not a SlipNo.
                var args = new { loginStatus = loginStatus, slipNo = slipNo, keyCode = keyCode, lot1 = lot1, lot2 = lot2, locationCode = locationCode };
                var list = invokeAPI<List<ArrivalIndicationSlipDetail>>("ArrivalIndication_SearchDetail", getArgsContent(args));
                return list;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 検索条件を指定して、入荷指示伝票リストを取得します。
        /// </summary>
        /// <param name="loginStatus">ログイン情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>リスト</returns>
        public static List<ArrivalIndicationSlipDetail> ArrivalIndication_SearchDetail2(LoginStatus loginStatus, SlipDetailSearchCondition condition)
        {
            // This variant sends one SlipDetailSearchCondition instead of the separate strings
            // that ArrivalIndication_SearchDetail uses.
            var args = new { loginStatus = loginStatus, condition = condition };
            var list = invokeAPI<List<ArrivalIndicationSlipDetail>>("ArrivalIndication_SearchDetail2", getArgsContent(args));
            return list;
        }

        /// <summary>
        /// 指定した入荷予定伝票Noの既定行目の入荷指示伝票明細情報を取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slipNo">入荷指示伝票No</param>
        /// <param name="detailNo">明細No</param>
        /// <returns>入荷指示伝票明細</returns>
        public static ArrivalIndicationSlipDetail ArrivalIndication_SelectDetail(LoginStatus loginStatus, string slipNo, int detailNo)
        {
            // The row is addressed by the slip number string and the integer detail number, both
            // sent under the login key convention.
            var args = new { login = loginStatus, slipNo = slipNo, detailNo = detailNo };
            var value = invokeAPI<ArrivalIndicationSlipDetail>("ArrivalIndication_SelectDetail", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 指定した入荷指示の伝票のヘッダ情報を更新します
        /// </summary>
        /// <param name="login">ログインでアクティブな認証情報</param>
        /// <param name="slipHeader">更新伝票</param>
        public static void ArrivalIndication_UpdateHeader(LoginStatus login, ArrivalIndicationSlip slipHeader)
        {
            // Takes the void path. The update counts as done only when the server answers with an
            // empty body or the literal null.
            var args = new { login = login, slipHeader = slipHeader };
            invokeAPI("ArrivalIndication_UpdateHeader", getArgsContent(args));
        }

        /// <summary>
        /// 指定した入荷指示伝票の作業状態を完了にします。
        /// </summary>
        /// <param name="login">ログインで有効な認証情報</param>
        /// <param name="slip"入荷指示伝票</param>
        public static bool ArrivalIndication_CompleteWorkingStatus(LoginStatus login, ArrivalIndicationSlip slip)
        {
            // The result comes back as a JSON boolean and is returned as the server sent it.
            var args = new { login = login, slip = slip };
            bool result = invokeAPI<bool>("ArrivalIndication_CompleteWorkingStatus", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 指定した入荷指示伝票の作業状態を作業中にします。
        /// </summary>
        /// <param name="login">ログインで有効な認証情報</param>
        /// <param name="slip"入荷指示伝票</param>
        public static ArrivalIndicationSlip ArrivalIndication_RenewWorkingStatus(LoginStatus login, ArrivalIndicationSlip slip)
        {
            // The server returns the slip after its status change. Callers should use this
            // returned object rather than the one they passed in.
            var args = new { login = login, slip = slip };
            ArrivalIndicationSlip reSlip = invokeAPI<ArrivalIndicationSlip>("ArrivalIndication_RenewWorkingStatus", getArgsContent(args));
            return reSlip;
        }

        #endregion

        #region 入荷実績伝票

        #region 入荷実績

        /// <summary>
        /// 指定した条件に合致する入荷実績伝票の総数を取得します
        /// </summary>
        public static ArrivalResultSlipSearchResult Arrival_ResultSearch(LoginStatus loginStatus, ArrivalResultSlipSearchCondition condition)
        {
            // Sends the arrival result search condition. The catch rethrows unchanged.
            try
            {
                var args = new
                {
                    loginStatus = loginStatus,
                    condition = condition,
                };
                var result = invokeAPI<ArrivalResultSlipSearchResult>("Arrival_ResultSearch", getArgsContent(args));
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した入荷実績伝票Noに該当する入荷実績伝票ヘッダ情報を取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slipNo">入荷実績伝票Noオブジェクト</param>
        /// <returns>伝票No</returns>
        public static ArrivalResultSlip Arrival_ResultSelect(LoginStatus login, SlipNo slipNo)
        {
            try
            {
                // The method parameter login is sent under the key loginStatus for this endpoint.
                var args = new { loginStatus = login, slipNo = slipNo };
                var value = invokeAPI<ArrivalResultSlip>("Arrival_ResultSelect", getArgsContent(args));
                return value;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 入荷実績伝票明細情報を取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="slipNo">入荷実績伝票No</param>
        /// <param name="detailNo">明細No</param>
        /// <returns>入荷実績伝票情報</returns>
        public static ArrivalResultSlipDetail Arrival_ResultSelectDetail(LoginStatus login, SlipNo slipNo, int detailNo)
        {
            // A result detail row is addressed by its SlipNo object and its integer detail number.
            var args = new { login = login, slipNo = slipNo, detailNo = detailNo };
            var value = invokeAPI<ArrivalResultSlipDetail>("Arrival_ResultSelectDetail", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 入力方式を指定して、新規に登録する入荷実績伝票のデフォルト値データを取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="method">入力方式</param>
        /// <returns>入荷実績伝票情報</returns>
        public static ArrivalResultSlip Arrival_ResultGetInitialSlip(LoginStatus loginStatus, ResultInputMethod method)
        {
            // The ResultInputMethod value is serialized as Json.NET writes it by default, which is
            // the underlying number for an enum without a converter.
            var args = new { loginStatus = loginStatus, method = method };
            var value = invokeAPI<ArrivalResultSlip>("Arrival_ResultGetInitialSlip", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 指定した入荷実績伝票情報をDBに新規追加します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slip">入荷実績伝票情報</param>
        /// <returns>JSON入荷実績伝票情報(JSON)</returns>
        public static ArrivalResultSlip Arrival_ResultAdd(LoginStatus loginStatus, ArrivalResultSlip slip)
        {
            // The slip is sent with its full graph. The returned slip is the server's stored
            // version, so callers should use it for later updates.
            var args = new { login = loginStatus, slip = slip };
            var value = invokeAPI<ArrivalResultSlip>("Arrival_ResultAdd", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 出荷実績伝票に基づいて、新規に入荷実績伝票を登録します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slip">出荷実績伝票情報</param>
        /// <returns>入荷実績伝票情報</returns>
        public static ArrivalResultSlip Arrival_ResultAddFromShipment(LoginStatus loginStatus, ShipmentResultSlip slip)
        {
            // The shipment result slip is the source of the new arrival slip, and the reply is the
            // created arrival slip.
            var args = new { login = loginStatus, slip = slip };
            var value = invokeAPI<ArrivalResultSlip>("Arrival_ResultAddFromShipment", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 出荷実績から元伝票情報を引継ぎ入荷実績で登録。Shipment_ResultAdd_Mobileとほぼ同等（get）
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slip">出荷実績伝票情報</param>
        /// <returns>入荷実績伝票情報</returns>
        public static ArrivalResultSlip Arrival_ResultAddFromShipment2(LoginStatus loginStatus, ShipmentResultSlip slip)
        {
            // Same request shape as Arrival_ResultAddFromShipment, on a separate endpoint.
            var args = new { login = loginStatus, slip = slip };
            var value = invokeAPI<ArrivalResultSlip>("Arrival_ResultAddFromShipment2", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 指定した入荷実績伝票情報をDBに上書き更新します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slip">入荷実績伝票情報</param>
        public static void Arrival_ResultUpdate(LoginStatus login, ArrivalResultSlip slip)
        {
            // Takes the void path, so only an empty or null body counts as a successful update.
            var args = new { login = login, slip = slip };
            invokeAPI("Arrival_ResultUpdate", getArgsContent(args));
        }

        /// <summary>
        /// 指定した入荷実績伝票のヘッダ情報を更新します
        /// </summary>
        /// <param name="login">ログインでアクティブな認証情報</param>
        /// <param name="slipHeader">更新伝票</param>
        public static void Arrival_UpdateHeader(LoginStatus login, ArrivalResultSlip slipHeader)
        {
            // Sends the header under slipHeader, while Arrival_ResultUpdate uses slip. The
            // endpoint binds by key name.
            var args = new { login = login, slipHeader = slipHeader };
            invokeAPI("Arrival_UpdateHeader", getArgsContent(args));
        }

        /// <summary>
        /// 指定した入荷実績伝票の備考を更新します。
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="slipNo">入荷実績伝票No</param>
        /// <param name="detailNo">明細No</param>
        /// <param name="remark">備考</param>
        public static void Arrival_ResultUpdateSlipDetailRemark(LoginStatus login, SlipNo slipNo, int detailNo, string remark)
        {
            // Sends four flat fields. A null remark is sent as JSON null.
            var args = new { login = login, slipNo = slipNo, detailNo = detailNo, remark = remark };
            invokeAPI("Arrival_ResultUpdateSlipDetailRemark", getArgsContent(args));
        }

        /// <summary>
        /// 指定した出荷実績伝票と納品書ナンバーに該当する実績明細作成対象となる出荷実績伝票ヘッダ・明細を取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slipNo"></param>
        /// <returns></returns>
        public static ArrivalResultSlip Arrival_CopyFromShipmentResult(LoginStatus loginStatus, SlipNo slipNo)
        {
            // Only the SlipNo is sent. The server builds the arrival slip from the stored shipment
            // result.
            var args = new { loginStatus = loginStatus, slipNo = slipNo };
            var value = invokeAPI<ArrivalResultSlip>("Arrival_CopyFromShipmentResult", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 検品の検品を指定して、DBに新規登録もしくは更新します。
        /// </summary>
        /// <param name="loginStatus">ログインで有効な認証情報</param>
        /// <param name="receiptSlipDetail">検品明細</param>
        /// <param name="startDate">作業開始日時</param>
        /// <param name="force">過剰検品等チェックを実施しない場合はtrue</param>
        /// <returns>入荷実績伝票情報</returns>
        /// <exception cref=";!--'行指定が範囲外です。'--&gt;RangeException" >検品数が既定値より多い場合</exception>
        public static ArrivalResultSlip Arrival_AddInspectionDetail(
            LoginStatus loginStatus,
            ResultSlipDetail arrivalSlipDetail,
            DateTime startDate,
            bool force)
        {
            try
            {
                // The detail is sent under the key receiptSlipDetail, even though the parameter is
                // named arrivalSlipDetail. startDate goes as a Json.NET date string, and force
                // tells the server to skip its excess checks.
                var args = new
                {
                    loginStatus = loginStatus,
                    receiptSlipDetail = arrivalSlipDetail,
                    startDate = startDate,
                    force = force,
                };
                ArrivalResultSlip value = invokeAPI<ArrivalResultSlip>("Arrival_AddInspectionDetail", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した入荷指示伝票No内の指定明細行をベースに、入荷実績予定数で検品
        /// を実施し、新規に入荷実績明細を登録します。
        /// </summary>
        /// <param name="login">ログインで有効な認証情報</param>
        /// <param name="slipNo">入荷指示伝票No</param>
        /// <param name="detailNo">明細No</param>
        /// <returns>入荷実績伝票情報</returns>
        public static ArrivalResultSlip Arrival_AddInspectionDetailShortage(LoginStatus loginStatus, string slipNo, int detailNo)
        {
            try
            {
                // Sends the instruction slip number as a string and the row as an integer. The
                // server decides the inspected quantity.
                var args = new { loginStatus = loginStatus, slipNo = slipNo, detailNo = detailNo };
                ArrivalResultSlip value = invokeAPI<ArrivalResultSlip>("Arrival_AddInspectionDetailShortage", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        #region 入荷実績単体伝票情報処理 Mobile

        /// <summary>
        /// 指定したトークンを持つ入荷実績伝票ヘッダ情報を取得する。
        /// </summary>
        public static ArrivalResultSlip Arrival_ResultSelect_Mobile(LoginStatus loginStatus, string token)
        {
            try
            {
                // The token is sent as a plain string. The reply is the header for that token, or
                // null when the body is the literal null.
                var args = new { loginStatus = loginStatus, token = token};
                var value = invokeAPI<ArrivalResultSlip>("Arrival_ResultSelect_Mobile", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定したトークンを持つ入荷実績伝票ヘッダ情報を取得する。
        /// </summary>
        public static ArrivalResultSlip Arrival_ResultSelect_Mobile2(LoginStatus loginStatus, string token)
        {
            try
            {
                // Same arguments as Arrival_ResultSelect_Mobile, sent to a separate endpoint.
                var args = new { loginStatus = loginStatus, token = token};
                var value = invokeAPI<ArrivalResultSlip>("Arrival_ResultSelect_Mobile2", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した入荷実績伝票No(SerialID文字列でも可)に該当する入荷実績伝票明細情報の総数を取得します
        /// </summary>
        public static int Arrival_ResultDetailCount_Mobile(LoginStatus loginStatus, string token)
        {
            try
            {
                var args = new { loginStatus = loginStatus, token = token};
                // The detail count comes back as a bare JSON number.
                var value = invokeAPI<int>("Arrival_ResultDetailCount_Mobile", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した入荷実績伝票情報をDBに新規追加します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">入荷実績伝票情報</param>
        /// <param name="detail">入荷実績伝票明細情報</param>
        /// <returns>入荷実績伝票情報(XML)</returns>
        public static void Arrival_ResultAddDetail_Mobile(LoginStatus loginStatus, ArrivalResultSlip header, ResultSlipDetail detail)
        {
            try
            {
                // Sends the header and the single detail row together, and takes the void path, so
                // any non-empty, non-null body is raised as an error.
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                invokeAPI("Arrival_ResultAddDetail_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した入荷実績伝票情報をDBに新規追加します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">入荷実績伝票情報</param>
        /// <param name="detail">入荷実績伝票明細情報</param>
        /// <returns>入荷実績伝票情報(XML)</returns>
        public static int Arrival_ResultAddDetail_Mobile2(LoginStatus loginStatus, ArrivalResultSlip header, ResultSlipDetail detail)
        {
            try
            {
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                // The integer returned by the server is passed through without interpretation.
                var value = invokeAPI<int>("Arrival_ResultAddDetail_Mobile2", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した入荷実績伝票ヘッダ情報をDBに上書き更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">入荷実績伝票情報</param>
        public static void Arrival_ResultUpdateHeader_Mobile(LoginStatus loginStatus, ArrivalResultSlip header)
        {
            try
            {
                // Only the header is sent. Any detail rows inside it are serialized as part of it.
                var args = new { loginStatus = loginStatus, header = header };
                invokeAPI("Arrival_ResultUpdateHeader_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した入荷実績伝票情報をDBに上書き更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">入荷実績伝票情報</param>
        /// <param name="detail">入荷実績伝票明細情報</param>
        public static void Arrival_ResultUpdateDetail_Mobile(LoginStatus loginStatus, ArrivalResultSlip header, ResultSlipDetail detail)
        {
            try
            {
                // Sends the header and the detail that the server should overwrite.
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                invokeAPI("Arrival_ResultUpdateDetail_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した入荷実績伝票情報をDBに上書き更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">入荷実績伝票情報</param>
        /// <param name="detail">入荷実績伝票明細情報</param>
        /// <returns>更新行</returns>
        public static int Arrival_ResultUpdateDetail_Mobile2(LoginStatus loginStatus, ArrivalResultSlip header, ResultSlipDetail detail)
        {
            try
            {
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                // Returns the integer the server sends back.
                var value = invokeAPI<int>("Arrival_ResultUpdateDetail_Mobile2", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した入荷実績伝票情報をDBから削除します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">入荷実績伝票情報</param>
        /// <param name="detail">入荷実績伝票明細情報</param>
        public static void Arrival_ResultRemoveDetail_Mobile(LoginStatus loginStatus, ArrivalResultSlip header, ResultSlipDetail detail)
        {
            try
            {
                // The header and detail identify the row the server removes. The void path raises
                // any non-empty reply as an error.
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                invokeAPI("Arrival_ResultRemoveDetail_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定したトークンを持つ入荷実績伝票ヘッダ情報を新規登録します。
        /// </summary>
        public static SlipNo Arrival_ResultAdd_Mobile(LoginStatus loginStatus, string token)
        {
            try
            {
                var args = new { loginStatus = loginStatus, token = token };
                // The reply is the SlipNo of the newly registered header.
                var value = invokeAPI<SlipNo>("Arrival_ResultAdd_Mobile", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #endregion

        #endregion

        #region 出荷指示処理 Slip.ShipmentIndication.svc
        /// <summary>
        /// 指定した条件に合致する出荷指示の総数を取得します
        /// </summary>
        public static ShipmentIndicationSlipSearchResult ShipmentIndication_Search(LoginStatus loginStatus, ShipmentIndicationSlipSearchCondition condition)
        {
            try
            {
                // Sends the shipment instruction search condition. The catch rethrows unchanged.
                var args = new
                {
                    loginStatus = loginStatus,
                    condition = condition,
                };
                var result = invokeAPI<ShipmentIndicationSlipSearchResult>("ShipmentIndication_Search", getArgsContent(args));
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷予定伝票Noに該当する出荷指示伝票ヘッダ情報を取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slipNo">出荷予定伝票Noオブジェクト</param>
        /// <returns>伝票No</returns>
        public static ShipmentIndicationSlip ShipmentIndication_Select(LoginStatus loginStatus, SlipNo slipNo)
        {
            try
            {
                // Sends the SlipNo object to look up the instruction header.
                var args = new { loginStatus = loginStatus, slipNo = slipNo };
                var value = invokeAPI<ShipmentIndicationSlip>("ShipmentIndication_Select", getArgsContent(args));
                return value;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷指示伝票No内の検索条件に該当する出荷指示伝票明細情報リスト、該当リスト数を取得します。
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slipNo">出荷指示伝票No</param>
        /// <param name="keyCode">検索キーコード</param>
        /// <param name="lot1">検索ロット1</param>
        /// <param name="lot2">検索ロット2</param>
        /// <param name="locationCode">検索ロケーションコード</param>
        /// <returns>出荷指示伝票明細情報リスト</returns>
        public static List<ShipmentIndicationSlipDetail> ShipmentIndication_SearchDetail(LoginStatus loginStatus, string slipNo,
                                                                        string keyCode, string lot1, string lot2, string locationCode)
        {
            try
            {
                // Every filter is sent as a plain string, and nulls are sent as JSON null.
                var args = new { loginStatus = loginStatus, slipNo = slipNo, keyCode = keyCode, lot1 = lot1, lot2 = lot2, locationCode = locationCode };
                var list = invokeAPI<List<ShipmentIndicationSlipDetail>>("ShipmentIndication_SearchDetail", getArgsContent(args));
                return list;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 検索条件を指定して、出荷指示伝票リストを取得します。
        /// </summary>
        /// <param name="loginStatus">ログイン情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>リスト</returns>
        public static List<ShipmentIndicationSlipDetail> ShipmentIndication_SearchDetail2(LoginStatus loginStatus, SlipDetailSearchCondition condition)
        {
            // Uses the shared SlipDetailSearchCondition, the same type the arrival variant uses.
            var args = new { loginStatus = loginStatus, condition = condition };
            var list = invokeAPI<List<ShipmentIndicationSlipDetail>>("ShipmentIndication_SearchDetail2", getArgsContent(args));
            return list;
        }

        /// <summary>
        /// 指定した出荷予定伝票Noの既定行目の出荷指示伝票明細情報を取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slipNo">出荷指示伝票No</param>
        /// <param name="detailNo">明細No</param>
        /// <returns>出荷指示伝票明細情報</returns>
        public static ShipmentIndicationSlipDetail ShipmentIndication_SelectDetail(LoginStatus loginStatus, string slipNo, int detailNo)
        {
            // The row is addressed by the slip number string and the detail number under the login
            // key convention.
            var args = new { login = loginStatus, slipNo = slipNo, detailNo = detailNo };
            var value = invokeAPI<ShipmentIndicationSlipDetail>("ShipmentIndication_SelectDetail", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 指定した出荷指示の伝票のヘッダ情報を更新します
        /// </summary>
        /// <param name="login">ログインでアクティブな認証情報</param>
        /// <param name="slipHeader">更新伝票</param>
        public static void ShipmentIndication_UpdateHeader(LoginStatus login, ShipmentIndicationSlip slipHeader)
        {
            // Takes the void path and sends the header under slipHeader.
            var args = new { login = login, slipHeader = slipHeader };
            invokeAPI("ShipmentIndication_UpdateHeader", getArgsContent(args));
        }

        /// <summary>
        /// 指定した出荷指示伝票の作業状態を完了にします。
        /// </summary>
        /// <param name="login">ログインで有効な認証情報</param>
        /// <param name="slip"出荷指示伝票</param>
        public static bool ShipmentIndication_CompleteWorkingStatus(LoginStatus login, ShipmentIndicationSlip slip)
        {
            // Returns the boolean the server sends back.
            var args = new { login = login, slip = slip };
            bool result = invokeAPI<bool>("ShipmentIndication_CompleteWorkingStatus", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 指定した出荷指示伝票の作業状態を作業中にします。
        /// </summary>
        /// <param name="login">ログインで有効な認証情報</param>
        /// <param name="slip"出荷指示伝票</param>
        public static ShipmentIndicationSlip ShipmentIndication_RenewWorkingStatus(LoginStatus login, ShipmentIndicationSlip slip)
        {
            // The returned slip reflects the status change and should replace the caller's copy.
            var args = new { login = login, slip = slip };
            var reSlip = invokeAPI<ShipmentIndicationSlip>("ShipmentIndication_RenewWorkingStatus", getArgsContent(args));
            return reSlip;
        }

        /// <summary>
        /// 指定した出荷指示伝票に紐付く出荷予定伝票を削除して、出荷指示伝票の作業状態を完了にします。
        /// </summary>
        /// <param name="login">ログインで有効な認証情報</param>
        /// <param name="slip">出荷指示伝票</param>
        /// <returns>出荷指示伝票</returns>
        public static ShipmentIndicationSlip ShipmentIndication_ReservationRemoveAndCompleteWorkingStatus(LoginStatus login, ShipmentIndicationSlip slip)
        {
            // The reply is the instruction slip after the server has removed the reservations and
            // changed the status.
            var args = new { login = login, slip = slip };
            var ret = invokeAPI<ShipmentIndicationSlip>("ShipmentIndication_ReservationRemoveAndCompleteWorkingStatus", getArgsContent(args));
            return ret;
        }

        /// <summary>
        /// 指定した出荷指示伝票No内の明細行を未完時削除します。
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="slip">出荷指示伝票</param>
        /// <param name="addOutline">追加の予定No</param>
        /// <returns>出荷指示伝票</returns>
        public static ShipmentIndicationSlip ShipmentIndication_UndoneDetailRemove(LoginStatus login, ShipmentIndicationSlip slip, int addOutline)
        {
            // addOutline is sent as a plain integer next to the slip.
            var args = new { login = login, slip = slip, addOutline = addOutline };
            var ret = invokeAPI<ShipmentIndicationSlip>("ShipmentIndication_UndoneDetailRemove", getArgsContent(args));
            return ret;
        }

        #endregion

        #region 出荷予定処理 svc/Slip.ShipmentReservation.svc

        /// <summary>
        /// 指定した条件に合致する出荷予定の総数を取得します
        /// </summary>
        public static ShipmentReservationSearchResult ShipmentReservation_Search(LoginStatus loginStatus, ShipmentReservationSearchCondition condition)
        {
            try
            {
                // Sends the reservation search condition. The catch rethrows unchanged.
                var args = new
                {
                    loginStatus = loginStatus,
                    condition = condition,
                };
                var result = invokeAPI<ShipmentReservationSearchResult>("ShipmentReservation_Search", getArgsContent(args));
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷予定伝票Noに該当する出荷予定伝票ヘッダ情報を取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slipNo">出荷予定伝票Noオブジェクト</param>
        /// <returns>伝票No</returns>
        public static ShipmentReservationSlip ShipmentReservation_Select(LoginStatus loginStatus, SlipNo slipNo)
        {
            try
            {
                // Sends the SlipNo object to look up the reservation header.
                var args = new { loginStatus = loginStatus, slipNo = slipNo };
                var value = invokeAPI<ShipmentReservationSlip>("ShipmentReservation_Select", getArgsContent(args));
                return value;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷予定伝票Noに該当する出荷予定伝票ヘッダ情報を取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slipNo">出荷予定伝票Noオブジェクト</param>
        /// <returns>伝票No</returns>
        public static ShipmentReservationSlip ShipmentReservation_SelectSortByLocation(LoginStatus loginStatus, SlipNo slipNo)
        {
            try
            {
                // First tries the endpoint that returns the slip sorted by location.
                var args = new { loginStatus = loginStatus, slipNo = slipNo };
                var value = invokeAPI<ShipmentReservationSlip>("ShipmentReservation_SelectSortByLocation", getArgsContent(args));
                return value;
            }
            catch (System.Net.Http.HttpRequestException)
            {
                // Only a non-success HTTP status raises a bare HttpRequestException, as set up in
                // invokeAPI<T>. In that case the plain ShipmentReservation_Select is tried with
                // the same arguments. Timeouts and connection failures arrive as
                // AggregateException and are not caught here.
                return ShipmentReservation_Select(loginStatus, slipNo);
            }
        }

        /// <summary>
        /// 指定した出荷予定伝票No内の既定行目の出荷予定伝票明細情報を取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="slipNo">出荷予定伝票No</param>
        /// <param name="detailNo">明細No</param>
        /// <returns>出荷指示伝票情報</returns>
        public static ReservationSlipDetail ShipmentReservation_SelectDetail(LoginStatus login, string slipNo, int detailNo)
        {
            // The reservation slip number is a string here and the row is an integer.
            var args = new { login = login, slipNo = slipNo, detailNo = detailNo };
            var value = invokeAPI<ReservationSlipDetail>("ShipmentReservation_SelectDetail", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 指定した出荷予定伝票ヘッダのリストからさらに前後のデータを取得します。
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="slipNo">出荷予定伝票No</param>
        /// <param name="detailNo">明細No</param>
        /// <param name="forward">後ろ検索なら true, 前検索なら false</param>
        /// <returns>出荷予定伝票明細情報</returns>
        public static ReservationSlipDetail ShipmentReservation_SelectNextDetail(LoginStatus loginStatus, string slipNo, int detailNo, bool forward)
        {
            // forward is true for the following row and false for the preceding one. The server
            // picks the neighbour relative to detailNo.
            var args = new { loginStatus = loginStatus, slipNo = slipNo, detailNo = detailNo, forward = forward };
            var value = invokeAPI<ReservationSlipDetail>("ShipmentReservation_SelectNextDetail", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 指定したヘッダ情報でXMLを更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="slip"出荷指示伝票情報></param>
		public static void ShipmentReservation_UpdateHeader(LoginStatus login, ShipmentReservationSlip slip)
        {
            // Takes the void path, so only an empty or null reply counts as success.
            var args = new { login = login, slip = slip };
            invokeAPI("ShipmentReservation_UpdateHeader", getArgsContent(args));
        }

        /// <summary>
        /// XMLファイルから出荷指示伝票情報を取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="indicationSlipNo">出荷指示伝票No</param>
        /// <param name="excludingResultSlipNo">IndicationSlipNoのXML内、出荷実績連携の行数に該当する出荷実績伝票に
        /// <br />ここで指定した伝票番号をもつものがあった場合は対象から除去して戻します。</param>
        /// <returns>出荷実績伝票</returns>
        public static ShipmentIndicationSlip ShipmentReservation_GetIndicationUndone(LoginStatus login, SlipNo indicationSlipNo, SlipNo excludingResultSlipNo = null)
        {
            // excludingResultSlipNo defaults to null, which is sent as JSON null.
            var args = new { login = login, indicationSlipNo = indicationSlipNo, excludingResultSlipNo = excludingResultSlipNo };
            var value = invokeAPI<ShipmentIndicationSlip>("ShipmentReservation_GetIndicationUndone", getArgsContent(args));
            return value;
        }

        #endregion

        #region 出荷実績伝票

        /// <summary>
        /// 指定した条件に合致する出荷実績伝票の総数を取得します
        /// </summary>
        public static ShipmentResultSlipSearchResult Shipment_ResultSearch(LoginStatus loginStatus, ShipmentResultSlipSearchCondition condition)
        {
            try
            {
                // Sends the shipment result search condition. The catch rethrows unchanged.
                var args = new
                {
                    loginStatus = loginStatus,
                    condition = condition,
                };
                var result = invokeAPI<ShipmentResultSlipSearchResult>("Shipment_ResultSearch", getArgsContent(args));
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷実績伝票Noに該当する出荷実績伝票ヘッダ情報を取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slipNo">出荷実績伝票Noオブジェクト</param>
        /// <returns>伝票No</returns>
        public static ShipmentResultSlip Shipment_ResultSelect(LoginStatus loginStatus, SlipNo slipNo)
        {
            try
            {
                // Sends the SlipNo object to look up the result header.
                var args = new { loginStatus = loginStatus, slipNo = slipNo };
                var value = invokeAPI<ShipmentResultSlip>("Shipment_ResultSelect", getArgsContent(args));
                return value;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 入力方式を指定して、新規に登録する出荷実績伝票のデフォルト値データを取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="method">入力方式</param>
        /// <returns>出荷実績伝票情報</returns>
        public static ShipmentResultSlip Shipment_ResultGetInitialSlip(LoginStatus loginStatus, ResultInputMethod method)
        {
            // Same enum serialization as Arrival_ResultGetInitialSlip, on the shipment endpoint.
            var args = new { loginStatus = loginStatus, method = method };
            var value = invokeAPI<ShipmentResultSlip>("Shipment_ResultGetInitialSlip", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 入力方式を指定して、新規に登録する出荷実績伝票のデフォルト値データを取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slip">出荷実績伝票情報</param>
        /// <param name="isUpdate">既に登録済みの場合はtrue</param>
        /// <returns>検証結果</returns>
        public static List<SlipValidateResult> Shipment_ResultValidate(LoginStatus loginStatus, ShipmentResultSlip slip, bool isUpdate)
        {
            // isUpdate is sent under the key update, not under the parameter's name. An empty or
            // null list means whatever the server returns for a slip with no findings.
            var args = new
            {
                loginStatus = loginStatus,
                slip = slip,
                update = isUpdate,
            };
            // Each SlipValidateResult in the list is one finding from the server. This method does
            // not inspect them.
            var list = invokeAPI<List<SlipValidateResult>>("Shipment_ResultValidate", getArgsContent(args));
            return list;
        }

        /// <summary>
        /// 指定した出荷実績伝票情報をDBに新規追加します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slip">出荷実績伝票情報</param>
        /// <returns>出荷実績伝票情報</returns>
        public static ShipmentResultSlip Shipment_ResultAdd(LoginStatus login, ShipmentResultSlip slip)
        {
            // The returned slip is the server's stored copy of the new slip.
            var args = new { login = login, slip = slip };
            var value = invokeAPI<ShipmentResultSlip>("Shipment_ResultAdd", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 指定した出荷実績伝票情報をDBに上書き更新します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="slip">出荷実績伝票情報</param>
        public static void Shipment_ResultUpdate(LoginStatus login, ShipmentResultSlip slip)
        {
            // Takes the void path and sends the whole slip.
            var args = new { login = login, slip = slip };
            invokeAPI("Shipment_ResultUpdate", getArgsContent(args));
        }

        /// <summary>
        /// 指定した出荷実績伝票のヘッダ情報を更新します
        /// </summary>
        /// <param name="login">ログインでアクティブな認証情報</param>
        /// <param name="slipHeader">更新伝票</param>
        public static void Shipment_UpdateHeader(LoginStatus login, ShipmentResultSlip slipHeader)
        {
            // Sends only the header under slipHeader.
            var args = new { login = login, slipHeader = slipHeader };
            invokeAPI("Shipment_UpdateHeader", getArgsContent(args));
        }

        /// <summary>
        /// 指定した出荷実績に対する作業番号(見積番号)を更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="slipNoWorkNo">出荷実票No,作業番号</param>
        public static void Shipment_UpdateWorkNo(LoginStatus login, Dictionary<string, string> slipNoWorkNo)
        {
            // The dictionary is sent under the key dictionary, and Json.NET writes it as a JSON
            // object whose property names are the slip numbers and whose values are the work
            // numbers.
            var args = new { login = login, dictionary = slipNoWorkNo };
            invokeAPI("Shipment_UpdateWorkNo", getArgsContent(args));
        }


        /// <summary>
        /// 指定した検品を出荷実績伝票DBに登録します
        /// </summary>
        /// <param name="loginStatus">ログインで有効な認証情報</param>
        /// <param name="shipmentSlipDetail">検品明細</param>
        /// <param name="startDate">検品開始日</param>
        /// <param name="force">過剰検品等チェックを実施しない場合はtrue</param>
        /// <returns>出荷実績伝票情報</returns>
        /// <exception cref=";!--'行指定が範囲外です。'--&gt;RangeException" >検品数が既定値より多い場合</exception>
        public static ShipmentResultSlip Shipment_AddInspectionDetail(
            LoginStatus loginStatus,
            ResultSlipDetail shipmentSlipDetail,
            DateTime startDate,
            bool force)
        {
            try
            {
                // The detail is sent under shipmentSlipDetail. Arrival_AddInspectionDetail uses
                // receiptSlipDetail instead.
                var args = new
                {
                    loginStatus = loginStatus,
                    shipmentSlipDetail = shipmentSlipDetail,
                    startDate = startDate,
                    force = force,
                };
                ShipmentResultSlip value = invokeAPI<ShipmentResultSlip>("Shipment_AddInspectionDetail", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷指示伝票No内の指定明細行をベースに、出荷実績予定数で検品を実施し、新規に出荷実績明細を登録します。
        /// </summary>
        /// <param name="loginStatus">ログインで有効な認証情報</param>
        /// <param name="slipNo">出荷指示伝票No</param>
        /// <param name="detailNo">明細No</param>
        /// <returns>出荷実績伝票情報</returns>
        public static ShipmentResultSlip Shipment_AddInspectionDetailShortage(LoginStatus loginStatus, string slipNo, int detailNo)
        {
            try
            {
                // Sends the instruction slip number as a string and the row as an integer.
                var args = new { loginStatus = loginStatus, slipNo = slipNo, detailNo = detailNo };
                ShipmentResultSlip value = invokeAPI<ShipmentResultSlip>("Shipment_AddInspectionDetailShortage", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した引当出荷予定伝票を使用できない場合に、使用できる出荷予定伝票を未登録のものから割り当てます。
        /// </summary>
        /// <param name="loginStatus">ログインで有効な認証情報</param>
        /// <param name="reservationSlipNo">検品開始日</param>
        /// <param name="force">true:全件を対象として新規の引当を行います。(force:trueは未使用)</param>
        /// <returns>取得予定伝票情報</returns>
        /// <exception cref=";!--'行指定が範囲外です。'--&gt;RangeException" >検品数が既定値より多い場合</exception>
        public static ShipmentReservationSlip Shipment_StartPickReservation(LoginStatus loginStatus, SlipNo reservationSlipNo, bool force)
        {
            try
            {
                // force is forwarded as given, together with the reservation SlipNo.
                var args = new { loginStatus = loginStatus, reservationSlipNo = reservationSlipNo, force = force };
                ShipmentReservationSlip value = invokeAPI<ShipmentReservationSlip>("Shipment_StartPickReservation", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ピックを指定して、出荷明細と出荷予定明細をDBに更新します。
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <param name="reservationSlipNo">出荷予定伝票番号</param>
        /// <param name="detailNo">出荷予定明細番号</param>
        /// <param name="isTimeOutErorr">返却のタイムアウトエラーか、レスポンスが遅い場合はtrue</param>
        /// <returns>出荷実績伝票情報</returns>
        public static Slip Shipment_PickReservation(LoginStatus loginStatus, SlipNo reservationSlipNo, int detailNo, out bool isTimeOutErorr)
        {
            // The flag is reset before the call, so a caller that reads it after a success always
            // sees false.
            isTimeOutErorr = false;
            try
            {
                var args = new { loginStatus = loginStatus, reservationSlipNo = reservationSlipNo, detailNo = detailNo };
                Slip value = invokeAPI<Slip>("Shipment_PickReservation", getArgsContent(args));
                return value;
            }
            catch (System.Exception ex)
            {
                // A 15-second timeout in the shared client reaches this point as an
                // AggregateException wrapping an OperationCanceledException, which is why the
                // inner exception is checked as well as the exception itself. The flag is set
                // before the exception is rethrown, so the caller can read it in its own catch.
                if (ex is System.OperationCanceledException || ex.InnerException is System.OperationCanceledException)
                {
                    isTimeOutErorr = true;
                }
                throw;
            }
        }


        /// <summary>
        /// 検品を指定して、出荷明細と出荷予定明細をDBに更新します。
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <param name="reservationSlipNo">出荷予定伝票番号</param>
        /// <param name="detailNo">出荷予定明細番号</param>
        /// <param name="value">返却用パラメータ</param>
        /// <returns></returns>
        public static Slip Shipment_PickReservation2(LoginStatus loginStatus, SlipNo reservationSlipNo, int detailNo, ShipmentResultSlip shipmentResultSlip)
        {
            try
            {
                // Sends the caller's shipment result slip along with the reservation row, and
                // returns the slip from the server.
                var args = new { loginStatus = loginStatus, reservationSlipNo = reservationSlipNo, detailNo = detailNo, shipmentResultSlip = shipmentResultSlip };
                Slip value = invokeAPI<Slip>("Shipment_PickReservation2", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

 
        /// <summary>
        /// 指定した出荷予定伝票Noのピック状態を解除します
        /// </summary>
        /// <param name="loginStatus">ログインで有効な認証情報</param>
        /// <param name="reservationSlipNo">ピック状態を解除する出荷予定伝票Noオブジェクト</param>
        public static void Shipment_StopPickReservation(LoginStatus loginStatus, SlipNo reservationSlipNo)
        {
            try
            {
                // Takes the void path, so only an empty or null reply counts as success.
                var args = new { loginStatus = loginStatus, reservationSlipNo = reservationSlipNo };
                invokeAPI("Shipment_StopPickReservation", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }
        #region 出荷実績単体処理 Mobile

        /// <summary>
        /// 指定したトークンを持つ出荷実績伝票ヘッダ情報を取得する。
        /// </summary>
        public static ShipmentResultSlip Shipment_ResultSelect_Mobile(LoginStatus loginStatus, string token)
        {
            try
            {
                // The token is sent as a plain string.
                var args = new { loginStatus = loginStatus, token = token };
                var value = invokeAPI<ShipmentResultSlip>("Shipment_ResultSelect_Mobile", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定したトークンを持つ出荷実績伝票ヘッダ情報を取得する。
        /// </summary>
        public static ShipmentResultSlip Shipment_ResultSelect_Mobile2(LoginStatus loginStatus, string token)
        {
            try
            {
                // Same arguments as Shipment_ResultSelect_Mobile, sent to a separate endpoint.
                var args = new { loginStatus = loginStatus, token = token };
                var value = invokeAPI<ShipmentResultSlip>("Shipment_ResultSelect_Mobile2", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷実績伝票No(SerialID文字列でも可)に該当する出荷実績伝票明細情報の総数を取得します
        /// </summary>
        public static int Shipment_ResultDetailCount_Mobile(LoginStatus loginStatus, string token)
        {
            try
            {
                var args = new { loginStatus = loginStatus, token = token };
                // The count comes back as a bare JSON number.
                var value = invokeAPI<int>("Shipment_ResultDetailCount_Mobile", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷実績伝票情報をDBに新規追加します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">出荷実績伝票情報</param>
        /// <param name="detail">出荷実績伝票明細情報</param>
        public static void Shipment_ResultAddDetail_Mobile(LoginStatus loginStatus, ShipmentResultSlip header, ResultSlipDetail detail)
        {
            try
            {
                // Sends the header together with the new detail row.
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                invokeAPI("Shipment_ResultAddDetail_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷実績伝票情報をDBに新規追加します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">出荷実績伝票情報</param>
        /// <param name="detail">出荷実績伝票明細情報</param>
        public static int Shipment_ResultAddDetail_Mobile2(LoginStatus loginStatus, ShipmentResultSlip header, ResultSlipDetail detail)
        {
            try
            {
                // Returns the integer the server sends back.
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                var value = invokeAPI<int>("Shipment_ResultAddDetail_Mobile2", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷実績伝票ヘッダ情報をDBに上書き更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">出荷実績伝票情報</param>
        public static void Shipment_ResultUpdateHeader_Mobile(LoginStatus loginStatus, ShipmentResultSlip header)
        {
            try
            {
                // Only the header is sent.
                var args = new { loginStatus = loginStatus, header = header };
                invokeAPI("Shipment_ResultUpdateHeader_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷実績伝票情報をDBに上書き更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">出荷実績伝票情報</param>
        /// <param name="detail">出荷実績伝票明細情報</param>
        public static void Shipment_ResultUpdateDetail_Mobile(LoginStatus loginStatus, ShipmentResultSlip header, ResultSlipDetail detail)
        {
            try
            {
                // Sends the header and the detail to overwrite.
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                invokeAPI("Shipment_ResultUpdateDetail_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷実績伝票情報をDBに上書き更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">出荷実績伝票情報</param>
        /// <param name="detail">出荷実績伝票明細情報</param>
        /// <returns>更新行</returns>
        public static int Shipment_ResultUpdateDetail_Mobile2(LoginStatus loginStatus, ShipmentResultSlip header, ResultSlipDetail detail)
        {
            try
            {
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                // Returns the integer the server sends back.
                var value = invokeAPI<int>("Shipment_ResultUpdateDetail_Mobile2", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した出荷実績伝票情報をDBから削除します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">出荷実績伝票情報</param>
        /// <param name="detail">出荷実績伝票明細情報</param>
        public static void Shipment_ResultRemoveDetail_Mobile(LoginStatus loginStatus, ShipmentResultSlip header, ResultSlipDetail detail)
        {
            try
            {
                // The header and detail identify the row to remove.
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                invokeAPI("Shipment_ResultRemoveDetail_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定したトークンを持つ出荷実績伝票ヘッダ情報を新規登録します。
        /// </summary>
        public static SlipNo Shipment_ResultAdd_Mobile(LoginStatus loginStatus, string token)
        {
            try
            {
                // The reply is the SlipNo of the new header.
                var args = new { loginStatus = loginStatus, token = token };
                var value = invokeAPI<SlipNo>("Shipment_ResultAdd_Mobile", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定したトークンを持つ出荷実績伝票ヘッダ情報を新規登録します。
        /// </summary>
        public static SlipNo Shipment_ResultAdd_Mobile2(LoginStatus loginStatus, string token)
        {
            try
            {
                // Same arguments as Shipment_ResultAdd_Mobile, sent to a separate endpoint.
                var args = new { loginStatus = loginStatus, token = token };
                var value = invokeAPI<SlipNo>("Shipment_ResultAdd_Mobile2", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #endregion

        #region 移動処理

        /// <summary>
        /// 指定した条件に合致する移動伝票の総数を取得します
        /// </summary>
        public static TransferSlipSearchResult Transfer_Search(LoginStatus login, TransferSlipSearchCondition condition)
        {
            // There is no try block here, so exceptions from invokeAPI propagate exactly as they
            // would through the rethrowing methods.
            var args = new
            {
                loginStatus = login,
                condition = condition,
            };
            var result = invokeAPI<TransferSlipSearchResult>("Transfer_Search", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 指定した移動伝票Noに該当する移動伝票ヘッダ情報を取得します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="slipNo">移動伝票Noオブジェクト</param>
        /// <returns>伝票No</returns>
        public static TransferSlip Transfer_Select(LoginStatus login, SlipNo slipNo)
        {
            // The parameter login is sent under the key loginStatus.
            var args = new { loginStatus = login, slipNo = slipNo };
            var value = invokeAPI<TransferSlip>("Transfer_Select", getArgsContent(args));
            return value;
        }
        /// <summary>
        /// 入力方式を指定して、新規に登録する移動伝票のデフォルト値データを取得します
        /// </summary>
        /// <param name="loginStatus">ログインでアクティブな認証情報</param>
        /// <param name="method">入力方式</param>
        /// <returns>移動伝票情報</returns>
        public static TransferSlip Transfer_GetInitialSlip(LoginStatus loginStatus, ResultInputMethod method)
        {
            // Enum values are sent as Json.NET writes them by default.
            var args = new { loginStatus = loginStatus, method = method };
            var value = invokeAPI<TransferSlip>("Transfer_GetInitialSlip", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 指定した移動伝票情報をDBに登録します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="slip">入荷指示伝票情報</param>
        /// <returns>入荷指示伝票情報XML</returns>
        public static TransferSlip Transfer_Add(LoginStatus login, TransferSlip slip)
        {
            // The returned TransferSlip is the server's stored copy of the new slip.
            var args = new { login = login, slip = slip };
            var value = invokeAPI<TransferSlip>("Transfer_Add", getArgsContent(args));
            return value;
        }

        /// <summary>
        /// 指定した移動伝票情報をDBに上書き更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="slip">移動伝票情報</param>
        public static void Transfer_Update(LoginStatus login, TransferSlip slip)
        {
            // Takes the void path and sends the whole slip.
            var args = new { login = login, slip = slip };
            invokeAPI("Transfer_Update", getArgsContent(args));
        }

        /// <summary>
        /// 指定した移動伝票ヘッダ情報をDBに上書き更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="slipHeader">移動伝票情報</param>
        public static void Transfer_UpdateHeader(LoginStatus login, TransferSlip slipHeader)
        {
            // Sends only the header under slipHeader.
            var args = new { login = login, slipHeader = slipHeader };
            invokeAPI("Transfer_UpdateHeader", getArgsContent(args));
        }

        #region 移動処理単体処理 Mobile

        /// <summary>
        /// 指定したトークンを持つ移動伝票ヘッダ情報を取得する。
        /// </summary>
        public static TransferSlip Transfer_ResultSelect_Mobile(LoginStatus loginStatus, string token)
        {
            try
            {
                // The token is sent as a plain string.
                var args = new { loginStatus = loginStatus, token = token };
                var value = invokeAPI<TransferSlip>("Transfer_ResultSelect_Mobile", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定したトークンを持つ移動伝票ヘッダ情報を取得する。
        /// </summary>
        public static TransferSlip Transfer_ResultSelect_Mobile2(LoginStatus loginStatus, string token)
        {
            try
            {
                // Same arguments as Transfer_ResultSelect_Mobile, sent to a separate endpoint.
                var args = new { loginStatus = loginStatus, token = token };
                var value = invokeAPI<TransferSlip>("Transfer_ResultSelect_Mobile2", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した移動伝票No(SerialID文字列でも可)に該当する移動伝票明細情報の総数を取得します
        /// </summary>
        public static int Transfer_ResultDetailCount_Mobile(LoginStatus loginStatus, string token)
        {
            try
            {
                // The count comes back as a bare JSON number.
                var args = new { loginStatus = loginStatus, token = token };
                var value = invokeAPI<int>("Transfer_ResultDetailCount_Mobile", getArgsContent(args));
                return value;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した移動伝票情報をDBに新規追加します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">移動伝票情報</param>
        /// <param name="detail">移動伝票明細情報</param>
        public static void Transfer_ResultAddDetail_Mobile(LoginStatus loginStatus, TransferSlip header, TransferSlipDetail detail)
        {
            // Sends the header with one TransferSlipDetail. The void path raises any non-empty,
            // non-null reply as an error.
            var args = new { loginStatus = loginStatus, header = header, detail = detail };
            invokeAPI("Transfer_ResultAddDetail_Mobile", getArgsContent(args));
        }

        /// <summary>
        /// 指定した移動伝票情報をDBに新規追加します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">移動伝票情報</param>
        /// <param name="detail">移動伝票明細情報</param>
        public static int Transfer_ResultAddDetail_Mobile2(LoginStatus loginStatus, TransferSlip header, TransferSlipDetail detail)
        {
            // Returns the integer the server sends back.
            var args = new { loginStatus = loginStatus, header = header, detail = detail };
            int rowCount = invokeAPI<int>("Transfer_ResultAddDetail_Mobile2", getArgsContent(args));
            return rowCount;
        }

        /// <summary>
        /// 指定した移動伝票ヘッダ情報をDBに上書き更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">移動伝票情報</param>
        public static void Transfer_ResultUpdateHeader_Mobile(LoginStatus loginStatus, TransferSlip header)
        {
            try
            {
                // Only the header is sent.
                var args = new { loginStatus = loginStatus, header = header };
                invokeAPI("Transfer_ResultUpdateHeader_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した移動伝票情報をDBに上書き更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">移動伝票情報</param>
        /// <param name="detail">移動伝票明細情報</param>
        public static void Transfer_ResultUpdateDetail_Mobile(LoginStatus loginStatus, TransferSlip header, TransferSlipDetail detail)
        {
            try
            {
                // Sends the header and the detail to overwrite.
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                invokeAPI("Transfer_ResultUpdateDetail_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した移動伝票情報をDBに上書き更新します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">移動伝票情報</param>
        /// <param name="detail">移動伝票明細情報</param>
        /// <returns>更新行</returns>
        public static int Transfer_ResultUpdateDetail_Mobile2(LoginStatus loginStatus, TransferSlip header, TransferSlipDetail detail)
        {
            try
            {
                // Returns the integer the server sends back.
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                int rowCount = invokeAPI<int>("Transfer_ResultUpdateDetail_Mobile2", getArgsContent(args));
                return rowCount;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した移動伝票情報をDBから削除します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="header">移動伝票情報</param>
        /// <param name="detail">移動伝票明細情報</param>
        public static void Transfer_ResultRemoveDetail_Mobile(LoginStatus loginStatus, TransferSlip header, TransferSlipDetail detail)
        {
            try
            {
                // The header and detail identify the row to remove.
                var args = new { loginStatus = loginStatus, header = header, detail = detail };
                invokeAPI("Transfer_ResultRemoveDetail_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定したトークンを持つ移動伝票ヘッダ情報を新規登録します。
        /// </summary>
        public static SlipNo Transfer_ResultAdd_Mobile(LoginStatus loginStatus, string token)
        {
            // The reply is the SlipNo of the new transfer header.
            var args = new { loginStatus = loginStatus, token = token };
            var value = invokeAPI<SlipNo>("Transfer_ResultAdd_Mobile", getArgsContent(args));
            return value;
        }
        #endregion

        #endregion

        #region 在庫処理

        #region  共通

        /// <summary>
        /// 指定した検索条件で在庫残高情報を取得します。
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件オブジェクト</param>
        /// <returns>検索結果オブジェクト</returns>
        public static StockSummarySearchResult Stock_SearchSummary(LoginStatus loginStatus, StockSummarySearchCondition condition)
        {
            try
            {
                // Sends the stock summary search condition. The catch rethrows unchanged.
                var args = new
                {
                    loginStatus = loginStatus,
                    condition = condition,
                };
                var result = invokeAPI<StockSummarySearchResult>("Stock_SearchSummary", getArgsContent(args));
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定したバーコードの在庫残高情報を取得
        /// </summary>
        /// <param name="loginStatus"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static StockSummary Stock_SelectSummary(LoginStatus login, ArticleBarcode barcode, WarehouseCode warehouseCode)
        {
            try
            {
                // A summary is looked up by its barcode and warehouse, and both are sent as
                // objects.
                var args = new
                {
                    login = login,
                    barcode = barcode,
                    warehouseCode = warehouseCode,
                };
                var result = invokeAPI<StockSummary>("Stock_SelectSummary", getArgsContent(args));
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した条件に合致する商品情報リストを検索します
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static StockSearchResult Stock_Search(LoginStatus loginStatus, StockSearchCondition condition, SystemSettings settings = null)
        {
            try
            {
                // Only the login and the condition are sent. The settings argument is applied
                // locally after the reply arrives.
                var args = new
                {
                    loginStatus = loginStatus,
                    condition = condition,
                };
                StockSearchResult result = invokeAPI<StockSearchResult>("Stock_Search", getArgsContent(args));
                // As in Article_Select, the lot-required flags are cleared only when settings are
                // supplied and DisplayArticleInputLot is false. A null settings argument leaves
                // the server values unchanged.
                if (settings != null && !settings.DisplayArticleInputLot)
                {//設定により利用しない場合は必須なしとする
                    // Every returned stock row has its article's two lot-required flags set to
                    // NotRequired, so each row must carry an Article.
                    foreach (var stock in result.Results)
                    {
                        stock.Article.Lot1Required = RequiredFlag.NotRequired;
                        stock.Article.Lot2Required = RequiredFlag.NotRequired;
                    }
                }
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定したSKUの在庫情報を取得
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="sku">SKU(ロケーションなし)</param>
        /// <returns>単一在庫情報</returns>
        public static Stock Stock_Select(LoginStatus login, SKU sku)
        {
            try
            {
                // The SKU is sent as a whole object under sku.
                var args = new
                {
                    login = login,
                    sku = sku,
                };
                var value = invokeAPI<Stock>("Stock_Select", getArgsContent(args));
                return value;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// セット品のの構成品の在庫情報を取得する
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="setItemBarcode">セット品のバーコードオブジェクト</param>
        /// <param name="warehouseCode">倉庫コードオブジェクト</param>
        /// <returns>構成品在庫情報リスト</returns>
        public static StockComponentsSearchResult Stock_SearchComponents(LoginStatus login, ArticleBarcode setItemBarcode, WarehouseCode warehouseCode)
        {
            try
            {
                // Sends the set item's barcode and the warehouse, so component stock is read for
                // that warehouse only.
                var args = new
                {
                    login = login,
                    setItemBarcode = setItemBarcode,
                    warehouseCode = warehouseCode,
                };
                var result = invokeAPI<StockComponentsSearchResult>("Stock_SearchComponents", getArgsContent(args));
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 負の在庫が発生するかどうかをチェックします。
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="sku">引当数を伴う在庫</param>
        /// <param name="effectiveExistingQuantity">変動のあった総在庫数(空きロケの中から差し引く分の数)</param>
        /// <param name="effectiveAvailableQuantity">変動のあった可在庫数(引当のある商品全体から差し引く分の数)</param>
        /// <param name="always">常にチェックする場合はtrue、設定値により動的に判定する場合は false</param>
        /// <returns>負の在庫が発生する場合は警告メッセージ文字列、そうでない場合は継続可能を意味する empty 文字列を戻す。</returns>
        public static CheckStockMinusResult Stock_CheckStockMinus(LoginStatus login, SKU sku, Quantity effectiveExistingQuantity, Quantity effectiveAvailableQuantity, bool always, Stock originalStock, StockSummary originalStockSummary)
        {
            try
            {
                // All seven values are sent, including the original stock and summary, which may
                // be null and are then sent as JSON null. The server returns the full
                // CheckStockMinusResult.
                var args = new
                {
                    login = login,
                    sku = sku,
                    effectiveExistingQuantity = effectiveExistingQuantity,
                    effectiveAvailableQuantity = effectiveAvailableQuantity,
                    always = always,
                    originalStock = originalStock,
                    originalStockSummary = originalStockSummary,
                };
                var result = invokeAPI<CheckStockMinusResult>("Stock_CheckStockMinus", getArgsContent(args));
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 負の在庫が発生するかどうかをチェックします。
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <param name="sku">引当数を伴う在庫</param>
        /// <param name="effectiveExistingQuantity">変動のあった総在庫数(空きロケの中から差し引く分の数)</param>
        /// <param name="always">常にチェックする場合はtrue、設定値により動的に判定する場合は false</param>
        /// <param name="originalStock">DB上の元在庫</param><para>入出荷実績の入荷取消し及び、移動実績のロケ変更取消しの場合に利用される</para></param>
        /// <returns>負の在庫が発生する場合は警告メッセージ文字列、そうでない場合は継続可能を意味する empty 文字列を戻す。</returns>
        public static bool Stock_CheckStockMinusDetail(LoginStatus loginStatus, SKU sku, Quantity effectiveExistingQuantity, bool always, Stock originalStock = null)
        {
            try
            {
                // originalStock defaults to null and is then sent as JSON null. The boolean result
                // is returned as the server sent it.
                var args = new
                {
                    loginStatus = loginStatus,
                    sku = sku,
                    effectiveExistingQuantity = effectiveExistingQuantity,
                    always = always,
                    originalStock = originalStock,
                };
                bool result = invokeAPI<bool>("Stock_CheckStockMinusDetail", getArgsContent(args));
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 負の在庫が発生するかどうかをチェックします。
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <param name="sku">引当数を伴う在庫</param>
        /// <param name="effectiveAvailableQuantity">変動のあった可在庫数(引当のある商品全体から差し引く分の数)</param>
        /// <param name="always">常にチェックする場合はtrue、設定値により動的に判定する場合は false</param>
        /// <param name="originalStockSummary">DB上の元在庫</param><para>入出荷実績の入荷取消し及び、移動実績のロケ変更取消しの場合に利用される</para></param>
        /// <returns>負の在庫が発生する場合は警告メッセージ文字列、そうでない場合は継続可能を意味する empty 文字列を戻す。</returns>
        public static bool Stock_CheckStockMinusArticle(LoginStatus login, SKU sku, Quantity effectiveAvailableQuantity, bool always, StockSummary originalStockSummary)
        {
            try
            {
                // Sends the available-quantity change with the original summary.
                var args = new
                {
                    login = login,
                    sku = sku,
                    effectiveAvailableQuantity = effectiveAvailableQuantity,
                    always = always,
                    originalStockSummary = originalStockSummary
                };
                var resutlt = invokeAPI<bool>("Stock_CheckStockMinusArticle", getArgsContent(args));
                return resutlt;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した商品分類、仕事区分、倉庫の在庫状況によって警告メッセージを生成します。
        /// </summary>
        /// <param name="login">ログイン情報</param>
        /// <param name="sku">在庫データ</param>
        /// <param name="effectiveAvailableQuantity">変動のあった可在庫数(引当のある商品全体から差し引く分の数)</param>
        /// <param name="always">常にチェックする場合はtrue</param>
        /// <param name="originalStock">DB上の元在庫</param>
        /// <param name="originalStockSummary">DB上の元商品のサマリ</param>
        /// <returns>発生時にtrue</returns>
        public static bool Stock_CheckStockBelowOrderPoint(LoginStatus login, SKU sku, Quantity effectiveAvailableQuantity, bool always, Stock originalStock, StockSummary originalStockSummary)
        {
            try
            {
                // Sends both original snapshots so the server can compare before and after.
                var args = new
                {
                    login = login,
                    sku = sku,
                    effectiveAvailableQuantity = effectiveAvailableQuantity,
                    always = always,
                    originalStock = originalStock,
                    originalStockSummary = originalStockSummary
                };
                bool result = invokeAPI<bool>("Stock_CheckStockBelowOrderPoint", getArgsContent(args));
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 引数引当数量を伴うロケの未引当数量がマイナスになるかどうかを判断します。
        /// </summary>
        /// <param name="loginStatus">ログイン情報</param>
        /// <param name="effectiveReservedQuantity">影響を及ぼす引当数量</param>
        /// <param name="always">常にチェックを行う場合は<code>true</code></param>
        /// <param name="originalStock">更新前の元在庫</param>
        /// <returns>マイナス発生時に true</returns>
        public static bool Stock_CheckUnreservedQuantityMinus(LoginStatus loginStatus, SKU sku, Quantity effectiveReservedQuantity, bool always, Stock originalStock = null)
        {
            try
            {
                // originalStock defaults to null. The result is true when the server reports the
                // unreserved quantity going negative.
                var args = new
                {
                    loginStatus = loginStatus,
                    sku = sku,
                    effectiveReservedQuantity = effectiveReservedQuantity,
                    always = always,
                    originalStock = originalStock
                };
                bool result = invokeAPI<bool>("Stock_CheckUnreservedQuantityMinus", getArgsContent(args));
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 出荷予定伝票No_商品コード単位の使用可能予約数を出荷指示伝票または出荷実績伝票ごとに取得します。
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="condition">結果条件</param>
        /// <returns>検索結果</returns>
        public static TraceabilitySearchResult TraceabilityReference_Search(LoginStatus login, TraceabilitySearchCondition condition)
        {
            try
            {
                // The traceability condition goes under the key condition, and the login under
                // loginStatus.
                var args = new
                {
                    loginStatus = login,
                    condition = condition,
                };
                var result = invokeAPI<TraceabilitySearchResult>("TraceabilityReference_Search", getArgsContent(args));
                return result;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        #endregion

        #region 在庫調整処理

        /// <summary>
        /// 指定した在庫残高の検索・在庫残高情報リストを取得
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <param name="cond">検索条件</param>
        /// <returns>検索結果</returns>
        public static InventorySlipSearchResult Inventory_SearchSummary(LoginStatus loginStatus, InventorySearchCondition cond)
        {
            // The parameter cond is sent under the key condition.
            var args = new { loginStatus = loginStatus, condition = cond };
            var result = invokeAPI<InventorySlipSearchResult>("Inventory_SearchSummary", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 指定条件の棚卸伝票明細を取得
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="slipNo">伝票番号</param>
        /// <param name="sku">SKU</param>
        /// <returns>見つからない場合は null;</returns>
        public static InventorySlipDetail Inventory_GetSlipDetail(LoginStatus loginStatus, SlipNo slipNo, SKU sku)
        {
            // The slip is looked up by its SlipNo and the SKU. A null reply gives a null detail.
            var args = new
            {
                loginStatus = loginStatus,
                slipNo = slipNo,
                sku = sku,
            };
            var result = invokeAPI<InventorySlipDetail>("Inventory_GetSlipDetail", getArgsContent(args));
            return result;
        }

        /// <summary>
        /// 引数の伝票の検索条件に該当する明細数を返却
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <param name="slipNo">棚卸伝票No</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static int Inventory_SearchSlipDetailsCount(LoginStatus login, SlipNo slipNo, InventorySlipDetailSearchCondition condition)
        {
            // Sends the same condition as Inventory_SearchSlipDetails, so the count and the list
            // describe the same rows.
            var args = new
            {
                login = login,
                slipNo = slipNo,
                condition = condition,
            };
            // The count comes back as a bare JSON number.
            var count = invokeAPI<int>("Inventory_SearchSlipDetailsCount", getArgsContent(args));
            return count;
        }

        /// <summary>
        /// 引数の伝票の検索条件に該当する明細を返却
        /// </summary>
        /// <param name="loginStatus">認証情報</param>
        /// <param name="slipNo">棚卸伝票No</param>
        /// <param name="condition">検索条件</param>
        /// <returns>検索結果</returns>
        public static List<InventorySlipDetail> Inventory_SearchSlipDetails(LoginStatus login, SlipNo slipNo, InventorySlipDetailSearchCondition condition)
        {
            var args = new
            {
                login = login,
                slipNo = slipNo,
                condition = condition,
            };
            // A null reply gives a null list, not an empty one.
            var list = invokeAPI<List<InventorySlipDetail>>("Inventory_SearchSlipDetails", getArgsContent(args));
            return list;
        }

        /// <summary>
        /// 在庫調整の新規明細行を追加
        /// </summary>
        /// <param name="loginStatus">ログイン情報</param>
        /// <param name="slipNo">棚卸伝票No</param>
        /// <param name="sku">SKU情報</param>
        /// <param name="warehouseCode">倉庫コード</param>
        /// <returns>新規の棚卸明細行</returns>
        public static InventorySlipDetail Inventory_AddNewDetail_Mobile(LoginStatus loginStatus, SlipNo slipNo, SKU sku, string warehouseCode)
        {
            try
            {
                // The warehouse code is a plain string here, not a WarehouseCode object.
                var args = new
                {
                    loginStatus = loginStatus,
                    slipNo = slipNo,
                    sku = sku,
                    warehouseCode = warehouseCode,
                };
                var detail = invokeAPI<InventorySlipDetail>("Inventory_AddNewDetail_Mobile", getArgsContent(args));
                return detail;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// 在庫調整情報の更新(商品マスタから表示順ソート取得)
        /// </summary>
        /// <param name="loginStatus">ログイン情報</param>
        /// <param name="slipNo">棚卸伝票No</param>
        /// <param name="warehouseCode">倉庫コード</param>
        /// <param name="detail">棚卸伝票行</param>
        public static void Inventory_UpdateDetail_Mobile(LoginStatus loginStatus, SlipNo slipNo, InventorySlipDetail detail)
        {
            try
            {
                // Sends the slip number and the full detail row. There is no separate warehouse
                // argument.
                var args = new
                {
                    loginStatus = loginStatus,
                    slipNo = slipNo,
                    detail = detail
                };
                invokeAPI("Inventory_UpdateDetail_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 伝票に棚卸品数を登録・更新します。
        /// </summary>
        /// <param name="loginStatus">ログイン情報</param>
        /// <param name="slipNo">棚卸伝票No</param>
        /// <param name="sku">SKU情報</param>
        /// <param name="inventoryQuantity">棚卸品数</param>
        /// <param name="isOverWrite">常に上書き更新する場合は<c>true</c>、破棄し直したい場合は false</param>
        public static void Inventory_RegistDetail_Mobile(LoginStatus loginStatus, SlipNo slipNo, SKU sku, string warehousecode, Quantity inventoryQuantity, bool isOverWrite)
        {
            try
            {
                // The parameter warehousecode is sent under the key warehouseCode. The Quantity
                // object and the overwrite flag go as they are.
                var args = new
                {
                    loginStatus = loginStatus,
                    slipNo = slipNo,
                    sku = sku,
                    warehouseCode = warehousecode,
                    inventoryQuantity = inventoryQuantity,
                    isOverWrite = isOverWrite,
                };
                invokeAPI("Inventory_RegistDetail_Mobile", getArgsContent(args));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// SKU情報取得時の対象／対象外チェック
        /// </summary>
        /// <param name="loginStatus">ログイン情報</param>
        /// <param name="slipNo">棚卸伝票No</param>
        /// <param name="sku">SKU情報</param>
        /// <param name="warehouseCode">倉庫コード</param>
        /// <returns>対象外にする場合は<c>true</c></returns>
        public static bool Inventory_ExcludedChk(LoginStatus loginStatus, SlipNo slipNo, SKU sku, string warehouseCode)
        {
            try
            {
                // The reply is the boolean the server sends for this slip, SKU and warehouse.
                var args = new
                {
                    loginStatus = loginStatus,
                    slipNo = slipNo,
                    sku = sku,
                    warehouseCode = warehouseCode,
                };
                var flg = invokeAPI<bool>("Inventory_ExcludedChk", getArgsContent(args));
                return flg;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #endregion

        #region 共通処理

        #region アクセスログ処理

        /// <summary>
        /// ログを書き込む
        /// </summary>
        /// <param name="src">呼び出しクラス名 - this.GetType().FullName ではなくて this.GetType() の System.Type 型指定</param>
        /// <param name="logText">記録ログ</param>
        public static void AccessLog_Write(LoginStatus login, object src, string logText)
        {
        }

        /// <summary>
        /// ログを書き込む
        /// </summary>
        /// <param name="logText">記録ログ</param>
        public static void AccessLog_Write(string logText)
        {
        }

        #endregion

        #region 出荷ラベル発行用
        /// <summary>
        /// 指定個数分のシリアル採番情報取得
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <param name="getCount">取得件数</param>
        /// <returns></returns>
        public static List<SerialNumber> SerialNumber_GetNewNumber(LoginStatus login, int getCount)
        {
            // getCount is sent as a plain integer. A null reply gives a null list.
            var args = new { login = login, getCount = getCount };
            var list = invokeAPI<List<SerialNumber>>("SerialNumber_GetNewNumber", getArgsContent(args));
            return list;
        }
        #endregion

        #region ストレージ関連
        /// <summary>
        /// 指定した配列をストレージ上に転送します
        /// </summary>
        /// <param name="login">ログイン情報</param>
        /// <param name="containerName">コンテナ名</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="fileData">送信データ</param>
        public static void Storage_Upload(LoginStatus login, string containerName, string fileName, byte[] fileData)
        {
            // Json.NET writes a byte array as a Base64 string, so the JSON body is roughly a third
            // larger than the file itself.
            var args = new { login = login, containerName = containerName, fileName = fileName, fileData = fileData };
            invokeAPI("Storage_Upload", getArgsContent(args));

        }

        /// <summary>
        /// 指定した文字列をストレージ上に転送します
        /// </summary>
        /// <param name="login">ログイン情報</param>
        /// <param name="container">コンテナ名</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="fileData">送信データ</param>
        /// <param name="encodingString">エンコード名(Shift_JIS / utf-8)</param>
        public static void Storage_UploadText(LoginStatus login, string containerName, string fileName, string fileDataText, string encodingString)
        {
            // The text goes under the key fileData, the same key Storage_Upload uses for bytes,
            // together with the encoding name for the server.
            var args = new { login = login, containerName = containerName, fileName = fileName, fileData = fileDataText, encodingString = encodingString };
            invokeAPI("Storage_UploadText", getArgsContent(args));
        }

        /// <summary>
        /// 指定日以降の更新日が更新日のものを削除する
        /// </summary>
        /// <param name="login">ログイン情報</param>
        /// <param name="container">コンテナ名</param>
        /// <param name="days">日数</param>
        public static void Storage_DeleteFiles(LoginStatus login, string containerName, int days)
        {
            // days is sent as a plain integer, and the container name is sent as given.
            var args = new { login = login, containerName = containerName, days = days };
            invokeAPI("Storage_DeleteFiles", getArgsContent(args));
        }

        #endregion

        #region Helper
        /// <summary>
        /// サーバーの現在時刻を取得します。(どのタイムゾーンでも受け取った側では現地時間の値を返却)
        /// </summary>
        /// <param name="login">認証情報</param>
        /// <returns></returns>
        public static DateTime Helper_GetSystemDateTime(LoginStatus login)
        {
            // The body is the bare LoginStatus. Json.NET reads the returned date string into a
            // DateTime, whose Kind depends on the offset information in that string.
            var get = invokeAPI<DateTime>("Helper_GetSystemDateTime", getArgsContent(login));
            return get;
        }
        #endregion

        #endregion
    }
}
