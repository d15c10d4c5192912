/*
 * Settings that an OEM edition of the program keeps in a profile (e.g. for the Wice CRM): the OEM
 * type, the version of its field set and its named values. An OEM edition derives from this class;
 * GetSpezialized hands out the object as the derived type its caller asks for.
 */
using System.Collections.Generic;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// OEM-specific settings of a profile.
    /// </summary>
    public class OemFields
    {
        public OemFieldsType OemType { get; set; }

        /// <summary>
        /// Version of the OEM field set; older versions are migrated by the profile update.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// The named OEM values of the profile.
        /// </summary>
        public List<TextSubstitution> Fields { get; set; } = new List<TextSubstitution>();

        /// <summary>
        /// This object as the OEM-specific type <typeparamref name="T"/>, or null when it is not one.
        /// </summary>
        public T GetSpezialized<T>() where T : OemFields
        {
            return this as T;
        }

        /// <summary>
        /// Replaces the edition-wide OEM placeholders in <paramref name="text"/>. This edition defines no
        /// edition-wide placeholders, so the text comes back unchanged.
        /// </summary>
        public static string GetSubstitutedText(string text)
        {
            return text;
        }
    }
}
