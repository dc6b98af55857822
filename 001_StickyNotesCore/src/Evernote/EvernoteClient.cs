using System;
using StickyNotes.Core.Clients;
using StickyNotes.Core.Exceptions;
using StickyNotes.Core.Resources;
using Evernote;

namespace StickyNotes.Core.Evernote
{
	/// <summary>
	/// Evernote sync keeps each note as an Evernote note document (ENML) around the note's HTML.
	/// </summary>
	class EvernoteClient : FullSyncClient
	{
		const string configToken = "EvernoteToken";

		Authorization authorization;
		string accessToken;

		protected override string wrapContentPattern
		{
			get
			{
				return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<!DOCTYPE en-note SYSTEM \"http://xml.evernote.com/pub/enml2.dtd\">\n<en-note>{0}</en-note>";
			}
		}

		/// <summary>
		/// Each call starts a fresh sign-in, and Activate depends on the one started here.
		/// </summary>
		public override Uri GetActivationUri()
		{
			authorization = new Authorization();
			return authorization.GetAuthorizationUrl();
		}

		/// <summary>
		/// A wrong code throws and leaves the client as it was.
		/// </summary>
		public override void Activate(string verificationCode)
		{
			if(authorization == null)
			{
				throw new Exception("No activation URI");
			}
			var token = authorization.GetAccessToken(verificationCode);
			if(token == null)
			{
				throw new Exception("The verification code was not accepted.");
			}
			accessToken = token;
		}

		/// <summary>
		/// Only shows that a token is held, not that the service still accepts it.
		/// </summary>
		public override bool IsAuthenticated
		{
			get
			{
				return accessToken != null;
			}
		}

		public override void LoadConfiguration()
		{
			string tok = Configuration.Decrypt(RegistryAccess.TryGetValue<byte[]>(configToken, null));
			if(tok != null)
			{
				accessToken = tok;
			}
		}

		/// <summary>
		/// Saves nothing until activation succeeds; on success the active service is also switched
		/// to Evernote.
		/// </summary>
		public override void SaveConfiguration()
		{
			if(accessToken != null)
			{
				RegistryAccess.TrySetValue(configToken, Configuration.Encrypt(accessToken));
				Model.Configuration.ClientType = EvernoteFactory.ClientType;
			}
		}

		public override void ClearConfiguration()
		{
			RegistryAccess.TryDeleteValue(configToken);
		}

		/// <summary>
		/// Errors the service reports end the sync with the matching text from CoreResources.
		/// </summary>
		internal override void Sync(NoteCollection notes)
		{
			if(!this.IsAuthenticated)
			{
				throw new Exception("Not authenticated");
			}

			try
			{
				Sync(notes, new EvernoteAPI(new NoteStore(accessToken)),
					(note, api) => new EvernoteNote { Title = this.GenerateTitle(note.Text),
													Content = this.WrapContent(note.Text) });
			}
			catch(EDAMUserException ex)
			{
				throw new EvernoteException(CoreResources.EvernoteUserException, ex);
			}
			catch(EDAMSystemException ex)
			{
				throw new EvernoteException(CoreResources.EvernoteSystemException, ex);
			}
		}

		public override Factory GetFactory()
		{
			return new EvernoteFactory();
		}
	}
}
