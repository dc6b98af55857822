/*
 * Describes the Dropbox provider for selection and builds DropboxClient instances; ClientType is
 * the name ClientManager matches and DropboxClient.SaveConfiguration stores.
 */
using System;
using System.Windows.Media.Imaging;
using StickyNotes.Core.Clients;

namespace StickyNotes.Core.Dropbox
{
	class DropboxFactory : Factory
	{
		public const string ClientType = "Dropbox";

		public override Client CreateClient()
		{
			return new DropboxClient();
		}

		public override string ProviderName
		{
			get
			{
				return ClientType;
			}
		}

		public override BitmapSource ProviderLogo
		{
            get
            {
                // A new image is built from the application resource on every read.
                return new BitmapImage(new Uri("pack://application:,,,/Images/LogoDropbox.png"));
            }
		}

		public override string DisplayName
		{
			get
			{
				// Shows as "Dropbox (BETA)".
				return string.Format("{0} (BETA)", base.DisplayName);
			}
		}

		public override Uri CreateAccountUri
		{
			get
			{
				return new Uri("https://www.dropbox.com/");
			}
		}
	}
}
