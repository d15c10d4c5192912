using System;
using System.Windows.Forms;

using TelteZa.EventLogHelpers.Properties;

namespace TelteZa.EventLogHelpers
{
  internal class Program
  {
    private static void Main(string[] args)
    {
      // Parameters:
      // 1 Task [-clearlog, -deletelog, -createlog]
      // 2 EventLogName
      // 3 EventLogSource
      try
      {
        if ((args == null) ||
            (args.Length == 0))
        {
          return; // continue silently
        }

        if (String.Compare(args[0], @"-clearlog", true) == 0)
          EventLogTask.ClearLog(args[1]);
        else if (String.Compare(args[0], @"-deletelog", true) == 0)
          EventLogTask.DeleteLog(args[1], args[2]);
        else if (String.Compare(args[0], @"-createlog", true) == 0)
          EventLogTask.CreateLog(args[1], args[2]);
      }
      catch (Exception e)
      {
        // Visible for debugging.
        MessageBox.Show(e.Message, Resource.MsgCaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
  }
}
