using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// The parts of a saved profile that can be handed to another profile: the child elements of the
    /// profile file's root, except those that make a profile itself (name, ID, version, store info).
    /// The copy of settings and the profile-update package both work on them.
    /// </summary>
    internal static class ProfileXmlParts
    {
        private static readonly string[] ownParts = { "ProfileName", "Uid", "Version", "StoreInfo", "HashCode" };

        public static List<string> GetPartNames(string profileFilePath)
        {
            var document = new XmlDocument();
            document.Load(profileFilePath);
            return document.DocumentElement.ChildNodes.OfType<XmlElement>()
                .Select(x => x.Name)
                .Where(x => !ownParts.Contains(x, StringComparer.OrdinalIgnoreCase))
                .Distinct()
                .ToList();
        }

        /// <summary>XPath of a part, as ProfileUpdater reads it.</summary>
        public static string GetXPath(string partName) => $"Profile/{partName}";

        /// <summary>Puts the named parts of the source profile file into the target profile file.</summary>
        public static void CopyParts(string sourceFilePath, string targetFilePath, IEnumerable<string> partNames)
        {
            var source = new XmlDocument();
            source.Load(sourceFilePath);
            var target = new XmlDocument();
            target.Load(targetFilePath);
            foreach (string partName in partNames)
            {
                XmlNode sourceNode = source.SelectSingleNode(GetXPath(partName));
                if (sourceNode == null)
                {
                    continue;
                }
                XmlNode newNode = target.ImportNode(sourceNode, true);
                XmlNode oldNode = target.SelectSingleNode(GetXPath(partName));
                if (oldNode != null)
                {
                    oldNode.ParentNode.ReplaceChild(newNode, oldNode);
                }
                else
                {
                    target.DocumentElement.AppendChild(newNode);
                }
            }
            target.Save(targetFilePath);
        }
    }
}
