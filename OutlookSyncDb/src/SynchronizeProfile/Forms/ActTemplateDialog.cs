/*
 * Collects the server connection settings and, depending on the template kind, either a task
 * organizer, task type and task-type filter or a contact group and history-type filter. The
 * constructor fills the connection fields from named text substitutions. Leaving the connection
 * tab runs LoadListsFromAct, which trades Basic credentials for a token and fetches the lists with
 * it as a Bearer header. It then restores saved choices from the same substitutions, parsing the
 * filter ones with GetTypesFromFilterText. Callers read the public properties after OK sets
 * DialogResult, and the two filter properties rebuild their text from the checked items on each
 * read.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using OutlookSyncDb.Properties;
using DevExpress.XtraEditors.Controls;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public class ActTemplateDialog : XtraForm
    {
        /// <summary>
        /// Field name written into and parsed back out of the task filter text, as historyTypeId is
        /// for the history filter; builder and parser must get the same name for a round trip.
        /// </summary>
        private const string activityTypeId = "activityTypeId";
        private const string historyTypeId = "historyTypeId";
        /// <summary>
        /// One entry of the users JSON; property names must match the JSON keys exactly under
        /// default JsonSerializer options, and ToString is the text the combo shows.
        /// </summary>
        private class User
        {
            public string displayName { get; set; }
            public string id { get; set; }
            public override string ToString()
            {
                return displayName + " [" + id + "]";
            }
        }
        /// <summary>
        /// Inside this dialog this nested class hides System.Type, so every Type cast here means
        /// this class; it holds both task types and history types.
        /// </summary>
        private class Type
        {
            public string name { get; set; }
            public int id { get; set; }
            public override string ToString()
            {
                return $"{name} [{id}]";
            }
        }
        /// <summary>
        /// A group's parent is looked up by parentID in GroupsRef, so GroupsRef must hold the whole
        /// deserialized array before GetFullName or ToString is called.
        /// </summary>
        private class Group
        {
            public Group[] GroupsRef { get; set; }
            public string name { get; set; }
            public string id { get; set; }
            public string parentID { get; set; }
            /// <summary>
            /// Recurses up through parents: a group B whose parentID is the id of a root group A
            /// yields "A &gt; B"; recursion stops at a null or empty parentID.
            /// </summary>
            public string GetFullName()
            {
                if (string.IsNullOrEmpty(parentID)) return name;
                return GroupsRef.FirstOrDefault(x => x.id == parentID).GetFullName() + " > " + name;
            }
            public override string ToString()
            {
                return GetFullName() + " [" + id + "]";
            }
        }

        public ActTemplateDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// templateKind shows exactly one of the tasks and contacts tabs, and other kinds leave
        /// both as designed; a substitution that is missing leaves its field empty through the
        /// null-conditional.
        /// </summary>
        public ActTemplateDialog(IEnumerable<TextSubstitution> textSubstitutions, ProfileTemplateKind templateKind) : this()
        {
            this.templateKind = templateKind;
            this.textSubstitutions = textSubstitutions;
            switch (templateKind)
            {
                case ProfileTemplateKind.ActTasks:
                    contactsLayoutControlGroup.Visibility = LayoutVisibility.Never;
                    tasksLayoutControlGroup.Visibility = LayoutVisibility.Always;
                    break;
                case ProfileTemplateKind.ActContacts:
                    contactsLayoutControlGroup.Visibility = LayoutVisibility.Always;
                    tasksLayoutControlGroup.Visibility = LayoutVisibility.Never;
                    break;
            }
            // Any exception here, for example from a null substitution collection, is shown in a
            // message box and the dialog still opens.
            try
            {
                urlTextEdit.Text = textSubstitutions.FirstOrDefault(x => x.Name == "Act-Url")?.Value;
                passwordTextEdit.Text = textSubstitutions.FirstOrDefault(x => x.Name == "Act-Password")?.Value;
                databaseNameTextEdit.Text = textSubstitutions.FirstOrDefault(x => x.Name == "Act-DatabaseName")?.Value;
                userNameTextEdit.Text = textSubstitutions.FirstOrDefault(x => x.Name == "Act-UserName")?.Value;
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private ProfileTemplateKind templateKind;
        private IEnumerable<TextSubstitution> textSubstitutions;


        public string ActUrl { get => urlTextEdit.Text; }
        public string ActPassword { get => passwordTextEdit.Text; }
        public string ActDatabaseName { get => databaseNameTextEdit.Text; }
        public string ActUserName { get => userNameTextEdit.Text; }
        public string ActContactsUserId { get => (contactComboBoxEdit.SelectedItem as User)?.id.ToString(); }
        public int? ActTaskTypeId { get => (taskTypeComboBoxEdit.SelectedItem as Type)?.id; }
        public string ActTypeFilter { get => GetFilterTextFromSelectedTypes(activityTypeId, filterTypesCheckedListBoxControl.Items); }
        public string ActHistoryTypeFilter { get => GetFilterTextFromSelectedTypes(historyTypeId, historyFilterCheckedListBoxControl.Items); }
        public string ActGroupFilterId { get => (contactGroupFilterGroupComboBoxEdit.SelectedItem as Group)?.id; }

        /// <summary>
        /// Returns each number that follows "&lt;idFieldName&gt; eq ", provided the character just
        /// before the field name is in the bracketed set (the letters a, n, d, o, r, whitespace,
        /// '+', '(' or '|'). For "and (activityTypeId eq 3 or activityTypeId eq 7)" the '(' and the
        /// space qualify, giving [3, 7]. Null or empty text gives an empty array.
        /// </summary>
        private int[] GetTypesFromFilterText(string filterText, string idFieldName)
        {
            if (string.IsNullOrEmpty(filterText)) return new int[0];
            return Regex.Matches(filterText, $"(?<=[and\\s+\\(|or\\s+]{idFieldName}\\s+eq\\s+)\\d+").Cast<Match>().Select(x => Convert.ToInt32(x.Value)).ToArray();
        }
        /// <summary>
        /// Checked ids 3 and 7 give "and (activityTypeId eq 3 or activityTypeId eq 7)": each id
        /// appends a trailing " or ", and removing the last four characters drops the final one
        /// before the parenthesis closes. With nothing checked, string.Empty is returned.
        /// </summary>
        private string GetFilterTextFromSelectedTypes(string idFieldName, CheckedListBoxItemCollection items)
        {
            StringBuilder filterTextBuilder = new StringBuilder();
            filterTextBuilder.Append("and (");
            bool anyAdded = false;
            foreach (CheckedListBoxItem item in items)
            {
                bool isChecked = item.CheckState == CheckState.Checked;
                if (!isChecked) continue;
                filterTextBuilder.Append($"{idFieldName} eq {((Type)item.Value).id} or ");
                anyAdded = true;
            }
            if (anyAdded)
            {
                filterTextBuilder.Remove(filterTextBuilder.Length - 4, 4);
                filterTextBuilder.Append(")");
                return filterTextBuilder.ToString();
            }
            else return string.Empty;
        }
        /// <summary>
        /// Lists are cleared first so repeated loads do not duplicate entries. Any network, JSON or
        /// conversion exception ends in one message box and can leave the lists partly filled.
        /// </summary>
        private void LoadListsFromAct()
        {
            try
            {
                Cursor cursor = Cursor.Current;
                contactComboBoxEdit.Properties.Items.Clear();
                taskTypeComboBoxEdit.Properties.Items.Clear();
                filterTypesCheckedListBoxControl.Items.Clear();
                historyFilterCheckedListBoxControl.Items.Clear();
                contactGroupFilterGroupComboBoxEdit.Properties.Items.Clear();
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // user:password is UTF-8 encoded and then Base64 encoded, and it is sent only
                    // to /authorize; that call's whole response body becomes the token.
                    string base64Authorization = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{userNameTextEdit.Text}:{passwordTextEdit.Text}"));
                    string token;
                    using (WebClient webClient = new WebClient())
                    {
                        webClient.Headers = new WebHeaderCollection
                        {
                            { "Act-Database-Name", ActDatabaseName },
                            { "Authorization", "Basic " + base64Authorization }
                        };
                        byte[] buffer = webClient.DownloadData(ActUrl + "/authorize");
                        token = Encoding.UTF8.GetString(buffer);
                    }
                    // All later requests share this header collection, sending the token as Bearer
                    // together with the database name.
                    var headers = new WebHeaderCollection()
                    {
                        { "Act-Database-Name", ActDatabaseName },
                        { "Authorization", "Bearer " + token }
                    };
                    if (templateKind == ProfileTemplateKind.ActTasks)
                    {
                        using (WebClient webClient = new WebClient())
                        {
                            webClient.Headers = headers;
                            byte[] buffer = webClient.DownloadData(ActUrl + "/api/users");
                            var users = JsonSerializer.Deserialize<List<User>>(Encoding.UTF8.GetString(buffer));
                            contactComboBoxEdit.Properties.Items.AddRange(users.OrderBy(x => x.displayName).ToArray());
                        }
                        using (WebClient webClient = new WebClient())
                        {
                            webClient.Headers = headers;
                            byte[] buffer = webClient.DownloadData(ActUrl + "/api/task-types");
                            // Sorted by id once, then the same items go into both the type combo
                            // and the filter list.
                            var types = JsonSerializer.Deserialize<List<Type>>(Encoding.UTF8.GetString(buffer)).OrderBy(x => x.id).ToArray();
                            taskTypeComboBoxEdit.Properties.Items.AddRange(types);
                            filterTypesCheckedListBoxControl.Items.AddRange(types);
                        }
                    }
                    if (templateKind == ProfileTemplateKind.ActContacts)
                    {
                        using (WebClient webClient = new WebClient())
                        {
                            webClient.Headers = headers;
                            byte[] buffer = webClient.DownloadData(ActUrl + "/api/groups");
                            var groups = JsonSerializer.Deserialize<Group[]>(Encoding.UTF8.GetString(buffer));
                            // Each group needs the shared array before sorting, because OrderBy
                            // calls ToString, which walks the parents; the list ends up ordered by
                            // full path.
                            foreach (var group in groups) group.GroupsRef = groups;
                            contactGroupFilterGroupComboBoxEdit.Properties.Items.AddRange(groups.OrderBy(x => x.ToString()).ToArray());
                        }
                        using (WebClient webClient = new WebClient())
                        {
                            webClient.Headers = headers;
                            byte[] buffer = webClient.DownloadData(ActUrl + "/api/history-types");
                            var types = JsonSerializer.Deserialize<List<Type>>(Encoding.UTF8.GetString(buffer)).OrderBy(x => x.name).ToArray();
                            historyFilterCheckedListBoxControl.Items.AddRange(types);
                        }
                    }
                    // For the kind whose lists were not requested, the list is empty and the loop
                    // does nothing; the saved filter text is parsed again for each item.
                    foreach (CheckedListBoxItem item in filterTypesCheckedListBoxControl.Items)
                    {
                        bool isSelected = GetTypesFromFilterText(textSubstitutions.FirstOrDefault(x => x.Name == "Act-TypeFilter")?.Value, activityTypeId).Any(x => x == ((Type)item.Value).id);
                        if (isSelected) item.CheckState = CheckState.Checked;
                    }
                    foreach (CheckedListBoxItem item in historyFilterCheckedListBoxControl.Items)
                    {
                        bool isSelected = GetTypesFromFilterText(textSubstitutions.FirstOrDefault(x => x.Name == "Act-HistoryFilter")?.Value, historyTypeId).Any(x => x == ((Type)item.Value).id);
                        if (isSelected) item.CheckState = CheckState.Checked;
                    }
                    // Choices are matched by id against the freshly loaded items, and an unknown
                    // id leaves no selection. A missing task type id becomes "0", which matches a
                    // type only if one has id 0.
                    string userId = textSubstitutions.FirstOrDefault(x => x.Name == "Act-ContactsUserId")?.Value;
                    string groupFilterId = textSubstitutions.FirstOrDefault(x => x.Name == "Act-GroupFilterId")?.Value;
                    string typeId = textSubstitutions.FirstOrDefault(x => x.Name == "Act-TaskTypeId")?.Value;
                    if (string.IsNullOrEmpty(typeId)) typeId = "0";
                    int? taskTypeId = Convert.ToInt32(typeId);
                    contactComboBoxEdit.SelectedItem = contactComboBoxEdit.Properties.Items.Cast<User>().FirstOrDefault(x => x.id.ToString() == userId);
                    taskTypeComboBoxEdit.SelectedItem = taskTypeComboBoxEdit.Properties.Items.Cast<Type>().FirstOrDefault(x => x.id == taskTypeId);
                    contactGroupFilterGroupComboBoxEdit.SelectedItem = contactGroupFilterGroupComboBoxEdit.Properties.Items.Cast<Group>().FirstOrDefault(x => x.id.ToString() == groupFilterId);
                }
                finally
                {
                    // Puts back the cursor captured before loading, whether the load succeeded or
                    // failed.
                    Cursor.Current = cursor;
                }
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void acceptButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reloads every time the user leaves the connection tab, so edited credentials take
        /// effect; each reload replaces choices made on the other tabs with the stored
        /// substitutions.
        /// </summary>
        private void tabbedControlGroup2_SelectedPageChanging(object sender, LayoutTabPageChangingEventArgs e)
        {
            if (e.PrevPage == commonApiLayoutControlGroup) LoadListsFromAct();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActTemplateDialog));
            layoutControl1 = new LayoutControl();
            labelControl1 = new LabelControl();
            acceptButton = new SimpleButton();
            databaseNameTextEdit = new TextEdit();
            userNameTextEdit = new TextEdit();
            urlTextEdit = new TextEdit();
            passwordTextEdit = new TextEdit();
            historyFilterCheckedListBoxControl = new CheckedListBoxControl();
            contactGroupFilterGroupComboBoxEdit = new ComboBoxEdit();
            filterTypesCheckedListBoxControl = new CheckedListBoxControl();
            taskTypeComboBoxEdit = new ComboBoxEdit();
            contactComboBoxEdit = new ComboBoxEdit();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem6 = new LayoutControlItem();
            layoutControlItem7 = new LayoutControlItem();
            tabbedControlGroup2 = new TabbedControlGroup();
            commonApiLayoutControlGroup = new LayoutControlGroup();
            layoutControlItem2 = new LayoutControlItem();
            layoutControlItem5 = new LayoutControlItem();
            layoutControlItem3 = new LayoutControlItem();
            layoutControlItem1 = new LayoutControlItem();
            emptySpaceItem2 = new EmptySpaceItem();
            tasksLayoutControlGroup = new LayoutControlGroup();
            layoutControlItem8 = new LayoutControlItem();
            layoutControlItem4 = new LayoutControlItem();
            layoutControlItem9 = new LayoutControlItem();
            contactsLayoutControlGroup = new LayoutControlGroup();
            layoutControlItem10 = new LayoutControlItem();
            layoutControlItem11 = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            ((System.Windows.Forms.Control)layoutControl1).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)databaseNameTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)userNameTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)urlTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)passwordTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)historyFilterCheckedListBoxControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contactGroupFilterGroupComboBoxEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)filterTypesCheckedListBoxControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)taskTypeComboBoxEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contactComboBoxEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabbedControlGroup2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)commonApiLayoutControlGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tasksLayoutControlGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contactsLayoutControlGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem11).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(labelControl1);
            layoutControl1.Controls.Add(acceptButton);
            layoutControl1.Controls.Add(databaseNameTextEdit);
            layoutControl1.Controls.Add(userNameTextEdit);
            layoutControl1.Controls.Add(urlTextEdit);
            layoutControl1.Controls.Add(passwordTextEdit);
            layoutControl1.Controls.Add(historyFilterCheckedListBoxControl);
            layoutControl1.Controls.Add(contactGroupFilterGroupComboBoxEdit);
            layoutControl1.Controls.Add(filterTypesCheckedListBoxControl);
            layoutControl1.Controls.Add(taskTypeComboBoxEdit);
            layoutControl1.Controls.Add(contactComboBoxEdit);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1204, 190, 650, 400);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(800, 358);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // labelControl1
            // 
            labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl1.Location = new System.Drawing.Point(12, 12);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(776, 26);
            labelControl1.StyleController = layoutControl1;
            labelControl1.TabIndex = 10;
            labelControl1.Text = resources.GetString("labelControl1.Text");
            // 
            // acceptButton
            // 
            acceptButton.Location = new System.Drawing.Point(12, 324);
            acceptButton.Name = "acceptButton";
            acceptButton.Size = new System.Drawing.Size(776, 22);
            acceptButton.StyleController = layoutControl1;
            acceptButton.TabIndex = 9;
            acceptButton.Text = "&OK";
            acceptButton.Click += acceptButton_Click;
            // 
            // databaseNameTextEdit
            // 
            databaseNameTextEdit.Location = new System.Drawing.Point(188, 102);
            databaseNameTextEdit.Name = "databaseNameTextEdit";
            databaseNameTextEdit.Size = new System.Drawing.Size(588, 22);
            databaseNameTextEdit.StyleController = layoutControl1;
            databaseNameTextEdit.TabIndex = 12;
            // 
            // userNameTextEdit
            // 
            userNameTextEdit.Location = new System.Drawing.Point(188, 128);
            userNameTextEdit.Name = "userNameTextEdit";
            userNameTextEdit.Size = new System.Drawing.Size(588, 22);
            userNameTextEdit.StyleController = layoutControl1;
            userNameTextEdit.TabIndex = 11;
            // 
            // urlTextEdit
            // 
            urlTextEdit.Location = new System.Drawing.Point(188, 76);
            urlTextEdit.Name = "urlTextEdit";
            urlTextEdit.Size = new System.Drawing.Size(588, 22);
            urlTextEdit.StyleController = layoutControl1;
            urlTextEdit.TabIndex = 5;
            // 
            // passwordTextEdit
            // 
            passwordTextEdit.Location = new System.Drawing.Point(188, 154);
            passwordTextEdit.Name = "passwordTextEdit";
            passwordTextEdit.Properties.UseSystemPasswordChar = true;
            passwordTextEdit.Size = new System.Drawing.Size(588, 22);
            passwordTextEdit.StyleController = layoutControl1;
            passwordTextEdit.TabIndex = 4;
            // 
            // historyFilterCheckedListBoxControl
            // 
            historyFilterCheckedListBoxControl.CheckOnClick = true;
            historyFilterCheckedListBoxControl.Location = new System.Drawing.Point(188, 102);
            historyFilterCheckedListBoxControl.MultiColumn = true;
            historyFilterCheckedListBoxControl.Name = "historyFilterCheckedListBoxControl";
            historyFilterCheckedListBoxControl.Size = new System.Drawing.Size(588, 206);
            historyFilterCheckedListBoxControl.StyleController = layoutControl1;
            historyFilterCheckedListBoxControl.TabIndex = 16;
            // 
            // contactGroupFilterGroupComboBoxEdit
            // 
            contactGroupFilterGroupComboBoxEdit.Location = new System.Drawing.Point(188, 76);
            contactGroupFilterGroupComboBoxEdit.Name = "contactGroupFilterGroupComboBoxEdit";
            contactGroupFilterGroupComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            contactGroupFilterGroupComboBoxEdit.Size = new System.Drawing.Size(588, 22);
            contactGroupFilterGroupComboBoxEdit.StyleController = layoutControl1;
            contactGroupFilterGroupComboBoxEdit.TabIndex = 15;
            // 
            // filterTypesCheckedListBoxControl
            // 
            filterTypesCheckedListBoxControl.CheckOnClick = true;
            filterTypesCheckedListBoxControl.Location = new System.Drawing.Point(188, 128);
            filterTypesCheckedListBoxControl.MultiColumn = true;
            filterTypesCheckedListBoxControl.Name = "filterTypesCheckedListBoxControl";
            filterTypesCheckedListBoxControl.SelectionMode = SelectionMode.None;
            filterTypesCheckedListBoxControl.Size = new System.Drawing.Size(588, 180);
            filterTypesCheckedListBoxControl.StyleController = layoutControl1;
            filterTypesCheckedListBoxControl.TabIndex = 14;
            // 
            // taskTypeComboBoxEdit
            // 
            taskTypeComboBoxEdit.Location = new System.Drawing.Point(188, 102);
            taskTypeComboBoxEdit.Name = "taskTypeComboBoxEdit";
            taskTypeComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            taskTypeComboBoxEdit.Size = new System.Drawing.Size(588, 22);
            taskTypeComboBoxEdit.StyleController = layoutControl1;
            taskTypeComboBoxEdit.TabIndex = 13;
            // 
            // contactComboBoxEdit
            // 
            contactComboBoxEdit.Location = new System.Drawing.Point(188, 76);
            contactComboBoxEdit.Name = "contactComboBoxEdit";
            contactComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            contactComboBoxEdit.Size = new System.Drawing.Size(588, 22);
            contactComboBoxEdit.StyleController = layoutControl1;
            contactComboBoxEdit.TabIndex = 7;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem6, layoutControlItem7, tabbedControlGroup2 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(800, 358);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = acceptButton;
            layoutControlItem6.Location = new System.Drawing.Point(0, 312);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(780, 26);
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = labelControl1;
            layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(780, 30);
            layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem7.TextVisible = false;
            // 
            // tabbedControlGroup2
            // 
            tabbedControlGroup2.Location = new System.Drawing.Point(0, 30);
            tabbedControlGroup2.Name = "tabbedControlGroup2";
            tabbedControlGroup2.SelectedTabPage = commonApiLayoutControlGroup;
            tabbedControlGroup2.Size = new System.Drawing.Size(780, 282);
            tabbedControlGroup2.TabPages.AddRange(new BaseLayoutItem[] { commonApiLayoutControlGroup, tasksLayoutControlGroup, contactsLayoutControlGroup });
            tabbedControlGroup2.SelectedPageChanging += tabbedControlGroup2_SelectedPageChanging;
            // 
            // commonApiLayoutControlGroup
            // 
            commonApiLayoutControlGroup.Items.AddRange(new BaseLayoutItem[] { layoutControlItem2, layoutControlItem5, layoutControlItem3, layoutControlItem1, emptySpaceItem2 });
            commonApiLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            commonApiLayoutControlGroup.Name = "commonApiLayoutControlGroup";
            commonApiLayoutControlGroup.Size = new System.Drawing.Size(756, 236);
            commonApiLayoutControlGroup.Text = "Verbindung";
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = urlTextEdit;
            layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(756, 26);
            layoutControlItem2.Text = "URL";
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = databaseNameTextEdit;
            layoutControlItem5.Location = new System.Drawing.Point(0, 26);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(756, 26);
            layoutControlItem5.Text = "Datenbankname";
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = userNameTextEdit;
            layoutControlItem3.Location = new System.Drawing.Point(0, 52);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(756, 26);
            layoutControlItem3.Text = "Benutzername";
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = passwordTextEdit;
            layoutControlItem1.Location = new System.Drawing.Point(0, 78);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(756, 26);
            layoutControlItem1.Text = "Kennwort";
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.Location = new System.Drawing.Point(0, 104);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(756, 132);
            // 
            // tasksLayoutControlGroup
            // 
            tasksLayoutControlGroup.Items.AddRange(new BaseLayoutItem[] { layoutControlItem8, layoutControlItem4, layoutControlItem9 });
            tasksLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            tasksLayoutControlGroup.Name = "tasksLayoutControlGroup";
            tasksLayoutControlGroup.Size = new System.Drawing.Size(756, 236);
            tasksLayoutControlGroup.Text = "Termine";
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = taskTypeComboBoxEdit;
            layoutControlItem8.Location = new System.Drawing.Point(0, 26);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(756, 26);
            layoutControlItem8.Text = "Typ (neue Termine aus Outlook)";
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = contactComboBoxEdit;
            layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(756, 26);
            layoutControlItem4.Text = "Organisator";
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = filterTypesCheckedListBoxControl;
            layoutControlItem9.Location = new System.Drawing.Point(0, 52);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new System.Drawing.Size(756, 184);
            layoutControlItem9.Text = "Filter (Typen)";
            // 
            // contactsLayoutControlGroup
            // 
            contactsLayoutControlGroup.Items.AddRange(new BaseLayoutItem[] { layoutControlItem10, layoutControlItem11 });
            contactsLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            contactsLayoutControlGroup.Name = "contactsLayoutControlGroup";
            contactsLayoutControlGroup.Size = new System.Drawing.Size(756, 236);
            contactsLayoutControlGroup.Text = "Kontakte";
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = contactGroupFilterGroupComboBoxEdit;
            layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new System.Drawing.Size(756, 26);
            layoutControlItem10.Text = "Filter (Gruppe)";
            // 
            // layoutControlItem11
            // 
            layoutControlItem11.Control = historyFilterCheckedListBoxControl;
            layoutControlItem11.Location = new System.Drawing.Point(0, 26);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Size = new System.Drawing.Size(756, 210);
            layoutControlItem11.Text = "Filter für Historie";
            // 
            // ActTemplateDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 358);
            Controls.Add(layoutControl1);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ActTemplateDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ACT! API konfigurieren";
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            ((System.Windows.Forms.Control)layoutControl1).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)databaseNameTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)userNameTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)urlTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)passwordTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)historyFilterCheckedListBoxControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)contactGroupFilterGroupComboBoxEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)filterTypesCheckedListBoxControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)taskTypeComboBoxEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)contactComboBoxEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabbedControlGroup2).EndInit();
            ((System.ComponentModel.ISupportInitialize)commonApiLayoutControlGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)tasksLayoutControlGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).EndInit();
            ((System.ComponentModel.ISupportInitialize)contactsLayoutControlGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem10).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem11).EndInit();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private TextEdit passwordTextEdit;
        private TextEdit urlTextEdit;
        private ComboBoxEdit contactComboBoxEdit;
        private SimpleButton acceptButton;
        private LayoutControlItem layoutControlItem6;
        private LabelControl labelControl1;
        private LayoutControlItem layoutControlItem7;
        private TextEdit userNameTextEdit;
        private TextEdit databaseNameTextEdit;
        private ComboBoxEdit taskTypeComboBoxEdit;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlItem layoutControlItem4;
        private TabbedControlGroup tabbedControlGroup2;
        private LayoutControlGroup commonApiLayoutControlGroup;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlGroup tasksLayoutControlGroup;
        private CheckedListBoxControl filterTypesCheckedListBoxControl;
        private LayoutControlItem layoutControlItem9;
        private EmptySpaceItem emptySpaceItem2;
        private LayoutControlGroup contactsLayoutControlGroup;
        private ComboBoxEdit contactGroupFilterGroupComboBoxEdit;
        private LayoutControlItem layoutControlItem10;
        private CheckedListBoxControl historyFilterCheckedListBoxControl;
        private LayoutControlItem layoutControlItem11;
    }
}
