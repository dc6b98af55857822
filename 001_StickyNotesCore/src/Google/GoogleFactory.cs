/*
 * Supplies Google's client, display name, logo and sign-up link; ClientType is what GoogleClient
 * stores as the configured service, which Model.Init reads back at start.
 */
using System;
using System.Windows.Media.Imaging;
using StickyNotes.Core.Clients;

namespace StickyNotes.Core.Google
{
	class GoogleFactory : Factory
	{
		public const string ClientType = "Google";

		public override Client CreateClient()
		{
			return new GoogleClient();
		}

		public override string ProviderName
		{
			get
			{
				// The shown name and the stored type are the same string.
				return ClientType;
			}
		}

		public override BitmapSource ProviderLogo
		{
			get
			{
				return new BitmapImage(new Uri("pack://application:,,,/Images/LogoGoogle.png"));
			}
		}

		public override Uri CreateAccountUri
		{
			get
			{
				return new Uri("https://accounts.google.com/SignUp");
			}
		}
	}
}
