/*
 * Values flow from the two public transform methods into convert, which splits lists when
 * configured, and then into getSmtpAddress. getSmtpAddress asks the Exchange service once per
 * distinct address and keeps the answer in a per-instance cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Turns Exchange addresses (legacy DN, "/o=.../cn=...") into SMTP addresses by resolving them on the Exchange
    /// server, in the direction the parameter names; other values and the other direction pass unchanged.
    /// </summary>
    public class ExToSmtpTransformer : ITransformer
    {
        private readonly ExToSmtpAddressParameter parameter;
        private readonly ExchangeService service;
        /// <summary>
        /// Case-insensitive cache of results, including addresses that didn't resolve and map to
        /// themselves, so each distinct DN causes at most one ResolveName call per instance.
        /// </summary>
        private readonly Dictionary<string, string> resolved = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ExToSmtpTransformer(ExToSmtpAddressParameter parameter, ExchangeService service)
        {
            this.parameter = parameter ?? (ExToSmtpAddressParameter)GetDefaultParameter();
            this.service = service;
        }

        public BaseParameter GetDefaultParameter()
        {
            return new ExToSmtpAddressParameter { Direction = TransformUniDirection.ToDb };
        }

        public object FromDbToOutlookValue(object value)
        {
            return parameter.Direction == TransformUniDirection.ToOutlook ? convert(value) : value;
        }

        public object FromOutlookToDbValue(object value)
        {
            return parameter.Direction == TransformUniDirection.ToDb ? convert(value) : value;
        }

        private object convert(object value)
        {
            if (value == null || value == DBNull.Value)
                return value;
            string text = Convert.ToString(value);
            if (parameter.IsSemicolonSeparatedList)
            {
                return string.Join(";", text.Split(';').Select(x => x.Trim()).Where(x => x.Length > 0).Select(getSmtpAddress));
            }
            return getSmtpAddress(text.Trim());
        }

        private string getSmtpAddress(string address)
        {
            if (!address.StartsWith("/o=", StringComparison.OrdinalIgnoreCase) || service == null)
                return address;
            if (resolved.TryGetValue(address, out string smtp))
                return smtp;

            smtp = address;
            var resolutions = service.ResolveName(address);
            var mailbox = resolutions.Select(x => x.Mailbox).FirstOrDefault(x => x != null && !string.IsNullOrEmpty(x.Address));
            // Only the first resolution with a non-empty address is used, and if that address is
            // still an Exchange DN the original is kept. An exception from ResolveName is not
            // caught here.
            if (mailbox != null && !mailbox.Address.StartsWith("/o=", StringComparison.OrdinalIgnoreCase))
                smtp = mailbox.Address;
            resolved[address] = smtp;
            return smtp;
        }
    }
}
