// Stand-in for the DropNet library, written for this project: only the members it calls. Each
// account's app folder is a real folder on this machine (see LocalService), with one file per note;
// the sign-in is a plain local page.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DropNet.Exceptions;
using DropNet.Models;
using StubServices;

namespace DropNet
{
	public class DropNetClient
	{
		private const string service = "Dropbox";

		private UserLogin userLogin;
		private string requestToken;
		private System.Uri authorizePage;

		public bool UseSandbox { get; set; }

		public DropNetClient(string apiKey, string appSecret)
		{
		}

		public DropNetClient(string apiKey, string appSecret, string userToken, string userSecret)
		{
			userLogin = new UserLogin { Token = userToken, Secret = userSecret };
		}

		public UserLogin GetToken()
		{
			requestToken = LocalService.BeginSignIn(service, out authorizePage);
			return new UserLogin { Token = requestToken };
		}

		public string BuildAuthorizeUrl()
		{
			return authorizePage.AbsoluteUri;
		}

		public UserLogin GetAccessToken()
		{
			var accessToken = LocalService.EndSignIn(service, requestToken, null);
			if(accessToken == null)
			{
				throw new DropboxException("The request token is not authorized.");
			}
			userLogin = new UserLogin { Token = accessToken, Secret = System.Guid.NewGuid().ToString("N") };
			return userLogin;
		}

		public MetaData GetMetaData(string path)
		{
			var folder = Find(path);
			return new MetaData
			{
				Name = Path.GetFileName(folder),
				Contents = Directory.GetFileSystemEntries(folder).Select(item => new MetaData { Name = System.Uri.UnescapeDataString(Path.GetFileName(item)) }).ToList()
			};
		}

		public byte[] GetFile(string path)
		{
			return File.ReadAllBytes(Find(path));
		}

		public MetaData UploadFile(string path, string filename, byte[] fileData)
		{
			File.WriteAllBytes(Path.Combine(Find(path), Escape(filename)), fileData);
			return new MetaData { Name = filename };
		}

		public void Delete(string path)
		{
			File.Delete(Find(path));
		}

		/// <summary>
		/// Paths are taken inside the account's app folder; a name is a note's title.
		/// </summary>
		private string Find(string path)
		{
			var folder = LocalService.AccountFolder(service, userLogin == null ? null : userLogin.Token);
			if(folder == null)
			{
				throw new DropboxException("Unauthorized: the access token is not known.");
			}
			return Path.Combine(folder, Escape(path.TrimStart('/')));
		}

		/// <summary>
		/// Characters that a file name can't hold, and '%', are kept as %XX; listing gives the
		/// names back unchanged.
		/// </summary>
		private static string Escape(string name)
		{
			return Regex.Replace(name, "[\\x00-\\x1f%\\\\/:*?\"<>|]", match => string.Format("%{0:X2}", (int)match.Value[0]));
		}
	}
}
