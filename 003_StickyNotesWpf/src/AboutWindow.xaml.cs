/*
 * Code-behind for the about dialog: OK closes the window, the hyperlink opens its address through
 * the shell, and the update button passes this window to UpdateManager.Check.
 */
using System;
using System.Windows;

namespace StickyNotes.Wpf
{
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
          try
          {
            System.Diagnostics.Process.Start(e.Uri.AbsoluteUri);
          }
          catch { }
          // Marking the event handled ends navigation handling here whether or not starting the
          // process failed.
          e.Handled = true;
        }

        private void buttonCheckUpdates_Click(object sender, RoutedEventArgs e)
        {
            UpdateManager.Check(this, true);
        }
    }
}
