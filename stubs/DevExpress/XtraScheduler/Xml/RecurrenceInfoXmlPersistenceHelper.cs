// Stand-in for DevExpress XtraScheduler XML persistence (RecurrenceInfoXmlPersistenceHelper, ReminderXmlPersistenceHelper):
// writes a recurrence pattern or reminder as one XML element with one attribute per value, and reads it back.
using System;
using System.Globalization;
using System.Xml;

namespace DevExpress.XtraScheduler.Xml
{
    /// <summary>
    /// Writes a recurrence pattern as
    /// <c>&lt;RecurrenceInfo Start=".." End=".." WeekDays=".." Id=".." OccurrenceCount=".." Periodicity=".." Range=".."
    /// Type=".." DayNumber=".." Month=".." WeekOfMonth=".." AllDay=".." /&gt;</c> (enums as numbers, dates as
    /// MM/dd/yyyy HH:mm:ss, Id as a GUID) and reads such an element back.
    /// </summary>
    public class RecurrenceInfoXmlPersistenceHelper
    {
        internal const string ElementName = "RecurrenceInfo";

        private readonly IRecurrenceInfo recurrenceInfo;

        public RecurrenceInfoXmlPersistenceHelper(IRecurrenceInfo recurrenceInfo)
        {
            this.recurrenceInfo = recurrenceInfo ?? throw new ArgumentNullException(nameof(recurrenceInfo));
        }

        public string ToXml()
        {
            XmlDocument document = new XmlDocument();
            XmlElement element = document.CreateElement(ElementName);
            IRecurrenceInfo info = recurrenceInfo;
            element.SetAttribute("Start", XmlValues.FromDate(info.Start));
            element.SetAttribute("End", XmlValues.FromDate(info.End));
            element.SetAttribute("WeekDays", XmlValues.FromInt((int)info.WeekDays));
            if (info.Id != null)
            {
                element.SetAttribute("Id", info.Id is Guid guid ? guid.ToString("D") : Convert.ToString(info.Id, CultureInfo.InvariantCulture));
            }

            element.SetAttribute("OccurrenceCount", XmlValues.FromInt(info.OccurrenceCount));
            element.SetAttribute("Periodicity", XmlValues.FromInt(info.Periodicity));
            element.SetAttribute("Range", XmlValues.FromInt((int)info.Range));
            element.SetAttribute("Type", XmlValues.FromInt((int)info.Type));
            element.SetAttribute("DayNumber", XmlValues.FromInt(info.DayNumber));
            element.SetAttribute("Month", XmlValues.FromInt(info.Month));
            element.SetAttribute("WeekOfMonth", XmlValues.FromInt((int)info.WeekOfMonth));
            element.SetAttribute("AllDay", info.AllDay ? "True" : "False");
            return element.OuterXml;
        }

        /// <summary>
        /// Reads a pattern written by <see cref="ToXml"/> (attribute names are matched without regard to case; enum values
        /// may be numbers or names). Values that are absent keep their defaults, except Start, which is then
        /// <see cref="DateTime.MinValue"/>, and Id, which is then null. Returns null for an empty string or XML whose
        /// root element is not RecurrenceInfo.
        /// </summary>
        public static RecurrenceInfo ObjectFromXml(string xml)
        {
            XmlElement element = XmlValues.LoadRoot(xml, ElementName);
            if (element == null)
            {
                return null;
            }

            RecurrenceInfo info = new RecurrenceInfo(DateTime.MinValue);
            info.Id = null;
            foreach (XmlAttribute attribute in element.Attributes)
            {
                string value = attribute.Value;
                switch (attribute.LocalName.ToLowerInvariant())
                {
                    case "start":
                        info.Start = XmlValues.ToDate(value);
                        break;
                    case "end":
                        info.End = XmlValues.ToDate(value);
                        break;
                    case "weekdays":
                        info.WeekDays = XmlValues.ToEnum<WeekDays>(value);
                        break;
                    case "id":
                        info.Id = Guid.TryParse(value, out Guid id) ? (object)id : null;
                        break;
                    case "occurrencecount":
                        info.OccurrenceCount = XmlValues.ToInt(value);
                        break;
                    case "periodicity":
                        info.Periodicity = XmlValues.ToInt(value);
                        break;
                    case "range":
                        info.Range = XmlValues.ToEnum<RecurrenceRange>(value);
                        break;
                    case "type":
                        info.Type = XmlValues.ToEnum<RecurrenceType>(value);
                        break;
                    case "daynumber":
                        info.DayNumber = XmlValues.ToInt(value);
                        break;
                    case "month":
                        info.Month = XmlValues.ToInt(value);
                        break;
                    case "weekofmonth":
                        info.WeekOfMonth = XmlValues.ToEnum<WeekOfMonth>(value);
                        break;
                    case "allday":
                        info.AllDay = string.Equals(value.Trim(), "true", StringComparison.OrdinalIgnoreCase) || value.Trim() == "1";
                        break;
                }
            }

            return info;
        }
    }

    /// <summary>
    /// Writes a reminder as <c>&lt;Reminder AlertTime="MM/dd/yyyy HH:mm:ss" TimeBeforeStart="[d.]hh:mm:ss" /&gt;</c>
    /// and reads it back.
    /// </summary>
    public class ReminderXmlPersistenceHelper
    {
        internal const string ElementName = "Reminder";

        private readonly Reminder reminder;

        public ReminderXmlPersistenceHelper(Reminder reminder)
        {
            this.reminder = reminder ?? throw new ArgumentNullException(nameof(reminder));
        }

        public string ToXml()
        {
            XmlDocument document = new XmlDocument();
            XmlElement element = document.CreateElement(ElementName);
            element.SetAttribute("AlertTime", XmlValues.FromDate(reminder.AlertTime));
            element.SetAttribute("TimeBeforeStart", reminder.TimeBeforeStart.ToString("c", CultureInfo.InvariantCulture));
            return element.OuterXml;
        }

        /// <summary>
        /// Fills <paramref name="reminder"/> (or, when it is null, a new reminder of no appointment) from XML written by
        /// <see cref="ToXml"/> and returns it; an empty string leaves it unchanged.
        /// </summary>
        public static Reminder ObjectFromXml(Reminder reminder, string xml)
        {
            Reminder result = reminder ?? new Reminder(null);
            XmlElement element = XmlValues.LoadRoot(xml, ElementName);
            if (element == null)
            {
                return result;
            }

            TimeSpan timeBeforeStart = result.TimeBeforeStart;
            DateTime alertTime = result.AlertTime;
            foreach (XmlAttribute attribute in element.Attributes)
            {
                switch (attribute.LocalName.ToLowerInvariant())
                {
                    case "alerttime":
                        alertTime = XmlValues.ToDate(attribute.Value);
                        break;
                    case "timebeforestart":
                        timeBeforeStart = TimeSpan.Parse(attribute.Value.Trim(), CultureInfo.InvariantCulture);
                        break;
                }
            }

            result.Restore(timeBeforeStart, alertTime);
            return result;
        }
    }

    /// <summary>Value formats shared by the persistence helpers.</summary>
    internal static class XmlValues
    {
        private const string DateFormat = "MM/dd/yyyy HH:mm:ss";

        public static string FromDate(DateTime value)
        {
            return value.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>Reads the written format, else any invariant, current-culture or ISO 8601 date.</summary>
        public static DateTime ToDate(string value)
        {
            value = value.Trim();
            if (DateTime.TryParseExact(value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result)
                || DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)
                || DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out result))
            {
                return result;
            }

            return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.RoundtripKind);
        }

        public static string FromInt(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public static int ToInt(string value)
        {
            return int.Parse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public static T ToEnum<T>(string value) where T : struct
        {
            value = value.Trim();
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number))
            {
                return (T)Enum.ToObject(typeof(T), number);
            }

            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>The root element if it has the given name; null for empty text or another root.</summary>
        public static XmlElement LoadRoot(string xml, string name)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                return null;
            }

            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            XmlElement root = document.DocumentElement;
            return root != null && root.LocalName == name ? root : null;
        }
    }
}
