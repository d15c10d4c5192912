/*
 * Chooses the contacts profile whose synchronised contacts this profile links its items to
 * (ContactLinkSettings.ContactProfileUid: the link id of an item is the database key that the
 * contacts profile stored for the linked Outlook contact). Offered are the other profiles whose
 * Outlook folder holds contacts, and "(no link)".
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OutlookSyncDb.Outlook;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public class ContactLinkSettingsDialog : XtraForm
    {
        /// <summary>
        /// This is a grid row. Uid is hidden by Browsable(false), and the two visible columns take
        /// their headers from DisplayName.
        /// </summary>
        private class ProfileRow
        {
            [Browsable(false)]
            public Guid Uid { get; set; }

            [DisplayName("Contacts profile")]
            public string ProfileName { get; set; }

            [DisplayName("Group")]
            public string ProfileGroup { get; set; }
        }

        private readonly BindingList<ProfileRow> rows = new BindingList<ProfileRow>();
        /// <summary>
        /// This is the index in rows of the profile linked now. It is 0 for no link, and -1 when
        /// the stored UID matches none of the offered profiles.
        /// </summary>
        private readonly int currentIndex;

        private LabelControl hintLabelControl;
        private GridControl profilesGridControl;
        private GridView profilesGridView;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public ContactLinkSettingsDialog(Profile profile)
        {
            InitializeComponent();
            // The "(no link)" row is added first, so it sits at index 0. Choosing it makes Uid
            // return Guid.Empty.
            rows.Add(new ProfileRow { Uid = Guid.Empty, ProfileName = "(no link)" });
            try
            {
                // The edited profile is left out, so it cannot link to itself. The others are
                // ordered by name.
                foreach (Profile other in Profile.GetProfileList(false).Where(x => x.Uid != profile.Uid && isContactProfile(x)).OrderBy(x => x.ProfileName))
                {
                    rows.Add(new ProfileRow { Uid = other.Uid, ProfileName = other.ProfileName, ProfileGroup = other.ProfileGroup });
                }
            }
            catch (Exception ex)
            {
                // If reading the profile list fails, the error is shown and the dialog still opens
                // with the rows added so far.
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            profilesGridControl.DataSource = rows;

            Guid current = profile.ContactLinkSettings?.ContactProfileUid ?? Guid.Empty;
            currentIndex = rows.ToList().FindIndex(x => x.Uid == current);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Focus is set once the form is shown and the grid holds its rows. Indexes 0 and -1
            // leave the grid's focus unchanged.
            if (currentIndex > 0)
            {
                profilesGridView.FocusedRowHandle = currentIndex;
            }
        }

        private static bool isContactProfile(Profile profile)
        {
            // EWS profiles are judged by their EWS folder, and profiles with other connectors by
            // their RDO folder.
            OutlookItemType itemType = profile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews
                ? profile.EwsFolder.DefaultItemType
                : profile.RdoFolder.DefaultItemType;
            return itemType == OutlookItemType.olContactItem;
        }

        /// <summary>
        /// The UID of the chosen contacts profile; Guid.Empty for no link.
        /// </summary>
        public Guid Uid
        {
            // With no focused row, this returns Guid.Empty, the same value as "(no link)".
            get { return (profilesGridView.GetFocusedRow() as ProfileRow)?.Uid ?? Guid.Empty; }
        }

        private void InitializeComponent()
        {
            hintLabelControl = new LabelControl();
            profilesGridControl = new GridControl();
            profilesGridView = new GridView();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            ((ISupportInitialize)profilesGridControl).BeginInit();
            ((ISupportInitialize)profilesGridView).BeginInit();
            SuspendLayout();

            hintLabelControl.Location = new Point(12, 12);
            hintLabelControl.Text = "Link the items of this profile to the contacts of:";

            profilesGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            profilesGridControl.Location = new Point(12, 34);
            profilesGridControl.Size = new Size(436, 260);
            profilesGridControl.MainView = profilesGridView;
            profilesGridView.GridControl = profilesGridControl;
            profilesGridView.OptionsBehavior.Editable = false;
            profilesGridView.OptionsView.ShowGroupPanel = false;

            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(292, 304);
            okButton.Size = new Size(75, 25);
            okButton.Text = "OK";
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(373, 304);
            cancelButton.Size = new Size(75, 25);
            cancelButton.Text = "Cancel";

            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(460, 341);
            Controls.Add(hintLabelControl);
            Controls.Add(profilesGridControl);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            MinimizeBox = false;
            Name = "ContactLinkSettingsDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Contact link";
            ((ISupportInitialize)profilesGridView).EndInit();
            ((ISupportInitialize)profilesGridControl).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
