/*
 * Gathers MAPI helpers for items accessed through Redemption: message class prefixes, DASL
 * property names and two property-set GUIDs. It also holds a check that falls back to the mail
 * item type when an item's message class does not match the expected type. Finally, a formatter
 * renders one of a contact's four addresses as text. It fills a fixed three-line template from the
 * contact's fields, then removes separators left doubled or stranded by empty parts.
 */
using Redemption;
using System;
using System.Linq;

namespace OutlookSyncDb.Outlook
{
    public static class MapiHelpers
    {
        #region oMsgClasses
        public const string ContactMessageClass = "IPM.Contact";

        public const string AppointmentMessageClass = "IPM.Appointment";

        public const string TaskMessageClass = "IPM.Task";

        public const string NoteMessageClass = "IPM.StickyNote";

        public const string JournalMessageClass = "IPM.Activity";

        public const string MailMessageClass = "IPM.Note";
        #endregion

        #region Extended Custom Properties
        public const string AppColorDasl = "http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/82140003";
        #endregion

        #region External Custom Properties
        public const string RtfBodyCompressedDasl = "http://schemas.microsoft.com/mapi/proptag/0x10090102";
        #endregion

        #region Property sets

        /// <summary>
        /// The PropertySetId for note items.
        /// {0006200E-0000-0000-C000-000000000046}
        /// </summary>
        public static Guid PropertySetNote { get; private set; }

        /// <summary>
        /// The PropertySetId for log entries.
        /// {0006200A-0000-0000-C000-000000000046}
        /// </summary>
        public static Guid PropertySetLog { get; private set; }

        #endregion

        /// <summary>
        /// A static constructor runs once, before any static property is read, so both GUIDs are
        /// set by their first use.
        /// </summary>
        static MapiHelpers()
        {
            PropertySetNote = new Guid("0006200E-0000-0000-C000-000000000046");
            PropertySetLog = new Guid("0006200A-0000-0000-C000-000000000046");
        }

        /// <summary>
        /// The match is a case-sensitive prefix test, so a class such as "IPM.Contact.Custom" still
        /// counts as a contact. A null or empty class always gives olMailItem, and a type outside
        /// the five checked ones is left as it was.
        /// </summary>
        public static void ModifyTypeIfNeeded(string itemMessageClass, ref int type)
        {
            if (string.IsNullOrEmpty(itemMessageClass))
            {
                type = (int)OutlookItemType.olMailItem;
                return;
            }
            if (type == (int)OutlookItemType.olAppointmentItem)
            {
                if (!itemMessageClass.StartsWith(MapiHelpers.AppointmentMessageClass))
                {
                    type = (int)OutlookItemType.olMailItem;
                }
            }
            else if (type == (int)OutlookItemType.olContactItem)
            {
                if (!itemMessageClass.StartsWith(MapiHelpers.ContactMessageClass))
                {
                    type = (int)OutlookItemType.olMailItem;
                }
            }
            else if (type == (int)OutlookItemType.olTaskItem)
            {
                if (!itemMessageClass.StartsWith(MapiHelpers.TaskMessageClass))
                {
                    type = (int)OutlookItemType.olMailItem;
                }
            }
            else if (type == (int)OutlookItemType.olJournalItem)
            {
                if (!itemMessageClass.StartsWith(MapiHelpers.JournalMessageClass))
                {
                    type = (int)OutlookItemType.olMailItem;
                }
            }
            else if (type == (int)OutlookItemType.olNoteItem)
            {
                if (!itemMessageClass.StartsWith(MapiHelpers.NoteMessageClass))
                {
                    type = (int)OutlookItemType.olMailItem;
                }
            }
        }
    }

    internal static class ContactFieldsHelper
    {
        /// <summary>
        /// Puts the street on the first line, postal code, city and state on the second, and the
        /// country on the third.
        /// </summary>
        public static string GetAddressString(RDOContactItem item, AddressKind kind)
        {
            string addressTemplate = "[Street]\r\n[PostalCode] [City] [State]\r\n[Country]";
            if (string.IsNullOrEmpty(addressTemplate))
            {
                return string.Empty;
            }

            string str = string.Empty;
            switch (kind)
            {
                case AddressKind.Business:
                    {
                        // String.Replace treats a null replacement as empty, so an unset field
                        // simply removes its placeholder.
                        str = addressTemplate
                        .Replace("[PostalCode]", item.BusinessAddressPostalCode)
                        .Replace("[City]", item.BusinessAddressCity)
                        .Replace("[Street]", item.BusinessAddressStreet)
                        .Replace("[Country]", item.BusinessAddressCountry)
                        .Replace("[State]", item.BusinessAddressState);
                    }
                    break;
                case AddressKind.Home:
                    {
                        str = addressTemplate
                        .Replace("[PostalCode]", item.HomeAddressPostalCode)
                        .Replace("[City]", item.HomeAddressCity)
                        .Replace("[Street]", item.HomeAddressStreet)
                        .Replace("[Country]", item.HomeAddressCountry)
                        .Replace("[State]", item.HomeAddressState);
                    }
                    break;
                case AddressKind.Other:
                    {
                        str = addressTemplate
                        .Replace("[PostalCode]", item.OtherAddressPostalCode)
                        .Replace("[City]", item.OtherAddressCity)
                        .Replace("[Street]", item.OtherAddressStreet)
                        .Replace("[Country]", item.OtherAddressCountry)
                        .Replace("[State]", item.OtherAddressState);
                    }
                    break;
                case AddressKind.Mailing:
                {
                    str = addressTemplate
                    .Replace("[PostalCode]", item.MailingAddressPostalCode)
                    .Replace("[City]", item.MailingAddressCity)
                    .Replace("[Street]", item.MailingAddressStreet)
                    .Replace("[Country]", item.MailingAddressCountry)
                    .Replace("[State]", item.MailingAddressState);
                    }
                    break;
                // Any other kind gives the empty string.
                default:
                    return string.Empty;
            }

            // Each separator is handled in turn: comma, then line break, then space. The while
            // loop is needed because one Replace pass turns three spaces into two, not one, so it
            // repeats until no doubled separator is left.
            string[] SEPS = new string[] { ",", Environment.NewLine, " " };

            foreach (string sep in SEPS)
            {
                string rpl = sep + sep;
                while (str.Contains(rpl))
                {
                    str = str.Replace(rpl, sep);
                }
            }

            // Removes a comma or space that begins a line: with an empty postal code, "Main\r\n
            // Town ST" becomes "Main\r\nTown ST".
            foreach (string sep in new string[] { ",", " " })
            {
                str = str.Replace(string.Format("{0}{1}", Environment.NewLine, sep), Environment.NewLine);
            }

            // every separator left at either end by empty parts (a line break is two characters)
            return str.Trim(',', ' ', '\r', '\n');
        }
    }
}
