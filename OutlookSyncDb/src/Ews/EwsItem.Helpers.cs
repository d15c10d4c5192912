using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ExD = Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.Ews
{
    public partial class EwsItem
    {
        /// <summary> Fields that only e-mail messages have; other items do not load them. </summary>
        private static readonly string[] onlyValidForEMailMessagePropertyNames =
        {
            "InternetMessageId", "References", "ToEmailAddresses", "CcEmailAddresses", "BccEmailAddresses",
            "ToRecipientEmailAddress", "SenderName", "SenderEmailAddress", "SenderEmailType",
            "SentOnBehalfOfEmailType", "SentOnBehalfOfName", "SentOnBehalfOfEmailAddress"
        };

        /// <summary>
        /// Sets the end of the appointment, in the end time zone that the profile gives (EndTimeZone field), else in
        /// the time zone the loaded appointment ends in, as <c>case "Start"</c> does for the start.
        /// </summary>
        private void SetEnd(DateTime end)
        {
            var appointment = (ExD.Appointment)item;
            if (toSetEndTimeZone != null)
            {
                appointment.EndTimeZone = toSetEndTimeZone;
                appointment.End = end;
            }
            else if (item.IsNew)
            {
                appointment.End = end;
            }
            else
            {
                TimeZoneInfo itemEndTimeZone = loadedItemEndTimeZone ?? connector.TimeZone;
                if (!hasExchange2010OrHigherSchema)
                {
                    appointment.EndTimeZone = itemEndTimeZone;
                }
                appointment.End = itemEndTimeZone != connector.TimeZone
                    ? TimeZoneInfo.ConvertTime(end, connector.TimeZone, itemEndTimeZone)
                    : end;
            }
        }

        /// <summary>
        /// Makes the attendee list hold exactly the given addresses: attendees that are no longer listed go, new ones
        /// are added, the others (with their responses) stay. The organizer is never added as a required attendee.
        /// </summary>
        private void setAttendees(ExD.AttendeeCollection attendees, string[] addresses, bool isRequiredAttendees)
        {
            var wanted = (addresses ?? new string[0])
                .Select(x => x?.Trim())
                .Where(x => !string.IsNullOrEmpty(x))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

            if (isRequiredAttendees)
            {
                string organizer = ((ExD.Appointment)item).Organizer?.Address;
                if (!string.IsNullOrEmpty(organizer))
                    wanted.RemoveAll(x => string.Equals(x, organizer, StringComparison.OrdinalIgnoreCase));
            }

            foreach (var attendee in attendees.ToList())
            {
                if (!wanted.Any(x => string.Equals(x, attendee.Address, StringComparison.OrdinalIgnoreCase)))
                    attendees.Remove(attendee);
            }
            foreach (string address in wanted)
            {
                if (!attendees.Any(x => string.Equals(x.Address, address, StringComparison.OrdinalIgnoreCase)))
                    attendees.Add(address);
            }
        }

        /// <summary> The addresses of an attendee list as the AttendeesXML fields write it (root/attendee/email). </summary>
        private static string[] getMailAddressesFromXml(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
                return new string[0];
            XElement root = XElement.Parse(xml);
            return root.Elements(AttendeesXmlElement)
                .Select(x => (string)x.Element(AttendeesXmlEmail) ?? x.Value)
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Select(x => x.Trim())
                .ToArray();
        }
    }
}
