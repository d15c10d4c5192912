namespace OutlookSyncDb.Log
{
    partial class ItemPairDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(SplashScreen1), true, true);
            DevExpress.XtraVerticalGrid.StyleFormatConditions.VGridFormatRule vGridFormatRule1 = new DevExpress.XtraVerticalGrid.StyleFormatConditions.VGridFormatRule();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.primaryKeyTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.exchangeIdTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.resultVGridControl = new DevExpress.XtraVerticalGrid.VGridControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.primaryKeyTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exchangeIdTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultVGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.primaryKeyTextEdit);
            this.layoutControl1.Controls.Add(this.exchangeIdTextEdit);
            this.layoutControl1.Controls.Add(this.resultVGridControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1467, 549, 650, 400);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1071, 759);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // primaryKeyTextEdit
            // 
            this.primaryKeyTextEdit.Location = new System.Drawing.Point(96, 38);
            this.primaryKeyTextEdit.Name = "primaryKeyTextEdit";
            this.primaryKeyTextEdit.Properties.ReadOnly = true;
            this.primaryKeyTextEdit.Size = new System.Drawing.Size(963, 22);
            this.primaryKeyTextEdit.StyleController = this.layoutControl1;
            this.primaryKeyTextEdit.TabIndex = 8;
            // 
            // exchangeIdTextEdit
            // 
            this.exchangeIdTextEdit.Location = new System.Drawing.Point(96, 12);
            this.exchangeIdTextEdit.Name = "exchangeIdTextEdit";
            this.exchangeIdTextEdit.Properties.ReadOnly = true;
            this.exchangeIdTextEdit.Size = new System.Drawing.Size(963, 22);
            this.exchangeIdTextEdit.StyleController = this.layoutControl1;
            this.exchangeIdTextEdit.TabIndex = 7;
            // 
            // resultVGridControl
            // 
            this.resultVGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            vGridFormatRule1.Name = "Format0";
            vGridFormatRule1.Rule = null;
            this.resultVGridControl.FormatRules.Add(vGridFormatRule1);
            this.resultVGridControl.Location = new System.Drawing.Point(12, 64);
            this.resultVGridControl.Name = "resultVGridControl";
            this.resultVGridControl.OptionsBehavior.Editable = false;
            this.resultVGridControl.RecordWidth = 350;
            this.resultVGridControl.RowHeaderWidth = 300;
            this.resultVGridControl.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowAlways;
            this.resultVGridControl.Size = new System.Drawing.Size(1047, 683);
            this.resultVGridControl.TabIndex = 6;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1071, 759);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.resultVGridControl;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(1051, 687);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.exchangeIdTextEdit;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1051, 26);
            this.layoutControlItem1.Text = "Exchange ID";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(72, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.primaryKeyTextEdit;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(1051, 26);
            this.layoutControlItem2.Text = "Primärschlüssel";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(72, 13);
            // 
            // ItemPairDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1071, 759);
            this.Controls.Add(this.layoutControl1);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimizeBox = false;
            this.Name = "ItemPairDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Werte";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.primaryKeyTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exchangeIdTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultVGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraVerticalGrid.VGridControl resultVGridControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.TextEdit primaryKeyTextEdit;
        private DevExpress.XtraEditors.TextEdit exchangeIdTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
