/*
 * Carries the note that was added to or removed from a note collection in its events.
 */
using System;

namespace StickyNotes.Core
{
	public class NoteCollectionChangedEventArgs : EventArgs
	{
		public NoteItem Note { get; private set; }

		public NoteCollectionChangedEventArgs(NoteItem note)
		{
			Note = note;
		}
	}
}
