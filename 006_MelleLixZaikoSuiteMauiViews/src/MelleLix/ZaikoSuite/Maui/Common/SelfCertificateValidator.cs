/*
 * Accepts a server TLS certificate when normal validation reports no errors or, failing that, when
 * its thumbprint equals one fixed constant. Two entry points share this rule: Enabled installs a
 * callback process-wide through ServicePointManager, and OnHttpCertificateValidationCallback
 * matches the HttpRequestMessage-based callback shape for callers to attach.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;

namespace MelleLix.ZaikoSuite.Maui.Common
{
    internal static class SelfCertificateValidator
    {
        // この値を変更した場合は自己証明書を再発行してIISに貼り付けること
        private const string ZAIKOS_CERT_THUMBPRINT = "1CFBC34E38ED6439BA921F95BB225F0BC02B5692";

        internal static bool Enabled
        {
            set
            {
                // Assigning replaces whatever callback was installed before; false clears it to
                // null rather than restoring any earlier one.
                if (value)
                {
                    ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                }
                else
                {
                    ServicePointManager.ServerCertificateValidationCallback = null;
                }
            }
        }

        private static bool OnRemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;

            if (certificate is X509Certificate2 x509)
            {
                // String Equals is ordinal and case-sensitive, so the constant must be uppercase
                // hex, as Thumbprint returns it.
                if (x509.Thumbprint.Equals(ZAIKOS_CERT_THUMBPRINT))
                    return true;
            }
            else
            {
                // A certificate that is not an X509Certificate2 is copied into one only on iOS;
                // elsewhere it falls through to rejection.
                var runtimeplatform = Microsoft.Maui.Controls.Device.RuntimePlatform;
                if (runtimeplatform == "iOS" && null != certificate)
                {
                    using (var converted = new X509Certificate2(certificate))
                    {
                        if (converted.Thumbprint.Equals(ZAIKOS_CERT_THUMBPRINT))
                            return true;
                    }
                }
            }

            return false;
        }

        internal static bool OnHttpCertificateValidationCallback(System.Net.Http.HttpRequestMessage message, X509Certificate2 cert2, X509Chain chain, SslPolicyErrors errors)
        {
            if (errors == SslPolicyErrors.None)
                return true;

            // A null certificate with reported errors is rejected, and no conversion is attempted
            // here.
            if (null != cert2)
            {
                if (cert2.Thumbprint.Equals(ZAIKOS_CERT_THUMBPRINT))
                    return true;
            }

            return false;
        }
    }
}
