// Stand-in for the sign-in of Google's document library, written for this project: not the real
// library, only the members it calls. The authorization link is a local page that shows a code
// (see LocalService).
using System;
using StubServices;

namespace Google.Documents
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
			requestToken = LocalService.BeginSignIn(DocumentsService.Service, out page);
			return page;
		}

		/// <summary>
		/// The access token for the verification code of this sign-in, or null for a wrong code.
		/// </summary>
		public string GetAccessToken(string code)
		{
			return LocalService.EndSignIn(DocumentsService.Service, requestToken, code ?? "");
		}
	}
}
