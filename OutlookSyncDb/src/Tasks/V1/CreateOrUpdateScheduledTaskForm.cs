/*
 * Shows and edits the one Windows Task Scheduler task of a profile selection. The constructor
 * builds the controls, then loadTask fills them with defaults and, when the task is registered,
 * overwrites those from it. Save builds a fresh definition through createTrigger, registers it
 * with create-or-update and closes the form with OK. Delete removes the task and leaves the form
 * open. setEnabledState keeps the interval, weekday and repeat-minute controls usable only for the
 * choices that read them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Win32.TaskScheduler;
using OutlookSyncDb.Common;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Tasks.V1
{
    /// <summary>
    /// Creates, changes or deletes the scheduled task of a selection (one profile, a group or all
    /// profiles): a task named by ScheduledTaskHelpers.GetTaskname that starts this program with the
    /// selection's SyncArguments once, daily or weekly from a start time, repeated every few minutes
    /// if wanted, as the current user or as a given account.
    /// </summary>
    public class CreateOrUpdateScheduledTaskForm : XtraForm
    {
        /// <summary>
        /// Passed to ScheduledTaskHelpers for the presence check and deletion, and supplies the
        /// arguments and description that Save writes into the task.
        /// </summary>
        private readonly ProfileSelection selection;
        /// <summary>
        /// Computed once in the constructor; the window title, loading and registering all use this
        /// one name.
        /// </summary>
        private readonly string taskName;
        private TextEdit commandTextEdit;
        private CheckEdit enabledCheckEdit;
        private ComboBoxEdit scheduleComboBoxEdit;
        private DateTimePicker startDateTimePicker;
        private SpinEdit intervalSpinEdit;
        private CheckedListBox weekDaysCheckedListBox;
        private CheckEdit repeatCheckEdit;
        private SpinEdit repeatMinutesSpinEdit;
        private TextEdit userTextEdit;
        private TextEdit passwordTextEdit;
        private LabelControl nextRunLabel;
        private SimpleButton saveButton;
        private SimpleButton deleteButton;
        private SimpleButton closeButton;

        /// <summary>
        /// These strings are both the combo box items and the values compared in loadTask,
        /// setEnabledState and createTrigger, so changing one text changes both sides.
        /// </summary>
        private const string scheduleOnce = "Once";
        private const string scheduleDaily = "Daily";
        private const string scheduleWeekly = "Weekly";

        /// <summary>
        /// Index i here is row i of weekDaysCheckedListBox, because the list is filled from this
        /// array in the same order; loadTask and createTrigger map rows to flags by that index.
        /// </summary>
        private static readonly DaysOfTheWeek[] weekDays =
        {
            DaysOfTheWeek.Monday, DaysOfTheWeek.Tuesday, DaysOfTheWeek.Wednesday, DaysOfTheWeek.Thursday,
            DaysOfTheWeek.Friday, DaysOfTheWeek.Saturday, DaysOfTheWeek.Sunday,
        };

        public CreateOrUpdateScheduledTaskForm(ProfileSelection selection)
        {
            this.selection = selection ?? throw new ArgumentNullException(nameof(selection));
            this.taskName = ScheduledTaskHelpers.GetTaskname(selection);
            this.InitializeComponent();
            this.Text = this.taskName;
            // For display only, since the box is read-only; Save builds the action from the path
            // and SyncArguments separately, not from this text.
            this.commandTextEdit.Text = $"\"{Application.ExecutablePath}\" {selection.SyncArguments}";
            // Runs after InitializeComponent because loadTask writes into the controls it creates.
            this.loadTask();
        }

        private void loadTask()
        {
            // Defaults for a task that does not exist yet: daily, every day, tomorrow at 06:00,
            // repeat unchecked with 60 minutes ready, enabled, the logged-on user name.
            this.scheduleComboBoxEdit.EditValue = scheduleDaily;
            this.startDateTimePicker.Value = DateTime.Today.AddDays(1).AddHours(6);
            this.intervalSpinEdit.EditValue = 1m;
            this.repeatMinutesSpinEdit.EditValue = 60m;
            this.enabledCheckEdit.Checked = true;
            this.userTextEdit.Text = Environment.UserName;

            using (var taskService = new TaskService())
            {
                Task task = taskService.GetTask(this.taskName);
                // Delete is offered only when a task with this name is registered.
                this.deleteButton.Enabled = task != null;
                if (task == null)
                {
                    this.nextRunLabel.Text = "No task yet.";
                    return;
                }

                TaskDefinition definition = task.Definition;
                this.enabledCheckEdit.Checked = definition.Settings.Enabled;
                // No password is read back, so the password box stays empty and Save registers
                // with an interactive token unless a password is typed again.
                this.userTextEdit.Text = definition.Principal.UserId ?? string.Empty;
                // Only the first trigger is shown, and Save writes exactly one, so further
                // triggers are lost on the next save.
                Trigger trigger = definition.Triggers.FirstOrDefault();
                if (trigger != null)
                {
                    this.startDateTimePicker.Value = trigger.StartBoundary;
                    switch (trigger)
                    {
                        case DailyTrigger daily:
                            this.scheduleComboBoxEdit.EditValue = scheduleDaily;
                            this.intervalSpinEdit.EditValue = (decimal)daily.DaysInterval;
                            break;
                        case WeeklyTrigger weekly:
                            this.scheduleComboBoxEdit.EditValue = scheduleWeekly;
                            this.intervalSpinEdit.EditValue = (decimal)weekly.WeeksInterval;
                            for (int i = 0; i < weekDays.Length; i++)
                            {
                                this.weekDaysCheckedListBox.SetItemChecked(i, (weekly.DaysOfWeek & weekDays[i]) != 0);
                            }
                            break;
                        // Any other trigger type shows as Once, including the TimeTrigger that
                        // Save writes for Once.
                        default:
                            this.scheduleComboBoxEdit.EditValue = scheduleOnce;
                            break;
                    }
                    // A zero interval means no repetition; for example, a 30-minute interval
                    // checks Repeat and shows 30.
                    this.repeatCheckEdit.Checked = trigger.Repetition.Interval > TimeSpan.Zero;
                    if (trigger.Repetition.Interval > TimeSpan.Zero)
                    {
                        this.repeatMinutesSpinEdit.EditValue = (decimal)trigger.Repetition.Interval.TotalMinutes;
                    }
                }
                this.showNextRun(task);
            }
        }

        /// <summary>
        /// DateTime.MinValue is treated as no scheduled run; other times use the culture's general
        /// short date and time (g).
        /// </summary>
        private void showNextRun(Task task)
        {
            DateTime next = task.NextRunTime;
            this.nextRunLabel.Text = next == DateTime.MinValue ? "Next run: none" : $"Next run: {next:g}";
        }

        /// <summary>
        /// Runs on every change of the schedule or repeat box; a null or unknown schedule leaves
        /// the interval enabled and the weekdays disabled.
        /// </summary>
        private void setEnabledState()
        {
            string schedule = this.scheduleComboBoxEdit.EditValue as string;
            this.intervalSpinEdit.Enabled = schedule != scheduleOnce;
            this.weekDaysCheckedListBox.Enabled = schedule == scheduleWeekly;
            this.repeatMinutesSpinEdit.Enabled = this.repeatCheckEdit.Checked;
        }

        /// <summary>
        /// The interval is at least 1 and is cast to short. Convert.ToInt32 rounds the decimal to
        /// even, so 2.5 becomes 2. Daily is also the fallback for any text other than Once or
        /// Weekly. A Weekly schedule with no day checked throws, and Save shows that as a message.
        /// </summary>
        private Trigger createTrigger()
        {
            short interval = (short)Math.Max(1, Convert.ToInt32(this.intervalSpinEdit.EditValue));
            Trigger trigger;
            switch (this.scheduleComboBoxEdit.EditValue as string)
            {
                case scheduleOnce:
                    trigger = new TimeTrigger(this.startDateTimePicker.Value);
                    break;
                case scheduleWeekly:
                    // Example: Monday and Friday checked give Monday | Friday.
                    DaysOfTheWeek days = 0;
                    for (int i = 0; i < weekDays.Length; i++)
                    {
                        if (this.weekDaysCheckedListBox.GetItemChecked(i))
                        {
                            days |= weekDays[i];
                        }
                    }
                    if (days == 0)
                    {
                        throw new Exception("Choose at least one day of the week.");
                    }
                    trigger = new WeeklyTrigger(days, interval);
                    break;
                default:
                    trigger = new DailyTrigger(interval);
                    break;
            }
            // Set for every schedule, so Daily and Weekly also begin at the picked date and time.
            trigger.StartBoundary = this.startDateTimePicker.Value;
            if (this.repeatCheckEdit.Checked)
            {
                // Each start repeats every N minutes (at least 1) for one day; a start at 06:00
                // with 60 minutes runs at 06:00, 07:00 and so on for 24 hours.
                trigger.Repetition.Interval = TimeSpan.FromMinutes(Math.Max(1, Convert.ToInt32(this.repeatMinutesSpinEdit.EditValue)));
                trigger.Repetition.Duration = TimeSpan.FromDays(1);
            }
            return trigger;
        }

        /// <summary>
        /// A new definition is built rather than the loaded one edited, so CreateOrUpdate replaces
        /// every setting of an existing task with what the form holds.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (var taskService = new TaskService())
                {
                    TaskDefinition definition = taskService.NewTask();
                    definition.RegistrationInfo.Author = Constants.TaskAuthor;
                    definition.RegistrationInfo.Description = this.selection.CommandDescription;
                    definition.Settings.Enabled = this.enabledCheckEdit.Checked;
                    // The task may start and keep running on battery, runs a missed start as soon
                    // as it can, and has no execution time limit (zero).
                    definition.Settings.DisallowStartIfOnBatteries = false;
                    definition.Settings.StopIfGoingOnBatteries = false;
                    definition.Settings.StartWhenAvailable = true;
                    definition.Settings.ExecutionTimeLimit = TimeSpan.Zero;
                    definition.Triggers.Add(this.createTrigger());
                    definition.Actions.Add(new ExecAction(Application.ExecutablePath, this.selection.SyncArguments, Application.StartupPath));

                    // A blank user becomes null, otherwise it is trimmed; the password is taken as
                    // typed. A password selects Password logon, otherwise InteractiveToken, which
                    // runs only while that user is logged on.
                    string user = string.IsNullOrWhiteSpace(this.userTextEdit.Text) ? null : this.userTextEdit.Text.Trim();
                    string password = string.IsNullOrEmpty(this.passwordTextEdit.Text) ? null : this.passwordTextEdit.Text;
                    TaskLogonType logonType = password != null ? TaskLogonType.Password : TaskLogonType.InteractiveToken;
                    Task task = taskService.RootFolder.RegisterTaskDefinition(this.taskName, definition, TaskCreation.CreateOrUpdate, user, password, logonType);
                    this.deleteButton.Enabled = true;
                    this.showNextRun(task);
                }
                // Reached only after registration succeeds; any exception skips it and leaves the
                // form open with the message shown.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Checked first so that deleting a missing task is no error; the controls keep
                // their values, so Save can register the task again.
                if (ScheduledTaskHelpers.IsTaskPresent(this.selection))
                {
                    ScheduledTaskHelpers.DeleteScheduledTask(this.selection);
                }
                this.deleteButton.Enabled = false;
                this.nextRunLabel.Text = "No task yet.";
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The local row function places each label at x 12 and its control at x 170, 380 wide,
        /// then advances y by the height plus 8. Ten rows from y 12 (nine of 22 px and the 110 px
        /// weekday list) end at y 400, where the buttons sit, so the client area is 440 high.
        /// </summary>
        private void InitializeComponent()
        {
            this.commandTextEdit = new TextEdit();
            this.enabledCheckEdit = new CheckEdit();
            this.scheduleComboBoxEdit = new ComboBoxEdit();
            this.startDateTimePicker = new DateTimePicker();
            this.intervalSpinEdit = new SpinEdit();
            this.weekDaysCheckedListBox = new CheckedListBox();
            this.repeatCheckEdit = new CheckEdit();
            this.repeatMinutesSpinEdit = new SpinEdit();
            this.userTextEdit = new TextEdit();
            this.passwordTextEdit = new TextEdit();
            this.nextRunLabel = new LabelControl();
            this.saveButton = new SimpleButton();
            this.deleteButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.SuspendLayout();
            int y = 12;
            Control[] row(string caption, Control control, int height = 22)
            {
                var label = new LabelControl { Text = caption, Location = new Point(12, y + 3) };
                control.Location = new Point(170, y);
                control.Size = new Size(380, height);
                y += height + 8;
                return new Control[] { label, control };
            }
            this.commandTextEdit.Properties.ReadOnly = true;
            this.enabledCheckEdit.Properties.Caption = "Task enabled";
            this.scheduleComboBoxEdit.Properties.Items.AddRange(new object[] { scheduleOnce, scheduleDaily, scheduleWeekly });
            this.scheduleComboBoxEdit.EditValueChanged += (sender, e) => this.setEnabledState();
            this.startDateTimePicker.Format = DateTimePickerFormat.Custom;
            // a custom format is a pattern: "g" alone there is the era, not the general date and time
            System.Globalization.DateTimeFormatInfo format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            this.startDateTimePicker.CustomFormat = format.ShortDatePattern + " " + format.ShortTimePattern;
            this.intervalSpinEdit.Properties.MinValue = 1;
            this.intervalSpinEdit.Properties.MaxValue = 365;
            this.weekDaysCheckedListBox.CheckOnClick = true;
            this.weekDaysCheckedListBox.IntegralHeight = false;
            this.weekDaysCheckedListBox.Items.AddRange(weekDays.Select(x => (object)x.ToString()).ToArray());
            this.repeatCheckEdit.Properties.Caption = "Repeat during the day";
            this.repeatCheckEdit.EditValueChanged += (sender, e) => this.setEnabledState();
            this.repeatMinutesSpinEdit.Properties.MinValue = 1;
            this.repeatMinutesSpinEdit.Properties.MaxValue = 1440;
            this.passwordTextEdit.Properties.PasswordChar = '*';
            this.Controls.AddRange(row("Program", this.commandTextEdit));
            this.Controls.AddRange(row(string.Empty, this.enabledCheckEdit));
            this.Controls.AddRange(row("Schedule", this.scheduleComboBoxEdit));
            this.Controls.AddRange(row("Start", this.startDateTimePicker));
            this.Controls.AddRange(row("Every (days or weeks)", this.intervalSpinEdit));
            this.Controls.AddRange(row("Days of the week", this.weekDaysCheckedListBox, 110));
            this.Controls.AddRange(row(string.Empty, this.repeatCheckEdit));
            this.Controls.AddRange(row("Repeat every (minutes)", this.repeatMinutesSpinEdit));
            this.Controls.AddRange(row("Run as user", this.userTextEdit));
            this.Controls.AddRange(row("Password (optional)", this.passwordTextEdit));
            this.nextRunLabel.Location = new Point(12, y + 6);
            this.saveButton.Text = "Save";
            this.saveButton.Location = new Point(254, y);
            this.saveButton.Size = new Size(95, 26);
            this.saveButton.Click += this.saveButton_Click;
            this.deleteButton.Text = "Delete";
            this.deleteButton.Location = new Point(355, y);
            this.deleteButton.Size = new Size(95, 26);
            this.deleteButton.Click += this.deleteButton_Click;
            this.closeButton.Text = "Close";
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new Point(456, y);
            this.closeButton.Size = new Size(95, 26);
            this.Controls.AddRange(new Control[] { this.nextRunLabel, this.saveButton, this.deleteButton, this.closeButton });
            this.AcceptButton = this.saveButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(564, y + 40);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateOrUpdateScheduledTaskForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
