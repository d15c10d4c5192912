// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Autodiscover): answers user settings from the
// stand-in's own configuration instead of an Autodiscover server. The configuration is the environment variable
// EWS_AUTODISCOVER_URL (the EWS URL for every address) and/or the file autodiscover.txt in the store folder
// (EWS_STORE_DIR), one line per entry: "<address | @domain | *> <setting name> <value>", e.g.
//   *              InternalEwsUrl           https://mail.example.com/EWS/Exchange.asmx
//   @example.com   PublicFolderInformation  pf-mailbox@example.com
// Settings not configured: the EWS URLs from EWS_AUTODISCOVER_URL, AutoDiscoverSMTPAddress and
// PublicFolderInformation the address itself, InternalRpcClientServer the EWS URL's host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;

namespace Microsoft.Exchange.WebServices.Autodiscover
{
    public enum UserSettingName
    {
        UserDisplayName, UserDN, UserDeploymentId, InternalMailboxServer, InternalRpcClientServer, InternalMailboxServerDN,
        InternalEwsUrl, ExternalEwsUrl, AutoDiscoverSMTPAddress, PublicFolderInformation, ExternalMailboxServer,
        MailboxDN, EwsSupportedSchemas
    }

    public enum AutodiscoverErrorCode { NoError, RedirectAddress, RedirectUrl, InvalidUser, InvalidRequest, InvalidSetting, SettingIsNotAvailable, ServerBusy, InvalidDomain, NotFederated, InternalServerError }

    internal class AutodiscoverLocalException : ServiceLocalException
    {
        internal AutodiscoverLocalException(string message) : base(message) { }
    }

    internal static class AutodiscoverConfiguration
    {
        private static IEnumerable<string[]> Entries()
        {
            var path = Path.Combine(MailboxStore.RootDirectory, "autodiscover.txt");
            if (!File.Exists(path))
                yield break;
            foreach (var line in File.ReadAllLines(path))
            {
                var trimmed = line.Trim();
                if (trimmed.Length == 0 || trimmed.StartsWith("#", StringComparison.Ordinal))
                    continue;
                var parts = trimmed.Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 3)
                    yield return parts;
            }
        }

        /// <summary>The configured value of a setting for an address: exact address first, then @domain, then *.</summary>
        internal static string Lookup(string emailAddress, string settingName)
        {
            var address = (emailAddress ?? string.Empty).Trim();
            var at = address.IndexOf('@');
            var domain = at >= 0 ? address.Substring(at) : null;
            var entries = Entries().Where(x => string.Equals(x[1], settingName, StringComparison.OrdinalIgnoreCase)).ToList();
            return entries.FirstOrDefault(x => string.Equals(x[0], address, StringComparison.OrdinalIgnoreCase))?[2]
                   ?? (domain == null ? null : entries.FirstOrDefault(x => string.Equals(x[0], domain, StringComparison.OrdinalIgnoreCase))?[2])
                   ?? entries.FirstOrDefault(x => x[0] == "*")?[2];
        }

        internal static string EwsUrlFor(string emailAddress)
        {
            var url = Lookup(emailAddress, nameof(UserSettingName.InternalEwsUrl)) ?? Lookup(emailAddress, nameof(UserSettingName.ExternalEwsUrl));
            if (url != null)
                return url;
            url = Environment.GetEnvironmentVariable("EWS_AUTODISCOVER_URL");
            return string.IsNullOrEmpty(url) ? null : url;
        }
    }

    public sealed class GetUserSettingsResponse
    {
        internal GetUserSettingsResponse() { }

        public AutodiscoverErrorCode ErrorCode { get; internal set; }
        public string ErrorMessage { get; internal set; }
        public string RedirectTarget { get; internal set; }
        internal string SmtpAddress { get; set; }
        public IDictionary<UserSettingName, object> Settings { get; } = new Dictionary<UserSettingName, object>();
    }

    public sealed class AutodiscoverService
    {
        public AutodiscoverService() { }

        /// <summary>
        /// Url, Credentials, UseDefaultCredentials, EnableScpLookup and
        /// RedirectionUrlValidationCallback are only stored; GetUserSettings never reads them,
        /// while the EWS Managed API uses them to find and call the Autodiscover endpoint.
        /// </summary>
        public Uri Url { get; set; }
        public ExchangeCredentials Credentials { get; set; }
        public bool UseDefaultCredentials { get; set; }
        public bool EnableScpLookup { get; set; } = true;
        public AutodiscoverRedirectionUrlValidationCallback RedirectionUrlValidationCallback { get; set; }

        /// <summary>
        /// No server is contacted here, and a requested setting with neither a configured value nor
        /// a default is simply missing from Settings, whereas the real response reports such
        /// settings in UserSettingErrors.
        /// </summary>
        public GetUserSettingsResponse GetUserSettings(string userSmtpAddress, params UserSettingName[] userSettingNames)
        {
            var response = new GetUserSettingsResponse { SmtpAddress = userSmtpAddress };
            var ewsUrl = AutodiscoverConfiguration.EwsUrlFor(userSmtpAddress);
            if (ewsUrl == null)
            {
                response.ErrorCode = AutodiscoverErrorCode.InvalidUser;
                response.ErrorMessage = "No EWS URL is configured for " + userSmtpAddress + " (EWS_AUTODISCOVER_URL or autodiscover.txt).";
                return response;
            }

            var redirect = AutodiscoverConfiguration.Lookup(userSmtpAddress, "RedirectAddress");
            if (redirect != null && !string.Equals(redirect, userSmtpAddress, StringComparison.OrdinalIgnoreCase))
            {
                response.ErrorCode = AutodiscoverErrorCode.RedirectAddress;
                response.RedirectTarget = redirect;
                return response;
            }

            foreach (var name in userSettingNames)
            {
                var value = AutodiscoverConfiguration.Lookup(userSmtpAddress, name.ToString());
                if (value == null)
                {
                    switch (name)
                    {
                        case UserSettingName.InternalEwsUrl:
                        case UserSettingName.ExternalEwsUrl:
                            value = ewsUrl;
                            break;
                        case UserSettingName.AutoDiscoverSMTPAddress:
                        case UserSettingName.PublicFolderInformation:
                            value = userSmtpAddress;
                            break;
                        // The mailbox server names and UserDisplayName fall back to made-up values
                        // here (the EWS URL's host, the part of the address before '@'), where
                        // real Autodiscover returns what the server knows.
                        case UserSettingName.InternalRpcClientServer:
                        case UserSettingName.InternalMailboxServer:
                        case UserSettingName.ExternalMailboxServer:
                            value = new Uri(ewsUrl).Host;
                            break;
                        case UserSettingName.UserDisplayName:
                            value = userSmtpAddress.Split('@')[0];
                            break;
                    }
                }

                if (value != null)
                    response.Settings[name] = value;
            }

            return response;
        }
    }
}
