/*
 * Dropbox note type that DropboxAPI requires for get, update and delete.
 */
namespace StickyNotes.Core.Dropbox
{
    class DropboxNote : Note
    {
        public DropboxNote()
        {
        }

        public DropboxNote(Note note)
            : base(note)
        {
        }
    }
}
