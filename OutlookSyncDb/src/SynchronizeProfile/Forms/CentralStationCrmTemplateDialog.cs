/*
 * The values of the CentralStationCRM profile templates (tasks, calendar): account, API key, the
 * user whose tasks or events are synchronised and, for the calendar, the group calendar. "Load"
 * reads the users (GET https://{account}.centralstationcrm.net/api/users.json) and the group
 * calendars (/api/group_calendars.json) with the "X-apikey" header. An id can also be typed into
 * a list when it is known.
 */
using DevExpress.XtraEditors;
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
    public class CentralStationCrmTemplateDialog : XtraForm
    {
        /// <summary>
        /// This is an entry in the user and group calendar lists, which display its ToString. An
        /// entry with id 42 shows as "Ann Lee [42]", or as just "42" when no name was found.
        /// </summary>
        private class CrmObject
        {
            public string Id { get; set; }
            public string Name { get; set; }

            public override string ToString()
            {
                return string.IsNullOrEmpty(Name) ? Id : Name + " [" + Id + "]";
            }
        }

        /// <summary>
        /// This is fixed at construction. It decides whether the group calendar controls are
        /// visible, whether Load fetches group calendars, and whether OK requires a group calendar
        /// id.
        /// </summary>
        private readonly bool isCalendar;

        private LabelControl accountLabelControl;
        private TextEdit accountTextEdit;
        private LabelControl apiKeyLabelControl;
        private TextEdit apiKeyTextEdit;
        private SimpleButton loadButton;
        private LabelControl userLabelControl;
        private ComboBoxEdit userComboBoxEdit;
        private LabelControl groupCalendarLabelControl;
        private ComboBoxEdit groupCalendarComboBoxEdit;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public CentralStationCrmTemplateDialog(IEnumerable<TextSubstitution> textSubstitutions, bool isCalendar)
        {
            this.isCalendar = isCalendar;
            InitializeComponent();
            groupCalendarLabelControl.Visible = isCalendar;
            groupCalendarComboBoxEdit.Visible = isCalendar;
            Text = isCalendar ? "CentralStationCRM calendar template" : "CentralStationCRM tasks template";

            // A null collection is treated as empty, and entries with a null name are dropped
            // because a dictionary key cannot be null. Grouping by name keeps the first value of a
            // repeated name, so ToDictionary gets no duplicate key.
            var values = (textSubstitutions ?? Enumerable.Empty<TextSubstitution>()).Where(x => x.Name != null)
                .GroupBy(x => x.Name).ToDictionary(x => x.Key, x => x.First().Value);
            // A name that is not present gives null instead of throwing.
            string get(string name) => values.TryGetValue(name, out string value) ? value : null;
            accountTextEdit.Text = get(TextSubstitution.CentralStationCrmAccountName);
            apiKeyTextEdit.Text = get(TextSubstitution.CentralStationCrmApiKey);
            // Only Text is set here, and no list items are added. A stored id therefore stays
            // typed text until Load fills the list, and idOf reads it back from Text.
            userComboBoxEdit.Text = get(TextSubstitution.CentralStationCrmUserId);
            groupCalendarComboBoxEdit.Text = get(TextSubstitution.CentralStationCrmGroupCalendarId);
        }

        /// <summary>
        /// The account as entered: its name (the first part of accountname.centralstationcrm.net) or its address.
        /// </summary>
        public string AccountAddress => accountTextEdit.Text.Trim();

        public string ApiKey => apiKeyTextEdit.Text.Trim();

        public string UserId => idOf(userComboBoxEdit);

        public string GroupCalendarId => idOf(groupCalendarComboBoxEdit);

        private static string idOf(ComboBoxEdit comboBoxEdit)
        {
            // A chosen list entry gives its id. Otherwise the trimmed text is taken as the id, so
            // a typed "42" gives "42", and any other typed text is returned as it is.
            return comboBoxEdit.SelectedItem is CrmObject item ? item.Id : comboBoxEdit.Text.Trim();
        }

        private string baseUrl
        {
            get
            {
                // Removing the trailing slash stops the path concatenation in getList from
                // producing "//api".
                string account = AccountAddress.TrimEnd('/');
                if (account.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || account.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    return account;
                }
                return account.Contains(".") ? "https://" + account : "https://" + account + ".centralstationcrm.net";
            }
        }

        /// <summary>
        /// This downloads the path below baseUrl with the API key header and turns the JSON array
        /// into entries. Network, HTTP and JSON parse errors are not caught here, so they reach
        /// loadButton_Click, which shows them. A root that is not an array gives an empty list.
        /// </summary>
        private List<CrmObject> getList(string path)
        {
            string json;
            using (var webClient = new WebClient())
            {
                webClient.Headers.Add("X-apikey", ApiKey);
                // The body is decoded as UTF-8 whatever charset the response declares.
                json = Encoding.UTF8.GetString(webClient.DownloadData(baseUrl + path));
            }
            var result = new List<CrmObject>();
            using (var document = JsonDocument.Parse(json))
            {
                if (document.RootElement.ValueKind != JsonValueKind.Array)
                {
                    return result;
                }
                foreach (JsonElement wrapped in document.RootElement.EnumerateArray())
                {
                    // each element is wrapped in an object named after its kind, e.g. {"user": {...}}
                    JsonElement element = wrapped;
                    // An object without its own "id" is treated as a wrapper, and its first
                    // object-valued property is taken. For example, {"user":{"id":7}} gives the
                    // inner object.
                    if (wrapped.ValueKind == JsonValueKind.Object && !wrapped.TryGetProperty("id", out _))
                    {
                        var inner = wrapped.EnumerateObject().FirstOrDefault(x => x.Value.ValueKind == JsonValueKind.Object);
                        // When no property holds an object, FirstOrDefault returns a default
                        // JsonProperty, whose Value has the kind Undefined. This check tells that
                        // case apart, and the wrapper is then kept and skipped below for lacking
                        // an id.
                        if (inner.Value.ValueKind == JsonValueKind.Object)
                        {
                            element = inner.Value;
                        }
                    }
                    string id = text(element, "id");
                    // An entry without an id could not be chosen by id, so it is left out.
                    if (string.IsNullOrEmpty(id))
                    {
                        continue;
                    }
                    // "first" and "name" are joined with a space, so {"first":"Ann","name":"Lee"}
                    // gives "Ann Lee", and a group calendar with only "name" gives that name. When
                    // both are missing, "login" is used; if that is also missing, the entry shows
                    // only its id.
                    string name = string.Join(" ", new[] { text(element, "first"), text(element, "name") }.Where(x => !string.IsNullOrEmpty(x)));
                    result.Add(new CrmObject { Id = id, Name = string.IsNullOrEmpty(name) ? text(element, "login") : name });
                }
            }
            return result;
        }

        private static string text(JsonElement element, string name)
        {
            // This returns null for a non-object element, a missing property or a JSON null.
            // Values that are not strings come back as their raw JSON text, so the number 42
            // becomes "42".
            if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out JsonElement value) && value.ValueKind != JsonValueKind.Null)
            {
                return value.ValueKind == JsonValueKind.String ? value.GetString() : value.ToString();
            }
            return null;
        }

        private static void fill(ComboBoxEdit comboBoxEdit, List<CrmObject> items)
        {
            // The current id is read before the list is cleared. After a reload, an entry with the
            // same id is selected again; if none matches, SelectedItem is set to null.
            string current = idOf(comboBoxEdit);
            comboBoxEdit.Properties.Items.Clear();
            comboBoxEdit.Properties.Items.AddRange(items.OrderBy(x => x.Name).ToArray());
            comboBoxEdit.SelectedItem = items.FirstOrDefault(x => x.Id == current);
        }

        private void loadButton_Click(object sender, EventArgs e)
        {
            Cursor cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Users are loaded first. getList finishes before fill touches a list, so a failed
                // request leaves that list unchanged. If the user request throws, group calendars
                // are not requested.
                fill(userComboBoxEdit, getList("/api/users.json"));
                if (isCalendar)
                {
                    fill(groupCalendarComboBoxEdit, getList("/api/group_calendars.json"));
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The finally block restores the cursor after an error too.
                Cursor.Current = cursor;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The checks use the same trimmed values as the properties. The group calendar is
            // required only for the calendar template. Returning without setting DialogResult
            // keeps the dialog open.
            if (string.IsNullOrEmpty(AccountAddress) || string.IsNullOrEmpty(ApiKey) || string.IsNullOrEmpty(UserId) || (isCalendar && string.IsNullOrEmpty(GroupCalendarId)))
            {
                XtraMessageBox.Show(isCalendar
                        ? "Enter the account and the API key and choose the user and the group calendar."
                        : "Enter the account and the API key and choose the user.",
                    Properties.Resources.MsgBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private static LabelControl newLabel(string text, int y)
        {
            // The label sits 3 pixels lower than the editor at the same y, so the two line up.
            return new LabelControl { Text = text, Location = new Point(12, y + 3) };
        }

        private void InitializeComponent()
        {
            accountLabelControl = newLabel("Account:", 12);
            accountTextEdit = new TextEdit { Location = new Point(120, 12), Size = new Size(348, 22) };
            accountTextEdit.Properties.NullValuePrompt = "accountname";
            apiKeyLabelControl = newLabel("API key:", 40);
            apiKeyTextEdit = new TextEdit { Location = new Point(120, 40), Size = new Size(348, 22) };
            apiKeyTextEdit.Properties.PasswordChar = '*';
            loadButton = new SimpleButton { Text = "Load", Location = new Point(368, 68), Size = new Size(100, 25) };
            userLabelControl = newLabel("User:", 102);
            userComboBoxEdit = new ComboBoxEdit { Location = new Point(120, 102), Size = new Size(348, 22) };
            groupCalendarLabelControl = newLabel("Group calendar:", 130);
            groupCalendarComboBoxEdit = new ComboBoxEdit { Location = new Point(120, 130), Size = new Size(348, 22) };
            okButton = new SimpleButton { Text = "OK", Location = new Point(312, 166), Size = new Size(75, 25) };
            cancelButton = new SimpleButton { Text = "Cancel", Location = new Point(393, 166), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            SuspendLayout();

            loadButton.Click += loadButton_Click;
            okButton.Click += okButton_Click;

            CancelButton = cancelButton;
            ClientSize = new Size(480, 203);
            Controls.AddRange(new Control[]
            {
                accountLabelControl, accountTextEdit, apiKeyLabelControl, apiKeyTextEdit, loadButton,
                userLabelControl, userComboBoxEdit, groupCalendarLabelControl, groupCalendarComboBoxEdit, okButton, cancelButton
            });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CentralStationCrmTemplateDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
