// Stand-in code written for this project, shared by the stand-ins in stubs/ for DropNet, the
// Evernote SDK and Google's document library; it is no part of any of them. Each stand-in service
// keeps its accounts in folders on this machine, and its sign-in is a plain local page.
using System;
using System.IO;

namespace StubServices
{
	internal static class LocalService
	{
		/// <summary>
		/// The environment variable naming the folder that holds every stand-in service's data;
		/// unset, a folder in the user's local application data is used.
		/// </summary>
		public const string RootVariable = "STICKYNOTES_SERVICES";

		public static string ServiceFolder(string service)
		{
			var root = Environment.GetEnvironmentVariable(RootVariable);
			if(string.IsNullOrEmpty(root))
			{
				root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "StickyNotesServices");
			}
			return Path.Combine(root, service);
		}

		/// <summary>
		/// Starts a sign-in: a fresh request token, and a local page that shows the code to type
		/// back.
		/// </summary>
		public static string BeginSignIn(string service, out Uri page)
		{
			var requestToken = Guid.NewGuid().ToString("N");
			var code = (Guid.NewGuid().GetHashCode() & 0x7fffffff) % 1000000;
			var requests = Directory.CreateDirectory(Path.Combine(ServiceFolder(service), "requests")).FullName;
			File.WriteAllText(Path.Combine(requests, requestToken), code.ToString("D6"));

			var pagePath = Path.Combine(requests, requestToken + ".html");
			File.WriteAllText(pagePath, string.Format("<html><body><p>Sign-in to {0} granted.</p><p>Verification code: <b>{1:D6}</b></p></body></html>", service, code));
			page = new Uri(pagePath);
			return requestToken;
		}

		/// <summary>
		/// Ends a sign-in with the code from its page, or with no code where the service asks for
		/// none: gives a new access token to the account of this machine's user, or null.
		/// </summary>
		public static string EndSignIn(string service, string requestToken, string code)
		{
			var request = Path.Combine(ServiceFolder(service), "requests", requestToken ?? "");
			if(requestToken == null || !File.Exists(request) || (code != null && File.ReadAllText(request) != code.Trim()))
			{
				return null;
			}

			var accessToken = Guid.NewGuid().ToString("N");
			var tokens = Directory.CreateDirectory(Path.Combine(ServiceFolder(service), "tokens")).FullName;
			File.WriteAllText(Path.Combine(tokens, accessToken), Environment.UserName);
			return accessToken;
		}

		/// <summary>
		/// The folder of the account that an access token belongs to, or null for a token that the
		/// service doesn't know.
		/// </summary>
		public static string AccountFolder(string service, string accessToken)
		{
			var token = Path.Combine(ServiceFolder(service), "tokens", accessToken ?? "");
			if(accessToken == null || !File.Exists(token))
			{
				return null;
			}
			return Directory.CreateDirectory(Path.Combine(ServiceFolder(service), "accounts", File.ReadAllText(token))).FullName;
		}
	}
}
