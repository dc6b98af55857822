/*
 * Stores notes as documents in the Google documents service, keeping the document id as the note's
 * Guid. Listing gives plain Note objects with only id and title. GetNoteContent downloads the body
 * and also stores it on the note. CreateNote writes the new id into the note it was given and
 * returns that same object. Each call except listing throws ArgumentNullException for a null note
 * before it reaches the service.
 */
using System;
using System.Linq;
using Google.Documents;

namespace StickyNotes.Core.Google
{
	/// <summary>
	/// Each note is one document; its content is an HTML body.
	/// </summary>
	class GoogleAPI : NoteAPI
	{
		DocumentsService service;

		public GoogleAPI(DocumentsService service)
		{
			this.service = service;
		}

		public override Note[] ListNotes()
		{
			return service.ListDocuments().Select(item => new Note { Guid = item.Id, Title = item.Title }).ToArray();
		}

		public override string GetNoteContent(Note note)
		{
			if(note == null)
			{
				throw new ArgumentNullException("note");
			}

			note.Content = service.Download(note.Guid);
			return note.Content;
		}

		public override Note CreateNote(Note note)
		{
			if(note == null)
			{
				throw new ArgumentNullException("note");
			}

			note.Guid = service.Upload(new Document { Title = note.Title, Content = note.Content }).Id;
			return note;
		}

		public override Note UpdateNote(Note note)
		{
			if(note == null)
			{
				throw new ArgumentNullException("note");
			}

			service.Update(new Document { Id = note.Guid, Title = note.Title, Content = note.Content });
			return note;
		}

		public override void DeleteNote(Note note)
		{
			if(note == null)
			{
				throw new ArgumentNullException("note");
			}

			service.Delete(note.Guid);
		}
	}
}
