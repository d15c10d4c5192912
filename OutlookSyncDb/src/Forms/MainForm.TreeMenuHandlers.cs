/*
 * Context-menu click handlers for the profile tree. Each one reads the object stored in the
 * clicked DXMenuItem's Tag and passes it to the matching interactive routine of the form. If the
 * sender is not a DXMenuItem, or the Tag is not of the expected type, null is passed on.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraScheduler;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Windows.Forms;

namespace OutlookSyncDb.Forms
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Declared async void so the event handler can await the migration; its exceptions surface
        /// on the UI thread and do not come back to the caller.
        /// </summary>
        private async void onMigrateStateMenuItemClick(object sender, EventArgs e) { await migrateStateFromOtherProfileAsync((sender as DXMenuItem)?.Tag as Profile); }
        private void onRenameProfileMenuItemClick(object sender, EventArgs e) => renameProfileInteractive((sender as DXMenuItem)?.Tag as Profile);
        private void onDeleteProfileMenuItemClick(object sender, EventArgs e) => deleteProfileInteractive((sender as DXMenuItem)?.Tag as Profile);
        private void onShowFilteredLogMenuItemClick(object sender, EventArgs e) => showFilteredLog((sender as DXMenuItem)?.Tag as Profile);
        private void onDeleteOrphanChildProfilesMenuItemClick(object sender, EventArgs e) => deleteOrphanChildProfilesInteractive((sender as DXMenuItem)?.Tag as Profile);
        private void onShowDynamicControlTableMenuItemClick(object sender, EventArgs e) => showDynamicControlTable((sender as DXMenuItem)?.Tag as Profile);
        /// <summary>
        /// Unlike the other handlers, this one expects a DisplayProfileSelection in the Tag, so it
        /// can also act on a group or All entry and not only a single profile.
        /// </summary>
        private void onShowTaskConfigurationMenuItemClick(object sender, EventArgs e) => showTaskConfigurationDialogInteractive((sender as DXMenuItem)?.Tag as DisplayProfileSelection);
    }
}
