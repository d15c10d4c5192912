// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): the results of ExchangeService.ResolveName.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public sealed class NameResolution
    {
        internal NameResolution(EmailAddress mailbox)
        {
            Mailbox = mailbox;
        }

        /// <summary>The entry found: its name, SMTP address and kind (a mailbox or a contact).</summary>
        public EmailAddress Mailbox { get; }
    }

    public sealed class NameResolutionCollection : IEnumerable<NameResolution>
    {
        private readonly List<NameResolution> items;

        internal NameResolutionCollection(IEnumerable<NameResolution> items)
        {
            this.items = items.ToList();
        }

        public IEnumerator<NameResolution> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
