/*
 * Names, finds, deletes and edits the operating system's scheduled jobs for one synchronization
 * selection. GetTaskname turns a profile, group or all-profiles selection into a job name. The
 * lookup and delete methods each open their own TaskService, use that name and dispose the service
 * when they finish.
 */
using OutlookSyncDb.Common;
using OutlookSyncDb.Tasks.V1;
using System;

namespace OutlookSyncDb.Tasks
{
    internal static class ScheduledTaskHelpers
    {
        public const bool ForceV1 = false;

        public static string GetTaskname(SynchronizeProfile.IProfileSelection selection)
        {
            // Profile selections put Uid inside the brackets of taskName and group selections put
            // GroupName there. For example, Uid 42 gives AppNameForTask followed by " - [42]". Any
            // other kind throws.
            return selection.Kind switch
            {
                SynchronizeProfile.SelectionKind.Profile =>
                    string.Format(taskName, selection.Uid),

                SynchronizeProfile.SelectionKind.Group =>
                    string.Format(taskName, selection.GroupName),

                SynchronizeProfile.SelectionKind.All =>
                    string.Format(taskName, "All"),

                _ => throw new Exception(Properties.Resources.ChoiseNotAllowed),
            };
        }

        public static bool IsTaskPresent(SynchronizeProfile.IProfileSelection selection)
        {
            using (var ts = new Microsoft.Win32.TaskScheduler.TaskService())
            {
                if (ts.GetTask(GetTaskname(selection)) != null)
                {
                    return true;
                }
                return false;
            }
        }

        public static void DeleteScheduledTask(SynchronizeProfile.IProfileSelection selection)
        {
            using (var ts = new Microsoft.Win32.TaskScheduler.TaskService())
            {
                // The true argument makes the wrapper throw when no job has that name, so
                // IsTaskPresent can be checked first.
                ts.RootFolder.DeleteTask(GetTaskname(selection), true);
            }
        }

        public static void DisplayTaskPropertySheet(SynchronizeProfile.ProfileSelection selection)
        {
            using (var dialog = new CreateOrUpdateScheduledTaskForm(selection))
            {
                _ = dialog.ShowDialog();
            }
        }

        private readonly static string taskName = Constants.AppNameForTask + " - [{0}]";
    }
}
