/*
 * A fixed 320 by 66 wait window with a bold caption above a marquee progress bar.
 * InitializeComponent places both at fixed positions, and the constructor only calls it.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// The splash screen that the profile wizard's SplashScreenManager shows while the wizard loads.
    /// </summary>
    public class ProfileWizardSplashScreen : SplashScreen
    {
        private LabelControl captionLabel;
        private MarqueeProgressBarControl progressBar;

        public ProfileWizardSplashScreen()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.captionLabel = new LabelControl();
            this.progressBar = new MarqueeProgressBarControl();
            this.SuspendLayout();
            this.captionLabel.AutoSize = false;
            this.captionLabel.Font = new Font(this.Font, FontStyle.Bold);
            this.captionLabel.Location = new Point(12, 12);
            this.captionLabel.Size = new Size(296, 20);
            this.captionLabel.Text = "Loading the profile wizard...";
            this.progressBar.Location = new Point(12, 40);
            this.progressBar.Size = new Size(296, 14);
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(320, 66);
            this.Controls.Add(this.captionLabel);
            this.Controls.Add(this.progressBar);
            this.Name = "ProfileWizardSplashScreen";
            this.Text = "Please wait";
            this.ResumeLayout(false);
        }
    }
}
