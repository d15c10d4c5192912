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
        private async void onMigrateStateMenuItemClick(object sender1, EventArgs e1) { await migrateStateFromOtherProfileAsync((sender1 as DXMenuItem)?.Tag as Profile); }
        private void onRenameProfileMenuItemClick(object sender1, EventArgs e1) => renameProfileInteractive((sender1 as DXMenuItem)?.Tag as Profile);
        private void onDeleteProfileMenuItemClick(object sender1, EventArgs e1) => deleteProfileInteractive((sender1 as DXMenuItem)?.Tag as Profile);
        private void onShowFilteredLogMenuItemClick(object sender1, EventArgs e1) => showFilteredLog((sender1 as DXMenuItem)?.Tag as Profile);
        private void onDeleteOrphanChildProfilesMenuItemClick(object sender1, EventArgs e1) => deleteOrphanChildProfilesInteractive((sender1 as DXMenuItem)?.Tag as Profile);
        private void onShowDynamicControlTableMenuItemClick(object sender1, EventArgs e1) => showDynamicControlTable((sender1 as DXMenuItem)?.Tag as Profile);
        private void onShowTaskConfigurationMenuItemClick(object sender1, EventArgs e1) => showTaskConfigurationDialogInteractive((sender1 as DXMenuItem)?.Tag as DisplayProfileSelection);
    }
}
