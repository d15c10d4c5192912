/*
 * Writes Outlook item data into LDAP entries according to a sync profile's field mappings, and
 * keeps a DataRow copy of the written values. A DataTable built from the profile's used fields
 * supplies those rows. Add, Update and UpdateInsteadOfAdd run each mapped standard field and user
 * field through DataConverter, store the result in the row, and turn it into attribute values with
 * GetValues according to the field's LDAP attribute type. Add and UpdateInsteadOfAdd write the
 * entry's DN into the row's primary key column, while Update and Delete take an entry DN. The
 * worker owns one MyLdapConnection, opened in the constructor and closed by Dispose.
 */
using System.Collections.Generic;
using TelteZa.SharedDb;
using OutlookSyncDb.Data;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile.Ldap;
using System;
using System.Data;
using System.Linq;
using OutlookSyncDb.SynchronizeProfile;
using System.DirectoryServices.Protocols;

namespace OutlookSyncDb.Ldap
{
    public class DbLdapWorker : IDisposable
    {
        private readonly Profile profile;
        private readonly MyLdapConnection ldapConnection;
        private readonly DataConverter dataConverter;
        private readonly DataTable dt;
        /// <summary>
        /// Mapping settings per LDAP field name, built keeping the first entry of any repeated name
        /// so ToDictionary can't throw; GetValues reads the attribute type and separator from it.
        /// </summary>
        private readonly Dictionary<string, LdapFieldProperties> fieldProperties;

        public DbLdapWorker(Profile profile)
        {
            this.profile = profile;
            dataConverter = new DataConverter(profile);
            fieldProperties = profile.DbLdap.Fields.GroupBy(x => x.Name).Select(x => new { Key = x.Key, Property = x.First() }).ToDictionary(x => x.Key, x => x.Property);
            dt = new DataTable();
            FillSchemaWithUsedFields(dt);
            ldapConnection = new MyLdapConnection(profile.DbLdap);
        }

        #region Procedures and functions

        /// <summary>
        /// Every used field becomes a nullable column. Its type is string unless its LDAP setting
        /// is ByteArraySingleValued (byte[]) or StringArray (string[]), the same types GetValues
        /// casts those values to.
        /// </summary>
        private void FillSchemaWithUsedFields(DataTable dt)
        {
            foreach (var column in profile.GetAllUsedFields())
            {
                Type columnType = typeof(string);
                var field = profile.DbLdap.Fields.FirstOrDefault(x => x.Name == column.Name);
                if (field != null)
                {
                    if (field.AttributeType == LdapAttributeType.ByteArraySingleValued) { columnType = typeof(byte[]); }
                    if (field.AttributeType == LdapAttributeType.StringArray) { columnType = typeof(string[]); }
                }
                dt.Columns.Add(column.Name, columnType).AllowDBNull = true;
            }
        }

        public DataRow NewRow()
        {
            return dt.NewRow();
        }

        public void Delete(string dn)
        {
            ldapConnection.Delete(dn);
        }

        /// <summary>
        /// Each mapped field whose conversion succeeds is written into the row and sent as its own
        /// modify request to the entry at pkValueString. Fields therefore change one request at a
        /// time, and a failure leaves the earlier fields already changed on the server.
        /// </summary>
        public void Update(IOutlookItem outlookItem, ref DataRow dbDr, string pkValueString)
        {
            foreach (var fr in profile.StdFieldRelations.AssignedDbList)
            {
                if (dataConverter.TryGetValueForDb(dbDr, outlookItem, fr, false, out object value))
                {
                    // In update-instead-of-insert mode, ContactAccount only serves to find the
                    // entry by cn in UpdateInsteadOfAdd, so it is neither stored in the row nor
                    // written back.
                    if (profile.DbLdap.UpdateInsteadOfInsert && fr.OutlookField.FieldName == "ContactAccount")
                    {
                        continue;
                    }
                    dbDr[fr.DbField.Name] = value;
                    // For a string field without a separator, a value that converts to an empty
                    // string (null and DBNull do too) yields a single empty value, which
                    // ModifyAttribute sends as a delete.
                    var values = GetValues(fr.DbField.Name, value);
                    ldapConnection.ModifyAttribute(pkValueString, fr.DbField.Name, values);
                }
            }
            foreach (var ufr in profile.UserFieldRelations.AssignedList)
            {
                object outlookValue = outlookItem.GetUserPropertyValue(ufr.OutlookField);
                if (dataConverter.TryGetValueForDb(dbDr, outlookValue, ufr, false, out object value))
                {
                    dbDr[ufr.DbField.Name] = value;
                    var values = GetValues(ufr.DbField.Name, value);
                    ldapConnection.ModifyAttribute(pkValueString, ufr.DbField.Name, values);
                }
            }
        }

        /// <summary>
        /// Links the item to an existing entry instead of creating one. The first value of the
        /// mapped ContactAccount field is matched against cn under SearchBaseDn, the found DN
        /// becomes the row's primary key, and Update then writes the fields. Throws when the field
        /// is unmapped, gives no value, or matches nothing; a failed search counts as no match.
        /// </summary>
        public void UpdateInsteadOfAdd(IOutlookItem outlookItem, ref DataRow dbDr)
        {
            var fr = profile.StdFieldRelations.FirstOrDefault(x => x.OutlookField.FieldName == "ContactAccount");
            if (fr != null)
            {
                if (dataConverter.TryGetValueForDb(dbDr, outlookItem, fr, false, out object value))
                {
                    var values = GetValues(fr.DbField.Name, value);
                    var idObj = values?.First();
                    // The value is filter-escaped, e.g. a*b becomes a\2ab, so it matches
                    // literally; only cn is fetched, and the first hit wins when several entries
                    // share it.
                    var se = ldapConnection.Search("(&(cn=" + MyLdapConnection.EscapeFilterValue(idObj) + "))", new List<string> { "cn" }, profile.DbLdap.SearchBaseDn)?.FirstOrDefault();
                    string entryDn = se?.DistinguishedName;
                    if (entryDn != null)
                    {
                        dbDr[profile.PkProperties.PrimaryKeyField.Name] = entryDn;
                        Update(outlookItem, ref dbDr, entryDn);
                    }
                    else
                    {
                        throw new Exception($"CN='{idObj}' not found!");
                    }
                }
                else
                {
                    throw new Exception("No value has set for ContactAccount field!");
                }
            }
            else
            {
                throw new Exception("ContactAccount field not mapped!");
            }
        }

        /// <summary>
        /// Every converted value goes into the row, but null, DBNull and blank strings are left out
        /// of the attribute list, so no attribute is sent without a real value.
        /// </summary>
        public void Add(IOutlookItem outlookItem, ref DataRow dbDr)
        {
            var atts = new List<DirectoryAttribute>();
            foreach (var fr in profile.StdFieldRelations.AssignedDbList)
            {
                if (dataConverter.TryGetValueForDb(dbDr, outlookItem, fr, true, out object value))
                {
                    dbDr[fr.DbField.Name] = value;
                    if (value != null && value != DBNull.Value && !(value is string sv && string.IsNullOrWhiteSpace(sv)))
                    {
                        var values = GetValues(fr.DbField.Name, value);
                        atts.Add(new DirectoryAttribute(fr.DbField.Name, values));
                    }
                }
            }
            foreach (var ufr in profile.UserFieldRelations.AssignedList)
            {
                object outlookValue = outlookItem.GetUserPropertyValue(ufr.OutlookField);
                if (dataConverter.TryGetValueForDb(dbDr, outlookValue, ufr, true, out object value))
                {
                    dbDr[ufr.DbField.Name] = value;
                    if (value != null && value != DBNull.Value && !(value is string usv && string.IsNullOrWhiteSpace(usv)))
                    {
                        var values = GetValues(ufr.DbField.Name, value);
                        atts.Add(new DirectoryAttribute(ufr.DbField.Name, values));
                    }
                }
            }

            // Add Request  
            string dn = $"{profile.DbLdap.NewItemRdnKeyword}={EscapeDnValue(Convert.ToString(dbDr[profile.DbLdap.NewItemRdnField]))},{profile.DbLdap.NewItemBaseDn}";
            // The DN is keyword=value,base with the RDN value taken from the row filled above and
            // DN-escaped; e.g. keyword cn, value Sales, North and base ou=groups give cn=Sales\,
            // North,ou=groups.
            ldapConnection.Add(dn, atts.ToArray(), profile.DbLdap.NewItemObjectClass);

            // get new item to get dn  
            var se = ldapConnection.Search("(objectClass=*)", new List<string> { "cn" }, dn);

            // The entry is read back by a search based at the new DN, and the first result's DN,
            // as the server returns it, becomes the primary key; Search returns null on any error,
            // which also throws here.
            if (se != null && se.Count > 0)
            {
                dbDr[profile.PkProperties.PrimaryKeyField.Name] = se[0].DistinguishedName;
            }
            else
            {
                throw new Exception("The new LDAP element could not be read!");
            }
        }

        /// <summary>
        /// Puts a backslash before , + " \ &lt; &gt; ; = anywhere, before a leading space or #, and
        /// before a trailing space; e.g. #1, Main with a trailing space becomes \#1\, Main\
        /// followed by that space.
        /// </summary>
        private static string EscapeDnValue(string value)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (",+\"\\<>;=".IndexOf(c) >= 0 || (i == 0 && (c == ' ' || c == '#')) || (i == value.Length - 1 && c == ' '))
                {
                    sb.Append('\\');
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// A StringMultiValued field with a join separator is split with empty pieces dropped
        /// (a;b;;c with ; gives a, b, c). Other string types send the whole text as one value, byte
        /// arrays send one value, and string arrays send one value per element. Any other type
        /// throws.
        /// </summary>
        private object[] GetValues(string fieldName, object dbValue)
        {
            if (fieldProperties[fieldName].AttributeType == LdapAttributeType.StringMultiValued)
            {
                if (!string.IsNullOrEmpty(fieldProperties[fieldName].JoinSeparator))
                {
                    return Convert.ToString(dbValue).Split(new[] { fieldProperties[fieldName].JoinSeparator }, StringSplitOptions.RemoveEmptyEntries).Cast<object>().ToArray();
                }
            }
            if (fieldProperties[fieldName].AttributeType == LdapAttributeType.StringSingleValued || fieldProperties[fieldName].AttributeType == LdapAttributeType.StringMultiValued) { return new object[] { Convert.ToString(dbValue) }; }
            if (fieldProperties[fieldName].AttributeType == LdapAttributeType.ByteArraySingleValued) { return new object[] { (byte[])dbValue }; }
            if (fieldProperties[fieldName].AttributeType == LdapAttributeType.StringArray) { return ((string[])dbValue).Cast<object>().ToArray(); }
            throw new Exception("AttibuteType not valid!");
        }
        #endregion

        #region Implements IDispose

        public void Dispose()
        {
            ldapConnection.Dispose();
        }

        #endregion
    }
}
