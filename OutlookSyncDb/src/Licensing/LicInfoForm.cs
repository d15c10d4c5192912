/*
 * Shows an About and license dialog on a DevExpress form. The constructor builds the controls
 * through InitializeComponent, then records the calling assembly and fills the labels from three
 * sources: Constants.AppName, that assembly's attributes, and the LicenseInfo.UniqueInstance
 * singleton. Every Assembly* property reads mainAssembly, so these properties work only once the
 * constructor has set it. The OK button, which is also the form's AcceptButton, closes the dialog.
 * The hyperlink opens a modal third-party info dialog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using OutlookSyncDb.Common;
using DevExpress.XtraEditors;

namespace OutlookSyncDb.Licensing
{
    public class LicInfoForm : DevExpress.XtraEditors.XtraForm
    {
        private System.Reflection.Assembly mainAssembly;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl VersionLabel;
        private DevExpress.XtraEditors.LabelControl copyrightLabel;
        private System.Windows.Forms.PictureBox telteZaLogoPictureBox;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.LabelControl productLabelControl;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.GroupControl licenseInfosGroupControl;
		private DevExpress.XtraEditors.LabelControl licVersionLabelControl;
        private DevExpress.XtraEditors.LabelControl regNameLabelControl;
        private DevExpress.XtraEditors.LabelControl licInfoLabelControl;
        private DevExpress.XtraEditors.LabelControl purcaseIdLabelControl;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
        private System.Windows.Forms.PictureBox gallarelPictureBox;
        private System.Windows.Forms.PictureBox jalnorelPictureBox;
        private System.Windows.Forms.PictureBox cyromexPictureBox;
		private System.Windows.Forms.PictureBox sollazoPictureBox;
        private System.Windows.Forms.PictureBox zallaFenPictureBox;
        private System.Windows.Forms.PictureBox evrilixPictureBox;
		private System.Windows.Forms.PictureBox obtanorPictureBox;
        private DevExpress.XtraEditors.LabelControl subInfoLabel;
        private PictureBox lanteRoPictureBox;
        private PictureBox pliPictureBox;
        private PictureBox starkePictureBox;


        public LicInfoForm()
        {
            // Must run first, because it creates the controls that the rest of the constructor
            // writes to. Until it runs, those fields are null.
            InitializeComponent();

            mainAssembly = System.Reflection.Assembly.GetCallingAssembly();

            // A non-empty AppName takes priority for both the caption and the product label.
            // Otherwise the caption uses AssemblyTitle and the product label uses AssemblyProduct,
            // which is "" when the attribute is absent.
            if (!String.IsNullOrEmpty(Constants.AppName))
            {
                Text = string.Format(Properties.Resources.InfoDialogInfo, Common.Constants.AppName);
                productLabelControl.Text = Common.Constants.AppName;
            }
            else
            {
                Text = string.Format(Properties.Resources.InfoDialogInfo, AssemblyTitle);
                productLabelControl.Text = AssemblyProduct;
            }

            // Hides every logo box and then shows telteZaLogoPictureBox again, so after
            // construction it is the only visible picture box in panel1.
            this.gallarelPictureBox.Visible = false;
            this.jalnorelPictureBox.Visible = false;
			this.cyromexPictureBox.Visible = false;
			this.sollazoPictureBox.Visible = false;
            this.zallaFenPictureBox.Visible = false;
            this.evrilixPictureBox.Visible = false;
			this.obtanorPictureBox.Visible = false;
            this.telteZaLogoPictureBox.Visible = false;
            this.lanteRoPictureBox.Visible = false;
            this.pliPictureBox.Visible = false;
            this.starkePictureBox.Visible = false;

            this.telteZaLogoPictureBox.Visible = true;
            this.copyrightLabel.Visible = true;

            string bitCount;

            if (IntPtr.Size == 8)
                bitCount = string.Format("64 {0}", Properties.Resources.BitCountCaption);
            else
                bitCount = string.Format("32 {0}", Properties.Resources.BitCountCaption);

            VersionLabel.Text = string.Format("{0} ({1})", AssemblyVersion, bitCount);
            copyrightLabel.Text = AssemblyCopyright;

            licVersionLabelControl.Text = string.Format(Properties.Resources.InfoDialogProduct, LicenseInfo.UniqueInstance.Edition);
            regNameLabelControl.Text = string.Format(Properties.Resources.InfoDialogLicFor, LicenseInfo.UniqueInstance.LicensedTo);

            // The subscription date is shown only when this comparison yields true. Any other
            // value hides the label.
            if (LicenseInfo.UniqueInstance.HasSoftwareAssurance == true)
            {
                subInfoLabel.Text = String.Format(Properties.Resources.SaValidDate, LicenseInfo.UniqueInstance.SubscriptionValidDate);
                subInfoLabel.Visible = true;
            }
            else
            {
                subInfoLabel.Visible = false;
            }

            purcaseIdLabelControl.Text = string.Format(Properties.Resources.InfoDialogSerialNo, LicenseInfo.UniqueInstance.LicenseKey);
            licInfoLabelControl.Text = LicenseInfo.UniqueInstance.Note;
        }

        #region Assemblyattribut-Zugriff

        /// <summary>
        /// Uses only the first AssemblyTitleAttribute. When there is none, or its title is "",
        /// falls back to the CodeBase file name without extension, so a CodeBase ending in
        /// "Sync.exe" gives "Sync".
        /// </summary>
        public string AssemblyTitle
        {
            get
            {
                object[] attributes = mainAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute attr = (AssemblyTitleAttribute)attributes[0];

                    if (attr.Title != "")
                        return attr.Title;
                }
                return System.IO.Path.GetFileNameWithoutExtension(mainAssembly.CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return mainAssembly.GetName().Version.ToString();
            }
        }

        /// <summary>
        /// This and the following attribute properties return "" when the attribute is absent, read
        /// only the first match, and ignore inherited attributes.
        /// </summary>
        public string AssemblyDescription
        {
            get
            {
                object[] attributes;

                attributes = mainAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);

                if (attributes.Length == 0)
                    return "";

                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                object[] attributes;

                attributes = mainAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);

                if (attributes.Length == 0)
                    return "";

                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                object[] attributes;

                attributes = mainAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

                if (attributes.Length == 0)
                    return "";

                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                object[] attributes;

                attributes = mainAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

                if (attributes.Length == 0)
                    return "";

                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }


        #endregion

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ShowDialog blocks this dialog until the third-party form is closed.
        /// </summary>
        private void hyperLinkEdit1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            ThirdPartyInfoForm frmTpiF = new ThirdPartyInfoForm();
            frmTpiF.ShowDialog();
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose. The base class disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources loads text, position and images for each control from the form's resource
        /// file. The constructor runs afterwards, so the label texts it sets replace the resource
        /// text. Each BeginInit and SuspendLayout here is paired with an EndInit or ResumeLayout at
        /// the end, so that layout is computed once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicInfoForm));
            this.copyrightLabel = new DevExpress.XtraEditors.LabelControl();
            this.VersionLabel = new DevExpress.XtraEditors.LabelControl();
            this.telteZaLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.productLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.sollazoPictureBox = new System.Windows.Forms.PictureBox();
            this.obtanorPictureBox = new System.Windows.Forms.PictureBox();
            this.evrilixPictureBox = new System.Windows.Forms.PictureBox();
            this.zallaFenPictureBox = new System.Windows.Forms.PictureBox();
            this.jalnorelPictureBox = new System.Windows.Forms.PictureBox();
            this.cyromexPictureBox = new System.Windows.Forms.PictureBox();
            this.lanteRoPictureBox = new System.Windows.Forms.PictureBox();
            this.pliPictureBox = new System.Windows.Forms.PictureBox();
            this.gallarelPictureBox = new System.Windows.Forms.PictureBox();
            this.licenseInfosGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.subInfoLabel = new DevExpress.XtraEditors.LabelControl();
            this.licInfoLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.purcaseIdLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.licVersionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.regNameLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.starkePictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.telteZaLogoPictureBox)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sollazoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obtanorPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evrilixPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zallaFenPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jalnorelPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cyromexPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lanteRoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pliPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gallarelPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenseInfosGroupControl)).BeginInit();
            this.licenseInfosGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.starkePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // copyrightLabel
            // 
            resources.ApplyResources(this.copyrightLabel, "copyrightLabel");
            this.copyrightLabel.Name = "copyrightLabel";
            // 
            // VersionLabel
            // 
            resources.ApplyResources(this.VersionLabel, "VersionLabel");
            this.VersionLabel.Name = "VersionLabel";
            // 
            // telteZaLogoPictureBox
            // 
            resources.ApplyResources(this.telteZaLogoPictureBox, "telteZaLogoPictureBox");
            this.telteZaLogoPictureBox.Name = "telteZaLogoPictureBox";
            this.telteZaLogoPictureBox.TabStop = false;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // productLabelControl
            // 
            this.productLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("productLabelControl.Appearance.Font")));
            this.productLabelControl.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.productLabelControl, "productLabelControl");
            this.productLabelControl.Name = "productLabelControl";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.starkePictureBox);
            this.panel1.Controls.Add(this.telteZaLogoPictureBox);
            this.panel1.Controls.Add(this.sollazoPictureBox);
            this.panel1.Controls.Add(this.obtanorPictureBox);
            this.panel1.Controls.Add(this.evrilixPictureBox);
            this.panel1.Controls.Add(this.zallaFenPictureBox);
            this.panel1.Controls.Add(this.jalnorelPictureBox);
            this.panel1.Controls.Add(this.cyromexPictureBox);
            this.panel1.Controls.Add(this.lanteRoPictureBox);
            this.panel1.Controls.Add(this.pliPictureBox);
            this.panel1.Controls.Add(this.gallarelPictureBox);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sollazoPictureBox
            // 
            resources.ApplyResources(this.sollazoPictureBox, "sollazoPictureBox");
            this.sollazoPictureBox.Name = "sollazoPictureBox";
            this.sollazoPictureBox.TabStop = false;
            // 
            // obtanorPictureBox
            // 
            resources.ApplyResources(this.obtanorPictureBox, "obtanorPictureBox");
            this.obtanorPictureBox.Name = "obtanorPictureBox";
            this.obtanorPictureBox.TabStop = false;
            // 
            // evrilixPictureBox
            // 
            resources.ApplyResources(this.evrilixPictureBox, "evrilixPictureBox");
            this.evrilixPictureBox.Name = "evrilixPictureBox";
            this.evrilixPictureBox.TabStop = false;
            // 
            // zallaFenPictureBox
            // 
            resources.ApplyResources(this.zallaFenPictureBox, "zallaFenPictureBox");
            this.zallaFenPictureBox.Name = "zallaFenPictureBox";
            this.zallaFenPictureBox.TabStop = false;
            // 
            // jalnorelPictureBox
            // 
            resources.ApplyResources(this.jalnorelPictureBox, "jalnorelPictureBox");
            this.jalnorelPictureBox.Name = "jalnorelPictureBox";
            this.jalnorelPictureBox.TabStop = false;
            // 
            // cyromexPictureBox
            // 
            resources.ApplyResources(this.cyromexPictureBox, "cyromexPictureBox");
            this.cyromexPictureBox.Name = "cyromexPictureBox";
            this.cyromexPictureBox.TabStop = false;
            // 
            // lanteRoPictureBox
            // 
            resources.ApplyResources(this.lanteRoPictureBox, "lanteRoPictureBox");
            this.lanteRoPictureBox.Name = "lanteRoPictureBox";
            this.lanteRoPictureBox.TabStop = false;
            // 
            // pliPictureBox
            // 
            resources.ApplyResources(this.pliPictureBox, "pliPictureBox");
            this.pliPictureBox.Name = "pliPictureBox";
            this.pliPictureBox.TabStop = false;
            // 
            // gallarelPictureBox
            // 
            resources.ApplyResources(this.gallarelPictureBox, "gallarelPictureBox");
            this.gallarelPictureBox.Name = "gallarelPictureBox";
            this.gallarelPictureBox.TabStop = false;
            // 
            // licenseInfosGroupControl
            // 
            this.licenseInfosGroupControl.Controls.Add(this.subInfoLabel);
            this.licenseInfosGroupControl.Controls.Add(this.licInfoLabelControl);
            this.licenseInfosGroupControl.Controls.Add(this.purcaseIdLabelControl);
            this.licenseInfosGroupControl.Controls.Add(this.licVersionLabelControl);
            this.licenseInfosGroupControl.Controls.Add(this.regNameLabelControl);
            resources.ApplyResources(this.licenseInfosGroupControl, "licenseInfosGroupControl");
            this.licenseInfosGroupControl.Name = "licenseInfosGroupControl";
            // 
            // subInfoLabel
            // 
            resources.ApplyResources(this.subInfoLabel, "subInfoLabel");
            this.subInfoLabel.Name = "subInfoLabel";
            // 
            // licInfoLabelControl
            // 
            resources.ApplyResources(this.licInfoLabelControl, "licInfoLabelControl");
            this.licInfoLabelControl.Name = "licInfoLabelControl";
            // 
            // purcaseIdLabelControl
            // 
            resources.ApplyResources(this.purcaseIdLabelControl, "purcaseIdLabelControl");
            this.purcaseIdLabelControl.Name = "purcaseIdLabelControl";
            // 
            // licVersionLabelControl
            // 
            resources.ApplyResources(this.licVersionLabelControl, "licVersionLabelControl");
            this.licVersionLabelControl.Name = "licVersionLabelControl";
            // 
            // regNameLabelControl
            // 
            resources.ApplyResources(this.regNameLabelControl, "regNameLabelControl");
            this.regNameLabelControl.Name = "regNameLabelControl";
            // 
            // hyperLinkEdit1
            // 
            resources.ApplyResources(this.hyperLinkEdit1, "hyperLinkEdit1");
            this.hyperLinkEdit1.Name = "hyperLinkEdit1";
            this.hyperLinkEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
            // 
            // starkePictureBox
            // 
            resources.ApplyResources(this.starkePictureBox, "starkePictureBox");
            this.starkePictureBox.Name = "starkePictureBox";
            this.starkePictureBox.TabStop = false;
            // 
            // LicInfoForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hyperLinkEdit1);
            this.Controls.Add(this.licenseInfosGroupControl);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.productLabelControl);
            this.Controls.Add(this.copyrightLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicInfoForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.telteZaLogoPictureBox)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sollazoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obtanorPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evrilixPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zallaFenPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jalnorelPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cyromexPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lanteRoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pliPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gallarelPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenseInfosGroupControl)).EndInit();
            this.licenseInfosGroupControl.ResumeLayout(false);
            this.licenseInfosGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.starkePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
