/*
 * Converts appointment recurrence and reminder settings between Outlook items read through
 * Redemption, Exchange Web Services appointments, and the XML that the DevExpress scheduler
 * produces for its RecurrenceInfo and Reminder objects. Both outgoing paths build a DevExpress
 * object from the source item's pattern and serialize it with a persistence helper, while the
 * incoming paths parse that XML back into a DevExpress object and copy its fields onto the target
 * item's pattern. The private helpers translate week-of-month and weekday values between the three
 * libraries' enums and the integer instance numbers and day masks that Redemption uses. A single
 * static SchedulerControl is shared by the reminder methods as a source of scratch DevExpress
 * appointments, and most public methods swallow exceptions and fall back to an empty string or to
 * leaving the item unchanged.
 */
using DevExpress.Utils.Serializing;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Data;
using OutlookSyncDb.Properties;
using Redemption;
using System;
using System.Text.RegularExpressions;
using System.Xml;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// DevExpress konvertiranje: xml <-> recurrenceInfo
    /// </summary>
    public static class DevExpressXmlConvert
    {
        /// <summary>
        /// Shared by every reminder conversion: its Storage is only used to create throwaway Normal
        /// appointments whose Reminder object can be filled in and serialized or deserialized, each
        /// disposed at the end of its using block.
        /// </summary>
        private static SchedulerControl schedulerControl = new SchedulerControl();

        #region GetIntFromXml
        /// <summary>
        /// Maps a DevExpress WeekOfMonth to the EWS DayOfTheWeekIndex; WeekOfMonth.None and any
        /// other unmatched value fall back to First. Only the relative yearly branch of the EWS
        /// setter calls it, and there the value is never None because that branch requires a
        /// relative pattern.
        /// </summary>
        private static DayOfTheWeekIndex getDayOfWeekIndex(WeekOfMonth weekOfMonth)
        {
            switch (weekOfMonth)
            {
                case WeekOfMonth.First:
                    return DayOfTheWeekIndex.First;
                case WeekOfMonth.Fourth:
                    return DayOfTheWeekIndex.Fourth;
                case WeekOfMonth.Last:
                    return DayOfTheWeekIndex.Last;
                case WeekOfMonth.Second:
                    return DayOfTheWeekIndex.Second;
                case WeekOfMonth.Third:
                    return DayOfTheWeekIndex.Third;
            }

            return DayOfTheWeekIndex.First;
        }

        /// <summary>
        /// Maps a DevExpress WeekOfMonth to the 1-based instance number Redemption uses, with Last
        /// encoded as 5 (so Third gives 3 and Last gives 5); None falls back to 1.
        /// getWeekOfMonth(int) applies the reverse mapping, so 1 to 5 round-trip.
        /// </summary>
        private static int getInstance(WeekOfMonth weekOfMonth)
        {
            switch (weekOfMonth)
            {
                case WeekOfMonth.First:
                    return 1;
                case WeekOfMonth.Fourth:
                    return 4;
                case WeekOfMonth.Last:
                    return 5;
                case WeekOfMonth.Second:
                    return 2;
                case WeekOfMonth.Third:
                    return 3;
            }

            return 1;
        }
        #endregion

        #region GetValueFromInt
        /// <summary>
        /// Reverse of getDayOfWeekIndex for EWS relative patterns; an index outside the five named
        /// ones yields WeekOfMonth.None, which later makes the XML read back as a non-relative
        /// pattern.
        /// </summary>
        private static WeekOfMonth getWeekOfMonth(DayOfTheWeekIndex weekOfMonth)
        {
            switch (weekOfMonth)
            {
                case DayOfTheWeekIndex.First:
                    return WeekOfMonth.First;
                case DayOfTheWeekIndex.Fourth:
                    return WeekOfMonth.Fourth;
                case DayOfTheWeekIndex.Last:
                    return WeekOfMonth.Last;
                case DayOfTheWeekIndex.Second:
                    return WeekOfMonth.Second;
                case DayOfTheWeekIndex.Third:
                    return WeekOfMonth.Third;
            }

            return WeekOfMonth.None;
        }

        /// <summary>
        /// Turns a Redemption instance number into a WeekOfMonth: 1 to 4 map to First to Fourth and
        /// 5 maps to Last. Any other value, such as 0 or 6, gives None.
        /// </summary>
        private static WeekOfMonth getWeekOfMonth(int instance)
        {
            switch (instance)
            {
                case 1:
                    return WeekOfMonth.First;
                case 2:
                    return WeekOfMonth.Second;
                case 3:
                    return WeekOfMonth.Third;
                case 4:
                    return WeekOfMonth.Fourth;
                case 5:
                    return WeekOfMonth.Last;
                default:
                    return WeekOfMonth.None;
            }
        }

        /// <summary>
        /// Translates a single EWS DayOfTheWeek into DevExpress WeekDays; the three group values
        /// Day, Weekday and WeekendDay become EveryDay, WorkDays and WeekendDays, and anything
        /// unmatched defaults to EveryDay.
        /// </summary>
        private static WeekDays getWeekDay(DayOfTheWeek dayOfTheWeek)
        {
            switch (dayOfTheWeek)
            {
                case DayOfTheWeek.Day:
                    return WeekDays.EveryDay;
                case DayOfTheWeek.Friday:
                    return WeekDays.Friday;
                case DayOfTheWeek.Monday:
                    return WeekDays.Monday;
                case DayOfTheWeek.Saturday:
                    return WeekDays.Saturday;
                case DayOfTheWeek.Sunday:
                    return WeekDays.Sunday;
                case DayOfTheWeek.Thursday:
                    return WeekDays.Thursday;
                case DayOfTheWeek.Tuesday:
                    return WeekDays.Tuesday;
                case DayOfTheWeek.Wednesday:
                    return WeekDays.Wednesday;
                case DayOfTheWeek.Weekday:
                    return WeekDays.WorkDays;
                case DayOfTheWeek.WeekendDay:
                    return WeekDays.WeekendDays;
            }

            return WeekDays.EveryDay;
        }

        /// <summary>
        /// Translates a Redemption day mask into one DevExpress WeekDays value. The values 65 and
        /// 62 are tested before the enum switch because the setter for Outlook items writes exactly
        /// these for WeekendDays and WorkDays, and they equal no single rdoDaysOfWeek member. A
        /// mask holding exactly one day maps to that day; every other mask, including 127 written
        /// for EveryDay, reaches the default and becomes EveryDay.
        /// </summary>
        private static WeekDays getWeekDay(int dayOfTheWeek)
        {
            if (dayOfTheWeek == 65)
            {
                return WeekDays.WeekendDays;
            }
            else if (dayOfTheWeek == 62)
            {
                return WeekDays.WorkDays;
            }

            switch ((rdoDaysOfWeek)dayOfTheWeek)
            {
                case rdoDaysOfWeek.olFriday:
                    return WeekDays.Friday;
                case rdoDaysOfWeek.olMonday:
                    return WeekDays.Monday;
                case rdoDaysOfWeek.olSaturday:
                    return WeekDays.Saturday;
                case rdoDaysOfWeek.olSunday:
                    return WeekDays.Sunday;
                case rdoDaysOfWeek.olThursday:
                    return WeekDays.Thursday;
                case rdoDaysOfWeek.olTuesday:
                    return WeekDays.Tuesday;
                case rdoDaysOfWeek.olWednesday:
                    return WeekDays.Wednesday;
                default:
                    return WeekDays.EveryDay;
            }
        }
        #endregion

        #region SetReminderFromXml
        /// <summary>
        /// Set Reminder from XML
        /// </summary>
        /// <param name="xml">Reminder in XML format</param>
        /// <param name="rdoAppointment">Appointment</param>
        public static void SetReminderFromXml(string xml, ref RDOMail rdoAppointment)
        {
            // A null or empty string means no reminder: the flag is cleared and the appointment's
            // other reminder fields are left as they are.
            if (string.IsNullOrEmpty(xml))
            {
                rdoAppointment.ReminderSet = false;
                return;
            }

            // Any failure below (malformed XML, a missing child element, or an item that is not an
            // appointment) is swallowed by the empty catch, and in that case ReminderSet is not
            // touched.
            try
            {
                using (DevExpress.XtraScheduler.Appointment apt = schedulerControl.Storage.CreateAppointment(DevExpress.XtraScheduler.AppointmentType.Normal))
                {
                    apt.HasReminder = true;
                    // The XML is expected to have a wrapper root whose first child is the reminder
                    // element, as written by ConvertReminderPropertiesToXml; if the root has no
                    // child, FirstChild is null and the resulting exception is swallowed.
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);
                    XmlNode node = doc.DocumentElement;
                    // The scratch appointment's reminder serves as the target object for
                    // ObjectFromXml; the reminder returned by the helper is the one read from the
                    // XML.
                    DevExpress.XtraScheduler.Reminder reminder = ReminderXmlPersistenceHelper.ObjectFromXml(apt.Reminder, node.FirstChild.OuterXml);

                    ((RDOAppointmentItem)rdoAppointment).ReminderMinutesBeforeStart = (int)reminder.TimeBeforeStart.TotalMinutes;
                    // The minutes written just above come from TotalMinutes cast to int, so
                    // fractional minutes are dropped: a TimeBeforeStart of 90 seconds gives 1.5,
                    // stored as 1.
                    rdoAppointment.ReminderTime = reminder.AlertTime;

                    // The flag is set only after both reminder values were copied, so a failure
                    // part way leaves it unchanged.
                    rdoAppointment.ReminderSet = true;

                }
            }
            catch (Exception) { }
        }
        #endregion

        #region Convert Reminders
        /// <summary>
        /// Convert Reminder Properties to XML
        /// </summary>
        /// <param name="rdoAppointment">Appointment Item</param>
        /// <returns>Reminder in XML format</returns>
        public static string ConvertReminderPropertiesToXml(RDOAppointmentItem rdoAppointment)
        {
            // Returns an empty string when the Outlook item has no reminder set or when any step
            // throws.
            try
            {
                if (rdoAppointment.ReminderSet)
                {
                    using (DevExpress.XtraScheduler.Appointment apt = schedulerControl.Storage.CreateAppointment(DevExpress.XtraScheduler.AppointmentType.Normal))
                    {
                        apt.HasReminder = true;
                        // The scratch appointment takes the Outlook item's start before the
                        // reminder offset is assigned to it.
                        apt.Start = rdoAppointment.Start;

                        XmlDocument doc = new XmlDocument();
                        XmlElement reminders = doc.CreateElement("Reminders");
                        DevExpress.XtraScheduler.Reminder rem = apt.Reminder;
                        // Outlook stores the offset as whole minutes; for example 15 becomes a
                        // TimeSpan of 15 minutes.
                        rem.TimeBeforeStart = TimeSpan.FromMinutes(rdoAppointment.ReminderMinutesBeforeStart);
                        ReminderXmlPersistenceHelper remXmlHelper = new ReminderXmlPersistenceHelper(rem);
                        // The helper's output becomes the content of a Reminders root, giving the
                        // wrapper that SetReminderFromXml unwraps through
                        // DocumentElement.FirstChild.
                        reminders.InnerXml = remXmlHelper.ToXml();

                        return reminders.OuterXml;
                    }
                }
            }
            catch (Exception) { }

            return string.Empty;
        }
        #endregion

        #region ConvertPatternToXml

        /// <summary>
        /// Convert Recurence Pattern from RDO Appoitment to XML
        /// </summary>
        /// <param name="appointment">Appointment</param>
        /// <returns>Recurrence Pattern in XML format</returns>
        public static string ConvertRecurrencePatternToXml(Redemption.RDOAppointmentItem appointment)
        {
            // Any exception while reading the Outlook pattern or serializing yields an empty
            // string, the same result as for a non-recurring item.
            try
            {
                if (appointment.IsRecurring)
                {
                    Redemption.RDORecurrencePattern recPattern = null;
                    recPattern = appointment.GetRecurrencePattern();
                    // The pattern's start date seeds the RecurrenceInfo; DayNumber and Month are
                    // taken from the appointment's own start, and only the monthly and yearly
                    // branches below overwrite DayNumber.
                    RecurrenceInfo recInfo = new RecurrenceInfo(recPattern.PatternStartDate);
                    recInfo.DayNumber = appointment.Start.Day;
                    recInfo.Month = appointment.Start.Month;
                    // NoEndDate is checked first, so an unbounded pattern maps to NoEndDate
                    // regardless of PatternEndKind; any end kind other than end-after-occurrences
                    // is treated as end by date.
                    if (recPattern.NoEndDate)
                    {
                        recInfo.Range = RecurrenceRange.NoEndDate;
                    }
                    else if (recPattern.PatternEndKind == rdoRecurrenceEndKind.rekEndAfterOccurrences)
                    {
                        recInfo.Range = RecurrenceRange.OccurrenceCount;
                        recInfo.OccurrenceCount = recPattern.Occurrences;
                    }
                    else
                    {
                        recInfo.Range = RecurrenceRange.EndByDate;
                        recInfo.End = recPattern.PatternEndDate;
                    }

                    if (recPattern.RecurrenceType == rdoRecurrenceType.olRecursDaily)
                    {
                        recInfo.Type = RecurrenceType.Daily;
                        recInfo.WeekOfMonth = WeekOfMonth.None;
                        // A daily pattern with mask 62 is stored as WorkDays, which the setters
                        // read back either as a daily pattern with mask 62 (Outlook) or as a
                        // weekly Monday to Friday pattern (EWS); any other mask becomes EveryDay.
                        if (recPattern.DayOfWeekMask == 62)
                        {
                            recInfo.WeekDays = WeekDays.WorkDays;
                        }
                        else
                        {
                            recInfo.WeekDays = WeekDays.EveryDay;
                        }
                        recInfo.Periodicity = recPattern.Interval;
                    }
                    else if (recPattern.RecurrenceType == rdoRecurrenceType.olRecursWeekly)
                    {
                        recInfo.Type = RecurrenceType.Weekly;
                        recInfo.WeekOfMonth = WeekOfMonth.None;

                        // Each Redemption day flag present in the mask adds the matching
                        // DevExpress flag; for example a mask holding the Monday and Wednesday
                        // bits gives WeekDays.Monday | WeekDays.Wednesday.
                        WeekDays weekDays = 0;
                        int dayMask = recPattern.DayOfWeekMask;
                        if ((dayMask & (int)rdoDaysOfWeek.olFriday) == (int)rdoDaysOfWeek.olFriday)
                        {
                            weekDays |= WeekDays.Friday;
                        }
                        if ((dayMask & (int)rdoDaysOfWeek.olMonday) == (int)rdoDaysOfWeek.olMonday)
                        {
                            weekDays |= WeekDays.Monday;
                        }
                        if ((dayMask & (int)rdoDaysOfWeek.olSaturday) == (int)rdoDaysOfWeek.olSaturday)
                        {
                            weekDays |= WeekDays.Saturday;
                        }
                        if ((dayMask & (int)rdoDaysOfWeek.olSunday) == (int)rdoDaysOfWeek.olSunday)
                        {
                            weekDays |= WeekDays.Sunday;
                        }
                        if ((dayMask & (int)rdoDaysOfWeek.olThursday) == (int)rdoDaysOfWeek.olThursday)
                        {
                            weekDays |= WeekDays.Thursday;
                        }
                        if ((dayMask & (int)rdoDaysOfWeek.olTuesday) == (int)rdoDaysOfWeek.olTuesday)
                        {
                            weekDays |= WeekDays.Tuesday;
                        }
                        if ((dayMask & (int)rdoDaysOfWeek.olWednesday) == (int)rdoDaysOfWeek.olWednesday)
                        {
                            weekDays |= WeekDays.Wednesday;
                        }

                        if (weekDays != 0)
                        {
                            recInfo.WeekDays = weekDays;
                        }
                        else
                        {
                            recInfo.WeekDays = WeekDays.EveryDay;
                        }

                        recInfo.WeekDays = weekDays;
                        recInfo.Periodicity = recPattern.Interval;
                    }
                    else if (recPattern.RecurrenceType == rdoRecurrenceType.olRecursMonthly)
                    {
                        recInfo.Type = RecurrenceType.Monthly;
                        recInfo.WeekOfMonth = WeekOfMonth.None;
                        recInfo.WeekDays = WeekDays.EveryDay;
                        recInfo.Periodicity = recPattern.Interval;
                        // The monthly day comes from the pattern's DayOfMonth, replacing the day
                        // taken from the appointment start above.
                        recInfo.DayNumber = recPattern.DayOfMonth;
                    }
                    else if (recPattern.RecurrenceType == rdoRecurrenceType.olRecursMonthNth)
                    {
                        recInfo.Type = RecurrenceType.Monthly;

                        // Instance 1 to 4 select First to Fourth and 5 selects Last; any other
                        // value leaves WeekOfMonth unassigned here.
                        switch (recPattern.Instance)
                        {
                            case 1:
                                recInfo.WeekOfMonth = WeekOfMonth.First;
                                break;
                            case 2:
                                recInfo.WeekOfMonth = WeekOfMonth.Second;
                                break;
                            case 3:
                                recInfo.WeekOfMonth = WeekOfMonth.Third;
                                break;
                            case 4:
                                recInfo.WeekOfMonth = WeekOfMonth.Fourth;
                                break;
                            case 5:
                                recInfo.WeekOfMonth = WeekOfMonth.Last;
                                break;
                        }

                        // getWeekDay maps the mask to a single WeekDays value, so 62 becomes
                        // WorkDays, 65 WeekendDays, a single day that day, and any other mask
                        // EveryDay.
                        recInfo.WeekDays = getWeekDay(recPattern.DayOfWeekMask);

                        recInfo.Periodicity = recPattern.Interval;
                    }
                    else if (recPattern.RecurrenceType == rdoRecurrenceType.olRecursYearly)
                    {
                        recInfo.Type = RecurrenceType.Yearly;
                        recInfo.WeekOfMonth = WeekOfMonth.None;
                        recInfo.WeekDays = WeekDays.EveryDay;
                        recInfo.Periodicity = recPattern.Interval;
                        // Only DayNumber is taken from the pattern; Month keeps the appointment
                        // start's month set earlier.
                        recInfo.DayNumber = recPattern.DayOfMonth;
                    }
                    else if (recPattern.RecurrenceType == rdoRecurrenceType.olRecursYearNth)
                    {
                        recInfo.Type = RecurrenceType.Yearly;

                        // Instance values outside 1 to 5 give WeekOfMonth.None, which the setters
                        // treat as a non-relative yearly pattern.
                        recInfo.WeekOfMonth = getWeekOfMonth(recPattern.Instance);

                        recInfo.WeekDays = getWeekDay(recPattern.DayOfWeekMask);

                        recInfo.Periodicity = recPattern.Interval;
                    }

                    // The DevExpress helper serializes the filled RecurrenceInfo; this text is
                    // what both SetRecurrencePatternFromXml overloads parse.
                    return new RecurrenceInfoXmlPersistenceHelper(recInfo).ToXml();
                }

                // Non-recurring appointments produce an empty string, which the setters treat as
                // nothing to apply.
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Convert Recurence Pattern from EWS Appoitment to XML
        /// </summary>
        /// <param name="appointment">Appointment</param>
        /// <returns>Recurrence Pattern in XML format</returns>
        public static string ConvertRecurrencePatternToXml(Microsoft.Exchange.WebServices.Data.Appointment appointment, Guid? recurrenceMasterId)
        {
            // An appointment without a Recurrence yields an empty string. Unlike the Outlook
            // overload, exceptions here are not caught, apart from the end-date case below.
            if (appointment.Recurrence != null)
            {
                Microsoft.Exchange.WebServices.Data.Recurrence recPattern = appointment.Recurrence;

                var start = appointment.Start;
                // If the appointment's start lies after the recurrence end, the pattern's own
                // StartDate is used instead. When EndDate is null the lifted comparison is false,
                // so the appointment start is kept.
                if (start > appointment.Recurrence.EndDate)
                {
                    start = appointment.Recurrence.StartDate;
                }
                RecurrenceInfo recInfo = new RecurrenceInfo(start);
                // DayNumber and Month still come from appointment.Start even when start was
                // replaced above; the monthly and yearly branches below overwrite them where their
                // pattern carries its own values.
                recInfo.DayNumber = appointment.Start.Day;
                recInfo.Month = appointment.Start.Month;
                recInfo.AllDay = appointment.IsAllDayEvent;

                // HasEnd false means an unbounded pattern; otherwise an occurrence count takes
                // precedence, and only when neither applies is the end date used.
                if (!recPattern.HasEnd)
                {
                    recInfo.Range = RecurrenceRange.NoEndDate;
                }
                else if (recPattern.NumberOfOccurrences.HasValue)
                {
                    recInfo.Range = RecurrenceRange.OccurrenceCount;

                    recInfo.OccurrenceCount = recPattern.NumberOfOccurrences.Value;
                }
                else
                {
                    recInfo.Range = RecurrenceRange.EndByDate;
                    try
                    {
                        // Only the date part of EndDate is kept. If EndDate is null, reading Value
                        // throws, and that error is rethrown as ArgumentOutOfRangeException with a
                        // message formatted from the recurrence start and end dates.
                        recInfo.End = recPattern.EndDate.Value.Date;
                    }
                    catch (Exception e)
                    {
                        throw new ArgumentOutOfRangeException(string.Format(Resources.ErrorSetRecurrence, appointment.Recurrence.StartDate, appointment.Recurrence.EndDate), e);
                    }
                }

                if (recPattern is Microsoft.Exchange.WebServices.Data.Recurrence.DailyPattern)
                {
                    recInfo.Type = RecurrenceType.Daily;
                    recInfo.WeekOfMonth = WeekOfMonth.None;
                    recInfo.WeekDays = WeekDays.EveryDay;
                    recInfo.Periodicity = ((Microsoft.Exchange.WebServices.Data.Recurrence.DailyPattern)recPattern).Interval;
                }
                else if (recPattern is Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern)
                {
                    recInfo.Type = RecurrenceType.Weekly;
                    recInfo.WeekOfMonth = WeekOfMonth.None;

                    // Starts from no days and ORs in one flag per listed day. The group values
                    // Day, Weekday and WeekendDay match no test here and add nothing, so such a
                    // list can leave weekDays at 0.
                    WeekDays weekDays = 0;

                    foreach (var dayOfTheWeek in ((Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern)recPattern).DaysOfTheWeek)
                    {
                        if (dayOfTheWeek == DayOfTheWeek.Friday)
                        {
                            weekDays |= WeekDays.Friday;
                        }
                        if (dayOfTheWeek == DayOfTheWeek.Monday)
                        {
                            weekDays |= WeekDays.Monday;
                        }
                        if (dayOfTheWeek == DayOfTheWeek.Saturday)
                        {
                            weekDays |= WeekDays.Saturday;
                        }
                        if (dayOfTheWeek == DayOfTheWeek.Sunday)
                        {
                            weekDays |= WeekDays.Sunday;
                        }
                        if (dayOfTheWeek == DayOfTheWeek.Thursday)
                        {
                            weekDays |= WeekDays.Thursday;
                        }
                        if (dayOfTheWeek == DayOfTheWeek.Tuesday)
                        {
                            weekDays |= WeekDays.Tuesday;
                        }
                        if (dayOfTheWeek == DayOfTheWeek.Wednesday)
                        {
                            weekDays |= WeekDays.Wednesday;
                        }
                    }

                    recInfo.WeekDays = weekDays;
                    recInfo.Periodicity = ((Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern)recPattern).Interval;
                }
                else if (recPattern is Microsoft.Exchange.WebServices.Data.Recurrence.MonthlyPattern)
                {
                    recInfo.Type = RecurrenceType.Monthly;
                    recInfo.WeekOfMonth = WeekOfMonth.None;
                    recInfo.WeekDays = WeekDays.EveryDay;
                    recInfo.Periodicity = ((Microsoft.Exchange.WebServices.Data.Recurrence.MonthlyPattern)recPattern).Interval;
                    // The pattern's DayOfMonth replaces the day taken from the appointment start.
                    recInfo.DayNumber = ((Microsoft.Exchange.WebServices.Data.Recurrence.MonthlyPattern)recPattern).DayOfMonth;
                }
                else if (recPattern is Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern)
                {
                    recInfo.Type = RecurrenceType.Monthly;

                    // The EWS index and day are translated with the helpers: for example Last and
                    // Friday become WeekOfMonth.Last and WeekDays.Friday, and a group day such as
                    // Weekday becomes WorkDays.
                    recInfo.WeekOfMonth = getWeekOfMonth(((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern)recPattern).DayOfTheWeekIndex);

                    recInfo.WeekDays = getWeekDay(((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern)recPattern).DayOfTheWeek);

                    recInfo.Periodicity = ((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern)recPattern).Interval;
                }
                else if (recPattern is Microsoft.Exchange.WebServices.Data.Recurrence.YearlyPattern)
                {
                    recInfo.Type = RecurrenceType.Yearly;
                    recInfo.WeekOfMonth = WeekOfMonth.None;
                    recInfo.WeekDays = WeekDays.EveryDay;
                    // Periodicity is fixed at 1 for yearly patterns, and Month and DayNumber are
                    // replaced with the pattern's own values.
                    recInfo.Periodicity = 1;
                    recInfo.Month = (int)((Microsoft.Exchange.WebServices.Data.Recurrence.YearlyPattern)recPattern).Month;
                    recInfo.DayNumber = ((Microsoft.Exchange.WebServices.Data.Recurrence.YearlyPattern)recPattern).DayOfMonth;
                }
                else if (recPattern is Microsoft.Exchange.WebServices.Data.Recurrence.RelativeYearlyPattern)
                {
                    recInfo.Type = RecurrenceType.Yearly;

                    recInfo.WeekOfMonth = getWeekOfMonth(((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeYearlyPattern)recPattern).DayOfTheWeekIndex);

                    recInfo.WeekDays = getWeekDay(((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeYearlyPattern)recPattern).DayOfTheWeek);

                    // As for the absolute yearly case, periodicity is fixed at 1 and the month
                    // comes from the pattern, replacing the one from the appointment start.
                    recInfo.Periodicity = 1;
                    recInfo.Month = (int)((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeYearlyPattern)recPattern).Month;

                }

                // The DevExpress serialization is done first; the optional Id rewrite below works
                // on the finished XML text.
                var xml = new RecurrenceInfoXmlPersistenceHelper(recInfo).ToXml();
                if (recurrenceMasterId != null)
                {
                    // The pattern matches a hyphenated 8-4-4-4-12 hexadecimal GUID that sits
                    // directly between Id=" and the closing quote, ignoring case; the lookarounds
                    // keep the quotes in place, and every such match is replaced with the master
                    // id's string form.
                    return Regex.Replace(xml, @"(?<=Id="")[0-9A-F]{8}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{12}(?="")", recurrenceMasterId.ToString(), RegexOptions.IgnoreCase);
                }
                else
                {
                    return xml;
                }
            }

            return string.Empty;
        }

        #endregion

        /// <summary>
        /// Set Recurrence Pattern from XML
        /// </summary>
        /// <param name="xml">Recurrence Pattern in XML format</param>
        /// <param name="item">EWS Item</param>
        public static void SetRecurrencePatternFromXml(string xml, Microsoft.Exchange.WebServices.Data.Item item)
        {
            // A null or empty string leaves the item unchanged. The cast on the next line requires
            // an EWS Appointment and throws otherwise, since this overload has no outer catch.
            if (!string.IsNullOrEmpty(xml))
            {
                Microsoft.Exchange.WebServices.Data.Appointment apt = (Microsoft.Exchange.WebServices.Data.Appointment)item;


                Microsoft.Exchange.WebServices.Data.Recurrence recPattern = null;
                // Reading Recurrence can throw, for example when the property was not loaded; the
                // exception is swallowed and recPattern stays null, so a new pattern object is
                // built below.
                try
                {
                    recPattern = apt.Recurrence;
                }
                catch (Exception) { }

                IRecurrenceInfo recInfo = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(xml);
                // A pattern counts as relative exactly when WeekOfMonth is not None; this decides
                // between the absolute and relative monthly or yearly EWS classes.
                bool isRelative = recInfo.WeekOfMonth != WeekOfMonth.None;

                DayOfTheWeek dayOfTheWeek;

                // Only a WeekDays value equal to a single day or to one of the three named groups
                // gets its own EWS day; any other combination, such as Monday | Wednesday, becomes
                // Day. This value is only used by the relative branches.
                switch (recInfo.WeekDays)
                {
                    case WeekDays.Sunday:
                        dayOfTheWeek = DayOfTheWeek.Sunday;
                        break;
                    case WeekDays.Monday:
                        dayOfTheWeek = DayOfTheWeek.Monday;
                        break;
                    case WeekDays.Tuesday:
                        dayOfTheWeek = DayOfTheWeek.Tuesday;
                        break;
                    case WeekDays.Wednesday:
                        dayOfTheWeek = DayOfTheWeek.Wednesday;
                        break;
                    case WeekDays.Thursday:
                        dayOfTheWeek = DayOfTheWeek.Thursday;
                        break;
                    case WeekDays.Friday:
                        dayOfTheWeek = DayOfTheWeek.Friday;
                        break;
                    case WeekDays.Saturday:
                        dayOfTheWeek = DayOfTheWeek.Saturday;
                        break;
                    case WeekDays.WeekendDays:
                        dayOfTheWeek = DayOfTheWeek.WeekendDay;
                        break;
                    case WeekDays.WorkDays:
                        dayOfTheWeek = DayOfTheWeek.Weekday;
                        break;
                    case WeekDays.EveryDay:
                        dayOfTheWeek = DayOfTheWeek.Day;
                        break;
                    default:
                        dayOfTheWeek = DayOfTheWeek.Day;
                        break;
                }

                // Each branch reuses the existing pattern object when it is already of the
                // required EWS class and creates a new one otherwise, then copies the DevExpress
                // fields onto it.
                switch (recInfo.Type)
                {
                    case RecurrenceType.Daily:
                        if (recInfo.WeekDays == WeekDays.WorkDays)
                        {
                            goto case RecurrenceType.Weekly; // Exchange's daily pattern has no days: every working day is Monday to Friday weekly
                        }
                        // A new DailyPattern is created when none was read or the existing one is
                        // of another class; only its interval is then copied from Periodicity.
                        if (recPattern == null || !(recPattern is Microsoft.Exchange.WebServices.Data.Recurrence.DailyPattern))
                        {
                            recPattern = new Microsoft.Exchange.WebServices.Data.Recurrence.DailyPattern();
                        }

                        ((Microsoft.Exchange.WebServices.Data.Recurrence.DailyPattern)recPattern).Interval = recInfo.Periodicity;
                        break;
                    case RecurrenceType.Monthly:
                        // Absolute monthly patterns take the day of month and interval; relative
                        // ones take the interval, the single day computed above, and the week
                        // index.
                        if (!isRelative)
                        {
                            if (recPattern == null || !(recPattern is Microsoft.Exchange.WebServices.Data.Recurrence.MonthlyPattern))
                            {
                                recPattern = new Microsoft.Exchange.WebServices.Data.Recurrence.MonthlyPattern();
                            }

                            ((Microsoft.Exchange.WebServices.Data.Recurrence.MonthlyPattern)recPattern).DayOfMonth = recInfo.DayNumber;
                            ((Microsoft.Exchange.WebServices.Data.Recurrence.MonthlyPattern)recPattern).Interval = recInfo.Periodicity;
                        }
                        else
                        {
                            if (recPattern == null || !(recPattern is Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern))
                            {
                                recPattern = new Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern();
                            }

                            ((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern)recPattern).Interval = recInfo.Periodicity;
                            ((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern)recPattern).DayOfTheWeek = dayOfTheWeek;

                            // WeekOfMonth cannot be None in this branch because isRelative is
                            // true, so one of the five cases always sets the index.
                            switch (recInfo.WeekOfMonth)
                            {
                                case WeekOfMonth.First:
                                    ((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern)recPattern).DayOfTheWeekIndex = DayOfTheWeekIndex.First;
                                    break;
                                case WeekOfMonth.Fourth:
                                    ((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern)recPattern).DayOfTheWeekIndex = DayOfTheWeekIndex.Fourth;
                                    break;
                                case WeekOfMonth.Last:
                                    ((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern)recPattern).DayOfTheWeekIndex = DayOfTheWeekIndex.Last;
                                    break;
                                case WeekOfMonth.Second:
                                    ((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern)recPattern).DayOfTheWeekIndex = DayOfTheWeekIndex.Second;
                                    break;
                                case WeekOfMonth.Third:
                                    ((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeMonthlyPattern)recPattern).DayOfTheWeekIndex = DayOfTheWeekIndex.Third;
                                    break;
                            }

                        }
                        break;
                    case RecurrenceType.Weekly:
                        if (recPattern == null || !(recPattern is Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern))
                        {
                            recPattern = new Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern();
                        }

                        ((Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern)recPattern).Interval = recInfo.Periodicity;
                        ((Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern)recPattern).DaysOfTheWeek.Clear();

                        if ((recInfo.WeekDays & WeekDays.Friday) == WeekDays.Friday)
                        {
                            ((Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern)recPattern).DaysOfTheWeek.Add(DayOfTheWeek.Friday);
                        }
                        if ((recInfo.WeekDays & WeekDays.Monday) == WeekDays.Monday)
                        {
                            ((Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern)recPattern).DaysOfTheWeek.Add(DayOfTheWeek.Monday);
                        }
                        if ((recInfo.WeekDays & WeekDays.Saturday) == WeekDays.Saturday)
                        {
                            ((Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern)recPattern).DaysOfTheWeek.Add(DayOfTheWeek.Saturday);
                        }
                        if ((recInfo.WeekDays & WeekDays.Sunday) == WeekDays.Sunday)
                        {
                            ((Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern)recPattern).DaysOfTheWeek.Add(DayOfTheWeek.Sunday);
                        }
                        if ((recInfo.WeekDays & WeekDays.Thursday) == WeekDays.Thursday)
                        {
                            ((Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern)recPattern).DaysOfTheWeek.Add(DayOfTheWeek.Thursday);
                        }
                        if ((recInfo.WeekDays & WeekDays.Tuesday) == WeekDays.Tuesday)
                        {
                            ((Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern)recPattern).DaysOfTheWeek.Add(DayOfTheWeek.Tuesday);
                        }
                        if ((recInfo.WeekDays & WeekDays.Wednesday) == WeekDays.Wednesday)
                        {
                            ((Microsoft.Exchange.WebServices.Data.Recurrence.WeeklyPattern)recPattern).DaysOfTheWeek.Add(DayOfTheWeek.Wednesday);
                        }
                        break;
                    case RecurrenceType.Yearly:
                        if (!isRelative)
                        {
                            // No interval is copied for yearly patterns; the day and month come
                            // straight from the DevExpress object, with the month cast to the EWS
                            // Month enum.
                            if (recPattern == null || !(recPattern is Microsoft.Exchange.WebServices.Data.Recurrence.YearlyPattern))
                            {
                                recPattern = new Microsoft.Exchange.WebServices.Data.Recurrence.YearlyPattern();
                            }

                            ((Microsoft.Exchange.WebServices.Data.Recurrence.YearlyPattern)recPattern).DayOfMonth = recInfo.DayNumber;
                            ((Microsoft.Exchange.WebServices.Data.Recurrence.YearlyPattern)recPattern).Month = (Microsoft.Exchange.WebServices.Data.Month)recInfo.Month;
                        }
                        else
                        {
                            if (recPattern == null || !(recPattern is Microsoft.Exchange.WebServices.Data.Recurrence.RelativeYearlyPattern))
                            {
                                recPattern = new Microsoft.Exchange.WebServices.Data.Recurrence.RelativeYearlyPattern();
                            }

                            ((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeYearlyPattern)recPattern).Month = (Microsoft.Exchange.WebServices.Data.Month)recInfo.Month;
                            ((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeYearlyPattern)recPattern).DayOfTheWeek = dayOfTheWeek;
                            ((Microsoft.Exchange.WebServices.Data.Recurrence.RelativeYearlyPattern)recPattern).DayOfTheWeekIndex = getDayOfWeekIndex(recInfo.WeekOfMonth);
                        }
                        break;
                }

                // The range is applied to whichever pattern object was chosen above. If the type
                // matched no case and the item had no readable pattern, recPattern is still null
                // here and these calls throw.
                switch (recInfo.Range)
                {
                    case RecurrenceRange.EndByDate:
                        // DevExpress End is copied as is; the outgoing EWS path kept only its date
                        // part.
                        recPattern.EndDate = recInfo.End;
                        break;
                    case RecurrenceRange.NoEndDate:
                        recPattern.NeverEnds();
                        break;
                    case RecurrenceRange.OccurrenceCount:
                        recPattern.NumberOfOccurrences = recInfo.OccurrenceCount;
                        break;
                }

                // The start date is set after the range; both come from the parsed XML.
                recPattern.StartDate = recInfo.Start;

                // The built or modified pattern is written back onto the appointment.
                apt.Recurrence = recPattern;
                apt.Start = ((Microsoft.Exchange.WebServices.Data.Appointment)item).Start;
            }
        }

        /// <summary>
        /// Set Recurrence Pattern from XML
        /// </summary>
        /// <param name="xml">Recurrence Pattern in XML format</param>
        /// <param name="rdoAppointment">Appointment</param>
        public static void SetRecurrencePatternFromXml(string xml, ref RDOMail rdoAppointment)
        {
            // The whole body is wrapped in a catch that swallows every exception, so a failed
            // conversion leaves whatever changes were already made to the Outlook pattern.
            try
            {
                if (!string.IsNullOrEmpty(xml))
                {
                    RDOAppointmentItem apt = (RDOAppointmentItem)rdoAppointment;
                    // The Outlook pattern object is fetched before the XML is parsed, and its
                    // Duration is set from the item's end minus start in minutes: an item from
                    // 10:00 to 11:30 gives 90.
                    RDORecurrencePattern recPattern = apt.GetRecurrencePattern();
                    recPattern.Duration = (int)apt.End.Subtract(apt.Start).TotalMinutes;

                    IRecurrenceInfo recInfo = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(xml);
                    // A RecurrenceInfo whose Start is DateTime.MinValue is treated as empty and
                    // nothing further is applied; the Duration assignment above has already
                    // happened by then.
                    if (recInfo.Start == DateTime.MinValue)
                    {
                        return;
                    }
                    bool isRelative = recInfo.WeekOfMonth != WeekOfMonth.None;

                    // Builds the single Redemption mask used by the relative patterns: one day
                    // maps to its flag, and the groups map to 65, 62 and 127. getWeekDay(int)
                    // reads 65 and 62 back as WeekendDays and WorkDays and 127 as EveryDay through
                    // its default, so these values round-trip.
                    int dayOfTheWeek;
                    switch (recInfo.WeekDays)
                    {
                        case WeekDays.Friday:
                            dayOfTheWeek = (int)rdoDaysOfWeek.olFriday;
                            break;
                        case WeekDays.Monday:
                            dayOfTheWeek = (int)rdoDaysOfWeek.olMonday;
                            break;
                        case WeekDays.Saturday:
                            dayOfTheWeek = (int)rdoDaysOfWeek.olSaturday;
                            break;
                        case WeekDays.Sunday:
                            dayOfTheWeek = (int)rdoDaysOfWeek.olSunday;
                            break;
                        case WeekDays.Thursday:
                            dayOfTheWeek = (int)rdoDaysOfWeek.olThursday;
                            break;
                        case WeekDays.Tuesday:
                            dayOfTheWeek = (int)rdoDaysOfWeek.olTuesday;
                            break;
                        case WeekDays.Wednesday:
                            dayOfTheWeek = (int)rdoDaysOfWeek.olWednesday;
                            break;
                        case WeekDays.WeekendDays:
                            dayOfTheWeek = 65;
                            break;
                        case WeekDays.WorkDays:
                            dayOfTheWeek = 62;
                            break;
                        case WeekDays.EveryDay:
                            dayOfTheWeek = 127;
                            break;
                        default:
                            dayOfTheWeek = 127;
                            break;
                    }

                    switch (recInfo.Type)
                    {
                        case RecurrenceType.Daily:
                            recPattern.RecurrenceType = rdoRecurrenceType.olRecursDaily;
                            recPattern.Interval = recInfo.Periodicity;
                            // Only WorkDays writes a mask for daily patterns, matching the read
                            // side, which maps mask 62 to WorkDays and any other daily mask to
                            // EveryDay.
                            if (recInfo.WeekDays == WeekDays.WorkDays)
                            {
                                recPattern.DayOfWeekMask = 62;
                            }
                            break;
                        case RecurrenceType.Monthly:
                            if (!isRelative)
                            {
                                recPattern.RecurrenceType = rdoRecurrenceType.olRecursMonthly;
                                recPattern.DayOfMonth = recInfo.DayNumber;
                                recPattern.Interval = recInfo.Periodicity;
                            }
                            else
                            {
                                recPattern.RecurrenceType = rdoRecurrenceType.olRecursMonthNth;
                                recPattern.Interval = recInfo.Periodicity;

                                recPattern.DayOfWeekMask = dayOfTheWeek;
                                // WeekOfMonth cannot be None in this branch because isRelative is
                                // true; Last is written as instance 5, the value
                                // getWeekOfMonth(int) maps back to Last.
                                switch (recInfo.WeekOfMonth)
                                {
                                    case WeekOfMonth.First:
                                        recPattern.Instance = 1;
                                        break;
                                    case WeekOfMonth.Fourth:
                                        recPattern.Instance = 4;
                                        break;
                                    case WeekOfMonth.Last:
                                        recPattern.Instance = 5;
                                        break;
                                    case WeekOfMonth.Second:
                                        recPattern.Instance = 2;
                                        break;
                                    case WeekOfMonth.Third:
                                        recPattern.Instance = 3;
                                        break;
                                }
                            }
                            break;
                        case RecurrenceType.Weekly:
                            recPattern.RecurrenceType = rdoRecurrenceType.olRecursWeekly;
                            recPattern.Interval = recInfo.Periodicity;

                            // Each DevExpress day flag present adds the matching Redemption flag;
                            // a WorkDays value sets Monday to Friday here, not the literal 62.
                            rdoDaysOfWeek rdoDayOfWeek = 0;
                            if ((recInfo.WeekDays & WeekDays.Friday) == WeekDays.Friday)
                            {
                                rdoDayOfWeek |= rdoDaysOfWeek.olFriday;
                            }
                            if ((recInfo.WeekDays & WeekDays.Monday) == WeekDays.Monday)
                            {
                                rdoDayOfWeek |= rdoDaysOfWeek.olMonday;
                            }
                            if ((recInfo.WeekDays & WeekDays.Saturday) == WeekDays.Saturday)
                            {
                                rdoDayOfWeek |= rdoDaysOfWeek.olSaturday;
                            }
                            if ((recInfo.WeekDays & WeekDays.Sunday) == WeekDays.Sunday)
                            {
                                rdoDayOfWeek |= rdoDaysOfWeek.olSunday;
                            }
                            if ((recInfo.WeekDays & WeekDays.Thursday) == WeekDays.Thursday)
                            {
                                rdoDayOfWeek |= rdoDaysOfWeek.olThursday;
                            }
                            if ((recInfo.WeekDays & WeekDays.Tuesday) == WeekDays.Tuesday)
                            {
                                rdoDayOfWeek |= rdoDaysOfWeek.olTuesday;
                            }
                            if ((recInfo.WeekDays & WeekDays.Wednesday) == WeekDays.Wednesday)
                            {
                                rdoDayOfWeek |= rdoDaysOfWeek.olWednesday;
                            }

                            recPattern.DayOfWeekMask = (int)rdoDayOfWeek;
                            break;
                        case RecurrenceType.Yearly:
                            if (!isRelative)
                            {
                                // An absolute yearly pattern takes its day and month from the XML;
                                // Periodicity is not copied to Interval for either yearly kind.
                                recPattern.RecurrenceType = rdoRecurrenceType.olRecursYearly;

                                recPattern.DayOfMonth = recInfo.DayNumber;
                                recPattern.MonthOfYear = recInfo.Month;
                            }
                            else
                            {
                                recPattern.RecurrenceType = rdoRecurrenceType.olRecursYearNth;

                                recPattern.MonthOfYear = recInfo.Month;

                                recPattern.DayOfWeekMask = dayOfTheWeek;
                                // getInstance gives 1 to 4 for First to Fourth and 5 for Last.
                                recPattern.Instance = getInstance(recInfo.WeekOfMonth);
                            }
                            break;
                    }

                    // End-by-date, no end, and end-after-occurrences each set PatternEndKind first
                    // and then the value that end kind uses.
                    switch (recInfo.Range)
                    {
                        case RecurrenceRange.EndByDate:
                            recPattern.PatternEndKind = rdoRecurrenceEndKind.rekEndByDate;
                            recPattern.PatternEndDate = recInfo.End;
                            break;
                        case RecurrenceRange.NoEndDate:
                            recPattern.PatternEndKind = rdoRecurrenceEndKind.rekNoEndDate;
                            break;
                        case RecurrenceRange.OccurrenceCount:
                            recPattern.PatternEndKind = rdoRecurrenceEndKind.rekEndAfterOccurrences;
                            recPattern.Occurrences = recInfo.OccurrenceCount;
                            break;
                    }

                    // The start date is applied last, after type, days and range have been set.
                    recPattern.PatternStartDate = recInfo.Start;
                }
            }
            catch (Exception) { }
        }


    }
}
