/*
 * Lets the user edit a connection string builder's keys in a property grid. The grid writes edits
 * straight into the builder passed to the constructor.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace TelteZa.SharedDb
{
    public partial class DbConnectionPropertiesDialog : XtraForm
    {
        public DbConnectionPropertiesDialog(DbConnectionStringBuilder connStringBuilder)
            : this()
        {
            connectionPropertyGridControl.SelectedObject = connStringBuilder;
        }
        public DbConnectionPropertiesDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Commits any value still open in a grid editor so the last edit reaches the builder
            // before the form closes.
            connectionPropertyGridControl.CloseEditor();
            base.OnClosing(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            propertyDescriptionControl1.Refresh();
        }
    }

    


}
