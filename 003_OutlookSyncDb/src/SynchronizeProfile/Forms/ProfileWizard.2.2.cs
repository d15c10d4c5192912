using DevExpress.XtraEditors;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : DevExpress.XtraEditors.XtraForm
    {
    }
}
