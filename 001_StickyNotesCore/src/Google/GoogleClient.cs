using System;
using StickyNotes.Core.Clients;
using Google.Documents;

namespace StickyNotes.Core.Google
{
	/// <summary>
	/// Google sync keeps each note as a document whose body is the note's HTML.
	/// </summary>
	class GoogleClient : FullSyncClient
	{
		const string configToken = "GoogleToken";

		Authorization authorization;
		string accessToken;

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
		/// to Google.
		/// </summary>
		public override void SaveConfiguration()
		{
			if(accessToken != null)
			{
				RegistryAccess.TrySetValue(configToken, Configuration.Encrypt(accessToken));
				Model.Configuration.ClientType = GoogleFactory.ClientType;
			}
		}

		public override void ClearConfiguration()
		{
			RegistryAccess.TryDeleteValue(configToken);
		}

		internal override void Sync(NoteCollection notes)
		{
			if(!this.IsAuthenticated)
			{
				throw new Exception("Not authenticated");
			}

			Sync(notes, new GoogleAPI(new DocumentsService(accessToken)),
				(note, api) => new Note { Title = this.GenerateTitle(note.Text),
										Content = this.WrapContent(note.Text) });
		}

		public override Factory GetFactory()
		{
			return new GoogleFactory();
		}
	}
}
