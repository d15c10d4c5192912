/*
 * Settings shared by all requests to one web service: the data format of requests and responses,
 * the XPath that finds an error message in a response, the XML namespaces that XPaths use and the
 * credentials. The password is saved only in encrypted form.
 */
using System;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using TelteZa.Shared;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    public class DbWebServiceCommonProperties
    {
        public DbWebServiceCommonProperties()
        {
            DataFormat = ReaderWriterDataFormat.JSON;
            XmlNamespaces = new NamedValueItemCollection();
        }

        [XmlIgnore]
        public Profile Profile { get; set; }

        public ReaderWriterDataFormat DataFormat { get; set; }

        /// <summary>
        /// XPath of an error message in a response; a response where it finds a non-empty value fails.
        /// </summary>
        public string ErrorXPath { get; set; }

        /// <summary>
        /// The namespaces (prefix = Name, URI = Value) that the XPaths may use.
        /// </summary>
        public NamedValueItemCollection XmlNamespaces { get; set; }

        public string User { get; set; }

        public string PasswordEncrypted { get; set; }

        [XmlIgnore]
        public string Password
        {
            get { return Serializer.Decrypt(PasswordEncrypted, DynamicSettings.ConnectionCryptoKey); }
            set { PasswordEncrypted = Serializer.Encrypt(value, DynamicSettings.ConnectionCryptoKey); }
        }

        /// <summary>
        /// The editor for request bodies of this data format.
        /// </summary>
        [XmlIgnore]
        public XmlEditType EditType => DataFormat == ReaderWriterDataFormat.XML ? XmlEditType.Xml : XmlEditType.Json;

        /// <summary>
        /// Gives the client the configured credentials; with <paramref name="sendBasicHeader"/> they are
        /// also sent at once as a Basic authorization header (without waiting for a challenge).
        /// </summary>
        public void AddAuthorizationIfNeeded(WebClient webClient, bool sendBasicHeader = true)
        {
            string user = Profile == null ? User : Profile.GetResolvedValue(User, true);
            if (string.IsNullOrEmpty(user))
            {
                return;
            }
            string password = Profile == null ? Password : Profile.GetResolvedValue(Password, true);
            webClient.Credentials = new NetworkCredential(user, password);
            if (sendBasicHeader)
            {
                webClient.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{user}:{password}"));
            }
        }

        public XmlNamespaceManager GetNameSpaceManager()
        {
            var manager = new XmlNamespaceManager(new NameTable());
            if (XmlNamespaces != null)
            {
                foreach (NamedValueItem item in XmlNamespaces)
                {
                    if (!string.IsNullOrEmpty(item.Name))
                    {
                        manager.AddNamespace(item.Name, item.Value ?? string.Empty);
                    }
                }
            }
            return manager;
        }
    }
}
