/*
 * Checks RRuleConvert and CxriRecurrenceInfo against EWS Appointment objects built in memory on a
 * bare ExchangeService. The round-trip test requires the RRULE text to come back character for
 * character, which pins the order of the parts in the generated rule. The other tests check that a
 * second pattern written over a first replaces it, and list the occurrences GetAppointments makes
 * from a start time and a rule.
 */
using System;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Data;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The recurrence conversion that the sync of calendar items rests on: RRULE text to an Exchange series and back,
    /// and the occurrences of a rule.
    /// </summary>
    public class RecurrenceTests
    {
        [Fact]
        public void EachPatternConvertsToAnExchangeSeriesAndBackUnchanged()
        {
            // One rule per pattern kind: daily; weekly on set days; monthly on a day number;
            // monthly on a relative weekday (-1FR, the last Friday); yearly on a date; yearly on a
            // relative weekday (2SU, the second Sunday).
            var rules = new[]
            {
                "FREQ=DAILY;INTERVAL=2;COUNT=10",
                "FREQ=WEEKLY;BYDAY=MO,WE;COUNT=15",
                "FREQ=MONTHLY;BYMONTHDAY=15",
                "FREQ=MONTHLY;INTERVAL=2;BYDAY=-1FR;COUNT=6",
                "FREQ=YEARLY;BYMONTHDAY=4;BYMONTH=7",
                "FREQ=YEARLY;BYDAY=2SU;BYMONTH=3;COUNT=3",
            };
            foreach (var rule in rules)
            {
                // Every rule starts on 4 July 2024, which also fits the yearly rule
                // BYMONTHDAY=4;BYMONTH=7.
                var appointment = new Appointment(new ExchangeService()) { Start = new DateTime(2024, 7, 4, 9, 0, 0), End = new DateTime(2024, 7, 4, 10, 0, 0) };
                RRuleConvert.SetRecurrencePatternFromRRule(rule, appointment);
                // Exact string equality, so the generated rule must keep the same parts in the
                // same order.
                Assert.Equal(rule, RRuleConvert.ConvertRecurrencePatternToRRule(appointment));
            }
        }

        [Fact]
        public void ASeriesWrittenOverAnotherTakesOnlyItsOwnValues()
        {
            var appointment = new Appointment(new ExchangeService()) { Start = new DateTime(2024, 7, 4, 9, 0, 0), End = new DateTime(2024, 7, 4, 10, 0, 0) };
            RRuleConvert.SetRecurrencePatternFromRRule("FREQ=WEEKLY;BYDAY=MO,WE;COUNT=15", appointment);
            // Written over the first pattern on the same appointment; the expected result holds
            // only TU, so the first pattern's MO and WE must not remain.
            RRuleConvert.SetRecurrencePatternFromRRule("FREQ=WEEKLY;BYDAY=TU;COUNT=15", appointment);
            Assert.Equal("FREQ=WEEKLY;BYDAY=TU;COUNT=15", RRuleConvert.ConvertRecurrencePatternToRRule(appointment));

            // a monthly series on a fixed day with an end date, through the fields of the Cxri calendar
            var source = new Appointment(new ExchangeService()) { Start = new DateTime(2024, 7, 15, 9, 0, 0), End = new DateTime(2024, 7, 15, 10, 0, 0) };
            source.Recurrence = new Recurrence.MonthlyPattern { StartDate = new DateTime(2024, 7, 15), Interval = 1, DayOfMonth = 15, EndDate = new DateTime(2024, 12, 31) };
            Appointment target = new Appointment(new ExchangeService()) { Start = source.Start, End = source.End };
            // GetCxriRecurrenceInfo reads the source's pattern, and SetRecurrencePattern writes it
            // to target, which is passed by ref.
            CxriRecurrenceInfo.SetRecurrencePattern(CxriRecurrenceInfo.GetCxriRecurrenceInfo(source), ref target);
            var monthly = Assert.IsType<Recurrence.MonthlyPattern>(target.Recurrence);
            Assert.Equal((15, new DateTime(2024, 12, 31)), (monthly.DayOfMonth, monthly.EndDate));
        }

        [Fact]
        public void OccurrencesOfWeeklyAndMonthlyRulesWithAnEnd()
        {
            // A start on Tuesday 2 January 2024 with TU,TH and COUNT=4 gives 2, 4, 9 and 11
            // January, each at the start time of 10:00.
            var weekly = RRuleConvert.GetAppointments(new DateTime(2024, 1, 2, 10, 0, 0), "FREQ=WEEKLY;BYDAY=TU,TH;COUNT=4");
            Assert.Equal(new[] { new DateTime(2024, 1, 2, 10, 0, 0), new DateTime(2024, 1, 4, 10, 0, 0), new DateTime(2024, 1, 9, 10, 0, 0), new DateTime(2024, 1, 11, 10, 0, 0) },
                Enumerable.Range(0, weekly.Count).Select(i => weekly[i].Start));

            // UNTIL at 23:59:59 on 15 April still takes in that day's 08:00 occurrence, so the
            // months are January through April.
            var monthly = RRuleConvert.GetAppointments(new DateTime(2024, 1, 15, 8, 0, 0), "FREQ=MONTHLY;BYMONTHDAY=15;UNTIL=20240415T235959");
            Assert.Equal(new[] { 1, 2, 3, 4 }, Enumerable.Range(0, monthly.Count).Select(i => monthly[i].Start.Month));
            Assert.All(Enumerable.Range(0, monthly.Count), i => Assert.Equal(15, monthly[i].Start.Day));
        }
    }
}
