/*
 * Turns a provider name into a Factory that can build a sync Client. It looks up a stored type
 * string case-insensitively, or lists every known provider for selection. The obsolete helpers
 * build a Client directly through the same factories.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using StickyNotes.Core.Clients;
using StickyNotes.Core.Evernote;
using StickyNotes.Core.Google;
using StickyNotes.Core.Dropbox;

namespace StickyNotes.Core
{
	public static class ClientManager
	{
		[Obsolete]
		public static Client CreateClient(string username, string password)
		{
			// Sign-in with a username and password is not offered; every call throws.
			throw new NotSupportedException();
		}

		[Obsolete]
		public static Client CreateEvernoteClient()
		{
			return new EvernoteFactory().CreateClient();
		}

		[Obsolete]
		public static Client CreateGoogleClient()
		{
			return new GoogleFactory().CreateClient();
		}

		[Obsolete]
		public static Client CreateDropboxClient()
		{
			return new DropboxFactory().CreateClient();
		}

		public static Factory[] CreateClientFactories()
		{
			// A new instance of each factory is made on every call, in the order Evernote, Google,
			// Dropbox.
			var clients = new List<Factory>() { new EvernoteFactory(), new GoogleFactory(), new DropboxFactory() };
			return clients.ToArray();
		}

		public static Factory CreateClientFactory(string clientType)
		{
			if(clientType == null)
			{
				throw new ArgumentNullException("clientType");
			}

			// Matching ignores case, so a stored "dropbox" still selects DropboxFactory; a name
			// that matches none of the three throws.
			if(clientType.Equals(EvernoteFactory.ClientType, StringComparison.OrdinalIgnoreCase))
			{
				return new EvernoteFactory();
			}

			if(clientType.Equals(GoogleFactory.ClientType, StringComparison.OrdinalIgnoreCase))
			{
				return new GoogleFactory();
			}

			if(clientType.Equals(DropboxFactory.ClientType, StringComparison.OrdinalIgnoreCase))
			{
				return new DropboxFactory();
			}

			throw new Exception(string.Format("Invalid client type: {0}", clientType));
		}
	}
}
