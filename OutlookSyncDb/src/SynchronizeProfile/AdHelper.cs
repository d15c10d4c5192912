/*
 * Active Directory look-ups for dynamic profiles and templates: the members of a group as a table
 * (one row per member, one column per AD property) and the e-mail address of the current user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Text.RegularExpressions;

namespace OutlookSyncDb.SynchronizeProfile
{
    public static class AdHelper
    {
        private static readonly string[] defaultPropertyNames =
        {
            "sAMAccountName", "userPrincipalName", "mail", "displayName", "givenName", "sn", "distinguishedName"
        };

        /// <summary>
        /// Reads the members of an AD group (nested groups resolved) into a table.
        /// </summary>
        /// <param name="groupName">Name or other identity of the group.</param>
        /// <param name="propertyNames">The AD properties to read; null for a default set.</param>
        /// <param name="textReplacements">Replacements applied to the read values.</param>
        public static DataTable GetGroupMembers(string groupName, List<string> propertyNames, List<AdGroupMemberShipTextReplacement> textReplacements)
        {
            string[] properties = (propertyNames == null || propertyNames.Count == 0 ? defaultPropertyNames : propertyNames.ToArray())
                .Where(x => !string.IsNullOrWhiteSpace(x)).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
            var table = new DataTable("AdGroupMembers");
            foreach (string property in properties)
            {
                table.Columns.Add(property, typeof(string));
            }

            using (var context = new PrincipalContext(ContextType.Domain))
            using (var group = GroupPrincipal.FindByIdentity(context, groupName))
            {
                if (group == null)
                {
                    throw new ArgumentException($"AD group '{groupName}' not found.", nameof(groupName));
                }
                foreach (Principal member in group.GetMembers(true))
                {
                    using (member)
                    {
                        var entry = member.GetUnderlyingObject() as DirectoryEntry;
                        DataRow row = table.NewRow();
                        foreach (string property in properties)
                        {
                            PropertyValueCollection values = entry?.Properties[property];
                            string value = values == null || values.Count == 0 ? null : string.Join(";", values.Cast<object>().Select(Convert.ToString));
                            row[property] = (object)replace(property, value, textReplacements) ?? DBNull.Value;
                        }
                        table.Rows.Add(row);
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// The e-mail address of the user the program runs as, from Active Directory.
        /// </summary>
        public static string GetCurrentEmailAddress()
        {
            return UserPrincipal.Current.EmailAddress;
        }

        private static string replace(string property, string value, List<AdGroupMemberShipTextReplacement> textReplacements)
        {
            if (value == null || textReplacements == null)
            {
                return value;
            }
            foreach (var replacement in textReplacements.Where(x => !string.IsNullOrEmpty(x.Pattern)
                && (string.IsNullOrEmpty(x.PropertyName) || string.Equals(x.PropertyName, property, StringComparison.OrdinalIgnoreCase))))
            {
                value = Regex.Replace(value, replacement.Pattern, replacement.Replacement ?? string.Empty);
            }
            return value;
        }
    }
}
