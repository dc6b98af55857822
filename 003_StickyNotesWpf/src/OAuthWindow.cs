/*
 * Two dialogs, one for Dropbox and one for Google, run the same activation flow around a client
 * held in a private field. The activation button creates a fresh client from ClientManager, shows
 * and links its activation URI, and enables the code box and activate button. Activating passes
 * the typed code, saves the client's configuration, installs it as SyncManager.Client and closes
 * with a true result. The Google dialog refuses an empty code, while the Dropbox one passes the
 * text as it is.
 */
using System;
using System.Windows;
using StickyNotes.Core.Clients;
using StickyNotes.Core;

namespace StickyNotes.Wpf
{
  using static StickyNotes.Core.Model;
  public partial class OAuthWinwowDropBox : Window
  {
    /// <summary>
    /// Assigned on each activation button press, even when fetching the URI then fails; activating
    /// returns early while it is still null.
    /// </summary>
    Client client;

    public OAuthWinwowDropBox()
    {
      InitializeComponent();
    }

    private void Window_Loaded_1(object sender, RoutedEventArgs e)
    {
      // Shown on each load until a successful activation clears DisplayOAuthInfo.
      if (Configuration.DisplayOAuthInfo)
        DialogManager.ShowInfo(this, StickyNotes.Wpf.Resources.Strings.OAuthInfoText);
    }

    private void buttonActicationUri_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        // A new client is created on every press, so activation always uses the client from the
        // most recent press.
        client = ClientManager.CreateDropboxClient();
        var activationUri = client.GetActivationUri();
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
      if (client == null)
        return;

      var verificationCode = textBoxVerification.Text;

      try
      {
        // Activate and SaveConfiguration run before SyncManager.Client is replaced, so an
        // exception from either keeps the old sync client and leaves the dialog open with the
        // message.
        client.Activate(verificationCode);
        client.SaveConfiguration();

        SyncManager.Client = client;
        if (Configuration.DisplayOAuthInfo)
          Configuration.DisplayOAuthInfo = false;

        // Closes the dialog with a true result for the caller of ShowDialog.
        DialogResult = true;
      }
      catch (Exception ex)
      {
        DialogManager.ShowError(this, ex.Message);
      }
    }

    private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
    {
      if (!(sender is System.Windows.Documents.Hyperlink)) return;
      // Does nothing until an activation URI has been put on the link; failures to start the
      // process are discarded.
      if ((sender as System.Windows.Documents.Hyperlink).NavigateUri == null) return;
      try
      {
        System.Diagnostics.Process.Start((sender as System.Windows.Documents.Hyperlink).NavigateUri.ToString());
      }
      catch { }
    }
  }

  public partial class OAuthWinwowGoogle : Window
  {
    /// <summary>
    /// Same role as the Dropbox dialog's field: replaced on each activation button press and
    /// checked for null before activating.
    /// </summary>
    Client client;

    public OAuthWinwowGoogle()
    {
      InitializeComponent();
    }

    private void Window_Loaded_1(object sender, RoutedEventArgs e)
    {
      if (Configuration.DisplayOAuthInfo)
        DialogManager.ShowInfo(this, StickyNotes.Wpf.Resources.Strings.OAuthInfoText);
    }

    private void buttonActicationUri_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        client = ClientManager.CreateGoogleClient();
        var activationUri = client.GetActivationUri();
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
      if (client == null)
        return;

      var verificationCode = textBoxVerification.Text;
      // Here an empty code is rejected before Activate is called, with an error message and the
      // dialog left open.
      if(String.IsNullOrEmpty(verificationCode))
      {
          DialogManager.ShowError(this, StickyNotes.Wpf.Resources.Strings.OAuthPleaseEnterVerificationCode);
          return;
      }

      try
      {
        client.Activate(verificationCode);
        client.SaveConfiguration();

        // Installed only after activation and saving both succeed.
        SyncManager.Client = client;
        if (Configuration.DisplayOAuthInfo)
          Configuration.DisplayOAuthInfo = false;

        DialogResult = true;
      }
      catch (Exception ex)
      {
        DialogManager.ShowError(this, ex.Message);
      }
    }

    private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
    {
      if (!(sender is System.Windows.Documents.Hyperlink)) return;
      if ((sender as System.Windows.Documents.Hyperlink).NavigateUri == null) return;
      try
      {
        System.Diagnostics.Process.Start((sender as System.Windows.Documents.Hyperlink).NavigateUri.ToString());
      }
      catch { }
    }
  }
}
