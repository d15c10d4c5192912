/*
 * Syncs contact groups through the Redemption (RDO) connector and holds the group-name helpers
 * used by both contact-group routines. runContactGroupRdoSync reads this profile's distribution
 * lists with one MAPI table query. It opens the ones to change, diffs their members against the
 * database rows, and queues new, changed and emptied groups in three lists. Those lists are saved
 * or deleted only after every database group has been analysed, and the RDO session is logged off
 * afterwards whether or not an error occurred. getOutlookGroupName, getGroupNameIndex and
 * getCleanGroupName build and parse names of the form base name plus " #n".
 */
using Redemption;
using OutlookSyncDb.Log;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Folder = Redemption.RDOFolder2;
using Microsoft.Win32.TaskScheduler;
using Microsoft.Graph;
using OutlookSyncDb.SynchronizeAnalysis;

namespace OutlookSyncDb.SynchronizeWorker
{
    partial class SyncWorker
    {
        #region ContactGroup

        /// <summary>
        /// Returns true when the sync completes or is disabled, and false when an exception is
        /// thrown inside it. Only groups tagged with this profile's Uid in BillingInformation are
        /// read.
        /// </summary>
        private bool runContactGroupRdoSync()
        {
            bool r = false;
            RdoConnector connector = null;
            try
            {
                

                if (profile.SyncProperties.ContactGroupSyncEnabled)
                {
                    OnProgressChanged(new StateChangedEventArgs(Resources.StartContactGroupImport, 0, 1));

                    var allOutlookContactGroups = new List<ContactGroupProperties>();
                    
                    //RDOSession Initialisieren
                    var oConn = profile.OutlookConnection;
                    connector = new RdoConnector(profile);
                    var folder = connector.GetFolder();

                    OnProgressChanged(new StateChangedEventArgs(Resources.ReadContactGroupsFromDb, 1,50));
                    var dbContactGroupMembers = ContactGroupMemberItem.GetDbContactGroupMembers(profile);


                    OnProgressChanged(new StateChangedEventArgs(Resources.DetectContactGroups, 1,50));

                    // Each item loading takes multiple seconds, therefore use a SQL query to get at least basic information
                    dynamic distLists = folder.Items.MAPITable.ExecSQL($"SELECT DLName, EntryID FROM Folder WHERE MessageClass = 'IPM.DistList' AND [BillingInformation] = '{Convert.ToString(profile.Uid)?.Replace("'", "''")}'");

                    // The query matches distribution lists whose BillingInformation holds this
                    // profile's Uid, with single quotes doubled so the value stays inside the SQL
                    // literal. The result is a recordset walked with EOF and MoveNext, copying
                    // only DLName and EntryID.
                    while (!distLists.EOF)
                    {

                        allOutlookContactGroups.Add(new ContactGroupProperties()
                        {
                             DisplayName = distLists.Fields("DLName").Value,
                             EntryId = distLists.Fields("EntryID").Value
                        });

                        distLists.MoveNext();
                    }

                 

                    OnProgressChanged(new StateChangedEventArgs(Resources.DetectChangesContactGroup, 2,50));
                    var dbContactGroupNames = dbContactGroupMembers.Select(x => x.ContactGroupName).Distinct().ToArray();
                    // Names are compared after stripping a trailing "#n"; Outlook names with no
                    // database rows become delete candidates.
                    var outlookCntGroupNames = allOutlookContactGroups.Select(x => getCleanGroupName(x.DisplayName)).Distinct().ToArray();
                    var mustDeleteGroupNames = outlookCntGroupNames.Where(x => !dbContactGroupNames.Contains(x)).ToArray();


                    var newGroupsForMainGroup = new List<RDODistListItem>();
                    var updateGroups = new List<RDODistListItem>();
                    // Every group of a name to delete is opened now by EntryID in the folder's
                    // store. This list later also receives groups emptied by member removal.
                    var deleteParentGroups = allOutlookContactGroups
                                             .Where(x => mustDeleteGroupNames.Contains(getCleanGroupName(x.DisplayName)))
                                             .Select(x => (RDODistListItem)connector.Session.GetMessageFromID(x.EntryId, folder.StoreID))
                                             .ToList();


                    var dbGrpCnt = dbContactGroupMembers.GroupBy(x => x.ContactGroupName).Count();
                    var all = 0;
                    foreach (var dbContactGroup in dbContactGroupMembers.GroupBy(x => x.ContactGroupName))
                    {
                        OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseContactGroups, ++all, dbGrpCnt));

                        var currentOutlookGroups = allOutlookContactGroups
                                                   .Where(x => getCleanGroupName(x.DisplayName) == dbContactGroup.Key)
                                                   .OrderBy(x => getGroupNameIndex(x.DisplayName))
                                                   .ToArray();

                        // Each group of this name is opened and its members copied to plain
                        // Address/Name pairs. The diff below works on the copy, while
                        // RemoveMemberEx changes the real list.
                        foreach(var g in currentOutlookGroups)
                        {
                            var distList = (RDODistListItem)connector.Session.GetMessageFromID(g.EntryId, folder.StoreID);
                            g.DistList = distList;
                            g.SimpleMemberList = distList.Members.Cast<RDOAddressEntry>()
                                                                 .Select(x=> new MemberProperties() { Address = x.Address, Name = x.Name})
                                                                 .ToList();
                        }



                        // A member is matched on both address and name, so a member whose name
                        // changed is removed and then added again from the database row.
                        var removeMemberProps = currentOutlookGroups.SelectMany(x => x.SimpleMemberList, (x, y) => new
                        {
                            Group = x,
                            Member = y
                        })
                                                    .Where(x => !dbContactGroup.Any(y => x.Member.Address == y.Email && x.Member.Name == y.Name))
                                                    .ToArray();

                        foreach (var item in removeMemberProps)
                        {
                            item.Group.SimpleMemberList.Remove(item.Member);
                            item.Group.DistList.RemoveMemberEx(item.Member.Address);


                            // An emptied group is queued for deletion; otherwise it is queued once
                            // for saving. A group that later receives a new member is taken off
                            // the delete list below.
                            if (item.Group.SimpleMemberList.Count <= 0)
                            {
                                deleteParentGroups.Add(item.Group.DistList);
                            }
                            else if (!updateGroups.Contains(item.Group.DistList))
                            {
                                updateGroups.Add(item.Group.DistList);
                            }
                        }



                        var newGroupsForAdding = new List<RDODistListItem>();

                        // Create new groups
                        var newMemberProps = dbContactGroup
                                             .Where(x => !currentOutlookGroups
                                                        .Any(y => y.SimpleMemberList
                                                              .Any(z => z.Address == x.Email && z.Name == x.Name)))
                                             .ToArray();

                       

                        // Existing groups come first in "#n" order, then groups created for this
                        // name. A ContactGroupSyncMaxGroupMemberCount of zero or less removes the
                        // limit, so the first group is chosen whenever one exists.
                        foreach (var item in newMemberProps)
                        {
                            // Check existing group
                            RDODistListItem outlookGroup = null;

                            // findng first group available ti add member
                            outlookGroup = currentOutlookGroups
                                            .Select(x => x.DistList)
                                                .Union(newGroupsForAdding)
                                                .FirstOrDefault(x => x.Members.Count < profile.SyncProperties.ContactGroupSyncMaxGroupMemberCount
                                                                || profile.SyncProperties.ContactGroupSyncMaxGroupMemberCount <= 0);
                            //if the group is full create a new group!
                            if(outlookGroup == null)
                            {
                                // A new list is created in the folder and tagged through
                                // BillingInformation so the query above finds it on a later run.
                                // It uses the default numbering: with no existing groups, the
                                // first new one is "Sales" and the second "Sales #1".
                                outlookGroup = (RDODistListItem)folder.Items.Add("IPM.DistList");
                                outlookGroup.BillingInformation = string.Format("{0}", profile.Uid);

                                newGroupsForAdding.Add(outlookGroup);

                                outlookGroup.DLName = getOutlookGroupName(dbContactGroup.Key, currentOutlookGroups.Length + newGroupsForAdding.Count);

                                // Collects new groups across every database group; they are saved
                                // only after the loop.
                                if (!newGroupsForMainGroup.Contains(outlookGroup))
                                {
                                    newGroupsForMainGroup.Add(outlookGroup);
                                }
                            }
                            else if (!updateGroups.Contains(outlookGroup))
                            {
                                updateGroups.Add(outlookGroup);
                            }
                            // Keeps a group that receives a member from being deleted after
                            // removals emptied it.
                            deleteParentGroups.Remove(outlookGroup);
                             outlookGroup.AddMemberEx(item.Name, item.Email, "SMTP");


                        }
                    }


                    // Saving is deferred until all names are analysed: new groups first, then
                    // changed ones, then deletions.
                    OnProgressChanged(new StateChangedEventArgs(Resources.SaveContactGroups, 1, 3));
                    foreach (var group in newGroupsForMainGroup)
                    {
                        group.Save();
                    }
                    OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseContactGroups, 2, 3));
                    foreach (var group in updateGroups)
                    {
                        group.Save();
                    }
                    OnProgressChanged(new StateChangedEventArgs(Resources.DeleteContactGroups, 3, 3));
                    foreach (var group in deleteParentGroups)
                    {
                        group.Delete();
                    }



                }
                r = true;
            }
            catch (Exception gEx)
            {
                OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.ErrorContactGroupsSync, LogWriter.GetErrorDescription(gEx)),
                                                            1, 1, MessageType.Warning));
                r = false;
            }
            finally
            {
                // Runs on success and on failure, releasing the RDO session only when a connector
                // was created.
                if (connector != null)
                {
                    connector.Logoff();

                    RdoConnector.CleanReferences();
                }
            }
            return r;
        }

        /// <summary>
        /// Builds the display name of the index-th group of a base name. With index1toBaseName
        /// true, index 1 gives the bare name and index 3 gives "Sales #2"; with it false, index 1
        /// gives "Sales #1".
        /// </summary>
        private static string getOutlookGroupName(string baseName, int index, bool index1toBaseName = true)
        {
            if(index == 1 && index1toBaseName)
            {
                return baseName;
            }
            return string.Format("{0} #{1}", baseName, index - (index1toBaseName ? 1 : 0));
        }

        /// <summary>
        /// Reads the digits after a "#" at the end of a name, so "Sales #2" gives 2. A name without
        /// them gives 0 and sorts first.
        /// </summary>
        private static int getGroupNameIndex(string name)
        {
            var m = Regex.Match(name, @"(?<=#)\d+$");

            if (m.Success)
            {
                return int.Parse(m.Value);
            }
            return 0;

        }

        /// <summary>
        /// Strips a trailing "#n" and the spaces around the rest, so "Sales #2" becomes "Sales". A
        /// name without a match is returned unchanged. With withMainGroup, the lookahead also
        /// accepts the main-group suffix at the end, so the base name plus suffix reduces to the
        /// base name too.
        /// </summary>
        private string getCleanGroupName(string name, bool withMainGroup = false)
        {
            string pattern = @".+(?=\#(\d+)$)";

            if (withMainGroup)
            {
                pattern = @".+(?=\#(\d+)|" + Regex.Escape(profile.SyncProperties.ContactGroupMainGroupSuffix) + "$)";
            }
                

            var m = Regex.Match(name, pattern);

            if (m.Success)
            {
                return m.Value?.Trim();
            }

            return name;
        }

        #endregion
    }
}
