/*
 * Supplies fixed application values: names, folders, file paths, Outlook item type numbers, and
 * lock and service identifiers. The static constructor fills the backing fields once, before any
 * member is first read, and the properties expose them read-only.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.Common;

public static class Constants
{
    public const string RemoteSupportExeFile = "AnyDesk-Client.exe";
    /// <summary> Outlook item type numbers as <see cref="Outlook.OutlookFieldProperties.ItemType"/> holds them. </summary>
    public const int olMail = (int)Outlook.OutlookItemType.olMailItem;
    public const int olAppointment = (int)Outlook.OutlookItemType.olAppointmentItem;
    public const int olContact = (int)Outlook.OutlookItemType.olContactItem;
    private static string taskAuthor;
    private static string appNameForTask;
    private static string appName;
    private static string initialProfileFolder;
    private static string serviceName;
    private static bool restrictEvaluation;
    private static string evalualtionLicenseUrl;

    static Constants()
    {
        evalualtionLicenseUrl = Resources.TestLicenseUrl;
        appName = "AnySync to Exchange";
        appNameForTask = "AnySync to Exchange";
        taskAuthor = "Obvenor Briteno Software";
        // The pipe-delimited token is kept as written; nothing here expands it into a real folder.
        initialProfileFolder = @"|MyDocuments|AnySync to Exchange";
        restrictEvaluation = true;

        serviceName = "RmLvSyncSvc";
    }

    public static string EvaluationLicenseUrl => evalualtionLicenseUrl;
    public static bool RestrictEvaluation => restrictEvaluation;
    public static string InitialProfileFolder => initialProfileFolder;
    public static string TaskAuthor => taskAuthor;
    public static string AppNameForTask => appNameForTask;
    public static string AppName => appName;
    /// <summary>
    /// Both helper paths are built from Application.StartupPath, the folder of the running
    /// executable.
    /// </summary>
    public static string UpdaterPath => Path.Combine(Application.StartupPath, "updater.exe");
    /// <summary>
    /// Only the file name of the executing assembly's code base is returned, without its folder.
    /// </summary>
    public static string AssemblyNameCodeBase => Path.GetFileName(Assembly.GetExecutingAssembly().CodeBase);

    public static string HelpFilePath => Path.Combine(Application.StartupPath, "Help-de.chm");

    /// <summary>
    /// The Global\\ prefix puts the named kernel object in the machine-wide namespace, so it is
    /// shared across user sessions.
    /// </summary>
    public static string GlobalLockIdentifier => "Global\\OutlookSyncDb-GLock";

    public static string ServiceName => serviceName;
}
