namespace OutlookSyncDb.Licensing
{
    partial class LicenseKindChooserDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl hintLabelControl;
        private DevExpress.XtraEditors.CheckEdit legacyLicenseCheckEdit;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.hintLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.legacyLicenseCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.legacyLicenseCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // hintLabelControl
            // 
            this.hintLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.hintLabelControl.Location = new System.Drawing.Point(12, 12);
            this.hintLabelControl.Name = "hintLabelControl";
            this.hintLabelControl.Size = new System.Drawing.Size(376, 48);
            this.hintLabelControl.TabIndex = 0;
            this.hintLabelControl.Text = "Install a licence key or a licence file. Tick the box below if your licence is a legacy licence of an older version: it is then exchanged for a current licence.";
            // 
            // legacyLicenseCheckEdit
            // 
            this.legacyLicenseCheckEdit.Location = new System.Drawing.Point(12, 68);
            this.legacyLicenseCheckEdit.Name = "legacyLicenseCheckEdit";
            this.legacyLicenseCheckEdit.Properties.Caption = "The licence is a legacy licence";
            this.legacyLicenseCheckEdit.Size = new System.Drawing.Size(376, 20);
            this.legacyLicenseCheckEdit.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(232, 102);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(313, 102);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // LicenseKindChooserDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(400, 137);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.legacyLicenseCheckEdit);
            this.Controls.Add(this.hintLabelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseKindChooserDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Install licence";
            ((System.ComponentModel.ISupportInitialize)(this.legacyLicenseCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
