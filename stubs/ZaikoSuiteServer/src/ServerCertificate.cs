// 在庫スイートのクラウドサーバーの代役(ZaikoSuiteServer)：本番サーバー証明書の代わりに、同梱のテスト用認証局(testca.crt/testca.key)で
// 127.0.0.1 向けのサーバー証明書を起動時に作る。クライアントはこの認証局を SSL_CERT_FILE / SSL_CERT_DIR で信頼する。
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace MelleLix.ZaikoSuite.Server
{
    /// <summary>
    /// サーバー証明書の作成
    /// </summary>
    internal static class ServerCertificate
    {
        /// <summary>
        /// テスト用認証局の証明書ファイル名
        /// </summary>
        public const string CA_CERT_FILE = "testca.crt";

        /// <summary>
        /// テスト用認証局の秘密鍵ファイル名
        /// </summary>
        public const string CA_KEY_FILE = "testca.key";

        /// <summary>
        /// 指定フォルダのテスト用認証局で署名した、127.0.0.1 / localhost 用のサーバー証明書を作成します。
        /// </summary>
        /// <param name="caFolder">認証局ファイルのあるフォルダ</param>
        /// <returns>秘密鍵付きのサーバー証明書</returns>
        public static X509Certificate2 Create(string caFolder)
        {
            using (var ca = X509Certificate2.CreateFromPemFile(Path.Combine(caFolder, CA_CERT_FILE), Path.Combine(caFolder, CA_KEY_FILE)))
            using (var key = ECDsa.Create(ECCurve.NamedCurves.nistP256))
            {
                var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256);
                var san = new SubjectAlternativeNameBuilder();
                san.AddIpAddress(IPAddress.Loopback);
                san.AddDnsName("localhost");
                request.CertificateExtensions.Add(san.Build());
                request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
                request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature, true));
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(
                    new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));

                var notBefore = DateTimeOffset.UtcNow.AddDays(-1);
                var notAfter = DateTimeOffset.UtcNow.AddDays(30);
                if (notAfter > ca.NotAfter)
                    notAfter = ca.NotAfter;
                using (var issued = request.Create(ca, notBefore, notAfter, RandomNumberGenerator.GetBytes(8)))
                using (var withKey = issued.CopyWithPrivateKey(key))
                {
                    // Kestrel が秘密鍵を扱えるように PKCS#12 を経由して読み直す
                    return X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pkcs12), null);
                }
            }
        }
    }
}
