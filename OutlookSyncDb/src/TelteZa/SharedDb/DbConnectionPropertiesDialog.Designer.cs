namespace TelteZa.SharedDb
{
    public partial class DbConnectionPropertiesDialog
    {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private DevExpress.XtraVerticalGrid.PropertyGridControl connectionPropertyGridControl;

        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl1;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DbConnectionPropertiesDialog));
            this.connectionPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.propertyDescriptionControl1 = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
            ((System.ComponentModel.ISupportInitialize)(this.connectionPropertyGridControl)).BeginInit();
            this.SuspendLayout();
            // 
            // connectionPropertyGridControl
            // 
            resources.ApplyResources(this.connectionPropertyGridControl, "connectionPropertyGridControl");
            this.connectionPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.connectionPropertyGridControl.Name = "connectionPropertyGridControl";
            // 
            // propertyDescriptionControl1
            // 
            resources.ApplyResources(this.propertyDescriptionControl1, "propertyDescriptionControl1");
            this.propertyDescriptionControl1.Name = "propertyDescriptionControl1";
            this.propertyDescriptionControl1.PropertyGrid = this.connectionPropertyGridControl;
            this.propertyDescriptionControl1.TabStop = false;
            // 
            // DbConnectionPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.propertyDescriptionControl1);
            this.Controls.Add(this.connectionPropertyGridControl);
            this.IconOptions.ShowIcon = false;
            this.Name = "DbConnectionPropertiesDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.connectionPropertyGridControl)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
