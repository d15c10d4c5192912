/*
 * Writes changes from Outlook items back to a SharePoint list by deleting, updating and adding
 * list items identified by integer IDs. InitClientContext must run before Delete, Update or Add,
 * because it creates the shared context and list reference they all use. Dispose releases that
 * context. Update and Add pass each mapped standard field and user field through the data
 * converter, write the result into both the local DataRow and the list item so the row matches
 * what is sent, and then send all changes in one ExecuteQuery.
 */
using System;
using TelteZa.SharedDb;
using Microsoft.SharePoint.Client;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.DbSharePoint
{
    public class DbSharePointWorker : IDisposable
    {
        private readonly Profile profile;
        private ClientContext context;
        private List list;
        private Data.DataConverter dataConverter;

        public DbSharePointWorker(Profile profile)
        {
            this.profile = profile;
            dataConverter = new(profile);
        }

        public void InitClientContext()
        {
            context = DbSharePointReader.GetClientContext(profile.DbSharePoint);
            list = context.Web.Lists.GetByTitle(profile.DbSharePoint.ListTitle);
        }

        /// <summary>
        /// pkValue must convert to an Int32 list item ID. The item is deleted on the server as soon
        /// as ExecuteQuery runs.
        /// </summary>
        public void Delete(object pkValue)
        {
            list.GetItemById(Convert.ToInt32(pkValue)).DeleteObject();
            context.ExecuteQuery();
        }

        public void Update(IOutlookItem outlookItem, ref System.Data.DataRow dbDr, string pkValueString)
        {
            // pkValueString must parse as an integer item ID. The item is not fetched; the field
            // assignments below are queued against it and sent by the final ExecuteQuery.
            var listItem = list.GetItemById(Convert.ToInt32(pkValueString));

            foreach (var item in profile.StdFieldRelations.AssignedDbList)
            {
                // The fourth argument is false here and true in Add. Apart from that flag and the
                // way the item is obtained, both methods copy fields the same way.
                if (dataConverter.TryGetValueForDb(dbDr, outlookItem, item, false, out object newDbValue))
                {
                    // DBNull becomes null before it is written, because the client object model
                    // sends null to clear a field.
                    if (newDbValue == DBNull.Value) newDbValue = null;
                    dbDr[item.DbField.Name] = newDbValue;
                    listItem[item.DbField.Name] = newDbValue;
                }
            }

            foreach (var item in profile.UserFieldRelations.AssignedList)
            {
                // User properties are read from the Outlook item by the mapped field, and the
                // converter receives the raw value instead of the item.
                var value = outlookItem.GetUserPropertyValue(item.OutlookField);
                if (dataConverter.TryGetValueForDb(dbDr, value, item, false, out object newDbValue))
                {
                    if (newDbValue == DBNull.Value) newDbValue = null;
                    dbDr[item.DbField.Name] = newDbValue;
                    listItem[item.DbField.Name] = newDbValue;
                }
            }

            // If this request fails, dbDr already holds the new values even though the list item
            // was not changed.
            listItem.Update();
            context.ExecuteQuery();
        }

        public void Add(IOutlookItem outlookItem, ref System.Data.DataRow dbDr)
        {
            var itemCreateInfo = new ListItemCreationInformation();
            // Empty creation information creates the item at the root of the list.
            var listItem = list.AddItem(itemCreateInfo);

            foreach (var item in profile.StdFieldRelations.AssignedDbList)
            {
                if (dataConverter.TryGetValueForDb(dbDr, outlookItem, item, true, out object newDbValue))
                {
                    if (newDbValue == DBNull.Value) newDbValue = null;
                    dbDr[item.DbField.Name] = newDbValue;
                    listItem[item.DbField.Name] = newDbValue;
                }
            }

            foreach (var item in profile.UserFieldRelations.AssignedList)
            {
                var value = outlookItem.GetUserPropertyValue(item.OutlookField);
                if (dataConverter.TryGetValueForDb(dbDr, value, item, true, out object newDbValue))
                {
                    if (newDbValue == DBNull.Value) newDbValue = null;
                    dbDr[item.DbField.Name] = newDbValue;
                    listItem[item.DbField.Name] = newDbValue;
                }
            }

            listItem.Update();
            context.ExecuteQuery();

            dbDr[profile.PkProperties.PrimaryKeyField.Name] = listItem.Id; // to get the value of auto inc field
        }

        public void Dispose()
        {
            // context is still null if InitClientContext was never called, so the null-conditional
            // call avoids an exception.
            context?.Dispose();
        }
    }
}
