// Stand-in for the types of Google's document library, written for this project: not the real
// library, only the members it calls.
using System;

namespace Google.Documents
{
	public class Document
	{
		public string Id { get; set; }
		public string Title { get; set; }
		/// <summary>
		/// The document's HTML body; ListDocuments leaves it out.
		/// </summary>
		public string Content { get; set; }
	}

	/// <summary>
	/// The service refused a call: an unknown token or document.
	/// </summary>
	public class GoogleApiException : Exception
	{
		public GoogleApiException(string message)
			: base(message)
		{
		}
	}
}
