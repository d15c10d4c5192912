/*
 * Edits a synchronization profile through a multi-page wizard: it imports, exports, loads and
 * auto-maps user field relations, updates property-grid row visibility after edits, and steers
 * page navigation. All handlers read and change the shared EditProfile object. The page-changing
 * handler builds one skip flag per page from the profile's wizard settings, sync direction and
 * connection method. It then copies any pending on-screen choices into EditProfile and moves past
 * skipped pages in either direction. It can also cancel a page change so that a second tab inside
 * the current page is shown first. Entering the completion page sets profileHasWarnings, and the
 * finish handler only accepts the profile when that flag is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OutlookSyncDb.SynchronizeProfile;
using Infralution.Licensing;
using System.Data.OleDb;
using OutlookSyncDb.Common;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Controls;
using OutlookSyncDb.Outlook;
using TelteZa.SharedDb;
using TelteZa.Shared;
using OutlookSyncDb.Properties;
using DevExpress.Data.Filtering;
using System.Security.Cryptography;
using DevExpress.XtraEditors.Repository;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using DevExpress.XtraGrid.Views.Layout;
using System.Web;
using System.Linq.Expressions;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Base;
using System.Diagnostics.CodeAnalysis;
using OutlookSyncDb.Rdo;
using System.Security.Cryptography.X509Certificates;
using OutlookSyncDb.Forms;
using OutlookSyncDb.Ews;
using DevExpress.XtraWizard;
using OutlookSyncDb.SynchronizeProfile.DbSharePoint;
using System.Net.Http.Headers;
using System.Net.Http;
using OutlookSyncDb.SynchronizeProfile.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraVerticalGrid;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
	public partial class ProfileWizard : XtraForm
	{
		/// <summary>
		/// Merges an imported relation list into the profile by matching on Outlook field name. A
		/// match receives the imported DB field and transformer, and a non-match is appended as a
		/// new relation. For example, existing A plus imported A and B gives A updated and B added.
		/// Relations that are not in the file stay unchanged.
		/// </summary>
		private void openUserFieldRelButton1_Click(object sender, EventArgs e)
		{
			try
			{
				XtraOpenFileDialog xtraOpenFileDialog = new XtraOpenFileDialog();
				xtraOpenFileDialog.Filter = string.Format("{0}|*.SyncUserFieldRel", Resources.UserDefRel);
				if (xtraOpenFileDialog.ShowDialog()==DialogResult.OK)
				{
					UserFieldRelationList userFieldRelationList= Serializer.Load<UserFieldRelationList>(xtraOpenFileDialog.FileName);
					List<UserFieldRelation> relationList = EditProfile.UserFieldRelations;
					foreach (UserFieldRelation importRelation in userFieldRelationList)
                    {
						// Find returns only the first relation with that name, so if the list
						// holds duplicates only the first one is updated.
						UserFieldRelation userFieldRelation = relationList.Find(x => x.OutlookField.Name == importRelation.OutlookField.Name);
						if (userFieldRelation != null)
                        {
							userFieldRelation.DbField = importRelation.DbField;
							userFieldRelation.Transformer = importRelation.Transformer;
						}
						else
                        {
							EditProfile.UserFieldRelations.Add(new UserFieldRelation() { OutlookField = importRelation.OutlookField, DbField = importRelation.DbField, Transformer = importRelation.Transformer });
						}
                    }

					// The list was changed in place, so the grid has to be told to reread it.
					userFieldRelGridControl.RefreshDataSource();
				}
			}
			catch (Exception ex)
			{
				// If an exception happens partway through the loop, the relations merged before it
				// remain in the profile.
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Saves the profile's current relations with the same extension that the import filter
		/// uses, so a saved file can be imported again.
		/// </summary>
		private void saveUserFieldRelButton_Click(object sender, EventArgs e)
		{
			try
			{
				XtraSaveFileDialog xtraSaveFileDialog = new XtraSaveFileDialog();
				xtraSaveFileDialog.Filter = string.Format("{0}|*.SyncUserFieldRel", Resources.UserDefRel);
				if (xtraSaveFileDialog.ShowDialog() == DialogResult.OK)
				{
					Serializer.Save<UserFieldRelationList>(EditProfile.UserFieldRelations, xtraSaveFileDialog.FileName);
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Opens the profile's Outlook folder through an RDO connection and adds the user-defined
		/// fields found on its items to the relation list. The finally block restores the cursor
		/// even when reading the folder fails.
		/// </summary>
		private void loadItemUserFieldsButton_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				RdoConnector rdoConnector = new RdoConnector(EditProfile);
				EditProfile.UserFieldRelations.AddUserFields(new UserPropertyStructureAnalyser(rdoConnector.GetFolder()).GetItemsFields());
				userFieldRelGridControl.RefreshDataSource();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{ 
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Opens the transformer picker with the focused relation's current transformer and writes
		/// the picker's selection back to that same focused row. Only that row is redrawn.
		/// </summary>
		private void transformerUserRelButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			var dialog = new PickTransformerDialog(((UserFieldRelation)userFieldRelGridView.GetFocusedRow()).Transformer, EditProfile);
			dialog.ShowDialog();
			((UserFieldRelation)userFieldRelGridView.GetFocusedRow()).Transformer = dialog.SelectedTransfomerProperties;
			userFieldRelGridView.RefreshRow(userFieldRelGridView.FocusedRowHandle);
		}

		/// <summary>
		/// Maps each relation to the table field whose name exactly equals its Outlook field name,
		/// using case-sensitive string equality. For example, Outlook field "Budget" maps to table
		/// field "Budget" but not to "budget". A relation with no match keeps its current DB field.
		/// </summary>
		private void autoUserRelButton_Click(object sender, EventArgs e)
		{
			if (EditProfile.UserFieldRelations == null)
			{
				return;
			}

			foreach (UserFieldRelation item in EditProfile.UserFieldRelations)
			{
				// The cast only succeeds if the binding source's data is a
				// List<DbFieldProperties>.
				DbFieldProperties mappedDbField = ((List<DbFieldProperties>)tableFieldsBindingSource.DataSource).Find(x => x.Name == item.OutlookField.Name);
				if (mappedDbField != null && !string.IsNullOrEmpty(mappedDbField.Name))
					item.DbField = mappedDbField;
			}
			userFieldRelGridControl.RefreshDataSource();
		}

		/// <summary>
		/// The description panel follows whichever property grid receives focus, so it always
		/// describes the active grid's rows.
		/// </summary>
		private void syncPropertiesPropertyGridControl_Enter(object sender, EventArgs e)
		{
			SyncPropertiesPropertyDescriptionControl.PropertyGrid = sender as PropertyGridControl;
		}

		/// <summary>
		/// Edits made while initInProgress is set are ignored, so filling the grid with stored
		/// values does not trigger visibility changes. The checks below are independent, so one row
		/// can trigger several of them. For example, suppressDeleteToDbRow updates both the
		/// reinsertion rows and the suppress-dependent rows.
		/// </summary>
		private void syncPropertiesPropertyGridControl_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (initInProgress)
				return;

			// The sync direction affects three areas: the sync properties, the folder grid and the
			// primary key settings.
			if (e.Row == directionEditorRow)
			{
				setSyncPropertiesVisibility();
				setFolderGridViewVisibility();
				setPkPropsVisibility();
			}

			if (e.Row == suppressDeleteToDbRow || e.Row == suppressDeleteToOutlookRow)
			{
				setReinsertionVisibility();
			}

			if (e.Row == suppressDeleteToDbRow || e.Row == suppressUpdateToDbRow || e.Row == suppressInsertToDbRow)
			{
				setSuppressDependentVisibility();
			}

			if (e.Row == overrideDestinationChangeseditorRow)
			{
				setOverrideDestinationVisiblity();
			}

			if(e.Row == contactGroupSyncEnabledRow)
            {
				setContactGroupSyncVisibility();
			}

		}

		private void propertyGridControl_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
		}

		/// <summary>
		/// Reloads the table fields and rebinds them, then fixes the primary key for the two
		/// connection methods that provide their own key. LDAP gets a new auto-value string field
		/// named "DistinguishedName". SharePoint gets the field named "ID" from its field list, or
		/// null if there is no such field.
		/// </summary>
		private void refreshDbFieldsIfNeeded()
		{
			loadTableFieldsToTableFieldsBindingSource();
			resetTableFieldsBindings();
			if (EditProfile.DbConnectionMethod == DbConnectionMethod.Ldap)
			{
				EditProfile.PkProperties.PkIsAutoValue = true;
				EditProfile.PkProperties.PrimaryKeyField = new DbFieldProperties() { Name = "DistinguishedName", DataType = typeof(string).Name };
			}
			if (EditProfile.DbConnectionMethod == DbConnectionMethod.SharePoint)
			{
				EditProfile.PkProperties.PkIsAutoValue = true;
				EditProfile.PkProperties.PrimaryKeyField = EditProfile.DbSharePoint.Fields.FirstOrDefault(x => x.Name == "ID");
			}
		}

		/// <summary>
		/// Page numbers in the skip flags follow the chain below: 1 dynamic profile, 2 common
		/// settings, 3 Outlook connection, 4 DB connection, 5 standard fields, 6 user fields, 7
		/// primary key, 8 data updating, 9 attachments. Each flag starts from the matching ShowPage
		/// setting. The rules that follow can only set flags to true, never back to false.
		/// </summary>
		private void syncProfileWizardControl_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
		{
			bool Page1Skip = !EditProfile.WizardProperties.ShowPage1;
			bool Page2Skip = !EditProfile.WizardProperties.ShowPage2;
			bool Page3Skip = !EditProfile.WizardProperties.ShowPage3;
			bool Page4Skip = !EditProfile.WizardProperties.ShowPage4;
			bool Page5Skip = !EditProfile.WizardProperties.ShowPage5;
			bool Page6Skip = !EditProfile.WizardProperties.ShowPage6;
			bool Page7Skip = !EditProfile.WizardProperties.ShowPage7;
			bool Page8Skip = !EditProfile.WizardProperties.ShowPage8;
			bool Page9Skip = !EditProfile.WizardProperties.ShowPage9;

			// The dynamic profile page is hidden when it is skipped explicitly, or when a single
			// dynamic profile has already been synchronized.
			if (skipDynamicProfileWizardPage || (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Single && EditProfile.GetIsAlreadySynchronized()))
				Page1Skip = true;

			// Contact-group-only sync keeps pages 1 to 4 and hides every page from the standard
			// fields page onward.
			if (EditProfile.SyncProperties.Direction == SyncDirection.OnlyContactGroupsSync)
			{
				Page5Skip = true;
				Page6Skip = true;
				Page7Skip = true;
				Page8Skip = true;
				Page9Skip = true;
			}


			//Skip extra pages and check for connection method for Page7
			if (skipDetailWizardPages || EditProfile.SyncProperties.Direction == SyncDirection.OnlyCategoriesSync)
			{
				// Unlike the contact-group rule, this rule also hides the DB connection page.
				Page4Skip = true;
				Page5Skip = true;
				Page6Skip = true;
				Page7Skip = true;
				Page8Skip = true;
				Page9Skip = true;
			}
			// The key for LDAP and SharePoint is set in refreshDbFieldsIfNeeded, so the primary
			// key page is not shown for them.
			if (EditProfile.DbConnectionMethod == DbConnectionMethod.Ldap || EditProfile.DbConnectionMethod == DbConnectionMethod.SharePoint)
				Page7Skip = true;
			
			if (!page8MustShown())
				Page8Skip = true;

			//Check for connection method for Page 9
			if (EditProfile.DbConnectionMethod != DbConnectionMethod.SQL)
				Page9Skip = true;

			// Going forward, data from the page being left is committed first, then the target is
			// moved along the chain. The checks run in page order and each can hand off to the
			// next, so consecutive skipped pages are passed in one step. For example, with pages 3
			// and 4 skipped, a target of the Outlook page becomes the DB page, then the standard
			// fields page, with a field refresh on the way.
			if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
			{
				if(e.PrevPage == dynamicProfileWizardPage)
				{
					if(EditProfile.DynamicProfileSettings.Type==DynamicProfileType.Parent)
					{
						if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSqlite || EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSharedSqlite)
						{
							// Unsaved control data is only offered for saving when the control
							// table is a managed SQLite type.
							if (dynamicProfileDataContext.ChangeTracker.HasChanges())
							{
								if (XtraMessageBox.Show(Resources.ControlDataSave, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
									saveControlData();
							}
						}
					}

					// Using the connection from the dynamic DB is kept only for DataSource,
					// MultiDataSource and LinkedDbConnection control tables on non-single
					// profiles. In every other case it is turned off. The table list is marked for
					// update either way.
					if (EditProfile.DbConnection.UseConnectionFromDynDb)
					{
						if ((EditProfile.DynamicProfileSettings.ControlTableType != DynamicControlTableType.DataSource &&
							EditProfile.DynamicProfileSettings.ControlTableType != DynamicControlTableType.MultiDataSource &&
							EditProfile.DynamicProfileSettings.ControlTableType != DynamicControlTableType.LinkedDbConnection) ||
							EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Single)
						{
							EditProfile.DbConnection.UseConnectionFromDynDb = false;
						}

						setTableListNeedsUpdate();
					}
				}

				//Check if table is set in attachment if not read it from screen
				if (e.PrevPage == attachmentWizardPage && EditProfile.AttachmentSettings.Table == null && attachmentTableRow.Properties.Value is TableOrView)
					EditProfile.AttachmentSettings.Table = (TableOrView)attachmentTableRow.Properties.Value;

				//Check PK fields if set explicitly until now
				if (e.PrevPage == primaryKeyWizardPage)
				{
					// Screen selections are only copied when the profile has no key field of that
					// kind yet.
					if (EditProfile.PkProperties.PrimaryKeyField == null && primaryKeyGridLookUpEdit.EditValue is DbFieldProperties)
						EditProfile.PkProperties.PrimaryKeyField = (DbFieldProperties)primaryKeyGridLookUpEdit.EditValue;

					if (EditProfile.PkProperties.TempKeyField == null && tempKeyGridLookUpEdit.EditValue is DbFieldProperties)
						EditProfile.PkProperties.TempKeyField = (DbFieldProperties)tempKeyGridLookUpEdit.EditValue;
				}

				// If a SharePoint, LDAP or web service connection has no fields read yet, a hint
				// is shown and the target is reset to the DB page, so the user stays there. The
				// fields are refreshed in both cases.
				if (e.PrevPage == dbConnectionWizardPage)
				{
					if ((EditProfile.DbConnectionMethod == DbConnectionMethod.SharePoint && !EditProfile.DbSharePoint.HasFields) ||
						(EditProfile.DbConnectionMethod == DbConnectionMethod.Ldap && !EditProfile.DbLdap.HasFields) ||
						(EditProfile.DbConnectionMethod == DbConnectionMethod.WebService && !EditProfile.DbWebService.HasFields))
					{
						XtraMessageBox.Show(Resources.ReadingFieldsHint, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						e.Page = dbConnectionWizardPage;
					}

					refreshDbFieldsIfNeeded();
				}

				if (e.Page == dynamicProfileWizardPage && Page1Skip)
				{
					e.Page = commonSettingsWizardPage;
				}
				if (e.Page == commonSettingsWizardPage && Page2Skip)
				{
					e.Page = outlookConnectionWizardPage;
				}
				if (e.Page == outlookConnectionWizardPage && Page3Skip)
				{
					e.Page = dbConnectionWizardPage;
				}
				// Skipping the DB page still refreshes the fields, because that page's leave step
				// never runs when it is skipped.
				if (e.Page == dbConnectionWizardPage && Page4Skip)
				{
					refreshDbFieldsIfNeeded();
					e.Page = stdFieldRelWizardPage;
				}
				if (e.Page == stdFieldRelWizardPage && Page5Skip)
				{
					e.Page = userFieldsRelationWizardPage;
				}
				if (e.Page == userFieldsRelationWizardPage && Page6Skip)
				{
					e.Page = primaryKeyWizardPage;
				}
				if (e.Page == primaryKeyWizardPage && Page7Skip)
				{
					e.Page = dataUpdatingWizardPage;
				}
				if (e.Page == dataUpdatingWizardPage && Page8Skip)
				{
					e.Page = attachmentWizardPage;
				}
				if (e.Page == attachmentWizardPage && Page9Skip)
				{
					e.Page = completionWizardPage1;
				}
			}

			// Going backward mirrors the forward chain in reverse and commits nothing. If every
			// page before the target is skipped, the wizard ends on the welcome page.
			if (e.Direction == DevExpress.XtraWizard.Direction.Backward)
			{
				if (e.Page == attachmentWizardPage && Page9Skip)
				{
					e.Page = dataUpdatingWizardPage;
				}
				if (e.Page == dataUpdatingWizardPage && Page8Skip)
				{
					e.Page = primaryKeyWizardPage;
				}
				if (e.Page == primaryKeyWizardPage && Page7Skip)
				{
					e.Page = userFieldsRelationWizardPage;
				}
				if (e.Page == userFieldsRelationWizardPage && Page6Skip)
				{
					e.Page = stdFieldRelWizardPage;
				}
				if (e.Page == stdFieldRelWizardPage && Page5Skip)
				{
					e.Page = dbConnectionWizardPage;
				}
				if (e.Page == dbConnectionWizardPage && Page4Skip)
				{
					e.Page = outlookConnectionWizardPage;
				}
				if (e.Page == outlookConnectionWizardPage && Page3Skip)
				{
					e.Page = commonSettingsWizardPage;
				}
				if (e.Page == commonSettingsWizardPage && Page2Skip)
				{
					e.Page = dynamicProfileWizardPage;
				}
				if (e.Page == dynamicProfileWizardPage && Page1Skip)
				{
					e.Page = welcomeWizardPage;
				}
			}

			// The standard field list is rebuilt every time the standard fields page becomes the
			// target.
			if(e.Page== stdFieldRelWizardPage)
            {
				refreshOutlookStdFieldList();
			}

			if(e.Page == dbConnectionWizardPage)
            {
				// The contact group categories are shown only when contact group sync is enabled
				// and the folder of the active connector, EWS or RDO, holds contact items.
				bool setContactGroupRowsVisible = EditProfile.SyncProperties.ContactGroupSyncEnabled && ((EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews && EditProfile.EwsFolder.DefaultItemType == OutlookItemType.olContactItem) || (EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Rdo && EditProfile.RdoFolder.DefaultItemType == OutlookItemType.olContactItem));
				contactGroupSyncSqlCategory.Visible = setContactGroupRowsVisible;
				dbSharePointContactGroupCategory.Visible = setContactGroupRowsVisible;
            }


			// When the profile has text substitutions or a template other than "None", the common
			// settings page acts as two steps. Going forward from its settings tab cancels the
			// page change and opens the substitutions tab. Going backward from the substitutions
			// tab returns to the settings tab.
			if (!EditProfile.WizardProperties.ShowOnlyTextSubstitutionsOnPage2)
			{
				if (((EditProfile.TextSubstitutions?.Count > 0) || (EditProfile.EncryptedTextSubstitutions?.Count > 0) || (!string.IsNullOrEmpty(EditProfile.ProfileTemplate) && EditProfile.ProfileTemplate != "None")))
				{
					if (e.PrevPage == commonSettingsWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward && commonTabbedControlGroup.SelectedTabPage == commonSettingsLayoutControlGroup)
					{
						e.Cancel = true;
						commonTabbedControlGroup.SelectedTabPage = textSubstitutionsLayoutControlGroup;
					}

					if (e.PrevPage == commonSettingsWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Backward && commonTabbedControlGroup.SelectedTabPage == textSubstitutionsLayoutControlGroup)
					{
						e.Cancel = true;
						commonTabbedControlGroup.SelectedTabPage = commonSettingsLayoutControlGroup;
					}
				}
			}

			// If any of these scripts or options is set, the DB connection page gets the same
			// two-step handling, with its options tab as the second step.
			bool encryptedDbConnectionInformationExists = !string.IsNullOrWhiteSpace(EditProfile.DbConnection.AfterInsertAttachmentsScript) ||
					!string.IsNullOrWhiteSpace(EditProfile.DbConnection.AfterSyncScript) ||
					!string.IsNullOrWhiteSpace(EditProfile.DbConnection.ErrorSqlScript) ||
					!string.IsNullOrWhiteSpace(EditProfile.DbConnection.GlobalAppointmentIdSqlCmd) ||
					!string.IsNullOrWhiteSpace(EditProfile.DbConnection.InitSqlScript) ||
					!string.IsNullOrWhiteSpace(EditProfile.DbConnection.ModifyBodyForImgAttachmentsScript) ||
					!string.IsNullOrWhiteSpace(EditProfile.DbConnection.UniqueIdSqlCmd) ||
					EditProfile.DbConnection.UseConnectionFromDynDb ||
					EditProfile.DbConnection.AlternativeDbSchemaComputing;


			if (encryptedDbConnectionInformationExists)
			{
				if (e.PrevPage == dbConnectionWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward && dbConnectionTabbedControlGroup.SelectedTabPage == dbConnectionTableLayoutControlGroup)
				{
					e.Cancel = true;
					dbConnectionTabbedControlGroup.SelectedTabPage = dbConnectionOptionsLayoutControlGroup;
				}

				if (e.PrevPage == dbConnectionWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Backward && dbConnectionTabbedControlGroup.SelectedTabPage == dbConnectionOptionsLayoutControlGroup)
				{
					e.Cancel = true;
					dbConnectionTabbedControlGroup.SelectedTabPage = dbConnectionTableLayoutControlGroup;
				}
			}
			
			// In connection-only mode the folder and options groups are hidden. Otherwise only the
			// folder group that matches the connector type is shown.
			if (e.Page == outlookConnectionWizardPage)
			{
				if (EditProfile.WizardProperties.ShowOnlyConnectionOnPage3)
				{
					rdoFolderLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					ewsFolderTabLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					outlookOptionsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				}
				else
				{
					rdoFolderLayoutControlGroup.Visibility = EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					ewsFolderTabLayoutControlGroup.Visibility = EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					outlookOptionsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				}
			}

			// Going forward from the connection tab opens the folder tab: the RDO tab for RDO, the
			// EWS tab for any other connector. Going backward from either folder tab returns to
			// the connection tab before leaving the page.
			if (!EditProfile.WizardProperties.ShowOnlyConnectionOnPage3)
			{
				if (e.PrevPage == outlookConnectionWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward && outlookConnectionTabbedControlGroup.SelectedTabPage == outlookConnectionLayoutControlGroup)
				{
					e.Cancel = true;

					if (EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Rdo)
					{
						outlookConnectionTabbedControlGroup.SelectedTabPage = rdoFolderLayoutControlGroup;
					}
					else
					{
						outlookConnectionTabbedControlGroup.SelectedTabPage=ewsFolderTabLayoutControlGroup;
					}
				}
				if (e.PrevPage == outlookConnectionWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Backward)
				{
					if (outlookConnectionTabbedControlGroup.SelectedTabPage == ewsFolderTabLayoutControlGroup||outlookConnectionTabbedControlGroup.SelectedTabPage == rdoFolderLayoutControlGroup)
					{
						e.Cancel = true;
						outlookConnectionTabbedControlGroup.SelectedTabPage = outlookConnectionLayoutControlGroup;
					}
				}
			}

			if (e.Page == commonSettingsWizardPage)
			{
				// In substitutions-only mode the other groups are hidden and the substitution
				// grids become read-only.
				if (EditProfile.WizardProperties.ShowOnlyTextSubstitutionsOnPage2)
				{
					commonSettingsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					otherOptionsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					setEditModeForTextSub(true);
				}
				else
				{
					commonSettingsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					otherOptionsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					setEditModeForTextSub(false);
				}

				// When readOnly is true, the name and comment columns are locked and the
				// placeholder and lock columns and both grid navigators are hidden. When it is
				// false, all of these are restored.
				void setEditModeForTextSub(bool readOnly)
				{
					textSubColName.OptionsColumn.ReadOnly = readOnly;
					textSubColComment.OptionsColumn.ReadOnly = readOnly;
					textSubColPlaceholderText.Visible=!readOnly;
					textSubColLock.Visible= !readOnly; 
					textSubCryptColName.OptionsColumn.ReadOnly = readOnly;
					textSubCryptColComment.OptionsColumn.ReadOnly = readOnly;
					textSubCryptColPlaceHolderText.Visible=!readOnly;
					textSubCryptColLock.Visible=!readOnly;
					textSubstitutionsGridControl.UseEmbeddedNavigator = !readOnly;
					decrypedTextSubstitutionsGridControl.UseEmbeddedNavigator = !readOnly;
				}
			}

			if (e.Page == completionWizardPage1)
			{
				// The warning flag is recalculated each time the completion page is entered, and
				// FinishClick reads it. The parent and child notices added below only change the
				// displayed text, not the flag.
				profileHasWarnings = EditProfile.HasWarnings(out string warnings);

				if (EditProfile.DynamicProfileSettings.Type==DynamicProfileType.Parent && EditProfile.GetIsAlreadySynchronized())
					warnings = $"{Resources.ParentProfileWarning}\r\n{warnings}";

				if (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Child)
					warnings = $"{Resources.ChildProfileWarning}\r\n{warnings}";

				warningsMemoEdit.Text = warnings;
				warningsMemoEdit.Reset();
			}
		}

		/// <summary>
		/// The profile is accepted only when the completion page found no warnings. In that case
		/// StoreInfo and StateFolderId are cleared, and for EWS EwsIsPublicFolder is reset unless
		/// the folder is resolved by FolderId or PublicSubFolder. If there are warnings, a message
		/// is shown and the finish is cancelled, so the wizard stays open.
		/// </summary>
		private void syncProfileWizardControl_FinishClick(object sender, CancelEventArgs e)
		{
			if (!profileHasWarnings)
			{
				EditProfile.StoreInfo = null;
				EditProfile.StateFolderId = null;
				if (EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews && EditProfile.EwsFolder.FolderMethod != FolderResolveMethodEws.FolderId && EditProfile.EwsFolder.FolderMethod != FolderResolveMethodEws.PublicSubFolder)
					EditProfile.OutlookConnection.EwsIsPublicFolder = false;
				
				DialogResult = DialogResult.OK;
			}
			else
			{
				XtraMessageBox.Show(Resources.ProfileNotcomplete, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
			}
		}

		private void syncProfileWizardControl_HelpClick(object sender, WizardButtonClickEventArgs e)
		{
			try
			{
				// Opens the help file at the keyword that helpProvider1 has registered for the
				// current page. Any failure is shown as a message.
				Help.ShowHelp(syncProfileWizardControl.SelectedPage, Constants.HelpFilePath, helpProvider1.GetHelpKeyword(syncProfileWizardControl.SelectedPage));
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

	}
}
