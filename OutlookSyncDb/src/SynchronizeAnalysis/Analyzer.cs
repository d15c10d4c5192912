using System;
using System.Collections.Generic;
using System.Linq;
using Redemption;
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using System.Runtime.InteropServices;
using OutlookSyncDb.Rdo;
using System.Threading;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Ews;
using DevExpress.XtraScheduler;
using System.Xml;
using DevExpress.XtraScheduler.iCalendar;
using System.IO;
using DevExpress.XtraScheduler.iCalendar.Components;
using System.Data;
using OutlookSyncDb.Licensing;
using DevExpress.XtraRichEdit;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace OutlookSyncDb.SynchronizeAnalysis
{
  public partial class Analyzer
  {
    private XElement initResponseElement;

    /// <summary>
    /// unchangeable doesn't means that the item is not changed. It means that it can not changed.
    /// </summary>
    public const int ItemIsNotChangedHashCode = -1;

    /// <summary>
    /// For performance reason the number of items displayed must be limited
    /// </summary>
    private const int maxItemsForAgeFilterView = 100;
    
    /// <summary>
    /// Class for OutlookConnection by Redemption.
    /// </summary>
    private RdoConnector rdoConnector;
    /// <summary>
    /// Is true if analyse has run, cancelled or done.
    /// </summary>
    private bool isDone = false;

    #region private lists
    private List<SpecializeAnalysisItem> previousDbItemList;

    /// <summary>
    /// This is the list of previous items (items from last session).
    /// </summary>
    private List<SpecializeIcsAnalysisItem> previousOutlookItemList;
    private List<IAnalysisItem> rawDeletedOutlookItems;
    private List<IAnalysisItem> rawChangedOutlookItems;
    private List<IAnalysisItem> rawNewOutlookItems;
    private List<IAnalysisItem> rawNewDbItems;
    private List<IAnalysisItem> rawDeletedDbItems;
    private List<IAnalysisItem> rawChangedDbItems;

    private List<ModifiedOccurrenceItem> previousModifiedOccurrenceItemList;
    private List<DeletedOccurrenceItem> previousDeletedOccurrenceItemList;

    /// <summary>
    /// This list is always filled from the outlook side
    /// </summary>
    private List<AnalyseModifiedOccurrence> modifiedOccurenceIcsItemFullList;
    /// <summary>
    /// This list is always filled from the outlook side
    /// </summary>
    private List<AnalyseDeletedOccurrence> deletedOccurenceIcsItemFullList;

    /// <summary>
    /// This list is always filled from the db side
    /// </summary>
    private List<SpecializeAnalysisItem> modifiedOccurenceDbItemFullList;
    /// <summary>
    /// This list is always filled from the db side
    /// </summary>
    private List<SpecializeAnalysisItem> deletedOccurenceDbItemFullList;

    private List<SpecializeAnalysisItem> changedIcsItemsList;
    private List<string> noUpdateCategoryItemList;

    #endregion

    #region analyse results lists
    /// <summary>
    /// This is the list of items that are not longer in the Outlook and not assigned
    /// </summary>
    private List<IAnalysisItem> newItemsForOutlookList = new List<IAnalysisItem>();

    /// <summary>
    /// This is the list of items that are not longer in the db and not assigned
    /// </summary>
    private List<IAnalysisItem> newItemsForDbList = new List<IAnalysisItem>();

    /// <summary>
    ///  This is the list of items that are not longer in the Outlook
    /// </summary>
    private List<IAnalysisItem> deletionsForOutlookList = new List<IAnalysisItem>();

    /// <summary>
    /// This is the list of items that are changed in Outlook but are not changed in db (so they can update in db)
    /// </summary>
    private List<IAnalysisItem> changesForOutlookList = new List<IAnalysisItem>();

    /// <summary>
    /// This is the list of items that are not longer in the db
    /// </summary>
    private List<IAnalysisItem> deletionsForDbList = new List<IAnalysisItem>();

    /// <summary>
    /// This is the list of items that are changed in db but are not changed in outlook (so they can update in Outlook)
    /// </summary>
    private List<IAnalysisItem> changesForDbList = new List<IAnalysisItem>();

    /// <summary>
    /// This is the list of Items that would be deleted in DB but there was an earlier Sync Source key 
    /// </summary>
    private List<IAnalysisItem> suppressedDeletionsForDbList = new List<IAnalysisItem>();

    /// <summary>
    /// This is the list of occurrences that are changed in db but are not changed in outlook (so they can update in outlook)
    /// </summary>
    private List<SpecializeAnalysisItem> modifiedOccurrencesForEws = new List<SpecializeAnalysisItem>();

    /// <summary>
    /// This is the list of occurrences that are deleted in Db
    /// </summary>
    private List<SpecializeAnalysisItem> newDeletedOccurrencesForEws = new List<SpecializeAnalysisItem>();

    /// <summary>
    /// This is the list of occurrences that are changed in outlook but are not changed in db (so they can update in Db)
    /// </summary>
    private List<AnalyseModifiedOccurrence> newModifiedOccurrencesForDb = new List<AnalyseModifiedOccurrence>();

    /// <summary>
    /// This is the list of occurrences that are deleted in Outlook
    /// </summary>
    private List<AnalyseDeletedOccurrence> newDeletedOccurrencesForDb = new List<AnalyseDeletedOccurrence>();

    /// <summary>
    /// This is the list of occurrences that are changed in outlook but are not changed in db (so they can update in Db)
    /// </summary>
    private List<AnalyseModifiedOccurrence> changedModifiedOccurrencesForDb = new List<AnalyseModifiedOccurrence>();

    private List<IOccurrenceItem> toResetOccurrencesForDb = new List<IOccurrenceItem>();

    private List<Guid> toResetRecurrencesForOutlook = new List<Guid>();
    #endregion

    /// <summary>
    /// Is the percent value of the last progressChanged event.
    /// </summary>
    private int previousPercentState = -1;
    private readonly bool unreadIsAssigned;
    private readonly bool devExpressRecurrenceAssigned;
    private readonly bool cxriRecurrenceAssigned;
    private readonly bool rRuleRecurrenceAssigned;
    private Dictionary<string, int> outlookItemsHashcodeDictionary;
    private System.Globalization.CultureInfo hashCodeCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
    private List<DebugItem> debugItems;
    private bool writeDebugLog;
    private volatile bool connectionEstablished = false;
    Thread rdoConnectionThread;

    /// <summary>
    /// Creates an Instance of the Analyzer.
    /// </summary>
    /// <param name="profile">The profile that should be analyzed.</param>
    public Analyzer(Profile profile)
    {
      AnalyseProfile = profile;

      debugItems = new List<DebugItem>();

      this.Result = new AnalyseDisplayResult(this);

      unreadIsAssigned = AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "UnRead");
      devExpressRecurrenceAssigned = AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "RecurrenceType" && x.DbField != null) &&
          AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "DevExpressXmlRecurrenceInfo" && x.DbField != null);
      cxriRecurrenceAssigned = AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "CxriIsRecurrence" && x.DbField != null);
      rRuleRecurrenceAssigned = AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "RecurrenceType" && x.DbField != null) &&
          AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "RRule" && x.DbField != null);
    }

    #region Attributes
    public XElement DbWebServiceInitResponseElement
    {
      get
      {
        return this.initResponseElement;
      }
    }

    public bool IgnoreIcs { get; set; }

    public string SyncData { get; private set; }
    public bool HasSyncData { get; private set; }

    #region Last Session Lists

    public bool Cancelled { get; private set; }

    public List<SpecializeAnalysisItem> ModifiedOccurrencesForOutlook
    {
      get { return this.modifiedOccurrencesForEws; }
    }

    public List<SpecializeAnalysisItem> NewDeletedOccurrencesForOutlook
    {
      get { return this.newDeletedOccurrencesForEws; }
    }

    public List<AnalyseModifiedOccurrence> NewModifiedOccurrencesForDb
    {
      get { return this.newModifiedOccurrencesForDb; }
    }

    public List<AnalyseDeletedOccurrence> NewDeletedOccurrencesForDb
    {
      get { return this.newDeletedOccurrencesForDb; }
    }

    public List<AnalyseModifiedOccurrence> ChangedModifiedOccurrencesForDb
    {
      get { return this.changedModifiedOccurrencesForDb; }
    }

    public List<IOccurrenceItem> DeletedOccurrencesForDb
    {

      get { return this.toResetOccurrencesForDb; }

    }

    public List<Guid> ToResetRecurrencesForOutlook
    {
      get { return this.toResetRecurrencesForOutlook; }

    }
    #endregion

    #region Items wich would be synchronized if in the next session nothing changes.
    /// <summary>
    /// This is the list of items that are not longer in the Outlook.
    /// </summary>
    public List<IAnalysisItem> DeletionsForOutlookList
    {
      get { return this.deletionsForOutlookList; }
    }

    /// <summary>
    /// This is the list of Items that would be deleted in DB but there was an earlier Sync Source key 
    /// </summary>
    public List<IAnalysisItem> SuppressedDeletionsForDbList
    {
      get { return this.suppressedDeletionsForDbList; }
    }

    /// <summary>
    /// This is the list of items that are not longer in the Outlook and not assigned.
    /// </summary>
    public List<IAnalysisItem> NewItemsForOutlookList
    {
      get { return this.newItemsForOutlookList; }
    }

    /// <summary>
    /// This is the list of items that are changed in Outlook but are not changed in db (so they can update in db).
    /// </summary>
    public List<IAnalysisItem> ChangesForOutlookList
    {
      get { return this.changesForOutlookList; }
    }

    /// <summary>
    /// This is the list of items that are not longer in the db.
    /// </summary>
    public List<IAnalysisItem> DeletionsForDbList
    {
      get { return this.deletionsForDbList; }
    }

    /// <summary>
    /// This is the list of items that are not longer in the db and not assigned.
    /// </summary>
    public List<IAnalysisItem> NewItemsForDbList
    {
      get { return this.newItemsForDbList; }
    }

    /// <summary>
    /// This is the list of items that are changed in db but are not changed in outlook (so they can update in Outlook).
    /// </summary>
    public List<IAnalysisItem> ChangesForDbList
    {
      get { return this.changesForDbList; }
    }

    #endregion
    /// <summary>
    /// Items that are in the source Outlook.
    /// </summary>
    public int OutlookItemCount { get; private set; }

    /// <summary>
    /// Items that are in the target Database.
    /// </summary>
    public int DbItemCount { get; private set; }

    /// <summary>
    /// True, if the analyse has run or is cancelled.
    /// </summary>
    public bool IsDone
    {
      get { return this.isDone; }
    }

    /// <summary>
    /// UtcTime
    /// </summary>
    public DateTime AnalyseTime { get; private set; }

    /// <summary>
    /// The profile to analyse.
    /// </summary>
    public Profile AnalyseProfile { get; private set; }

    /// <summary>
    /// The result of the analyzing.
    /// </summary>
    public AnalyseDisplayResult Result { get; private set; }

    /// <summary>
    /// for debugging only!
    /// </summary>
    public DataTable SourceDataTable { get; private set; }
    #endregion

    private int getMailHashCodeFromRdoMail(RDOMail rdoItem)
    {
      return getMailHashCodeInternal(new OutlookItem(rdoItem, AnalyseProfile, rdoConnector), false);
    }

    private int getMailHashCodeInternal(IOutlookItem item, bool useHashCodeDictionary)
    {
      List<DebugHashCodeInfo> debugInfos = new List<DebugHashCodeInfo>();
      if (useHashCodeDictionary) //this case should be only at ICS for better performance
      {
        if (AnalyseProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Rdo)
        {
          if (outlookItemsHashcodeDictionary != null && outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
            return outlookItemsHashcodeDictionary[item.EntryID];
          SpecializeIcsAnalysisItem previousItem = this.previousOutlookItemList.Find(x => x.OutlookItemEntryId == item.EntryID);
          if (previousItem != null) return previousItem.HashCode;
        }
      }
      int mailHashCode = 0;

      foreach (StdFieldRelation relation in AnalyseProfile.StdFieldRelations.AssignedFullList)
      {
        object value = item.GetPropertyValue(relation.OutlookField);

        if (relation.HashBehaviour == HashBehaviour.Standard ||
            relation.HashBehaviour == HashBehaviour.OnlyOutlook)
        {
          switch (relation.OutlookField.DataType)
          {
            case OutlookFieldType.Date:
              mailHashCode = mailHashCode ^ relation.GetHashCodeForAnalyzer(Convert.ToDateTime(value).ToString("dd.MM.yy HH:mm"));
              break;

            case OutlookFieldType.DevExpressXML:
              var document = new XmlDocument();

              var root = document.CreateElement("RootDummy");
              root.InnerXml = Convert.ToString(value);

              if (root.FirstChild != null && root.FirstChild.Name == "RecurrenceInfo")
              {
                var id = root.FirstChild.Attributes["Id"];
                if (id != null)
                {
                  id.Value = "";
                }
              }
              mailHashCode = mailHashCode ^ relation.GetHashCodeForAnalyzer(root.InnerXml);
              break;

            default:
              if (value != null)
              {
                if (!relation.DataBaseFieldIsBinary())
                {
                  mailHashCode = mailHashCode ^ relation.GetHashCodeForAnalyzer(value.ToString().Replace("\r\n", "\n").Replace("\n", "\r\n"));
                }
                else
                {
                  int hashCode = computeHash((byte[])value);
                  mailHashCode = mailHashCode ^ relation.GetHashCodeForAnalyzer(hashCode.ToString());
                }
              }
              else
              {
                mailHashCode = mailHashCode ^ relation.GetHashCodeForAnalyzer(null);
              }
              break;
          }
        }
        if (writeDebugLog)
        {
          string fieldname = "(none)";
          if (relation.OutlookField != null)
            fieldname = relation.OutlookField.FieldName;
          else if (relation.Transformer != null)
            fieldname = "Only Transformer: " + relation.Transformer.ToString();
          var V = "NULL";
          if (value != null) V = value.ToString();
          debugInfos.Add(new DebugHashCodeInfo()
          {
            Field = fieldname,
            HashCode = mailHashCode,
            Value = V
          });
        }
      }


      foreach (UserFieldRelation relation in AnalyseProfile.UserFieldRelations.AssignedList)
      {
        object value = item.GetUserPropertyValue(relation.OutlookField);

        if (relation.HashBehaviour == HashBehaviour.Standard ||
            relation.HashBehaviour == HashBehaviour.OnlyOutlook)
        {
          if (value != null)
          {
            switch (relation.OutlookField.Type)
            {
              case UserPropertyType.olDateTime:
                mailHashCode = mailHashCode ^ relation.GetHashCodeForAnalyser(Convert.ToDateTime(value).ToString("dd.MM.yy HH:mm"));
                break;

              case UserPropertyType.olKeywords:
                if (value != null)
                {
                  if (value is Object[])
                  {
                    foreach (var categoryItem in ((Object[])value))
                    {
                      mailHashCode = mailHashCode ^ (categoryItem.ToString()).GetHashCode();
                    }
                  }
                  else
                  {
                    mailHashCode = mailHashCode ^ (value.ToString()).GetHashCode();
                  }
                  mailHashCode = mailHashCode ^ relation.GetHashCodeForAnalyser(null);
                }
                else
                {
                  mailHashCode = mailHashCode ^ relation.GetHashCodeForAnalyser(null);
                }
                break;

              default:
                mailHashCode = mailHashCode ^ relation.GetHashCodeForAnalyser(value.ToString());
                break;
            }
          }
          else
          {
            mailHashCode = mailHashCode ^ relation.GetHashCodeForAnalyser(null);
          }
        }
        if (writeDebugLog)
        {
          object V;
          if (value != null) V = value;
          else V = "NULL";
          debugInfos.Add(new DebugHashCodeInfo()
          {
            Field = relation.OutlookField.Name,
            HashCode = mailHashCode,
            Value = V.ToString()
          });

        }
      }

      if (AnalyseProfile.AttachmentSettings.SyncType != SynchronizeProfile.Attachments.SyncType.None)
      {
        mailHashCode = mailHashCode ^ item.GetAttachmentsHashCode();
        debugInfos.Add(new DebugHashCodeInfo()
        {
          Field = "Attachments",
          HashCode = mailHashCode,
          Value = ""
        });

      }

      string itemSourceKey = item.SourceKey;
      if (string.IsNullOrWhiteSpace(AppSettings.Default.LogOutlookItem) ||
        itemSourceKey == AppSettings.Default.LogOutlookItem)
      {
        debugItems.Add(new DebugItem()
        {
          HashCodeInfos = debugInfos,
          LogDate = DateTime.Now,
          Id = itemSourceKey,
          ItemHash = mailHashCode,
          Kind = "Outlook"
        });
      }
      return mailHashCode;
    }

    protected void OnProgressChanged(StateChangedEventArgs e)
    {
      if (this.ProgressChanged != null)
        this.ProgressChanged.Invoke(this, e);
    }

    public event EventHandler<StateChangedEventArgs> ProgressChanged;

    #region Lambda expression filters

    private static Func<IAnalysisItem, bool> isSameOutlookItem(IAnalysisItem item)
    {
      return (IAnalysisItem x) =>
      !(string.IsNullOrEmpty(x.OutlookSourceKey)) && x.OutlookSourceKey == item.OutlookSourceKey
        || x.OutlookItemEntryId == item.OutlookItemEntryId;
    }
    #endregion

    #region Private Methods

    private static int computeHash(params byte[] data)
    {
      unchecked
      {
        const int p = 16777619;
        int hash = (int)2166136261;

        for (int i = 0; i < data.Length; i++)
          hash = (hash ^ data[i]) * p;

        hash += hash << 13;
        hash ^= hash >> 7;
        hash += hash << 3;
        hash ^= hash >> 17;
        hash += hash << 5;
        return hash;
      }
    }

    private void fireProgressChangedIfNeed(StateChangedEventArgs e)
    {
      if (e.PercentComplete != this.previousPercentState)
      {
        this.previousPercentState = e.PercentComplete;
        OnProgressChanged(e);
      }
    }

    private void fillPreviousList()
    {
      OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseReadPrevElements, 0, 1));

      try
      {
        if (this.AnalyseProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews &&
          this.AnalyseProfile.GetIsAlreadySynchronized() &&
          !AnalyseProfile.SuppressDbDeletionFixApplied)
        {
          List<ItemChange> lowerChanges = new List<ItemChange>();
          EwsConnector connector = new EwsConnector(this.AnalyseProfile);
          ExchangeService service = connector.Service;
          ChangeCollection<ItemChange> changeCollection;
          string syncString = "";
          do
          {
            changeCollection = service.SyncFolderItems(connector.FolderId, PropertySet.IdOnly, null, 512, SyncFolderItemsScope.NormalItems, syncString);
            syncString = changeCollection.SyncState;
            foreach (ItemChange change in changeCollection)
            {
              if (change != null && change.ChangeType == Microsoft.Exchange.WebServices.Data.ChangeType.Create)
              {
                lowerChanges.Add(change);
              }
            }
          }
          while (changeCollection.MoreChangesAvailable);
          using (SyncStateDataContext context = new SyncStateDataContext(this.AnalyseProfile.GetSyncStateConnectionProperties()))
          {
            foreach (SyncItem syncItem in context.SyncItems.Where(x => x.ProfileId == this.AnalyseProfile.Uid))
            {
              if (lowerChanges.FirstOrDefault(x => (x?.Item?.Id?.UniqueId) == (syncItem?.OutlookSourceKey)) == null)
              {
                syncItem.Type = (syncItem.Type | SyncItemType.SuppressDeletionForDb);
              }
            }
            context.SaveChanges();
          }
          AnalyseProfile.SuppressDbDeletionFixApplied = true;

        }
      } catch (Exception)
      {

      }
      using (SyncStateDataContext context = new SyncStateDataContext(this.AnalyseProfile.GetSyncStateConnectionProperties()))
      {
        this.AnalyseProfile.CreateStateIfNeeded(context);

        SyncItem[] syncItems = context.SyncItems.Where(x => x.ProfileId == this.AnalyseProfile.Uid).ToArray();

        this.previousDbItemList = syncItems.Where(x => !this.AnalyseProfile.SyncProperties.SuppressDeleteToDbResolved ||
        !(x.Type).HasFlag(SyncItemType.SuppressDeletionForDb)
        )
          .Select(x => new SpecializeAnalysisItem
          {
            HashCode = x.DbItemHashCode,
            OutlookSourceKey = x.OutlookSourceKey,
            OutlookItemEntryId = x.OutlookItemEntryId,
            DbItemPrimaryKey = x.DbItemPrimaryKey,
            Id = x.Id,
            RecurrenceMasterId = x.RecurrenceMasterId,
            ConvertedEMailMessageClass = x.ConvertedEMailMessageClass,
          }).ToList();

        this.previousOutlookItemList = syncItems.Select(x =>
          new SpecializeIcsAnalysisItem
          {
            IsRead = x.IsRead,
            ChangeKey = x.OutlookChangeKey,
            OutlookSourceKey = x.OutlookSourceKey,
            HashCode = x.OutlookItemHashCode,
            OutlookItemEntryId = x.OutlookItemEntryId,
            DbItemPrimaryKey = x.DbItemPrimaryKey,
            Id = x.Id,
            RecurrenceMasterId = x.RecurrenceMasterId,
            ConvertedEMailMessageClass = x.ConvertedEMailMessageClass,
            EndDate = x.EndDate,
            Type = x.Type
          }).ToList();

        this.previousModifiedOccurrenceItemList = context.ModifiedOccurrenceItems.Where(x => x.ProfileId == this.AnalyseProfile.Uid).ToList();
        this.previousDeletedOccurrenceItemList = context.DeletedOccurrenceItems.Where(x => x.ProfileId == this.AnalyseProfile.Uid).ToList();
      }
    }
    private void timeoutCheck()
    {
      Thread.Sleep(600000); //10 min
      if (!this.connectionEstablished)
      {
        rdoConnectionThread.Abort();
      }
    }
    private void fillRawOutlookListWithRdo()
    {
      OnProgressChanged(new StateChangedEventArgs(Properties.Resources.BeginAnalysis, 0, 1));

      this.rdoConnectionThread = Thread.CurrentThread;
      Thread rdoConnectionTimeoutThread = new System.Threading.Thread(this.timeoutCheck);
      rdoConnectionTimeoutThread.IsBackground = true;

      this.connectionEstablished = false;
      RdoConnector.CleanReferences();
      rdoConnectionTimeoutThread.Start();
      RDOFolder2 rdoSourceFolder;
      try
      {
        this.rdoConnector = new RdoConnector(this.AnalyseProfile);
        rdoSourceFolder = this.rdoConnector.GetFolder();
      }
      catch
      {
        // the log-in failed: the timeout check must not abort this thread later
        connectionEstablished = true;
        throw;
      }

      if (AnalyseProfile.StoreInfo == null)
      {
        if (rdoSourceFolder.Store.StoreKind == TxStoreKind.skPublicFolders)
        {
          AnalyseProfile.StoreInfo = new StoreInfo()
          {
            IsPublicFolder = true,
            StoreId = rdoSourceFolder.StoreID
          };
          AnalyseProfile.SaveToFile(false, false);
        }
        else if (rdoConnector.IsExchangeConnection)
        {
          AnalyseProfile.StoreInfo = new StoreInfo()
          {
            IsPublicFolder = false,
            StoreId = rdoSourceFolder.Store.IPMRootFolder.StoreID
          };
          AnalyseProfile.SaveToFile(false, false);
        }
        else
        {
          AnalyseProfile.StoreInfo = new StoreInfo()
          {
            IsPublicFolder = false,
            StoreId = "PST"
          };
          AnalyseProfile.SaveToFile(false, false);
        }
      }

      bool useIcs = this.rdoConnector.IsExchangeConnection ? this.AnalyseProfile.SyncProperties.UseICS : false;
      connectionEstablished = true;

      if (useIcs)
      {
        try
        {
          this.fillRawOutlookListWithRdoIcs(rdoSourceFolder);
        }
        catch (System.Runtime.InteropServices.COMException comEx)
        {
          if (comEx.ErrorCode == -2147467259/*0x80004005 - Not Specified Error, see Notes on MSDN*/)
          {
            this.AnalyseProfile.LogWriter.WriteWithRef(string.Format(Properties.Resources.IcsError, comEx.Message), EventIdType.AnalyseICSError, null);
            fillRawOutlookListsWithRdoFullscan(rdoSourceFolder);
            SyncData = string.Empty;
            HasSyncData = true;
          }
          else
          {
            throw;
          }
        }
      }
      else
      {
        fillRawOutlookListsWithRdoFullscan(rdoSourceFolder);
      }
      this.rdoConnector.Logoff();
    }
    #endregion
  }
}
