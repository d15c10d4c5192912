/*
 * Describes which profiles a sync run targets (all, one group, one profile by name, or one Uid),
 * which command and option to run, and optional keys that narrow the run. Selections are built
 * from command-line arguments by GetFromArgs or from an &-separated request string by
 * GetFromRequestInput. SyncArguments writes a selection back out as a command line using the same
 * token constants. DisplayName and CommandDescription render the selection as localized text.
 * Targeting properties have protected setters, so only this class and derived classes such as
 * DisplayProfileSelection change them.
 */
using OutlookSyncDb.Properties;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class ProfileSelection : IProfileSelection
    {
        /// <summary>
        /// Every selection starts as a sync of all profiles; factories and derived constructors
        /// then narrow Kind or change Command.
        /// </summary>
        public ProfileSelection()
        {
            this.Kind = SelectionKind.All;
            this.Command = SelectionCommand.Sync;
        }

        /// <summary>
        /// Short label per kind: the Uid kind shows the Guid's default string form, and All uses
        /// the Resources.Alle text.
        /// </summary>
        public string DisplayName
        {
            get
            {
                switch (Kind)
                {
                    case SelectionKind.Profile:
                        return this.ProfileName;
                    case SelectionKind.Uid:
                        return this.Uid.ToString();
                    case SelectionKind.Group:
                        return this.GroupName;
                    case SelectionKind.All:
                        return Resources.Alle;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Builds readable text from the command name, then the target unless the command is None,
        /// then each non-empty key in the order key value, data source key, database key, folder
        /// name. For a sync of group "Sales" with key "42", the Synchronization text is followed by
        /// the group title ="Sales" and the key title ="42", comma-separated. Option is not
        /// included.
        /// </summary>
        public string CommandDescription
        {
            get
            {
                string commandDescription = null;
                switch (Command)
                {
                    case SelectionCommand.Sync:
                        commandDescription = Resources.Synchronization;
                        break;
                    case SelectionCommand.ResetIcs:
                        commandDescription = Resources.ResetIcsCommand;
                        break;
                    case SelectionCommand.None:
                    default:
                        commandDescription = Resources.InvalidCommand;
                        break;
                }
                if (Command != SelectionCommand.None)
                {


                    switch (Kind)
                    {
                        case SelectionKind.Profile:
                            commandDescription += $", {Resources.ProfileDescTitle}=\"{ProfileName}\"";
                            break;
                        case SelectionKind.Group:
                            commandDescription += $", {Resources.GroupDescTitle}=\"{GroupName}\"";
                            break;
                        case SelectionKind.All:
                            commandDescription += $", {Resources.AllProfilesDescTitle}";
                            break;
                        case SelectionKind.Uid:
                            commandDescription += $", Uid={Uid}";
                            break;
                        default:
                            break;
                    }
                }
                if (!string.IsNullOrEmpty(this.DynDataKey))
                {
                    commandDescription += $", {Resources.KeyValueDesc}=\"{this.DynDataKey}\"";
                }
                if (!string.IsNullOrEmpty(this.DynDataSourceKey))
                {
                    commandDescription += $", {Resources.DatasourceKeyDesc}=\"{this.DynDataSourceKey}\"";
                }
                if (!string.IsNullOrEmpty(this.DbItemKey))
                {
                    commandDescription += $", {Resources.DatabasekeyDesc}=\"{this.DbItemKey}\"";
                }
                if (!string.IsNullOrEmpty(this.FolderName))
                {
                    commandDescription += $", {Resources.FolderNameDesc}=\"{this.FolderName}\"";
                }
                return commandDescription;
            }
        }

        /// <summary>
        /// Produces the command line that GetFromArgs reads: for known kinds the /sync token and
        /// the target, then non-empty keys and /commonsettings. Values are wrapped in quotes so
        /// names containing spaces stay one argument. For example group "Sales" with key "42" gives
        /// /sync /group "Sales" /key "42".
        /// </summary>
        public string SyncArguments
        {
            get
            {
                string syncArguments = string.Empty;
                switch (Kind)
                {
                    case SelectionKind.Profile:
                        // A profile selection that also carries a Uid is written as /uid with that
                        // Guid rather than by name.
                        if (this.Uid != Guid.Empty)
                        {
                            syncArguments = $"{SyncArg} {uidArg} {Uid}";
                        }
                        else
                        {
                            syncArguments = $"{SyncArg} {ProfileArg} \"{ProfileName}\"";
                        }
                        break;
                    case SelectionKind.Uid:
                        syncArguments = $"{SyncArg} {uidArg} {Uid}";
                        break;
                    case SelectionKind.Group:
                        syncArguments = $"{SyncArg} {groupArg} \"{GroupName}\"";
                        break;
                    case SelectionKind.All:
                        syncArguments = SyncArg;
                        break;
                }

                if (!string.IsNullOrEmpty(this.DynDataSourceKey))
                {
                    syncArguments = $"{syncArguments} {dynDataSourceKeyArg} \"{this.DynDataSourceKey}\"";
                }
                if (!string.IsNullOrEmpty(this.DynDataKey))
                {
                    syncArguments = $"{syncArguments} {dynDataPkKeyArg} \"{this.DynDataKey}\"";
                }

                if (!string.IsNullOrEmpty(this.DbItemKey))
                {
                    syncArguments = $"{syncArguments} {dbItemKeyArg} \"{this.DbItemKey}\"";
                }
                if (!string.IsNullOrEmpty(this.FolderName))
                {
                    syncArguments = $"{syncArguments} {folderNameArg} \"{this.FolderName}\"";
                }
                if (this.UseCommonAppSettings == true)
                {
                    syncArguments = $"{syncArguments} {UseCommonAppSettingsArg}";
                }
                return syncArguments;
            }
        }

        /// <summary>
        /// Returns null when args is null, or when neither a command token at position 0 nor a
        /// target at positions 1 and 2 is recognized.
        /// </summary>
        public static ProfileSelection GetFromArgs(string[] args)
        {
            ProfileSelection output = null;

            // Only args[0] is checked for the command, so at most one of the following checks
            // matches; "*" is read like /sync.
            if (args != null)
            {
                // Extract command
                if (
                    (args.Length >= 1 && string.Compare(args[0], SyncArg, StringComparison.CurrentCultureIgnoreCase) == 0)
                    || (args.Length >= 1 && args[0] == "*") // for back. comp. with version 3
                    )
                {
                    output = new ProfileSelection();
                }

                if (
                    (args.Length >= 1 && string.Compare(args[0], resetIcsArg, StringComparison.CurrentCultureIgnoreCase) == 0)
                    )
                {
                    output = new ProfileSelection()
                    {
                        Command = SelectionCommand.ResetIcs,
                    };
                }

                if ((args.Length >= 1 && string.Compare(args[0], syncArgNotNew, StringComparison.CurrentCultureIgnoreCase) == 0))
                {
                    output = new ProfileSelection()
                    {
                        Option = SyncOption.NotNew
                    };
                }

                if ((args.Length >= 1 && string.Compare(args[0], syncArgOnlyNew, StringComparison.CurrentCultureIgnoreCase) == 0))
                {
                    output = new ProfileSelection()
                    {
                        Option = SyncOption.OnlyNew
                    };
                }

                if ((args.Length >= 1 && string.Compare(args[0], syncArgIgnoreIcs, StringComparison.CurrentCultureIgnoreCase) == 0))
                {
                    output = new ProfileSelection()
                    {
                        Option = SyncOption.IgnoreIcs
                    };
                }

                // Extract Profile (a target keeps the command and option read above)
                if (args.Length >= 3)
                {
                    // The target name sits at args[1] and its value at args[2], compared ignoring
                    // case. If no command was recognized, ??= creates a plain sync selection so a
                    // target alone still works. A Uid value that is not a valid Guid makes new
                    // Guid throw FormatException.
                    if (string.Compare(args[1], uidArg, true) == 0)
                    {
                        output ??= new ProfileSelection();
                        output.Kind = SelectionKind.Uid;
                        output.Uid = new Guid(args[2]);
                    }
                    if (string.Compare(args[1], groupArg, true) == 0)
                    {
                        output ??= new ProfileSelection();
                        output.Kind = SelectionKind.Group;
                        output.GroupName = args[2];
                    }
                    if (string.Compare(args[1], ProfileArg, true) == 0)
                    {
                        output ??= new ProfileSelection();
                        output.Kind = SelectionKind.Profile;
                        output.ProfileName = args[2];
                    }
                }

                if (output != null)
                {
                    // Key pairs are read as name at i-1 and value at i, starting after the target:
                    // for /sync /group "Sales" /key 42, i=4 finds /key at index 3 and sets
                    // DynDataKey to "42". Unknown names are skipped and a later duplicate
                    // overwrites an earlier one.
                    for (int i = 4; i < args.Length; i = i + 2)
                    {
                        if (string.Compare(args[i - 1], dynDataSourceKeyArg, true) == 0)
                        {
                            output.DynDataSourceKey = args[i];
                        }
                        if (string.Compare(args[i - 1], dynDataPkKeyArg, true) == 0)
                        {
                            output.DynDataKey = args[i];
                        }
                        if (string.Compare(args[i - 1], dbItemKeyArg, true) == 0)
                        {
                            output.DbItemKey = args[i];
                        }
                        if (string.Compare(args[i - 1], folderNameArg, true) == 0)
                        {
                            output.FolderName = args[i];
                        }
                    }
                    // /commonsettings is recognized at any position, whether or not it falls on a
                    // pair boundary.
                    if (args.Any(x => string.Compare(x, UseCommonAppSettingsArg, StringComparison.CurrentCultureIgnoreCase) == 0))
                    {
                        output.UseCommonAppSettings = true;
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Parses a request string of &amp;-separated parts such as Sync=Profile!Main&amp;Key=42,
        /// matching case-insensitively; null input returns null.
        /// </summary>
        public static ProfileSelection GetFromRequestInput(string input)
        {
            if (input != null)
            {
                ProfileSelection selection = null;

                // The all-profiles form is recognized only when the whole input equals Sync=All.
                if (string.Compare(input, syncAllCommand, true) == 0)
                {
                    selection = new ProfileSelection();
                }
                // Each pattern takes the text after its prefix when the prefix starts the input or
                // follows an &, up to the next & or the end; for Sync=Group!Sales&Key=42 the group
                // match is "Sales".
                var groupCommand = Regex.Match(input, $@"(?<=(^|&){syncGroupPrefix}).*?(?=&|$)", RegexOptions.IgnoreCase);
                var profileCommand = Regex.Match(input, $@"(?<=(^|&){syncProfileNamePrefix}).*?(?=&|$)", RegexOptions.IgnoreCase);
                var uidCommand = Regex.Match(input, $@"(?<=(^|&){syncUidPrefix}).*?(?=&|$)", RegexOptions.IgnoreCase);

                // Checks run in order and each success replaces the previous selection, so a Uid
                // part wins over a profile part, which wins over a group part.
                if (groupCommand.Success)
                {
                    selection = new ProfileSelection()
                    {
                        Kind = SelectionKind.Group,
                        GroupName = groupCommand.Value,
                    };
                }

                if (profileCommand.Success)
                {
                    selection = new ProfileSelection()
                    {
                        Kind = SelectionKind.Profile,
                        ProfileName = profileCommand.Value,
                    };
                }

                if (uidCommand.Success)
                {
                    selection = new ProfileSelection()
                    {
                        Kind = SelectionKind.Uid,
                        Uid = new Guid(uidCommand.Value),
                    };
                }


                if (selection != null)
                {
                    // Selections from request input always use the common application settings.
                    selection.UseCommonAppSettings = true;

                    // should process the keys:
                    var dataSourceMatch = Regex.Match(input, @"(?<=(^|&)SourceKey=).*?(?=&|$)", RegexOptions.IgnoreCase);
                    if (dataSourceMatch.Success)
                    {
                        selection.DynDataSourceKey = dataSourceMatch.Value;
                    }

                    // The lookbehind needs "Key=" at the start or right after &, so a SourceKey
                    // part does not also fill DynDataKey.
                    var keyMatch = Regex.Match(input, @"(?<=(^|&)Key=).*?(?=&|$)", RegexOptions.IgnoreCase);
                    if (keyMatch.Success)
                    {
                        selection.DynDataKey = keyMatch.Value;
                    }

                    var dbItemKeyMatch = Regex.Match(input, @"(?<=(^|&)DbItemKey=).*?(?=&|$)", RegexOptions.IgnoreCase);
                    if (dbItemKeyMatch.Success)
                    {
                        selection.DbItemKey = dbItemKeyMatch.Value;
                    }

                    var folderNameMatch = Regex.Match(input, @"(?<=(^|&)FolderName=).*?(?=&|$)", RegexOptions.IgnoreCase);
                    if (folderNameMatch.Success)
                    {
                        selection.FolderName = folderNameMatch.Value;
                    }
                }

                if (selection != null)
                {
                    // Command is already Sync from the constructor; this keeps every request
                    // selection at Sync.
                    selection.Command = SelectionCommand.Sync;
                }

                return selection;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns DisplayName, so the selection shows its label wherever it is converted to text.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayName;
        }

        /// <summary>
        /// If no profile is selected all profiles will be used
        /// </summary>
        public Guid Uid { get; protected set; }

        public string ProfileName { get; protected set;}

        public string GroupName { get; protected set; }

        public SelectionKind Kind { get; protected set; }

        /// <summary>
        /// GetFromArgs sets this when /commonsettings appears and GetFromRequestInput always sets
        /// it; SyncArguments then appends /commonsettings.
        /// </summary>
        public bool UseCommonAppSettings { get; set; }

        public SelectionCommand Command { get; protected set; }


        public string DynDataSourceKey { get; set; }

        public string DynDataKey { get; set; }

        /// <summary>
        /// GetFromArgs sets this from the /sync-notnew, /sync-onlynew and /sync-ignoreics tokens.
        /// </summary>
        public SyncOption Option { get; set; }

        public  string DbItemKey { get; set; }

        /// <summary>
        /// ignored unless syncing one profile is selected
        /// </summary>
        public string FolderName { get; set; }

        /// <summary>
        /// Command-line tokens shared by SyncArguments and GetFromArgs so that written and parsed
        /// forms match; matching against them ignores case.
        /// </summary>
        protected const string uidArg = "/uid";
        protected const string groupArg = "/group";
        protected const string dynDataSourceKeyArg = "/sourcekey";
        protected const string dynDataPkKeyArg = "/key";
        protected const string dbItemKeyArg = "/dbitemkey";
        protected const string folderNameArg = "/foldername";
        protected const string resetIcsArg = "/resetics";
        protected const string syncArgNotNew = "/sync-notnew";
        protected const string syncArgOnlyNew = "/sync-onlynew";
        protected const string syncArgIgnoreIcs = "/sync-ignoreics";


        public const string UseCommonAppSettingsArg = "/commonsettings";
        public const string ProfileArg = "/profile";
        public const string SyncArg = "/sync";


        /// <summary>
        /// Prefixes for GetFromRequestInput; the group, profile and Uid prefixes are inserted into
        /// regex patterns as written.
        /// </summary>
        private const string syncGroupPrefix = "Sync=Group!";
        private const string syncProfileNamePrefix = "Sync=Profile!";
        private const string syncUidPrefix = "Sync=Uid!";
        private const string syncAllCommand = "Sync=All";
    }
}
