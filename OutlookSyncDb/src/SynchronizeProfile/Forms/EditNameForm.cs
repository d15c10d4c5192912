/*
 * A dialog for editing a single name: the caller passes a caption and starting text, shows the
 * form, and reads the result from EditName after OK. The OK button is disabled whenever an edit
 * leaves the text empty.
 */
using DevExpress.XtraEditors;
using OutlookSyncDb.Common;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public class EditNameForm : XtraForm
    {
        private IContainer components;
        private SimpleButton okButton;
        private TextEdit profileNameTextEdit;
        private LabelControl labelControl1;
        private HelpProvider helpProvider1;

        public EditNameForm(String caption, String editText)
            : this()
        {
            this.Text = caption;
            // Setting the text here raises EditValueChanged when it differs from the initial
            // value, so OK's enabled state follows the starting text.
            profileNameTextEdit.Text = editText;
        }
        
        public EditNameForm()
        {
            InitializeComponent();
            helpProvider1.HelpNamespace = Constants.HelpFilePath;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Selecting all text when shown lets typing replace the old name at once.
            profileNameTextEdit.Focus();
            profileNameTextEdit.SelectAll();
        }

        public String EditName
        {
            get { return profileNameTextEdit.Text; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // On a modal form this closes it and makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
        }

        private void profileNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Whitespace-only text is not empty, so it still enables OK.
            if (String.IsNullOrEmpty(profileNameTextEdit.Text))
                okButton.Enabled = false;
            else
                okButton.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditNameForm));
            okButton = new SimpleButton();
            profileNameTextEdit = new TextEdit();
            labelControl1 = new LabelControl();
            helpProvider1 = new HelpProvider();
            ((ISupportInitialize)profileNameTextEdit.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            helpProvider1.SetShowHelp(okButton, (bool)resources.GetObject("okButton.ShowHelp"));
            okButton.Click += new EventHandler(okButton_Click);
            // 
            // profileNameTextEdit
            // 
            resources.ApplyResources(profileNameTextEdit, "profileNameTextEdit");
            profileNameTextEdit.Name = "profileNameTextEdit";
            profileNameTextEdit.Properties.Mask.EditMask = resources.GetString("profileNameTextEdit.Properties.Mask.EditMask");
            profileNameTextEdit.Properties.NullValuePrompt = resources.GetString("profileNameTextEdit.Properties.NullValuePrompt");
            helpProvider1.SetShowHelp(profileNameTextEdit, (bool)resources.GetObject("profileNameTextEdit.ShowHelp"));
            profileNameTextEdit.EditValueChanged += new EventHandler(profileNameTextEdit_EditValueChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            helpProvider1.SetShowHelp(labelControl1, (bool)resources.GetObject("labelControl1.ShowHelp"));
            // 
            // EditNameForm
            // 
            this.AcceptButton = okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(labelControl1);
            this.Controls.Add(profileNameTextEdit);
            this.Controls.Add(okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            helpProvider1.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditNameForm";
            helpProvider1.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.ShowInTaskbar = false;
            ((ISupportInitialize)profileNameTextEdit.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
