// Stand-in for DevExpress.XtraSplashScreen (DevExpress WinForms): SplashScreen is a borderless Form; SplashScreenManager
// shows the given form type (or a plain "please wait" form) modeless over its parent on the calling thread and closes it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public enum ShowMode { Form, Image }

    public class SplashScreen : Form
    {
        private Image splashImage;

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }

        public bool AllowControlsInImageMode { get; set; }
        public ShowMode ShowMode { get; set; }

        public Image SplashImage
        {
            get => splashImage;
            set
            {
                splashImage = value;
                BackgroundImage = value;
                if (value != null && ShowMode == ShowMode.Image)
                    ClientSize = value.Size;
            }
        }

        /// <summary>Receives a command sent with SplashScreenManager.SendCommand.</summary>
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    public class SplashScreenManager : Component
    {
        private readonly Form parent;
        private readonly Type formType;
        private Form shown;

        /// <summary>
        /// useFadeIn and useFadeOut are ignored, so the form appears and closes at once, without
        /// the fade effects the library's manager can apply.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            parent = parentForm;
            formType = splashFormType;
        }

        /// <summary>
        /// throwExceptionIfAlreadyOpened is dropped, so ShowWaitForm called while a form is visible
        /// just returns, where the library can throw instead.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
            : this(parentForm, splashFormType, useFadeIn, useFadeOut) { }

        /// <summary>
        /// ClosingDelay is only stored; CloseWaitForm never reads it and closes the form at once.
        /// </summary>
        public int ClosingDelay { get; set; }
        public bool IsSplashFormVisible => shown != null && !shown.IsDisposed && shown.Visible;

        private Form CreateForm()
        {
            if (formType != null && typeof(Form).IsAssignableFrom(formType))
            {
                try { return (Form)Activator.CreateInstance(formType); }
                catch (Exception) { }
            }
            var form = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ControlBox = false,
                ShowInTaskbar = false,
                Size = new Size(260, 90),
                Text = string.Empty,
            };
            form.Controls.Add(new Label { Text = "Please wait…", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            form.Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 14 });
            return form;
        }

        public void ShowWaitForm()
        {
            if (IsSplashFormVisible)
                return;
            shown = CreateForm();
            shown.StartPosition = parent != null && parent.Visible ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            shown.TopMost = true;
            if (parent != null && parent.Visible)
            {
                shown.StartPosition = FormStartPosition.Manual;
                shown.Location = new Point(parent.Left + (parent.Width - shown.Width) / 2, parent.Top + (parent.Height - shown.Height) / 2);
                shown.Show(parent);
            }
            else
                shown.Show();
            shown.Refresh();
        }

        public void CloseWaitForm()
        {
            Form form = shown;
            shown = null;
            if (form == null || form.IsDisposed)
                return;
            form.Close();
            form.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                CloseWaitForm();
            base.Dispose(disposing);
        }
    }
}
