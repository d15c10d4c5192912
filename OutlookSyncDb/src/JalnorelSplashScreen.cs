/*
 * Shows a startup splash image with a version line, a licence line and a marquee progress bar laid
 * over it. The constructor builds the controls through InitializeComponent, then replaces the
 * designer placeholder texts: the version comes from the executing assembly, and the licence line
 * comes from the shared LicenseInfo instance.
 */
using System;
using System.Drawing;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb
{
    public class JalnorelSplashScreen : SplashScreen
    {
        private System.ComponentModel.IContainer components;
        private LabelControl versionLabel;
        private LabelControl ownerLabelControl;
        private MarqueeProgressBarControl marqueeProgressBarControl1;

        public JalnorelSplashScreen()
        {
            this.InitializeComponent();
            this.versionLabel.Text = string.Format(string.Format(Resources.VersionX0, Assembly.GetExecutingAssembly().GetName().Version));

            // ShowEvalHint picks which of two resource texts fills the licence line; LicensedTo is
            // read only when the hint is off.
            if (LicenseInfo.UniqueInstance.ShowEvalHint)
            {
                this.ownerLabelControl.Text = Resources.EvalVersion;
            }
            else
            {
                this.ownerLabelControl.Text = string.Format(Resources.LicenseForX0, LicenseInfo.UniqueInstance.LicensedTo); 
            }
        }

        #region Overrides
        /// <summary>
        /// Only forwards to the base, so commands sent to this splash screen get the default
        /// SplashScreen handling.
        /// </summary>
        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JalnorelSplashScreen));
            this.versionLabel = new DevExpress.XtraEditors.LabelControl();
            this.ownerLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // versionLabel
            // 
            this.versionLabel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.versionLabel.Location = new Point(227, 296);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new Size(64, 13);
            this.versionLabel.TabIndex = 10;
            this.versionLabel.Text = "Version 3.0.0";
            // 
            // ownerLabelControl
            // 
            this.ownerLabelControl.AllowHtmlString = true;
            this.ownerLabelControl.Appearance.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ownerLabelControl.Appearance.ForeColor = Color.White;
            this.ownerLabelControl.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.ownerLabelControl.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.ownerLabelControl.Location = new Point(17, 15);
            this.ownerLabelControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ownerLabelControl.Name = "ownerLabelControl";
            this.ownerLabelControl.Size = new Size(489, 14);
            this.ownerLabelControl.TabIndex = 11;
            this.ownerLabelControl.Text = "Lizenziert für ...";
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new Point(209, 315);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new Size(100, 10);
            this.marqueeProgressBarControl1.TabIndex = 12;
            // 
            // JalnorelSplashScreen
            // 
            this.AllowControlsInImageMode = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(518, 343);
            this.Controls.Add(this.marqueeProgressBarControl1);
            this.Controls.Add(this.ownerLabelControl);
            this.Controls.Add(this.versionLabel);
            this.Name = "JalnorelSplashScreen";
            this.ShowMode = DevExpress.XtraSplashScreen.ShowMode.Image;
            this.SplashImage = ((Image)(resources.GetObject("$this.SplashImage")));
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
