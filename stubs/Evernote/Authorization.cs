// Stand-in for the Evernote SDK's sign-in, written for this project: not the real library, only
// the members it calls. The authorization link is a local page that shows a code (see
// LocalService).
using System;
using StubServices;

namespace Evernote
{
	public class Authorization
	{
		private string requestToken;

		/// <summary>
		/// Starts a sign-in: the link to the page where the user gets the verification code.
		/// </summary>
		public Uri GetAuthorizationUrl()
		{
			Uri page;
			requestToken = LocalService.BeginSignIn(NoteStore.Service, out page);
			return page;
		}

		/// <summary>
		/// The access token for the verification code of this sign-in, or null for a wrong code.
		/// </summary>
		public string GetAccessToken(string verifier)
		{
			return LocalService.EndSignIn(NoteStore.Service, requestToken, verifier ?? "");
		}
	}
}
