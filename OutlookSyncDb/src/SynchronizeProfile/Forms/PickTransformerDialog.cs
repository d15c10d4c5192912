/*
 * Lets the user choose a transformer from the factory's selector list, edit its parameter object
 * in a property grid, and try it out by converting text between the Outlook and database boxes in
 * either direction. The constructor fills the combo and shows the incoming properties; later combo
 * changes build a fresh TransformerProperties holding the selector's default parameter.
 * setVisibility switches between the plain parameter grid and a grid of nested transformers for
 * selector index 17, and shows a web-service button for index 23. Nested transformers are edited
 * by opening another instance of this dialog for the focused row. Callers read
 * SelectedTransfomerProperties after the dialog closes; it is null when the selection was cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using Cursor = System.Windows.Forms.Cursor;
using DialogResult = System.Windows.Forms.DialogResult;
using DefaultEditor = DevExpress.XtraVerticalGrid.Rows.DefaultEditor;
using LayoutVisibility = DevExpress.XtraLayout.Utils.LayoutVisibility;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class PickTransformerDialog : XtraForm
    {
        /// <summary>
        /// Guards the combo's change handler so that setting SelectedItem in the constructor does
        /// not replace the passed-in properties with defaults; it becomes true only as the
        /// constructor's last step.
        /// </summary>
        private bool initDone = false;
        public TransformerProperties SelectedTransfomerProperties { get; set; }
        private TransformerFactory transformerFactory;
        private Profile profile;
        
        /// <summary>
        /// Chains to the parameterless constructor first so InitializeComponent has created the
        /// controls before they are filled. Null properties, or properties without a selector,
        /// leave the combo empty and the grid blank.
        /// </summary>
        public PickTransformerDialog(TransformerProperties transformerProperties, Profile profile):
            this()
        {
            this.profile = profile;
            transformerFactory = new TransformerFactory(profile);
            
            var transformerSelectors = TransformerFactory.TransformerSelectors;
            transformerNameComboBoxEdit.Properties.Items.AddRange(transformerSelectors);
            SelectedTransfomerProperties = transformerProperties;
            if (transformerProperties?.Selector != null)
            {
                // Matches by Index rather than by reference, so a stored selector that is a
                // different object still finds its list entry; if no index matches, Find returns
                // null and the combo shows nothing.
                transformerNameComboBoxEdit.SelectedItem = transformerSelectors.Find(x => x.Index == transformerProperties.Selector.Index);
                transformerPropertyGridControl.SelectedObject = SelectedTransfomerProperties.Parameter;
            }

            setVisibility();
            initDone = true;
        }

        /// <summary>
        /// Index 17 marks the cascade case: its parameter is cast to CascadeParameter, whose
        /// TransformerList becomes the grid's binding source, so the cast throws for any other
        /// parameter type. Any other index, or no selection, shows the property grid instead.
        /// </summary>
        private void setVisibility()
        {
            if (SelectedTransfomerProperties?.Selector?.Index == 17)
            {
                cascadeTransformerLayoutControlGroup.Visibility = LayoutVisibility.Always;
                parameterLayoutControlGroup.Visibility = LayoutVisibility.Never;
                cascadeTransformerParameterItemBindingSource.DataSource = ((CascadeParameter)SelectedTransfomerProperties.Parameter).TransformerList;
            }
            else
            {
                cascadeTransformerLayoutControlGroup.Visibility = LayoutVisibility.Never;
                parameterLayoutControlGroup.Visibility = LayoutVisibility.Always;
            }
            // The web-service editing button appears only for selector index 23.
            if (SelectedTransfomerProperties?.Selector?.Index == 23)
            {
                editWebServiceLayoutControlItem.Visibility = LayoutVisibility.Always;
            }
            else
            {
                editWebServiceLayoutControlItem.Visibility = LayoutVisibility.Never;
            }
        }

        public PickTransformerDialog()
        {
            InitializeComponent();
            helpProvider1.HelpNamespace = Constants.HelpFilePath;
            // Forces the shared image collection used by the arrow and delete buttons to 16x16
            // icons.
            svgImageCollectionSmall.ImageSize = new System.Drawing.Size(16, 16);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            propertyDescriptionControl1.Refresh();
        }

        private void transformerNameComboBoxEdit_SelectedValueChanged(object sender, EventArgs e)
        {
            // Ignores changes raised while the constructor is still filling the combo.
            if (initDone)
            {
                var cursor = Cursor.Current;
                try
                {
                    if (transformerNameComboBoxEdit.EditValue != null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // Every selection change discards the previous parameter and starts from
                        // the new transformer's default parameter, so edits made under another
                        // selector are lost.
                        SelectedTransfomerProperties = new TransformerProperties();
                        SelectedTransfomerProperties.Selector = (TransformerSelector)transformerNameComboBoxEdit.SelectedItem;
                        ITransformer transfomerparameter = transformerFactory.GetTransformer(SelectedTransfomerProperties);
                        SelectedTransfomerProperties.Parameter = transfomerparameter.GetDefaultParameter();
                        transformerPropertyGridControl.SelectedObject = SelectedTransfomerProperties.Parameter;
                        // RetrieveFields rebuilds the rows for the new object; when the
                        // transformer has no default parameter the old rows are cleared instead.
                        if (transformerPropertyGridControl.SelectedObject == null)
                        {
                            transformerPropertyGridControl.Rows.Clear();
                        }
                        else
                        {
                            transformerPropertyGridControl.RetrieveFields();
                        }
                        setVisibility();
                    }
                    else
                    {
                        // Reached when the combo is cleared, including through the delete button,
                        // so the dialog then reports no transformer.
                        SelectedTransfomerProperties = null;
                        //hack: only retrieve fields when object != null
                        transformerPropertyGridControl.SelectedObject = new object();
                        transformerPropertyGridControl.Rows.Clear();
                        setVisibility();
                    }
                }
                finally
                {
                    Cursor.Current = cursor;
                }
            }
        }

        /// <summary>
        /// Builds the transformer from the current properties, including grid edits, and writes its
        /// Outlook-to-database result into the database box; any exception is shown as a warning
        /// rather than propagated.
        /// </summary>
        private void outlookToDbButton_Click(object sender, EventArgs e)
        {
            try
            {
                OutlookSyncDb.Data.ITransformer g = transformerFactory.GetTransformer(SelectedTransfomerProperties);
                dbTextEdit.EditValue = g.FromOutlookToDbValue(outlookTextEdit.EditValue);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void DbToOutlookButton_Click(object sender, EventArgs e)
        {
            try
            {
                OutlookSyncDb.Data.ITransformer g = transformerFactory.GetTransformer(SelectedTransfomerProperties);
                outlookTextEdit.EditValue = g.FromDbToOutlookValue(dbTextEdit.EditValue);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            transformerNameComboBoxEdit.Focus(); // trigger text validation

            base.OnClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
        }

        private void closeButton_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only clears the combo; the change handler then sets the selection to null, and the
        /// dialog stays open until closed.
        /// </summary>
        private void deleteTransformerAndCloseButten_Click(object sender, EventArgs e)
        {
            transformerNameComboBoxEdit.EditValue = null;
        }

        /// <summary>
        /// Opens a nested dialog for the focused cascade row and writes its result back
        /// unconditionally, so clearing the selection in the nested dialog leaves the row with null
        /// properties. The row is refreshed so the grid shows the new value.
        /// </summary>
        private void pickTransformerButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using PickTransformerDialog _transformerForm = new PickTransformerDialog(((CascadeTransformerParameterItem)transformerGridView.GetFocusedRow()).TransformerProperties, profile);
            _transformerForm.ShowDialog();

            ((CascadeTransformerParameterItem)transformerGridView.GetFocusedRow()).TransformerProperties = _transformerForm.SelectedTransfomerProperties;
            transformerGridView.RefreshRow(transformerGridView.FocusedRowHandle);
            // Shows a hint when the chosen parameter's behaviour limits it to new database items.
            if (_transformerForm.SelectedTransfomerProperties?.Parameter is ITransformerParameterBehaviour
                {Behaviour: TransformerBehaviour.OnlyApplyToNewDatabaseItems})
            {
                XtraMessageBox.Show(Resources.OnlyApplyToNewDatabaseItemsHint, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        private void editWebServicePropertiesButton_Click(object sender, EventArgs e)
        {
            // Reachable only when the button is visible, so the parameter is expected to be a
            // WebServiceLookupTableParameter; the profile is assigned before the request dialog
            // opens.
            var getItemsRequestProperties = ((WebServiceLookupTableParameter)SelectedTransfomerProperties.Parameter).GetItemsRequestProperties;
            getItemsRequestProperties.Profile = profile;
            using var _getItemsWebServiceUserForm = new GetItemsPropertiesDialog(getItemsRequestProperties, WebRequestType.LookupRequest, ((WebServiceLookupTableParameter)SelectedTransfomerProperties.Parameter));
            _getItemsWebServiceUserForm.ShowDialog();

        }
    }
}
