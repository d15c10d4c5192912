/*
 * The values of the Ninox profile template: API URL, access token, team, database and table.
 * "Load" reads the teams of the token from the Ninox REST API (GET {api}/teams, then
 * /teams/{team}/databases and /teams/{team}/databases/{db}/tables with "Authorization: Bearer
 * token"); choosing a team or database loads the next list. DbFields are the fields of the
 * chosen table plus the record id "_id", which the wizard makes the primary key. An id can also be
 * typed into a list when it is known.
 */
using DevExpress.XtraEditors;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// The caller reads BaseApiUrl, AccessToken, TeamId, DatabaseId and TableId from this dialog,
    /// and DbFields too, though DbFields is filled only when OK succeeds.
    /// </summary>
    public class NinoxTemplateDialog : XtraForm
    {
        /// <summary>
        /// The constructor uses this URL when the stored API URL is null or empty.
        /// </summary>
        private const string defaultApiUrl = "https://api.ninox.com/v1";

        /// <summary>
        /// This is one entry of a team, database or table list. Fields stays empty unless its JSON
        /// element carries a "fields" array.
        /// </summary>
        private class NinoxObject
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public List<DbWebServiceFieldProperties> Fields { get; } = new List<DbWebServiceFieldProperties>();

            public override string ToString()
            {
                // The combo box shows this text: name "Orders" with id "B" displays "Orders [B]",
                // and an entry with no name shows only its id.
                return string.IsNullOrEmpty(Name) ? Id : Name + " [" + Id + "]";
            }
        }

        private LabelControl apiUrlLabelControl;
        private TextEdit apiUrlTextEdit;
        private LabelControl accessTokenLabelControl;
        private TextEdit accessTokenTextEdit;
        private SimpleButton loadButton;
        private LabelControl teamLabelControl;
        private ComboBoxEdit teamComboBoxEdit;
        private LabelControl databaseLabelControl;
        private ComboBoxEdit databaseComboBoxEdit;
        private LabelControl tableLabelControl;
        private ComboBoxEdit tableComboBoxEdit;
        private LabelControl fieldsLabelControl;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        /// <summary>
        /// This flag is true while fill rebuilds a list. It makes the SelectedIndexChanged handlers
        /// that fill triggers skip their own load, so the chain goes on only through the explicit
        /// calls in loadTeams and loadDatabases.
        /// </summary>
        private bool loading;

        public NinoxTemplateDialog(IEnumerable<TextSubstitution> textSubstitutions)
        {
            InitializeComponent();
            // When several entries share a name, the first value wins. Entries with a null name
            // are dropped, and a null list gives an empty dictionary.
            var values = (textSubstitutions ?? Enumerable.Empty<TextSubstitution>()).Where(x => x.Name != null)
                .GroupBy(x => x.Name).ToDictionary(x => x.Key, x => x.First().Value);
            string get(string name) => values.TryGetValue(name, out string value) ? value : null;
            // Setting Text selects no NinoxObject, so until Load runs, the ids come from this text
            // through idOf.
            apiUrlTextEdit.Text = string.IsNullOrEmpty(get(TextSubstitution.NinoxApiUrl)) ? defaultApiUrl : get(TextSubstitution.NinoxApiUrl);
            accessTokenTextEdit.Text = get(TextSubstitution.NinoxAccessTokenName);
            teamComboBoxEdit.Text = get(TextSubstitution.NinoxTeamName);
            databaseComboBoxEdit.Text = get(TextSubstitution.NinoxDatabaseName);
            tableComboBoxEdit.Text = get(TextSubstitution.NinoxTableName);
        }

        public string BaseApiUrl => apiUrlTextEdit.Text.Trim().TrimEnd('/');

        public string AccessToken => accessTokenTextEdit.Text.Trim();

        public string TeamId => idOf(teamComboBoxEdit);

        public string DatabaseId => idOf(databaseComboBoxEdit);

        public string TableId => idOf(tableComboBoxEdit);

        /// <summary>
        /// The fields of the chosen table, the record id "_id" first.
        /// </summary>
        public List<DbWebServiceFieldProperties> DbFields { get; private set; } = new List<DbWebServiceFieldProperties>();

        /// <summary>
        /// This returns the Id of a selected list entry, or else the trimmed typed text, so an id
        /// entered by hand works without loading the list.
        /// </summary>
        private static string idOf(ComboBoxEdit comboBoxEdit)
        {
            return comboBoxEdit.SelectedItem is NinoxObject item ? item.Id : comboBoxEdit.Text.Trim();
        }

        /// <summary>
        /// This sends a GET with the bearer token and returns a clone of the root element. The
        /// clone is needed because the JsonDocument is disposed when the using block ends. Network,
        /// HTTP and parse errors propagate, and fill catches them.
        /// </summary>
        private JsonElement getJson(string path)
        {
            using (var webClient = new WebClient())
            {
                webClient.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + AccessToken);
                byte[] data = webClient.DownloadData(BaseApiUrl + path);
                using (var document = JsonDocument.Parse(Encoding.UTF8.GetString(data)))
                {
                    return document.RootElement.Clone();
                }
            }
        }

        /// <summary>
        /// A string property is returned as its text, and any other kind through ToString, so a
        /// numeric id of 12 gives "12". The result is null when the element is not an object or has
        /// no such property.
        /// </summary>
        private static string text(JsonElement element, string name)
        {
            if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out JsonElement value))
            {
                return value.ValueKind == JsonValueKind.String ? value.GetString() : value.ToString();
            }
            return null;
        }

        /// <summary>
        /// A root that is not an array yields an empty list. Each field takes its name, or its id
        /// when the name is missing, and fields with neither are skipped.
        /// </summary>
        private List<NinoxObject> getList(string path)
        {
            var result = new List<NinoxObject>();
            JsonElement root = getJson(path);
            if (root.ValueKind != JsonValueKind.Array)
            {
                return result;
            }
            foreach (JsonElement element in root.EnumerateArray())
            {
                var item = new NinoxObject { Id = text(element, "id"), Name = text(element, "name") };
                if (element.TryGetProperty("fields", out JsonElement fields) && fields.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement field in fields.EnumerateArray())
                    {
                        string name = text(field, "name") ?? text(field, "id");
                        if (string.IsNullOrEmpty(name))
                        {
                            continue;
                        }
                        item.Fields.Add(new DbWebServiceFieldProperties { Name = name, XmlDataType = getDataFormat(text(field, "type")) });
                    }
                }
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Only "number" and "boolean" are mapped; every other type, including a missing one,
        /// becomes string.
        /// </summary>
        private static ValueDataFormat getDataFormat(string ninoxType)
        {
            switch (ninoxType)
            {
                case "number":
                    return ValueDataFormat.number;
                case "boolean":
                    return ValueDataFormat.boolean;
                default:
                    return ValueDataFormat.@string;
            }
        }

        /// <summary>
        /// fill clears the list before reading, so a failed request shows the error and leaves the
        /// list empty. The finally block restores the cursor and resets loading even when the read
        /// throws.
        /// </summary>
        private void fill(ComboBoxEdit comboBoxEdit, Func<List<NinoxObject>> read)
        {
            // The id is taken before the items are cleared, so the previous choice can be
            // reselected after the reload.
            string current = idOf(comboBoxEdit);
            loading = true;
            Cursor cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                comboBoxEdit.Properties.Items.Clear();
                var items = read();
                // Entries are sorted by name, but a lookup by id still uses the unsorted list.
                comboBoxEdit.Properties.Items.AddRange(items.OrderBy(x => x.Name).ToArray());
                // If no entry has the remembered id, nothing is selected, unless the list holds
                // exactly one entry, which is then chosen.
                comboBoxEdit.SelectedItem = items.FirstOrDefault(x => x.Id == current);
                if (comboBoxEdit.SelectedItem == null && items.Count == 1)
                {
                    comboBoxEdit.SelectedItem = items[0];
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = cursor;
                loading = false;
            }
        }

        /// <summary>
        /// fill suppresses the change handlers, so each level calls the next one itself. One Load
        /// therefore refreshes teams, databases and tables in turn for the current ids.
        /// </summary>
        private void loadTeams()
        {
            fill(teamComboBoxEdit, () => getList("/teams"));
            loadDatabases();
        }

        private void loadDatabases()
        {
            // Without a team id there is nothing to query, and the database and table lists keep
            // their old entries.
            if (string.IsNullOrEmpty(TeamId))
            {
                return;
            }
            // Uri.EscapeDataString keeps a typed id containing spaces or slashes inside one path
            // segment.
            fill(databaseComboBoxEdit, () => getList("/teams/" + Uri.EscapeDataString(TeamId) + "/databases"));
            loadTables();
        }

        private void loadTables()
        {
            if (string.IsNullOrEmpty(TeamId) || string.IsNullOrEmpty(DatabaseId))
            {
                return;
            }
            fill(tableComboBoxEdit, () => getList("/teams/" + Uri.EscapeDataString(TeamId) + "/databases/" + Uri.EscapeDataString(DatabaseId) + "/tables"));
            showFields();
        }

        private void showFields()
        {
            var table = tableComboBoxEdit.SelectedItem as NinoxObject;
            fieldsLabelControl.Text = table == null
                ? string.Empty
                : "Fields: " + string.Join(", ", table.Fields.Select(x => x.Name));
        }

        private void loadButton_Click(object sender, EventArgs e)
        {
            loadTeams();
        }

        private void teamComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This skips the event raised while fill sets SelectedItem, because fill's caller
            // already continues to the next level.
            if (!loading)
            {
                loadDatabases();
            }
        }

        private void databaseComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading)
            {
                loadTables();
            }
        }

        private void tableComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            showFields();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The ids may be typed or selected; only emptiness is checked here.
            if (string.IsNullOrEmpty(AccessToken) || string.IsNullOrEmpty(TeamId) || string.IsNullOrEmpty(DatabaseId) || string.IsNullOrEmpty(TableId))
            {
                XtraMessageBox.Show("Enter the access token and choose the team, the database and the table.", Properties.Resources.MsgBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A typed table id has no NinoxObject behind it and so no field list, which is why the
            // tables are reloaded below.
            var table = tableComboBoxEdit.SelectedItem as NinoxObject;
            if (table == null)
            {
                // typed ids: read the table's fields now
                loadTables();
                table = tableComboBoxEdit.SelectedItem as NinoxObject;
                if (table == null)
                {
                    // If no table entry is selected even after the reload, the dialog stays open
                    // and DbFields is left unchanged.
                    return;
                }
            }
            // "_id" always comes first as a number, and any table field of the same name is
            // skipped, so the list holds it only once.
            DbFields = new List<DbWebServiceFieldProperties> { new DbWebServiceFieldProperties { Name = "_id", XmlDataType = ValueDataFormat.number } };
            DbFields.AddRange(table.Fields.Where(x => x.Name != "_id"));
            DialogResult = DialogResult.OK;
        }

        private static LabelControl newLabel(string text, int y)
        {
            // The label sits 3 pixels below the given y, which is the top of the editor beside it.
            return new LabelControl { Text = text, Location = new Point(12, y + 3) };
        }

        private void InitializeComponent()
        {
            apiUrlLabelControl = newLabel("API URL:", 12);
            apiUrlTextEdit = new TextEdit { Location = new Point(120, 12), Size = new Size(348, 22) };
            accessTokenLabelControl = newLabel("Access token:", 40);
            accessTokenTextEdit = new TextEdit { Location = new Point(120, 40), Size = new Size(348, 22) };
            accessTokenTextEdit.Properties.PasswordChar = '*';
            loadButton = new SimpleButton { Text = "Load", Location = new Point(368, 68), Size = new Size(100, 25) };
            teamLabelControl = newLabel("Team:", 102);
            teamComboBoxEdit = new ComboBoxEdit { Location = new Point(120, 102), Size = new Size(348, 22) };
            databaseLabelControl = newLabel("Database:", 130);
            databaseComboBoxEdit = new ComboBoxEdit { Location = new Point(120, 130), Size = new Size(348, 22) };
            tableLabelControl = newLabel("Table:", 158);
            tableComboBoxEdit = new ComboBoxEdit { Location = new Point(120, 158), Size = new Size(348, 22) };
            fieldsLabelControl = new LabelControl { AutoSizeMode = LabelAutoSizeMode.None, Location = new Point(12, 188), Size = new Size(456, 48) };
            okButton = new SimpleButton { Text = "OK", Location = new Point(312, 244), Size = new Size(75, 25) };
            cancelButton = new SimpleButton { Text = "Cancel", Location = new Point(393, 244), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            SuspendLayout();

            loadButton.Click += loadButton_Click;
            teamComboBoxEdit.SelectedIndexChanged += teamComboBoxEdit_SelectedIndexChanged;
            databaseComboBoxEdit.SelectedIndexChanged += databaseComboBoxEdit_SelectedIndexChanged;
            tableComboBoxEdit.SelectedIndexChanged += tableComboBoxEdit_SelectedIndexChanged;
            okButton.Click += okButton_Click;

            CancelButton = cancelButton;
            ClientSize = new Size(480, 281);
            Controls.AddRange(new Control[]
            {
                apiUrlLabelControl, apiUrlTextEdit, accessTokenLabelControl, accessTokenTextEdit, loadButton,
                teamLabelControl, teamComboBoxEdit, databaseLabelControl, databaseComboBoxEdit, tableLabelControl, tableComboBoxEdit,
                fieldsLabelControl, okButton, cancelButton
            });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NinoxTemplateDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ninox template";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
