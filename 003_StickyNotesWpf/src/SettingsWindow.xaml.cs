using System.Linq;
using System.Windows;
using System.Windows.Media;
using StickyNotes.Wpf.Resources;
using static StickyNotes.Core.Model;

namespace StickyNotes.Wpf
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml. Every setting is bound to Model.Configuration
    /// and is stored as soon as it changes.
    /// </summary>
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();

            // The lists are filled before the DataContext is set, so the bindings find the stored
            // values among their items. FontFamily compares by name, so families built from the
            // system's names match the one the configuration built from the stored name.
            this.comboBoxFontFamily.ItemsSource = Fonts.SystemFontFamilies.Select(item => new FontFamily(item.Source)).OrderBy(item => item.Source).ToArray();
            // One entry per screen; the index is the stored ScreenNumber
            this.comboBoxScreen.ItemsSource = System.Windows.Forms.Screen.AllScreens.Select((item, i) => string.Format(Strings.SettingsScreenItem, i + 1)).ToArray();

            this.DataContext = Configuration;
        }

        private void buttonSyncNow_Click(object sender, RoutedEventArgs e)
        {
            SyncManager.Sync();
        }

        private void buttonChangeAccount_Click(object sender, RoutedEventArgs e)
        {
            // The account window saves the client and hands it to the sync manager itself
            new OAuthAccountWinwow { Owner = this }.ShowDialog();
        }

        private void buttonRemoveAccount_Click(object sender, RoutedEventArgs e)
        {
            if (!DialogManager.ShowRemoveAccountConfirmation(this))
            {
                return;
            }

            if (SyncManager.Client != null)
            {
                SyncManager.Client.ClearConfiguration();
            }

            // Dropping the client also clears the notes on this computer
            SyncManager.Client = null;
            Configuration.ClientType = null;
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
