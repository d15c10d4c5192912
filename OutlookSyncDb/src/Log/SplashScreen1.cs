using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace OutlookSyncDb.Log
{
    /// <summary>
    /// The wait form of the item pair dialog's splash screen manager.
    /// </summary>
    public class SplashScreen1 : SplashScreen
    {
        public SplashScreen1()
        {
            var label = new LabelControl { Location = new Point(12, 12), Text = "Please wait..." };
            this.ClientSize = new Size(200, 40);
            this.Controls.Add(label);
            this.Text = "Please wait";
        }
    }
}
