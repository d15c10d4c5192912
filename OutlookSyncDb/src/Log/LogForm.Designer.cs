using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace OutlookSyncDb.Log {
    partial class LogForm {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraGrid.GridControl logGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView logGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private RepositoryItemImageComboBox typeImageComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn colMessage;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private System.Windows.Forms.BindingSource logEntryBindingSource;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem clearLogButtonItem;
        private DevExpress.XtraBars.BarButtonItem loadNextEntriesButtonItem;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem filterProfileButtonItem;
        private DevExpress.XtraBars.BarEditItem profileNamesEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox profileNamesComboBox;
        private DevExpress.XtraBars.BarButtonItem disableFilterButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.Utils.SvgImageCollection svgImageCollectionSmall;
        private DevExpress.Utils.SvgImageCollection svgImageCollectionLarge;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogForm));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.svgImageCollectionSmall = new DevExpress.Utils.SvgImageCollection(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.clearLogButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.loadNextEntriesButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.filterProfileButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.profileNamesEditItem = new DevExpress.XtraBars.BarEditItem();
            this.profileNamesComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.disableFilterButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.svgImageCollectionLarge = new DevExpress.Utils.SvgImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.logGridControl = new DevExpress.XtraGrid.GridControl();
            this.logEntryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.logGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.typeImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.profileNamesComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logEntryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.AllowCustomization = true;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Images = this.svgImageCollectionSmall;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.barButtonItem1,
            this.clearLogButtonItem,
            this.loadNextEntriesButtonItem,
            this.barStaticItem1,
            this.filterProfileButtonItem,
            this.profileNamesEditItem,
            this.disableFilterButtonItem});
            this.ribbon.LargeImages = this.svgImageCollectionLarge;
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.MaxItemId = 8;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.profileNamesComboBox});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // svgImageCollectionSmall
            // 
            this.svgImageCollectionSmall.Add("button-info", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.button-info"))));
            this.svgImageCollectionSmall.Add("warning", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.warning"))));
            this.svgImageCollectionSmall.Add("button-error", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.button-error"))));
            this.svgImageCollectionSmall.Add("button-remove", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.button-remove"))));
            this.svgImageCollectionSmall.Add("filter-execute", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.filter-execute"))));
            this.svgImageCollectionSmall.Add("filter-remove", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.filter-remove"))));
            this.svgImageCollectionSmall.Add("logs", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.logs"))));
            this.svgImageCollectionSmall.Add("logs-arrow-down", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.logs-arrow-down"))));
            this.svgImageCollectionSmall.Add("logs-secure", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.logs-secure"))));
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem1.ImageOptions.ImageIndex")));
            this.barButtonItem1.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem1.ImageOptions.LargeImageIndex")));
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // clearLogButtonItem
            // 
            resources.ApplyResources(this.clearLogButtonItem, "clearLogButtonItem");
            this.clearLogButtonItem.Id = 2;
            this.clearLogButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("clearLogButtonItem.ImageOptions.ImageIndex")));
            this.clearLogButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("clearLogButtonItem.ImageOptions.LargeImageIndex")));
            this.clearLogButtonItem.Name = "clearLogButtonItem";
            this.clearLogButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearLogButtonItem_ItemClick);
            // 
            // loadNextEntriesButtonItem
            // 
            resources.ApplyResources(this.loadNextEntriesButtonItem, "loadNextEntriesButtonItem");
            this.loadNextEntriesButtonItem.Id = 3;
            this.loadNextEntriesButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("loadNextEntriesButtonItem.ImageOptions.ImageIndex")));
            this.loadNextEntriesButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("loadNextEntriesButtonItem.ImageOptions.LargeImageIndex")));
            this.loadNextEntriesButtonItem.Name = "loadNextEntriesButtonItem";
            this.loadNextEntriesButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadNextEntriesButtonItem_ItemClick);
            // 
            // barStaticItem1
            // 
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 4;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // filterProfileButtonItem
            // 
            resources.ApplyResources(this.filterProfileButtonItem, "filterProfileButtonItem");
            this.filterProfileButtonItem.Id = 5;
            this.filterProfileButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("filterProfileButtonItem.ImageOptions.ImageIndex")));
            this.filterProfileButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("filterProfileButtonItem.ImageOptions.LargeImageIndex")));
            this.filterProfileButtonItem.Name = "filterProfileButtonItem";
            this.filterProfileButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.filterProfileButtonItem_ItemClick);
            // 
            // profileNamesEditItem
            // 
            resources.ApplyResources(this.profileNamesEditItem, "profileNamesEditItem");
            this.profileNamesEditItem.Edit = this.profileNamesComboBox;
            this.profileNamesEditItem.Id = 6;
            this.profileNamesEditItem.Name = "profileNamesEditItem";
            // 
            // profileNamesComboBox
            // 
            resources.ApplyResources(this.profileNamesComboBox, "profileNamesComboBox");
            this.profileNamesComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("profileNamesComboBox.Buttons"))))});
            this.profileNamesComboBox.Name = "profileNamesComboBox";
            this.profileNamesComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // disableFilterButtonItem
            // 
            resources.ApplyResources(this.disableFilterButtonItem, "disableFilterButtonItem");
            this.disableFilterButtonItem.Id = 7;
            this.disableFilterButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("disableFilterButtonItem.ImageOptions.ImageIndex")));
            this.disableFilterButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("disableFilterButtonItem.ImageOptions.LargeImageIndex")));
            this.disableFilterButtonItem.Name = "disableFilterButtonItem";
            this.disableFilterButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.disableFilterButtonItem_ItemClick);
            // 
            // svgImageCollectionLarge
            // 
            this.svgImageCollectionLarge.Add("button-info", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.button-info"))));
            this.svgImageCollectionLarge.Add("warning", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.warning"))));
            this.svgImageCollectionLarge.Add("button-error", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.button-error"))));
            this.svgImageCollectionLarge.Add("button-remove", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.button-remove"))));
            this.svgImageCollectionLarge.Add("filter-execute", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.filter-execute"))));
            this.svgImageCollectionLarge.Add("filter-remove", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.filter-remove"))));
            this.svgImageCollectionLarge.Add("logs", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.logs"))));
            this.svgImageCollectionLarge.Add("logs-arrow-down", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.logs-arrow-down"))));
            this.svgImageCollectionLarge.Add("logs-secure", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.logs-secure"))));
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.loadNextEntriesButtonItem, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.clearLogButtonItem, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.profileNamesEditItem);
            this.ribbonPageGroup2.ItemLinks.Add(this.filterProfileButtonItem);
            this.ribbonPageGroup2.ItemLinks.Add(this.disableFilterButtonItem);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup2, "ribbonPageGroup2");
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticItem1);
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            // 
            // logGridControl
            // 
            this.logGridControl.DataSource = this.logEntryBindingSource;
            resources.ApplyResources(this.logGridControl, "logGridControl");
            this.logGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("logGridControl.EmbeddedNavigator.Margin")));
            this.logGridControl.MainView = this.logGridView;
            this.logGridControl.Name = "logGridControl";
            this.logGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.typeImageComboBox});
            this.logGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.logGridView});
            // 
            // logEntryBindingSource
            // 
            this.logEntryBindingSource.DataSource = typeof(OutlookSyncDb.Log.LogEntry);
            // 
            // logGridView
            // 
            this.logGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDate,
            this.colID,
            this.colType,
            this.colMessage});
            this.logGridView.GridControl = this.logGridControl;
            this.logGridView.Name = "logGridView";
            this.logGridView.OptionsBehavior.Editable = false;
            this.logGridView.OptionsView.RowAutoHeight = true;
            this.logGridView.OptionsView.ShowGroupPanel = false;
            // 
            // colDate
            // 
            resources.ApplyResources(this.colDate, "colDate");
            this.colDate.DisplayFormat.FormatString = "G";
            this.colDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDate.FieldName = "Date";
            this.colDate.Name = "colDate";
            this.colDate.OptionsColumn.ReadOnly = true;
            // 
            // colID
            // 
            resources.ApplyResources(this.colID, "colID");
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.OptionsColumn.ReadOnly = true;
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            this.colType.ColumnEdit = this.typeImageComboBox;
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.OptionsColumn.ReadOnly = true;
            // 
            // typeImageComboBox
            // 
            resources.ApplyResources(this.typeImageComboBox, "typeImageComboBox");
            this.typeImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("typeImageComboBox.Buttons"))))});
            this.typeImageComboBox.Name = "typeImageComboBox";
            this.typeImageComboBox.SmallImages = this.svgImageCollectionSmall;
            // 
            // colMessage
            // 
            resources.ApplyResources(this.colMessage, "colMessage");
            this.colMessage.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colMessage.FieldName = "Message";
            this.colMessage.Name = "colMessage";
            this.colMessage.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // LogForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.logGridControl);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "LogForm";
            this.Ribbon = this.ribbon;
            this.ShowIcon = false;
            this.StatusBar = this.ribbonStatusBar;
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.profileNamesComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logEntryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
