/*
 * Checks the value conversions of the sync. It turns each of eight DevExpress recurrence patterns
 * into XML, then writes that XML into an appointment in an RDO test store and into an EWS
 * appointment. Each result is read back and compared against the original as a one-line text from
 * describe. It then checks that the RTF transformer and RichEditConverter turn formatted bodies
 * into one fixed plain text, and that this text survives the way back. The "Program state"
 * collection makes xUnit run these tests one after another with the other classes in that
 * collection, not in parallel.
 */
using System;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Data;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeAnalysis;
using Redemption;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The value conversions of the sync: a database's DevExpress recurrence XML written into an Outlook series and
    /// read back, and RTF/HTML bodies turned into the plain text that goes into the database.
    /// </summary>
    [Collection("Program state")]
    public class ConversionTests
    {
        private static readonly DateTime start = new DateTime(2024, 7, 4, 9, 0, 0); // a Thursday

        /// <summary>
        /// Every pattern starts at start. Only the field its range needs is set: 6 occurrences for
        /// OccurrenceCount, or an end of 30 Aug 2025 for EndByDate. For example, pattern(Weekly, 2,
        /// Monday | Thursday, None, EndByDate) means every second week on Monday and Thursday until
        /// that date.
        /// </summary>
        private static RecurrenceInfo pattern(RecurrenceType type, int periodicity, WeekDays weekDays, WeekOfMonth weekOfMonth, RecurrenceRange range)
        {
            var info = new RecurrenceInfo(start) { Type = type, Periodicity = periodicity, WeekDays = weekDays, WeekOfMonth = weekOfMonth, Range = range };
            if (range == RecurrenceRange.OccurrenceCount)
                info.OccurrenceCount = 6;
            if (range == RecurrenceRange.EndByDate)
                info.End = new DateTime(2025, 8, 30);
            return info;
        }

        [Fact]
        public void RecurrenceXmlKeepsEveryValueThroughOutlookAndExchange()
        {
            // The cases cover daily by interval and by working days, weekly, monthly and yearly on
            // a day number and on a weekday of the month, and all three kinds of range.
            var patterns = new[]
            {
                pattern(RecurrenceType.Daily, 2, WeekDays.EveryDay, WeekOfMonth.None, RecurrenceRange.OccurrenceCount),
                pattern(RecurrenceType.Daily, 1, WeekDays.WorkDays, WeekOfMonth.None, RecurrenceRange.EndByDate),
                pattern(RecurrenceType.Weekly, 2, WeekDays.Monday | WeekDays.Thursday, WeekOfMonth.None, RecurrenceRange.EndByDate),
                pattern(RecurrenceType.Monthly, 3, WeekDays.EveryDay, WeekOfMonth.None, RecurrenceRange.NoEndDate),
                pattern(RecurrenceType.Monthly, 1, WeekDays.Thursday, WeekOfMonth.First, RecurrenceRange.OccurrenceCount),
                pattern(RecurrenceType.Monthly, 2, WeekDays.WorkDays, WeekOfMonth.Last, RecurrenceRange.EndByDate),
                pattern(RecurrenceType.Yearly, 1, WeekDays.EveryDay, WeekOfMonth.None, RecurrenceRange.NoEndDate),
                pattern(RecurrenceType.Yearly, 1, WeekDays.Thursday, WeekOfMonth.First, RecurrenceRange.OccurrenceCount),
            };

            // Disposing the test store at the end of the block releases what it set up for the RDO
            // calls below.
            using (new RdoTestStore())
            {
                // A wizard profile on the default Outlook logon for the calendar folder supplies
                // the field definitions that RdoTestStore.Field looks up by name.
                var profile = RdoTestStore.WizardProfile(LogonMethod.OutlookDefaultLogon, rdoDefaultFolders.olFolderCalendar);
                var xmlField = RdoTestStore.Field(profile, "DevExpressXmlRecurrenceInfo");
                foreach (var expected in patterns)
                {
                    // This XML is the database's value, and the same text is fed to both the
                    // Outlook and the Exchange path.
                    string xml = new RecurrenceInfoXmlPersistenceHelper(expected).ToXml();

                    // Outlook (RDO): written with the other appointment fields, saved, read on the next run.
                    var appointment = new RdoConnector(profile).AddOutlookItem(null);
                    appointment.SetPropertyValue(RdoTestStore.Field(profile, "Start"), start);
                    appointment.SetPropertyValue(RdoTestStore.Field(profile, "End"), start.AddHours(1));
                    appointment.SetPropertyValue(xmlField, xml);
                    appointment.Save();
                    // A new connector finds the item only by its EntryID, so the value read comes
                    // from the saved item, not from the object written above.
                    var found = new RdoConnector(profile).GetOutlookItem(new SyncItem { OutlookItemEntryId = appointment.EntryID });
                    // The patterns are compared through describe rather than as XML strings, so
                    // only pattern values count. The "Outlook: " prefix shows in a failure which
                    // path lost a value.
                    Assert.Equal("Outlook: " + describe(expected), "Outlook: " + describe(RecurrenceInfoXmlPersistenceHelper.ObjectFromXml((string)found.GetPropertyValue(xmlField))));

                    // Exchange (EWS): as EwsItem sets and reads the series. Exchange keeps every working day as weekly.
                    var exchangeAppointment = new Microsoft.Exchange.WebServices.Data.Appointment(new ExchangeService()) { Start = start, End = start.AddHours(1) };
                    DevExpressXmlConvert.SetRecurrencePatternFromXml(xml, exchangeAppointment);
                    // The expected pattern is changed only after the Outlook assertion has used it
                    // unchanged; moving this above that assertion would break it.
                    if (expected.Type == RecurrenceType.Daily && expected.WeekDays == WeekDays.WorkDays)
                        expected.Type = RecurrenceType.Weekly;
                    Assert.Equal("Exchange: " + describe(expected), "Exchange: " + describe(RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(DevExpressXmlConvert.ConvertRecurrencePatternToXml(exchangeAppointment, null))));
                }
            }
        }

        /// <summary> The values of a pattern that its type and range use, as text. </summary>
        private static string describe(IRecurrenceInfo info)
        {
            // For pattern 1 this gives "Daily every 2 on EveryDay None day … month … from
            // 2024-07-04T09:00:00 6 times". Only the end value that matches the range is included,
            // so a count or end date left at its default does not affect the comparison.
            return $"{info.Type} every {info.Periodicity} on {info.WeekDays} {info.WeekOfMonth} day {info.DayNumber} month {info.Month} from {info.Start:s} "
                + (info.Range == RecurrenceRange.OccurrenceCount ? $"{info.OccurrenceCount} times" : info.Range == RecurrenceRange.EndByDate ? $"until {info.End:s}" : "without end");
        }

        private static ITransformer rtfTransformer(TransformUniDirection direction, bool html)
        {
            // The factory gets no profile; the selector index picks the RTF transformer, and the
            // parameter sets its direction and whether it works with HTML instead of RTF.
            return new TransformerFactory(null).GetTransformer(new TransformerProperties
            {
                Selector = new TransformerSelector { Index = (int)TransformerIndex.RtfTransformer },
                Parameter = new RtfParameter { Direction = direction, ToHtml = html },
            });
        }

        [Fact]
        public void RtfAndHtmlBodiesBecomeThePlainTextThatIsStored()
        {
            // Besides the text, the RTF has font, colour and generator groups, a hex-escaped and a
            // Unicode-escaped character, a bold group, escaped braces and a \line. None of the
            // markup may reach the plain text.
            const string rtf = @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fswiss Calibri;}}{\colortbl ;\red0\green0\blue255;}"
                + @"{\*\generator Riched20 10.0.19041}\viewkind4\uc1\pard\f0\fs22 Sehr geehrte Frau M\'fcller,\par" + "\r\n"
                + @"Preis: 5\u8364?, {\b fett} und \{Klammern\}\line zweite Zeile}";
            // The title and style in the head must be dropped, the entities must become
            // characters, and each </p> and <br> must become a line break.
            const string html = "<html><head><title>Brief</title><style>p { margin: 0 }</style></head><body>"
                + "<p>Sehr geehrte Frau M&uuml;ller,</p><p>Preis: 5&euro;, <b>fett</b> und {Klammern}<br>zweite Zeile</p></body></html>";
            // Line breaks in the stored text are "\r\n". Both formatted inputs above must give
            // exactly this string.
            const string plain = "Sehr geehrte Frau Müller,\r\nPreis: 5€, fett und {Klammern}\r\nzweite Zeile";

            // In the ToDb direction, FromOutlookToDbValue strips the formatting; the second flag
            // switches the input from RTF to HTML.
            Assert.Equal(plain, rtfTransformer(TransformUniDirection.ToDb, false).FromOutlookToDbValue(rtf));
            Assert.Equal(plain, rtfTransformer(TransformUniDirection.ToDb, true).FromOutlookToDbValue(html));

            // The other way, the database's plain text is written as RTF or HTML that reads back as the same text.
            Assert.StartsWith(@"{\rtf", (string)rtfTransformer(TransformUniDirection.ToDb, false).FromDbToOutlookValue(plain));
            // For each format, plain text written towards Outlook and read back towards the
            // database must give the same string, so nothing is lost on the round trip.
            foreach (var toHtml in new[] { false, true })
            {
                var formatted = rtfTransformer(TransformUniDirection.ToOutlook, toHtml).FromDbToOutlookValue(plain);
                Assert.Equal(plain, rtfTransformer(TransformUniDirection.ToDb, toHtml).FromOutlookToDbValue(formatted));
            }

            // A body that is not RTF is reported as such and its text is kept.
            using (var converter = new RichEditConverter())
            {
                // With input that is not RTF, TryConvertText returns false and the out value keeps
                // the input text unchanged.
                Assert.False(converter.TryConvertText("just text", out string text, DataFormat.Rtf, DataFormat.PlainText));
                Assert.Equal("just text", text);
            }
        }
    }
}
