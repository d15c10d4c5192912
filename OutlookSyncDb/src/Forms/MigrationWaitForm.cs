/*
 * Builds a small fixed wait dialog with a bold caption, a one-line description and a marquee
 * progress bar, all with hard-coded English text. Its private labels are written only in
 * InitializeComponent.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// The wait form that the main window and the options show (through their SplashScreenManager)
    /// while synchronization states are moved or taken over.
    /// </summary>
    public class MigrationWaitForm : SplashScreen
    {
        private LabelControl captionLabel;
        private LabelControl descriptionLabel;
        private MarqueeProgressBarControl progressBar;

        public MigrationWaitForm()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.captionLabel = new LabelControl();
            this.descriptionLabel = new LabelControl();
            this.progressBar = new MarqueeProgressBarControl();
            this.SuspendLayout();
            this.captionLabel.AutoSize = false;
            this.captionLabel.Font = new Font(this.Font, FontStyle.Bold);
            this.captionLabel.Location = new Point(12, 12);
            this.captionLabel.Size = new Size(296, 20);
            this.captionLabel.Text = "Please wait";
            this.descriptionLabel.AutoSize = false;
            this.descriptionLabel.Location = new Point(12, 34);
            this.descriptionLabel.Size = new Size(296, 20);
            this.descriptionLabel.Text = "Moving the synchronization state...";
            this.progressBar.Location = new Point(12, 60);
            this.progressBar.Size = new Size(296, 14);
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(320, 86);
            this.Controls.Add(this.captionLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.progressBar);
            this.Name = "MigrationWaitForm";
            this.Text = "Please wait";
            this.ResumeLayout(false);
        }
    }
}
