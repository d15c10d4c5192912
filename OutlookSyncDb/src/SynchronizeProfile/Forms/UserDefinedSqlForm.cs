/*
 * Lets the user edit a profile's user-defined SQL: either one SELECT statement or a set of INSERT,
 * UPDATE and DELETE statements, each in its own syntax-highlighting editor tab. The profile
 * constructor picks the mode from the edit type, hides or disables the tabs that don't apply,
 * loads the stored SQL and builds a highlighting language per editor. That language includes the
 * text-substitution, dynamic-parameter and field-parameter placeholders. Buttons and menu items
 * insert placeholders, quoted field names or generated example scripts at the caret of the editor
 * on the selected tab. The SELECT tab can run its statement for a preview grid, and saving writes
 * the editor texts back to the profile and closes the form with OK.
 */
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;
using TelteZa.SharedDb;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SyntaxEditor;
using OutlookSyncDb.SyntaxEditor.Languages;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
  using SyntaxEditor = ActiproSoftware.SyntaxEditor.SyntaxEditor;

  public partial class UserDefinedSqlForm : RibbonForm
  {
    /// <summary>
    /// Profile whose commands are edited; it stays null when only the parameterless constructor
    /// runs, which is why the tab-shown handler checks it.
    /// </summary>
    readonly Profile profile;
    /// <summary>
    /// Chooses which tabs are shown at construction and which profile properties are written back
    /// on save.
    /// </summary>
    readonly SqlEditType editType;
    /// <summary>
    /// Kept for the form's lifetime and handed to every newly created search dialog, so search
    /// settings carry over between openings.
    /// </summary>
    FindReplaceOptions findReplaceOptions = new FindReplaceOptions();
    /// <summary>
    /// Sorted, de-duplicated names of database fields that are sent to the database for new or all
    /// records; fills the insert tab's parameter list.
    /// </summary>
    List<string> allInsertParameters;
    /// <summary>
    /// Field names sent to the database on every transfer, sorted, with "PK" appended last.
    /// </summary>
    List<string> allUpdateParameters;
    /// <summary>
    /// Holds only "PK", because a delete needs nothing but the key.
    /// </summary>
    List<string> allDeleteParameters;
    bool supportNamedSqlParams;
    /// <summary>
    /// Set while a field name is being inserted, so the TextChanged handler does not rebuild the
    /// parameter list and lose the combo box's current position.
    /// </summary>
    bool doNotRefreshParameterList;
    /// <summary>
    /// Search dialog currently open for this form, or null; replaced on each search request.
    /// </summary>
    FindReplaceForm findReplaceForm;

    #region Initilize
    /// <summary>
    /// neuen Dialog initialisieren
    /// </summary>
    /// <param name="profile"></param>
    /// <param name="editType"></param>
    public UserDefinedSqlForm(Profile profile, SqlEditType editType)
      : this()
    {
      // These assignments must come before anything that reads the profile, such as the
      // placeholder lists just below.
      this.profile = profile;
      this.editType = editType;
      this.supportNamedSqlParams = profile.DbConnection.SupportNamedSqlParams;

      // Abhängig vom SQL-Editor-Typ Objekte initialisieren
      var textSubPlaceholders = getTextSubPlaceHolders();
      // Fetched once and reused for every language built in the switch below.
      var dynParaPlaceholders = profile.DynamicProfileSettings.GetPlaceHolderList();
      switch (editType)
      {
        // The plain SELECT and the contact-group SELECT share the same editor and tab; they differ
        // only in which profile property is loaded here and written back on save.
        case SqlEditType.SelectCommand:
          // Abhängigkeiten einstellen
          var selectLanguage = DynamicSyntaxLanguage.LoadFromXml(System.IO.Path.Combine(PathConstants.RootFolder, "SQL.xdef"), 0);
          // Field parameters are passed as null, because a SELECT has no per-field placeholders to
          // highlight.
          SyntaxLanguageHelper.ModifyLanguage(ref selectLanguage, textSubPlaceholders, null, dynParaPlaceholders);
          this.selectCmdEditor.Document.Language = selectLanguage;
          // Controls für andere Select-Kommandos disablen
          this.updateLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
          this.insertLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
          this.deleteLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
          // Hiding the other three tabs leaves only the SELECT tab with the preview grid and
          // status label.
          this.selectLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
          // Vorhandene SQL-Anweisung einfügen
          this.selectCmdEditor.Text = profile.Table.UserdefinedSelectCommand;
          break;

        case SqlEditType.ContactSyncSelectCommand:
          // Abhängigkeiten einstellen
          var contactSyncSelectLanguage = DynamicSyntaxLanguage.LoadFromXml(System.IO.Path.Combine(PathConstants.RootFolder, "SQL.xdef"), 0);
          SyntaxLanguageHelper.ModifyLanguage(ref contactSyncSelectLanguage, textSubPlaceholders, null, dynParaPlaceholders);
          this.selectCmdEditor.Document.Language = contactSyncSelectLanguage;
          // Controls für andere Select-Kommandos disablen
          this.updateLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
          this.insertLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
          this.deleteLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
          this.selectLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
          // Vorhandene SQL-Anweisung einfügen
          this.selectCmdEditor.Text = profile.Table.ContactGroupSyncSelectCommand;
          break;

        // This mode hides the SELECT tab and prepares three editors, each with its own parameter
        // list and language.
        case SqlEditType.InsertUpdateDeleteCommand:
          // Update-Kommando immer einblenden
          this.updateLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
          // When the property MicrosoftCrmAdditionalUpdateSynchronization is set, only the UPDATE
          // command can be edited; saving then skips insert and delete too.
          if (!profile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization)
          {
            insertLayoutControlGroup.Enabled = true;
            deleteLayoutControlGroup.Enabled = true;
          }
          else
          {
            insertLayoutControlGroup.Enabled = false;
            deleteLayoutControlGroup.Enabled = false;
          }
          this.selectLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
          // Deaktivieren wenn entsprechende Standard-Prozedur aktiviert
          insertLayoutControlGroup.Enabled = !profile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization && (profile.SyncProperties.HasDynSuppressProperties || !profile.SyncProperties.SuppressInsertToDbResolved);
          updateLayoutControlGroup.Enabled = profile.SyncProperties.HasDynSuppressProperties || !profile.SyncProperties.SuppressUpdateToDbResolved;
          deleteLayoutControlGroup.Enabled = !profile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization && (profile.SyncProperties.HasDynSuppressProperties || !profile.SyncProperties.SuppressDeleteToDbResolved);
          // Namen aller Datenfelder ermitteln. Dabei PK-Feld als letztes hinzufügen
          this.allInsertParameters = profile.StdFieldRelations
            .Where(x => x.HasDbField() && (x.ToDbBehaviour == TransmissionBehaviour.Always || x.ToDbBehaviour == TransmissionBehaviour.OnlyNew))
            .Select(x => x.DbField.Name)
            .Union(profile.UserFieldRelations
            .Where(x => x.HasDbField() && (x.ToDbBehaviour == TransmissionBehaviour.Always || x.ToDbBehaviour == TransmissionBehaviour.OnlyNew))
            .Select(x => x.DbField.Name))
            .OrderBy(x => x).ToList();
          // Union removes a name that occurs in both standard and user relations, so each field is
          // listed once before sorting.
          this.allUpdateParameters = profile.StdFieldRelations
            .Where(x => x.HasDbField() && x.ToDbBehaviour == TransmissionBehaviour.Always)
            .Select(x => x.DbField.Name)
            .Union(profile.UserFieldRelations
            .Where(x => x.HasDbField() && x.ToDbBehaviour == TransmissionBehaviour.Always)
            .Select(x => x.DbField.Name))
            .OrderBy(x => x).ToList();
          // Added after OrderBy so "PK" always stays the last entry, whatever the field names are.
          this.allUpdateParameters.Add("PK");
          // Parameter für Delete
          this.allDeleteParameters = new List<string>();
          this.allDeleteParameters.Add("PK");
          // Events binden
          this.insertCmdEditor.TextChanged += cmdMemoEdit_TextChanged;
          this.updateCmdEditor.TextChanged += cmdMemoEdit_TextChanged;
          this.deleteCmdEditor.TextChanged += cmdMemoEdit_TextChanged;
          // Text einfügen
          this.insertCmdEditor.Text = profile.UserdefinedSqlCommands.InsertCommand;
          this.updateCmdEditor.Text = profile.UserdefinedSqlCommands.UpdateCommand;
          this.deleteCmdEditor.Text = profile.UserdefinedSqlCommands.DeleteCommand;
          // Neue Language mit aktuellen Sonderoperatoren laden. Damit nicht sämtliche Editoren
          // die selbe Language verwenden müssen, wird die Language hier geklont.
          var insertCmdLanguage = DynamicSyntaxLanguage.LoadFromXml(System.IO.Path.Combine(PathConstants.RootFolder, "SQL.xdef"), 0);
          var updateCmdLanguage = DynamicSyntaxLanguage.LoadFromXml(System.IO.Path.Combine(PathConstants.RootFolder, "SQL.xdef"), 0);
          var deleteCmdLanguage = DynamicSyntaxLanguage.LoadFromXml(System.IO.Path.Combine(PathConstants.RootFolder, "SQL.xdef"), 0);
          // Field names are turned into placeholder names here, so the highlighted words match
          // what the parameter buttons insert.
          SyntaxLanguageHelper.ModifyLanguage(ref insertCmdLanguage, textSubPlaceholders, this.allInsertParameters.Select(x => SqlCmdTextBuilder.GetPlaceHolderName(x)).ToList(), dynParaPlaceholders);
          SyntaxLanguageHelper.ModifyLanguage(ref updateCmdLanguage, textSubPlaceholders, this.allUpdateParameters.Select(x => SqlCmdTextBuilder.GetPlaceHolderName(x)).ToList(), dynParaPlaceholders);
          SyntaxLanguageHelper.ModifyLanguage(ref deleteCmdLanguage, textSubPlaceholders, this.allDeleteParameters.Select(x => SqlCmdTextBuilder.GetPlaceHolderName(x)).ToList(), dynParaPlaceholders);
          this.insertCmdEditor.Document.Language = insertCmdLanguage;
          this.updateCmdEditor.Document.Language = updateCmdLanguage;
          this.deleteCmdEditor.Document.Language = deleteCmdLanguage;
          break;
      }

      // Dynamische Parameter
      if (profile.DynamicProfileSettings.DisplayColumnNames != null)
        dynParaComboBoxEdit.Properties.Items.AddRange(profile.DynamicProfileSettings.DisplayColumnNames);

      // Text-Ersetzungen des Profils
      this.textSubstitutionBindingSource.DataSource = profile.AllTextSubstitutions;
    }
    #endregion

    #region Load

    /// <summary>
    /// Neue Maske erstellen
    /// </summary>
    public UserDefinedSqlForm()
    {
      // Designer-Code ausführen
      this.InitializeComponent();
      
      // Set after InitializeComponent so these sizes override whatever the designer code applied
      // to both image collections.
      this.svgImageCollectionSmall.ImageSize = new System.Drawing.Size(16, 16);
      this.svgImageCollectionLarge.ImageSize = new System.Drawing.Size(32, 32);      
    }
    #endregion

    #region Close
    /// <summary>
    /// Asks for confirmation whenever the form closes without an OK result, for example through the
    /// window's close button. Answering Cancel keeps the form open. Saving sets OK first, so the
    /// save path closes without a prompt.
    /// </summary>
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
      {
        if (XtraMessageBox.Show(Resources.CloseWithoutSave, Resources.MsgBoxQuestion, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
          e.Cancel = true;
      }
      base.OnClosing(e);
    }
    #endregion

    #region Text Substitutions
    /// <summary>
    /// Gibt Platzhalter für Text-Ersetzungen sowie benutzerdefinierte Text-Ersetzungen zurück
    /// </summary>
    /// <returns></returns>
    List<string> getTextSubPlaceHolders()
    {
      // Profile placeholders come first, then global ones; global substitutions are optional, so a
      // null collection adds nothing.
      var allSubs = profile.AllTextSubstitutions.Select(x => x.PlaceholderText).ToList();
      if (AppSettings.Default.GlobalTextSubstitutions != null)
        allSubs.AddRange(AppSettings.Default.GlobalTextSubstitutions.Select(x => x.PlaceholderText));
      return allSubs;
    }
    #endregion

    #region Text in editor changed events
    /// <summary>
    /// Fügt aktuellen Parameter in das Kommando-Textfeld ein
    /// </summary>
    void parameterButton_Click(object sender, EventArgs e)
    {
      // Click on the main part of any of the three drop-down buttons: inserts the placeholder for
      // the parameter currently shown in that tab's combo box. The drop-down part opens the shared
      // popup menu instead.
      DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit;
      SyntaxEditor syntaxEditor;

      this.getFocusedControls(out comboBoxEdit, out syntaxEditor);
      // An empty combo box means every parameter is already used or none exist, so nothing is
      // inserted.
      if (!string.IsNullOrEmpty(comboBoxEdit.Text))
        syntaxEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Clipboard, SqlCmdTextBuilder.GetPlaceHolderName(comboBoxEdit.Text));
    }

    /// <summary>
    /// Zentrale Methode, über die alle TextChanged-Events der Kommando-Editoren laufen
    /// </summary>
    private void cmdMemoEdit_TextChanged(object sender, EventArgs e)
    {
#pragma warning disable RCS1163 // Unused parameter.
      // Routes the change to the combo box that belongs to the editor that raised it. The SELECT
      // editor is never subscribed, so it is not matched here.
      if (!doNotRefreshParameterList)
      {
        if (sender == insertCmdEditor)
          fillParameterList(insertParameterComboBoxEdit, (SyntaxEditor)sender, allInsertParameters);
        else if (sender == updateCmdEditor)
          fillParameterList(updateParameterComboBoxEdit, (SyntaxEditor)sender, this.allUpdateParameters);
        else if (sender == deleteCmdEditor)
          fillParameterList(deleteParameterComboBoxEdit, (SyntaxEditor)sender, this.allDeleteParameters);
      }
#pragma warning restore RCS1163 // Unused parameter.
    }
    #endregion

    #region Common methods
    /// <summary>
    /// Gibt den momentan aktiven SyntaxEditor zurück
    /// </summary>
    /// <returns></returns>
    SyntaxEditor getFocusedEditor()
    {
      // Maps the selected tab to its editor; any other tab, including the SELECT tab, falls back
      // to the SELECT editor.
      if (this.tabbedControlGroup1.SelectedTabPage == insertLayoutControlGroup)
        return this.insertCmdEditor;
      if (this.tabbedControlGroup1.SelectedTabPage == updateLayoutControlGroup)
        return this.updateCmdEditor;
      if (this.tabbedControlGroup1.SelectedTabPage == deleteLayoutControlGroup)
        return this.deleteCmdEditor;
      return this.selectCmdEditor;
    }

    /// <summary>
    /// Gibt die fokussierten Controls aus (CmdMemoEdit, ComboBoxEdit)
    /// </summary>
    void getFocusedControls(out DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit, out SyntaxEditor syntaxEditor)
    {
      // Both outputs stay null unless the insert, update or delete tab is selected.
      comboBoxEdit = null;
      syntaxEditor = null;

      if (this.tabbedControlGroup1.SelectedTabPage == insertLayoutControlGroup)
      {
        comboBoxEdit = this.insertParameterComboBoxEdit;
        syntaxEditor = this.insertCmdEditor;
      }
      else if (this.tabbedControlGroup1.SelectedTabPage == updateLayoutControlGroup)
      {
        comboBoxEdit = this.updateParameterComboBoxEdit;
        syntaxEditor = this.updateCmdEditor;
      }
      else if (this.tabbedControlGroup1.SelectedTabPage == deleteLayoutControlGroup)
      {
        comboBoxEdit = this.deleteParameterComboBoxEdit;
        syntaxEditor = this.deleteCmdEditor;
      }
    }

    /// <summary>
    /// Parameterliste mit allen Parametern abhängig vom übergebenen Syntax-Editor füllen
    /// </summary>
    /// <param name="comboBoxEdit">ComboBox, die befüllt werden soll</param>
    /// <param name="memoEdit">Editor, dessen Text ausgewertet werden soll (keine Parameter
    /// werden angezeigt, die in diesem Editor bereits enthalten sind)</param>
    /// <param name="allParameters">Parameter, die in der ComboBox aufgelistet werden sollen</param>
    void fillParameterList(DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit, SyntaxEditor memoEdit, List<string> allParameters)
    {
      // Rebuilds the combo box so it offers only parameters whose placeholder is not yet in the
      // editor. Example: all = [Name, PK] and the text already holds Name's placeholder, so the
      // list becomes [PK] and PK is shown. The test is a plain substring search over the whole
      // text, so a placeholder counts as used wherever it appears.
      var deleteList = new List<string>();

      // Parameter in MemoEdit suchen
      var sqlStr = memoEdit.Text;
      foreach (var param in allParameters)
      {
        // Namen ergänzen
        var paramName = SqlCmdTextBuilder.GetPlaceHolderName(param);

        // Prüfen, ob Parameter bereits im Text enthalten ist
        if (sqlStr.Contains(paramName))
          deleteList.Add(param);
      }

      // ComboBox aktualisieren
      comboBoxEdit.Properties.Items.Clear();
      // Sorted alphabetically here, so in the combo box "PK" is not kept last as it is in the
      // update list.
      comboBoxEdit.Properties.Items.AddRange(allParameters
        // Parameter ausfiltern, die bereits im Text enthalten sind
        .Where(x => !deleteList.Contains(x))
        // Parameter sortieren
        .OrderBy(x => x)
        .ToArray());

      // Anzahl prüfen
      if (comboBoxEdit.Properties.Items.Count > 0)
        comboBoxEdit.Text = comboBoxEdit.Properties.Items[0].ToString();
      else
        comboBoxEdit.Text = string.Empty;
    }
    #endregion

    #region SELECT-Kommando-spezifische Methoden
    /// <summary>
    /// Text-Vorschau durchführen
    /// </summary>
    private void previewButton_Click(object sender, EventArgs e)
    {
      // Runs the SELECT editor's current text against the profile's database and shows the rows in
      // the grid; the wait cursor is restored in the finally block whatever happens.
      var cur = Cursor.Current;
      try
      {
        Cursor.Current = Cursors.WaitCursor;

        // Verbindung erstellen
        var factory = DbProviderFactories.GetFactory(profile.DbConnection.DbProviderResolved);
        // The provider factory, connection string and command timeout all come from the profile's
        // resolved connection settings.
        DbConnection conn = factory.CreateConnection();
        conn.ConnectionString = this.profile.DbConnection.ConnectionStringDecryptedResolved;

        // Kommando erstellen
        DbCommand cmd = factory.CreateCommand();
        if (Provider.SupportsCommandTimeout(this.profile.DbConnection.DbProviderResolved))
          cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
        // The editor text goes through profile.GetResolvedValue before use, rather than being sent
        // to the database as typed.
        cmd.CommandText = profile.GetResolvedValue(this.selectCmdEditor.Text, true, true);
        cmd.Connection = conn;

        // Datenadaptern erstellen und in einem DataSet abspeichern... kann >unleserliche Daten<
        // (wenn Datentypen nicht unterstützt werden) bzw. Exceptions (wenn Verbindungsdaten
        // falsch sind), auslösen
        DbDataAdapter da = factory.CreateDataAdapter();
        DataSet ds = new DataSet();
        da.SelectCommand = cmd;
        // The connection is never opened here: DbDataAdapter.Fill opens a closed connection itself
        // and closes it again afterwards.
        da.Fill(ds, "result");

        // Daten anzeigen
        this.previewGridControl.DataSource = ds.Tables["result"];
        // Grid columns are regenerated from the new table each time, because every preview can
        // return a different shape.
        this.previewGridView.PopulateColumns();
        // The null-conditional access passes null into the format when the table or its rows are
        // missing.
        statusLabelControl.Text = string.Format(Resources.ReadingCountStatusHint, ds.Tables["result"]?.Rows?.Count);
      }
      catch (Exception ex)
      {
        // Any failure, such as a bad provider name, connection or SQL, is shown to the user, and
        // the status and grid are cleared so stale results are not displayed.
        XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        statusLabelControl.Text = string.Empty;
        this.previewGridControl.DataSource = null;
      }
      finally
      {
        Cursor.Current = cur;
      }
    }
    #endregion

    #region Insert/Update/Delete-Kommando-spezifische Methoden
    /// <summary>
    /// Menu item inserting an assignment. Example with quote prefix "[" and suffix "]" and combo
    /// text "Name": "[Name] = " followed by Name's placeholder.
    /// </summary>
    private void sqlParaAndFieldBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit;
      SyntaxEditor syntaxEditor;

      this.getFocusedControls(out comboBoxEdit, out syntaxEditor);
      if (!string.IsNullOrEmpty(comboBoxEdit.Text))
      {
        // Name des Fields ermitteln
        string fieldName;
        // "PK" is a pseudo-parameter: the column name comes from the profile's primary-key field,
        // while the placeholder is still built from "PK". Without a key field, an empty column
        // name is used.
        if (comboBoxEdit.Text == "PK")
        {
          var field = profile.PkProperties.PrimaryKeyField;
          if (field != null)
            fieldName = field.Name;
          else
            fieldName = string.Empty;
        }
        else
          fieldName = comboBoxEdit.Text;

        // Namen ergänzen
        syntaxEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Clipboard, 
          string.Format("{2}{0}{3} = {1}", 
          fieldName, SqlCmdTextBuilder.GetPlaceHolderName(comboBoxEdit.Text),
          profile.DbConnection.ActualQuotePrefix, profile.DbConnection.ActualQuoteSuffix));
      }
    }

    /// <summary>
    /// Menu item inserting only the quoted column name, then moving the combo box on to the next
    /// parameter, so columns can be inserted one after another.
    /// </summary>
    private void fieldBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit;
      SyntaxEditor syntaxEditor;

      this.getFocusedControls(out comboBoxEdit, out syntaxEditor);
      if (!string.IsNullOrEmpty(comboBoxEdit.Text))
      {
        // Name des Fields ermitteln
        string fieldName;
        if (comboBoxEdit.Text == "PK")
        {
          var field = profile.PkProperties.PrimaryKeyField;
          if (field != null)
            fieldName = field.Name;
          else
            fieldName = string.Empty;
        }
        else
          fieldName = comboBoxEdit.Text;

        // Prüfen, ob nächste Parametersuche unterdrückt wurde
        try
        {
          // Suppresses the TextChanged refresh during the insert; otherwise the list would be
          // rebuilt and reset to its first item before the index could advance.
          doNotRefreshParameterList = true;

          // Namen ergänzen
          syntaxEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Clipboard, string.Format(
            "{0}{1}{2}", profile.DbConnection.ActualQuotePrefix, fieldName, profile.DbConnection.ActualQuoteSuffix));

          // Versuchen, den nächsten Parameter auszuwählen
          if (comboBoxEdit.Properties.Items.Count > 0 && comboBoxEdit.SelectedIndex < comboBoxEdit.Properties.Items.Count)
            comboBoxEdit.SelectedIndex = comboBoxEdit.SelectedIndex + 1;
        }
        finally
        {
          // Prüfung wieder aktivieren
          doNotRefreshParameterList = false;
        }
      }
    }
    #endregion

    #region LayoutGroup Shown events
    /// <summary>
    /// Ausgewählte Text-Ersetzung in den aktiven Editor einfügen
    /// </summary>
    private void addTextSubstitionsButton_Click(object sender, EventArgs e)
    {
      // EditValue holds the selected TextSubstitution object from the binding source; with nothing
      // selected the cast yields null and a hint is shown.
      var lookUpItem = this.textSubstitionsLookUpEdit.EditValue as TextSubstitution;
      if (lookUpItem != null)
        this.getFocusedEditor().SelectedView.ReplaceSelectedText(DocumentModificationType.Clipboard, lookUpItem.PlaceholderText);
      else
        XtraMessageBox.Show(Resources.NoPlaceholderSelected, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Ausgewählten dynamischen Parameter in den aktiven Editor einfügen
    /// </summary>
    private void addDynParaButton_Click(object sender, EventArgs e)
    {
      // The dynamic parameter's display name is turned into its placeholder text by
      // DynamicSettings before it is inserted.
      var lookUpItem = this.dynParaComboBoxEdit.EditValue as string;
      if (!string.IsNullOrEmpty(lookUpItem))
        this.getFocusedEditor().SelectedView.ReplaceSelectedText(DocumentModificationType.Clipboard, DynamicSettings.GetPlaceHolderText(lookUpItem));
      else
        XtraMessageBox.Show(Resources.NoPlaceholderSelected, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    private void simpleButton1_Click(object sender, EventArgs e)
    {
      var str = string.Empty;
      var i = 0;
      foreach (var v in SqlCmdTextBuilder.getFieldNames(profile))
      {
        str += string.Format("{0}: {1};", i, v);
        i++;
      }
      XtraMessageBox.Show(str);
    }

    #region Helper methods
    /// <summary>
    /// Extrahiert den Tabellennamen im UserdefinedSelectCommand
    /// </summary>
    /// <returns></returns>
    string getTableFromSelectCmd()
    {
      // Finds the table name after the first FROM in the stored SELECT command, either as a single
      // word or as a quoted, possibly dotted, identifier. Example with "[" and "]": "SELECT * FROM
      // [dbo].[Contacts] WHERE" yields "[dbo].[Contacts]"; unquoted "FROM dbo.Contacts" yields
      // only "dbo".
      string tableNamePattern = string.Format("(?<=FROM\\s+)(\\w+|{0}.+?{1}(?:\\.{0}.+?{1})*)", Regex.Escape(profile.DbConnection.ActualQuotePrefix),  Regex.Escape(profile.DbConnection.ActualQuoteSuffix));
      // This reads the SELECT saved in the profile, not any editor's text, so unsaved SELECT edits
      // are not considered.
      Match m = Regex.Match(profile.Table.UserdefinedSelectCommand, tableNamePattern, RegexOptions.Multiline | RegexOptions.IgnoreCase);
      // With no match, the resource text for a table name is used instead, so the example script
      // still has something to replace.
      if (m.Success)
        return m.Value;
      else
        return Resources.Table;
    }

    /// <summary>
    /// Prüft, ob ein Primärschlüssel für das Beispielskript vorhanden ist und gibt eine Warnmeldung
    /// aus, wenn keiner vorhanden ist
    /// </summary>
    /// <returns>True, wenn eine Warnmeldung ausgegeben wurde (kein Primärschlüssel bzw. keine Feldzuweisung); False, wenn alles vorhanden ist</returns>
    bool showWarningIfNoPkOrNoFields(bool validateFieldCount)
    {
      // The example scripts need a primary-key field for their WHERE clause or key query; the
      // field-count check applies only to the insert and update scripts.
      if (profile.PkProperties.PrimaryKeyField == null)
      {
        // Warnmeldung ausgeben
        XtraMessageBox.Show(Resources.NoPrimaryKeyForExample, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return true;
      }

      if (validateFieldCount && profile.GetAssignedDbFields().Count < 1)
      {
        // Warnmeldung ausgeben
        XtraMessageBox.Show(Resources.NoFieldsForExample, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return true;
      }

      return false;
    }
    #endregion

    /// <summary>
    /// Beispielskript für INSERT einfügen
    /// </summary>
    private void addInsertExampleButton_Click(object sender, EventArgs e)
    {
      // Builds an INSERT with one quoted column and one placeholder per field, using the same
      // field selection as the insert parameter list, and inserts it at the caret.
      if (showWarningIfNoPkOrNoFields(true))
        return;

      // Skript erstellen
      var sqlStr = "INSERT INTO " + getTableFromSelectCmd() + "\r\n  (";
      var fieldNames = profile.StdFieldRelations
        .Where(x => x.HasDbField() && (x.ToDbBehaviour == TransmissionBehaviour.Always || x.ToDbBehaviour == TransmissionBehaviour.OnlyNew))
        .Select(x => x.DbField.Name)
        .Union(profile.UserFieldRelations
        .Where(x => x.HasDbField() && (x.ToDbBehaviour == TransmissionBehaviour.Always || x.ToDbBehaviour == TransmissionBehaviour.OnlyNew))
        .Select(x => x.DbField.Name))
        .OrderBy(x => x).ToList();
      // Each column is followed by "\r\n  ,", five characters, which the Substring below removes
      // after the last one. Example with "[" and "]" and fields A and B: "([A]\r\n  ,[B]\r\n  ,"
      // becomes "([A]\r\n  ,[B]".
      foreach (var f in fieldNames)
        sqlStr += string.Format("{0}{1}{2}\r\n  ,", profile.DbConnection.ActualQuotePrefix, f, profile.DbConnection.ActualQuoteSuffix);
      sqlStr = sqlStr.Substring(0, sqlStr.Length - 5);
      sqlStr += ")\r\n VALUES\r\n  (";
      // Same five-character separator and trim as the column list, so the placeholders line up
      // with the columns in the same order.
      foreach (var f in fieldNames)
        sqlStr += SqlCmdTextBuilder.GetPlaceHolderName(f) + "\r\n  ,";
      sqlStr = sqlStr.Substring(0, sqlStr.Length - 5);
      sqlStr += ");\r\n";

      // Optionally appends a query that returns the new key, chosen by the provider's invariant
      // name.
      if (XtraMessageBox.Show(Resources.SelectStatementWithIdentityQuestion, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        switch (this.profile.DbConnection.DbProviderResolved)
        {
          case "System.Data.SqlClient":
          case "System.Data.SqlServerCe.3.5":
            sqlStr += "\r\nSELECT @@IDENTITY;";
            break;
          case "MySql.Data.MySqlClient":
            sqlStr += "\r\nSELECT LAST_INSERT_ID();";
            break;
          // Non-Provider-specific default action
          default:
            // For providers without named parameters, a marker comment line is written before the
            // fallback query.
            if (!SqlCmdTextBuilder.HasNamedParameters(this.profile.DbConnection.DbProviderResolved))
              sqlStr += "\r\n--RETURN_KEY_VALUE--\r\n";
            // The fallback reads the highest key value from the same table that the INSERT
            // targets.
            sqlStr += string.Format("\r\nSELECT Max({0}) FROM {1};",
              profile.DbConnection.ActualQuotePrefix + profile.PkProperties.PrimaryKeyField + profile.DbConnection.ActualQuoteSuffix,
              getTableFromSelectCmd());
            break;
        }
      }

      this.insertCmdEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Clipboard, sqlStr);
    }

    /// <summary>
    /// Beispielskript für UPDATE einfügen
    /// </summary>
    private void addUpdateExampleButton_Click(object sender, EventArgs e)
    {
      // Builds "UPDATE table SET column = placeholder, ..." over the fields sent on every
      // transfer, then a WHERE clause on the primary key compared with the "PK" placeholder.
      if (showWarningIfNoPkOrNoFields(true))
        return;

      var sqlStr = "UPDATE " + getTableFromSelectCmd() + "\r\n  SET ";

      var fieldNames = profile.StdFieldRelations
        .Where(x => x.HasDbField() && x.ToDbBehaviour == TransmissionBehaviour.Always)
        .Select(x => x.DbField.Name)
        .Union(profile.UserFieldRelations
        .Where(x => x.HasDbField() && x.ToDbBehaviour == TransmissionBehaviour.Always)
        .Select(x => x.DbField.Name))
        .OrderBy(x => x).ToList();
      foreach (var f in fieldNames)
        sqlStr += string.Format("{0}{1}{2} = {3}\r\n     ,", profile.DbConnection.ActualQuotePrefix, f, profile.DbConnection.ActualQuoteSuffix, SqlCmdTextBuilder.GetPlaceHolderName(f));
      sqlStr = sqlStr.Substring(0, sqlStr.Length - 7);
      sqlStr += string.Format("\r\n WHERE {2}{0}{3} = {1};", profile.PkProperties.PrimaryKeyField, SqlCmdTextBuilder.GetPlaceHolderName("PK"), profile.DbConnection.ActualQuotePrefix, profile.DbConnection.ActualQuoteSuffix);

      this.updateCmdEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Clipboard, sqlStr);
    }

    /// <summary>
    /// Beispielskript für DELETE einfügen
    /// </summary>
    private void addDeleteExampleButton_Click(object sender, EventArgs e)
    {
      // The field count is not checked, because a DELETE needs only the primary key.
      if (showWarningIfNoPkOrNoFields(false))
        return;

      // Example with "[" and "]" and table Contacts: "DELETE FROM Contacts WHERE [<key field>] = "
      // followed by the PK placeholder and ";".
      var sqlStr = string.Format("DELETE FROM {4} WHERE {2}{0}{3} = {1};",
        profile.PkProperties.PrimaryKeyField,
        SqlCmdTextBuilder.GetPlaceHolderName("PK"),
        profile.DbConnection.ActualQuotePrefix,
        profile.DbConnection.ActualQuoteSuffix,
        getTableFromSelectCmd());

      this.deleteCmdEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Clipboard, sqlStr);
    }

    /// <summary>
    /// Sprachdefinitionen aller Editoren beim Anzeigen einer Registerkarte aktualisieren
    /// </summary>
    private void anyEditLayoutControlGroup_Shown(object sender, EventArgs e)
    {
      // The profile null check covers the form being built only through the parameterless
      // constructor, where there is nothing to refresh.
      if (this.profile != null)
      {
        // Placeholders are read again for every editor each time a tab is shown, so all four
        // languages pick up the current profile and global substitutions.
        SyntaxLanguageHelper.RefreshLanguage(this.selectCmdEditor.Document.Language, getTextSubPlaceHolders());
        SyntaxLanguageHelper.RefreshLanguage(this.insertCmdEditor.Document.Language, getTextSubPlaceHolders());
        SyntaxLanguageHelper.RefreshLanguage(this.updateCmdEditor.Document.Language, getTextSubPlaceHolders());
        SyntaxLanguageHelper.RefreshLanguage(this.deleteCmdEditor.Document.Language, getTextSubPlaceHolders());
      }
    }

    /// <summary>
    /// Suchen/Ersetzen-Dialog öffnen
    /// </summary>
    private void searchAndReplaceBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // The open dialog is tied to one editor, so it is closed and a new one is created for the
      // editor on the currently selected tab.
      try
      {
        // Vorhandenes FindReplaceForm schließen und für den aktiven Editor neu erstellen
        if (findReplaceForm != null)
          findReplaceForm.Close();
        findReplaceForm = new FindReplaceForm(this.getFocusedEditor(), findReplaceOptions);
        // Setting the owner keeps the search dialog in front of this form.
        findReplaceForm.Owner = this;
        if (findReplaceForm.Visible)
          findReplaceForm.Activate();
        else
          findReplaceForm.Show();
      }
      catch (Exception ex)
      {
        // Any error while creating or showing the dialog is reported instead of being thrown.
        XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion

    #region Saving
    /// <summary>
    /// SQL-Anweisungen zurück ins Profil schreiben
    /// </summary>
    private void saveAndExitBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // Writes back only the properties that belong to the current edit type.
      switch (editType)
      {
        case SqlEditType.SelectCommand:
          profile.Table.UserdefinedSelectCommand = this.selectCmdEditor.Text;
          break;
        case SqlEditType.ContactSyncSelectCommand:
          profile.Table.ContactGroupSyncSelectCommand = this.selectCmdEditor.Text;
          break;
        case SqlEditType.InsertUpdateDeleteCommand:
          // Insert and delete texts are saved only when their tabs could be enabled, so text in
          // disabled tabs never overwrites the profile.
          if (!profile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization)
          {
            profile.UserdefinedSqlCommands.InsertCommand = this.insertCmdEditor.Text;
            profile.UserdefinedSqlCommands.DeleteCommand = this.deleteCmdEditor.Text;
          }
          profile.UserdefinedSqlCommands.UpdateCommand = this.updateCmdEditor.Text;
          break;
      }

      // Setting OK closes a form shown with ShowDialog and makes OnClosing skip the
      // unsaved-changes prompt.
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }
    #endregion
  }
}
