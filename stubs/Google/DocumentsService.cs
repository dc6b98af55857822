// Stand-in for Google's document library and service, written for this project: not the real
// library, only the members it calls. Each account is a real folder on this machine (see
// LocalService) with one HTML file per document, "<id>.html": the title is its <title> and the
// content is what its <body> holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using StubServices;

namespace Google.Documents
{
	/// <summary>
	/// One account's documents, reached with its access token.
	/// </summary>
	public class DocumentsService
	{
		internal const string Service = "Google";
		private const string documentPattern = "<html>\n<head><title>{0}</title></head>\n<body>{1}</body>\n</html>\n";

		private readonly string accessToken;

		public DocumentsService(string accessToken)
		{
			this.accessToken = accessToken;
		}

		/// <summary>
		/// The account's documents, without their content.
		/// </summary>
		public List<Document> ListDocuments()
		{
			return Directory.GetFiles(AccountFolder(), "*.html")
				.Select(file => new Document { Id = Path.GetFileNameWithoutExtension(file), Title = Read(file).Title })
				.ToList();
		}

		public string Download(string id)
		{
			return Read(Find(id)).Content;
		}

		/// <summary>
		/// Gives the document with its new id.
		/// </summary>
		public Document Upload(Document document)
		{
			var created = new Document { Id = Guid.NewGuid().ToString("N"), Title = document.Title, Content = document.Content };
			Write(Path.Combine(AccountFolder(), created.Id + ".html"), created);
			return created;
		}

		public Document Update(Document document)
		{
			Write(Find(document.Id), document);
			return document;
		}

		public void Delete(string id)
		{
			File.Delete(Find(id));
		}

		private string AccountFolder()
		{
			var folder = LocalService.AccountFolder(Service, accessToken);
			if(folder == null)
			{
				throw new GoogleApiException("Invalid credentials: the access token is not known.");
			}
			return folder;
		}

		private string Find(string id)
		{
			var file = Path.Combine(AccountFolder(), id + ".html");
			if(!File.Exists(file))
			{
				throw new GoogleApiException("The document is not known.");
			}
			return file;
		}

		/// <summary>
		/// A file with no body is taken as all content.
		/// </summary>
		private static Document Read(string file)
		{
			var html = File.ReadAllText(file);
			var title = Regex.Match(html, "<title>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			var body = Regex.Match(html, "<body[^>]*>(.*)</body>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			return new Document
			{
				Title = WebUtility.HtmlDecode(title.Groups[1].Value),
				Content = body.Success ? body.Groups[1].Value : html
			};
		}

		private static void Write(string file, Document document)
		{
			File.WriteAllText(file, string.Format(documentPattern, WebUtility.HtmlEncode(document.Title), document.Content));
		}
	}
}
