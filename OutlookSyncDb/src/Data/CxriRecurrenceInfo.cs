/*
 * Converts the recurrence pattern of an Exchange Web Services appointment into a flat record of
 * nullable integers, and writes such a record back onto an appointment. GetCxriRecurrenceInfo
 * reads the appointment's Recurrence and branches on its runtime pattern type. It fills Recurrence
 * (0 daily to 3 yearly), DayType, DayNumber, Periodicity, the OccurDays bit string, the start and
 * end dates, and a count where -1 means no end and 0 means the series ends by date.
 * SetRecurrencePattern reverses that mapping, reusing the appointment's existing pattern object
 * when its type already fits. Both methods share these conventions, so a value shifted by one on
 * read is shifted back on write.
 */
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Linq;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Datenstruktur für EWS-Serientermine
    /// </summary>
    public class CxriRecurrenceInfo
    {
        /// <summary>
        /// Anzahl Wiederholungen
        /// Wert -1: endlos -> dort muss der Termin überschrieben werden
        /// </summary>
        public int? Count { get; set; }
        /// <summary>
        /// Serientermin auf Tag des Termins: 1=Ersten, 2=Zweiten, 3=Dritten, 4=Vierten, 5=Letzte.
        /// </summary>
        public int? DayNumber { get; set; }
        /// <summary>
        /// Art des Serientermins: 0 = bestimmter Tag, 1 = Wochentag(e),  2 = Wochenendtag(e) (nur Monat und Jahr)
        /// </summary>
        public int? DayType { get; set; }
        /// <summary>
        /// Wochentage, an welchen Termine liegen - als auf Bits verteiltes Int-Bytefeld.
        /// 1 = So
        /// 2 = Mo
        /// 4 = Di
        /// 8 = Mi
        /// 16 = Do
        /// 32 = Fr
        /// 64 = Sa
        /// 127 = alle 7 Tage
        /// </summary>
        public string OccurDays { get; set; }
        /// <summary>
        /// Periodizität
        /// </summary>
        public int? Periodicity { get; set; }
        /// <summary>
        /// Typ des Serientermins
        /// 0 = Täglich
        /// 1 = Wöchentlich
        /// 2 = monatlich
        /// 3 = jährlich
        /// </summary>
        public int Recurrence { get; set; }
        /// <summary>
        /// Startdatum
        /// </summary>
        public DateTime? Start { get; set; }
        /// <summary>
        /// Enddatum
        /// </summary>
        public DateTime? Finish { get; set; }
        /// <summary>
        /// Ist Wiederholungstermin
        /// </summary>
        public bool IsRecurrence { get; set; }
        /// <summary>
        /// Änderungsmarker: [leer] unverändert, 'I' neu, 'U' geändert, 'D' gelöscht
        /// </summary>
        public string Flag { get; set; }
        /// <summary>
        /// Wochentage als Integerzahl
        /// </summary>
        public int OccurDaysInt
        {
            // Parses the stored decimal string of day bits, so "42" gives 42 (0x20|0x08|0x02:
            // Friday, Wednesday, Monday); null or empty gives 0, and a non-numeric string makes
            // Convert.ToInt32 throw a FormatException.
            get
            {
                if (string.IsNullOrEmpty(this.OccurDays))
                    return 0;

                return Convert.ToInt32(this.OccurDays);
            }
        }

        /// <summary>
        /// Lists every pattern field except Flag; SetRecurrencePattern puts this text into its
        /// error message.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Count: {0}, DayNumber: {1}, DayType: {2}, OccurDays: {3}, Periodicity: {4}, Recurrence: {5}, Start: {6}, Finish: {7}, IsRecurrence: {8}",
                Count, DayNumber, DayType, OccurDays, Periodicity, Recurrence, Start, Finish, IsRecurrence);
        }

        /// <summary>
        /// Serientermininformationen anhand EWS-Daten lesen
        /// </summary>
        /// <param name="appointment">EWS-Termin</param>
        /// <returns>Serientermininformationen</returns>
        public static CxriRecurrenceInfo GetCxriRecurrenceInfo(Appointment appointment)
        {
            // The result is created before the try, so a non-recurring appointment yields an
            // object with IsRecurrence false and all nullable fields null.
            CxriRecurrenceInfo result = new CxriRecurrenceInfo();
            // Any exception while reading is swallowed, and the caller gets whatever fields had
            // been filled up to that point.
            try
            {
                Recurrence recurrence = appointment.Recurrence;
                if (recurrence != null)
                {
                    result.IsRecurrence = true;
                    // Every recurring appointment read here is marked "+", whatever its pattern
                    // type.
                    result.Flag = "+";

                    // The checks are separate ifs rather than else-ifs, so each branch runs
                    // whenever the runtime pattern type matches.
                    if (recurrence is Recurrence.DailyPattern dailyPattern)
                    {
                        result.Periodicity = dailyPattern.Interval;
                        result.Recurrence = 0;
                    }
                    // A weekly pattern whose days are exactly Monday to Friday, or which holds the
                    // Weekday entry, is stored as daily with DayType 2 rather than as weekly.
                    if (recurrence is Recurrence.WeeklyPattern weeklyPattern)
                    {
                        int weekdays = 0;
                        foreach (DayOfTheWeek day in weeklyPattern.DaysOfTheWeek)
                        {
                            // This counts Monday through Friday by range comparison, which relies
                            // on those five being contiguous in the enum. Any other day stops the
                            // count: Weekday sets it to 5, and a weekend or other entry sets -1.
                            // For example, Mon, Tue, Wed, Thu, Fri gives 5, while Mon followed by
                            // Sat gives -1.
                            if ((day >= DayOfTheWeek.Monday) && (day <= DayOfTheWeek.Friday))
                                weekdays++;
                            else
                                if (day == DayOfTheWeek.Weekday)
                            {
                                weekdays = 5;
                                break;
                            }
                            else
                            {
                                weekdays = -1;
                                break;
                            }
                        }
                        // In this branch OccurDays stays null; the write side rebuilds the days
                        // from DayType 2 alone.
                        if (weeklyPattern.DaysOfTheWeek.Contains(DayOfTheWeek.Weekday) || (weekdays == 5))
                        {
                            result.Recurrence = 0;
                            result.DayType = 2;
                        }
                        else
                        {
                            // Builds the bit field described on OccurDays, one bit per day, with
                            // Sunday as 0x01 and Saturday as 0x40. Example: Monday plus Thursday
                            // gives 0x02|0x10 = 18, which is stored as "18".
                            result.Recurrence = 1;
                            int days = 0;
                            if (weeklyPattern.DaysOfTheWeek.Contains(DayOfTheWeek.Sunday))
                                days |= 0x001;
                            if (weeklyPattern.DaysOfTheWeek.Contains(DayOfTheWeek.Monday))
                                days |= 0x002;
                            if (weeklyPattern.DaysOfTheWeek.Contains(DayOfTheWeek.Tuesday))
                                days |= 0x004;
                            if (weeklyPattern.DaysOfTheWeek.Contains(DayOfTheWeek.Wednesday))
                                days |= 0x008;
                            if (weeklyPattern.DaysOfTheWeek.Contains(DayOfTheWeek.Thursday))
                                days |= 0x010;
                            if (weeklyPattern.DaysOfTheWeek.Contains(DayOfTheWeek.Friday))
                                days |= 0x020;
                            if (weeklyPattern.DaysOfTheWeek.Contains(DayOfTheWeek.Saturday))
                                days |= 0x040;
                            // The collective entries are OR-ed in as well, so they add their bit
                            // groups to whatever single days were already set.
                            if (weeklyPattern.DaysOfTheWeek.Contains(DayOfTheWeek.Weekday))
                                days |= 0x3F;
                            if (weeklyPattern.DaysOfTheWeek.Contains(DayOfTheWeek.Day))
                                days |= 0x7F;
                            if (weeklyPattern.DaysOfTheWeek.Contains(DayOfTheWeek.WeekendDay))
                                days |= 0x01 | 0x40;
                            // The bit field is stored as a decimal string, which OccurDaysInt
                            // parses back.
                            result.OccurDays = string.Format("{0}", days);
                        }
                        // This runs for both weekly branches, so a weekday series also keeps its
                        // week interval.
                        result.Periodicity = weeklyPattern.Interval;
                    }
                    if (recurrence is Recurrence.MonthlyPattern monthlyPattern)
                    {
                        result.DayType = 0;
                        result.Recurrence = 2;
                        result.Periodicity = monthlyPattern.Interval;
                        // For day-of-month patterns, DayNumber holds the calendar day (for example
                        // 15) rather than the 1 to 5 ordinal used by the relative patterns.
                        result.DayNumber = monthlyPattern.DayOfMonth;
                    }
                    if (recurrence is Recurrence.RelativeMonthlyPattern relativeMonthlyPattern)
                    {
                        result.DayType = 1;
                        result.Recurrence = 2;
                        result.Periodicity = relativeMonthlyPattern.Interval;
                        // The weekday enum value is stored plus one, so enum value 3 becomes "3"+1
                        // = "4"; SetRecurrencePattern subtracts one again through OccurDaysInt.
                        result.OccurDays = string.Format("{0}", (int)relativeMonthlyPattern.DayOfTheWeek + 1);
                        // The week index enum value is also stored plus one; the write side maps
                        // it back with a switch for monthly patterns and by subtracting one for
                        // yearly ones.
                        result.DayNumber = (int)relativeMonthlyPattern.DayOfTheWeekIndex + 1;
                    }
                    if (recurrence is Recurrence.YearlyPattern yearlyPattern)
                    {
                        result.DayType = 0;
                        result.Recurrence = 3;
                        result.DayNumber = yearlyPattern.DayOfMonth;
                        // Yearly patterns have no interval here, so Periodicity carries the
                        // month's enum value, and the write side casts it back to Month.
                        result.Periodicity = (int)yearlyPattern.Month;
                    }
                    if (recurrence is Recurrence.RelativeYearlyPattern relativeYearlyPattern)
                    {
                        result.DayType = 1;
                        result.Recurrence = 3;
                        result.Periodicity = (int)relativeYearlyPattern.Month;
                        result.OccurDays = string.Format("{0}", (int)relativeYearlyPattern.DayOfTheWeek + 1);
                        result.DayNumber = (int)relativeYearlyPattern.DayOfTheWeekIndex + 1;
                    }

                    // A series with no end date gets 1899-12-29 as a placeholder Finish, so Finish
                    // is never null for a recurring item.
                    result.Finish = recurrence.EndDate ?? new DateTime(1899, 12, 29);
                    // Count encodes how the series ends: -1 means it never ends, a positive number
                    // is the occurrence count, and 0 means it ends on Finish, which
                    // SetRecurrencePattern reads as the EndDate.
                    if (!recurrence.HasEnd)
                        result.Count = -1;
                    else
                        if (recurrence.NumberOfOccurrences != null)
                        result.Count = recurrence.NumberOfOccurrences.Value;
                    else
                        result.Count = 0;
                    result.Start = recurrence.StartDate;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Bestimmungsmuster für Serientermin in einen Termin schreiben
        /// </summary>
        /// <param name="cxriRecurrence">Serientermininformationen</param>
        /// <param name="appointment">EWS-Termin</param>
        public static void SetRecurrencePattern(CxriRecurrenceInfo cxriRecurrence, ref Appointment appointment)
        {
            // The appointment is passed by ref, and the chosen pattern is assigned to its
            // Recurrence property at the end.
            Recurrence recurrence = null;
            try
            {
                // Null or non-recurring info returns at once and leaves the appointment's
                // recurrence as it was.
                if ((cxriRecurrence == null) || !cxriRecurrence.IsRecurrence) return;

                // Reading Recurrence can throw, for example when the property was not loaded. In
                // that case recurrence stays null and a new pattern object is created below.
                try
                {
                    recurrence = appointment.Recurrence;
                }
                catch (Exception)
                {
                }

                // Each case keeps the existing pattern object when it already has the needed type,
                // so its other settings survive, and otherwise replaces it with a fresh one.
                switch (cxriRecurrence.Recurrence)
                {
                    case 0: // Täglich
                        // DayType 2 is the weekday case produced by GetCxriRecurrenceInfo, and it
                        // is written back as a weekly pattern on Weekday. Here a missing
                        // Periodicity defaults to 1, while the other cases call .Value and throw
                        // when it is null.
                        if (cxriRecurrence.DayType == 2)
                        {
                            if ((recurrence == null) || !(recurrence is Recurrence.WeeklyPattern))
                                recurrence = new Recurrence.WeeklyPattern();
                            ((Recurrence.WeeklyPattern)recurrence).Interval = cxriRecurrence.Periodicity ?? 1;
                            ((Recurrence.WeeklyPattern)recurrence).DaysOfTheWeek.Clear();
                            ((Recurrence.WeeklyPattern)recurrence).DaysOfTheWeek.Add(DayOfTheWeek.Weekday);
                        }
                        else
                        {
                            if ((recurrence == null) || !(recurrence is Recurrence.DailyPattern))
                                recurrence = new Recurrence.DailyPattern();
                            ((Recurrence.DailyPattern)recurrence).Interval = cxriRecurrence.Periodicity.Value;
                        }
                        break;
                    case 1: // Wöchentlich
                        // Daysofweek
                        if ((recurrence == null) || !(recurrence is Recurrence.WeeklyPattern))
                            recurrence = new Recurrence.WeeklyPattern();
                        ((Recurrence.WeeklyPattern)recurrence).Interval = cxriRecurrence.Periodicity.Value;
                        ((Recurrence.WeeklyPattern)recurrence).DaysOfTheWeek.Clear();
                        // Each bit of OccurDaysInt adds its day after the list was cleared, using
                        // the same layout as in GetCxriRecurrenceInfo. For example, 42 adds
                        // Friday, Monday and Wednesday, and 0 adds no days.
                        if ((cxriRecurrence.OccurDaysInt & 0x20) == (0x20))
                            ((Recurrence.WeeklyPattern)recurrence).DaysOfTheWeek.Add(DayOfTheWeek.Friday);
                        if ((cxriRecurrence.OccurDaysInt & 0x02) == (0x02))
                            ((Recurrence.WeeklyPattern)recurrence).DaysOfTheWeek.Add(DayOfTheWeek.Monday);
                        if ((cxriRecurrence.OccurDaysInt & 0x40) == (0x40))
                            ((Recurrence.WeeklyPattern)recurrence).DaysOfTheWeek.Add(DayOfTheWeek.Saturday);
                        if ((cxriRecurrence.OccurDaysInt & 0x01) == (0x01))
                            ((Recurrence.WeeklyPattern)recurrence).DaysOfTheWeek.Add(DayOfTheWeek.Sunday);
                        if ((cxriRecurrence.OccurDaysInt & 0x10) == (0x10))
                            ((Recurrence.WeeklyPattern)recurrence).DaysOfTheWeek.Add(DayOfTheWeek.Thursday);
                        if ((cxriRecurrence.OccurDaysInt & 0x04) == (0x04))
                            ((Recurrence.WeeklyPattern)recurrence).DaysOfTheWeek.Add(DayOfTheWeek.Tuesday);
                        if ((cxriRecurrence.OccurDaysInt & 0x08) == (0x08))
                            ((Recurrence.WeeklyPattern)recurrence).DaysOfTheWeek.Add(DayOfTheWeek.Wednesday);
                        break;
                    case 2: // jeden Monat
                        if (cxriRecurrence.DayType == 0)
                        {
                            if ((recurrence == null) || !(recurrence is Recurrence.MonthlyPattern))
                                recurrence = new Recurrence.MonthlyPattern();
                            ((Recurrence.MonthlyPattern)recurrence).DayOfMonth = cxriRecurrence.DayNumber.Value;
                            ((Recurrence.MonthlyPattern)recurrence).Interval = cxriRecurrence.Periodicity.Value;
                        }
                        else
                        {
                            if ((recurrence == null) || !(recurrence is Recurrence.RelativeMonthlyPattern))
                                recurrence = new Recurrence.RelativeMonthlyPattern();
                            ((Recurrence.RelativeMonthlyPattern)recurrence).Interval = cxriRecurrence.Periodicity.Value;
                            ((Recurrence.RelativeMonthlyPattern)recurrence).DayOfTheWeek = (DayOfTheWeek)(cxriRecurrence.OccurDaysInt - 1);
                            // A null DayNumber, or a value outside 1 to 5, leaves the index the
                            // pattern object already had.
                            if (cxriRecurrence.DayNumber != null)
                            {
                                switch (cxriRecurrence.DayNumber.Value)
                                {
                                    case 1:
                                        ((Recurrence.RelativeMonthlyPattern)recurrence).DayOfTheWeekIndex = DayOfTheWeekIndex.First;
                                        break;
                                    case 2:
                                        ((Recurrence.RelativeMonthlyPattern)recurrence).DayOfTheWeekIndex = DayOfTheWeekIndex.Second;
                                        break;
                                    case 3:
                                        ((Recurrence.RelativeMonthlyPattern)recurrence).DayOfTheWeekIndex = DayOfTheWeekIndex.Third;
                                        break;
                                    case 4:
                                        ((Recurrence.RelativeMonthlyPattern)recurrence).DayOfTheWeekIndex = DayOfTheWeekIndex.Fourth;
                                        break;
                                    case 5:
                                        ((Recurrence.RelativeMonthlyPattern)recurrence).DayOfTheWeekIndex = DayOfTheWeekIndex.Last;
                                        break;
                                }
                            }
                        }
                        break;
                    case 3: // Jedes Jahr
                        if (cxriRecurrence.DayType == 0)
                        {
                            if ((recurrence == null) || !(recurrence is Recurrence.YearlyPattern))
                                recurrence = new Recurrence.YearlyPattern();
                            ((Recurrence.YearlyPattern)recurrence).DayOfMonth = cxriRecurrence.DayNumber.Value;
                            ((Recurrence.YearlyPattern)recurrence).Month = (Month)cxriRecurrence.Periodicity.Value;
                        }
                        else
                        {
                            if ((recurrence == null) || !(recurrence is Recurrence.RelativeYearlyPattern))
                                recurrence = new Recurrence.RelativeYearlyPattern();
                            ((Recurrence.RelativeYearlyPattern)recurrence).Month = (Month)cxriRecurrence.Periodicity.Value;
                            ((Recurrence.RelativeYearlyPattern)recurrence).DayOfTheWeek = (DayOfTheWeek)(cxriRecurrence.OccurDaysInt - 1);
                            ((Recurrence.RelativeYearlyPattern)recurrence).DayOfTheWeekIndex = (DayOfTheWeekIndex)(cxriRecurrence.DayNumber - 1).Value;
                        }
                        break;
                }
                // Count 0 needs Finish to be set. A null Count matches neither test, so
                // NumberOfOccurrences is assigned null.
                if (cxriRecurrence.Count == 0)
                {
                    recurrence.EndDate = cxriRecurrence.Finish.Value;
                }
                else
                {
                    if (cxriRecurrence.Count == -1)
                        recurrence.NeverEnds();
                    else
                        recurrence.NumberOfOccurrences = cxriRecurrence.Count;
                }
                // Start is optional; without it the pattern keeps its current StartDate.
                if (cxriRecurrence.Start != null)
                {
                    recurrence.StartDate = cxriRecurrence.Start.Value;
                }
                // Assigning the pattern also covers the reused object, so a newly created pattern
                // replaces the old one on the appointment.
                appointment.Recurrence = recurrence;
            }
            catch (Exception ex)
            {
                // Every failure in this method, including a null .Value or a null pattern when
                // Recurrence is outside 0 to 3, is rethrown with the record's ToString text, and
                // the original exception is kept as the inner exception.
                throw new Exception(string.Format("Fehler bei Serientermin! Daten = {0}", cxriRecurrence), ex);
            }
        }
    }
}
