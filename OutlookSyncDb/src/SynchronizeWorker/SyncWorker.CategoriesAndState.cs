/*
 * Holds the SyncWorker steps that run around the item sync: pushing color categories into the
 * mailbox, the fixed order of the to-database and to-Outlook passes, and the writes that keep the
 * sync-state store in line with each item and occurrence. The state methods share
 * syncStateDataContext, tag each record with profile.Uid and call SaveChanges themselves, so each
 * change is stored as soon as it is made. Progress goes to ProgressChanged subscribers through
 * OnProgressChanged. The Cancelled flag set by CancelSync is checked between steps, so a run stops
 * after the step that is running.
 */
using TelteZa.SharedDb;
using TelteZa.TelFix;
using Microsoft.EntityFrameworkCore;
using OutlookSyncDb.CategoriesSync;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using Redemption;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading;
using Category = OutlookSyncDb.CategoriesSync.Category;

namespace OutlookSyncDb.SynchronizeWorker
{
    internal partial class SyncWorker
    {
        #region Helper Methods

        /// <summary>
        /// Returns true when the category step finishes or is turned off by a negative group index.
        /// Returns false when any exception is caught; that exception is reported as a Warning
        /// message instead of ending the run. The done message is sent in both cases.
        /// </summary>
        private bool runCategorySync()
        {
            bool result = false;

            try
            {
                if (profile.SyncProperties.CategorySyncGroupIndex >= 0)
                {
                    OnProgressChanged(new StateChangedEventArgs(Resources.Starte_Farbkategorien_Synchronisation, 0, 1));

                    CategoriesSyncList syncCategoriesList;

                    // In auto mode the categories come from the analysed source rows. Each row's
                    // MainCategory value gives a name, and only the first row with a given name
                    // (compared ignoring case) sets the color of that category.
                    if (profile.SyncProperties.CategorySyncGroupIndex == CategoriesSyncProperties.AutoModeIndex)
                    {
                        syncCategoriesList = new CategoriesSyncList();

                        if (analyser.SourceDataTable != null)
                        {
                            foreach (DataRow db2Row in analyser.SourceDataTable.Rows)
                            {
                                Category currentCategory = new Category();

                                StdFieldRelation stdFieldRelationMainCategory = profile.StdFieldRelations.AssignedFullList.Find(delegate (StdFieldRelation x) { return x.OutlookField.FieldName == "MainCategory"; });
                                if (stdFieldRelationMainCategory != null)
                                {
                                    object dbFieldValueMainCategory = null;
                                    // Without a database field the value stays null and is still
                                    // passed through the converter.
                                    if (stdFieldRelationMainCategory.HasDbField()) dbFieldValueMainCategory = db2Row[stdFieldRelationMainCategory.DbField.Name];

                                    currentCategory.Name = Convert.ToString(dataConverter.ConvertToOutlookValue(dbFieldValueMainCategory, stdFieldRelationMainCategory));

                                    if (!syncCategoriesList.Any(x => string.Compare(x.Name, currentCategory.Name, true) == 0))
                                    {
                                        syncCategoriesList.Add(currentCategory);

                                        StdFieldRelation stdFieldRelationMainCategoryColorValue = profile.StdFieldRelations.AssignedFullList.Find(delegate (StdFieldRelation x) { return x.OutlookField.FieldName == "MainCategoryColorValue"; });
                                        if (stdFieldRelationMainCategoryColorValue != null)
                                        {
                                            object dbFieldValueMainCategoryColor = null;
                                            if (stdFieldRelationMainCategoryColorValue.HasDbField()) dbFieldValueMainCategoryColor = db2Row[stdFieldRelationMainCategoryColorValue.DbField.Name];

                                            // The color value is read as an HTML color string and
                                            // mapped to the nearest category color number.
                                            Color categoryColor = ColorTranslator.FromHtml(Convert.ToString(dataConverter.ConvertToOutlookValue(dbFieldValueMainCategoryColor, stdFieldRelationMainCategoryColorValue)));
                                            currentCategory.ColorNumber = Category.FindNearestColor(categoryColor);
                                        }

                                        // When both a color value and a color number are mapped,
                                        // the number is applied second and overrides the color
                                        // found from the value.
                                        StdFieldRelation stdFieldRelationMainCategoryColorNumber = profile.StdFieldRelations.AssignedFullList.Find(delegate (StdFieldRelation x) { return x.OutlookField.FieldName == "MainCategoryColorNumber"; });
                                        if (stdFieldRelationMainCategoryColorNumber != null)
                                        {
                                            object dbFieldValueMainCategoryColor = null;
                                            if (stdFieldRelationMainCategoryColorNumber.HasDbField()) dbFieldValueMainCategoryColor = db2Row[stdFieldRelationMainCategoryColorNumber.DbField.Name];

                                            currentCategory.ColorNumber = Convert.ToInt32(dataConverter.ConvertToOutlookValue(dbFieldValueMainCategoryColor, stdFieldRelationMainCategoryColorNumber));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Outside auto mode the list is one of the predefined category groups,
                        // picked by the index.
                        syncCategoriesList = CategoriesSyncProperties.GetCategoryListFromIndex(profile.SyncProperties.CategorySyncGroupIndex);
                    }

                    OutlookSessionProperties sessionProperties = profile.OutlookConnection;

                    // With EWS the mailbox master category list is bound once and changed in
                    // memory. It is written back with a single Update only when at least one name,
                    // color or shortcut differs or a category was added.
                    if (sessionProperties.Logon == LogonMethod.ExchangeWebServiceLogon)
                    {
                        MasterCategoryList masterCategoryList = MasterCategoryList.Bind(EwsConnector.GetService(sessionProperties, EwsServiceType.Default));

                        List<Category> newCategories = new List<Category>();

                        bool masterListChanged = false;

                        foreach (Category syncCategory in syncCategoriesList)
                        {
                            // Names are matched after trimming and ignoring case. A match that
                            // differs only in case or spacing gets the synced spelling written
                            // back to the mailbox.
                            Ews.Category masterCategory = masterCategoryList.Categories.FirstOrDefault(x => string.Compare(x.Name?.Trim(), syncCategory.Name?.Trim(), true) == 0);

                            if (masterCategory != null)
                            {
                                if (syncCategory.Name != masterCategory.Name)
                                {
                                    masterCategory.Name = syncCategory.Name;
                                    masterListChanged = true;
                                }
                                if (syncCategory.ColorNumber != masterCategory.ColorNumber)
                                {
                                    // For EWS the category color number is cast directly to the
                                    // color enum, unlike the Redemption branch below.
                                    masterCategory.Color = (CategoryColor)syncCategory.ColorNumber;
                                    masterListChanged = true;
                                }
                                if (syncCategory.KeyboardShortcut != masterCategory.KeyboardShortcut)
                                {
                                    masterCategory.KeyboardShortcut = syncCategory.KeyboardShortcut;
                                    masterListChanged = true;
                                }
                            }
                            else
                            {
                                // Missing categories are collected here and appended after the
                                // loop, so the lookups in this loop only search the list as it was
                                // bound.
                                newCategories.Add(new Category { Name = syncCategory.Name, ColorNumber = syncCategory.ColorNumber, KeyboardShortcut = syncCategory.KeyboardShortcut });
                            }
                        }

                        foreach (Category newCategoy in newCategories)
                        {
                            masterCategoryList.Categories.Add(new Ews.Category { Name = newCategoy.Name, Color = (CategoryColor)newCategoy.ColorNumber, KeyboardShortcut = newCategoy.KeyboardShortcut });
                            masterListChanged = true;
                        }

                        if (masterListChanged)
                        {
                            masterCategoryList.Update();
                        }
                    }
                    else
                    {
                        // Without EWS the categories go through the Redemption session.
                        // rdoCatSynlist is a deferred LINQ query, so each FirstOrDefault below
                        // enumerates the session's categories again. Changes are made directly on
                        // the live category objects, and no separate save step follows in this
                        // method.
                        Redemption.RDOSession rdoSession = RdoConnector.GetSession(sessionProperties);

                        IEnumerable<Category> rdoCatSynlist = rdoSession.Categories.Cast<RDOCategory>()
                                                                                   .Select(x => new Category()
                                                                                   {
                                                                                       Name = x.Name,
                                                                                       ColorNumberFromRdo = x.Color,
                                                                                       KeyboardShortcut = (CategoryKeyboardShortcut)x.ShortcutKey
                                                                                   });

                        List<Category> newCategories = new List<Category>();

                        foreach (Category syncCategory in syncCategoriesList)
                        {
                            Category rdoCategory = rdoCatSynlist.FirstOrDefault(x => string.Compare(x.Name?.Trim(), syncCategory.Name?.Trim(), true) == 0);

                            if (rdoCategory != null)
                            {
                                // The live category is fetched by its current mailbox name, before
                                // any rename below changes it.
                                var rdoCat = rdoSession.Categories[rdoCategory.Name];

                                if (syncCategory.Name != rdoCategory.Name)
                                {
                                    rdoCat.Name = syncCategory.Name;
                                }
                                if (syncCategory.ColorNumber != rdoCategory.ColorNumber)
                                {
                                    // The Redemption color is one above the category color number,
                                    // and -1 stays -1. Example: color number 4 is written as 5.
                                    rdoCat.Color = (rdoCategoryColor)(syncCategory.ColorNumber == -1 ? -1 : syncCategory.ColorNumber + 1);
                                }
                                if (syncCategory.KeyboardShortcut != rdoCategory.KeyboardShortcut)
                                {
                                    rdoCat.ShortcutKey = (rdoCategoryShortcutKey)syncCategory.KeyboardShortcut;
                                }
                            }
                            else
                            {
                                newCategories.Add(new Category { Name = syncCategory.Name, ColorNumber = syncCategory.ColorNumber, KeyboardShortcut = syncCategory.KeyboardShortcut });
                            }
                        }

                        foreach (Category newCategoy in newCategories)
                        {
                            // New categories get the same +1 color shift as changed ones.
                            rdoSession.Categories.Add(newCategoy.Name,
                                                      (rdoCategoryColor)(newCategoy.ColorNumber == -1 ? -1 : newCategoy.ColorNumber + 1),
                                                      (rdoCategoryShortcutKey)newCategoy.KeyboardShortcut);
                        }
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.ErrorCategorySync, LogWriter.GetErrorDescription(ex)), 1, 1, MessageType.Warning));
                result = false;
            }

            // Sent after both success and failure, so the progress display always reaches its end
            // for this step.
            OnProgressChanged(new StateChangedEventArgs(Resources.CategorySyncDone, 1, 1));

            return result;
        }

        /// <summary>
        /// Runs the database-side write steps in a fixed order. The first step that leaves
        /// Cancelled set makes all later steps be skipped.
        /// </summary>
        private void runToDbSteps()
        {
            // Save new items DB.
            saveNewItemsToDb(); if (Cancelled) return;
            // Change items in DB.
            changeDbItems(); if (Cancelled) return;
            // Delete items in DB.
            deleteDbItems(); if (Cancelled) return;
            // Save new occurrences to DB first, so that detection of changed or deleted occurrences is possible.
            saveNewOccurrencesToDb(); if (Cancelled) return;
            // Change occurences in DB.
            saveChangedOccurrencesToDb(); if (Cancelled) return;
            // Add deleted occurrences to DB.
            saveNewDeletedOccurrencesToDb(); if (Cancelled) return;
            // Delete occurrences in DB.
            deleteOccurrencesToDb(); if (Cancelled) return;
        }

        /// <summary>
        /// Runs the Outlook-side write steps in a fixed order. Occurrences are reset before items
        /// are changed, and new or changed occurrences are written last, after the deletions. A set
        /// Cancelled flag skips every later step.
        /// </summary>
        private void runToOutlookSteps()
        {
            // Save new items Outlook.
            saveNewItemsToOutlook(); if (Cancelled) return;
            // Delete occurrences in Outlook before adding them again.
            resetOccurrencesToOutlook(); if (Cancelled) return;
            // Change items in Outlook.
            changeOutlookItems(); if (Cancelled) return;
            // Delete items in Outlook.
            deleteOutlookItems(); if (Cancelled) return;
            // Delete occurrences in Outlook.
            deleteOccurrencesToOutlook(); if (Cancelled) return;
            // Save new and changed occurrences to Outlook.
            saveNewOrChangedOccurrencesToOutlook(); if (Cancelled) return;
        }

        /// <summary>
        /// Records of other profiles that share the same master id are kept, because of the
        /// ProfileId filter.
        /// </summary>
        private void updateSyncStateRemovedOccurrences(Guid masterId)
        {
            // Remove all deleted and modified occurrences for the specified recurrence master.
            syncStateDataContext.DeletedOccurrenceItems.RemoveRange(syncStateDataContext.DeletedOccurrenceItems.Where(x => x.MasterId == masterId && x.ProfileId == profile.Uid));
            syncStateDataContext.ModifiedOccurrenceItems.RemoveRange(syncStateDataContext.ModifiedOccurrenceItems.Where(x => x.MasterId == masterId && x.ProfileId == profile.Uid));
            syncStateDataContext.SaveChanges();
        }

        /// <summary>
        /// Removes the stored record with the item's Id from the table that matches the item's
        /// runtime type. An Id that is not found is ignored, and SaveChanges runs only when a
        /// record was removed.
        /// </summary>
        private void updateSyncStateDeleteOccurences(IOccurrenceItem occurrenceItem)
        {
            if (occurrenceItem is DeletedOccurrenceItem)
            {
                var aoitem = syncStateDataContext.DeletedOccurrenceItems.Where(x => x.Id == occurrenceItem.Id).FirstOrDefault();

                if (aoitem != null)
                {
                    syncStateDataContext.DeletedOccurrenceItems.Remove(aoitem);
                    syncStateDataContext.SaveChanges();
                }
            }

            if (occurrenceItem is ModifiedOccurrenceItem)
            {
                var aoitem = syncStateDataContext.ModifiedOccurrenceItems.Where(x => x.Id == occurrenceItem.Id).FirstOrDefault();
                if (aoitem != null)
                {
                    syncStateDataContext.ModifiedOccurrenceItems.Remove(aoitem);
                    syncStateDataContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// An id of 0 creates a record and adds it before its fields are set. Any other id must
        /// exist, because First throws InvalidOperationException when no record matches. Every
        /// field is overwritten on each call, and the same create-or-load pattern is used by the
        /// deleted-occurrence and sync-item methods below.
        /// </summary>
        private void updateSyncStateNewOrChangedOccurrence(int id, string dbItemPrimaryKey, int dbItemHashCode, int outlookItemHashCode, string outlookSourceKey, Guid masterId, int recurrenceIndex)
        {
            ModifiedOccurrenceItem item;

            if (id == 0)
            {
                item = new ModifiedOccurrenceItem();
                syncStateDataContext.ModifiedOccurrenceItems.Add(item);
            }
            else
            {
                item = syncStateDataContext.ModifiedOccurrenceItems.Where(x => x.Id == id).First();
            }

            item.DbItemHashCode = dbItemHashCode;
            item.DbItemPrimaryKey = dbItemPrimaryKey;
            item.OutlookItemHashCode = outlookItemHashCode;
            item.OutlookSourceKey = outlookSourceKey;
            item.MasterId = masterId;
            item.RecurrenceIndex = recurrenceIndex;
            item.ProfileId = profile.Uid;
            syncStateDataContext.SaveChanges();
        }

        /// <summary>
        /// Stores the deleted state of one occurrence, identified by master id and recurrence
        /// index, using the same id-0 rule as above.
        /// </summary>
        private void updateSyncStateDeletedOccurrence(int id, string dbItemPrimaryKey, Guid masterId, int recurrenceIndex)
        {
            DeletedOccurrenceItem item;

            if (id == 0)
            {
                item = new DeletedOccurrenceItem();
                syncStateDataContext.DeletedOccurrenceItems.Add(item);
            }
            else
            {
                item = syncStateDataContext.DeletedOccurrenceItems.Where(x => x.Id == id).First();
            }

            item.DbItemPrimaryKey = dbItemPrimaryKey;
            item.MasterId = masterId;
            item.RecurrenceIndex = recurrenceIndex;
            item.ProfileId = profile.Uid;

            // Remove changed occurrence because it was deleted in the meantime.
            syncStateDataContext.ModifiedOccurrenceItems.RemoveRange(syncStateDataContext.ModifiedOccurrenceItems.Where(x => x.MasterId == masterId && x.RecurrenceIndex == recurrenceIndex && x.ProfileId == profile.Uid));
            syncStateDataContext.SaveChanges();
        }

        /// <summary>
        /// Writes every database-side and Outlook-side field of a sync item. isOccurrences selects
        /// RecurringMaster; otherwise the item is stored as SingleInstance.
        /// </summary>
        private void updateSyncStateNew(int id, string dbItemPrimaryKey, int dbItemHashCode, string outlookItemEntryId, int outlookItemHashCode,
                                                string outlookChangeKey, string outlookSourceKey, Guid? recurrenceMasterId, string convertedEMailMessageClass, bool? isRead, bool isOccurrences)
        {
            SyncItem item;

            if (id == 0)
            {
                item = new SyncItem();
                syncStateDataContext.SyncItems.Add(item);
            }
            else
            {
                item = syncStateDataContext.SyncItems.Where(x => x.Id == id).First();
            }

            item.DbItemHashCode = dbItemHashCode;
            item.DbItemPrimaryKey = dbItemPrimaryKey;
            item.OutlookChangeKey = outlookChangeKey;
            item.OutlookItemEntryId = outlookItemEntryId;
            item.OutlookItemHashCode = outlookItemHashCode;
            item.OutlookSourceKey = outlookSourceKey;
            item.RecurrenceMasterId = recurrenceMasterId;
            item.ConvertedEMailMessageClass = convertedEMailMessageClass;
            item.IsRead = isRead;
            item.ProfileId = profile.Uid;
            item.Type = isOccurrences ? SyncItemType.RecurringMaster : SyncItemType.SingleInstance;
            syncStateDataContext.SaveChanges();
        }

        /// <summary>
        /// The id must exist, or First throws. With updateOutlookPart false, the stored Outlook
        /// hash, change key and read state are kept, and only the database hash, recurrence master
        /// id and profile are written.
        /// </summary>
        private void updateSyncStateChange(int id, int dbItemHashCode, int outlookItemHashCode, string outlookChangeKey, Guid? recurrenceMasterId, bool? isRead, bool updateOutlookPart = true)
        {
            var item = syncStateDataContext.SyncItems.Where(x => x.Id == id).First();
            if (updateOutlookPart)
            {
                item.OutlookItemHashCode = outlookItemHashCode;
                item.OutlookChangeKey = outlookChangeKey;
                item.IsRead = isRead;
            }
            item.DbItemHashCode = dbItemHashCode;
            item.RecurrenceMasterId = recurrenceMasterId;
            item.ProfileId = profile.Uid;
            syncStateDataContext.SaveChanges();
        }

        private void updateSyncStateDelete(int id)
        {
            // Removes through a query, so an id that matches no record deletes nothing and does
            // not throw, unlike the First lookups above.
            var item = syncStateDataContext.SyncItems.Where(x => x.Id == id);
            syncStateDataContext.SyncItems.RemoveRange(item);
            syncStateDataContext.SaveChanges();
        }

        /// <summary>
        /// Blocks the calling thread, so it runs on a thread of its own.
        /// </summary>
        private void timeoutCheck()
        {
            // Wait for 10 minutes.
            Thread.Sleep(600000);

            // After the wait, the connection thread is aborted only if connectionEstablished is
            // still false and the thread exists.
            if (!connectionEstablished && rdoConnectionThread != null) rdoConnectionThread.Abort();
        }

        /// <summary>
        /// Runs only for SQL connections that have a non-blank resolved after-sync script. The
        /// script is sent as one command with ExecuteNonQuery.
        /// </summary>
        private void runAfterSqlScriptIfNeeded()
        {
            if (profile.DbConnectionMethod == DbConnectionMethod.SQL && !string.IsNullOrWhiteSpace(profile.DbConnection.AfterSyncScriptResolved))
            {
                DbConnection cn = DbProviderFactories.GetFactory(profile.DbConnection.DbProviderResolved).CreateConnection();
                cn.ConnectionString = profile.DbConnection.ConnectionStringDecryptedResolved;

                DbCommand cmd;

                cmd = cn.CreateCommand();

                if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
                {
                    cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                }

                cmd.CommandText = profile.DbConnection.AfterSyncScriptResolved;

                OnProgressChanged(new StateChangedEventArgs(Resources.AfterSyncScriptDescription, 1, 1));
                // The finally block disposes the command and closes the connection even when Open
                // or the script fails; the exception then propagates to the caller.
                try
                {
                    cn.Open();
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    cmd.Dispose();
                    cn.Close();
                    cn.Dispose();
                }
            }

            if (Cancelled) return;
        }

        #endregion Helper Methods

        /// <summary>
        /// Raises ProgressChanged synchronously on the calling thread. With no subscribers the
        /// message is dropped.
        /// </summary>
        protected void OnProgressChanged(StateChangedEventArgs e)
        {
            if (ProgressChanged != null) ProgressChanged(this, e);
        }

        /// <summary>
        /// Only sets the flag and does not interrupt the running step. The step sequences check
        /// Cancelled between calls and stop there.
        /// </summary>
        public void CancelSync()
        {
            Cancelled = true;
        }
    }
}
