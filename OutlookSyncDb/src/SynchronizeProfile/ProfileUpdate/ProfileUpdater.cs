/*
 * Updates a profile XML file on disk from a zip archive. Config.xml in the archive names the
 * profile entry to use and lists XPath expressions. The new profile's Profile/Version text is
 * checked before the disk file is loaded, so a version mismatch leaves that file unchanged. Each
 * listed node is then copied from the new profile into the existing one, replacing the matching
 * node or being added under the root. The result is written back to the same path.
 */
using TelteZa.Shared;
using OutlookSyncDb.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace OutlookSyncDb.SynchronizeProfile.ProfileUpdate
{
    public class ProfileUpdater
    {
        #region Public Methods

        /// <summary>
        /// configFilePath is the zip archive; profileFilePath is both read and overwritten, and it
        /// is saved only if every step before the save succeeds.
        /// </summary>
        public static void UpdateProfile(string configFilePath, string profileFilePath)
        {
            XmlDocument newProfileDoc = new XmlDocument();
            XmlDocument oldProfileDoc = new XmlDocument();

            // read Config.xml die im Profil-Archiv hinterlegt ist
            using (ZipArchive archive = ZipFile.OpenRead(configFilePath))
            {
                // Laden der Config.xml
                ProfileUpdaterConfig config;
                // Entries are matched on file name alone, ignoring folders inside the archive, and
                // the first match is used.
                using (Stream configStream = archive.Entries.FirstOrDefault(x => x.Name == "Config.xml").Open())
                    config = Serializer.Load<ProfileUpdaterConfig>(configStream);

                // neues Profil laden
                using (Stream profileStream = archive.Entries.FirstOrDefault(x => x.Name == config.ProfileFileName).Open())
                    newProfileDoc.Load(profileStream);
                var version = newProfileDoc.SelectSingleNode("Profile/Version").InnerText;
                // The text must equal CurrentVersion formatted as a string; for example, a
                // CurrentVersion of 3 requires <Version>3</Version>.
                if (version != string.Format("{0}", Profile.CurrentVersion))
                {
                    throw new Exception(Resources.ProfileVersionWrong);
                }

                // altes Profil laden
                oldProfileDoc.Load(profileFilePath);

                // Each XPath selects the first match in both documents.
                foreach (var nodeConfig in config.NodeConfigList)
                {
                    // neue Knoten einfügen
                    var oldNode = oldProfileDoc.SelectSingleNode(nodeConfig.XPath);
                    // The node from the new document is deep-imported, because a node belonging to
                    // another XmlDocument cannot be inserted directly.
                    var newNode = oldProfileDoc.ImportNode(newProfileDoc.SelectSingleNode(nodeConfig.XPath), true);
                    if (oldNode != null)
                        oldNode.ParentNode.ReplaceChild(newNode, oldNode);
                    else
                        oldProfileDoc.DocumentElement.AppendChild(newNode);
                }
            }

            // Geändertes Profil speichern
            oldProfileDoc.Save(profileFilePath);
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Deserialized from Config.xml by Serializer.Load.
    /// </summary>
    public class ProfileUpdaterConfig
    {
        #region Public Properties

        public List<NodeConfig> NodeConfigList { get; set; }
        public string ProfileFileName { get; set; }

        #endregion Public Properties
    }
    public class NodeConfig
    {
        #region Public Properties

        public string XPath { get; set; }

        #endregion Public Properties
    }
}
