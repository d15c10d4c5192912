using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.Ews
{
    /// <summary>
    /// The master category list of a mailbox: the user configuration "CategoryList" of the calendar folder, an XML
    /// document with one "category" element (name, color, keyboardShortcut ...) per category.
    /// </summary>
    public class MasterCategoryList
    {
        private const string ConfigurationName = "CategoryList";
        private static readonly XNamespace DefaultNamespace = "CategoryList.xsd";

        private readonly UserConfiguration configuration;
        private readonly XDocument document;

        private MasterCategoryList(UserConfiguration configuration, XDocument document)
        {
            this.configuration = configuration;
            this.document = document;
            Categories = document.Root.Elements(document.Root.Name.Namespace + "category").Select(x => new Category(x)).ToList();
        }

        public List<Category> Categories { get; }

        /// <summary> Reads the master category list of the mailbox the service connects to. </summary>
        public static MasterCategoryList Bind(ExchangeService service)
        {
            var configuration = UserConfiguration.Bind(service, ConfigurationName, WellKnownFolderName.Calendar, UserConfigurationProperties.XmlData);
            XDocument document;
            if (configuration.XmlData == null || configuration.XmlData.Length == 0)
            {
                document = new XDocument(new XElement(DefaultNamespace + "categories"));
            }
            else
            {
                using (var stream = new MemoryStream(configuration.XmlData))
                {
                    document = XDocument.Load(stream);
                }
            }
            return new MasterCategoryList(configuration, document);
        }

        /// <summary> Writes the categories (changed, added and removed) back to the mailbox. </summary>
        public void Update()
        {
            XElement root = document.Root;
            XNamespace ns = root.Name.Namespace;
            var elements = Categories.Select(x => x.ToElement(ns)).ToList();
            root.Elements(ns + "category").Where(x => !elements.Contains(x)).ToList().ForEach(x => x.Remove());
            foreach (var element in elements.Where(x => x.Parent == null))
            {
                root.Add(element);
            }

            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    document.Save(writer);
                }
                configuration.XmlData = stream.ToArray();
            }
            configuration.Update();
        }
    }
}
