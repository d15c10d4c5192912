/*
 * Connects to a SharePoint list through the client object model and reads list titles, field
 * definitions and list items into .NET structures. The static GetClientContext builds an
 * authenticated ClientContext from the connection properties. Each public read method opens its
 * own context, loads one collection, runs ExecuteQuery and disposes the context before returning.
 * FillDataTable builds a CAML view from the configured query fragment plus the requested field
 * names, then pages through the items 100 at a time, adding one DataTable row per item.
 */
using Microsoft.SharePoint.Client;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.DbSharePoint;
using OutlookSyncDb.SynchronizeProfile.SharePoint;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Security;
using System.Xml;

namespace OutlookSyncDb.DbSharePoint
{
    public class DbSharePointReader
    {
        private readonly DbSharePointProperties dbSharePointProperties;

        public DbSharePointReader(DbSharePointProperties dbSharePointProperties)
        {
            this.dbSharePointProperties = dbSharePointProperties;
        }

        private ClientContext GetClientContext() => GetClientContext(dbSharePointProperties);

        /// <summary>
        /// Credentials are chosen in this order: SharePoint Online credentials when the site is
        /// marked online; otherwise Windows network credentials when a username is set, including
        /// the domain if one is given; otherwise the running process's default credentials. The
        /// caller owns the returned context and must dispose it.
        /// </summary>
        public static ClientContext GetClientContext(DbSharePointProperties dbSharePointProperties)
        {
            var context = new ClientContext(dbSharePointProperties.WebFullUrl);
            var securePassword = new SecureString();
            var password = dbSharePointProperties.Password;

            // The credential types used below take a SecureString, so the plain password is copied
            // into one character by character; Password must not be null, because its Length is
            // read here.
            for (var i = 0; i < password.Length; i++)
            {
                securePassword.AppendChar(password[i]);
            }

            if (dbSharePointProperties.IsSharePointOnline)
            {
                context.Credentials = new SharePointOnlineCredentials(dbSharePointProperties.Username, securePassword);
            }
            else if (!String.IsNullOrWhiteSpace(dbSharePointProperties.Username))
            {
                if (!String.IsNullOrWhiteSpace(dbSharePointProperties.Domain))
                {
                    context.Credentials = new NetworkCredential(dbSharePointProperties.Username, securePassword, dbSharePointProperties.Domain);
                }
                else
                {
                    context.Credentials = new NetworkCredential(dbSharePointProperties.Username, securePassword);
                }
            }
            else
            {
                context.Credentials = CredentialCache.DefaultCredentials;
            }

            return context;
        }

        public string[] GetListTitles()
        {
            using var context = GetClientContext();
            var lists = context.Web.Lists;
            // The client object model fills loaded objects only after ExecuteQuery sends the
            // batched request, so Title can be read only after that call.
            context.Load(lists);
            context.ExecuteQuery();

            return lists.Select(x => x.Title).ToArray();
        }

        public List<SharePointFieldProperties> GetFields()
        {
            using var context = GetClientContext();
            var lists = context.Web.Lists;
            var myList = lists.GetByTitle(dbSharePointProperties.ListTitle);
            var fields = myList.Fields;

            context.Load(fields);
            context.ExecuteQuery();

            // Computed fields are dropped, and StaticName becomes Name because FieldRef elements
            // and the item indexer in FillDataTable work with internal field names.
            return fields.Where(x => x.FieldTypeKind != FieldType.Computed).Select(x => new SharePointFieldProperties()
            {
                Name = x.StaticName,
                SharePointDataType = x.TypeAsString,
                Title = x.Title
            }).ToList();
        }

        /// <summary>
        /// One column is added for each requested name, so dt must not already contain any of those
        /// names, or Columns.Add throws. Columns added by name alone are typed as string.
        /// </summary>
        public void FillDataTable(DataTable dt, string[] fieldNames)
        {
            using var context = GetClientContext();

            foreach (var item in fieldNames) { dt.Columns.Add(item); }
            
            var list = context.Web.Lists.GetByTitle(dbSharePointProperties.ListTitle);

            ListItemCollection myItems = null;
            ListItemCollectionPosition position = null;
            var camlQuery = new CamlQuery();
            camlQuery.DatesInUtc = true; // Returns all DateTime field values in UTC in ISO 8601 format.

            var viewXml = new XmlDocument();
            var viewNode = viewXml.CreateElement("View");
            var scopeAttribute = viewXml.CreateAttribute("Scope");
            // RecursiveAll returns items from subfolders as well as the folder items themselves.
            scopeAttribute.Value = "RecursiveAll";
            viewNode.Attributes.Append(scopeAttribute);
            viewXml.AppendChild(viewNode);

            // append user xml query
            var xmlDocumentFragment = viewXml.CreateDocumentFragment();
            // The configured query is inserted as raw XML, so it must be a well-formed fragment
            // such as a Query element; malformed text throws here, before any request is sent.
            xmlDocumentFragment.InnerXml = dbSharePointProperties.ViewXmlQueryResolved;
            viewNode.AppendChild(xmlDocumentFragment);

            var viewFieldsNode = viewXml.CreateElement("ViewFields");
            foreach (var item in fieldNames)
            {
                var fieldRef = viewXml.CreateElement("FieldRef");
                var attribute = viewXml.CreateAttribute("Name");
                attribute.Value = item;
                fieldRef.Attributes.Append(attribute);
                viewFieldsNode.AppendChild(fieldRef);
            }
            viewNode.AppendChild(viewFieldsNode);

            var rowLimit = viewXml.CreateElement("RowLimit");
            // Each ExecuteQuery returns at most 100 items, so a list of 250 matching items takes
            // three passes of 100, 100 and 50.
            rowLimit.InnerText = "100";
            viewNode.AppendChild(rowLimit);

            camlQuery.ViewXml = viewXml.OuterXml;

            do
            {
                // The position is null on the first pass, which fetches the first page. Each later
                // pass continues from the position returned by the previous result, and a null
                // position after the last page ends the loop.
                camlQuery.ListItemCollectionPosition = position;
                myItems = list.GetItems(camlQuery);
                context.Load(myItems);
                context.ExecuteQuery();
                position = myItems.ListItemCollectionPosition;

                foreach (var myItem in myItems)
                {
                    var newRow = dt.NewRow();

                    foreach (var item in fieldNames)
                    {
                        // ID is read from the item's Id property instead of through the field
                        // indexer.
                        if (item == "ID")
                        {
                            newRow[item] = myItem.Id;
                        }
                        else
                        {
                            var value = myItem[item];
                            // Lookup fields, including person fields whose value type derives from
                            // FieldLookupValue, arrive as objects, so only their display text is
                            // stored. Other values are stored as returned, with dates in UTC.
                            if (value is FieldLookupValue lv)
                            {
                                newRow[item] = lv.LookupValue;
                            }
                            else
                            {
                                newRow[item] = value;
                            }
                        }
                    }
                    dt.Rows.Add(newRow);
                }
            } while (myItems.ListItemCollectionPosition != null);
        }
    }
}
