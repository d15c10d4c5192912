/*
 * Lets the user edit one LDAP connection configuration of a profile in a property grid and test it
 * against the server. The constructor picks either the profile's DbLdap object or the dynamic
 * profile settings' LdapConnection, binds it to the grid and keeps it in ldapConnectionProperties;
 * it also hides categories that do not apply to the profile. Grid edits change that object in
 * place. The ribbon buttons wired in InitializeComponent read fields through MyLdapConnection,
 * either replacing or merging into Fields, or fill a DataTable through DbLdapReader for a preview
 * dialog. After changing the object in code, the handlers refresh the grid so it shows the new
 * values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using OutlookSyncDb.Ldap;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile.Ldap;
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    using DevExpress.XtraBars.Docking2010.Customization;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraBars.Ribbon.ViewInfo;
    using DevExpress.XtraDialogs;
    using DevExpress.XtraEditors;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// Dialog für die LDAP Verbindung.
    /// </summary>
    public class LdapConnectionDialog : RibbonForm
    {
        #region private Felder

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit dbLdapCheckEdit;
        /// <summary>
        /// Masked editor (PasswordChar '*') used only by the password row.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit dbLdapPasswordTextEdit;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// Its SelectedObject is set in the profile constructor. Rows find their values by
        /// FieldName on that object.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl dbLdapConnectionPropertyGridControl;
        private DevExpress.Utils.SvgImageCollection svgImageCollectionSmall;
        private DevExpress.Utils.SvgImageCollection svgImageCollectionLarge;
        /// <summary>
        /// Visible only for contact group sync on a contact folder, as decided in the constructor.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dbLdapContactGroupCategoryRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapContactGroupMemberNameRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapContactGroupMemberMailAddressRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapContactGroupNameRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapGroupNameTransformerPropertiesRow;
        /// <summary>
        /// Read-only editor for the transformer row. Its button is the only way to change the
        /// value, through PickTransformerDialog.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit groupNameTransformerPropertiesButtonEdit;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl1;
        private DevExpress.XtraBars.BarButtonItem readLdapFieldsButtonItem;
        private DevExpress.XtraBars.BarButtonItem showLdapPreviewButtonItem;
        private DevExpress.XtraBars.BarButtonItem showLdapFullPreviewButtonItem;
        private DevExpress.XtraBars.BarStaticItem statusBarStaticItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
        private DevExpress.XtraBars.BarButtonItem addLdapFieldsBarButtonItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow addAndRemoveForUpdateRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow updateInsteadOfInsertRow;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dbLdapConnectionCategory;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapServerRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapPortRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapSecurityTypeRow;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dbLdapCredentialsCategory;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapUseCredentials;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapAuthTypeRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapUserNameRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapDomainNameRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapPasswordRow;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dbLdapSearchCategoryRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapSearchBaseDnRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapFilterRow;
        /// <summary>
        /// Hidden in the constructor for profiles that never insert into LDAP.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow ldapNewItemCategory;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow ldapNewItemAttributesCategory;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapNewItemBaseDnRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapNewItemObjectClassRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapNewItemRdnFieldRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapNewItemRdnKeywordRow;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dbLdapFieldsCategory;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbLdapFieldsRow;

        /// <summary>
        /// Profile given to the constructor. It backs the public LdapConnectionProperties property
        /// and is passed to PickTransformerDialog.
        /// </summary>
        private readonly Profile profile;
        /// <summary>
        /// The instance that is bound to the grid and used by every button handler. Only the
        /// profile constructor assigns it.
        /// </summary>
        private readonly LdapConnectionProperties ldapConnectionProperties;

        #endregion

        #region public-Properties

        /// <summary>
        /// Gibt die Eigenschaften der für das Datenbank-Profil konfigurierten
        /// LDAP-Verbindung zurück.
        /// </summary>
        public LdapConnectionProperties LdapConnectionProperties => profile.DbLdap;

        #endregion

        /// <summary>
        /// Initialisiert eine neue Instanz der LdapConnectionDialog Klasse.
        /// </summary>
        public LdapConnectionDialog()
        {
            // Builds the controls only. No object is bound to the grid here.
            this.InitializeComponent();
        }

        #region public-Methoden

        /// <summary>
        /// Initialisiert eine neue Instanz der LdapConnectionDialog-Klasse.
        /// </summary>
        /// <param name="profile">Profil, dessen DataSource als Vorlage verwendet wird.</param>
        public LdapConnectionDialog(Profile profile, bool isDynDataConnection = false)
            : this()
        {
            this.profile = profile;

            // Grid and field are given the same instance, so grid edits and button actions always
            // act on one object.
            if (isDynDataConnection)
            {
                dbLdapConnectionPropertyGridControl.SelectedObject = profile.DynamicProfileSettings.LdapConnection;
                this.ldapConnectionProperties = profile.DynamicProfileSettings.LdapConnection;
            }
            else
            {
                dbLdapConnectionPropertyGridControl.SelectedObject = profile.DbLdap;
                this.ldapConnectionProperties = profile.DbLdap;
            }

            // True when data only flows from the database to Outlook, when inserts into the
            // database are suppressed without dynamic suppress settings, or when a dynamic
            // connection is edited. For example, Direction FromDbToOutlook with
            // isDynDataConnection false gives true.
            bool isPureDataSyncProfile = ((profile.SyncProperties.Direction == SyncDirection.FromDbToOutlook) || (!profile.SyncProperties.HasDynSuppressProperties && profile.SyncProperties.SuppressInsertToDb)) || isDynDataConnection;

            // The insert settings (container DN, object class, RDN, update options) only matter
            // when items can be written, so they are hidden for pure data sync.
            this.ldapNewItemCategory.Visible = !isPureDataSyncProfile;

            // Kontaktgruppen-Synchronisation-Kategorie nur anzeigen, wenn SyncMode.ContactGroupSync aktiviert ist
            // und das Profil Kontaktelemente synchironiert.
            this.dbLdapContactGroupCategoryRow.Visible = (!isDynDataConnection && profile.SyncProperties.ContactGroupSyncEnabled && ((profile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews && profile.EwsFolder.DefaultItemType == OutlookItemType.olContactItem) || ((profile.OutlookConnection.OutlookConnectorType == ConnectorType.Rdo) && profile.RdoFolder.DefaultItemType == OutlookItemType.olContactItem)));
        }

        #endregion

        #region Eventbehandlung

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Redraws the description panel linked to the grid once the form is visible.
            propertyDescriptionControl1.Refresh();
        }

        /// <summary>
        /// Reads the field list from the server and replaces Fields entirely.
        /// </summary>
        private void readLdapFieldsButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Felder der LDAP-Verbindung einlesen.
            try
            {
                var ldapConnection = new MyLdapConnection(this.ldapConnectionProperties);
                // Uses the current Filter and SearchBaseDn. Settings made on existing entries are
                // lost because the whole list is replaced.
                this.ldapConnectionProperties.Fields = ldapConnection.GetFields(this.ldapConnectionProperties.Filter, this.ldapConnectionProperties.SearchBaseDn);

                // PropertyGrid aktualisieren.
                dbLdapConnectionPropertyGridControl.RefreshAllProperties();
            }
            catch (Exception ex)
            {
                // If the read fails, Fields keeps its old value, because the assignment only runs
                // after GetFields returns.
                XtraMessageBox.Show(ex.Message + ex.StackTrace, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void showLdapPreviewButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Preview restricted by the configured fields (ignoreFields false).
            this.ShowLdapPreview(false);
        }

        /// <summary>
        /// Builds the preview table from the current settings. ignoreFields is passed unchanged to
        /// FillDataTable; the "all fields" button passes true and the normal preview passes false.
        /// </summary>
        private void ShowLdapPreview(bool ignoreFields)
        {
            Cursor oldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Ends in-place editing so that a value still being typed in a cell is posted to
                // ldapConnectionProperties before the reader copies the settings.
                dbLdapConnectionPropertyGridControl.CloseEditor();

                var dataReader = new DbLdapReader(this.ldapConnectionProperties);
                var dataTable = new DataTable();
                dataReader.FillDataTable(dataTable, ignoreFields);

                // The cursor is restored before the modal preview opens, so the preview does not
                // show a wait cursor.
                Cursor.Current = oldCursor;

                using (var previewDialog = new PreviewDataGridDialog(dataTable))
                {
                    previewDialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Needed because the restore in the try block is skipped when reading or filling
                // the table throws.
                Cursor.Current = oldCursor;

                XtraMessageBox.Show(ex.Message + ex.StackTrace, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void showLdapFullPreviewButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Preview for the "alle Felder" button (ignoreFields true).
            this.ShowLdapPreview(true);
        }

        /// <summary>
        /// Reads the fields from the server and appends only those not yet configured, so existing
        /// field settings are kept.
        /// </summary>
        private void addLdapFieldsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Felder der Datenquelle einlesen und fehlende hinzufügen.
            try
            {
                var ldapConnection = new MyLdapConnection(this.ldapConnectionProperties);
                // The LINQ line below adds a read field only if no existing entry has the same
                // name, compared case-insensitively. For example, with existing "mail" and read
                // "Mail" and "cn", only "cn" is appended.
                List<LdapFieldProperties> readFields = ldapConnection.GetFields(this.ldapConnectionProperties.Filter, this.ldapConnectionProperties.SearchBaseDn);

                // Nur Felder hinzufügen, die nicht schon in der Tabelle enthalten sind.
                this.ldapConnectionProperties.Fields.AddRange(readFields.Where(x => !this.ldapConnectionProperties.Fields.Any(y => String.Compare(x.Name, y.Name, true) == 0)));

                // PropertyGrid aktualisieren.
                dbLdapConnectionPropertyGridControl.RefreshAllProperties();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message + ex.StackTrace, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the transformer picker for the contact group name and stores the chosen settings.
        /// </summary>
        private void groupNameTransformerPropertiesButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The dialog starts from the current transformer settings and gets the profile as
            // context.
            using (var dialog = new PickTransformerDialog(this.ldapConnectionProperties.ContactGroupProperties.GroupNameTransformerProperties, this.profile))
            {
                dialog.ShowDialog();
                // The value is taken from the dialog no matter what ShowDialog returned.
                this.ldapConnectionProperties.ContactGroupProperties.GroupNameTransformerProperties = dialog.SelectedTransfomerProperties;
            }

            // PropertyGrid aktualisieren.
            dbLdapConnectionPropertyGridControl.RefreshAllProperties();

            // CellValueChangedHandler-Ereignis wird nur ausgelöst, wenn das TextEdit-Steuerelement noch editiert wird.
            this.dbLdapConnectionPropertyGridControl.CloseEditor();
        }

        #endregion

        #region Windows Form-Designer generierter Code
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the two SVG image collections created with it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid rows bind through FieldName, including nested paths such as
        /// "ContactGroupProperties.MemberName". bool properties default to the check editor.
        /// Categories nest rows in the order shown, and each ribbon button's ItemClick is wired to
        /// its handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LdapConnectionDialog));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.propertyDescriptionControl1 = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
            this.dbLdapConnectionPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.dbLdapCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.dbLdapPasswordTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.groupNameTransformerPropertiesButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.dbLdapConnectionCategory = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.dbLdapServerRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapPortRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapSecurityTypeRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapCredentialsCategory = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.dbLdapUseCredentials = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapAuthTypeRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapUserNameRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapDomainNameRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapPasswordRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapSearchCategoryRow = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.dbLdapSearchBaseDnRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapFilterRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.ldapNewItemCategory = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.ldapNewItemAttributesCategory = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.dbLdapNewItemBaseDnRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapNewItemObjectClassRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapNewItemRdnFieldRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapNewItemRdnKeywordRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.addAndRemoveForUpdateRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.updateInsteadOfInsertRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapFieldsCategory = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.dbLdapFieldsRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapContactGroupCategoryRow = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.dbLdapContactGroupMemberNameRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapContactGroupMemberMailAddressRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapContactGroupNameRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.dbLdapGroupNameTransformerPropertiesRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.svgImageCollectionSmall = new DevExpress.Utils.SvgImageCollection(this.components);
            this.readLdapFieldsButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.showLdapPreviewButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.showLdapFullPreviewButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.statusBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.addLdapFieldsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.svgImageCollectionLarge = new DevExpress.Utils.SvgImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemMarqueeProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbLdapConnectionPropertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbLdapCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbLdapPasswordTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupNameTransformerPropertiesButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.propertyDescriptionControl1);
            this.layoutControl1.Controls.Add(this.dbLdapConnectionPropertyGridControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 170);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(833, 384);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // propertyDescriptionControl1
            // 
            this.propertyDescriptionControl1.Location = new System.Drawing.Point(625, 12);
            this.propertyDescriptionControl1.Margin = new System.Windows.Forms.Padding(2);
            this.propertyDescriptionControl1.Name = "propertyDescriptionControl1";
            this.propertyDescriptionControl1.PropertyGrid = this.dbLdapConnectionPropertyGridControl;
            this.propertyDescriptionControl1.Size = new System.Drawing.Size(196, 360);
            this.propertyDescriptionControl1.StyleController = this.layoutControl1;
            this.propertyDescriptionControl1.TabIndex = 59;
            // 
            // dbLdapConnectionPropertyGridControl
            // 
            this.dbLdapConnectionPropertyGridControl.BandsInterval = 1;
            this.dbLdapConnectionPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.dbLdapConnectionPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.dbLdapCheckEdit)});
            this.dbLdapConnectionPropertyGridControl.Location = new System.Drawing.Point(12, 12);
            this.dbLdapConnectionPropertyGridControl.Margin = new System.Windows.Forms.Padding(2);
            this.dbLdapConnectionPropertyGridControl.Name = "dbLdapConnectionPropertyGridControl";
            this.dbLdapConnectionPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.dbLdapConnectionPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
            this.dbLdapConnectionPropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.dbLdapConnectionPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dbLdapPasswordTextEdit,
            this.dbLdapCheckEdit,
            this.groupNameTransformerPropertiesButtonEdit});
            this.dbLdapConnectionPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbLdapConnectionCategory,
            this.dbLdapCredentialsCategory,
            this.dbLdapSearchCategoryRow,
            this.ldapNewItemCategory,
            this.dbLdapFieldsCategory,
            this.dbLdapContactGroupCategoryRow});
            this.dbLdapConnectionPropertyGridControl.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowForFocusedRow;
            this.dbLdapConnectionPropertyGridControl.Size = new System.Drawing.Size(609, 360);
            this.dbLdapConnectionPropertyGridControl.TabIndex = 53;
            // 
            // dbLdapCheckEdit
            // 
            this.dbLdapCheckEdit.AutoHeight = false;
            this.dbLdapCheckEdit.Name = "dbLdapCheckEdit";
            // 
            // dbLdapPasswordTextEdit
            // 
            this.dbLdapPasswordTextEdit.AutoHeight = false;
            this.dbLdapPasswordTextEdit.Name = "dbLdapPasswordTextEdit";
            this.dbLdapPasswordTextEdit.PasswordChar = '*';
            // 
            // groupNameTransformerPropertiesButtonEdit
            // 
            this.groupNameTransformerPropertiesButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Bearbeiten...", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.groupNameTransformerPropertiesButtonEdit.Name = "groupNameTransformerPropertiesButtonEdit";
            this.groupNameTransformerPropertiesButtonEdit.ReadOnly = true;
            this.groupNameTransformerPropertiesButtonEdit.UseReadOnlyAppearance = false;
            this.groupNameTransformerPropertiesButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.groupNameTransformerPropertiesButtonEdit_ButtonClick);
            // 
            // dbLdapConnectionCategory
            // 
            this.dbLdapConnectionCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbLdapServerRow,
            this.dbLdapPortRow,
            this.dbLdapSecurityTypeRow});
            this.dbLdapConnectionCategory.Name = "dbLdapConnectionCategory";
            this.dbLdapConnectionCategory.Properties.Caption = "Verbindung";
            // 
            // dbLdapServerRow
            // 
            this.dbLdapServerRow.Name = "dbLdapServerRow";
            this.dbLdapServerRow.Properties.Caption = "Server";
            this.dbLdapServerRow.Properties.FieldName = "Server";
            // 
            // dbLdapPortRow
            // 
            this.dbLdapPortRow.Name = "dbLdapPortRow";
            this.dbLdapPortRow.Properties.Caption = "Port";
            this.dbLdapPortRow.Properties.FieldName = "Port";
            // 
            // dbLdapSecurityTypeRow
            // 
            this.dbLdapSecurityTypeRow.Name = "dbLdapSecurityTypeRow";
            this.dbLdapSecurityTypeRow.Properties.Caption = "Verschlüsselung";
            this.dbLdapSecurityTypeRow.Properties.FieldName = "SecurityType";
            // 
            // dbLdapCredentialsCategory
            // 
            this.dbLdapCredentialsCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbLdapUseCredentials,
            this.dbLdapAuthTypeRow,
            this.dbLdapUserNameRow,
            this.dbLdapDomainNameRow,
            this.dbLdapPasswordRow});
            this.dbLdapCredentialsCategory.Name = "dbLdapCredentialsCategory";
            this.dbLdapCredentialsCategory.Properties.Caption = "Anmeldeinformationen";
            // 
            // dbLdapUseCredentials
            // 
            this.dbLdapUseCredentials.Name = "dbLdapUseCredentials";
            this.dbLdapUseCredentials.Properties.Caption = "Anmeldeinformationen verwenden";
            this.dbLdapUseCredentials.Properties.FieldName = "UseCredentials";
            // 
            // dbLdapAuthTypeRow
            // 
            this.dbLdapAuthTypeRow.Name = "dbLdapAuthTypeRow";
            this.dbLdapAuthTypeRow.Properties.Caption = "Authentifizierungstyp";
            this.dbLdapAuthTypeRow.Properties.FieldName = "AuthType";
            // 
            // dbLdapUserNameRow
            // 
            this.dbLdapUserNameRow.Name = "dbLdapUserNameRow";
            this.dbLdapUserNameRow.Properties.Caption = "Benutzername";
            this.dbLdapUserNameRow.Properties.FieldName = "UserName";
            // 
            // dbLdapDomainNameRow
            // 
            this.dbLdapDomainNameRow.Name = "dbLdapDomainNameRow";
            this.dbLdapDomainNameRow.Properties.Caption = "Domäne (optional)";
            this.dbLdapDomainNameRow.Properties.FieldName = "DomainName";
            // 
            // dbLdapPasswordRow
            // 
            this.dbLdapPasswordRow.Name = "dbLdapPasswordRow";
            this.dbLdapPasswordRow.Properties.Caption = "Kennwort";
            this.dbLdapPasswordRow.Properties.FieldName = "Password";
            this.dbLdapPasswordRow.Properties.RowEdit = this.dbLdapPasswordTextEdit;
            // 
            // dbLdapSearchCategoryRow
            // 
            this.dbLdapSearchCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbLdapSearchBaseDnRow,
            this.dbLdapFilterRow});
            this.dbLdapSearchCategoryRow.Name = "dbLdapSearchCategoryRow";
            this.dbLdapSearchCategoryRow.Properties.Caption = "Suche";
            // 
            // dbLdapSearchBaseDnRow
            // 
            this.dbLdapSearchBaseDnRow.Name = "dbLdapSearchBaseDnRow";
            this.dbLdapSearchBaseDnRow.Properties.Caption = "Suchbeginn (DN)";
            this.dbLdapSearchBaseDnRow.Properties.FieldName = "SearchBaseDn";
            // 
            // dbLdapFilterRow
            // 
            this.dbLdapFilterRow.Name = "dbLdapFilterRow";
            this.dbLdapFilterRow.Properties.Caption = "Suchfilter";
            this.dbLdapFilterRow.Properties.FieldName = "Filter";
            // 
            // ldapNewItemCategory
            // 
            this.ldapNewItemCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ldapNewItemAttributesCategory,
            this.addAndRemoveForUpdateRow,
            this.updateInsteadOfInsertRow});
            this.ldapNewItemCategory.Name = "ldapNewItemCategory";
            this.ldapNewItemCategory.Properties.Caption = "Elemente einfügen";
            // 
            // ldapNewItemAttributesCategory
            // 
            this.ldapNewItemAttributesCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbLdapNewItemBaseDnRow,
            this.dbLdapNewItemObjectClassRow,
            this.dbLdapNewItemRdnFieldRow,
            this.dbLdapNewItemRdnKeywordRow});
            this.ldapNewItemAttributesCategory.Name = "ldapNewItemAttributesCategory";
            this.ldapNewItemAttributesCategory.Properties.Caption = "Attribute für neue Elemente";
            // 
            // dbLdapNewItemBaseDnRow
            // 
            this.dbLdapNewItemBaseDnRow.Name = "dbLdapNewItemBaseDnRow";
            this.dbLdapNewItemBaseDnRow.Properties.Caption = "Container (DN)";
            this.dbLdapNewItemBaseDnRow.Properties.FieldName = "NewItemBaseDn";
            // 
            // dbLdapNewItemObjectClassRow
            // 
            this.dbLdapNewItemObjectClassRow.Name = "dbLdapNewItemObjectClassRow";
            this.dbLdapNewItemObjectClassRow.Properties.Caption = "Objektklasse";
            this.dbLdapNewItemObjectClassRow.Properties.FieldName = "NewItemObjectClass";
            // 
            // dbLdapNewItemRdnFieldRow
            // 
            this.dbLdapNewItemRdnFieldRow.Name = "dbLdapNewItemRdnFieldRow";
            this.dbLdapNewItemRdnFieldRow.Properties.Caption = "Feld für RDN";
            this.dbLdapNewItemRdnFieldRow.Properties.FieldName = "NewItemRdnField";
            // 
            // dbLdapNewItemRdnKeywordRow
            // 
            this.dbLdapNewItemRdnKeywordRow.Name = "dbLdapNewItemRdnKeywordRow";
            this.dbLdapNewItemRdnKeywordRow.Properties.Caption = "Attributname für RDN";
            this.dbLdapNewItemRdnKeywordRow.Properties.FieldName = "NewItemRdnKeyword";
            // 
            // addAndRemoveForUpdateRow
            // 
            this.addAndRemoveForUpdateRow.Name = "addAndRemoveForUpdateRow";
            this.addAndRemoveForUpdateRow.Properties.Caption = "Aktualisierung ersetzt Eintrag";
            this.addAndRemoveForUpdateRow.Properties.FieldName = "AddAndRemoveForUpdate";
            // 
            // updateInsteadOfInsertRow
            // 
            this.updateInsteadOfInsertRow.Name = "updateInsteadOfInsertRow";
            this.updateInsteadOfInsertRow.Properties.Caption = "Aktualisieren statt einfügen";
            this.updateInsteadOfInsertRow.Properties.FieldName = "UpdateInsteadOfInsert";
            // 
            // dbLdapFieldsCategory
            // 
            this.dbLdapFieldsCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbLdapFieldsRow});
            this.dbLdapFieldsCategory.Name = "dbLdapFieldsCategory";
            this.dbLdapFieldsCategory.Properties.Caption = "Felder";
            // 
            // dbLdapFieldsRow
            // 
            this.dbLdapFieldsRow.Name = "dbLdapFieldsRow";
            this.dbLdapFieldsRow.Properties.Caption = "Felder";
            this.dbLdapFieldsRow.Properties.FieldName = "Fields";
            // 
            // dbLdapContactGroupCategoryRow
            // 
            this.dbLdapContactGroupCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbLdapContactGroupMemberNameRow,
            this.dbLdapContactGroupMemberMailAddressRow,
            this.dbLdapContactGroupNameRow,
            this.dbLdapGroupNameTransformerPropertiesRow});
            this.dbLdapContactGroupCategoryRow.Name = "dbLdapContactGroupCategoryRow";
            this.dbLdapContactGroupCategoryRow.Properties.Caption = "Kontaktgruppen Synchronisation";
            // 
            // dbLdapContactGroupMemberNameRow
            // 
            this.dbLdapContactGroupMemberNameRow.Name = "dbLdapContactGroupMemberNameRow";
            this.dbLdapContactGroupMemberNameRow.Properties.Caption = "Anzeigename für das Mitglied";
            this.dbLdapContactGroupMemberNameRow.Properties.FieldName = "ContactGroupProperties.MemberName";
            // 
            // dbLdapContactGroupMemberMailAddressRow
            // 
            this.dbLdapContactGroupMemberMailAddressRow.Name = "dbLdapContactGroupMemberMailAddressRow";
            this.dbLdapContactGroupMemberMailAddressRow.Properties.Caption = "E-Mail Adresse das für Mitglied";
            this.dbLdapContactGroupMemberMailAddressRow.Properties.FieldName = "ContactGroupProperties.MemberMailAddress";
            // 
            // dbLdapContactGroupNameRow
            // 
            this.dbLdapContactGroupNameRow.Name = "dbLdapContactGroupNameRow";
            this.dbLdapContactGroupNameRow.Properties.Caption = "Kontaktgruppenname(n)";
            this.dbLdapContactGroupNameRow.Properties.FieldName = "ContactGroupProperties.GroupName";
            // 
            // dbLdapGroupNameTransformerPropertiesRow
            // 
            this.dbLdapGroupNameTransformerPropertiesRow.Name = "dbLdapGroupNameTransformerPropertiesRow";
            this.dbLdapGroupNameTransformerPropertiesRow.Properties.Caption = "Umwandlungsfunktion für Gruppenname";
            this.dbLdapGroupNameTransformerPropertiesRow.Properties.FieldName = "ContactGroupProperties.GroupNameTransformerProperties";
            this.dbLdapGroupNameTransformerPropertiesRow.Properties.RowEdit = this.groupNameTransformerPropertiesButtonEdit;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(833, 384);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.dbLdapConnectionPropertyGridControl;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(613, 364);
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.propertyDescriptionControl1;
            this.layoutControlItem3.Location = new System.Drawing.Point(613, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(200, 364);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.EmptyAreaImageOptions.ImagePadding = new System.Windows.Forms.Padding(20, 21, 20, 21);
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.svgImageCollectionSmall;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.readLdapFieldsButtonItem,
            this.showLdapPreviewButtonItem,
            this.showLdapFullPreviewButtonItem,
            this.statusBarStaticItem,
            this.addLdapFieldsBarButtonItem});
            this.ribbonControl1.LargeImages = this.svgImageCollectionLarge;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Margin = new System.Windows.Forms.Padding(72, 74, 72, 74);
            this.ribbonControl1.MaxItemId = 8;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.OptionsMenuMinWidth = 8446;
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMarqueeProgressBar1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.ShowOnMultiplePages;
            this.ribbonControl1.ShowQatLocationSelector = false;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(833, 170);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            // 
            // svgImageCollectionSmall
            // 
            this.svgImageCollectionSmall.Add("browse-data", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.browse-data"))));
            this.svgImageCollectionSmall.Add("browse-data-list", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.browse-data-list"))));
            this.svgImageCollectionSmall.Add("list-update", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.list-update"))));
            this.svgImageCollectionSmall.Add("window-gear", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.window-gear"))));
            this.svgImageCollectionSmall.Add("list-add-2", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.list-add-2"))));
            // 
            // readLdapFieldsButtonItem
            // 
            this.readLdapFieldsButtonItem.Caption = "Felder neu einlesen";
            this.readLdapFieldsButtonItem.Id = 1;
            this.readLdapFieldsButtonItem.ImageOptions.ImageIndex = 2;
            this.readLdapFieldsButtonItem.ImageOptions.LargeImageIndex = 2;
            this.readLdapFieldsButtonItem.Name = "readLdapFieldsButtonItem";
            this.readLdapFieldsButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.readLdapFieldsButtonItem_ItemClick);
            // 
            // showLdapPreviewButtonItem
            // 
            this.showLdapPreviewButtonItem.Caption = "Vorschau anzeigen";
            this.showLdapPreviewButtonItem.Id = 2;
            this.showLdapPreviewButtonItem.ImageOptions.ImageIndex = 0;
            this.showLdapPreviewButtonItem.ImageOptions.LargeImageIndex = 0;
            this.showLdapPreviewButtonItem.Name = "showLdapPreviewButtonItem";
            this.showLdapPreviewButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showLdapPreviewButtonItem_ItemClick);
            // 
            // showLdapFullPreviewButtonItem
            // 
            this.showLdapFullPreviewButtonItem.Caption = "Vorschau anzeigen (alle Felder)";
            this.showLdapFullPreviewButtonItem.Id = 3;
            this.showLdapFullPreviewButtonItem.ImageOptions.ImageIndex = 1;
            this.showLdapFullPreviewButtonItem.ImageOptions.LargeImageIndex = 1;
            this.showLdapFullPreviewButtonItem.Name = "showLdapFullPreviewButtonItem";
            this.showLdapFullPreviewButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showLdapFullPreviewButtonItem_ItemClick);
            // 
            // statusBarStaticItem
            // 
            this.statusBarStaticItem.Id = 4;
            this.statusBarStaticItem.Name = "statusBarStaticItem";
            // 
            // addLdapFieldsBarButtonItem
            // 
            this.addLdapFieldsBarButtonItem.Caption = "Fehlende Felder hinzufügen";
            this.addLdapFieldsBarButtonItem.Id = 7;
            this.addLdapFieldsBarButtonItem.ImageOptions.ImageIndex = 4;
            this.addLdapFieldsBarButtonItem.ImageOptions.LargeImageIndex = 4;
            this.addLdapFieldsBarButtonItem.Name = "addLdapFieldsBarButtonItem";
            this.addLdapFieldsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addLdapFieldsBarButtonItem_ItemClick);
            // 
            // svgImageCollectionLarge
            // 
            this.svgImageCollectionLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.svgImageCollectionLarge.Add("browse-data", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.browse-data"))));
            this.svgImageCollectionLarge.Add("browse-data-list", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.browse-data-list"))));
            this.svgImageCollectionLarge.Add("list-update_1", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.list-update_1"))));
            this.svgImageCollectionLarge.Add("window-gear", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.window-gear"))));
            this.svgImageCollectionLarge.Add("list-add-2", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.list-add-2"))));
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Start";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.addLdapFieldsBarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.readLdapFieldsButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Felder";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.showLdapPreviewButtonItem, true);
            this.ribbonPageGroup2.ItemLinks.Add(this.showLdapFullPreviewButtonItem);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Ansicht";
            // 
            // repositoryItemMarqueeProgressBar1
            // 
            this.repositoryItemMarqueeProgressBar1.Name = "repositoryItemMarqueeProgressBar1";
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "ribbonPage2";
            // 
            // LdapConnectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(833, 554);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbonControl1);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LdapConnectionDialog";
            this.Ribbon = this.ribbonControl1;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LDAP-Verbindung konfigurieren";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dbLdapConnectionPropertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbLdapCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbLdapPasswordTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupNameTransformerPropertiesButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
