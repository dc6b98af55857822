/*
 * Plain data for one remote note; the copy constructor copies the id, title and content references
 * and rejects a null source.
 */
using System;

namespace StickyNotes.Core
{
    class Note
    {
		public string Guid;
		public string Title;
		public string Content;

        public Note()
        {
        }

        public Note(Note note)
        {
			if(note == null)
			{
				throw new ArgumentNullException("note");
			}

			Guid = note.Guid;
			Title = note.Title;
			Content = note.Content;
        }
    }
}
