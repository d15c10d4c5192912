// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): UserConfiguration, a named settings object
// of a folder (e.g. the master category list "CategoryList" of the calendar), kept per folder in the stand-in's store.
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum UserConfigurationProperties
    {
        XmlData
    }

    public class UserConfiguration
    {
        private const string XmlDataKey = "XmlData";
        private readonly MailboxStore store;
        private readonly string folderId;
        private readonly XElement record;

        private UserConfiguration(MailboxStore store, string folderId, XElement record)
        {
            this.store = store;
            this.folderId = folderId;
            this.record = record;
            foreach (var element in record.Elements("p"))
            {
                if ((string)element.Attribute("k") == XmlDataKey)
                    XmlData = StoreXml.Read(element) as byte[];
            }
        }

        /// <summary>The XML document of the configuration (UTF-8 bytes); null when it has none.</summary>
        public byte[] XmlData { get; set; }

        /// <summary>Reads a configuration of a well-known folder; a folder that has none of that name gives ErrorItemNotFound.</summary>
        public static UserConfiguration Bind(ExchangeService service, string name, WellKnownFolderName parentFolderName, UserConfigurationProperties properties)
        {
            var (store, folder) = service.FindFolderRecord(new FolderId(parentFolderName));
            var folderId = (string)folder.Attribute("id");
            var record = store.GetConfiguration(folderId, name);
            if (record == null)
                throw new ServiceResponseException(ServiceError.ErrorItemNotFound, "The specified object was not found in the store.");
            return new UserConfiguration(store, folderId, record);
        }

        /// <summary>Writes the configuration back to its folder.</summary>
        public void Update()
        {
            record.Elements("p").Remove();
            if (XmlData != null)
                record.Add(StoreXml.Write(XmlDataKey, XmlData));
            store.WriteConfiguration(folderId, record);
        }
    }
}
