/*
 * Reads the entries of an LDAP search into a DataTable, one row per entry, with a column holding
 * each entry's distinguished name. Three public overloads pick a mode: every attribute with no
 * field config, a lookup table's own filter, base and fields, or a profile's contact-group
 * settings. Each overload calls the private method. It chooses the filter, search base and
 * attribute list, runs a paged search and converts each returned attribute by its configured type.
 * Columns are added as attributes appear, so the table may start empty or already shaped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.Protocols;
using System.Linq;
using OutlookSyncDb.Data;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Ldap;


namespace OutlookSyncDb.Ldap
{
    public class DbLdapReader
    {
        /// <summary>
        /// Filled from the entry's DN, not from an attribute, so it is removed from every requested
        /// attribute list.
        /// </summary>
        public const string DnFieldName = "DistinguishedName";

        private readonly LdapConnectionProperties ldapConnectionProperties;

        public DbLdapReader(LdapConnectionProperties ldapConnectionProperties)
        {
            this.ldapConnectionProperties = ldapConnectionProperties;
        }

        /// <summary>
        /// With ignoreFields true, a null attribute list is passed to the search, and every
        /// attribute falls back to the multi-valued string handling joined by " | ".
        /// </summary>
        public void FillDataTable(DataTable dt, Boolean ignoreFields)
        {
            FillDataTable(dt, ignoreFields, null, null);
        }

        public void FillDataTable(DataTable dt, LdapLookupTableProperties lookupTableProperties)
        {
            FillDataTable(dt, false, lookupTableProperties, null);
        }

        /// <summary>
        /// If the profile has no contact-group settings, this reads exactly like the
        /// connection-wide mode, using the connection's filter and fields.
        /// </summary>
        public void FillDataTable(DataTable dt, Profile profile)
        {
            FillDataTable(dt, false, null, profile);
        }

        private void FillDataTable(DataTable dt, Boolean ignoreFields, LdapLookupTableProperties lookupTableProperties = null, Profile profile = null)
        {
            using var ldapConnection = new MyLdapConnection(ldapConnectionProperties);

            ITransformer groupNameTransformer = null;
            List<String> attributesToQuery;
            string filterString;
            string searchBaseDn;

            // Null when profile or its DbLdap section is null, which turns contact-group handling
            // off below.
            var contactGroupProperties = profile?.DbLdap?.ContactGroupProperties;

            // Only a lookup table overrides the connection's filter and base; contact-group mode
            // still searches with the connection's values.
            if (lookupTableProperties == null)
            {
                filterString = ldapConnectionProperties.Filter;
                searchBaseDn = ldapConnectionProperties.SearchBaseDn;
            }
            else
            {
                filterString = lookupTableProperties.Filter;
                searchBaseDn = lookupTableProperties.SearchBaseDn;
            }

            // The transformer exists only in contact-group mode, and it is used only in the
            // StringArray branch that checks the same condition.
            if (contactGroupProperties != null)
            {
                var transformerFactory = new TransformerFactory(profile);
                groupNameTransformer = transformerFactory.GetTransformer(contactGroupProperties.GroupNameTransformerProperties);
            }

            if (ignoreFields)
            {
                attributesToQuery = null;
            }
            else if (lookupTableProperties != null)
            {
                // If Fields is null the list is null too, the same as ignoreFields.
                attributesToQuery = lookupTableProperties.Fields?.Where(x => x.Name != DnFieldName).Select(x => x.Name).ToList();
            }
            else if (contactGroupProperties != null)
            {
                // Contact-group mode asks for just these three attributes and ignores any
                // configured field list.
                attributesToQuery = new List<string> { contactGroupProperties.MemberName, contactGroupProperties.MemberMailAddress, contactGroupProperties.GroupName };
            }
            else
            {
                attributesToQuery = ldapConnectionProperties.Fields?.Where(x => x.Name != DnFieldName).Select(x => x.Name).ToList();
            }

            var results = ldapConnection.Search(filterString, attributesToQuery, searchBaseDn, MyLdapConnection.DefaultQueryPageSize);

            // Added as a default string column before any rows, so existing tables keep their own
            // definition.
            if (!dt.Columns.Contains(DnFieldName))
            {
                dt.Columns.Add(DnFieldName);
            }

            foreach (var searchResultEntry in results)
            {
                var row = dt.NewRow();
                row[DnFieldName] = searchResultEntry.DistinguishedName;

                // Only attributes present on this entry are visited. An entry lacking one leaves
                // that cell DBNull, and a column first seen on a later entry is DBNull on earlier
                // rows.
                foreach (string attributeName in searchResultEntry.Attributes.AttributeNames)
                {
                    LdapFieldProperties fieldProperty;

                    if (ignoreFields)
                    {
                        fieldProperty = null;
                    }
                    else if (lookupTableProperties != null)
                    {
                        // Config names match attributes case-insensitively, so "mail" matches a
                        // field named "Mail".
                        fieldProperty = lookupTableProperties.Fields?.FirstOrDefault(x => String.Compare(x.Name, attributeName, true) == 0);
                    }
                    else if (contactGroupProperties != null)
                    {
                        // The group-name attribute becomes a list, and member name and address
                        // become single strings.
                        fieldProperty = new LdapFieldProperties { Name = attributeName };

                        if (String.Compare(contactGroupProperties.GroupName, attributeName, true) == 0)
                        {
                            // group name is always expected to be a string array
                            fieldProperty.AttributeType = LdapAttributeType.StringArray;
                        }
                        else
                        {
                            fieldProperty.AttributeType = LdapAttributeType.StringSingleValued;
                        }
                    }
                    else
                    {
                        fieldProperty = ldapConnectionProperties.Fields?.FirstOrDefault(x => String.Compare(x.Name, attributeName, true) == 0);
                    }

                    // if no field property found, create one if there is not one defined in config
                    if (fieldProperty == null)
                    {
                        // Attributes with no matching config, including all of them under
                        // ignoreFields, get multi-valued string handling with a " | " separator.
                        fieldProperty = new LdapFieldProperties { AttributeType = LdapAttributeType.StringMultiValued, Name = attributeName, JoinSeparator = " | " };
                    }

                    if (!dt.Columns.Contains(attributeName))
                    {
                        // Typed object because a cell may hold a byte array, a string or a list of
                        // strings.
                        dt.Columns.Add(attributeName, typeof(object));
                    }

                    switch (fieldProperty.AttributeType)
                    {
                        case LdapAttributeType.ByteArraySingleValued:
                            row[attributeName] = searchResultEntry.GetByteAttributeValue(attributeName);
                            break;
                        case LdapAttributeType.StringSingleValued:
                            row[attributeName] = searchResultEntry.GetStringAttributeValue(attributeName);
                            break;
                        case LdapAttributeType.StringArray:
                            if (contactGroupProperties != null)
                            {
                                // Each group value goes through the transformer and is converted
                                // to a string, and the cell stores the resulting List<string>.
                                row[attributeName] = searchResultEntry.GetStringAttributeValues(attributeName).Select(x => Convert.ToString(groupNameTransformer.FromDbToOutlookValue(x))).ToList();
                            }
                            else
                            {
                                row[attributeName] = searchResultEntry.GetStringAttributeValues(attributeName);    
                            }
                            break;
                        default:
                            // Covers StringMultiValued and any other type not listed above,
                            // passing the field's JoinSeparator.
                            row[attributeName] = searchResultEntry.GetStringAttributeValue(attributeName, fieldProperty.JoinSeparator);
                            break;
                    }
                }

                // Added only after every attribute is set, so a failed conversion leaves no
                // partial row in the table.
                dt.Rows.Add(row);
            }   
        }
    }
}
