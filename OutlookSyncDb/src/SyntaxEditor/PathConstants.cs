/*
 * Gives the SyntaxEditor folder inside the application's startup directory.
 */
using System.IO;
using System.Windows.Forms;

namespace OutlookSyncDb.SyntaxEditor
{
    public static class PathConstants
    {
        public static string RootFolder => Path.Combine(Application.StartupPath, "SyntaxEditor");
    }
}
