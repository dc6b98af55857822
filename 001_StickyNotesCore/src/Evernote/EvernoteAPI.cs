/*
 * Adapts the Evernote note store to NoteAPI. Listing copies each service note's guid, title and
 * notebook guid into an EvernoteNote but does not fill its content; GetNoteContent fetches that
 * later and also stores it on the same note. Every other call first runs its argument through
 * Check, so a null note throws ArgumentNullException and a plain Note throws ArgumentException.
 * ToServiceNote then maps the note back to the service's type.
 */
using System;
using System.Linq;
using Evernote;

namespace StickyNotes.Core.Evernote
{
	/// <summary>
	/// Reads notes from every notebook and creates new ones in the account's default notebook.
	/// </summary>
	class EvernoteAPI : NoteAPI
	{
		NoteStore service;

		public EvernoteAPI(NoteStore service)
		{
			this.service = service;
		}

		public override Note[] ListNotes()
		{
			return service.ListNotes().Select(item => new EvernoteNote
			{
				Guid = item.Guid,
				Title = item.Title,
				EvernoteNotebookGuid = item.NotebookGuid
			}).ToArray();
		}

		public override string GetNoteContent(Note note_)
		{
			var note = Check(note_);
			note.Content = service.GetNoteContent(note.Guid);
			return note.Content;
		}

		public override Note CreateNote(Note note_)
		{
			var note = Check(note_);
			// Every created note goes to the default notebook, whatever notebook guid it carried,
			// and the service's new guid then replaces the note's own.
			note.EvernoteNotebookGuid = service.GetDefaultNotebook().Guid;
			note.Guid = service.CreateNote(ToServiceNote(note)).Guid;
			return note;
		}

		public override Note UpdateNote(Note note_)
		{
			service.UpdateNote(ToServiceNote(Check(note_)));
			return note_;
		}

		public override void DeleteNote(Note note_)
		{
			service.DeleteNote(Check(note_).Guid);
		}

		static EvernoteNote Check(Note note_)
		{
			if(note_ == null)
			{
				throw new ArgumentNullException("note");
			}
			if(!(note_ is EvernoteNote))
			{
				throw new ArgumentException("illegal note type");
			}
			return (EvernoteNote)note_;
		}

		static global::Evernote.Note ToServiceNote(EvernoteNote note)
		{
			return new global::Evernote.Note
			{
				Guid = note.Guid,
				Title = note.Title,
				Content = note.Content,
				NotebookGuid = note.EvernoteNotebookGuid
			};
		}
	}
}
