/*
 * Writes the application's diagnostics to a named Windows event log and, depending on settings,
 * e-mails the outcome of analyse and sync runs. Every entry passes through the static
 * Write(string, EventIdType, byte[]) overload, which maps the event id to an entry type, shortens
 * long text and writes through one shared EventLog. The other overloads only build text first,
 * from exceptions via GetErrorDescription or from key/value pairs. Instance methods add profile
 * name and process id and attach JSON data, which LogEntry decodes when entries are read back.
 * EventLogTask creates or clears the log, using an elevated helper program when needed.
 */
using TelteZa.Shared;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Diagnostics;
using System.Net.Mail;
using System.Net.Sockets;
using System.Security.Principal;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace OutlookSyncDb.Log
{
    /// <summary>
    /// Identifies the item an error refers to; any unset part is left out of its text.
    /// </summary>
    public class ErrorItem
    {
        public string OutlookSourceKey { get; set; }
        public string DbItemPrimaryKey { get; set; }
        public int? RecurrenceIndex { get; set; }
        public Guid? RecurrenceMasterId { get; set; }

        /// <summary>
        /// Appends each set part in fixed order, each followed by a space. For example, SourceKey
        /// "AB" with RecurrenceIndex 3 gives "SourceKey: AB RecurrenceIndex: 3 ", and nothing set
        /// gives an empty string.
        /// </summary>
        public override string ToString()
        {
            string errItem = string.Empty;

            if (!string.IsNullOrEmpty(OutlookSourceKey))
            {
                errItem += $"SourceKey: {OutlookSourceKey} ";
            }

            if (!string.IsNullOrEmpty(DbItemPrimaryKey))
            {
                errItem += $"PrimaryKey: {DbItemPrimaryKey} ";
            }

            if (RecurrenceMasterId.HasValue)
            {
                errItem += $"RecurrenceMasterId: {RecurrenceMasterId} ";
            }

            if (RecurrenceIndex.HasValue)
            {
                errItem += $"RecurrenceIndex: {RecurrenceIndex} ";
            }

            return errItem;
        }
    }


    /// <summary>
    /// Minimal IOutlookErrorItem that carries only a subject, fixed at construction.
    /// </summary>
    class OutlookErrorItem : IOutlookErrorItem
    {
        public OutlookErrorItem(string subject)
        {
            this.Subject = subject;
        }

        public string Subject { get; private set; }
    }

    /// <summary>
    /// Log maintenance that needs administrator rights: done in-process when already elevated,
    /// otherwise delegated to the helper executable in the application folder.
    /// </summary>
    public static class EventLogTask
    {
        const string eventLogHelpersExe = "EventlogHelpers.exe";

        /// <summary>
        /// When not elevated, it starts the helper with -clearlog and the log name through a UAC
        /// prompt and waits at most ten seconds, returning even if the helper is still running.
        /// Unlike CreateLog, a failure to start the helper reaches the caller.
        /// </summary>
        public static void ClearLog()
        {
            if (UacHelper.IsElevated)
            {
                using (var log = new EventLog(SharedConstants.EventLogName))
                {
                    log.Clear();
                }
            }
            else
            {
                ProcessStartInfo start = new ProcessStartInfo(System.IO.Path.Combine(Application.StartupPath, eventLogHelpersExe));
                start.Verb = "runas"; // indicates to elevate privileges
                start.Arguments = $"-clearlog \"{SharedConstants.EventLogName}\"";
                start.UseShellExecute = true; // start the new process via operating system instead of as child process

                using (Process process = new Process() { StartInfo = start })
                {
                    process.Start();

                    // Shows the wait cursor while this thread blocks on the helper process.
                    Cursor.Current = Cursors.WaitCursor;

                    process.WaitForExit(10000);
                }
            }
        }

        public static void CreateLog()
        {
            if (UacHelper.IsElevated)
            {
                // Registers the source for the log name, which creates the log if needed; this has
                // to happen before the log is opened to set its size. CreateEventSource throws if
                // the source is already registered, and that exception reaches the caller.
                EventLog.CreateEventSource(SharedConstants.EventLogSource, SharedConstants.EventLogName);

                using (var log = new EventLog(SharedConstants.EventLogName))
                {
                    // Caps the log at 10048 KB and, once it is full, lets new entries overwrite
                    // the oldest ones.
                    log.MaximumKilobytes = 10048;
                    log.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 7);
                }
            }
            else
            {
                // Any exception while launching the helper, such as a declined elevation prompt,
                // is caught, so CreateLog returns without telling whether the log now exists.
                try
                {
                    ProcessStartInfo start = new ProcessStartInfo(System.IO.Path.Combine(Application.StartupPath, eventLogHelpersExe));
                    start.Verb = "runas"; // indicates to elevate privileges
                    start.Arguments = $"-createlog \"{SharedConstants.EventLogName}\" \"{SharedConstants.EventLogSource}\"";
                    start.UseShellExecute = true; // start the new process via operating system instead of as child process

                    using (Process process = new Process() { StartInfo = start })
                    {
                        process.Start();

                        Cursor.Current = Cursors.WaitCursor;

                        process.WaitForExit(10000);
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }
    }

    /// <summary>
    /// Read-only view of one event-log entry that also recovers the structured data attached by
    /// WriteWithRef.
    /// </summary>
    public class LogEntry
    {
        public LogEntry(EventLogEntry eventLogEntry)
        {
            ID = eventLogEntry.InstanceId;
            Message = eventLogEntry.Message;
            Type = eventLogEntry.EntryType;
            Date = eventLogEntry.TimeGenerated;
            // Entry data is decoded as UTF-8 JSON, the same encoding and serializer that
            // WriteWithRef uses to attach LogData.
            LogData = LogWriter.DataSerializer.Deserialize<LogData>(Encoding.UTF8.GetString(eventLogEntry.Data));
        }

        public string Message { get; private set; }
        public long ID { get; private set; }
        public EventLogEntryType Type { get; private set; } 
        public DateTime Date { get; private set; }
        public LogData LogData { get; private set; }
    }

    public class LogWriter
    {
        /// <summary>
        /// Label placed before the profile name in every message written through WriteWithRef.
        /// </summary>
        public static string ProfileLogIdentifier = Resources.ProfileNameIdentifier;
        public static JavaScriptSerializer DataSerializer = new JavaScriptSerializer();
        /// <summary>
        /// One EventLog for the whole process, bound to the application's log and source on the
        /// local machine ("."). Every static and instance write goes through it.
        /// </summary>
        static EventLog appLog = new EventLog(SharedConstants.EventLogName, ".", SharedConstants.EventLogSource);
        /// <summary>
        /// Profile whose name and Uid WriteWithRef adds to each entry.
        /// </summary>
        Profile profile;

        public LogWriter(Profile profile)
        {
            this.profile = profile;
        }

        /// <summary>
        /// Builds exception text whose detail follows AppSettings LogLevel: 0 gives the message
        /// only, above 0 appends the stack trace directly after it, and above 1 also appends the
        /// inner exception. Some types add extras: the EWS error code, the web response body, or
        /// every inner exception of an AggregateException. Recursion applies the same rules at each
        /// level, so at LogLevel 2 a chain A→B→C gives A's text with B's nested inside and C's
        /// nested inside B's. A null exception gives an empty string.
        /// </summary>
        public static string GetErrorDescription(Exception ex)
        {
            string errorMessage = string.Empty;

            if (ex == null)
                return string.Empty;

            if (AppSettings.Default.LogLevel > 0)
            {
                errorMessage += ex.Message + ex.StackTrace;
            }
            else
            {
                errorMessage += ex.Message;
            }

            if (ex is ServiceResponseException srvResponseEx)
            {
                errorMessage += $"ServiceResponseException: {srvResponseEx.ErrorCode}\r\n";
            }
            else if (ex is System.Net.WebException webEx)
            {
                // Reading the response is best effort: a WebException without a response, or a
                // stream that cannot be read, just leaves the body out.
                try
                {
                    var responseStream = webEx.Response.GetResponseStream();
                    string response;
                    using (var reader = new System.IO.StreamReader(responseStream, UTF8Encoding.UTF8))
                    {
                        response = reader.ReadToEnd();
                    }

                    errorMessage += $"Response: {response}\r\n";
                }
                catch (Exception)
                {
                }
            }
            else if (ex is AggregateException aggregateException)
            {
                // Each inner exception is described recursively and wrapped in the InnerEx format,
                // whatever the LogLevel.
                foreach (var innerEx in aggregateException.InnerExceptions)
                {
                    errorMessage += string.Format(OutlookSyncDb.Properties.Resources.InnerEx, GetErrorDescription(innerEx));
                }
            }


            if (AppSettings.Default.LogLevel > 1 && ex.InnerException != null)
            {
                errorMessage += string.Format(OutlookSyncDb.Properties.Resources.InnerEx, GetErrorDescription(ex.InnerException));
            }


            return errorMessage;
        }

        /// <summary>
        /// Puts the exception description on the line after the message, then formats the pairs as
        /// the next overload does.
        /// </summary>
        public static void Write(string message, Exception ex, EventIdType eventId, params NameValuePair[] nameValuePairs)
        {
            Write($"{message}\r\n{GetErrorDescription(ex)}", eventId, nameValuePairs);
        }

        /// <summary>
        /// Each pair goes on its own line; string values are quoted and others use their ToString.
        /// For example, ("File", "a.txt") and ("Count", 5) append the lines File: "a.txt" and
        /// Count: 5.
        /// </summary>
        public static void Write(string message, EventIdType eventId, params NameValuePair[] nameValuePairs)
        {
            string pairs = string.Empty;
            foreach (var nvp in nameValuePairs)
            {
                pairs += Environment.NewLine;

                if (nvp.Value is string)
                {
                    pairs += $"{nvp.Key}: \"{nvp.Value}\"";
                }
                else
                {
                    pairs += $"{nvp.Key}: {nvp.Value}";
                }
            }

            // The cast selects the byte[] overload, so no entry data is attached.
            Write($"{message}{pairs}", eventId, (byte[])null);
        }

        public static void Write(string message, Exception ex, EventIdType eventId, byte[] data = null)
        {
            Write($"{message}\r\n{LogWriter.GetErrorDescription(ex)}", eventId, data);
        }

        /// <summary>
        /// Final step for every write: chooses the entry type from the event id, shortens long
        /// text, then writes to the shared log.
        /// </summary>
        public static void Write(string message, EventIdType eventId, byte[] data = null)
        {
            EventLogEntryType entryType = EventLogEntryType.Information;

            // Listed ids become warnings or errors; any other id, such as AnalyseDone or SyncDone,
            // is logged as Information.
            switch (eventId)
            {
                case EventIdType.AnalyseCancelled:
                case EventIdType.AnalyseAborted:
                case EventIdType.AnalyseICSError:
                case EventIdType.SyncWarning:
                case EventIdType.SyncCancelled:
                case EventIdType.SyncAborted:
                case EventIdType.SyncMaxProcessesWarning:
                case EventIdType.SyncMaxTotalRamUsageWarning:
                case EventIdType.SyncDoneWarning:
                case EventIdType.SyncWarningSuppress:
                case EventIdType.CreateOnlineMeetingError:
                case EventIdType.GeneralWarning:
                case EventIdType.ContactPicturePathWarning:
                case EventIdType.ContactPicturePathWarningToDb:
                case EventIdType.ContactPicturePathWarningRemoveEntry:
                case EventIdType.LicenseNotSufficient:
                case EventIdType.AttachmentReadError:
                case EventIdType.AttachmentWebStoreError:
                case EventIdType.RecurrencePatternWarning1:
                case EventIdType.RecurrencePatternWarning2:
                case EventIdType.AnnotationFileImportError:
                case EventIdType.ContactLinkWarning:
                case EventIdType.AnalyseFilterWarning:
                case EventIdType.ResetCmdIsSet:
                case EventIdType.DuplicateProfileUid:
                case EventIdType.ErrorReadingLastSyncState:
                case EventIdType.ErrorExecuteGlobalAppointmentSqlCmd:
                case EventIdType.ErrorExecuteUniqueIdSqlCmd:
                case EventIdType.DuplicateSearchError:
                    entryType = EventLogEntryType.Warning;
                    break;

                case EventIdType.AnalyseError:
                case EventIdType.SyncError:
                case EventIdType.UpdateCheckError:
                case EventIdType.GeneralError:
                case EventIdType.ErrorReadLicense:
                case EventIdType.ErrorReadLicenseV1:
                case EventIdType.ErrorLicenseV1SaInvalid:
                case EventIdType.EvalRestrictionError:
                case EventIdType.SilentSyncError:
                case EventIdType.DynamicProfileGenError:
                case EventIdType.AdError:
                case EventIdType.WebServiceError:
                case EventIdType.WebServiceSyncError:
                case EventIdType.SendMailError:
                case EventIdType.ErrorScriptRaisedAnError:
                case EventIdType.ErrorMoveStateDb:
                case EventIdType.ErrorMigrateMgrDynDb:
                case EventIdType.ErrorWhileCheckStateDbExists:
                case EventIdType.ErrorMigrateStateDb:
                    entryType = EventLogEntryType.Error;
                    break;
                default:
                    break;
            }


            // A message over 5030 characters keeps its first and last 2500 characters around the
            // TextShorten note. For example, 6000 characters keep 0–2499 and 3500–5999 and drop
            // the middle 1000.
            if (message.Length > 5030)
            {
                message = string.Format("{0}...\r\n({2})\r\n...{1}", message.Substring(0, 2500), message.Substring(message.Length - 2500, 2500), Resources.TextShorten);
            }

            // A failure of the event-log write itself is caught and does not reach the caller.
            try
            {
                appLog.WriteEntry(message, entryType, (int)eventId, 0, data);
            }
            catch (Exception ex)
            {                
            }
        }

        /// <summary>
        /// Exception variant: appends the exception description and attaches no item info.
        /// </summary>
        public void WriteWithRef(string message, Exception ex, EventIdType eventId)
        {
            WriteWithRef($"{message}\r\n{LogWriter.GetErrorDescription(ex)}", eventId, null);
        }

        /// <summary>
        /// Prefixes the profile name and PID and attaches JSON LogData holding the PID, the profile
        /// Uid and the optional item. This lets entries be tied to a profile run when read back
        /// through LogEntry.
        /// </summary>
        public void WriteWithRef(string message, EventIdType eventId, ItemInfo itemInfo = null)
        {
            int pid = Process.GetCurrentProcess().Id;

            var completeMessage = $"{ProfileLogIdentifier}: {profile.ProfileName}, PID: {pid}\r\n{message}";
            byte[] data = UTF8Encoding.UTF8.GetBytes(DataSerializer.Serialize(new LogData { Pid = pid, Uid = profile.Uid, Item = itemInfo }));

            Write(completeMessage, eventId, data);
        }

        /// <summary>
        /// Sends one mail using the SMTP settings in AppSettings and returns true on success. Any
        /// failure is logged as SendMailError and returns false instead of throwing.
        /// </summary>
        public static bool SendMail(string messageText, string subject)
        {
            try
            {
                using (SmtpClient smtp = new SmtpClient())
                {
                    smtp.Host = AppSettings.Default.SmtpServer;

                    // SSL switches to port 587; without it, the SmtpClient keeps its default port.
                    if (AppSettings.Default.SmtpEnableSsl)
                    {
                        smtp.Port = 587;
                        smtp.EnableSsl = true;
                    }

                    using (MailMessage msg = new MailMessage())
                    {
                        msg.From = new MailAddress(AppSettings.Default.SmtpFromMailAddress, AppSettings.Default.SmtpSenderName);
                        msg.Subject = subject;
                        msg.Body = messageText;
                        // The body is first set to the plain text, so if the template with machine
                        // and Windows user fails to format, the plain text is sent instead.
                        try
                        {
                            msg.Body = string.Format(Resources.ErrorMessageInfos, messageText, Environment.MachineName, WindowsIdentity.GetCurrent()?.Name);
                        }
                        catch (Exception)
                        {
                        }

                        if (!string.IsNullOrEmpty(AppSettings.Default.SmtpUser))
                        {
                            smtp.Credentials = new System.Net.NetworkCredential(AppSettings.Default.SmtpUser, AppSettings.Default.SmtpPassword);
                        }

                        foreach (string receipient in AppSettings.Default.SmtpToMailAddress.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            msg.To.Add(new MailAddress(receipient));
                        }

                        smtp.Send(msg);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Uses the static Write rather than a mail path, so a mail failure cannot trigger
                // another mail.
                Write(string.Format(Resources.ErrorSendEmail, ex.Message), EventIdType.SendMailError);
            }

            return false;
        }

        /// <summary>
        /// Logs, and optionally mails, the outcome of an analyse run; a null result writes nothing.
        /// </summary>
        public void WriteAnalyseComplete(WorkResult workResult)
        {
            if (workResult == null)
                return;

            if (workResult.Error != null)
            {
                // SmtpOption 1 mails errors except ProfileIsUsedException, and 2 or more mails
                // those too. For example, option 1 with a ProfileIsUsedException sends no mail,
                // but the error is still logged below.
                if ((AppSettings.Default.SmtpOption >= 1 && !(workResult.Error is ProfileIsUsedException)) || AppSettings.Default.SmtpOption >= 2)
                {
                    SendMail(string.Format(Resources.MailBodyAnalyseError, LogWriter.GetErrorDescription(workResult.Error)), string.Format(Resources.MailSubjectSynError, workResult.Result.Profilename));
                }

                // A profile already in use is logged as aborted, which is a warning, rather than
                // as an error.
                if (workResult.Error is ProfileIsUsedException)
                {
                    WriteWithRef(Resources.AnalyseError, workResult.Error, EventIdType.AnalyseAborted);
                }
                else
                {
                    WriteWithRef(Resources.AnalyseError, workResult.Error, EventIdType.AnalyseError);
                }
            }
            else if (workResult.Cancelled)
            {
                WriteWithRef(Resources.AnalyseCancel, EventIdType.AnalyseCancelled);
            }
            else
            {
                WriteWithRef(string.Format("{1}\r\n{0}", workResult.Result.ToString(), Resources.AnalyseDone), EventIdType.AnalyseDone);
            }
        }

        /// <summary>
        /// Same pattern for a sync run, adding the duration to success messages and mailing runs
        /// with warnings or completed runs at higher SmtpOption levels; cancelled runs are only
        /// logged.
        /// </summary>
        public void WriteSyncComplete(WorkResult workResult, TimeSpan duration)
        {
            if (workResult == null)
                return;

            // Mail body: the error description on failure, otherwise the profile name followed by
            // the result statistics.
            string statistics;
            if (workResult.Error != null)
            {
                statistics = string.Format(Resources.MailBodySyncError, LogWriter.GetErrorDescription(workResult.Error));
            }
            else
            {
                statistics = string.Format("{0}:\r\n{1}", workResult.Result.Profilename, workResult.Result);
            }

            if (workResult.Error != null)
            {
                if ((AppSettings.Default.SmtpOption >= 1 && !(workResult.Error is ProfileIsUsedException)) || AppSettings.Default.SmtpOption >= 2)
                {
                    SendMail(statistics, string.Format(Resources.MailSubjectSynError, workResult.Result.Profilename));
                }

                if (workResult.Error is ProfileIsUsedException)
                {
                    WriteWithRef(Resources.LogErrorSync, workResult.Error, EventIdType.SyncAborted);
                }
                else
                {
                    WriteWithRef(Resources.LogErrorSync, workResult.Error, EventIdType.SyncError);
                }
            }
            else if (workResult.Cancelled)
            {
                WriteWithRef(Resources.SyncCancel, EventIdType.SyncCancelled);
            }
            else
            {
                // Success mails: option 2 or more mails runs with warnings, and option 3 or more
                // also mails clean runs. For example, option 3 with warnings sends one warnings
                // mail, and option 2 without warnings sends none.
                if (AppSettings.Default.SmtpOption >= 2 && workResult.WarningType == OutlookSyncDb.SynchronizeWorker.SyncWarningType.Warnings)
                {
                    SendMail(statistics, string.Format(Resources.MailSubjectSynWarnings, workResult.Result.Profilename));
                }
                else if (AppSettings.Default.SmtpOption >= 3)
                {
                    SendMail(statistics, string.Format(Resources.MailSubjectSyncDone, workResult.Result.Profilename));
                }

                if (workResult.WarningType == OutlookSyncDb.SynchronizeWorker.SyncWarningType.Warnings)
                {
                    WriteWithRef(string.Format(Resources.SyncDoneWarningWithDuration, duration), EventIdType.SyncDoneWarning);
                }
                else
                {
                    WriteWithRef(string.Format(Resources.SyncDoneWithDuration, duration), EventIdType.SyncDone);
                }
            }
        }
    }
}
