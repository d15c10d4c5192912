/*
 * Shows a modal dialog in which the user browses an Exchange mailbox or the public folder tree
 * through EWS, picks a folder or creates one, and gets back its FolderId and, for public folders,
 * a PfMailboxGuid string. The tree loads lazily: a node that may have children holds a placeholder
 * child, and expanding it replaces the placeholder with the folders fetched from the server page
 * by page. Every node's Name is the decimal index of its entry in correspondingFolders, so the
 * tree and that list are cleared and grown together. Toggling the public-folder box rebuilds the
 * whole tree.
 */
namespace OutlookSyncDb.Ews
{
    using Extensions;
    using DevExpress.XtraEditors;
    using Microsoft.Exchange.WebServices.Data;
    using OutlookSyncDb.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text;
    using System.Windows.Forms;
    using System.Linq;

    public class PickEwsFolderDialog : XtraForm
    {
        /// <summary>
        /// Entry i belongs to the tree node whose Name is i as a string; the second item is the
        /// 36-character text read for public folders and null otherwise. Entries are only appended,
        /// except when AddRootFolder clears the list together with the tree.
        /// </summary>
        private List<(FolderId, string)> correspondingFolders = new List<(FolderId, string)>();
        private ExchangeService service = null;
        /// <summary>
        /// Properties fetched for each listed folder, chosen in AddRootFolder; for public folders
        /// its single extended property is the one BeforeExpand reads at index 0.
        /// </summary>
        private PropertySet viewPropertySet = null;
        /// <summary>
        /// Restricts every folder search here to folders whose extended boolean property 0x10F4 is
        /// false, both when listing children and when testing for them.
        /// </summary>
        private SearchFilter visibleFilter = new SearchFilter.IsEqualTo(
            new Microsoft.Exchange.WebServices.Data.ExtendedPropertyDefinition(0x10F4,
            MapiPropertyType.Boolean), false);

        /// <summary>
        /// Set from the check box in its CheckedChanged handler and again on OK; it selects the
        /// root folder, the service type and whether the 36-byte text is read.
        /// </summary>
        private bool isPublicFolder;

        /// <summary>
        /// Builds the controls only; no service or tree exists until a session is given through the
        /// other constructor.
        /// </summary>
        public PickEwsFolderDialog()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// InitializeComponent runs first through this(), so the CheckedChanged handler is already
        /// wired. If the box already matches the wanted mode the tree is built directly; otherwise
        /// changing Checked raises the handler, which stores the mode and builds the tree.
        /// </summary>
        public PickEwsFolderDialog(IEwsConnectionProperties sessionProperties) : this()
        {
            this.sessionProperties = sessionProperties;

            bool useHierarchicalPublicFolder = sessionProperties.EwsIsPublicFolder ||
                                  !string.IsNullOrEmpty(sessionProperties.EwsPublicFolderMailboxHierarchical);

            if (this.publicFolderCheckEdit.Checked == useHierarchicalPublicFolder)
            {
                this.AddRootFolder();
            }
            else
            {
                this.publicFolderCheckEdit.Checked = useHierarchicalPublicFolder;
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch: the tree and correspondingFolders are cleared together
        /// so the root gets key "0" and index 0. The root always receives a placeholder, since its
        /// subfolders are not checked here. A failed connection is reported in a message box and
        /// can leave the tree empty.
        /// </summary>
        public void AddRootFolder()
        {
            this.folderTreeView.Nodes.Clear();
            this.correspondingFolders.Clear();

            if (this.isPublicFolder)
            {
                // For public folders the binary extended property 0x6698 is fetched too; it is the
                // only extended property in the set, which the index 0 reads elsewhere rely on.
                this.viewPropertySet = new PropertySet(BasePropertySet.IdOnly, new PropertyDefinitionBase[]{
                FolderSchema.DisplayName,
                FolderSchema.FolderClass,
                new Microsoft.Exchange.WebServices.Data.ExtendedPropertyDefinition(0x6698, MapiPropertyType.Binary)});
            }
            else
            {
                this.viewPropertySet = new PropertySet(BasePropertySet.IdOnly, new PropertyDefinitionBase[]{
                FolderSchema.DisplayName,
                FolderSchema.FolderClass });
            }

            // The chosen mode is written back into the shared session properties before the
            // service is requested.
            sessionProperties.EwsIsPublicFolder = this.isPublicFolder;

            try
            {
                if (!this.isPublicFolder)
                {
                    this.service = EwsConnector.GetService(this.sessionProperties, EwsServiceType.Default);
                    TreeNode rootNode = this.folderTreeView.Nodes.Add(Convert.ToString(correspondingFolders.Count), Resources.MailboxRoot);

                    // if EwsUseDelegateAccess is false it is assumed, that the user is working in his own mailbox, because only own mailboxes are supported
                    FolderId folderId;
                    if (!sessionProperties.EwsUseDelegateAccess)
                    {
                        // root folder
                        folderId = new FolderId(WellKnownFolderName.MsgFolderRoot);
                    }
                    else
                    {
                        // root folder.
                        folderId = new FolderId(WellKnownFolderName.MsgFolderRoot, this.sessionProperties.EwsDelegatorsEmailAddressResolved);
                    }

                    // Index 0 matches the root's key "0"; the placeholder makes the root
                    // expandable so its children are fetched on first expansion.
                    this.correspondingFolders.Add((folderId, null));
                    rootNode.Nodes.Add("DummyNode", "...");

                }
                else
                {
                    // Public folders use the hierarchical service type and start at the public
                    // folders root.
                    this.service = EwsConnector.GetService(this.sessionProperties, EwsServiceType.Hierarchical);
                    string rootKey = Convert.ToString(correspondingFolders.Count);
                    TreeNode rootNode = this.folderTreeView.Nodes.Add(rootKey, Resources.PublicFolders);
                    this.correspondingFolders.Add((new FolderId(WellKnownFolderName.PublicFoldersRoot), null));
                    rootNode.Nodes.Add("DummyNode", "...");
                }
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Set only by a successful OK click; null otherwise.
        /// </summary>
        public FolderId SelectedFolder { get; private set; } = null;

        /// <summary>
        /// Null unless OK was clicked in public-folder mode.
        /// </summary>
        public string PfMailboxGuid { get; private set; } = null;

        public bool IsPublicFolder
        {
            get
            {
                return this.isPublicFolder;
            }
        }

        /// <summary>
        /// Asks for a page of size one only to learn whether at least one visible subfolder exists;
        /// this costs one server call per listed folder.
        /// </summary>
        private bool hasChildFolder(Folder parentFolder)
        {
            FolderView fv = new FolderView(1);
            FindFoldersResults subFolderSet = parentFolder.FindFolders(this.visibleFilter, fv);
            return subFolderSet.Folders.Count > 0 ? true : false;
        }

        /// <summary>
        /// Loads a node's children on its first expansion only: the placeholder is removed before
        /// loading, so later expansions skip the server. Folders are requested 100 at a time, from
        /// offset 0 and then NextPageOffset, until MoreAvailable is false; 230 subfolders take
        /// three calls at offsets 0, 100 and 200. If a call fails the message is shown, children
        /// loaded so far stay, and the node is not loaded again.
        /// </summary>
        private void folderTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            ((TreeView)sender).BeginUpdate();
            ((TreeView)sender).Cursor = Cursors.WaitCursor;

            if (e.Node.Nodes.ContainsKey("DummyNode"))
            {
                e.Node.Nodes.Clear();
                FolderView localFolderView;
                FindFoldersResults localFolderSet = null;
                try
                {
                    do
                    {
                        localFolderView = new FolderView(
                            100,
                            localFolderSet?.NextPageOffset ?? 0)
                        {
                            PropertySet = viewPropertySet
                        };
                        // The node's Name is parsed back into the index of its FolderId.
                        localFolderSet = service.FindFolders(this.correspondingFolders[Convert.ToInt32(e.Node.Name)].Item1, this.visibleFilter, localFolderView);

                        foreach (Folder folder in localFolderSet)
                        {
                            TreeNode node = null;
                            // The key is taken before the entry is appended, so it equals the new
                            // entry's index.
                            string key = Convert.ToString(correspondingFolders.Count);
                            node = e.Node.Nodes.Add(key, folder.DisplayName);
                            if (isPublicFolder)
                            {

                                // The first 36 bytes of the binary property are read as ASCII text
                                // and kept for the PfMailboxGuid result.
                                correspondingFolders.Add((folder.Id, Encoding.ASCII.GetString((byte[])folder.ExtendedProperties[0].Value, 0, 36)));
                            }
                            else
                            {
                                correspondingFolders.Add((folder.Id, null));
                            }

                            // Only folders with a visible subfolder get a placeholder, so leaf
                            // nodes show no expand sign.
                            if (hasChildFolder(folder))
                            {
                                node.Nodes.Add("DummyNode", "...");
                            }
                        }
                    }
                    while (localFolderSet.MoreAvailable);
                }
                catch (Exception exception)
                {
                    XtraMessageBox.Show(exception.Message, Resources.MsgBoxError, MessageBoxButtons.OK);
                }
            }

            ((TreeView)sender).Cursor = Cursors.Default;
            ((TreeView)sender).EndUpdate();
        }

        /// <summary>
        /// With nothing selected the click does nothing and the dialog stays open. Otherwise the
        /// selected node's entry supplies SelectedFolder, and PfMailboxGuid only in public-folder
        /// mode; setting DialogResult to OK closes the modal dialog.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            this.isPublicFolder = publicFolderCheckEdit.Checked;
            if (this.folderTreeView.SelectedNode == null)
            {
                return;
            }

            (FolderId, string) correspondingFolder = this.correspondingFolders[Convert.ToInt32(this.folderTreeView.SelectedNode.Name)];
            if (this.isPublicFolder)
            {
                this.PfMailboxGuid = correspondingFolder.Item2;
            }
            else
            {
                this.PfMailboxGuid = null;
            }

            this.SelectedFolder = correspondingFolder.Item1;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so SelectedFolder stays as it was.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Creates a folder under the selected node after asking for its name and type. Calendar,
        /// contact and task types use typed folder classes; journal and note set the folder class
        /// string; any other type gives a plain folder.
        /// </summary>
        private void createNewFolderButton_Click(object sender, EventArgs e)
        {
            if (this.folderTreeView.SelectedNode == null)
            {
                return;
            }

            FolderPropertiesDialog dlg = new FolderPropertiesDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Folder newFolder;
                switch (dlg.Type)
                {
                    case "Calendar":
                        newFolder = new CalendarFolder(service);
                        break;
                    case "Contact":
                        newFolder = new ContactsFolder(service);
                        break;
                    case "Journal":
                        newFolder = new Folder(service)
                        {
                            FolderClass = "IPF.Journal"
                        };
                        break;
                    case "Note":
                        newFolder = new Folder(service)
                        {
                            FolderClass = "IPF.StickyNote"
                        };
                        break;
                    case "Task":
                        newFolder = new TasksFolder(service);
                        break;
                    default:
                        newFolder = new Folder(service);
                        break;
                }

                newFolder.DisplayName = dlg.FolderName;
                try
                {
                    // The parent is the selected node's folder; for public folders the new folder
                    // is loaded again to read the same 36-byte text the tree keeps for listed
                    // folders.
                    newFolder.Save(this.correspondingFolders[Convert.ToInt32(this.folderTreeView.SelectedNode.Name)].Item1);
                    string pfMailboxGuid = null;
                    if (this.isPublicFolder)
                    {
                        newFolder.Load(new PropertySet(new PropertyDefinitionBase[]{
                            new Microsoft.Exchange.WebServices.Data.ExtendedPropertyDefinition(0x6698,
                            MapiPropertyType.Binary) }));
                        pfMailboxGuid = Encoding.ASCII.GetString((byte[])newFolder.ExtendedProperties[0].Value, 0, 36);
                    }

                    // The key is taken before the entry is added, keeping Name equal to the list
                    // index. If the parent still holds its placeholder, Expand makes BeforeExpand
                    // clear these children and reload them from the server.
                    this.folderTreeView.SelectedNode.Nodes.Add(Convert.ToString(correspondingFolders.Count), dlg.FolderName);
                    this.correspondingFolders.Add((newFolder.Id, pfMailboxGuid));
                    this.folderTreeView.SelectedNode.Expand();
                }
                catch (Exception exception)
                {
                    XtraMessageBox.Show(exception.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Every toggle discards the current tree and starts again from the root of the other
        /// folder kind.
        /// </summary>
        private void publicFolderCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.isPublicFolder = publicFolderCheckEdit.Checked;
            this.AddRootFolder();
        }

        #region "Windows Forms Designer Code"


        // IComponent overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TreeView folderTreeView;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton createNewFolderButton;
        private DevExpress.XtraLayout.LayoutControl PickEwsFolderDialoglayoutControl1ConvertedLayout;
        private DevExpress.XtraEditors.CheckEdit publicFolderCheckEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem createNewFolderButtonitem;
        private DevExpress.XtraLayout.LayoutControlItem okButtonitem;
        private DevExpress.XtraLayout.LayoutControlItem cancelButtonitem;
        private DevExpress.XtraLayout.LayoutControlItem folderTreeViewitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Connection settings given to the constructor; AddRootFolder writes EwsIsPublicFolder
        /// into them.
        /// </summary>
        private IEwsConnectionProperties sessionProperties;

        /// <summary>
        /// Creates the controls, wires the tree, button and check box events, and lays them out
        /// from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PickEwsFolderDialog));
            this.folderTreeView = new System.Windows.Forms.TreeView();
            this.folderTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.folderTreeView_BeforeExpand);
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.PickEwsFolderDialoglayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.publicFolderCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.publicFolderCheckEdit.CheckedChanged += new System.EventHandler(this.publicFolderCheckEdit_CheckedChanged);
            this.createNewFolderButton = new DevExpress.XtraEditors.SimpleButton();
            this.createNewFolderButton.Click += new System.EventHandler(this.createNewFolderButton_Click);
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.createNewFolderButtonitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.okButtonitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelButtonitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.folderTreeViewitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)this.PickEwsFolderDialoglayoutControl1ConvertedLayout).BeginInit();
            this.PickEwsFolderDialoglayoutControl1ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.publicFolderCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.createNewFolderButtonitem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.okButtonitem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cancelButtonitem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.folderTreeViewitem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem1).BeginInit();
            this.SuspendLayout();
            //
            //folderTreeView
            //
            resources.ApplyResources(this.folderTreeView, "folderTreeView");
            this.folderTreeView.HideSelection = false;
            this.folderTreeView.Name = "folderTreeView";
            //
            //cancelButton
            //
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.PickEwsFolderDialoglayoutControl1ConvertedLayout;
            //
            //PickEwsFolderDialoglayoutControl1ConvertedLayout
            //
            this.PickEwsFolderDialoglayoutControl1ConvertedLayout.Controls.Add(this.publicFolderCheckEdit);
            this.PickEwsFolderDialoglayoutControl1ConvertedLayout.Controls.Add(this.createNewFolderButton);
            this.PickEwsFolderDialoglayoutControl1ConvertedLayout.Controls.Add(this.okButton);
            this.PickEwsFolderDialoglayoutControl1ConvertedLayout.Controls.Add(this.cancelButton);
            this.PickEwsFolderDialoglayoutControl1ConvertedLayout.Controls.Add(this.folderTreeView);
            resources.ApplyResources(this.PickEwsFolderDialoglayoutControl1ConvertedLayout, "PickEwsFolderDialoglayoutControl1ConvertedLayout");
            this.PickEwsFolderDialoglayoutControl1ConvertedLayout.Name = "PickEwsFolderDialoglayoutControl1ConvertedLayout";
            this.PickEwsFolderDialoglayoutControl1ConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(691, 150, 650, 400);
            this.PickEwsFolderDialoglayoutControl1ConvertedLayout.Root = this.layoutControlGroup1;
            //
            //publicFolderCheckEdit
            //
            resources.ApplyResources(this.publicFolderCheckEdit, "publicFolderCheckEdit");
            this.publicFolderCheckEdit.Name = "publicFolderCheckEdit";
            this.publicFolderCheckEdit.Properties.Caption = resources.GetString("publicFolderCheckEdit.Properties.Caption");
            this.publicFolderCheckEdit.StyleController = this.PickEwsFolderDialoglayoutControl1ConvertedLayout;
            //
            //createNewFolderButton
            //
            resources.ApplyResources(this.createNewFolderButton, "createNewFolderButton");
            this.createNewFolderButton.Name = "createNewFolderButton";
            this.createNewFolderButton.StyleController = this.PickEwsFolderDialoglayoutControl1ConvertedLayout;
            //
            //okButton
            //
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.StyleController = this.PickEwsFolderDialoglayoutControl1ConvertedLayout;
            //
            //layoutControlGroup1
            //
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.createNewFolderButtonitem,
            this.okButtonitem,
            this.cancelButtonitem,
            this.folderTreeViewitem,
            this.emptySpaceItem1,
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(389, 386);
            this.layoutControlGroup1.TextVisible = false;
            //
            //createNewFolderButtonitem
            //
            this.createNewFolderButtonitem.Control = this.createNewFolderButton;
            this.createNewFolderButtonitem.Location = new System.Drawing.Point(0, 340);
            this.createNewFolderButtonitem.Name = "createNewFolderButtonitem";
            this.createNewFolderButtonitem.Size = new System.Drawing.Size(137, 26);
            this.createNewFolderButtonitem.TextSize = new System.Drawing.Size(0, 0);
            this.createNewFolderButtonitem.TextVisible = false;
            //
            //okButtonitem
            //
            this.okButtonitem.Control = this.okButton;
            this.okButtonitem.Location = new System.Drawing.Point(195, 340);
            this.okButtonitem.Name = "okButtonitem";
            this.okButtonitem.Size = new System.Drawing.Size(86, 26);
            this.okButtonitem.TextSize = new System.Drawing.Size(0, 0);
            this.okButtonitem.TextVisible = false;
            //
            //cancelButtonitem
            //
            this.cancelButtonitem.Control = this.cancelButton;
            this.cancelButtonitem.Location = new System.Drawing.Point(281, 340);
            this.cancelButtonitem.Name = "cancelButtonitem";
            this.cancelButtonitem.Size = new System.Drawing.Size(88, 26);
            this.cancelButtonitem.TextSize = new System.Drawing.Size(0, 0);
            this.cancelButtonitem.TextVisible = false;
            //
            //folderTreeViewitem
            //
            this.folderTreeViewitem.Control = this.folderTreeView;
            this.folderTreeViewitem.Location = new System.Drawing.Point(0, 24);
            this.folderTreeViewitem.Name = "folderTreeViewitem";
            this.folderTreeViewitem.Size = new System.Drawing.Size(369, 316);
            this.folderTreeViewitem.TextSize = new System.Drawing.Size(0, 0);
            this.folderTreeViewitem.TextVisible = false;
            //
            //emptySpaceItem1
            //
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(137, 340);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(58, 26);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            //
            //layoutControlItem1
            //
            this.layoutControlItem1.Control = this.publicFolderCheckEdit;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(369, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            //
            //PickEwsFolderDialog
            //
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.PickEwsFolderDialoglayoutControl1ConvertedLayout);
            this.IconOptions.ShowIcon = false;
            this.Name = "PickEwsFolderDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)this.PickEwsFolderDialoglayoutControl1ConvertedLayout).EndInit();
            this.PickEwsFolderDialoglayoutControl1ConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.publicFolderCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.createNewFolderButtonitem).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.okButtonitem).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cancelButtonitem).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.folderTreeViewitem).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem1).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
