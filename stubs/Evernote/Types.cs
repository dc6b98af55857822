// Stand-in for the Evernote SDK's types, written for this project: not the real library, only the
// members it calls.
using System;

namespace Evernote
{
	public class Note
	{
		public string Guid { get; set; }
		public string Title { get; set; }
		/// <summary>
		/// The note document (ENML); ListNotes leaves it out.
		/// </summary>
		public string Content { get; set; }
		public string NotebookGuid { get; set; }
	}

	public class Notebook
	{
		public string Guid { get; set; }
	}

	/// <summary>
	/// The service refused a call: an unknown token or note.
	/// </summary>
	public class EDAMUserException : Exception
	{
		public EDAMUserException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// The service failed: here, its storage.
	/// </summary>
	public class EDAMSystemException : Exception
	{
		public EDAMSystemException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
