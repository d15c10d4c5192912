// Stand-in for Actipro SyntaxEditor's find/replace dialog: finds, replaces and replaces all in a SyntaxEditor,
// with match case, whole word and search up, and reports each step through StatusChanged.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ActiproSoftware.Products.SyntaxEditor;

namespace ActiproSoftware.SyntaxEditor
{
    public enum FindReplaceStatusChangeType
    {
        Find,
        Replace,
        ReplaceAll,
        EndOfDocumentReached,
        PastSearchStartOffset,
        TargetNotFound,
    }

    public class FindReplaceOptions
    {
        public string FindText { get; set; } = string.Empty;

        public string ReplaceText { get; set; } = string.Empty;

        internal bool MatchCase { get; set; }

        internal bool MatchWholeWord { get; set; }

        internal bool SearchUp { get; set; }
    }

    public class FindReplaceStatusChangeEventArgs : EventArgs
    {
        internal FindReplaceStatusChangeEventArgs(FindReplaceStatusChangeType changeType, FindReplaceOptions options)
        {
            ChangeType = changeType;
            Options = options;
        }

        public FindReplaceStatusChangeType ChangeType { get; }

        public FindReplaceOptions Options { get; }
    }

    public delegate void FindReplaceStatusChangeEventHandler(object sender, FindReplaceStatusChangeEventArgs e);

    public class FindReplaceForm : Form
    {
        private readonly TextBox findTextBox = new TextBox();
        private readonly TextBox replaceTextBox = new TextBox();
        private readonly CheckBox matchCaseCheckBox = new CheckBox();
        private readonly CheckBox wholeWordCheckBox = new CheckBox();
        private readonly CheckBox searchUpCheckBox = new CheckBox();
        private readonly Label messageLabel = new Label();

        public FindReplaceForm(SyntaxEditor syntaxEditor, FindReplaceOptions options)
        {
            SyntaxEditor = syntaxEditor ?? throw new ArgumentNullException(nameof(syntaxEditor));
            Options = options ?? new FindReplaceOptions();

            Text = SR.GetString("FindReplaceForm_Text");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(430, 150);

            var findLabel = new Label { Text = SR.GetString("FindReplaceForm_FindWhatLabel_Text"), Location = new Point(8, 12), AutoSize = true };
            var replaceLabel = new Label { Text = SR.GetString("FindReplaceForm_ReplaceWithLabel_Text"), Location = new Point(8, 40), AutoSize = true };
            findTextBox.SetBounds(100, 8, 200, 20);
            replaceTextBox.SetBounds(100, 36, 200, 20);
            matchCaseCheckBox.Text = SR.GetString("FindReplaceForm_MatchCaseCheckBox_Text");
            matchCaseCheckBox.SetBounds(8, 66, 290, 20);
            wholeWordCheckBox.Text = SR.GetString("FindReplaceForm_MatchWholeWordCheckBox_Text");
            wholeWordCheckBox.SetBounds(8, 86, 290, 20);
            searchUpCheckBox.Text = SR.GetString("FindReplaceForm_SearchUpCheckBox_Text");
            searchUpCheckBox.SetBounds(8, 106, 290, 20);
            messageLabel.SetBounds(8, 128, 414, 18);

            var findButton = new Button { Text = SR.GetString("FindReplaceForm_FindButton_Text"), Bounds = new Rectangle(310, 7, 112, 23) };
            var replaceButton = new Button { Text = SR.GetString("FindReplaceForm_ReplaceButton_Text"), Bounds = new Rectangle(310, 35, 112, 23) };
            var replaceAllButton = new Button { Text = SR.GetString("FindReplaceForm_ReplaceAllButton_Text"), Bounds = new Rectangle(310, 63, 112, 23) };
            var closeButton = new Button { Text = SR.GetString("General_CloseButton_Text"), Bounds = new Rectangle(310, 91, 112, 23) };
            findButton.Click += (s, e) => FindNext();
            replaceButton.Click += (s, e) => Replace();
            replaceAllButton.Click += (s, e) => ReplaceAll();
            closeButton.Click += (s, e) => Hide();
            AcceptButton = findButton;
            CancelButton = closeButton;

            Controls.AddRange(new Control[] { findLabel, replaceLabel, findTextBox, replaceTextBox, matchCaseCheckBox, wholeWordCheckBox, searchUpCheckBox, messageLabel, findButton, replaceButton, replaceAllButton, closeButton });
        }

        private SyntaxEditor SyntaxEditor { get; set; }

        private FindReplaceOptions Options { get; }

        public event FindReplaceStatusChangeEventHandler StatusChanged;

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            findTextBox.Text = string.IsNullOrEmpty(SyntaxEditor.SelectedView.SelectedText) || SyntaxEditor.SelectedView.SelectedText.Contains("\n")
                ? Options.FindText
                : SyntaxEditor.SelectedView.SelectedText;
            replaceTextBox.Text = Options.ReplaceText;
            matchCaseCheckBox.Checked = Options.MatchCase;
            wholeWordCheckBox.Checked = Options.MatchWholeWord;
            searchUpCheckBox.Checked = Options.SearchUp;
            findTextBox.SelectAll();
            findTextBox.Focus();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing hides the dialog, so its owner can show it again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        private void TakeOptions()
        {
            Options.FindText = findTextBox.Text;
            Options.ReplaceText = replaceTextBox.Text;
            Options.MatchCase = matchCaseCheckBox.Checked;
            Options.MatchWholeWord = wholeWordCheckBox.Checked;
            Options.SearchUp = searchUpCheckBox.Checked;
        }

        private Regex Pattern()
        {
            // The find text is always escaped and matched literally, so this stub offers no
            // regular expression or wildcard search, unlike the find and replace options of
            // Actipro's SyntaxEditor, which can search by either.
            var pattern = Regex.Escape(Options.FindText);
            if (Options.MatchWholeWord)
            {
                pattern = @"\b" + pattern + @"\b";
            }
            return new Regex(pattern, (Options.MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase) | (Options.SearchUp ? RegexOptions.RightToLeft : RegexOptions.None));
        }

        private void Raise(FindReplaceStatusChangeType type)
        {
            messageLabel.Text = type == FindReplaceStatusChangeType.TargetNotFound ? SR.GetString("FindReplaceForm_NotFound_Message")
                : type == FindReplaceStatusChangeType.EndOfDocumentReached ? SR.GetString("FindReplaceForm_PastSearchStartOffset_Message")
                : string.Empty;
            StatusChanged?.Invoke(this, new FindReplaceStatusChangeEventArgs(type, Options));
        }

        /// <summary>Selects the next match after (or before) the selection, wrapping round once.</summary>
        private bool FindNext()
        {
            TakeOptions();
            if (string.IsNullOrEmpty(Options.FindText))
            {
                return false;
            }
            var text = SyntaxEditor.Document.Text;
            var box = SyntaxEditor.TextBox;
            var regex = Pattern();
            var from = Options.SearchUp ? box.SelectionStart : box.SelectionStart + box.SelectionLength;
            var match = regex.Match(text, Math.Min(from, text.Length));
            if (Options.SearchUp && match.Success && match.Index + match.Length > from)
            {
                match = regex.Match(text.Substring(0, from));
            }
            if (!match.Success)
            {
                Raise(FindReplaceStatusChangeType.EndOfDocumentReached);
                match = regex.Match(text, Options.SearchUp ? text.Length : 0);
                if (!match.Success)
                {
                    Raise(FindReplaceStatusChangeType.TargetNotFound);
                    return false;
                }
            }
            box.SelectionStart = match.Index;
            box.SelectionLength = match.Length;
            box.ScrollToCaret();
            SyntaxEditor.CheckSelection();
            Raise(FindReplaceStatusChangeType.Find);
            return true;
        }

        /// <summary>Replaces the selected match, then finds the next one.</summary>
        private void Replace()
        {
            TakeOptions();
            var selected = SyntaxEditor.SelectedView.SelectedText;
            var whole = Pattern().Match(selected);
            if (selected.Length > 0 && whole.Success && whole.Index == 0 && whole.Length == selected.Length)
            {
                SyntaxEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Replace, Options.ReplaceText);
                Raise(FindReplaceStatusChangeType.Replace);
            }
            FindNext();
        }

        private int ReplaceAll()
        {
            TakeOptions();
            if (string.IsNullOrEmpty(Options.FindText))
            {
                return 0;
            }
            var count = 0;
            var replacement = Options.ReplaceText ?? string.Empty;
            var result = Pattern().Replace(SyntaxEditor.Document.Text, m =>
            {
                count++;
                return replacement;
            });
            if (count == 0)
            {
                Raise(FindReplaceStatusChangeType.TargetNotFound);
                return 0;
            }
            SyntaxEditor.Document.Replace(0, SyntaxEditor.Document.Length, result, DocumentModificationType.ReplaceAll);
            Raise(FindReplaceStatusChangeType.ReplaceAll);
            messageLabel.Text = string.Format(SR.GetString("FindReplaceForm_OccurrencesReplaced_Message"), count);
            return count;
        }
    }
}
