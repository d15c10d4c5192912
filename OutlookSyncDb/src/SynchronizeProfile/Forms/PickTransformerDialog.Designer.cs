namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    partial class PickTransformerDialog
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ComboBoxEdit transformerNameComboBoxEdit;
        private DevExpress.XtraVerticalGrid.PropertyGridControl transformerPropertyGridControl;
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl1;
        private DevExpress.XtraLayout.LayoutControl PickTransformerDialogConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.SimpleButton DbToOutlookButton;
        private DevExpress.XtraEditors.SimpleButton outlookToDbButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit defaultCheckEdit;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.SimpleButton deleteTransformerButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup parameterLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem transformerPropertyGridControlitem;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.LayoutControlItem propertyDescriptionControl1item;
        private DevExpress.XtraGrid.GridControl transformerGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView transformerGridView;
        private DevExpress.XtraLayout.LayoutControlGroup cascadeTransformerLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit pickTransformerButtonEdit;
        private System.Windows.Forms.BindingSource cascadeTransformerParameterItemBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colTransformerProperties;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraEditors.DataNavigator dataNavigator1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.LabelControl warningLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.Utils.SvgImageCollection svgImageCollectionSmall;
        private DevExpress.XtraEditors.MemoEdit outlookTextEdit;
        private DevExpress.XtraEditors.MemoEdit dbTextEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton editWebServicePropertiesButton;
        private DevExpress.XtraLayout.LayoutControlItem editWebServiceLayoutControlItem;

        #region Windows Form Designer generated code

        protected override void Dispose( bool disposing )
		{
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PickTransformerDialog));
            this.transformerNameComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.PickTransformerDialogConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.editWebServicePropertiesButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteTransformerButton = new DevExpress.XtraEditors.SimpleButton();
            this.svgImageCollectionSmall = new DevExpress.Utils.SvgImageCollection(this.components);
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.DbToOutlookButton = new DevExpress.XtraEditors.SimpleButton();
            this.outlookToDbButton = new DevExpress.XtraEditors.SimpleButton();
            this.propertyDescriptionControl1 = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
            this.transformerPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.defaultCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.outlookTextEdit = new DevExpress.XtraEditors.MemoEdit();
            this.dbTextEdit = new DevExpress.XtraEditors.MemoEdit();
            this.warningLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.dataNavigator1 = new DevExpress.XtraEditors.DataNavigator();
            this.cascadeTransformerParameterItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.transformerGridControl = new DevExpress.XtraGrid.GridControl();
            this.transformerGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTransformerProperties = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pickTransformerButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.parameterLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.transformerPropertyGridControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.propertyDescriptionControl1item = new DevExpress.XtraLayout.LayoutControlItem();
            this.editWebServiceLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cascadeTransformerLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.transformerNameComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PickTransformerDialogConvertedLayout)).BeginInit();
            this.PickTransformerDialogConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transformerPropertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outlookTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cascadeTransformerParameterItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transformerGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transformerGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickTransformerButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transformerPropertyGridControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyDescriptionControl1item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editWebServiceLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cascadeTransformerLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // transformerNameComboBoxEdit
            // 
            resources.ApplyResources(this.transformerNameComboBoxEdit, "transformerNameComboBoxEdit");
            this.transformerNameComboBoxEdit.Name = "transformerNameComboBoxEdit";
            this.transformerNameComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("transformerNameComboBoxEdit.Properties.Buttons"))))});
            this.transformerNameComboBoxEdit.Properties.DropDownRows = 18;
            this.transformerNameComboBoxEdit.Properties.NullValuePrompt = resources.GetString("transformerNameComboBoxEdit.Properties.NullValuePrompt");
            this.transformerNameComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.helpProvider1.SetShowHelp(this.transformerNameComboBoxEdit, ((bool)(resources.GetObject("transformerNameComboBoxEdit.ShowHelp"))));
            this.transformerNameComboBoxEdit.StyleController = this.PickTransformerDialogConvertedLayout;
            this.transformerNameComboBoxEdit.SelectedValueChanged += new System.EventHandler(this.transformerNameComboBoxEdit_SelectedValueChanged);
            // 
            // PickTransformerDialogConvertedLayout
            // 
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.editWebServicePropertiesButton);
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.deleteTransformerButton);
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.closeButton);
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.DbToOutlookButton);
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.transformerNameComboBoxEdit);
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.outlookToDbButton);
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.propertyDescriptionControl1);
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.transformerPropertyGridControl);
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.outlookTextEdit);
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.dbTextEdit);
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.warningLabelControl);
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.dataNavigator1);
            this.PickTransformerDialogConvertedLayout.Controls.Add(this.transformerGridControl);
            resources.ApplyResources(this.PickTransformerDialogConvertedLayout, "PickTransformerDialogConvertedLayout");
            this.PickTransformerDialogConvertedLayout.Name = "PickTransformerDialogConvertedLayout";
            this.PickTransformerDialogConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1168, 520, 250, 350);
            this.PickTransformerDialogConvertedLayout.OptionsView.UseDefaultDragAndDropRendering = false;
            this.PickTransformerDialogConvertedLayout.Root = this.layoutControlGroup1;
            this.helpProvider1.SetShowHelp(this.PickTransformerDialogConvertedLayout, ((bool)(resources.GetObject("PickTransformerDialogConvertedLayout.ShowHelp"))));
            // 
            // editWebServicePropertiesButton
            // 
            resources.ApplyResources(this.editWebServicePropertiesButton, "editWebServicePropertiesButton");
            this.editWebServicePropertiesButton.Name = "editWebServicePropertiesButton";
            this.editWebServicePropertiesButton.StyleController = this.PickTransformerDialogConvertedLayout;
            this.editWebServicePropertiesButton.Click += new System.EventHandler(this.editWebServicePropertiesButton_Click);
            // 
            // deleteTransformerButton
            // 
            this.deleteTransformerButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("deleteTransformerButton.ImageOptions.ImageIndex")));
            this.deleteTransformerButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.deleteTransformerButton, "deleteTransformerButton");
            this.deleteTransformerButton.Name = "deleteTransformerButton";
            this.deleteTransformerButton.StyleController = this.PickTransformerDialogConvertedLayout;
            this.deleteTransformerButton.Click += new System.EventHandler(this.deleteTransformerAndCloseButten_Click);
            // 
            // svgImageCollectionSmall
            // 
            this.svgImageCollectionSmall.Add("button-arrow-left", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.button-arrow-left"))));
            this.svgImageCollectionSmall.Add("button-arrow-right", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.button-arrow-right"))));
            this.svgImageCollectionSmall.Add("button-remove", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.button-remove"))));
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.StyleController = this.PickTransformerDialogConvertedLayout;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click_1);
            // 
            // DbToOutlookButton
            // 
            this.DbToOutlookButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("DbToOutlookButton.ImageOptions.ImageIndex")));
            this.DbToOutlookButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            this.DbToOutlookButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.DbToOutlookButton, "DbToOutlookButton");
            this.DbToOutlookButton.Name = "DbToOutlookButton";
            this.helpProvider1.SetShowHelp(this.DbToOutlookButton, ((bool)(resources.GetObject("DbToOutlookButton.ShowHelp"))));
            this.DbToOutlookButton.StyleController = this.PickTransformerDialogConvertedLayout;
            this.DbToOutlookButton.Click += new System.EventHandler(this.DbToOutlookButton_Click);
            // 
            // outlookToDbButton
            // 
            this.outlookToDbButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("outlookToDbButton.ImageOptions.ImageIndex")));
            this.outlookToDbButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            this.outlookToDbButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.outlookToDbButton, "outlookToDbButton");
            this.outlookToDbButton.Name = "outlookToDbButton";
            this.helpProvider1.SetShowHelp(this.outlookToDbButton, ((bool)(resources.GetObject("outlookToDbButton.ShowHelp"))));
            this.outlookToDbButton.StyleController = this.PickTransformerDialogConvertedLayout;
            this.outlookToDbButton.Click += new System.EventHandler(this.outlookToDbButton_Click);
            // 
            // propertyDescriptionControl1
            // 
            resources.ApplyResources(this.propertyDescriptionControl1, "propertyDescriptionControl1");
            this.propertyDescriptionControl1.Name = "propertyDescriptionControl1";
            this.propertyDescriptionControl1.PropertyGrid = this.transformerPropertyGridControl;
            this.helpProvider1.SetShowHelp(this.propertyDescriptionControl1, ((bool)(resources.GetObject("propertyDescriptionControl1.ShowHelp"))));
            this.propertyDescriptionControl1.StyleController = this.PickTransformerDialogConvertedLayout;
            this.propertyDescriptionControl1.TabStop = false;
            // 
            // transformerPropertyGridControl
            // 
            this.transformerPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.defaultCheckEdit)});
            resources.ApplyResources(this.transformerPropertyGridControl, "transformerPropertyGridControl");
            this.transformerPropertyGridControl.Name = "transformerPropertyGridControl";
            this.transformerPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.False;
            this.transformerPropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.transformerPropertyGridControl.OptionsView.ShowRootCategories = false;
            this.transformerPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.defaultCheckEdit});
            this.helpProvider1.SetShowHelp(this.transformerPropertyGridControl, ((bool)(resources.GetObject("transformerPropertyGridControl.ShowHelp"))));
            // 
            // defaultCheckEdit
            // 
            resources.ApplyResources(this.defaultCheckEdit, "defaultCheckEdit");
            this.defaultCheckEdit.Name = "defaultCheckEdit";
            // 
            // outlookTextEdit
            // 
            resources.ApplyResources(this.outlookTextEdit, "outlookTextEdit");
            this.outlookTextEdit.Name = "outlookTextEdit";
            this.outlookTextEdit.Properties.NullValuePrompt = resources.GetString("outlookTextEdit.Properties.NullValuePrompt");
            this.outlookTextEdit.StyleController = this.PickTransformerDialogConvertedLayout;
            // 
            // dbTextEdit
            // 
            resources.ApplyResources(this.dbTextEdit, "dbTextEdit");
            this.dbTextEdit.Name = "dbTextEdit";
            this.dbTextEdit.Properties.NullValuePrompt = resources.GetString("dbTextEdit.Properties.NullValuePrompt");
            this.dbTextEdit.StyleController = this.PickTransformerDialogConvertedLayout;
            // 
            // warningLabelControl
            // 
            this.warningLabelControl.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.warningLabelControl, "warningLabelControl");
            this.warningLabelControl.Name = "warningLabelControl";
            this.warningLabelControl.StyleController = this.PickTransformerDialogConvertedLayout;
            // 
            // dataNavigator1
            // 
            this.dataNavigator1.Buttons.First.Visible = false;
            this.dataNavigator1.Buttons.Last.Visible = false;
            this.dataNavigator1.Buttons.Next.Visible = false;
            this.dataNavigator1.Buttons.NextPage.Visible = false;
            this.dataNavigator1.Buttons.Prev.Visible = false;
            this.dataNavigator1.Buttons.PrevPage.Visible = false;
            this.dataNavigator1.DataSource = this.cascadeTransformerParameterItemBindingSource;
            resources.ApplyResources(this.dataNavigator1, "dataNavigator1");
            this.dataNavigator1.Name = "dataNavigator1";
            this.dataNavigator1.StyleController = this.PickTransformerDialogConvertedLayout;
            // 
            // cascadeTransformerParameterItemBindingSource
            // 
            this.cascadeTransformerParameterItemBindingSource.DataSource = typeof(OutlookSyncDb.Data.CascadeTransformerParameterItem);
            // 
            // transformerGridControl
            // 
            this.transformerGridControl.DataSource = this.cascadeTransformerParameterItemBindingSource;
            resources.ApplyResources(this.transformerGridControl, "transformerGridControl");
            this.transformerGridControl.MainView = this.transformerGridView;
            this.transformerGridControl.Name = "transformerGridControl";
            this.transformerGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.pickTransformerButtonEdit});
            this.transformerGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.transformerGridView});
            // 
            // transformerGridView
            // 
            this.transformerGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTransformerProperties,
            this.colActive});
            this.transformerGridView.DetailHeight = 239;
            this.transformerGridView.GridControl = this.transformerGridControl;
            this.transformerGridView.Name = "transformerGridView";
            this.transformerGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.transformerGridView.OptionsView.ShowGroupPanel = false;
            // 
            // colTransformerProperties
            // 
            resources.ApplyResources(this.colTransformerProperties, "colTransformerProperties");
            this.colTransformerProperties.ColumnEdit = this.pickTransformerButtonEdit;
            this.colTransformerProperties.FieldName = "TransformerProperties";
            this.colTransformerProperties.MinWidth = 13;
            this.colTransformerProperties.Name = "colTransformerProperties";
            // 
            // pickTransformerButtonEdit
            // 
            resources.ApplyResources(this.pickTransformerButtonEdit, "pickTransformerButtonEdit");
            this.pickTransformerButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pickTransformerButtonEdit.Name = "pickTransformerButtonEdit";
            this.pickTransformerButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.pickTransformerButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.pickTransformerButtonEdit_ButtonClick);
            // 
            // colActive
            // 
            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.FieldName = "Active";
            this.colActive.MinWidth = 13;
            this.colActive.Name = "colActive";
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup4,
            this.layoutControlItem8,
            this.tabbedControlGroup1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(742, 553);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.emptySpaceItem1});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 397);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(722, 110);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.outlookTextEdit;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(318, 66);
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(52, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.dbTextEdit;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(365, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(333, 66);
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(52, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.outlookToDbButton;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(318, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(47, 26);
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.DbToOutlookButton;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(318, 26);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(47, 26);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(318, 52);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(47, 14);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup4
            // 
            resources.ApplyResources(this.layoutControlGroup4, "layoutControlGroup4");
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem9});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(722, 70);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.transformerNameComboBoxEdit;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "transformerNameComboBoxEdititem";
            this.layoutControlItem3.Size = new System.Drawing.Size(587, 26);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.deleteTransformerButton;
            this.layoutControlItem9.Location = new System.Drawing.Point(587, 0);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(111, 26);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.closeButton;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 507);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(722, 26);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 70);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.parameterLayoutControlGroup;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(722, 327);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.parameterLayoutControlGroup,
            this.cascadeTransformerLayoutControlGroup});
            // 
            // parameterLayoutControlGroup
            // 
            resources.ApplyResources(this.parameterLayoutControlGroup, "parameterLayoutControlGroup");
            this.parameterLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.transformerPropertyGridControlitem,
            this.splitterItem1,
            this.propertyDescriptionControl1item,
            this.editWebServiceLayoutControlItem});
            this.parameterLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.parameterLayoutControlGroup.Name = "parameterLayoutControlGroup";
            this.parameterLayoutControlGroup.Size = new System.Drawing.Size(698, 281);
            // 
            // transformerPropertyGridControlitem
            // 
            this.transformerPropertyGridControlitem.Control = this.transformerPropertyGridControl;
            resources.ApplyResources(this.transformerPropertyGridControlitem, "transformerPropertyGridControlitem");
            this.transformerPropertyGridControlitem.Location = new System.Drawing.Point(0, 26);
            this.transformerPropertyGridControlitem.Name = "transformerPropertyGridControlitem";
            this.transformerPropertyGridControlitem.Size = new System.Drawing.Size(698, 142);
            this.transformerPropertyGridControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.transformerPropertyGridControlitem.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            resources.ApplyResources(this.splitterItem1, "splitterItem1");
            this.splitterItem1.Location = new System.Drawing.Point(0, 168);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(698, 12);
            // 
            // propertyDescriptionControl1item
            // 
            this.propertyDescriptionControl1item.Control = this.propertyDescriptionControl1;
            resources.ApplyResources(this.propertyDescriptionControl1item, "propertyDescriptionControl1item");
            this.propertyDescriptionControl1item.Location = new System.Drawing.Point(0, 180);
            this.propertyDescriptionControl1item.Name = "propertyDescriptionControl1item";
            this.propertyDescriptionControl1item.Size = new System.Drawing.Size(698, 101);
            this.propertyDescriptionControl1item.TextLocation = DevExpress.Utils.Locations.Top;
            this.propertyDescriptionControl1item.TextSize = new System.Drawing.Size(0, 0);
            this.propertyDescriptionControl1item.TextVisible = false;
            // 
            // editWebServiceLayoutControlItem
            // 
            this.editWebServiceLayoutControlItem.Control = this.editWebServicePropertiesButton;
            this.editWebServiceLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.editWebServiceLayoutControlItem.Name = "editWebServiceLayoutControlItem";
            this.editWebServiceLayoutControlItem.Size = new System.Drawing.Size(698, 26);
            this.editWebServiceLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.editWebServiceLayoutControlItem.TextVisible = false;
            this.editWebServiceLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // cascadeTransformerLayoutControlGroup
            // 
            this.cascadeTransformerLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem10,
            this.emptySpaceItem2});
            this.cascadeTransformerLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.cascadeTransformerLayoutControlGroup.Name = "cascadeTransformerLayoutControlGroup";
            this.cascadeTransformerLayoutControlGroup.Size = new System.Drawing.Size(698, 281);
            resources.ApplyResources(this.cascadeTransformerLayoutControlGroup, "cascadeTransformerLayoutControlGroup");
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.transformerGridControl;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(698, 251);
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.dataNavigator1;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(211, 30);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.warningLabelControl;
            this.layoutControlItem10.Location = new System.Drawing.Point(221, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(477, 30);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(211, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(10, 30);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // helpProvider1
            // 
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            // 
            // PickTransformerDialog
            // 
            this.AcceptButton = this.closeButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PickTransformerDialogConvertedLayout);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "PickTransformerDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.transformerNameComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PickTransformerDialogConvertedLayout)).EndInit();
            this.PickTransformerDialogConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transformerPropertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outlookTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cascadeTransformerParameterItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transformerGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transformerGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickTransformerButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transformerPropertyGridControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyDescriptionControl1item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editWebServiceLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cascadeTransformerLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
