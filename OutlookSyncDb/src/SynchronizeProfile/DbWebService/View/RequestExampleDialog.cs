/*
 * Read-only dialog showing an example request: the URL, the header text, and the body after
 * DbWebServiceReaderHelper.FormatXml has formatted it.
 */
using OutlookSyncDb.DbWebService;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService.View
{
    public partial class RequestExampleDialog : DevExpress.XtraEditors.XtraForm
    {
        public RequestExampleDialog()
        {
            InitializeComponent();
        }

        public RequestExampleDialog(string url, string header, string body)
            : this()
        {
            urlTextEdit.Text = url;
            urlTextEdit.Reset();
            headerMemoEdit.Text = header;
            bodyMemoEdit.Text = DbWebServiceReaderHelper.FormatXml(body);
        }
    }
}
