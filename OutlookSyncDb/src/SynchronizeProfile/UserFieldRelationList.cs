/*
 * A list of mappings from user-defined Outlook fields to database fields. It adds a filtered view
 * of the entries that will actually carry a value, and a merge step that brings in newly found
 * user fields. Entries are matched by field name only, and AssignedList and ToString rebuild their
 * results from the current contents on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Specifies a list of user field and database field relations.
    /// </summary>
    public class UserFieldRelationList : List<UserFieldRelation>
    {
        /// <summary>
        /// Gets list of user field and database field relations, which has a database field assignment or a converter that would yield a value.
        /// </summary>
        public List<UserFieldRelation> AssignedList
        {
            // An entry counts when it maps to a database field with a non-empty name, or when its
            // transformer's selector can produce a value without any database field; an entry with
            // neither is left out. The result is a new list, so adding to or removing from it does
            // not change this one.
            get { return this.Where(x => x.HasDbField() || (x.Transformer != null && x.Transformer.Selector.IsValidWithoutRelation)).ToList(); }
        }

        /// <summary>
        /// Adds user-defined fields to the list, skipping fields whose name is already present.
        /// </summary>
        /// <param name="userFieldpropList">A list of user-defined field properties to be added.</param>
        public void AddUserFields(List<UserFieldProperties> userFieldpropList)
        {
            // Existing names are gathered first, so existing relations keep their database fields
            // and transformers unchanged, and only fields with a new name get a fresh, unmapped
            // relation.
            List<UserFieldProperties> propList = new List<UserFieldProperties>();
            foreach (UserFieldRelation rel in this)
                propList.Add(rel.OutlookField);

            foreach (UserFieldProperties prop in userFieldpropList)
            {
                // Names are compared with ==, which is ordinal and case-sensitive, so Budget and
                // budget count as different fields.
                if (!propList.Any(x => x.Name == prop.Name))
                    this.Add(new UserFieldRelation() { OutlookField = prop, });
            }
        }

        /// <summary>
        ///  Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string result = String.Empty;

            // from AssignedList

            foreach (UserFieldRelation rel in AssignedList)
                if (rel.Transformer == null)
                    result += String.Format("{0} <-> {1}, ", rel.OutlookField.Name, rel.DbField);
                else
                    result += String.Format("{0} <-> {1} ({2}), ", rel.OutlookField.Name, rel.DbField, rel.Transformer.Selector.Name);

            // Each assigned entry appends its text plus a two-character separator, so any
            // non-empty result is longer than two characters. Cutting those two characters removes
            // the trailing comma and space, and a list with nothing assigned yields None.
            if (result.Length > 2)
                return result.Substring(0, result.Length - 2);
            else
                return "None";
        }
    }
}
