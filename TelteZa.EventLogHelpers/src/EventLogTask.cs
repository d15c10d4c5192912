using System.Diagnostics;

namespace TelteZa.EventLogHelpers
{
  public static class EventLogTask
  {
    // This function clears the specifed event log (wevtutil cl <string eventLogName>)
    // Parameter 
    // 1. Event log name (of your application)
    public static void ClearLog(string eventLogName)
    {
      using (EventLog eventLog = new EventLog())
      {
        eventLog.Log = eventLogName;
        eventLog.Clear();
      }
    }

    // This function creates an event log (new-eventlog -logname $eventLogName -source $ApplicationName -computerName .)
    // Parameter 
    // 1. Event log name (for your application)
    // 2. Event log source (of your application)
    public static void CreateLog(string eventLogName, string eventLogSource)
    {
      // Create the source first. Cannot create a new EventLog with a new source name until the new source has been registered with the system.
      if (!EventLog.SourceExists(eventLogSource))
      {
        EventLog.CreateEventSource(eventLogSource, eventLogName);
      }

      using (EventLog eventLog = new EventLog())
      {
        eventLog.Log = eventLogName;
        eventLog.MaximumKilobytes = 20032;
        eventLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 7);
      }
    }

    // This function deletes an event log and its event log source
    // Parameter 
    // 1. Event log name (for your application)
    // 2. Event log source (of your application)
    public static void DeleteLog(string eventLogName, string eventLogSource)
    {
      if (EventLog.SourceExists(eventLogSource))
      {
        EventLog.DeleteEventSource(eventLogSource);
        EventLog.Delete(eventLogName);
      }
    }
  }
}
