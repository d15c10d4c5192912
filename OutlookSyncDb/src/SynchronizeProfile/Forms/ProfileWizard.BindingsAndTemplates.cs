/*
 * Connects the wizard's editors to the profile being edited and fills in settings produced by
 * template dialogs. intializePropertiesBinding points binding sources and property grids at parts
 * of EditProfile, fills combo boxes with enum values and image items, and then calls oemBindings.
 * templateValuesDialogButton_Click picks a dialog by the profile's template name. It writes the
 * dialog's answers as plain or encrypted text substitutions through SetTextSubstitution, and for
 * some templates it also rewrites web service request settings. The grids are refreshed afterwards
 * because the lists are changed directly rather than through the editors. The remaining handlers
 * enable dependent check boxes, open the LDAP dialog and reveal hidden template layout items.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using OutlookSyncDb.SynchronizeProfile.DbSharePoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : XtraForm
    {


        /// <summary>
        /// Every binding reads EditProfile, so it must already be set before this runs.
        /// EditProfile.DbWebService and EditProfile.BodyFieldSettings are dereferenced directly, so
        /// a null in either would throw here.
        /// </summary>
        private void intializePropertiesBinding()
        {
            // These two binding sources wrap the same lists that SetTextSubstitution later adds to
            // and edits. That is why the template handler calls RefreshDataSource on both grids
            // afterwards.
            textSubstitutionsFieldBindingSource.DataSource = EditProfile.TextSubstitutions;
            encryptedTextSubstitutionBindingSource.DataSource = EditProfile.EncryptedTextSubstitutions;

            journalTypeComboBoxEdit.SetFlags(typeof(JournalTypeFlag));
            dbConnectionMethodComboBoxEdit.Properties.Items.AddEnum<DbConnectionMethod>();

            // Each item shows a resource text, carries a TransmissionBehaviour as its value and
            // names an image by index. The DB-direction combos use indexes 38 to 40 and the
            // Outlook-direction combos use 41 to 43, so the same behaviour value is drawn with a
            // different image for each direction.
            toDbBehaviourItemImageComboBox.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    Properties.Resources.TransmissionAlways,
                    TransmissionBehaviour.Always,
                    38));

            toDbBehaviourItemImageComboBox.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    Properties.Resources.TransmissionNew,
                    TransmissionBehaviour.OnlyNew,
                    39));

            toDbBehaviourItemImageComboBox.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    Properties.Resources.TransmissionNever,
                    TransmissionBehaviour.Never,
                    40));

            toOutlookBehaviourItemImageComboBox.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    Properties.Resources.TransmissionAlways,
                    TransmissionBehaviour.Always,
                    41));

            toOutlookBehaviourItemImageComboBox.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    Properties.Resources.TransmissionNew,
                    TransmissionBehaviour.OnlyNew,
                    42));

            toOutlookBehaviourItemImageComboBox.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    Properties.Resources.TransmissionNever,
                    TransmissionBehaviour.Never,
                    43));

            // The second DB/Outlook combo pair gets exactly the same items and image indexes as
            // the first pair. Any new behaviour value has to be added to all four combos to keep
            // them in step.
            toDbBehaviourItemImageComboBox1.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    Properties.Resources.TransmissionAlways,
                    TransmissionBehaviour.Always,
                    38));

            toDbBehaviourItemImageComboBox1.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    Properties.Resources.TransmissionNew,
                    TransmissionBehaviour.OnlyNew,
                    39));

            toDbBehaviourItemImageComboBox1.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    Properties.Resources.TransmissionNever,
                    TransmissionBehaviour.Never,
                    40));

            toOutlookBehaviourItemImageComboBox1.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    Properties.Resources.TransmissionAlways,
                    TransmissionBehaviour.Always,
                    41));

            toOutlookBehaviourItemImageComboBox1.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    Properties.Resources.TransmissionNew,
                    TransmissionBehaviour.OnlyNew,
                    42));

            toOutlookBehaviourItemImageComboBox1.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    Properties.Resources.TransmissionNever,
                    TransmissionBehaviour.Never,
                    43));

            // Both hash behaviour combos are filled from the same enum, so they always offer the
            // same choices.
            hashBehaviourComboBox.Items.AddEnum(typeof(HashBehaviour));
            hashBehaviourComboBox1.Items.AddEnum(typeof(HashBehaviour));

            tablePropertyGridControl.SelectedObject = EditProfile.Table;
            outlookPropertyGridControl.SelectedObject = EditProfile.OutlookConnection;
            rdoFolderPropertyGridControl.SelectedObject = EditProfile.RdoFolder;
            ewsFolderPropertyGridControl.SelectedObject = EditProfile.EwsFolder;
            dbConnectionPropertyGridControl.SelectedObject = EditProfile.DbConnection;
            // Two different grids are both given EditProfile.SyncProperties, so they present the
            // same settings on two pages.
            syncPropertiesPropertyGridControl.SelectedObject = EditProfile.SyncProperties;
            outlookSyncPropertiesPropertyGridControl.SelectedObject = EditProfile.SyncProperties;
            pkPropertiesBindingSource.DataSource = EditProfile.PkProperties;
            userFieldRelGridControl.DataSource = EditProfile.UserFieldRelations;
            profileBindingSource.DataSource = EditProfile;
            dynamicProfilePropertyGridControl.SelectedObject = EditProfile.DynamicProfileSettings;
            attachmentSettingsPropertyGridControl.SelectedObject = EditProfile.AttachmentSettings;
            webServicePropertyGridControl2.SelectedObject = EditProfile.DbWebService;
            // The request grids are bound to the request objects as they are at this moment. The
            // template handler changes these objects in place and then calls Refresh on the
            // post-insert grid so it shows the new URL.
            webServiceDeletePropertyGridControl.SelectedObject = EditProfile.DbWebService.DeleteItemRequest;
            webServiceInsertPropertyGridControl.SelectedObject = EditProfile.DbWebService.InsertItemRequest;
            webServiceUpdatePropertyGridControl.SelectedObject = EditProfile.DbWebService.UpdateItemRequest;
            webServicePostInsertPropertyGridControl.SelectedObject = EditProfile.DbWebService.PostInsertItemRequest;
            dbSharePointPropertyGridControl.SelectedObject = EditProfile.DbSharePoint;
            userDefinedBodyFieldBindingSource.DataSource = EditProfile.BodyFieldSettings.Tags;

            // The OEM-specific bindings run last, after all the standard bindings above are in
            // place.
            oemBindings();
        }

        private void ldapSettingsButton_Click(object sender, EventArgs e)
        {
            // The result of ShowDialog is not checked here, so any change to the profile is left
            // to the dialog itself.
            var dialog = new LdapConnectionDialog(EditProfile, false);
            dialog.ShowDialog();
        }

        private void showPage2CheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The sub-option can only be edited while the page is shown. Disabling it does not
            // clear its checked value.
            showOnlyTextSubstitutionsOnPage2CheckEdit.Enabled = showPage2CheckEdit.Checked;
        }

        private void showPage3CheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Same coupling as for page 2: the connection-only option can only be edited while
            // page 3 is shown.
            showOnlyConnectionOnPage3CheckEdit.Enabled = showPage3CheckEdit.Checked;
        }

        /// <summary>
        /// The switch compares exact, case-sensitive template names. If a dialog is not confirmed,
        /// the handler breaks out without changing anything, though the grid refreshes still run.
        /// Any exception is shown in a message box, and substitutions written before the failure
        /// stay in place.
        /// </summary>
        private void templateValuesDialogButton_Click(object sender, EventArgs e)
        {
            try
            {
                switch (EditProfile.ProfileTemplate)
                {
                    case "Ninox":
                        // The dialog receives all current substitutions, which it can use to
                        // prefill its fields.
                        var ninoxForm = new NinoxTemplateDialog(EditProfile.AllTextSubstitutions);

                        if (ninoxForm.ShowDialog() != DialogResult.OK) break;

                        // The access token goes into the encrypted list. The other Ninox values go
                        // into the plain list with ValueChangeIsCritical set, because the third
                        // argument is isEncrypted and the fourth is the critical flag.
                        SetTextSubstitution("Ninox-AccessToken", ninoxForm.AccessToken, true);
                        SetTextSubstitution("Ninox-TeamId", ninoxForm.TeamId, false, true);
                        SetTextSubstitution("Ninox-DatabaseId", ninoxForm.DatabaseId, false, true);
                        SetTextSubstitution("Ninox-TableId", ninoxForm.TableId, false, true);
                        SetTextSubstitution("Ninox-APIUrl", ninoxForm.BaseApiUrl, false, true);

                        // The get-items field list is emptied first, so the dialog's fields
                        // replace the old ones instead of being appended to them.
                        EditProfile.DbWebService.GetItemsRequest.Fields.Clear();
                        EditProfile
                            .DbWebService.GetItemsRequest
                            .Fields.AddRange(ninoxForm.DbFields);

                        EditProfile.PkProperties.PkIsAutoValue = true;
                        // The primary key becomes the new field named "_id". If the dialog
                        // returned no such field, FirstOrDefault yields null and the key field is
                        // cleared while PkIsAutoValue stays true.
                        EditProfile.PkProperties.PrimaryKeyField = EditProfile.DbWebService.GetItemsRequest.Fields.FirstOrDefault(x => x.Name == "_id");
                        break;
                    case "CentralStationCrmTask":
                    case "CentralStationCrmCalendar":
                        // Both CentralStation templates share one dialog, and the boolean tells it
                        // to work in calendar mode.
                        var centralStationCrmTaskForm = new CentralStationCrmTemplateDialog(
                            EditProfile.AllTextSubstitutions,
                            EditProfile.ProfileTemplate == "CentralStationCrmCalendar");

                        if (centralStationCrmTaskForm.ShowDialog() != DialogResult.OK) break;

                        SetTextSubstitution("CS-AccountName", centralStationCrmTaskForm.AccountAddress, false, true);
                        SetTextSubstitution("CS-ApiKey", centralStationCrmTaskForm.ApiKey, true);
                        SetTextSubstitution("CS-UserId", centralStationCrmTaskForm.UserId, false, true);

                        // For the task template the group calendar substitution is not written, so
                        // any existing one keeps its old value.
                        if (EditProfile.ProfileTemplate == "CentralStationCrmCalendar")
                            SetTextSubstitution("CS-GroupCalendarId", centralStationCrmTaskForm.GroupCalendarId, false, true);
                        break;
                    case "ActTasks":
                        var actTasksForm = new ActTemplateDialog(EditProfile.AllTextSubstitutions, ProfileTemplateKind.ActTasks);

                        if (actTasksForm.ShowDialog() != DialogResult.OK) break;

                        SetTextSubstitution("Act-Url", actTasksForm.ActUrl, false, true);
                        SetTextSubstitution("Act-UserName", actTasksForm.ActUserName, false, true);
                        SetTextSubstitution("Act-Password", actTasksForm.ActPassword, true);
                        SetTextSubstitution("Act-DatabaseName", actTasksForm.ActDatabaseName, false, true);
                        // The numeric ids are turned into text with Convert.ToString.
                        // Act-TaskTypeId and Act-TypeFilter are added without the critical flag.
                        SetTextSubstitution("Act-TaskTypeId", Convert.ToString(actTasksForm.ActTaskTypeId));
                        SetTextSubstitution("Act-ContactsUserId", Convert.ToString(actTasksForm.ActContactsUserId), false, true);
                        SetTextSubstitution("Act-TypeFilter", actTasksForm.ActTypeFilter);
                        break;
                    case "ActContacts":
                        var actContactsForm = new ActTemplateDialog(
                            EditProfile.AllTextSubstitutions, 
                            ProfileTemplateKind.ActContacts);

                        if (actContactsForm.ShowDialog() != DialogResult.OK)
                            break;

                        SetTextSubstitution("Act-Url", actContactsForm.ActUrl, false, true);
                        SetTextSubstitution("Act-UserName", actContactsForm.ActUserName, false, true);
                        SetTextSubstitution("Act-Password", actContactsForm.ActPassword, true);
                        SetTextSubstitution("Act-DatabaseName", actContactsForm.ActDatabaseName, false, true);
                        // A null group filter or history filter is stored as an empty string, so
                        // these substitutions always exist after a confirmed dialog.
                        SetTextSubstitution("Act-GroupFilterId", actContactsForm.ActGroupFilterId ?? "");
                        SetTextSubstitution("Act-HistoryFilter", actContactsForm.ActHistoryTypeFilter ?? "");

                        // The URLs refer to substitutions through %Name% placeholders that were
                        // written just above. With a group filter, the get-items URL reads the
                        // group's associated contacts, and the post-insert URL includes the group
                        // id and an [InsertDataXPath] marker. Without a filter, contacts are read
                        // directly and the post-insert URL is emptied.
                        if (!string.IsNullOrEmpty(actContactsForm.ActGroupFilterId))
                        {
                            EditProfile.DbWebService.GetItemsRequest.Url
                                = "%Act-Url%/api/groups/%Act-GroupFilterId%/associated-contacts";

                            EditProfile.DbWebService.PostInsertItemRequest.Url
                                = "%Act-Url%/api/contacts/[InsertDataXPath]id[/InsertDataXPath]/associated-groups/%Act-GroupFilterId%";
                        }
                        else
                        {
                            EditProfile.DbWebService.GetItemsRequest.Url
                                = "%Act-Url%/api/contacts";

                            EditProfile.DbWebService.PostInsertItemRequest.Url
                                = string.Empty;
                        }

                        // The URL was assigned on the request object itself, and the property grid
                        // does not show that until it is refreshed.
                        webServicePostInsertPropertyGridControl.Refresh();
                        break;
                    // An empty or unknown template name only shows a warning, and no settings
                    // change.
                    default:
                        XtraMessageBox.Show(
                            Properties.Resources.NoTemplateSelected,
                            Properties.Resources.MsgBoxAttention,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        break;
                }

                // Both lists may have been changed behind their binding sources, so both grids are
                // told to reload.
                textSubstitutionsGridControl.RefreshDataSource();
                decrypedTextSubstitutionsGridControl.RefreshDataSource();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(
                    ex.Message,
                    Properties.Resources.MsgBoxError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Works as an insert-or-update by exact name, within either the plain or the encrypted
        /// list, and only that list is searched. The same name can therefore exist in both lists.
        /// An update changes only Value and keeps the existing Comment and ValueChangeIsCritical.
        /// Example: ("CS-UserId","42",false,true) with no match adds a critical entry; a later call
        /// with "43" just sets Value to "43".
        /// </summary>
        private void SetTextSubstitution(
            string textSubName,
            string value,
            bool isEncrypted = false,
            bool valueChangeIsCritical = false)
        {
            if (!isEncrypted)
            {
                var textSub = EditProfile.TextSubstitutions.FirstOrDefault(x => x.Name == textSubName);

                if (textSub != null)
                {
                    textSub.Value = value;
                    return;
                }

                EditProfile.TextSubstitutions.Add(new TextSubstitution
                {
                    Value    = value,
                    Name     = textSubName,
                    Comment  = Properties.Resources.CommentTemplateGen,
                    ValueChangeIsCritical = valueChangeIsCritical
                });

                return;
            }

            var eTextSub = EditProfile.EncryptedTextSubstitutions.FirstOrDefault(x => x.Name == textSubName);

            if (eTextSub != null)
            {
                eTextSub.Value = value;
                return;
            }

            EditProfile.EncryptedTextSubstitutions.Add(new EncryptedTextSubstitution
            {
                Value   = value,
                Name    = textSubName,
                Comment = Properties.Resources.CommentTemplateGen,
                ValueChangeIsCritical = valueChangeIsCritical
            });
        }

        private void templateValuesDialogButton_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a right-button double click counts. Once shown, the template name and version
            // items stay visible, because nothing here hides them again.
            if (e.Button != MouseButtons.Right) return;

            selectedTemplateLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            templateVersionLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
