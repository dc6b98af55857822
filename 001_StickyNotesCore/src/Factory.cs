/*
 * Base for provider descriptions that can be listed for selection and that build a matching
 * Client; DisplayName defaults to ProviderName unless overridden.
 */
using System;
using System.Windows.Media.Imaging;

using StickyNotes.Core.Clients;
using StickyNotes.Core.Evernote;
using StickyNotes.Core.Google;
using StickyNotes.Core.Dropbox;

namespace StickyNotes.Core
{
	public abstract class Factory
	{
		public abstract Client CreateClient();

		public abstract string ProviderName { get; }
		public abstract BitmapSource ProviderLogo { get; }

		public virtual string DisplayName
		{
			get
			{
				return ProviderName;
			}
		}

		public abstract Uri CreateAccountUri { get; }
	}
}
