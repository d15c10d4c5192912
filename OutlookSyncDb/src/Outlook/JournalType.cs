/*
 * Maps an Outlook journal entry type name, given in English or German, to one English key, a
 * German display label and an icon index, and tests whether a JournalTypeFlag set includes a type.
 * IsMatch accepts only the English keys, so German input can be matched by first building a
 * JournalType and passing its LogType.
 */
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Outlook
{

	public class JournalType
	{
		/// <summary>
		/// German display label for a known type; for an unknown name it holds that name unchanged.
		/// </summary>
		public string LogTypeDesc { get; private set; }
		/// <summary>
		/// English key used by IsMatch; it stays null when the constructor gets an unknown name.
		/// </summary>
		public string LogType { get; private set; }
		/// <summary>
		/// Null for unknown names; otherwise 1536 plus a per-type offset.
		/// </summary>
		public int? IconIndex { get; private set; }

		/// <summary>
		/// Returns true only when every bit of the JournalTypeFlag member for this English key is
		/// set in flags, so a combined mask selects several types at once.
		/// </summary>
		public static bool IsMatch(JournalTypeFlag flags, string logType)
		{
			switch (logType) {
				case "Conversation":
					return (flags & JournalTypeFlag.Conversation) == JournalTypeFlag.Conversation;
				case "Document":
					return (flags & JournalTypeFlag.Document) == JournalTypeFlag.Document;
				case "E-mail Message":
					return (flags & JournalTypeFlag.EmailMessage) == JournalTypeFlag.EmailMessage;
				case "Fax":
					return (flags & JournalTypeFlag.Fax) == JournalTypeFlag.Fax;
				case "Letter":
					return (flags & JournalTypeFlag.Letter) == JournalTypeFlag.Letter;
				case "Meeting":
					return (flags & JournalTypeFlag.Meeting) == JournalTypeFlag.Meeting;
				case "Meeting Cancellation":
					return (flags & JournalTypeFlag.MeetingCancellation) == JournalTypeFlag.MeetingCancellation;
				case "Meeting Request":
					return (flags & JournalTypeFlag.MeetingRequest) == JournalTypeFlag.MeetingRequest;
				case "Meeting Response":
					return (flags & JournalTypeFlag.MeetingResponse) == JournalTypeFlag.MeetingResponse;
				case "Microsoft Access":
					return (flags & JournalTypeFlag.MicrosoftAccess) == JournalTypeFlag.MicrosoftAccess;
				case "Microsoft Excel":
					return (flags & JournalTypeFlag.MicrosoftExcel) == JournalTypeFlag.MicrosoftExcel;
				case "Microsoft PowerPoint":
					return (flags & JournalTypeFlag.MicrosoftPowerPoint) == JournalTypeFlag.MicrosoftPowerPoint;
				case "Microsoft Word":
					return (flags & JournalTypeFlag.MicrosoftWord) == JournalTypeFlag.MicrosoftWord;
				case "Note":
					return (flags & JournalTypeFlag.Note) == JournalTypeFlag.Note;
				case "Phone Call":
					return (flags & JournalTypeFlag.PhoneCall) == JournalTypeFlag.PhoneCall;
				case "Remote Session":
					return (flags & JournalTypeFlag.RemoteSession) == JournalTypeFlag.RemoteSession;
				case "Task":
					return (flags & JournalTypeFlag.Task) == JournalTypeFlag.Task;
				case "Task Request":
					return (flags & JournalTypeFlag.TaskRequest) == JournalTypeFlag.TaskRequest;
				case "Task Response":
					return (flags & JournalTypeFlag.TaskResponse) == JournalTypeFlag.TaskResponse;
				// German labels, unknown names and null all land here, so they never match any
				// flags.
				default:
					return false;
			}
		}

		/// <summary>
		/// Either the English or the German name of a type gives the same LogType, LogTypeDesc and
		/// IconIndex, so both "Besprechung" and "Meeting" give LogType "Meeting".
		/// </summary>
		public JournalType(string logType)
		{
			// Each known type adds its own offset to this base; "Fax" gives 1536 + 9 = 1545.
			const int imageNo = 1536;
			switch (logType) {
				case "Conversation":
				case "Unterhaltung":
					IconIndex = imageNo + 1;
					LogType = "Conversation";
					LogTypeDesc = "Unterhaltung"; break;
				case "Document":
				case "Dokument":
					IconIndex = imageNo + 18;
					LogType = "Document";
					LogTypeDesc = "Dokument"; break;
				case "E-mail Message":
				case "E-Mail-Nachricht":
					IconIndex = imageNo + 2;
					LogType = "E-mail Message";
					LogTypeDesc = "E-Mail-Nachricht"; break;
				// Fax and the three Microsoft Excel, PowerPoint and Word cases have one name each,
				// so their label matches the key.
				case "Fax":
					IconIndex = imageNo + 9;
					LogType = "Fax";
					LogTypeDesc = "Fax"; break;
				case "Letter":
				case "Brief":
					IconIndex = imageNo + 12;
					LogType = "Letter";
					LogTypeDesc = "Brief"; break;
				case "Meeting":
				case "Besprechung":
					IconIndex = imageNo + 19;
					LogType = "Meeting";
					LogTypeDesc = "Besprechung"; break;
				case "Meeting Cancellation":
				case "Besprechungsabsage":
					IconIndex = imageNo + 20;
					LogType = "Meeting Cancellation";
					LogTypeDesc = "Besprechungsabsage"; break;
				case "Meeting Request":
				case "Besprechungsanfrage":
					IconIndex = imageNo + 3;
					LogType = "Meeting Request";
					LogTypeDesc = "Besprechungsanfrage"; break;
				case "Meeting Response":
				case "Antwort auf Besprechungsanfrage":
					IconIndex = imageNo + 4;
					LogType = "Meeting Response";
					LogTypeDesc = "Antwort auf Besprechungsanfrage"; break;
				// "Microsoft Office Access" is also accepted and is used as the label, while the
				// key stays "Microsoft Access".
				case "Microsoft Access":
				case "Microsoft Office Access":
					IconIndex = imageNo + 16;
					LogType = "Microsoft Access";
					LogTypeDesc = "Microsoft Office Access"; break;
				case "Microsoft Excel":
					IconIndex = imageNo + 14;
					LogType = "Microsoft Excel";
					LogTypeDesc = "Microsoft Excel"; break;
				case "Microsoft PowerPoint":
					IconIndex = imageNo + 15;
					LogType = "Microsoft PowerPoint";
					LogTypeDesc = "Microsoft PowerPoint"; break;
				case "Microsoft Word":
					IconIndex = imageNo + 13;
					LogType = "Microsoft Word";
					LogTypeDesc = "Microsoft Word"; break;
				case "Notiz":
				case "Note":
					IconIndex = imageNo + 8;
					LogType = "Note";
					LogTypeDesc = "Notiz"; break;
				case "Telefonanruf":
				case "Phone Call":
					IconIndex = imageNo + 10;
					LogType = "Phone Call";
					LogTypeDesc = "Telefonanruf"; break;
				case "Remote Session":
				case "Remotesitzung":
					IconIndex = imageNo + 21;
					LogType = "Remote Session";
					LogTypeDesc = "Remotesitzung"; break;
				case "Aufgabe":
				case "Task":
					IconIndex = imageNo + 11;
					LogType = "Task";
					LogTypeDesc = "Aufgabe"; break;
				case "Task Request":
				case "Aufgabenanfrage":
					IconIndex = imageNo + 6;
					LogType = "Task Request";
					LogTypeDesc = "Aufgabenanfrage"; break;
				case "Task Response":
				case "Antwort auf Aufgabenanfrage":
					IconIndex = imageNo + 7;
					LogType = "Task Response";
					LogTypeDesc = "Antwort auf Aufgabenanfrage"; break;
				// An unrecognized name is kept only as its label; LogType and IconIndex stay null,
				// and a null name leaves all three properties null.
				default:
					LogTypeDesc = logType; break;
			}
		}
	}
}
