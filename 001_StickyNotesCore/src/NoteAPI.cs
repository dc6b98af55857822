/*
 * Remote note operations that FullSyncClient.Sync calls: list, fetch content, create, update and
 * delete.
 */
namespace StickyNotes.Core
{
    internal abstract class NoteAPI
    {
        public abstract Note[] ListNotes();
        public abstract string GetNoteContent(Note note);

        public abstract Note CreateNote(Note note);
        public abstract Note UpdateNote(Note note);
        public abstract void DeleteNote(Note note);
    }
}
