/*
 * Drives a dialog where the user picks an account type and activates a sync client for it. The
 * constructor fills Factories from ClientManager and selects the first one in the combo box; on
 * each selection change the chosen Factory is stored, a fresh Client is created, and the link,
 * code box and activate button are reset to disabled. The activation button fetches the Client's
 * URI and enables those later steps. Activating passes the typed code, saves the client's
 * configuration, installs it as SyncManager.Client and closes the dialog with a true result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using StickyNotes.Core;
using StickyNotes.Core.Exceptions;
using StickyNotes.Core.Clients;

namespace StickyNotes.Wpf
{
    using static StickyNotes.Core.Model;
    public partial class OAuthAccountWinwow : Window, INotifyPropertyChanged
    {
        #region Dependency Properties

        /// <summary>
        /// When Factory changes, the callback raises PropertyChanged for StringOAuthStep1, a plain
        /// computed property, so bindings reread the step text that embeds the provider name.
        /// </summary>
        public static readonly DependencyProperty FactoryProperty =
          DependencyProperty.Register("Factory", typeof(Factory), typeof(OAuthAccountWinwow), new PropertyMetadata(null, (s, e) =>
          {
              ((OAuthAccountWinwow)s).OnPropertyChanged("StringOAuthStep1");
          }));

        /// <summary>
        /// Client created from the selected factory; both activation handlers return at once while
        /// it is null.
        /// </summary>
        public static readonly DependencyProperty ClientProperty =
          DependencyProperty.Register("Client", typeof(Client), typeof(OAuthAccountWinwow), new PropertyMetadata(null));

        /// <summary>
        /// Filled once in the constructor; the setter is private.
        /// </summary>
        public static readonly DependencyProperty FactoriesProperty =
          DependencyProperty.Register("Factories", typeof(Factory[]), typeof(OAuthAccountWinwow), new PropertyMetadata(null));
        
        #endregion

        #region Properties
        public Factory Factory
        {
            get { return (Factory)GetValue(FactoryProperty); }
            set { SetValue(FactoryProperty, value); }
        }

        public Client Client
        {
            get { return (Client)GetValue(ClientProperty); }
            set { SetValue(ClientProperty, value); }
        }

        public Factory[] Factories
        {
            get { return (Factory[])GetValue(FactoriesProperty); }
            private set { SetValue(FactoriesProperty, value); }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Formats the OAuthStep1 resource with the current provider name; with no Factory the
        /// argument is null, which String.Format renders as an empty string.
        /// </summary>
        public string StringOAuthStep1
        {
            get
            {
                string provider = null;
                if(Factory != null)
                    provider = Factory.ProviderName;
                return String.Format(StickyNotes.Wpf.Resources.Strings.OAuthStep1, provider);
            }
        }
        #endregion

        public OAuthAccountWinwow()
        {
            // Pointing DataContext at the window itself lets bindings reach Factory, Factories and
            // StringOAuthStep1.
            DataContext = this;
            InitializeComponent();
            Factories = ClientManager.CreateClientFactories();
            // With an empty factory list nothing is selected, Client stays null, and both
            // activation buttons do nothing.
            if (Factories.Length > 0)
                accountTypeComboBox.SelectedItem = Factories[0];
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            // The info dialog appears on every load until DisplayOAuthInfo is cleared, which a
            // successful activation does.
            if (Configuration.DisplayOAuthInfo)
                DialogManager.ShowInfo(this, StickyNotes.Wpf.Resources.Strings.OAuthInfoText);
        }

        private void buttonActicationUri_Click(object sender, RoutedEventArgs e)
        {
            if (Client == null)
                return;
 
            try
            {
                // If GetActivationUri throws, the link, code box and activate button stay disabled
                // and only the error message is shown.
                var activationUri = Client.GetActivationUri();
                hyperlinkUri.NavigateUri = activationUri;
                hyperlinkUri.Inlines.Clear();
                hyperlinkUri.Inlines.Add(activationUri.ToString());
                hyperlinkUri.IsEnabled = true;
                textBoxVerification.IsEnabled = true;
                buttonActivate.IsEnabled = true;
            }
            catch (Exception ex)
            {
                DialogManager.ShowError(this, ex.Message);
            }
        }

        private void buttonActivate_Click(object sender, RoutedEventArgs e)
        {
            if (Client == null)
                return;
 
            var verificationCode = textBoxVerification.Text;

            // An empty code is rejected only when the client requires one; otherwise the empty
            // text goes to Activate.
            if(String.IsNullOrEmpty(verificationCode) && Client.RequiresVerificationCode)
            {
                DialogManager.ShowError(this, StickyNotes.Wpf.Resources.Strings.OAuthPleaseEnterVerificationCode);
                return;
            }
            try
            {
                // Activation and saving run before SyncManager.Client is replaced, so an exception
                // from either leaves the previous sync client in place and keeps the dialog open
                // with the message.
                Client.Activate(verificationCode);
                Client.SaveConfiguration();

                SyncManager.Client = Client;
                if (Configuration.DisplayOAuthInfo)
                    Configuration.DisplayOAuthInfo = false;

                // Setting DialogResult closes a dialog opened with ShowDialog and makes that call
                // return true.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                DialogManager.ShowError(this, ex.Message);
            }
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
          // The link's NavigateUri is null until an activation URI is fetched, so clicks before
          // that do nothing; failures to start the process are discarded.
          if (!(sender is System.Windows.Documents.Hyperlink)) return;
          if ((sender as System.Windows.Documents.Hyperlink).NavigateUri == null) return;
          try
          {
            System.Diagnostics.Process.Start((sender as System.Windows.Documents.Hyperlink).NavigateUri.ToString());
          }
          catch { }
        }

        private void accountTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The type test skips a null selection and any item that is not a Factory.
            if (accountTypeComboBox.SelectedItem is Factory)
            {
              Factory = (Factory)accountTypeComboBox.SelectedItem;
              // Each selection makes a new Client, so a URI fetched for the previous one no longer
              // applies; that is why the link and the later steps are reset to disabled and the
              // code box is emptied.
              Client = Factory.CreateClient();
              hyperlinkUri.NavigateUri = null;
              hyperlinkUri.Inlines.Clear();
              hyperlinkUri.Inlines.Add("https://");
              hyperlinkUri.IsEnabled = false;
              textBoxVerification.IsEnabled = false;
              buttonActivate.IsEnabled = false;
              textBoxVerification.Text = "";
              // Clients that need no verification code get the simpler step 3 text, and the code
              // label and box are collapsed.
              step3TextBlock.Text = Client.RequiresVerificationCode ? StickyNotes.Wpf.Resources.Strings.OAuthStep3 : StickyNotes.Wpf.Resources.Strings.OAuthStep3Simple;
              verificationTextBlock.Visibility = Client.RequiresVerificationCode ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
              textBoxVerification.Visibility = Client.RequiresVerificationCode ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }
    }
}
