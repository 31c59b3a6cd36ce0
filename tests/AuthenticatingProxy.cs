// 試験の手助け: 認証を求める小さな HTTP プロキシ。端末のプロキシ設定(http.proxyHost / http.proxyPort)に置き、
// 両アプリのログインが 407 でプロキシ認証画面を開き、そこで保存した資格情報で次のログインが通ることを確かめる。
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ZaikoSuite.Tests
{
    /// <summary>
    /// 認証つきのプロキシ: Basic 認証の資格情報が合えば CONNECT をつなぎ、合わなければ 407 を返す。
    /// </summary>
    public sealed class AuthenticatingProxy : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system pick a free loopback port; Port reads the actual number
        /// from LocalEndpoint, which is valid once the constructor has called Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string expected;
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;
        /// <summary>407 で断った要求の数</summary>
        public int Refused;
        /// <summary>資格情報が合ってサーバーへつないだ数</summary>
        public int Tunnelled;

        public AuthenticatingProxy(string user, string password)
        {
            // Example: user "u" and password "p" give "Basic dTpw", the Base64 of the ASCII bytes
            // of "u:p".
            expected = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(user + ":" + password));
            listener.Start();
            // The accept loop runs in the background without being awaited; it ends when
            // AcceptTcpClientAsync throws, as it does after Dispose stops the listener, and each
            // client is served on its own task so a long tunnel does not block new connections.
            _ = Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = await listener.AcceptTcpClientAsync(); } catch { return; }
                    _ = Task.Run(() => Serve(client));
                }
            });
        }

        private async Task Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                while (true)
                {
                    var head = new StringBuilder();
                    var one = new byte[1];
                    // Reads one byte at a time up to the blank line that ends the headers, so
                    // nothing after the head is consumed and any bytes the client sends next stay
                    // in the stream for the tunnel; end of stream before that ends the connection.
                    while (!head.ToString().EndsWith("\r\n\r\n"))
                    {
                        if (await stream.ReadAsync(one) == 0) return;
                        head.Append((char)one[0]);
                    }
                    var lines = head.ToString().Split("\r\n");
                    // The header name is matched case-insensitively, but its value must equal the
                    // expected text exactly after trimming.
                    bool authorized = lines.Any(l => l.StartsWith("Proxy-Authorization:", StringComparison.OrdinalIgnoreCase)
                        && l.Substring("Proxy-Authorization:".Length).Trim() == expected);
                    // Correct credentials with a method other than CONNECT are refused with 407 as
                    // well.
                    if (!authorized || !lines[0].StartsWith("CONNECT "))
                    {
                        Interlocked.Increment(ref Refused);
                        await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 407 Proxy Authentication Required\r\nProxy-Authenticate: Basic realm=\"proxy\"\r\nContent-Length: 0\r\n\r\n"));
                        // The empty 407 body with Content-Length 0 lets the client send its retry,
                        // with credentials, on the same connection, which this loop then reads.
                        continue;
                    }
                    var target = lines[0].Split(' ')[1].Split(':');
                    using var upstream = new TcpClient();
                    await upstream.ConnectAsync(target[0], int.Parse(target[1]));
                    // Counted only after the upstream connection succeeds.
                    Interlocked.Increment(ref Tunnelled);
                    await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
                    var up = upstream.GetStream();
                    // Copies both ways and stops as soon as either direction ends; returning then
                    // disposes the upstream and the client, closing both sides.
                    await Task.WhenAny(stream.CopyToAsync(up), up.CopyToAsync(stream));
                    return;
                }
            }
        }

        /// <summary>
        /// Stopping the listener ends the accept loop; tunnels that are already open are left
        /// running.
        /// </summary>
        public void Dispose() => listener.Stop();
    }
}
