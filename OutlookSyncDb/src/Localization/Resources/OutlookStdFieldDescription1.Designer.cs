namespace OutlookSyncDb.Localization.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class OutlookStdFieldDescription1 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OutlookStdFieldDescription1() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OutlookSyncDb.Localization.Resources.OutlookStdFieldDescription1", typeof(OutlookStdFieldDescription1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AllDayEvent {
            get {
                return ResourceManager.GetString("AllDayEvent", resourceCulture);
            }
        }
        
        internal static string AppointmentIdentifier {
            get {
                return ResourceManager.GetString("AppointmentIdentifier", resourceCulture);
            }
        }
        
        internal static string AppointmentIdentifier2 {
            get {
                return ResourceManager.GetString("AppointmentIdentifier2", resourceCulture);
            }
        }
        
        internal static string ApptColor {
            get {
                return ResourceManager.GetString("ApptColor", resourceCulture);
            }
        }
        
        internal static string BusyStatus {
            get {
                return ResourceManager.GetString("BusyStatus", resourceCulture);
            }
        }
        
        internal static string DevExpressBinSchedulerOptions {
            get {
                return ResourceManager.GetString("DevExpressBinSchedulerOptions", resourceCulture);
            }
        }
        
        internal static string DevExpressBlobRecurrenceInfo {
            get {
                return ResourceManager.GetString("DevExpressBlobRecurrenceInfo", resourceCulture);
            }
        }
        
        internal static string DevExpressXmlRecurrenceInfo {
            get {
                return ResourceManager.GetString("DevExpressXmlRecurrenceInfo", resourceCulture);
            }
        }
        
        internal static string DevExpressXmlReminder {
            get {
                return ResourceManager.GetString("DevExpressXmlReminder", resourceCulture);
            }
        }
        
        internal static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        internal static string DurationHHmm {
            get {
                return ResourceManager.GetString("DurationHHmm", resourceCulture);
            }
        }
        
        internal static string End {
            get {
                return ResourceManager.GetString("End", resourceCulture);
            }
        }
        
        internal static string End_Date {
            get {
                return ResourceManager.GetString("End_Date", resourceCulture);
            }
        }
        
        internal static string End_Time {
            get {
                return ResourceManager.GetString("End_Time", resourceCulture);
            }
        }
        
        internal static string End23h {
            get {
                return ResourceManager.GetString("End23h", resourceCulture);
            }
        }
        
        internal static string EndInEndTimeZone {
            get {
                return ResourceManager.GetString("EndInEndTimeZone", resourceCulture);
            }
        }
        
        internal static string EndTimeZone {
            get {
                return ResourceManager.GetString("EndTimeZone", resourceCulture);
            }
        }
        
        internal static string EndUTC {
            get {
                return ResourceManager.GetString("EndUTC", resourceCulture);
            }
        }
        
        internal static string ExceptionReplaceTime {
            get {
                return ResourceManager.GetString("ExceptionReplaceTime", resourceCulture);
            }
        }
        
        internal static string GlobalAppointmentID {
            get {
                return ResourceManager.GetString("GlobalAppointmentID", resourceCulture);
            }
        }
        
        internal static string HTMLBodyAttendees {
            get {
                return ResourceManager.GetString("HTMLBodyAttendees", resourceCulture);
            }
        }
        
        internal static string IsOnlineMeeting {
            get {
                return ResourceManager.GetString("IsOnlineMeeting", resourceCulture);
            }
        }
        
        internal static string IsRecurring {
            get {
                return ResourceManager.GetString("IsRecurring", resourceCulture);
            }
        }
        
        internal static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        internal static string MeetingStatus {
            get {
                return ResourceManager.GetString("MeetingStatus", resourceCulture);
            }
        }
        
        internal static string MeetingWorkflowActive {
            get {
                return ResourceManager.GetString("MeetingWorkflowActive", resourceCulture);
            }
        }
        
        internal static string MeetingWorkspaceURL {
            get {
                return ResourceManager.GetString("MeetingWorkspaceURL", resourceCulture);
            }
        }
        
        internal static string MyResponseType {
            get {
                return ResourceManager.GetString("MyResponseType", resourceCulture);
            }
        }
        
        internal static string NetMeetingAutoStart {
            get {
                return ResourceManager.GetString("NetMeetingAutoStart", resourceCulture);
            }
        }
        
        internal static string NetMeetingDocPathName {
            get {
                return ResourceManager.GetString("NetMeetingDocPathName", resourceCulture);
            }
        }
        
        internal static string NetMeetingOrganizerAlias {
            get {
                return ResourceManager.GetString("NetMeetingOrganizerAlias", resourceCulture);
            }
        }
        
        internal static string NetMeetingServer {
            get {
                return ResourceManager.GetString("NetMeetingServer", resourceCulture);
            }
        }
        
        internal static string NetMeetingType {
            get {
                return ResourceManager.GetString("NetMeetingType", resourceCulture);
            }
        }
        
        internal static string NetShowURL {
            get {
                return ResourceManager.GetString("NetShowURL", resourceCulture);
            }
        }
        
        internal static string OptionalAttendees {
            get {
                return ResourceManager.GetString("OptionalAttendees", resourceCulture);
            }
        }
        
        internal static string OptionalAttendeesEmail {
            get {
                return ResourceManager.GetString("OptionalAttendeesEmail", resourceCulture);
            }
        }
        
        internal static string OptionalAttendeesXml {
            get {
                return ResourceManager.GetString("OptionalAttendeesXml", resourceCulture);
            }
        }
        
        internal static string Organizer {
            get {
                return ResourceManager.GetString("Organizer", resourceCulture);
            }
        }
        
        internal static string OrganizerEmail {
            get {
                return ResourceManager.GetString("OrganizerEmail", resourceCulture);
            }
        }
        
        internal static string RecurrenceState {
            get {
                return ResourceManager.GetString("RecurrenceState", resourceCulture);
            }
        }
        
        internal static string RecurrenceType {
            get {
                return ResourceManager.GetString("RecurrenceType", resourceCulture);
            }
        }
        
        internal static string ReminderMinutesBeforeStart {
            get {
                return ResourceManager.GetString("ReminderMinutesBeforeStart", resourceCulture);
            }
        }
        
        internal static string ReplyTime {
            get {
                return ResourceManager.GetString("ReplyTime", resourceCulture);
            }
        }
        
        internal static string RequiredAttendees {
            get {
                return ResourceManager.GetString("RequiredAttendees", resourceCulture);
            }
        }
        
        internal static string RequiredAttendeesEmail {
            get {
                return ResourceManager.GetString("RequiredAttendeesEmail", resourceCulture);
            }
        }
        
        internal static string RequiredAttendeesXml {
            get {
                return ResourceManager.GetString("RequiredAttendeesXml", resourceCulture);
            }
        }
        
        internal static string Resources {
            get {
                return ResourceManager.GetString("Resources", resourceCulture);
            }
        }
        
        internal static string ResourcesEmail {
            get {
                return ResourceManager.GetString("ResourcesEmail", resourceCulture);
            }
        }
        
        internal static string ResourcesXml {
            get {
                return ResourceManager.GetString("ResourcesXml", resourceCulture);
            }
        }
        
        internal static string ResponseRequested {
            get {
                return ResourceManager.GetString("ResponseRequested", resourceCulture);
            }
        }
        
        internal static string ResponseStatus {
            get {
                return ResourceManager.GetString("ResponseStatus", resourceCulture);
            }
        }
        
        internal static string RRule {
            get {
                return ResourceManager.GetString("RRule", resourceCulture);
            }
        }
        
        internal static string SendAsICal {
            get {
                return ResourceManager.GetString("SendAsICal", resourceCulture);
            }
        }
        
        internal static string SkypeTeamsMeetingUrl {
            get {
                return ResourceManager.GetString("SkypeTeamsMeetingUrl", resourceCulture);
            }
        }
        
        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        internal static string Start_Date {
            get {
                return ResourceManager.GetString("Start_Date", resourceCulture);
            }
        }
        
        internal static string Start_Time {
            get {
                return ResourceManager.GetString("Start_Time", resourceCulture);
            }
        }
        
        internal static string StartInStartTimeZone {
            get {
                return ResourceManager.GetString("StartInStartTimeZone", resourceCulture);
            }
        }
        
        internal static string StartTimeZone {
            get {
                return ResourceManager.GetString("StartTimeZone", resourceCulture);
            }
        }
        
        internal static string StartUTC {
            get {
                return ResourceManager.GetString("StartUTC", resourceCulture);
            }
        }
    }
}
