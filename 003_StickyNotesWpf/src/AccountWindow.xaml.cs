/*
 * Dialog that takes a username and password, checks them with CredentialValidator, and only on
 * success saves them to Configuration and gives SyncManager a client built from them.
 */
using System;
using System.Windows;
using System.Windows.Navigation;

using StickyNotes.Core;

namespace StickyNotes.Wpf {
    using static StickyNotes.Core.Model;
    /// <summary>
    /// Interaction logic for AccountWindow.xaml
    /// </summary>
    public partial class AccountWindow : Window {
        public AccountWindow() {
            InitializeComponent();

        }

        private void buttonOK_Click(object sender, RoutedEventArgs e) {
            string user = this.textBox1.Text;
            string pass = this.passwordBox1.Password;
            CredentialValidator validator = new CredentialValidator(this, ClientManager.CreateClient(user, pass));
            // If validation fails, the dialog stays open and nothing is saved.
            if (!validator.Validate())
                return;

            Configuration.Username = user;
            Configuration.Password = pass;
            // A new client is built from the same credentials instead of reusing the validator's.
            SyncManager.Client = ClientManager.CreateClient(user, pass);

            this.DialogResult = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e) {
            this.DialogResult = false;
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e) {
            try {
                System.Diagnostics.Process.Start(e.Uri.AbsoluteUri);
            }
            catch {
            }
            // Marking the event handled stops the hyperlink's own navigation, and a failed launch
            // is silently ignored.
            e.Handled = true;
        }
    }
}
