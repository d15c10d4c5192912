/*
 * Wraps a selection as a node for a tree view. Each node carries an ID and the Parent ID it hangs
 * under, so the tree is assembled by matching Parent strings to ID strings. The root is "*All", a
 * group node is "*" plus the group name, and a profile node is the profile name. The constructors
 * pick the node kind, its icon flags and its parent; for profiles, the dynamic profile type
 * decides whether the node hangs under its group, the root or another profile. Sync state from the
 * profile's last run is copied into fields when the node is built and again on each
 * RefreshSyncState call.
 */
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// This class is to display a selection on a gui treeview control
    /// </summary>
    public class DisplayProfileSelection : ProfileSelection
    {
        /// <summary>
        /// Icon flags for the node; a deactivated node has Deactivated OR-ed onto its base icon,
        /// and ImageIndex maps the combined value to an image list slot.
        /// </summary>
        private SelectionIcon icon;

        private Profile profile;

        /// <summary>
        /// Snapshot of the last sync run, filled only by RefreshSyncState and left at defaults for
        /// nodes without a refreshable profile.
        /// </summary>
        private DateTime? lastSyncDuration;
        private DateTime? lastSyncDate;
        private int lastSyncResult;
        private int? lastSyncProcessId;

        /// <summary>
        /// Root-Element
        /// </summary>
        private const string rootId = "*All";

        /// <summary>
        /// Root node: the base constructor has already set Kind to All, and Parent stays null, so
        /// this node hangs under nothing.
        /// </summary>
        public DisplayProfileSelection()
        {
            this.icon = SelectionIcon.All;
        }

        /// <summary>
        /// Group node placed directly under the root; its ID becomes "*" plus the group name, which
        /// is the Parent string that grouped profiles point to.
        /// </summary>
        public DisplayProfileSelection(string groupName)
        {
            this.GroupName = groupName;
            this.Kind = SelectionKind.Group;
            this.icon = SelectionIcon.Group;
            this.Parent = rootId;
        }

        /// <summary>
        /// Profile node; allProfiles is only needed to locate the parent of a child profile, and
        /// without it a child stays under the root.
        /// </summary>
        public DisplayProfileSelection(Profile profile, IEnumerable<Profile> allProfiles)
        {
            this.profile = profile;
            this.Uid = profile.Uid;
            this.ProfileName = profile.ProfileName;
            this.GroupName = profile.ProfileGroup;
            this.Kind = SelectionKind.Profile;
            this.Parent = rootId;
            this.ProfileType = profile.DynamicProfileSettings.Type;

            // Single and parent profiles move under their group node when they have a group name,
            // otherwise they stay under the root; a child profile is placed under another profile
            // by that profile's name.
            switch (profile.DynamicProfileSettings.Type)
            {
                case DynamicProfileType.Single:
                    this.icon = SelectionIcon.Profile;
                    if (!string.IsNullOrEmpty(this.GroupName))
                    {
                        this.Parent = "*" + this.GroupName;
                    }
                    break;
                case DynamicProfileType.Parent:
                    this.icon = SelectionIcon.Parent;
                    if (!string.IsNullOrEmpty(this.GroupName))
                    {
                        this.Parent = "*" + this.GroupName;
                    }
                    break;
                case DynamicProfileType.Child:
                    this.icon = SelectionIcon.Child;
                    if (allProfiles != null)
                    {
                        // A child with an Outlook folder id hangs under the sibling child that
                        // shares its ParentUid and KeyValue but has no folder id; a child without
                        // one hangs under the profile whose Uid equals its ParentUid. If no
                        // profile matches, Parent becomes null.
                        if (!string.IsNullOrEmpty(profile.DynamicProfileSettings.OutlookFolderId))
                        {
                            // This is an outlook subfolder
                            this.Parent = allProfiles.FirstOrDefault(x => x.DynamicProfileSettings.ParentUid == profile.DynamicProfileSettings.ParentUid && string.IsNullOrEmpty(x.DynamicProfileSettings.OutlookFolderId) && x.DynamicProfileSettings.KeyValue == profile.DynamicProfileSettings.KeyValue)?.ProfileName;
                            this.icon = SelectionIcon.SubFolder;
                        }
                        else
                        {
                            this.Parent = allProfiles.FirstOrDefault(x => x.Uid == profile.DynamicProfileSettings.ParentUid.Value)?.ProfileName;
                        }
                    }
                    break;
            }
            // Reads the last sync result at construction so the node shows sync state at once;
            // parent profiles are skipped by IsSyncStateRefreshable.
            this.RefreshSyncState();

            // A child can be switched off through its dynamic settings even while the profile
            // itself is enabled; either case marks the node deactivated.
            if (!profile.Enabled || (profile.DynamicProfileSettings.Type == DynamicProfileType.Child && profile.DynamicProfileSettings.IsDeactivated))
            {
                this.icon |= SelectionIcon.Deactivated;
                this.IsDeactivated = true;
            }
        }

        /// <summary>
        /// Without the profile list a child profile keeps the root as its parent.
        /// </summary>
        public DisplayProfileSelection(Profile profile) : this(profile, null)
        {

        }

        public DynamicProfileType ProfileType { get; private set; }

        public DateTime? LastSyncDuration => this.lastSyncDuration;

        public DateTime? LastSyncDate => this.lastSyncDate;

        public int LastSyncResult => this.lastSyncResult;

        public int? LastSyncProcessId => this.lastSyncProcessId;

        public bool IsDeactivated { get; private set; }

        /// <summary>
        /// Index of the icon
        /// </summary>
        public int IconIndex => (int)this.icon;

        /// <summary>
        /// Maps the combined icon flags to a position in the tree view's image list; for example
        /// Child | Deactivated gives 6, and All or any combination not listed gives 7.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                switch (icon)
                {
                    case SelectionIcon.Profile:
                        return 4;
                    case SelectionIcon.Deactivated:
                        return 3;
                    case SelectionIcon.Group:
                        return 2;
                    case SelectionIcon.Parent:
                        return 0;
                    case SelectionIcon.Parent | SelectionIcon.Deactivated:
                        return 5;
                    case SelectionIcon.Child:
                        return 1;
                    case SelectionIcon.Child | SelectionIcon.Deactivated:
                        return 6;
                    case SelectionIcon.SubFolder:
                        return 13;
                    case SelectionIcon.SubFolder | SelectionIcon.Deactivated:
                        return 14;
                    case SelectionIcon.All:
                    default:
                        return 7;
                }
            }
        }

        /// <summary>
        /// Key that other nodes store in Parent, in the same formats the constructors use: group
        /// "Sales" yields "*Sales", and the root yields "*All".
        /// </summary>
        public string ID
        {
            get
            {
                switch (this.Kind)
                {
                    case SelectionKind.Profile:
                        return this.ProfileName;
                    case SelectionKind.Group:
                        return "*" + this.GroupName;
                    case SelectionKind.All:
                        return rootId;
                    case SelectionKind.Uid:
                        return $"{Uid}";
                    default:
                        return "";
                }
            }
        }

        public string Parent { get; private set; }

        /// <summary>
        /// True only for nodes that wrap a profile which is not a dynamic parent; group and root
        /// nodes have no profile.
        /// </summary>
        public bool IsSyncStateRefreshable => this.profile!=null && this.profile.DynamicProfileSettings.Type != DynamicProfileType.Parent;

        /// <summary>
        /// Can be called again later to pick up a newer run; for nodes that are not refreshable the
        /// existing fields are left untouched.
        /// </summary>
        public void RefreshSyncState()
        {
            if (this.IsSyncStateRefreshable)
            {
                var syncResult = this.profile.GetLastSyncResult();

                if (syncResult.LastSyncDuration.HasValue)
                {
                    // The duration's tick count is stored as a DateTime value with the same ticks.
                    this.lastSyncDuration = new DateTime(syncResult.LastSyncDuration.Value.Ticks);
                }
                else
                {
                    this.lastSyncDuration =null;
                }
                this.lastSyncDate = syncResult.LastSyncDate;
                this.lastSyncProcessId = syncResult.ProcessId;
                this.lastSyncResult = (int)syncResult.LastSyncResult;

            }
        }
    }
}
