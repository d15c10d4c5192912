namespace OutlookSyncDb.Licensing
{
    partial class ThirdPartyInfoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl hintLabelControl;
        private DevExpress.XtraEditors.MemoEdit componentsMemoEdit;
        private DevExpress.XtraEditors.SimpleButton okButton;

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
            this.componentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.componentsMemoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // hintLabelControl
            // 
            this.hintLabelControl.Location = new System.Drawing.Point(12, 12);
            this.hintLabelControl.Name = "hintLabelControl";
            this.hintLabelControl.TabIndex = 1;
            this.hintLabelControl.Text = "This program uses the following third-party components:";
            // 
            // componentsMemoEdit
            // 
            this.componentsMemoEdit.Location = new System.Drawing.Point(12, 34);
            this.componentsMemoEdit.Name = "componentsMemoEdit";
            this.componentsMemoEdit.Properties.ReadOnly = true;
            this.componentsMemoEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.componentsMemoEdit.Size = new System.Drawing.Size(456, 240);
            this.componentsMemoEdit.TabIndex = 2;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(393, 286);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            // 
            // ThirdPartyInfoForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(480, 321);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.componentsMemoEdit);
            this.Controls.Add(this.hintLabelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThirdPartyInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Third-party components";
            ((System.ComponentModel.ISupportInitialize)(this.componentsMemoEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
