/*
 * Loads the catalogue of standard Outlook fields for each item kind (mail, task, calendar, note,
 * journal and contact) from an XML file embedded in the assembly. GetFields picks the file by a
 * name prefix, deserializes it into a new instance and returns that instance. Each list is filled
 * from the XML element of the same name. Nothing is cached, so every call reads and parses the
 * resource again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Handles the mapping of standard fields for different synchronization object types by loading field
    /// definitions from an XML template.
    /// </summary>
    /// <remarks>This class supports a variety of configuration options including the ability to:
    /// <list type="bullet">
    /// <item><description>Load field definitions from an XML file.</description></item>
    /// </list>
    /// </remarks>
    public class StdFieldsTemplate
    {
        /// <summary>
        /// Loads and returns a <see cref="StdFieldsTemplate"/> instance containing field definitions for a given 
        /// template prefix.
        /// </summary>
        /// <param name="templatePrefix">The prefix used to resolve the embedded resource name. It should match the
        /// template naming format.</param>
        /// <returns>A <see cref="StdFieldsTemplate"/> instance populated with standard field definitions for the specified
        /// template prefix.</returns>
        public static StdFieldsTemplate GetFields(string templatePrefix)
        {
            // Deserialize
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(StdFieldsTemplate));
            // The resource name is built from the prefix, so a prefix of Crm looks for
            // OutlookSyncDb.Templates.CrmStdFieldsTemplate.xml. Manifest resource names are
            // case-sensitive, and an unknown prefix makes GetManifestResourceStream return null,
            // which the following Deserialize call rejects with an exception.
            using (Stream xmlFileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(String.Format("OutlookSyncDb.Templates.{0}StdFieldsTemplate.xml", templatePrefix)))
            {
                // A list whose element is absent from the XML stays null, since neither a constructor
                // nor an initializer creates the lists.
                return (StdFieldsTemplate)xmlSerializer.Deserialize(xmlFileStream);
            }
        }

        /// <summary>
        /// Gets or sets the collection of fields associated with email items within Outlook.
        /// </summary>
        public List<StdFieldProperties> MailFields { get; set; }

        /// <summary>
        /// Gets or sets the collection of fields associated with tasks within Outlook.
        /// </summary>
        public List<StdFieldProperties> TaskFields { get; set; }

        /// <summary>
        /// Gets or sets the collection of fields associated with calendar items within Outlook.
        /// </summary>
        public List<StdFieldProperties> CalendarFields { get; set; }

        /// <summary>
        /// Gets or sets the collection of fields associated with notes within Outlook.
        /// </summary>
        public List<StdFieldProperties> NoteFields { get; set; }

        /// <summary>
        /// Gets or sets the collection of fields associated with journal entries within Outlook.
        /// </summary>
        public List<StdFieldProperties> JournalFields { get; set; }

        /// <summary>
        /// Gets or sets the collection of fields associated with contacts within Outlook.
        /// </summary>
        public List<StdFieldProperties> ContactFields { get; set; }
    }
}
