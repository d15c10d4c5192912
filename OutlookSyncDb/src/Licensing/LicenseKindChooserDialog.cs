using DevExpress.XtraEditors;

namespace OutlookSyncDb.Licensing
{
    /// <summary>
    /// Asks which kind of licence the user wants to install: a current licence (key or licence file) or a legacy one.
    /// </summary>
    public partial class LicenseKindChooserDialog : XtraForm
    {
        public LicenseKindChooserDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True if the user chose a licence in the legacy format.
        /// </summary>
        public bool LegacyLicenseFormat => legacyLicenseCheckEdit.Checked;
    }
}
