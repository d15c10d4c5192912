/*
 * A dialog for entering a category's name, colour and keyboard shortcut, returned to the caller as
 * a new Category once OK is clicked. The add constructor starts each combo box on its first item.
 * The edit constructor selects items by index from an existing category. The name handler disables
 * OK whenever the name is empty. Cancel closes through its DialogResult, so Category stays null
 * unless OK was clicked.
 */
using OutlookSyncDb.Ews;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OutlookSyncDb.CategoriesSync
{
    public class AddOrEditCategoryForm : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private DevExpress.XtraEditors.TextEdit categoryNameTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ImageComboBoxEdit colorComboBox;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ImageComboBoxEdit shortCutComboBox;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private ImageList colorPicturesImageList;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox colorImageComboBox;

        /// <summary>
        /// Set only by okButton_Click; callers read it after the dialog returns OK.
        /// </summary>
        public Category Category { get; private set; }

        public AddOrEditCategoryForm()
        {
            this.InitializeComponent();
            this.shortCutComboBox.Properties.Items.AddEnum(typeof(CategoryKeyboardShortcut));
            this.colorComboBox.SelectedIndex = 0;
            this.shortCutComboBox.SelectedIndex = 0;
        }

        public AddOrEditCategoryForm(Category category)
        {
            this.InitializeComponent();
            this.shortCutComboBox.Properties.Items.AddEnum(typeof(CategoryKeyboardShortcut));
            this.Text = OutlookSyncDb.Properties.Resources.EditCategoryFormText;
            // Selects by position, so ColorNumber must match an item's index in the colour list.
            this.colorComboBox.SelectedIndex = category.ColorNumber;
            // AddEnum lists members in enum order, so this cast is a valid index only when the
            // enum values run 0, 1, 2… in that order.
            this.shortCutComboBox.SelectedIndex = (int)category.KeyboardShortcut;
            this.categoryNameTextEdit.Text = category.Name;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The selected item's text must be an enum member name, or Enum.Parse throws.
            CategoryKeyboardShortcut keyboardShortcut = (CategoryKeyboardShortcut)Enum.Parse(typeof(CategoryKeyboardShortcut), this.shortCutComboBox.SelectedItem.ToString());
            // The colour is read back from the item's value rather than its index, so it matches
            // the edit constructor's selection only when each item's value equals its position.
            this.Category = new Category()
            {
                Name = this.categoryNameTextEdit.Text,
                ColorNumber = (int)this.colorComboBox.EditValue,
                KeyboardShortcut = keyboardShortcut
            };
            base.DialogResult = DialogResult.OK;
        }

        private void categoryNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Runs on every name edit, so clearing the text disables OK at once.
            if (string.IsNullOrEmpty(this.categoryNameTextEdit.Text))
            {
                this.okButton.Enabled = false;
                return;
            }
            this.okButton.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AddOrEditCategoryForm));
            this.categoryNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.colorComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.colorPicturesImageList = new ImageList(this.components);
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.shortCutComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.colorImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.categoryNameTextEdit.Properties.BeginInit();
            this.colorComboBox.Properties.BeginInit();
            this.shortCutComboBox.Properties.BeginInit();
            this.colorImageComboBox.BeginInit();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.categoryNameTextEdit, "categoryNameTextEdit");
            this.categoryNameTextEdit.Name = "categoryNameTextEdit";
            this.categoryNameTextEdit.EditValueChanged += new EventHandler(this.categoryNameTextEdit_EditValueChanged);
            componentResourceManager.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            componentResourceManager.ApplyResources(this.colorComboBox, "colorComboBox");
            this.colorComboBox.Name = "colorComboBox";
            this.colorComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.colorComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)componentResourceManager.GetObject("colorComboBox.Properties.Buttons")) });
            this.colorComboBox.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items"), componentResourceManager.GetObject("colorComboBox.Properties.Items1"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items2")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items3"), componentResourceManager.GetObject("colorComboBox.Properties.Items4"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items5")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items6"), componentResourceManager.GetObject("colorComboBox.Properties.Items7"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items8")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items9"), componentResourceManager.GetObject("colorComboBox.Properties.Items10"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items11")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items12"), componentResourceManager.GetObject("colorComboBox.Properties.Items13"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items14")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items15"), componentResourceManager.GetObject("colorComboBox.Properties.Items16"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items17")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items18"), componentResourceManager.GetObject("colorComboBox.Properties.Items19"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items20")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items21"), componentResourceManager.GetObject("colorComboBox.Properties.Items22"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items23")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items24"), componentResourceManager.GetObject("colorComboBox.Properties.Items25"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items26")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items27"), componentResourceManager.GetObject("colorComboBox.Properties.Items28"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items29")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items30"), componentResourceManager.GetObject("colorComboBox.Properties.Items31"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items32")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items33"), componentResourceManager.GetObject("colorComboBox.Properties.Items34"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items35")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items36"), componentResourceManager.GetObject("colorComboBox.Properties.Items37"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items38")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items39"), componentResourceManager.GetObject("colorComboBox.Properties.Items40"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items41")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items42"), componentResourceManager.GetObject("colorComboBox.Properties.Items43"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items44")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items45"), componentResourceManager.GetObject("colorComboBox.Properties.Items46"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items47")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items48"), componentResourceManager.GetObject("colorComboBox.Properties.Items49"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items50")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items51"), componentResourceManager.GetObject("colorComboBox.Properties.Items52"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items53")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items54"), componentResourceManager.GetObject("colorComboBox.Properties.Items55"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items56")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items57"), componentResourceManager.GetObject("colorComboBox.Properties.Items58"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items59")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items60"), componentResourceManager.GetObject("colorComboBox.Properties.Items61"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items62")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items63"), componentResourceManager.GetObject("colorComboBox.Properties.Items64"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items65")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items66"), componentResourceManager.GetObject("colorComboBox.Properties.Items67"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items68")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items69"), componentResourceManager.GetObject("colorComboBox.Properties.Items70"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items71")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items72"), componentResourceManager.GetObject("colorComboBox.Properties.Items73"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items74")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorComboBox.Properties.Items75"), componentResourceManager.GetObject("colorComboBox.Properties.Items76"), (int)componentResourceManager.GetObject("colorComboBox.Properties.Items77")) });
            this.colorComboBox.Properties.LargeImages = this.colorPicturesImageList;
            this.colorComboBox.Properties.SmallImages = this.colorPicturesImageList;
            this.colorPicturesImageList.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("colorPicturesImageList.ImageStream");
            this.colorPicturesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.colorPicturesImageList.Images.SetKeyName(0, "Black.png");
            this.colorPicturesImageList.Images.SetKeyName(1, "Blue.png");
            this.colorPicturesImageList.Images.SetKeyName(2, "Gray.png");
            this.colorPicturesImageList.Images.SetKeyName(3, "Green.png");
            this.colorPicturesImageList.Images.SetKeyName(4, "LightBlue.png");
            this.colorPicturesImageList.Images.SetKeyName(5, "LightGreen.png");
            this.colorPicturesImageList.Images.SetKeyName(6, "LightGrey.png");
            this.colorPicturesImageList.Images.SetKeyName(7, "LightMaroon.png");
            this.colorPicturesImageList.Images.SetKeyName(8, "LightOlive.png");
            this.colorPicturesImageList.Images.SetKeyName(9, "LightOrange.png");
            this.colorPicturesImageList.Images.SetKeyName(10, "LightPeach.png");
            this.colorPicturesImageList.Images.SetKeyName(11, "LightPurple.png");
            this.colorPicturesImageList.Images.SetKeyName(12, "LightRed.png");
            this.colorPicturesImageList.Images.SetKeyName(13, "LightSteel.png");
            this.colorPicturesImageList.Images.SetKeyName(14, "LightTeal.png");
            this.colorPicturesImageList.Images.SetKeyName(15, "LightYellow.png");
            this.colorPicturesImageList.Images.SetKeyName(16, "Maroon.png");
            this.colorPicturesImageList.Images.SetKeyName(17, "Olive.png");
            this.colorPicturesImageList.Images.SetKeyName(18, "Orange.png");
            this.colorPicturesImageList.Images.SetKeyName(19, "Peach.png");
            this.colorPicturesImageList.Images.SetKeyName(20, "Purple.png");
            this.colorPicturesImageList.Images.SetKeyName(21, "Red.png");
            this.colorPicturesImageList.Images.SetKeyName(22, "Steel.png");
            this.colorPicturesImageList.Images.SetKeyName(23, "Teal.png");
            this.colorPicturesImageList.Images.SetKeyName(24, "Yellow.png");
            this.colorPicturesImageList.Images.SetKeyName(25, "none.png");
            componentResourceManager.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            componentResourceManager.ApplyResources(this.shortCutComboBox, "shortCutComboBox");
            this.shortCutComboBox.Name = "shortCutComboBox";
            this.shortCutComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.shortCutComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)componentResourceManager.GetObject("shortCutComboBox.Properties.Buttons")) });
            componentResourceManager.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            componentResourceManager.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            componentResourceManager.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            componentResourceManager.ApplyResources(this.colorImageComboBox, "colorImageComboBox");
            this.colorImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)componentResourceManager.GetObject("colorImageComboBox.Buttons")) });
            this.colorImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items"), componentResourceManager.GetObject("colorImageComboBox.Items1"), (int)componentResourceManager.GetObject("colorImageComboBox.Items2")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items3"), componentResourceManager.GetObject("colorImageComboBox.Items4"), (int)componentResourceManager.GetObject("colorImageComboBox.Items5")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items6"), componentResourceManager.GetObject("colorImageComboBox.Items7"), (int)componentResourceManager.GetObject("colorImageComboBox.Items8")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items9"), componentResourceManager.GetObject("colorImageComboBox.Items10"), (int)componentResourceManager.GetObject("colorImageComboBox.Items11")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items12"), componentResourceManager.GetObject("colorImageComboBox.Items13"), (int)componentResourceManager.GetObject("colorImageComboBox.Items14")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items15"), componentResourceManager.GetObject("colorImageComboBox.Items16"), (int)componentResourceManager.GetObject("colorImageComboBox.Items17")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items18"), componentResourceManager.GetObject("colorImageComboBox.Items19"), (int)componentResourceManager.GetObject("colorImageComboBox.Items20")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items21"), componentResourceManager.GetObject("colorImageComboBox.Items22"), (int)componentResourceManager.GetObject("colorImageComboBox.Items23")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items24"), componentResourceManager.GetObject("colorImageComboBox.Items25"), (int)componentResourceManager.GetObject("colorImageComboBox.Items26")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items27"), componentResourceManager.GetObject("colorImageComboBox.Items28"), (int)componentResourceManager.GetObject("colorImageComboBox.Items29")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items30"), componentResourceManager.GetObject("colorImageComboBox.Items31"), (int)componentResourceManager.GetObject("colorImageComboBox.Items32")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items33"), componentResourceManager.GetObject("colorImageComboBox.Items34"), (int)componentResourceManager.GetObject("colorImageComboBox.Items35")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items36"), componentResourceManager.GetObject("colorImageComboBox.Items37"), (int)componentResourceManager.GetObject("colorImageComboBox.Items38")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items39"), componentResourceManager.GetObject("colorImageComboBox.Items40"), (int)componentResourceManager.GetObject("colorImageComboBox.Items41")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items42"), componentResourceManager.GetObject("colorImageComboBox.Items43"), (int)componentResourceManager.GetObject("colorImageComboBox.Items44")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items45"), componentResourceManager.GetObject("colorImageComboBox.Items46"), (int)componentResourceManager.GetObject("colorImageComboBox.Items47")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items48"), componentResourceManager.GetObject("colorImageComboBox.Items49"), (int)componentResourceManager.GetObject("colorImageComboBox.Items50")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items51"), componentResourceManager.GetObject("colorImageComboBox.Items52"), (int)componentResourceManager.GetObject("colorImageComboBox.Items53")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items54"), componentResourceManager.GetObject("colorImageComboBox.Items55"), (int)componentResourceManager.GetObject("colorImageComboBox.Items56")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items57"), componentResourceManager.GetObject("colorImageComboBox.Items58"), (int)componentResourceManager.GetObject("colorImageComboBox.Items59")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items60"), componentResourceManager.GetObject("colorImageComboBox.Items61"), (int)componentResourceManager.GetObject("colorImageComboBox.Items62")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items63"), componentResourceManager.GetObject("colorImageComboBox.Items64"), (int)componentResourceManager.GetObject("colorImageComboBox.Items65")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items66"), componentResourceManager.GetObject("colorImageComboBox.Items67"), (int)componentResourceManager.GetObject("colorImageComboBox.Items68")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items69"), componentResourceManager.GetObject("colorImageComboBox.Items70"), (int)componentResourceManager.GetObject("colorImageComboBox.Items71")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items72"), componentResourceManager.GetObject("colorImageComboBox.Items73"), (int)componentResourceManager.GetObject("colorImageComboBox.Items74")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(componentResourceManager.GetString("colorImageComboBox.Items75"), componentResourceManager.GetObject("colorImageComboBox.Items76"), (int)componentResourceManager.GetObject("colorImageComboBox.Items77")) });
            this.colorImageComboBox.LargeImages = this.colorPicturesImageList;
            this.colorImageComboBox.Name = "colorImageComboBox";
            this.colorImageComboBox.SmallImages = this.colorPicturesImageList;
            base.AcceptButton = this.okButton;
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.cancelButton;
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.labelControl3);
            base.Controls.Add(this.shortCutComboBox);
            base.Controls.Add(this.labelControl2);
            base.Controls.Add(this.colorComboBox);
            base.Controls.Add(this.labelControl1);
            base.Controls.Add(this.categoryNameTextEdit);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AddCategoryForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            this.categoryNameTextEdit.Properties.EndInit();
            this.colorComboBox.Properties.EndInit();
            this.shortCutComboBox.Properties.EndInit();
            this.colorImageComboBox.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
