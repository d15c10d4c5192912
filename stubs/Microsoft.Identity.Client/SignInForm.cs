// Stand-in for Microsoft's sign-in page that MSAL (Microsoft.Identity.Client) opens for an interactive sign-in: a
// small window that asks for the account name (the login hint filled in); OK signs that account in, Cancel cancels.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Identity.Client
{
    /// <summary>
    /// Unlike Microsoft's sign-in page, which asks for a password and checks it, this window asks
    /// only for an account name, and OK stays disabled while that name is blank.
    /// </summary>
    internal sealed class SignInForm : Form
    {
        private readonly TextBox usernameTextBox;

        internal SignInForm(string loginHint, IEnumerable<string> scopes)
        {
            Text = "Sign in";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(360, 130);

            var scopesLabel = new Label { Location = new Point(12, 12), Size = new Size(336, 20), Text = "Access to: " + string.Join(", ", scopes) };
            var usernameLabel = new Label { Location = new Point(12, 40), Size = new Size(336, 20), Text = "Account name (e-mail address):" };
            usernameTextBox = new TextBox { Name = "usernameTextBox", Location = new Point(12, 62), Size = new Size(336, 20), Text = loginHint ?? string.Empty };
            var okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 95), Size = new Size(75, 23) };
            var cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 95), Size = new Size(75, 23) };
            okButton.Enabled = usernameTextBox.Text.Trim().Length > 0;
            usernameTextBox.TextChanged += (sender, e) => okButton.Enabled = usernameTextBox.Text.Trim().Length > 0;

            Controls.AddRange(new Control[] { scopesLabel, usernameLabel, usernameTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        internal string Username => usernameTextBox.Text;
    }
}
