/*
 * Connects a synchronization profile to an Exchange mailbox or public folder through Exchange Web
 * Services. It builds an ExchangeService from the profile's connection settings and resolves the
 * target folder. It can also create a named subfolder, list subfolders, create and bind items, and
 * collect items to delete by category, profile id, corruption or duplicate groups. The constructor
 * builds the service before it resolves FolderId, because that lookup binds folders through the
 * service. Most server calls use one retry pattern: after a busy error, wait the server's back-off
 * and retry once; after a request error, refresh credentials if the response was unauthorized and
 * retry once. A second failure reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Ews.DuplicateSearch;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using System.Threading;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile.DynamicProfile;

namespace OutlookSyncDb.Ews
{
  /// <summary>
  /// Implements IOutlookConnector over EWS. The service field is shared by every call on an
  /// instance and can be given new credentials in place by RefreshOAuthIfNeeded.
  /// </summary>
  public class EwsConnector : IOutlookConnector
  {
    /// <summary>
    /// Name of the string extended property, in the PublicStrings set, whose value is compared with
    /// the profile's Uid when items are removed by profile id.
    /// </summary>
    public const string ProfileUidPropertyName = "SyncProfileUid";
    private ExchangeService service;
    private readonly Profile profile;
    private readonly TimeZoneInfo timeZone;
    private int itemsCount;
    /// <summary>
    /// Page size for item and folder searches. Results are read 250 at a time, and each next page
    /// starts at the offset the server returned for the previous one.
    /// </summary>
    private const int rangeCount = 250;
    /// <summary>
    /// Prefixes checked, ignoring case, at the start of an explicit user name: "oauth:" picks a
    /// cached OAuth account by the name after the prefix, and "app:" uses app-only OAuth with the
    /// text after it as the application id.
    /// </summary>
    public const string OAuthUserPrefix = "oauth:";
    public const string OAuthAppPrefix = "app:";

    /// <summary>
    /// The order matters: profile must be set before GetFolderId reads it, and service must exist
    /// before GetFolderId binds folders through it.
    /// </summary>
    public EwsConnector(Profile profile)
    {
      this.profile = profile;
      // An empty time zone id falls back to the local zone; a non-empty id that isn't found throws
      // from FindSystemTimeZoneById.
      timeZone = getTimeZoneFromId(profile.OutlookConnection.EwsTimeZoneIdResolved);
      service = GetService(profile.OutlookConnection);
      // Can be null when the profile names a subfolder that does not exist yet;
      // CreateSubFolderIfNeeded sets it after creating that folder.
      FolderId = GetFolderId();
      itemsCount = 0;
    }

    public TimeZoneInfo TimeZone
    {
      get { return timeZone; }
    }

    public ExchangeService Service
    {
      get { return service; }
    }

    public FolderId FolderId { get; private set; }

    /// <summary>
    /// For public folders the search goes through a freshly built hierarchical service, which
    /// carries the hierarchy routing headers. For mailbox folders it runs through the service the
    /// folder was bound with.
    /// </summary>
    private FindFoldersResults FindFolders(Folder folder, SearchFilter searchFilter, FolderView folderView)
    {
      if (profile.OutlookConnection.EwsIsPublicFolder)
      {
        // A new ExchangeService is built on each call here, so its credentials are not the ones
        // RefreshOAuthIfNeeded updates on the service field.
        return GetService(profile.OutlookConnection, EwsServiceType.Hierarchical).FindFolders(folder.Id, searchFilter, folderView);
      }

      return folder.FindFolders(searchFilter, folderView);
    }

    /// <summary>
    /// Returns the named subfolder of the root folder, or null if it does not exist; returns the root folder when no name is given
    /// </summary>
    private FolderId getSubFolder(Folder rootFolder, string subFolderName)
    {
      if (!string.IsNullOrWhiteSpace(subFolderName))
      {
        // A view of size one is enough because only the first folder the server returns with this
        // display name is used.
        FolderView folderView = new FolderView(1);
        folderView.PropertySet = new PropertySet(BasePropertySet.IdOnly);
        folderView.PropertySet.Add(FolderSchema.DisplayName);

        SearchFilter searchFilter =
          new SearchFilter.IsEqualTo(FolderSchema.DisplayName, subFolderName);

        FindFoldersResults result;
        try
        {
          result = FindFolders(rootFolder, searchFilter, folderView);
        }
        catch (ServerBusyException ex)
        {
          Thread.Sleep(ex.BackOffMilliseconds);
          result = FindFolders(rootFolder, searchFilter, folderView);
        }
        catch (ServiceRequestException ex)
        {
          // The retry runs whether or not credentials were refreshed, so a request error other
          // than 401 is simply tried a second time.
          RefreshOAuthIfNeeded(ex);
          result = FindFolders(rootFolder, searchFilter, folderView);
        }

        var f = result.FirstOrDefault();
        if (f != null) return f.Id;
        return null;
      }

      // An empty or whitespace name means the root folder itself is the target.
      return rootFolder.Id;
    }

    /// <summary>
    /// Runs only for the two subfolder methods. It looks up the configured subfolder name under
    /// rootFolder and creates the folder if it is missing. If a matching folder is found, FolderId
    /// is left as it was.
    /// </summary>
    private void createSubFolderIfNeeded(Folder rootFolder)
    {
      if (profile.EwsFolder.FolderMethod == FolderResolveMethodEws.SubFolder ||
      profile.EwsFolder.FolderMethod == FolderResolveMethodEws.PublicSubFolder)
      {
        // With no subfolder name there is nothing to create, and the root folder stays the target.
        if (!string.IsNullOrWhiteSpace(profile.EwsFolder.SubFolderNameResolved))
        {
          FolderView folderView = new FolderView(1);
          folderView.PropertySet = new PropertySet(BasePropertySet.IdOnly);
          folderView.PropertySet.Add(FolderSchema.DisplayName);

          SearchFilter searchFilter =
            new SearchFilter.IsEqualTo(FolderSchema.DisplayName, profile.EwsFolder.SubFolderNameResolved);

          FindFoldersResults result;
          try
          {
            result = FindFolders(rootFolder, searchFilter, folderView);
          }
          catch (ServerBusyException ex)
          {
            Thread.Sleep(ex.BackOffMilliseconds);
            result = FindFolders(rootFolder, searchFilter, folderView);
          }
          catch (ServiceRequestException ex)
          {
            RefreshOAuthIfNeeded(ex);
            result = FindFolders(rootFolder, searchFilter, folderView);
          }

          var f = result.FirstOrDefault();
          if (f == null)
          {
            // The new folder's type follows the profile's well-known folder, so the folder holds
            // the matching item kind. Journal and notes have no typed folder class here, so a
            // plain Folder gets the class string set explicitly. Any other type becomes a plain
            // folder with the server's default class.
            switch (profile.EwsFolder.WellKnowFolderName)
            {
              case DefaultFolderType.Calendar:
                f = new CalendarFolder(service);
                break;
              case DefaultFolderType.Contacts:
                f = new ContactsFolder(service);
                break;
              case DefaultFolderType.Journal:
                f = new Folder(service);
                f.FolderClass = "IPF.Journal";
                break;
              case DefaultFolderType.Notes:
                f = new Folder(service);
                f.FolderClass = "IPF.StickyNote";
                break;
              case DefaultFolderType.Task:
                f = new TasksFolder(service);
                break;
              default:
                f = new Folder(service);
                break;
            }

            f.DisplayName = profile.EwsFolder.SubFolderNameResolved;

            try
            {
              // Saving under rootFolder creates the folder on the server and fills in f.Id, which
              // FolderId takes below.
              f.Save(rootFolder.Id);
            }
            catch (ServerBusyException ex)
            {
              Thread.Sleep(ex.BackOffMilliseconds);
              f.Save(rootFolder.Id);
            }
            catch (ServiceRequestException ex)
            {
              RefreshOAuthIfNeeded(ex);
              f.Save(rootFolder.Id);
            }

            // A newly created folder is empty, so sync state recorded for the profile no longer
            // matches it and is deleted before the next synchronization.
            if (profile.GetIsAlreadySynchronized())
            {
              profile.DeleteSyncState(true);
            }

            FolderId = f.Id;
          }
        }
      }
    }

    private static TimeZoneInfo getTimeZoneFromId(string timeZoneId)
    {
      if (string.IsNullOrEmpty(timeZoneId))
        return TimeZoneInfo.Local;

      return TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
    }

    /// <summary>
    /// Pages through every item in the profile's folder and returns the items to remove as groups.
    /// ByCategory and ByUid return one group of all matches, and CorruptedItems returns one group
    /// of appointments that fail to load. The duplicate methods return one group per set of items
    /// with equal key properties. The result is null for CorruptedItems outside a calendar and for
    /// any unhandled method.
    /// </summary>
    public List<DuplicateResultGroup> GetItemsToDelete(RemoveEwsItemsMethod method)
    {
      // Only DuplicatesRemoveOldest sorts newest first, so the newest item of each group is kept.
      // The other duplicate methods sort oldest first and keep the oldest.
      bool orderByDescending = method == RemoveEwsItemsMethod.DuplicatesRemoveOldest;
      var getSyncState = method == RemoveEwsItemsMethod.DuplicatesNotSynced;

      PropertySet propSet = new PropertySet(BasePropertySet.IdOnly,
        ItemSchema.Subject,
        ItemSchema.Categories,
        ItemSchema.DateTimeCreated);

      FindItemsResults<Item> results;
      int? nextPageOffset = null;
      var items = new List<Item>();

      ItemView view;
      // The folder id is resolved again here rather than read from the FolderId property.
      FolderId folderId = GetFolderId();

      string contentFilter = null;
      // Builds an AQS query from the category list. For categories A and B with IncludeSomeone, it
      // yields System.Category:"A" OR System.Category:"B". Any other filter type wraps that in NOT
      // (...), so items in none of those categories match.
      if (method == RemoveEwsItemsMethod.ByCategory)
      {
        var categories = profile.EwsFolder.GetCategoriesFromText(profile.EwsFolder.CategoryFilter);
        if (categories.Length > 0)
        {
          if (profile.EwsFolder.CategoryFilterType == OutlookSyncDb.SynchronizeProfile.EwsCategoryFilterType.IncludeSomeone)
          {
            contentFilter = string.Join(" OR ", categories.Select(x => "System.Category:\"" + x + "\""));
          }
          else
          {
            contentFilter = "NOT (" + string.Join(" OR ", categories.Select(x => "System.Category:\"" + x + "\"")) + ")";
          }
        }
      }

      do
      {
        // The first page starts at offset zero; later pages start at the offset the previous
        // response reported.
        if (nextPageOffset != null)
          view = new ItemView(rangeCount, nextPageOffset.Value);
        else
          view = new ItemView(rangeCount);

        // Adds the properties used as grouping keys for the folder's item type, so the comparison
        // below can read them from the search results without loading each item. Mail, journal,
        // note and post items add nothing here; their body is loaded per item later.
        if (method == RemoveEwsItemsMethod.DuplicatesRemoveNewest ||
          method == RemoveEwsItemsMethod.DuplicatesRemoveOldest ||
          method == RemoveEwsItemsMethod.DuplicatesNotSynced)
        {
          switch (profile.EwsFolder.DefaultItemType)
          {
            case OutlookItemType.olMailItem:
            case OutlookItemType.olJournalItem:
            case OutlookItemType.olNoteItem:
            case OutlookItemType.olPostItem:
              break;
            case OutlookItemType.olAppointmentItem:
              propSet.Add(AppointmentSchema.Start);
              propSet.Add(AppointmentSchema.End);
              propSet.Add(AppointmentSchema.AppointmentType);
              break;
            case OutlookItemType.olContactItem:
              propSet.Add(ContactSchema.GivenName);
              propSet.Add(ContactSchema.Surname);
              propSet.Add(ContactSchema.EmailAddress1);
              propSet.Add(ContactSchema.MobilePhone);
              propSet.Add(ContactSchema.BusinessAddressCity);
              propSet.Add(ContactSchema.HomeAddressCity);
              break;
            case OutlookItemType.olTaskItem:
              propSet.Add(TaskSchema.StartDate);
              propSet.Add(TaskSchema.DueDate);
              break;
          }
        }

        view.PropertySet = propSet;

        switch (method)
        {
          case RemoveEwsItemsMethod.ByCategory:
            try
            {
              // This FindItems overload takes the AQS query string built above rather than a
              // SearchFilter.
              results = service.FindItems(folderId, contentFilter, view);
            }
            catch (ServerBusyException ex)
            {
              Thread.Sleep(ex.BackOffMilliseconds);
              results = service.FindItems(folderId, contentFilter, view);
            }
            catch (ServiceRequestException ex)
            {
              RefreshOAuthIfNeeded(ex);
              results = service.FindItems(folderId, contentFilter, view);
            }
            break;
          case RemoveEwsItemsMethod.ByUid:
            try
            {
              // Matches only items whose profile-uid extended property equals this profile's Uid,
              // as a string.
              results = service.FindItems(folderId,
                new SearchFilter.IsEqualTo(new ExtendedPropertyDefinition(DefaultExtendedPropertySet.PublicStrings,
                  ProfileUidPropertyName, MapiPropertyType.String), profile.Uid.ToString()),
                view);
            }
            catch (ServerBusyException ex)
            {
              Thread.Sleep(ex.BackOffMilliseconds);
              results = service.FindItems(folderId,
                new SearchFilter.IsEqualTo(new ExtendedPropertyDefinition(DefaultExtendedPropertySet.PublicStrings,
                  ProfileUidPropertyName, MapiPropertyType.String), profile.Uid.ToString()),
                view);
            }
            catch (ServiceRequestException ex)
            {
              RefreshOAuthIfNeeded(ex);
              results = service.FindItems(folderId,
                new SearchFilter.IsEqualTo(new ExtendedPropertyDefinition(DefaultExtendedPropertySet.PublicStrings,
                  ProfileUidPropertyName, MapiPropertyType.String), profile.Uid.ToString()),
                view);
            }
            break;
          case RemoveEwsItemsMethod.DuplicatesRemoveNewest:
          case RemoveEwsItemsMethod.DuplicatesRemoveOldest:
          case RemoveEwsItemsMethod.DuplicatesNotSynced:
          case RemoveEwsItemsMethod.CorruptedItems:
            try
            {
              // Duplicate and corrupted-item searches take every item in the folder, with no
              // filter.
              results = service.FindItems(folderId, view);
            }
            catch (ServerBusyException ex)
            {
              Thread.Sleep(ex.BackOffMilliseconds);
              results = service.FindItems(folderId, view);
            }
            break;
          default:
            results = null;
            break;
        }

        // The offset and MoreAvailable come from the last page, and the loop stops when the server
        // reports no further items.
        nextPageOffset = results.NextPageOffset;
        items.AddRange(results.Items);
      } while (results.MoreAvailable);

      // Every found item is a removal candidate, so all of them go into one group with no
      // reference item.
      if (method == RemoveEwsItemsMethod.ByCategory || method == RemoveEwsItemsMethod.ByUid)
      {
        //delete all
        return new List<DuplicateResultGroup>
        { 
          new DuplicateResultGroup(items.Select(x => new DuplicateSearchResultItem(x)).ToList())
        };
      }

      // Only calendar folders are checked. Any item that isn't an Appointment, or whose IsMeeting
      // property fails to load, is counted as corrupted.
      if (method == RemoveEwsItemsMethod.CorruptedItems)
      {
        //delete corrupted items
        if (profile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
        {
          var corruptedItems = new List<Item>();
          foreach (var item in items)
          {
            var appointment = item as Appointment;
            if (appointment != null)
            {
              try
              {
                appointment.Load(new PropertySet(AppointmentSchema.IsMeeting));
                // Reading IsMeeting makes the loaded value actually be read, so a bad value throws
                // inside the try as well.
                if (appointment.IsMeeting) { }
              }
              catch (Exception)
              {
                corruptedItems.Add(item);
              }
            }
            else
            {
              corruptedItems.Add(item);
            }
          }
          return new List<DuplicateResultGroup>
          {
            new DuplicateResultGroup(corruptedItems.Select(x => new DuplicateSearchResultItem(x)).ToList())
          };
        }

        // For folders of other item types this method reports no corrupted items and returns null.
        return null;
      }

      if (method == RemoveEwsItemsMethod.DuplicatesRemoveNewest || method == RemoveEwsItemsMethod.DuplicatesRemoveOldest || method == RemoveEwsItemsMethod.DuplicatesNotSynced)
      {
        var inSyncIds = new string[0];

        // Without the DuplicatesNotSynced method or an existing state database, inSyncIds stays
        // empty.
        if (getSyncState && profile.StateDbExists())
        {
          using (SyncStateDataContext db = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
          {
            inSyncIds = db.SyncItems.Where(x => x.ProfileId == profile.Uid).Select(x => x.OutlookSourceKey).ToArray();
          }
        }

        List<Item> corruptListItems = new List<Item>();

        // Reads the grouping properties of each item inside a try. Any item whose read throws is
        // treated as corrupt and left out of duplicate grouping, because the grouping below would
        // fail on it.
        foreach (Item item in items)
        {
          try
          {
            Appointment appointment = item as Appointment;
            if (appointment != null)
            {
              DateTime dt1 = appointment.Start;
              DateTime dt2 = appointment.End;
              string st = appointment.Subject;
            }
            else
            {
              Contact contact = item as Contact;
              if (contact != null)
              {
                string gn = contact.GivenName;
                string sn = contact.Surname;
              }
              else
              {
                Task task = item as Task;
                if (task != null)
                {
                  string st = task.Subject;
                  DateTime? d1 = task.StartDate;
                  DateTime? d2 = task.DueDate;
                }
                else
                {
                  string st = item.Subject;
                }
              }
            }
          }
          catch (Exception)
          {
            corruptListItems.Add(item);
            continue;
          }
        }

        items.RemoveAll(x => corruptListItems.Contains(x));

        // Every branch below keeps only groups with more than one member. It then splits each
        // group into the members passed as a list and one member passed on its own as the
        // reference item.
        switch (profile.EwsFolder.DefaultItemType)
        {
          case OutlookItemType.olAppointmentItem:
            // For DuplicatesNotSynced, a group counts only if at least one member's id is in the
            // sync database. The first such member is the reference, and every member not in the
            // database is listed. Example: items X, Y, Z share subject, start, end and type, and
            // only Y is synced; the group lists X and Z with Y as the reference.
            if (getSyncState)
            {
              return items
                    .Where(x => x is Appointment).Cast<Appointment>()
                    .Select(x => new
                    {
                      Item = x,
                      Subject = x.Subject,
                      DateStart = x.Start,
                      DateEnd = x.End,
                      AppointmentType = x.AppointmentType
                    })
                    .GroupBy(x => new { x.Subject, x.DateStart, x.DateEnd, x.AppointmentType })
                    .Where(x => x.Count() > 1)
                    .Where(x => x.Any(y => inSyncIds.Contains(y.Item.Id.UniqueId)))
                    .ToArray()
                    .Select(x => new DuplicateResultGroup(x.Where(a => !inSyncIds.Contains(a.Item.Id.UniqueId))
                                    .Select(d => new DuplicateSearchResultItem(d.Item)).ToList(), 
                                    new DuplicateSearchResultItem(x.First(a => inSyncIds.Contains(a.Item.Id.UniqueId)).Item))).ToList();
            }

            // Drops anything that isn't an appointment before sorting, so the Cast after ordering
            // cannot meet other item types.
            items.RemoveAll(x => !(x is Appointment));

            // After sorting by creation time, the first member of each group is the reference and
            // the rest are listed. Example: copies created at 9:00, 9:05 and 9:10 under
            // DuplicatesRemoveNewest sort ascending, so the 9:00 copy is kept and the other two
            // are listed.
            return orderByDateTimeCreated(items, orderByDescending)
                    .Where(x => x is Appointment).Cast<Appointment>()
                    .Select(x => new
                    {
                      Item = x,
                      Subject = x.Subject,
                      DateStart = x.Start,
                      DateEnd = x.End,
                      AppointmentType = x.AppointmentType
                    })
                    .GroupBy(x => new { x.Subject, x.DateStart, x.DateEnd, x.AppointmentType })
                    .Where(x => x.Count() > 1)
                    .ToArray()
                    .Select(x => new DuplicateResultGroup(x.Skip(1).Select(y => new DuplicateSearchResultItem(y.Item)).ToList(), new DuplicateSearchResultItem(x.First().Item))).ToList();

          // Contacts count as duplicates when given name, surname, first email address, mobile
          // phone, business city and home city are all equal. A missing entry counts as null, so
          // two contacts both lacking an email address can still match.
          case OutlookItemType.olContactItem:
            if (getSyncState)
            {
              return items
                    .Where(x => x is Contact).Cast<Contact>()
                    .Select(x => new
                    {
                      Item = x,
                      Subject = x.GivenName,
                      Surname = x.Surname,
                      Email = getEmailAddress1(x),
                      Mobile = getMobilePhone(x),
                      City1 = getBusinessCity(x),
                      City2 = getHomeCity(x)
                    })
                    .GroupBy(x => new { x.Subject, x.Surname, x.Email, x.Mobile, x.City1, x.City2 })
                    .Where(x => x.Count() > 1)
                    .Where(x => x.Any(y => inSyncIds.Contains(y.Item.Id.UniqueId)))
                    .ToArray()
                    .Select(x => new DuplicateResultGroup(x.Where(a => !inSyncIds.Contains(a.Item.Id.UniqueId))
                                    .Select(d => new DuplicateSearchResultItem(d.Item)).ToList(), 
                                    new DuplicateSearchResultItem(x.First(a => inSyncIds.Contains(a.Item.Id.UniqueId)).Item))).ToList();
            }

            items.RemoveAll(x => !(x is Contact));

            return orderByDateTimeCreated(items, orderByDescending)
                    .Where(x => x is Contact).Cast<Contact>()
                    .Select(x => new
                    {
                      Item = x,
                      Subject = x.GivenName,
                      Surname = x.Surname,
                      Email = getEmailAddress1(x),
                      Mobile = getMobilePhone(x),
                      City1 = getBusinessCity(x),
                      City2 = getHomeCity(x)
                    })
                    .GroupBy(x => new { x.Subject, x.Surname, x.Email, x.Mobile, x.City1, x.City2 })
                    .Where(x => x.Count() > 1)
                    .ToArray()
                    .Select(x => new DuplicateResultGroup(x.Skip(1).Select(y => new DuplicateSearchResultItem(y.Item)).ToList(), new DuplicateSearchResultItem(x.First().Item))).ToList();

          // Tasks match on subject, start date and due date. Nullable dates compare equal when
          // both are null.
          case OutlookItemType.olTaskItem:
            if (getSyncState)
            {
              return items
                    .Where(x => x is Task).Cast<Task>()
                    .Select(x => new
                    {
                      Item = x,
                      Subject = x.Subject,
                      DateStart = x.StartDate,
                      DateEnd = x.DueDate
                    })
                    .GroupBy(x => new { x.Subject, x.DateStart, x.DateEnd })
                    .Where(x => x.Count() > 1)
                    .Where(x => x.Any(y => inSyncIds.Contains(y.Item.Id.UniqueId)))
                    .ToArray()
                    .Select(x => new DuplicateResultGroup(x.Where(a => !inSyncIds.Contains(a.Item.Id.UniqueId))
                                    .Select(d => new DuplicateSearchResultItem(d.Item)).ToList(),
                                    new DuplicateSearchResultItem(x.First(a => inSyncIds.Contains(a.Item.Id.UniqueId)).Item))).ToList();
            }

            items.RemoveAll(x => !(x is Task));

            return orderByDateTimeCreated(items, orderByDescending)
                    .Where(x => x is Task).Cast<Task>()
                    .Select(x => new
                    {
                      Item = x,
                      Subject = x.Subject,
                      DateStart = x.StartDate,
                      DateEnd = x.DueDate
                    })
                    .GroupBy(x => new { x.Subject, x.DateStart, x.DateEnd })
                    .Where(x => x.Count() > 1)
                    .ToArray()
                    .Select(x => new DuplicateResultGroup(x.Skip(1).Select(y => new DuplicateSearchResultItem(y.Item)).ToList(), new DuplicateSearchResultItem(x.First().Item))).ToList();

          // Other item types are compared by subject plus a hash of the plain-text body. The body
          // is not in search results, so each item is loaded again, which costs one server request
          // per item.
          default:
            propSet.Add(ItemSchema.Body);
            propSet.RequestedBodyType = BodyType.Text;

            foreach (Item item in items)
            {
              item.Load(propSet);
            }

            if (getSyncState)
            {
              var ret = new List<DuplicateResultGroup>();

              var groups = items
                    .Select(x => new
                    {
                      Item = x,
                      Subject = x.Subject,
                      BodyTextHash = getHashCodeFromBody(x.Body?.Text)
                    })
                    .GroupBy(x => new { x.Subject, x.BodyTextHash })
                    .Where(x => x.Count() > 1)
                    .Where(x => x.Any(y => inSyncIds.Contains(y.Item.Id.UniqueId)))
                    .ToArray();

              foreach (var group in groups)
              {
                // Takes the first synced member as the reference; the group was already filtered
                // to contain at least one.
                var item = group.Where(x => inSyncIds.Contains(x.Item.Id.UniqueId)).First().Item;

                var duplicateResultGroup = new DuplicateResultGroup(group.Where(a => !inSyncIds.Contains(a.Item.Id.UniqueId)).Select(d => new DuplicateSearchResultItem(d.Item)).ToList(), 
                                                                    new DuplicateSearchResultItem(item));
                ret.Add(duplicateResultGroup);
              }

              return ret;
            }

            // Same keep-first rule as the typed branches, using subject and body hash as the key.
            return orderByDateTimeCreated(items, orderByDescending)
                    .Select(x => new
                    {
                      Item = x,
                      Subject = x.Subject,
                      BodyTextHash = getHashCodeFromBody(x.Body?.Text)
                    })
                    .GroupBy(x => new { x.Subject, x.BodyTextHash })
                    .Where(x => x.Count() > 1)
                    .ToArray()
                    .Select(x => new DuplicateResultGroup(x.Skip(1).Select(y => new DuplicateSearchResultItem(y.Item)).ToList(), new DuplicateSearchResultItem(x.First().Item))).ToList();
        }
      }
      // Returned for a method value that none of the branches above handles.
      return null;
    }

    /// <summary>
    /// Hashes only the letters and digits of the body, so spacing, line breaks and punctuation do
    /// not affect the comparison. Example: "Hi, there!" and "Hi there" both reduce to "Hithere" and
    /// hash alike. A null body hashes to 0, the same as a body with no letters or digits.
    /// </summary>
    private int getHashCodeFromBody(string bodyText)
    {
      if (bodyText == null)
        return 0;

      var textForCompare = new string(bodyText.Where(x => char.IsLetterOrDigit(x)).ToArray());

      return textForCompare.GetHashCode();
    }

    /// <summary>
    /// The sort decides which group member comes first and is therefore kept; ascending puts the
    /// oldest first.
    /// </summary>
    private static IOrderedEnumerable<Item> orderByDateTimeCreated(List<Item> inRangeItems, bool orderByDescending)
    {
      if (orderByDescending)
        return inRangeItems.OrderByDescending(x => x.DateTimeCreated);

      return inRangeItems.OrderBy(x => x.DateTimeCreated);
    }

    /// <summary>
    /// Returns null when the contact has no EmailAddress1 entry, so a missing value still works as
    /// part of a grouping key.
    /// </summary>
    private string getEmailAddress1(Contact contact)
    {
      EmailAddress emailAddress;

      if (contact.EmailAddresses.TryGetValue(EmailAddressKey.EmailAddress1, out emailAddress))
        return emailAddress.Address;

      return null;
    }

    /// <summary>
    /// Returns null when no mobile number entry exists.
    /// </summary>
    private string getMobilePhone(Contact contact)
    {
      string mobile;

      if (contact.PhoneNumbers.TryGetValue(PhoneNumberKey.MobilePhone, out mobile))
        return mobile;

      return null;
    }

    /// <summary>
    /// Returns null when there is no business address entry, or when the entry itself is null.
    /// </summary>
    private string getBusinessCity(Contact contact)
    {
      PhysicalAddressEntry businessAdress;

      if (contact.PhysicalAddresses.TryGetValue(PhysicalAddressKey.Business, out businessAdress))
        return businessAdress?.City;

      return null;
    }

    /// <summary>
    /// Returns null when there is no home address entry, or when the entry itself is null.
    /// </summary>
    private string getHomeCity(Contact contact)
    {
      PhysicalAddressEntry homeAdress;

      if (contact.PhysicalAddresses.TryGetValue(PhysicalAddressKey.Home, out homeAdress))
        return homeAdress?.City;

      return null;
    }

    /// <summary>
    /// Binds the parent folder for the profile's subfolder method and passes it to
    /// createSubFolderIfNeeded. Other folder methods do nothing.
    /// </summary>
    public void CreateSubFolderIfNeeded()
    {
      switch (profile.EwsFolder.FolderMethod)
      {
        case FolderResolveMethodEws.SubFolder:
          Folder root;
          if (!profile.OutlookConnection.EwsUseDelegateAccess)
          {
            try
            {
              // Without delegate access, the well-known folder is resolved in the mailbox of the
              // connecting account.
              root = Folder.Bind(this.service, Outlook.DefaultFolderTypeHelpers.GetWellKnowFolderName(profile.EwsFolder.WellKnowFolderName));
            }
            catch (ServerBusyException ex)
            {
              Thread.Sleep(ex.BackOffMilliseconds);
              root = Folder.Bind(this.service, Outlook.DefaultFolderTypeHelpers.GetWellKnowFolderName(profile.EwsFolder.WellKnowFolderName));
            }
            catch (ServiceRequestException ex)
            {
              RefreshOAuthIfNeeded(ex);
              root = Folder.Bind(this.service, Outlook.DefaultFolderTypeHelpers.GetWellKnowFolderName(profile.EwsFolder.WellKnowFolderName));
            }
          }
          else
          {
            try
            {
              // With delegate access, the well-known folder is resolved in the delegator's mailbox
              // by pairing the folder name with that address.
              root = Folder.Bind(this.service, new FolderId(Outlook.DefaultFolderTypeHelpers.GetWellKnowFolderName(profile.EwsFolder.WellKnowFolderName), profile.OutlookConnection.EwsDelegatorsEmailAddressResolved));
            }
            catch (ServerBusyException ex)
            {
              Thread.Sleep(ex.BackOffMilliseconds);
              root = Folder.Bind(this.service, new FolderId(Outlook.DefaultFolderTypeHelpers.GetWellKnowFolderName(profile.EwsFolder.WellKnowFolderName), profile.OutlookConnection.EwsDelegatorsEmailAddressResolved));
            }
          }
          this.createSubFolderIfNeeded(root);
          break;
        case FolderResolveMethodEws.PublicSubFolder:
          Folder folder;
          try
          {
            // For public subfolders, the parent is the folder whose unique id is stored in the
            // profile.
            folder = Folder.Bind(this.service, new FolderId(profile.EwsFolder.UniqueId));
          }
          catch (ServerBusyException ex)
          {
            Thread.Sleep(ex.BackOffMilliseconds);
            folder = Folder.Bind(this.service, new FolderId(profile.EwsFolder.UniqueId));
          }
          this.createSubFolderIfNeeded(folder);
          break;
      }
    }

    /// <summary>
    /// Computes the target folder id from the folder method. FolderId and DefaultFolder build the
    /// id locally without a server call, while SubFolder and PublicSubFolder bind the parent and
    /// search it by name. A dynamic-profile folder id, when set, replaces whatever was computed.
    /// Lookups for the subfolder methods still run first, and their errors are not caught here.
    /// </summary>
    public FolderId GetFolderIdInternal()
    {
      FolderId result = null;
      switch (profile.EwsFolder.FolderMethod)
      {
        case FolderResolveMethodEws.FolderId:
          result = new FolderId(profile.EwsFolder.UniqueId);
          break;
        case FolderResolveMethodEws.DefaultFolder:
          if (!profile.OutlookConnection.EwsUseDelegateAccess)
          {
            result = new FolderId(Outlook.DefaultFolderTypeHelpers.GetWellKnowFolderName(profile.EwsFolder.WellKnowFolderName));
          }
          else
          {
            result = new FolderId(Outlook.DefaultFolderTypeHelpers.GetWellKnowFolderName(profile.EwsFolder.WellKnowFolderName), profile.OutlookConnection.EwsDelegatorsEmailAddressResolved);
          }
          break;
        case FolderResolveMethodEws.SubFolder:
          Folder root;
          if (!profile.OutlookConnection.EwsUseDelegateAccess)
          {
            root = Folder.Bind(this.service, Outlook.DefaultFolderTypeHelpers.GetWellKnowFolderName(profile.EwsFolder.WellKnowFolderName));
          }
          else
          {
            root = Folder.Bind(this.service, new FolderId(Outlook.DefaultFolderTypeHelpers.GetWellKnowFolderName(profile.EwsFolder.WellKnowFolderName), profile.OutlookConnection.EwsDelegatorsEmailAddressResolved));
          }
          // Null when the named subfolder is missing. The root id is used when no name is
          // configured.
          result = this.getSubFolder(root, profile.EwsFolder.SubFolderNameResolved);
          break;
        case FolderResolveMethodEws.PublicSubFolder:
          Folder folder = Folder.Bind(this.service, new FolderId(profile.EwsFolder.UniqueId));
          result = this.getSubFolder(folder, profile.EwsFolder.SubFolderNameResolved);
          break;
      }

      // A non-empty dynamic-profile folder id always wins over the configured folder method.
      if (String.IsNullOrEmpty(profile.DynamicProfileSettings.OutlookFolderId))
        return result;
      else
        return new FolderId(profile.DynamicProfileSettings.OutlookFolderId);
    }

    /// <summary>
    /// Retries once only on a busy server. Other errors, including authorization failures, reach
    /// the caller.
    /// </summary>
    public FolderId GetFolderId()
    {
      try
      {
        return GetFolderIdInternal();
      }
      catch (ServerBusyException ex)
      {
        Thread.Sleep(ex.BackOffMilliseconds);
        return GetFolderIdInternal();
      }
    }

    /// <summary>
    /// Returns an identifier for the synced store. For public folders it is the resolved folder's
    /// unique id. With delegate access it is "Delegate: " plus the delegator's address, lower-cased
    /// and trimmed, so case and surrounding spaces do not change it. Otherwise it is the unique id
    /// of the mailbox's message folder root.
    /// </summary>
    public string GetLicenseCountUid()
    {
      try
      {
        if (profile.OutlookConnection.EwsIsPublicFolder)
        {
          return this.FolderId.UniqueId;
        }
        else if (profile.OutlookConnection.EwsUseDelegateAccess)
        {
          return "Delegate: " + profile.OutlookConnection.EwsDelegatorsEmailAddressResolved?.ToLower().Trim();
        }
        else
        {
          var folder = Folder.Bind(this.service, WellKnownFolderName.MsgFolderRoot);
          return folder.Id.UniqueId;
        }
      }
      catch (Exception)
      {
      }

      return null;
    }

    /// <summary>
    /// Lists every subfolder below the target folder, at any depth, whose class fits the profile's
    /// item type. The flag in the tuple is true when the target folder's own class does not fit
    /// that type.
    /// </summary>
    public Tuple<SubFolderProperties[], bool> GetSubFolderNames()
    {
      // Mail, post and any other unlisted item type fall back to the "IPF.Note" class.
      string folderClass = "IPF.Note";

      switch (profile.EwsFolder.DefaultItemType)
      {
        case OutlookItemType.olAppointmentItem:
          folderClass = "IPF.Appointment";
          break;
        case OutlookItemType.olContactItem:
          folderClass = "IPF.Contact";
          break;
        case OutlookItemType.olJournalItem:
          folderClass = "IPF.Journal";
          break;
        case OutlookItemType.olNoteItem:
          folderClass = "IPF.StickyNote";
          break;
        case OutlookItemType.olTaskItem:
          folderClass = "IPF.Task";
          break;
      }

      var rootService = GetService(profile.OutlookConnection);
      Folder rootFolder;
      try
      {
        // Binds only FolderClass and ChildFolderCount, which are the two root properties used
        // below.
        rootFolder = Folder.Bind(rootService, GetFolderId(), new PropertySet(FolderSchema.FolderClass, FolderSchema.ChildFolderCount));
      }
      catch (ServerBusyException ex)
      {
        Thread.Sleep(ex.BackOffMilliseconds);
        rootFolder = Folder.Bind(rootService, GetFolderId(), new PropertySet(FolderSchema.FolderClass, FolderSchema.ChildFolderCount));
      }
      catch (ServiceRequestException ex)
      {
        RefreshOAuthIfNeeded(ex);
        rootFolder = Folder.Bind(rootService, GetFolderId(), new PropertySet(FolderSchema.FolderClass, FolderSchema.ChildFolderCount));
      }

      // Subfolder paths start empty, so top-level subfolders are listed by their bare display
      // name.
      var subFolderList = 
        getSubFolderProperties(rootFolder, string.Empty, profile.DynamicProfileSettings.OutlookFolderSeparator)
      .Where(x => hasFolderClass(folderClass, x.FolderClass)).ToArray();      

      return Tuple.Create(subFolderList, !hasFolderClass(folderClass, rootFolder.FolderClass));
    }

    /// <summary>
    /// A case-insensitive prefix test, so "IPF.Appointment.Birthday" fits "IPF.Appointment". A null
    /// class never fits.
    /// </summary>
    private static bool hasFolderClass(string baseClass, string checkfolderClass)
    {
      return checkfolderClass?.StartsWith(baseClass, StringComparison.InvariantCultureIgnoreCase) ?? false;
    }

    /// <summary>
    /// Recursively collects folders below rootFolder. Each entry carries a path joined with
    /// folderSeparator, its id, its parent id and its class. Example: with separator "/", child "A"
    /// of the root and "B" inside A give the paths "A" and "A/B". Direct children come first,
    /// followed by each child's descendants.
    /// </summary>
    private List<SubFolderProperties> getSubFolderProperties(Folder rootFolder, string folderPath, string folderSeparator)
    {
      // Only folders whose extended boolean property with this tag is false are returned.
      var searchFilter = new SearchFilter.IsEqualTo(new ExtendedPropertyDefinition(0x10F4, MapiPropertyType.Boolean), false);
      var propertySet = new PropertySet(BasePropertySet.IdOnly, FolderSchema.FolderClass, FolderSchema.ChildFolderCount,
                                        FolderSchema.DisplayName, FolderSchema.ParentFolderId);
      var resultFolders = new List<SubFolderProperties>();

      FindFoldersResults allFolders = null;

      do
      {
        // The first page starts at offset 0; later pages start at the offset from the previous
        // page.
        FolderView folderView = new FolderView(rangeCount, allFolders?.NextPageOffset ?? 0);
        folderView.PropertySet = propertySet;
        // Shallow traversal returns direct children only; deeper levels come from the recursion
        // below.
        folderView.Traversal = FolderTraversal.Shallow;
        try
        {
          allFolders = FindFolders(rootFolder, searchFilter, folderView);
        }
        catch (ServerBusyException ex)
        {
          Thread.Sleep(ex.BackOffMilliseconds);
          allFolders = FindFolders(rootFolder, searchFilter, folderView);
        }
        catch (ServiceRequestException ex)
        {
          RefreshOAuthIfNeeded(ex);
          allFolders = FindFolders(rootFolder, searchFilter, folderView);
        }

        string folderPathPrefix;
        // The prefix is empty at the top level, so no leading separator is added to first-level
        // names.
        if (string.IsNullOrEmpty(folderPath))
        {
          folderPathPrefix = string.Empty;
        }
        else
        {
          folderPathPrefix = folderPath + folderSeparator;
        }

        resultFolders.AddRange(allFolders.Folders.Select(x => new SubFolderProperties(folderPathPrefix + x.DisplayName, x.Id.UniqueId, x.ParentFolderId.UniqueId, x.FolderClass)));
      } while (allFolders.MoreAvailable);

      // Recursion happens only when the folder reports child folders.
      if (rootFolder.ChildFolderCount > 0)
      {
        // The ids are copied to an array first, because resultFolders grows inside this loop.
        foreach (string folderId in resultFolders.Select(x => x.FolderId).ToArray())
        {
          string folderPathPrefix;
          if (string.IsNullOrEmpty(folderPath))
          {
            folderPathPrefix = string.Empty;
          }
          else
          {
            folderPathPrefix = folderPath + folderSeparator;
          }

          Folder subFolder;
          try
          {
            // Each child is bound again to get its DisplayName and ChildFolderCount for the next
            // level of recursion.
            subFolder = Folder.Bind(rootFolder.Service, new FolderId(folderId));
          }
          catch (ServerBusyException ex)
          {
            Thread.Sleep(ex.BackOffMilliseconds);
            subFolder = Folder.Bind(rootFolder.Service, new FolderId(folderId));
          }
          catch (ServiceRequestException ex)
          {
            RefreshOAuthIfNeeded(ex);
            subFolder = Folder.Bind(rootFolder.Service, new FolderId(folderId));
          }

          resultFolders.AddRange(getSubFolderProperties(subFolder, folderPathPrefix + subFolder.DisplayName, folderSeparator));
        }
      }

      return resultFolders;
    }

    /// <summary>
    /// Builds a configured ExchangeService: certificate validation, version, time zone, proxy,
    /// keep-alive, optional tracing, credentials, endpoint, impersonation, routing headers and
    /// timeout. Autodiscover contacts the server while this method runs, so a lookup failure is
    /// thrown from here.
    /// </summary>
    public static ExchangeService GetService(IEwsConnectionProperties connectionProperties, EwsServiceType serviceType = EwsServiceType.Default)
    {
      // This applies a process-wide certificate validation setting before any request is made.
      NetHelper.SetSslCertificateValidation(connectionProperties.EwsCertificateCheckMethod);

      var service = new ExchangeService(connectionProperties.EwsServerVersion, getTimeZoneFromId(connectionProperties.EwsTimeZoneIdResolved));
      // For Exchange 2013 and later, each service gets its own random connection group name, so
      // its HTTP connections are not pooled with those of other instances.
      if (connectionProperties.EwsServerVersion >= ExchangeVersion.Exchange2013)
      {
        service.ConnectionGroupName = Guid.NewGuid().ToString();
      }
      service.WebProxy = NetHelper.GetWebProxy();
      service.KeepAlive = connectionProperties.EwsKeepAlive;

      if (Common.AppSettings.Default.TraceEws)
      {
        service.TraceFlags = TraceFlags.EwsRequest | TraceFlags.EwsResponse | TraceFlags.DebugMessage;
        service.TraceListener = new Ews.TraceListener();
        service.TraceEnabled = true;
      }

      // Passed by reference because SetCredentials also writes to a field through this parameter
      // when RefreshOAuthIfNeeded calls it.
      EwsConnector.SetCredentials(connectionProperties, ref service);

      if (connectionProperties.EwsUseServiceUrl)
      {
        service.Url = new Uri(connectionProperties.EwsServiceUrlResolved);
      }
      else
      {
        if (connectionProperties.EwsIgnoreRedirection)
        {
          // The callback accepts every redirection URL that autodiscover offers.
          service.AutodiscoverUrl(connectionProperties.EwsAutodiscoverEmailAddressResolved, x => true);
        }
        else
        {
          service.AutodiscoverUrl(connectionProperties.EwsAutodiscoverEmailAddressResolved);
        }
      }

      // Impersonation sends the configured id type and value with each request, so calls act as
      // that user.
      if (connectionProperties.EwsUseImpersonation)
      {
        service.ImpersonatedUserId = new ImpersonatedUserId(connectionProperties.EwsImpersonationConnectingIdType,
            connectionProperties.EwsImpersonationIdResolved);
      }

      // Public folder requests use different routing headers. The hierarchical service routes to
      // the hierarchy mailbox, and the default service sends the content mailbox in both headers.
      // Mailbox connections send only the optional anchor mailbox.
      if (connectionProperties.EwsIsPublicFolder)
      {
        if (serviceType == EwsServiceType.Hierarchical)
        {
          if (!string.IsNullOrEmpty(connectionProperties.EwsAnchorMailboxResolved))
            service.HttpHeaders.Add("X-AnchorMailbox", connectionProperties.EwsAnchorMailboxResolved);

          if (!string.IsNullOrEmpty(connectionProperties.EwsPublicFolderMailboxHierarchical))
            service.HttpHeaders.Add("X-PublicFolderMailbox", connectionProperties.EwsPublicFolderMailboxHierarchical);
        }
        else
        {
          if (!string.IsNullOrEmpty(connectionProperties.EwsPublicFolderMailbox))
          {
            service.HttpHeaders.Add("X-AnchorMailbox", connectionProperties.EwsPublicFolderMailbox);
            service.HttpHeaders.Add("X-PublicFolderMailbox", connectionProperties.EwsPublicFolderMailbox);
          }
        }
      }
      else
      {
        if (!string.IsNullOrEmpty(connectionProperties.EwsAnchorMailboxResolved))
          service.HttpHeaders.Add("X-AnchorMailbox", connectionProperties.EwsAnchorMailboxResolved);
      }

      // The setting is in seconds and the service timeout is in milliseconds; for example, 100
      // becomes 100000.
      service.Timeout = connectionProperties.EwsTimeout * 1000;

      return service;
    }

    /// <summary>
    /// Sets credentials on the service according to the credential type. OAuth account lookups
    /// block on their async calls. An unrecognized type leaves the service's credentials unchanged.
    /// </summary>
    public static void SetCredentials(IEwsConnectionProperties connectionProperties, ref ExchangeService service)
    {
      switch (connectionProperties.EwsCredentialsType)
      {
        case EwsCredentialsType.CurrentWindowsUser:
          service.UseDefaultCredentials = true;
          break;
        case EwsCredentialsType.ExplicitCredentials:
          if (connectionProperties.EwsUsernameResolved.StartsWith(OAuthUserPrefix, StringComparison.InvariantCultureIgnoreCase))
          {
            // Compares the cached accounts' user names, ignoring case, with the text after
            // "oauth:" trimmed. Having no matching account is an error rather than a fall back to
            // a password.
            var account = OAuthHelper.EwsPublicClientApp.GetAccountsAsync().Result.FirstOrDefault(x => string.Compare(x.Username, connectionProperties.EwsUsernameResolved.Substring(OAuthUserPrefix.Length)?.Trim(), true) == 0);
            if (account == null)
              throw new Exception(Resources.NoOAuthAccountFindError);
            service.Credentials = OAuthHelper.GetOAuthCredentials(account);
          }
          else if (connectionProperties.EwsUsernameResolved.StartsWith(OAuthAppPrefix, StringComparison.InvariantCultureIgnoreCase))
          {
            // The text after "app:", trimmed, is used as the application id for app-only
            // credentials.
            var appId = connectionProperties.EwsUsernameResolved.Substring(OAuthAppPrefix.Length)?.Trim();
            service.Credentials = OAuthHelper.GetOAuthCredentialsAsApp(appId);
          }
          else
          {
            service.UseDefaultCredentials = false;
            service.Credentials = new WebCredentials(
                connectionProperties.EwsUsernameResolved,
                connectionProperties.EwsPasswordResolved,
                connectionProperties.EwsDomainResolved);
          }
          break;
        case EwsCredentialsType.OAuthAccount:
          // The account is looked up by its stored id and used as returned, including when no
          // account was found.
          var account2 = OAuthHelper.EwsPublicClientApp.GetAccountAsync(connectionProperties.EwsOAuthAccountId).Result;
          service.Credentials = OAuthHelper.GetOAuthCredentials(account2);
          break;
        case EwsCredentialsType.OAuthConfidentialClientApp:
          service.Credentials = OAuthHelper.GetOAuthCredentialsAsApp(connectionProperties.EwsOAuthCcAppIdResolved);
          break;
      }
    }

    /// <summary>
    /// Creates an unsaved item of the folder's default type and wraps it in an OutlookItem.
    /// Mail-like types also get a message class: journal and note items default to "IPM.Activity"
    /// and "IPM.StickyNote", and mail items are forced into the "IPM.Note" family.
    /// </summary>
    public IOutlookItem AddOutlookItem(string messageClass)
    {
      Item item;
      switch (profile.EwsFolder.DefaultItemType)
      {
        case OutlookItemType.olAppointmentItem:
          item = new Appointment(this.service);
          break;
        case OutlookItemType.olContactItem:
          item = new Contact(this.service);
          break;
        case OutlookItemType.olTaskItem:
          item = new Task(this.service);
          break;
        default:
          if (profile.EwsFolder.DefaultItemType == OutlookItemType.olPostItem)
          {
            item = new PostItem(this.service);
          }
          else if (profile.EwsFolder.DefaultItemType == OutlookItemType.olJournalItem)
          {
            // EWS has no journal item class here, so journal entries are created as email messages
            // and get their type from the message class.
            item = new EmailMessage(this.service);
            if (string.IsNullOrEmpty(messageClass))
              messageClass = "IPM.Activity";
          }
          else if (profile.EwsFolder.DefaultItemType == OutlookItemType.olNoteItem)
          {
            item = new EmailMessage(this.service);
            if (string.IsNullOrEmpty(messageClass))
              messageClass = "IPM.StickyNote";
          }
          else
          {
            // A non-null class outside the IPM.Note family is replaced. For example, "IPM.Contact"
            // becomes "IPM.Note", while "IPM.Note.Custom" is kept. A null class stays null.
            if (messageClass != null && !messageClass.StartsWith("IPM.Note"))
            {
              messageClass = "IPM.Note";
            }
            item = new EmailMessage(this.service);
          }
          break;
      }

      // The item class is set only when a class is known. Otherwise the server default for the
      // created item type applies.
      if (!string.IsNullOrEmpty(messageClass))
      {
        item.ItemClass = messageClass;
      }

      return new OutlookSyncDb.Outlook.OutlookItem(item, this.profile, this);
    }

    /// <summary>
    /// Binds an existing item by the stored source key, which is used directly as the EWS item id.
    /// Only the id is loaded, and the recurrence master id is passed on to the wrapper.
    /// </summary>
    public IOutlookItem GetOutlookItem(IAnalysisItem item)
    {
      Item itemBind;
      try
      {
        itemBind = Item.Bind(this.service, new ItemId(item.OutlookSourceKey), PropertySet.IdOnly);
      }
      catch (ServerBusyException ex)
      {
        Thread.Sleep(ex.BackOffMilliseconds);
        itemBind = Item.Bind(this.service, new ItemId(item.OutlookSourceKey), PropertySet.IdOnly);
      }
      catch (ServiceRequestException ex)
      {
        RefreshOAuthIfNeeded(ex);
        itemBind = Item.Bind(this.service, new ItemId(item.OutlookSourceKey), PropertySet.IdOnly);
      }

      return new OutlookSyncDb.Outlook.OutlookItem(itemBind, this.profile, this, item.RecurrenceMasterId, null);
    }

    /// <summary>
    /// Rebuilds credentials on the shared service field only when the request failed with HTTP 401,
    /// for example after an OAuth token expired. Any other error leaves the credentials as they
    /// are.
    /// </summary>
    public void RefreshOAuthIfNeeded(ServiceRequestException serviceEx)
    {
      if (serviceEx.InnerException is WebException)
      {
        WebException wex = serviceEx.InnerException as WebException;
        if (wex.Response is HttpWebResponse)
        {
          HttpWebResponse hwr = wex.Response as HttpWebResponse;

          if (hwr.StatusCode == HttpStatusCode.Unauthorized)
          {
            SetCredentials(this.profile.OutlookConnection, ref this.service);
          }
        }
      }
    }
  }
}
