/*
 * Shows a startup splash with the program name, its assembly version, one line that is either an
 * evaluation notice or the licensee, and a marquee progress bar. The constructor builds the fixed
 * layout first and then fills the version and licence lines from resource format strings and
 * LicenseInfo.UniqueInstance.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using OutlookSyncDb.Common;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// The splash shown while the main window starts: the program's name and version, and the
    /// evaluation hint or the licensee (as JalnorelSplashScreen does).
    /// </summary>
    public class MainSplashScreen : SplashScreen
    {
        private LabelControl productLabel;
        private LabelControl versionLabel;
        private LabelControl ownerLabelControl;
        private MarqueeProgressBarControl marqueeProgressBarControl1;

        public MainSplashScreen()
        {
            // Must run first: it creates the labels whose Text is set below, which are null until
            // then.
            this.InitializeComponent();
            this.versionLabel.Text = string.Format(Resources.VersionX0, Assembly.GetExecutingAssembly().GetName().Version);

            // The licensee name is read only when the evaluation hint is off.
            if (LicenseInfo.UniqueInstance.ShowEvalHint)
            {
                this.ownerLabelControl.Text = Resources.EvalVersion;
            }
            else
            {
                this.ownerLabelControl.Text = string.Format(Resources.LicenseForX0, LicenseInfo.UniqueInstance.LicensedTo);
            }
        }

        private void InitializeComponent()
        {
            this.productLabel = new LabelControl();
            this.versionLabel = new LabelControl();
            this.ownerLabelControl = new LabelControl();
            this.marqueeProgressBarControl1 = new MarqueeProgressBarControl();
            this.SuspendLayout();
            this.productLabel.AutoSize = false;
            this.productLabel.Font = new Font(this.Font.FontFamily, 16F, FontStyle.Bold);
            this.productLabel.Location = new Point(20, 30);
            this.productLabel.Size = new Size(400, 34);
            this.productLabel.Text = Constants.AppName;
            this.versionLabel.AutoSize = false;
            this.versionLabel.Location = new Point(20, 70);
            this.versionLabel.Size = new Size(400, 20);
            this.ownerLabelControl.AutoSize = false;
            this.ownerLabelControl.Location = new Point(20, 96);
            this.ownerLabelControl.Size = new Size(400, 20);
            this.marqueeProgressBarControl1.Location = new Point(20, 140);
            this.marqueeProgressBarControl1.Size = new Size(400, 12);
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(440, 170);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.ownerLabelControl);
            this.Controls.Add(this.marqueeProgressBarControl1);
            this.Name = "MainSplashScreen";
            this.Text = Constants.AppName;
            this.ResumeLayout(false);
        }
    }
}
