namespace OutlookSyncDb.Licensing
{
    partial class LicenseInstallForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl stateGroupControl;
        private DevExpress.XtraEditors.LabelControl stateLabelControl;
        private DevExpress.XtraEditors.LabelControl licenseKeyLabelControl;
        private DevExpress.XtraEditors.TextEdit licenseKeyTextEdit;
        private DevExpress.XtraEditors.SimpleButton activateKeyButton;
        private DevExpress.XtraEditors.LabelControl licenseFileLabelControl;
        private DevExpress.XtraEditors.TextEdit licenseFileTextEdit;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private DevExpress.XtraEditors.SimpleButton installFileButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;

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
            this.stateGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.stateLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.licenseKeyLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.licenseKeyTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.activateKeyButton = new DevExpress.XtraEditors.SimpleButton();
            this.licenseFileLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.licenseFileTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.installFileButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.stateGroupControl)).BeginInit();
            this.stateGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.licenseKeyTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenseFileTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // stateGroupControl
            // 
            this.stateGroupControl.Controls.Add(this.stateLabelControl);
            this.stateGroupControl.Location = new System.Drawing.Point(12, 12);
            this.stateGroupControl.Name = "stateGroupControl";
            this.stateGroupControl.Size = new System.Drawing.Size(456, 76);
            this.stateGroupControl.TabIndex = 0;
            this.stateGroupControl.Text = "Installed licence";
            // 
            // stateLabelControl
            // 
            this.stateLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.stateLabelControl.Location = new System.Drawing.Point(10, 22);
            this.stateLabelControl.Name = "stateLabelControl";
            this.stateLabelControl.Size = new System.Drawing.Size(436, 46);
            this.stateLabelControl.TabIndex = 0;
            // 
            // licenseKeyLabelControl
            // 
            this.licenseKeyLabelControl.Location = new System.Drawing.Point(12, 104);
            this.licenseKeyLabelControl.Name = "licenseKeyLabelControl";
            this.licenseKeyLabelControl.TabIndex = 1;
            this.licenseKeyLabelControl.Text = "Licence key:";
            // 
            // licenseKeyTextEdit
            // 
            this.licenseKeyTextEdit.Location = new System.Drawing.Point(90, 101);
            this.licenseKeyTextEdit.Name = "licenseKeyTextEdit";
            this.licenseKeyTextEdit.Size = new System.Drawing.Size(288, 20);
            this.licenseKeyTextEdit.TabIndex = 2;
            this.licenseKeyTextEdit.EditValueChanged += new System.EventHandler(this.input_EditValueChanged);
            // 
            // activateKeyButton
            // 
            this.activateKeyButton.Location = new System.Drawing.Point(384, 99);
            this.activateKeyButton.Name = "activateKeyButton";
            this.activateKeyButton.Size = new System.Drawing.Size(84, 23);
            this.activateKeyButton.TabIndex = 3;
            this.activateKeyButton.Text = "Activate key";
            this.activateKeyButton.Click += new System.EventHandler(this.activateKeyButton_Click);
            // 
            // licenseFileLabelControl
            // 
            this.licenseFileLabelControl.Location = new System.Drawing.Point(12, 136);
            this.licenseFileLabelControl.Name = "licenseFileLabelControl";
            this.licenseFileLabelControl.TabIndex = 4;
            this.licenseFileLabelControl.Text = "Licence file:";
            // 
            // licenseFileTextEdit
            // 
            this.licenseFileTextEdit.Location = new System.Drawing.Point(90, 133);
            this.licenseFileTextEdit.Name = "licenseFileTextEdit";
            this.licenseFileTextEdit.Size = new System.Drawing.Size(252, 20);
            this.licenseFileTextEdit.TabIndex = 5;
            this.licenseFileTextEdit.EditValueChanged += new System.EventHandler(this.input_EditValueChanged);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(348, 131);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(30, 23);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = "...";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // installFileButton
            // 
            this.installFileButton.Location = new System.Drawing.Point(384, 131);
            this.installFileButton.Name = "installFileButton";
            this.installFileButton.Size = new System.Drawing.Size(84, 23);
            this.installFileButton.TabIndex = 7;
            this.installFileButton.Text = "Install file";
            this.installFileButton.Click += new System.EventHandler(this.installFileButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(393, 172);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 8;
            this.closeButton.Text = "Close";
            // 
            // LicenseInstallForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(480, 207);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.installFileButton);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.licenseFileTextEdit);
            this.Controls.Add(this.licenseFileLabelControl);
            this.Controls.Add(this.activateKeyButton);
            this.Controls.Add(this.licenseKeyTextEdit);
            this.Controls.Add(this.licenseKeyLabelControl);
            this.Controls.Add(this.stateGroupControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseInstallForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Install licence";
            ((System.ComponentModel.ISupportInitialize)(this.stateGroupControl)).EndInit();
            this.stateGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.licenseKeyTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenseFileTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
