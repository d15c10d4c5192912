/*
 * Wraps Redemption objects for the sync code. A category description can be added to or removed
 * from a session, an attachment adapter exposes an RDOAttachment through IAttachment, and a
 * credential record carries localized property descriptions. A comparer decides when two session
 * property sets mean the same logon. Each category method fetches its session through
 * RdoConnector.GetSession on every call, so only valid session properties are needed beforehand.
 */
using Microsoft.CSharp.RuntimeBinder;
using OutlookSyncDb.Localization;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.Rdo
{
    public class CategoryProperties
    {
        public string CategoryName { get; set; }
        public uint Color { get; set; }
        public Redemption.rdoCategoryShortcutKey ShortcutKey { get; set; }

        /// <summary>
        /// Registers a category on the session using this object's name, color and shortcut key as
        /// they stand at call time.
        /// </summary>
        public void AddCategoryToSession(OutlookSessionProperties sessionProperties)
        {
            var session = RdoConnector.GetSession(sessionProperties);

            session.Categories.Add(CategoryName, Color, ShortcutKey);
        }

        public void RemoveCategoryFromSession(OutlookSessionProperties sessionProperties)
        {
            var session = RdoConnector.GetSession(sessionProperties);

            // Matches by exact, case-sensitive name and takes the first hit, so with duplicate
            // names only one category is deleted. When no name matches, the method does nothing.
            var category = session.Categories.Cast<Redemption.RDOCategory>().FirstOrDefault(x => x.Name == this.CategoryName);

            // It might be null if not found... but should exist.

            if (category != null)
            {
                category.Delete();
            }
        }

    }

    public class RdoAttachment : OutlookSyncDb.Outlook.IAttachment
    {
        private Redemption.RDOAttachment attachment;

        public RdoAttachment(Redemption.RDOAttachment attachment)
        {
            this.attachment = attachment;
        }

        public bool IsInline
        {
            get
            {
                // Inline status comes from the attachment's Hidden flag, not from the content id
                // or location.
                return attachment.Hidden;
            }
        }

        public string ContentId
        {
            get
            {
                return attachment.ContentID;
            }
        }

        public string ContentLocation
        {
            get
            {
                return attachment.ContentLocation;
            }
        }

        public string ContentType
        {
            get
            {
                // The MIME tag is returned as the content type.
                return attachment.MimeTag;
            }
        }

        public DateTime LastModifiedTime
        {
            get
            {
                return attachment.LastModificationTime;
            }
        }

        public string Name
        {
            get
            {
                return attachment.FileName;
            }
        }

        public int Size
        {
            get
            {
                return attachment.Size;
            }
        }

        public void SaveContent(string fileName)
        {
            attachment.SaveAsFile(fileName);
        }

        /// <summary>
        /// Returns the whole attachment body in memory; SaveContent writes the same data to a file
        /// path instead.
        /// </summary>
        public byte[] GetContent()
        {
            return attachment.AsArray;
        }
    }

    public class RdoCredential
    {
        [LocalizedDescription("RdoCredential_ServerName")]
        public string ServerName { get; set; }

        [LocalizedDescription("RdoCredential_UserName")]
        public string UserName { get; set; }

        [LocalizedDescription("RdoCredential_Password")]
        public string Password { get; set; }

        public override string ToString()
        {
            // The password is left out, so server "srv" and user "u1" give "srv; u1".
            return string.Format("{0}; {1}", ServerName, UserName);
        }
    }

    /// <summary>
    /// Two values count as equal only when both use the same one of the three handled logon methods
    /// and agree on the fields that method relies on.
    /// </summary>
    class OutlookSessionPropertiesComparer : IEqualityComparer<OutlookSessionProperties>
    {
        public bool Equals(OutlookSessionProperties x, OutlookSessionProperties y)
        {
            // Both default profile logon
            if (x.Logon == OutlookSyncDb.Outlook.LogonMethod.OutlookDefaultLogon && y.Logon == OutlookSyncDb.Outlook.LogonMethod.OutlookDefaultLogon)
            {
                // Any two default-profile logons match, whatever their profile or Exchange fields
                // hold.
                return true;
            }

            // Both profile logon with same name
            if (x.Logon == OutlookSyncDb.Outlook.LogonMethod.OutlookProfileLogon && y.Logon == OutlookSyncDb.Outlook.LogonMethod.OutlookProfileLogon && x.OutlookProfileNameResolved == y.OutlookProfileNameResolved)
            {
                return true;
            }

            // Both exchange logon with same name
            if (x.Logon == OutlookSyncDb.Outlook.LogonMethod.ExchangeMailboxLogon && y.Logon == OutlookSyncDb.Outlook.LogonMethod.ExchangeMailboxLogon && x.ExchangeMailboxResolved == y.ExchangeMailboxResolved &&
                x.ExchangeServerNameResolved == y.ExchangeServerNameResolved)
            {
                return true;
            }

            return false;
        }

        public int GetHashCode(OutlookSessionProperties obj)
        {
            // Starts from the logon method and XORs in only the resolved names that Equals
            // compares for that method. A null name is skipped, so equal values always produce
            // equal hashes.
            var hash = obj.Logon.GetHashCode();

            if (obj.Logon == OutlookSyncDb.Outlook.LogonMethod.OutlookProfileLogon && obj.OutlookProfileNameResolved != null)
                hash = hash ^ obj.OutlookProfileNameResolved.GetHashCode();

            if (obj.Logon == OutlookSyncDb.Outlook.LogonMethod.ExchangeMailboxLogon && obj.ExchangeMailboxResolved != null)
                hash = hash ^ obj.ExchangeMailboxResolved.GetHashCode();

            if (obj.Logon == OutlookSyncDb.Outlook.LogonMethod.ExchangeMailboxLogon && obj.ExchangeServerNameResolved != null)
                hash = hash ^ obj.ExchangeServerNameResolved.GetHashCode();

            return hash;
        }
    }
}
