/*
 * Describes the Evernote provider and builds EvernoteClient instances; it keeps the base
 * DisplayName, so the name shown is just "Evernote".
 */
using System;
using System.Windows.Media.Imaging;
using StickyNotes.Core.Clients;

namespace StickyNotes.Core.Evernote
{
	class EvernoteFactory : Factory
	{
		public const string ClientType = "Evernote";

		public override Client CreateClient()
		{
			return new EvernoteClient();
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
				// Each read loads a new image from the application resource.
				return new BitmapImage(new Uri("pack://application:,,,/Images/LogoEvernote.png"));
            }
		}

		public override Uri CreateAccountUri
		{
			get
			{
				return new Uri("https://www.evernote.com/Registration.action");
			}
		}
	}
}
