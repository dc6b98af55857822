/*
 * Maps the NoteAPI operations onto files in the root folder of a Dropbox account through DropNet,
 * with each file's name serving as the note's id and title. Listing gives names only; content is
 * downloaded per note in GetNoteContent. Creating and updating derive the file name from the
 * note's title, avoiding names already used by other notes in Model.Notes. A title change renames
 * the file by deleting the old one and uploading a new one.
 */
using System;
using System.Linq;
using DropNet;

namespace StickyNotes.Core.Dropbox
{
    class DropboxAPI : NoteAPI
    {
        DropNetClient service;

        public DropboxAPI(DropNetClient service)
        {
            this.service = service;
        }

        public override Note[] ListNotes()
        {
            // Every entry in the root folder becomes a note with no content, whatever its kind.
            var metaData = service.GetMetaData("/");
            var notes = new Note[metaData.Contents.Count];

            for (int i = 0; i < notes.Length; i++)
            {
                notes[i] = new DropboxNote
                {
                    Guid = metaData.Contents[i].Name,
                    Title = metaData.Contents[i].Name
                };
            }

            return notes;
        }

        public override string GetNoteContent(Note note_)
        {
            if(note_ == null)
            {
                throw new ArgumentNullException("note");
            }
            if(!(note_ is DropboxNote))
            {
                throw new ArgumentException("illegal note type");
            }


            byte[] contentBytes = service.GetFile(note_.Guid);

            // If the download gives null bytes, the note's existing Content is returned unchanged.
            if (contentBytes!=null)
            {
                note_.Content = System.Text.Encoding.UTF8.GetString(contentBytes, 0, contentBytes.Length);
            }

            return note_.Content;
        }

        public override Note CreateNote(Note note_)
        {
            if(note_ == null)
            {
                throw new ArgumentNullException("note");
            }

            // Accepts any Note, which DropboxClient's create callback relies on because it builds
            // a plain Note.
            note_.Guid = _generateFileName(note_, Model.Notes);
            service.UploadFile("/", note_.Guid, System.Text.Encoding.UTF8.GetBytes(note_.Content));
            return note_;
        }

        public override Note UpdateNote(Note note_)
        {
            if(note_ == null)
            {
                throw new ArgumentNullException("note");
            }
            if(!(note_ is DropboxNote))
            {
                throw new ArgumentException("illegal note type");
            }

            var note = (DropboxNote)note_;

            var new_fname = _generateFileName(note, Model.Notes);
            // A changed title means a new file name. The old file is deleted and the local
            // NoteItem that pointed at it is repointed, so its NoteId keeps matching the uploaded
            // file.
            if(note.Guid != null && !note.Guid.Equals(new_fname, StringComparison.OrdinalIgnoreCase))
            {
                service.Delete(note.Guid);

                var localNote = Model.Notes.Where(item => string.Equals(item.NoteId, note.Guid, StringComparison.OrdinalIgnoreCase)).SingleOrDefault();
                if(localNote != null)
                {
                    localNote.NoteId = new_fname;
                }
            }
			note.Guid = new_fname;
			service.UploadFile("/", note.Guid, System.Text.Encoding.UTF8.GetBytes(note.Content));
            return note_;
        }

        public override void DeleteNote(Note note_)
        {
            if(note_ == null)
            {
                throw new ArgumentNullException("note");
            }
            if(!(note_ is DropboxNote))
            {
                throw new ArgumentException("illegal note type");
            }

            service.Delete(note_.Guid);
        }

        protected string _generateFileName(Note note, NoteCollection notes)
        {
            string title = note.Title ?? "Untitled Note";
            string realFname = title;
            int i = 0;
            while (notes.Where(item => string.Equals(item.NoteId, realFname, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(item.NoteId, note.Guid, StringComparison.OrdinalIgnoreCase)).SingleOrDefault() != null)
            {
                i++;
				realFname = title + " ("+i+")";
            }
            return realFname;
        }
    }
}
