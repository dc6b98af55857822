/*
 * Note with an extra notebook id; the copy constructor leaves that id null and copies only the
 * base fields.
 */
namespace StickyNotes.Core.Evernote
{
    class EvernoteNote : Note
    {
		public string EvernoteNotebookGuid;

        public EvernoteNote()
        {
        }

        public EvernoteNote(Note note)
            : base(note)
        {
        }
    }
}
