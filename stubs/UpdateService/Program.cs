// Stand-in for the program's update server, written for this project: not the real service. It
// answers the SOAP 1.1 call IsUpdateAvailableUrl that UpdateServiceReference sends (namespace
// http://tempuri.org/) at http://localhost:8090/UpdateService.asmx, comparing the client's version
// with the latest version it is given, and serves the download that its answer links to.
//
// Usage: UpdateService.exe <latest version> <download file> [change ...]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace UpdateService
{
	internal static class Program
	{
		private const string Prefix = "http://localhost:8090/";
		private const string DownloadPath = "/download/";

		private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
		private static readonly XNamespace tempuri = "http://tempuri.org/";

		private static Version latestVersion;
		private static string downloadFile;
		private static string[] changes;

		private static int Main(string[] args)
		{
			if (args.Length < 2 || !Version.TryParse(args[0], out latestVersion) || !File.Exists(args[1]))
			{
				Console.Error.WriteLine("Usage: UpdateService.exe <latest version> <download file> [change ...]");
				return 1;
			}

			downloadFile = Path.GetFullPath(args[1]);
			changes = args.Skip(2).ToArray();

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(Prefix);
			listener.Start();
			Console.WriteLine("Update service at {0}UpdateService.asmx, latest version {1}, download {2}", Prefix, latestVersion, downloadFile);

			while (true)
			{
				HttpListenerContext context = listener.GetContext();

				try
				{
					if (context.Request.HttpMethod == "POST")
					{
						Answer(context);
					}
					else if (Uri.UnescapeDataString(context.Request.Url.AbsolutePath) == DownloadPath + Path.GetFileName(downloadFile))
					{
						Download(context);
					}
					else
					{
						context.Response.StatusCode = 404;
					}
				}
				catch (Exception exc)
				{
					Console.Error.WriteLine(exc.Message);
					context.Response.StatusCode = 500;
				}

				context.Response.Close();
			}
		}

		private static void Answer(HttpListenerContext context)
		{
			XElement request = XDocument.Load(context.Request.InputStream).Root.Element(soap + "Body").Elements().FirstOrDefault(element => element.Name.LocalName == "IsUpdateAvailableUrl");
			XElement response;

			if (request == null)
			{
				response = new XElement(soap + "Fault",
					new XElement("faultcode", "soap:Client"),
					new XElement("faultstring", "Only IsUpdateAvailableUrl is served here."));
				context.Response.StatusCode = 500;
			}
			else
			{
				string currentVersion = (string)request.Element(tempuri + "currentVersion");
				bool updateAvailable = Version.Parse(currentVersion) < latestVersion;
				Console.WriteLine("{0}: version {1} on {2} ({3}): update {4}", DateTime.Now, currentVersion, (string)request.Element(tempuri + "osVersion"), (string)request.Element(tempuri + "culture"), updateAvailable);

				// WCF on .NET sends the call's element in http://tempuri.org/, Mono's WCF leaves it
				// unqualified; each reads the answer's element as it wrote the call's
				response = new XElement(request.Name.Namespace + "IsUpdateAvailableUrlResponse",
					new XElement(tempuri + "IsUpdateAvailableUrlResult", updateAvailable ? "true" : "false"));

				if (updateAvailable)
				{
					Uri updateUrl = new Uri(context.Request.Url, DownloadPath + Uri.EscapeDataString(Path.GetFileName(downloadFile)));
					response.Add(
						new XElement(tempuri + "updateVersion", latestVersion.ToString()),
						new XElement(tempuri + "updateUrl", updateUrl.AbsoluteUri),
						new XElement(tempuri + "changes", changes.Select(change => new XElement(tempuri + "string", change))));
				}
			}

			XDocument envelope = new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", response)));
			context.Response.ContentType = "text/xml; charset=utf-8";
			using (XmlWriter writer = XmlWriter.Create(context.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
			{
				envelope.Save(writer);
			}
		}

		private static void Download(HttpListenerContext context)
		{
			Console.WriteLine("{0}: download {1}", DateTime.Now, downloadFile);

			using (FileStream file = File.OpenRead(downloadFile))
			{
				context.Response.ContentType = "application/octet-stream";
				context.Response.ContentLength64 = file.Length;
				file.CopyTo(context.Response.OutputStream);
			}
		}
	}
}
