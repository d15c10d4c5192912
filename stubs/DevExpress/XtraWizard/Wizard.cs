// Stand-in for DevExpress.XtraWizard (DevExpress WinForms): a WizardControl shows one page at a time under a header
// (its Text and the page's Text) with Help/Back/Next/Finish/Cancel buttons. Moving raises SelectedPageChanging (the
// handler may cancel or redirect through e.Page) and SelectedPageChanged; Finish raises FinishClick and, unless
// cancelled, closes the form with OK (or the result the handler set); Cancel raises CancelClick and closes with Cancel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward, Backward }
    public enum WizardStyle { Wizard97, WizardAero }

    public class WizardControlImageOptions
    {
        public int ImageWidth { get; set; }
    }

    public class BaseWizardPage : Panel
    {
        private string text = string.Empty;
        internal BaseWizardPage() { Visible = false; }

        public override string Text
        {
            get => text;
            set { text = value ?? string.Empty; (Parent as WizardControl)?.UpdateHeader(); }
        }

        /// <summary>
        /// DescriptionText is stored but never shown in this stub; DevExpress draws it under the
        /// page title in the header.
        /// </summary>
        public string DescriptionText { get; set; } = string.Empty;
        internal bool AllowNext { get; set; } = true;
        internal bool AllowBack { get; set; } = true;
        internal bool AllowCancel { get; set; } = true;
        internal bool AllowFinish { get; set; } = true;
    }

    public class WizardPage : BaseWizardPage { }
    /// <summary>
    /// IntroductionText here and FinishText on the completion page are stored but never displayed,
    /// whereas DevExpress shows them on those pages.
    /// </summary>
    public class WelcomeWizardPage : BaseWizardPage { public string IntroductionText { get; set; } }
    public class CompletionWizardPage : BaseWizardPage { public string FinishText { get; set; } }

    public class WizardPageCollection : IEnumerable<BaseWizardPage>
    {
        private readonly List<BaseWizardPage> pages = new List<BaseWizardPage>();
        private readonly WizardControl owner;
        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }

        internal int Count => pages.Count;
        internal BaseWizardPage this[int index] => pages[index];
        internal int IndexOf(BaseWizardPage page) => pages.IndexOf(page);

        private void Add(BaseWizardPage page)
        {
            pages.Add(page);
            owner.OnPageAdded(page);
        }

        public void AddRange(BaseWizardPage[] range)
        {
            foreach (BaseWizardPage page in range)
                Add(page);
        }

        public IEnumerator<BaseWizardPage> GetEnumerator() => pages.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => pages.GetEnumerator();
    }

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        internal WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    internal class WizardPageChangedEventArgs : EventArgs
    {
        /// <summary>
        /// This stub keeps none of its arguments and exposes no Page, PrevPage or Direction, unlike
        /// DevExpress, whose changed-event arguments carry them.
        /// </summary>
        internal WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { }
    }

    internal delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardButtonClickEventArgs : EventArgs
    {
        /// <summary>
        /// The page passed in is dropped, so handlers get no Page from these arguments here, unlike
        /// the DevExpress button click arguments.
        /// </summary>
        internal WizardButtonClickEventArgs(BaseWizardPage page) { }
        internal bool Handled { get; set; }
    }

    public delegate void WizardButtonClickEventHandler(object sender, WizardButtonClickEventArgs e);

    internal class WizardCommandButtonClickEventArgs : WizardButtonClickEventArgs
    {
        internal WizardCommandButtonClickEventArgs(BaseWizardPage page) : base(page) { }
    }

    internal delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public class WizardControl : UserControl, ISupportInitialize
    {
        private readonly Panel header = new Panel { Dock = DockStyle.Top, Height = 48, BackColor = SystemColors.Window };
        private readonly Label title = new Label { AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(10, 0, 0, 0) };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
        private readonly Button helpButton = new Button { Text = "Help", AutoSize = true };
        private readonly Button backButton = new Button { Text = "< Back", AutoSize = true };
        private readonly Button nextButton = new Button { Text = "Next >", AutoSize = true };
        private readonly Button finishButton = new Button { Text = "Finish", AutoSize = true };
        private readonly Button cancelButton = new Button { Text = "Cancel", AutoSize = true };
        private BaseWizardPage selectedPage;
        private string text = string.Empty;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            Dock = DockStyle.Fill;
            header.Controls.Add(title);
            title.Font = new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold);
            buttons.Controls.AddRange(new Control[] { cancelButton, finishButton, nextButton, backButton, helpButton });
            Controls.Add(buttons);
            Controls.Add(header);
            helpButton.Click += (s, e) => HelpClick?.Invoke(this, new WizardButtonClickEventArgs(SelectedPage));
            backButton.Click += (s, e) => Navigate(Direction.Backward);
            nextButton.Click += (s, e) => Navigate(Direction.Forward);
            finishButton.Click += (s, e) => Finish();
            cancelButton.Click += (s, e) => Cancel();
        }

        public WizardPageCollection Pages { get; }
        /// <summary>
        /// WizardStyle is only stored and the layout never changes with it, while DevExpress draws
        /// Wizard97 and WizardAero pages differently.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }
        public WizardControlImageOptions ImageOptions { get; } = new WizardControlImageOptions();
        public bool HelpVisible { get => helpButton.Visible; set => helpButton.Visible = value; }
        public event WizardPageChangingEventHandler SelectedPageChanging;
        private event WizardPageChangedEventHandler SelectedPageChanged;
        public event CancelEventHandler FinishClick;
        private event CancelEventHandler CancelClick;
        public event WizardButtonClickEventHandler HelpClick;
        private event WizardCommandButtonClickEventHandler NextClick;
        private event WizardCommandButtonClickEventHandler PrevClick;

        public override string Text
        {
            get => text;
            set { text = value ?? string.Empty; UpdateHeader(); }
        }

        public BaseWizardPage SelectedPage
        {
            get => selectedPage ?? Pages.FirstOrDefault();
            set => Show(value);
        }

        internal void OnPageAdded(BaseWizardPage page)
        {
            if (page.Parent != this)
                Controls.Add(page);
            page.Dock = DockStyle.Fill;
            page.Visible = page == SelectedPage;
            page.BringToFront();
            UpdateButtons();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BaseWizardPage page)
            {
                page.Dock = DockStyle.Fill;
                page.Visible = page == SelectedPage;
            }
        }

        private void Show(BaseWizardPage page)
        {
            selectedPage = page;
            foreach (BaseWizardPage each in Pages)
                each.Visible = each == page;
            page?.BringToFront();
            UpdateHeader();
            UpdateButtons();
        }

        internal void UpdateHeader()
        {
            BaseWizardPage page = SelectedPage;
            string pageText = page?.Text;
            title.Text = string.IsNullOrEmpty(pageText) ? text : string.IsNullOrEmpty(text) ? pageText : text + " – " + pageText;
        }

        private void UpdateButtons()
        {
            BaseWizardPage page = SelectedPage;
            int index = Pages.IndexOf(page);
            bool last = index == Pages.Count - 1 || page is CompletionWizardPage;
            backButton.Enabled = index > 0 && (page?.AllowBack ?? true);
            nextButton.Visible = !last;
            nextButton.Enabled = page?.AllowNext ?? true;
            finishButton.Visible = last;
            finishButton.Enabled = page?.AllowFinish ?? true;
            cancelButton.Enabled = page?.AllowCancel ?? true;
        }

        /// <summary>Goes to the next or previous page, as the SelectedPageChanging handler allows or redirects.</summary>
        private bool Navigate(Direction direction)
        {
            BaseWizardPage current = SelectedPage;
            int index = Pages.IndexOf(current) + (direction == Direction.Forward ? 1 : -1);
            if (index < 0 || index >= Pages.Count)
                return false;
            var command = new WizardCommandButtonClickEventArgs(current);
            (direction == Direction.Forward ? NextClick : PrevClick)?.Invoke(this, command);
            if (command.Handled)
                return false;
            var args = new WizardPageChangingEventArgs(current, Pages[index], direction);
            SelectedPageChanging?.Invoke(this, args);
            if (args.Cancel || args.Page == null)
                return false;
            Show(args.Page);
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(current, args.Page, direction));
            return true;
        }

        public bool SelectNextPage() => Navigate(Direction.Forward);
        public bool SelectPrevPage() => Navigate(Direction.Backward);

        private void Finish()
        {
            var args = new CancelEventArgs();
            FinishClick?.Invoke(this, args);
            if (args.Cancel)
                return;
            Form form = FindForm();
            if (form != null)
            {
                if (form.DialogResult == DialogResult.None)
                    form.DialogResult = DialogResult.OK;
                if (!form.Modal)
                    form.Close();
            }
        }

        private void Cancel()
        {
            var args = new CancelEventArgs();
            CancelClick?.Invoke(this, args);
            if (args.Cancel)
                return;
            Form form = FindForm();
            if (form != null)
            {
                form.DialogResult = DialogResult.Cancel;
                if (!form.Modal)
                    form.Close();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Show(SelectedPage);
        }

        public void BeginInit() { }
        public void EndInit() => Show(SelectedPage);
    }
}
