using System;

namespace StickyNotes.Core.Exceptions
{
	/// <summary>
	/// A system or user error reported by the Evernote service; its message is the text from
	/// CoreResources that a failed sync shows.
	/// </summary>
	public class EvernoteException : Exception
	{
		public EvernoteException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
