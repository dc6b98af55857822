/*
 * Checks that the generated update-service client puts the installed version into its SOAP call. A
 * local HttpListener on a free port plays the server: it records the request and answers that no
 * update is available. The test then looks for the lastVersion element in the recorded call.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using StickyNotes.Wpf.UpdateServiceReference;
using Xunit;

namespace StickyNotes.Tests
{
	public class UpdateServiceTests
	{
		[Fact]
		public async Task UpdateCheckSendsTheInstalledVersion()
		{
			// Binding to port 0 lets the system pick a free port. The port is released straight
			// away so that HttpListener can take the same number.
			var port = new TcpListener(IPAddress.Loopback, 0);
			port.Start();
			var address = "http://localhost:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
			port.Stop();

			var listener = new HttpListener();
			listener.Prefixes.Add(address);
			listener.Start();
			try
			{
				// Reads the call and answers that no update is available.
				var request = Task.Run(() =>
				{
					var context = listener.GetContext();
					var call = XDocument.Load(context.Request.InputStream);
					// The client needs a well-formed SOAP answer to finish its call. Otherwise the
					// call at the channel would throw before the test reads the recorded request.
					var answer = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><IsUpdateAvailableResponse xmlns=\"http://tempuri.org/\"><IsUpdateAvailableResult>false</IsUpdateAvailableResult></IsUpdateAvailableResponse></s:Body></s:Envelope>";
					context.Response.ContentType = "text/xml; charset=utf-8";
					using(var writer = new StreamWriter(context.Response.OutputStream))
					{
						writer.Write(answer);
					}
					return call;
				});

				var factory = new ChannelFactory<UpdateServiceSoap>(new BasicHttpBinding(), address);
				factory.CreateChannel().IsUpdateAvailable(new IsUpdateAvailableRequest(new IsUpdateAvailableRequestBody("Sticky Notes", null, "1.2.3.4")));
				factory.Close();

				// The element is matched by its local name, so the check does not depend on the
				// namespace the client writes it in.
				var version = (await request).Descendants().Single(element => element.Name.LocalName == "lastVersion");
				Assert.Equal("1.2.3.4", version.Value);
			}
			finally
			{
				listener.Close();
			}
		}
	}
}
