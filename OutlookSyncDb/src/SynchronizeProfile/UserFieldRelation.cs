/*
 * Links one user-defined Outlook property to a database field or to a transformer, with separate
 * transfer behaviour for each direction and a hash setting for cached matching.
 * GetHashCodeForAnalyser condenses the mapping, and optionally a value, into one int.
 */
using System;
using TelteZa.SharedDb;
using OutlookSyncDb.Data;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Specifies a relation between a user-defined Outlook field and a database field.
    /// </summary>
    public class UserFieldRelation
    {
        /// <summary>
        /// Gets a the object hash code for analyzer.
        /// </summary>
        /// <remarks>The hash combines the Outlook field name, Transformer.Selector.Index and Transformer.Parameter.GetHashCodeForAnalyser,
        /// and additionally the string value parameter, if it is not null or empty.</remarks>
        public int GetHashCodeForAnalyser(string value)
        {
            int result = OutlookField.Name.GetHashCode();
            // Without a transformer only the name contributes; with one, the selector index and
            // the parameter's own analyser hash are mixed in by XOR.
            if (Transformer != null)
            {
                result = result ^ Transformer.Selector.Index;
                result = result ^ Transformer.Parameter.GetHashCodeForAnalyser();
            }

            // A non-empty value is put in front of the decimal text of the combined hash, and the
            // whole string is hashed again: the value abc with a combined hash of 17 hashes the
            // string abc17. A null or empty value returns the combined hash unchanged.
            if (!String.IsNullOrEmpty(value))
                return (value + result.ToString()).GetHashCode();
            else
                return result;
        }

        /// <summary>
        /// Indicates whether the user-defined relation is defined by a relation to database field.
        /// </summary>
        public bool HasDbField()
        {
            // A relation whose database field exists but has an empty name counts as unmapped, the
            // same rule PrimaryKeyProperties applies to its key fields.
            return DbField != null && !String.IsNullOrEmpty(DbField.Name);
        }

        /// <summary>
        /// Gets or sets hash behaviour for cached matching database values with outlook values.
        /// </summary>
        public HashBehaviour HashBehaviour { get; set; }

        /// <summary>
        /// Gets or sets the user-defined Outlook field.
        /// </summary>
        public UserFieldProperties OutlookField { get; set; }

        /// <summary>
        /// Gets or sets the database field.
        /// </summary>
        public DbFieldProperties DbField { get; set; }

        /// <summary>
        /// Gets or sets converter for database entry.
        /// </summary>
        public TransformerProperties Transformer { get; set; }

        /// <summary>
        /// Gets or sets the behaviour when modifying the field value to Outlook.
        /// </summary>
        public TransmissionBehaviour ToOutlookBehaviour { get; set; }

        /// <summary>
        /// Gets or sets the behaviour when modifying the field value to database.
        /// </summary>
        public TransmissionBehaviour ToDbBehaviour { get; set; }
    }
}
