/*
 * Applies network settings from AppSettings.Default to the process-wide ServicePointManager: a
 * proxy factory, forced TLS/SSL protocol flags and a server certificate validation callback.
 * SetSslSettings is the entry point. Once it has applied the no-check override, the field it sets
 * makes later SetSslCertificateValidation calls still update the protocol flags but leave the
 * callback alone.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace OutlookSyncDb.Common;

public static class NetHelper
{
    private static bool notChangeSslCheckMethod;

    /// <summary>
    /// Returns null when the proxy is off; with no username set, the proxy uses the current user's
    /// default credentials.
    /// </summary>
    public static WebProxy GetWebProxy()
    {
        if (AppSettings.Default.UseProxy)
        {
            var proxy = new WebProxy(AppSettings.Default.ProxyHost, AppSettings.Default.ProxyPort);
            if (!string.IsNullOrEmpty(AppSettings.Default.ProxyCredentialUsername))
                proxy.Credentials = new NetworkCredential(AppSettings.Default.ProxyCredentialUsername,
                    AppSettings.Default.ProxyCredentialPassword);
            else
                proxy.UseDefaultCredentials = true;
            return proxy;
        }

        return null;
    }

    public static void SetSslSettings()
    {
        if (AppSettings.Default.OverrideSslCertificateValidationToNoCheck)
        {
            SetSslCertificateValidation(SslCheckMethod.NoCheck);
            notChangeSslCheckMethod = true;
            return;
        }

        SetSslCertificateValidation(SslCheckMethod.Default);
    }

    public static void SetSslCertificateValidation(SslCheckMethod sslCheckMethod)
    {
        // When any force flag is set, the protocol setting is first reset to SystemDefault (zero)
        // and each chosen flag is then ORed in, so with Tls12 and Tls11 on the result is Tls12 |
        // Tls11; with none set, the existing value is kept.
        if (AppSettings.Default.ForceSecurityProtocolTypeTls12 ||
            AppSettings.Default.ForceSecurityProtocolTypeTls11 ||
            AppSettings.Default.ForceSecurityProtocolTypeTls10 ||
            AppSettings.Default.ForceSecurityProtocolTypeSsl3)
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;

        if (AppSettings.Default.ForceSecurityProtocolTypeTls12)
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | ServicePointManager.SecurityProtocol;

        if (AppSettings.Default.ForceSecurityProtocolTypeTls11)
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | ServicePointManager.SecurityProtocol;

        if (AppSettings.Default.ForceSecurityProtocolTypeTls10)
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | ServicePointManager.SecurityProtocol;

        if (AppSettings.Default.ForceSecurityProtocolTypeSsl3)
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | ServicePointManager.SecurityProtocol;

        // Stays true for the rest of the process once the override has been applied.
        if (notChangeSslCheckMethod) return;
        switch (sslCheckMethod)
        {
            case SslCheckMethod.ValidOrSelfSigned:
                ServicePointManager.ServerCertificateValidationCallback = certificateValidationCallBackValidOrSelfSigned;
                break;
            case SslCheckMethod.NoCheck:
                ServicePointManager.ServerCertificateValidationCallback = certificateValidationCallBackNoCheck;
                break;
            default:
                // A null callback returns validation to the framework's default checks.
                ServicePointManager.ServerCertificateValidationCallback = null;
                break;
        }
    }

    private static bool certificateValidationCallBackNoCheck(object sender, X509Certificate certificate, X509Chain chain,
        SslPolicyErrors errors)
    {
        return true;
    }

    /// <summary>
    /// Accepts a certificate with no policy errors and rejects any name mismatch. With chain
    /// errors, it accepts only when each chain status is NoError or an untrusted root on a
    /// certificate whose subject equals its issuer, that is, self-signed. Any other error is
    /// rejected.
    /// </summary>
    private static bool certificateValidationCallBackValidOrSelfSigned(object sender, X509Certificate certificate,
        X509Chain chain, SslPolicyErrors sslPolicyErrors)
    {
        if (sslPolicyErrors == SslPolicyErrors.None) return true;

        if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0) return false;

        if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) != 0)
        {
            if (chain != null && chain.ChainStatus != null)
                foreach (var status in chain.ChainStatus)
                    if (!(certificate.Subject == certificate.Issuer && status.Status == X509ChainStatusFlags.UntrustedRoot))
                        if (status.Status != X509ChainStatusFlags.NoError)
                            return false;
            return true;
        }

        return false;
    }
}
