/*
 * Lists the mappings between standard Outlook fields and database fields, and offers two filtered
 * views and a summary text. The two prefix constants name special field families.
 * StdFieldProperties strips 8 and 9 leading characters for these families, which are the lengths
 * of these two prefixes, so the constants and those lengths must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Specifies a list of standard field and database field relations.
    /// </summary>
    public class StdFieldRelationList : List<StdFieldRelation>
    {
        /// <summary>
        /// Specifies the prefix for case-specific database constants.
        /// </summary>
        public const string DbPresetPrefix = "DbPreset";

        /// <summary>
        /// Specifies the prefix for case-specific message body fields.
        /// </summary>
        public const string BodyFieldPrefix = "BodyField";

        /// <summary>
        /// Gets list of standard field and database field relations, which has at least one reference.
        /// </summary>
        public List<StdFieldRelation> AssignedFullList
        {
            // Also includes entries that yield a value without a database field, through a
            // transformer whose selector is valid without a relation. AssignedDbList below keeps
            // only the entries with a real database field, so it is always a subset of this list.
            get  { return this.Where(x => x.HasDbField() || (x.Transformer != null && x.Transformer.Selector.IsValidWithoutRelation)).ToList(); }
        }

        /// <summary>
        /// Gets list of standard field and database field relations, with a database field assignment.
        /// </summary>
        public List<StdFieldRelation> AssignedDbList
        {
            // Uses the same non-empty-name test as HasDbField, so an entry whose database field
            // has an empty name is excluded.
            get { return this.Where(x => x.HasDbField()).ToList(); }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string result = String.Empty;

            // from AssignedFullList

            foreach (StdFieldRelation rel in AssignedFullList)
                if (rel.Transformer == null)
                    result += String.Format("{0} <-> {1}, ", rel.OutlookField.FieldName, rel.DbField);
                else
                    result += String.Format("{0} <-> {1} ({2}), ", rel.OutlookField.FieldName, rel.DbField, rel.Transformer.Selector.Name);

            // Same trimming as the user field list: it drops the trailing comma and space, or
            // returns None when nothing is assigned.
            if (result.Length > 2)
                return result.Substring(0, result.Length - 2);
            else
                return "None";
        }
    }
}
