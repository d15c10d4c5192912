namespace OutlookSyncDb.Licensing
{
    partial class ActivateLegacyLicenseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl hintLabelControl;
        private DevExpress.XtraEditors.MemoEdit licenseCodeMemoEdit;
        private DevExpress.XtraEditors.SimpleButton loadFileButton;
        private DevExpress.XtraEditors.SimpleButton activateButton;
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
            this.hintLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.licenseCodeMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.loadFileButton = new DevExpress.XtraEditors.SimpleButton();
            this.activateButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.licenseCodeMemoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // hintLabelControl
            // 
            this.hintLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.hintLabelControl.Location = new System.Drawing.Point(12, 12);
            this.hintLabelControl.Name = "hintLabelControl";
            this.hintLabelControl.Size = new System.Drawing.Size(416, 42);
            this.hintLabelControl.TabIndex = 0;
            this.hintLabelControl.Text = "Enter the licence code of your legacy licence or load it from the legacy licence file. The licence server exchanges it for a current licence.";
            // 
            // licenseCodeMemoEdit
            // 
            this.licenseCodeMemoEdit.Location = new System.Drawing.Point(12, 60);
            this.licenseCodeMemoEdit.Name = "licenseCodeMemoEdit";
            this.licenseCodeMemoEdit.Size = new System.Drawing.Size(416, 100);
            this.licenseCodeMemoEdit.TabIndex = 1;
            this.licenseCodeMemoEdit.EditValueChanged += new System.EventHandler(this.licenseCodeMemoEdit_EditValueChanged);
            // 
            // loadFileButton
            // 
            this.loadFileButton.Location = new System.Drawing.Point(12, 172);
            this.loadFileButton.Name = "loadFileButton";
            this.loadFileButton.Size = new System.Drawing.Size(110, 23);
            this.loadFileButton.TabIndex = 2;
            this.loadFileButton.Text = "Load from file...";
            this.loadFileButton.Click += new System.EventHandler(this.loadFileButton_Click);
            // 
            // activateButton
            // 
            this.activateButton.Location = new System.Drawing.Point(272, 172);
            this.activateButton.Name = "activateButton";
            this.activateButton.Size = new System.Drawing.Size(75, 23);
            this.activateButton.TabIndex = 3;
            this.activateButton.Text = "Activate";
            this.activateButton.Click += new System.EventHandler(this.activateButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(353, 172);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "Close";
            // 
            // ActivateLegacyLicenseForm
            // 
            this.AcceptButton = this.activateButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(440, 207);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.loadFileButton);
            this.Controls.Add(this.licenseCodeMemoEdit);
            this.Controls.Add(this.hintLabelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivateLegacyLicenseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activate legacy licence";
            ((System.ComponentModel.ISupportInitialize)(this.licenseCodeMemoEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
