namespace OutlookSyncDb.Oem.DalbeTor
{
    partial class ImportProfileForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            components = new System.ComponentModel.Container();
            userListboxControl = new DevExpress.XtraEditors.CheckedListBoxControl();
            ImportProfileFormConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            cmdCopyProfiles = new DevExpress.XtraEditors.SimpleButton();
            readUsersButton = new DevExpress.XtraEditors.SimpleButton();
            sqlServerTextEdit = new DevExpress.XtraEditors.TextEdit();
            databaseTextEdit = new DevExpress.XtraEditors.TextEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            vOWEXCONUSERBindingSource = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)userListboxControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ImportProfileFormConvertedLayout).BeginInit();
            ImportProfileFormConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)sqlServerTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)databaseTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)vOWEXCONUSERBindingSource).BeginInit();
            SuspendLayout();
            // 
            // userListboxControl
            // 
            userListboxControl.CheckOnClick = true;
            userListboxControl.DataSource = vOWEXCONUSERBindingSource;
            userListboxControl.Location = new System.Drawing.Point(18, 143);
            userListboxControl.Margin = new System.Windows.Forms.Padding(4);
            userListboxControl.Name = "userListboxControl";
            userListboxControl.Size = new System.Drawing.Size(698, 235);
            userListboxControl.StyleController = ImportProfileFormConvertedLayout;
            userListboxControl.TabIndex = 0;
            // 
            // ImportProfileFormConvertedLayout
            // 
            ImportProfileFormConvertedLayout.Controls.Add(cmdCopyProfiles);
            ImportProfileFormConvertedLayout.Controls.Add(readUsersButton);
            ImportProfileFormConvertedLayout.Controls.Add(sqlServerTextEdit);
            ImportProfileFormConvertedLayout.Controls.Add(databaseTextEdit);
            ImportProfileFormConvertedLayout.Controls.Add(userListboxControl);
            ImportProfileFormConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            ImportProfileFormConvertedLayout.Location = new System.Drawing.Point(0, 0);
            ImportProfileFormConvertedLayout.Margin = new System.Windows.Forms.Padding(4);
            ImportProfileFormConvertedLayout.Name = "ImportProfileFormConvertedLayout";
            ImportProfileFormConvertedLayout.Root = layoutControlGroup1;
            ImportProfileFormConvertedLayout.Size = new System.Drawing.Size(734, 434);
            ImportProfileFormConvertedLayout.TabIndex = 1;
            // 
            // cmdCopyProfiles
            // 
            cmdCopyProfiles.Location = new System.Drawing.Point(18, 384);
            cmdCopyProfiles.Margin = new System.Windows.Forms.Padding(4);
            cmdCopyProfiles.Name = "cmdCopyProfiles";
            cmdCopyProfiles.Size = new System.Drawing.Size(698, 32);
            cmdCopyProfiles.StyleController = ImportProfileFormConvertedLayout;
            cmdCopyProfiles.TabIndex = 7;
            cmdCopyProfiles.Text = "Profile importieren";
            cmdCopyProfiles.Click += new System.EventHandler(cmdCopyProfiles_Click);
            // 
            // readUsersButton
            // 
            readUsersButton.Location = new System.Drawing.Point(18, 82);
            readUsersButton.Margin = new System.Windows.Forms.Padding(4);
            readUsersButton.Name = "readUsersButton";
            readUsersButton.Size = new System.Drawing.Size(698, 32);
            readUsersButton.StyleController = ImportProfileFormConvertedLayout;
            readUsersButton.TabIndex = 6;
            readUsersButton.Text = "Benutzer aus Datenbank lesen";
            readUsersButton.Click += new System.EventHandler(readUsersButton_Click);
            // 
            // sqlServerTextEdit
            // 
            sqlServerTextEdit.Location = new System.Drawing.Point(98, 18);
            sqlServerTextEdit.Margin = new System.Windows.Forms.Padding(4);
            sqlServerTextEdit.Name = "sqlServerTextEdit";
            sqlServerTextEdit.Size = new System.Drawing.Size(618, 26);
            sqlServerTextEdit.StyleController = ImportProfileFormConvertedLayout;
            sqlServerTextEdit.TabIndex = 5;
            // 
            // databaseTextEdit
            // 
            databaseTextEdit.Location = new System.Drawing.Point(98, 50);
            databaseTextEdit.Margin = new System.Windows.Forms.Padding(4);
            databaseTextEdit.Name = "databaseTextEdit";
            databaseTextEdit.Size = new System.Drawing.Size(618, 26);
            databaseTextEdit.StyleController = ImportProfileFormConvertedLayout;
            databaseTextEdit.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem4, layoutControlItem5 });
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new System.Drawing.Size(734, 434);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = userListboxControl;
            layoutControlItem1.CustomizationFormText = "Benutzer";
            layoutControlItem1.Location = new System.Drawing.Point(0, 102);
            layoutControlItem1.Name = "checkedListBoxControl1item";
            layoutControlItem1.Size = new System.Drawing.Size(704, 264);
            layoutControlItem1.Text = "Benutzer";
            layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem1.TextSize = new System.Drawing.Size(76, 19);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = databaseTextEdit;
            layoutControlItem2.CustomizationFormText = "Datenbank";
            layoutControlItem2.Location = new System.Drawing.Point(0, 32);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(704, 32);
            layoutControlItem2.Text = "Datenbank";
            layoutControlItem2.TextSize = new System.Drawing.Size(76, 19);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = sqlServerTextEdit;
            layoutControlItem3.CustomizationFormText = "Server";
            layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(704, 32);
            layoutControlItem3.Text = "Server";
            layoutControlItem3.TextSize = new System.Drawing.Size(76, 19);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = readUsersButton;
            layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            layoutControlItem4.Location = new System.Drawing.Point(0, 64);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(704, 38);
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = cmdCopyProfiles;
            layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            layoutControlItem5.Location = new System.Drawing.Point(0, 366);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(704, 38);
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // vOWEXCONUSERBindingSource
            // 
            vOWEXCONUSERBindingSource.AllowNew = false;
            vOWEXCONUSERBindingSource.DataSource = typeof(V_OWEXCON_USER);
            // 
            // ImportProfileForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(734, 434);
            Controls.Add(ImportProfileFormConvertedLayout);
            IconOptions.ShowIcon = false;
            Margin = new System.Windows.Forms.Padding(4);
            Name = "ImportProfileForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "DalbeTor Import";
            ((System.ComponentModel.ISupportInitialize)userListboxControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)ImportProfileFormConvertedLayout).EndInit();
            ImportProfileFormConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)sqlServerTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)databaseTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)vOWEXCONUSERBindingSource).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.CheckedListBoxControl userListboxControl;
        private System.Windows.Forms.BindingSource vOWEXCONUSERBindingSource;
        private DevExpress.XtraLayout.LayoutControl ImportProfileFormConvertedLayout;
        private DevExpress.XtraEditors.SimpleButton readUsersButton;
        private DevExpress.XtraEditors.TextEdit sqlServerTextEdit;
        private DevExpress.XtraEditors.TextEdit databaseTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.SimpleButton cmdCopyProfiles;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
    }
}
