// Stand-in for the Evernote SDK and service, written for this project: not the real library, only
// the members it calls. Each account is a real folder on this machine (see LocalService): one
// folder per notebook, named by its guid, and one file per note in it, "<guid>.note", holding the
// title on its first line and the note document after it. The file "default-notebook" names the
// default notebook's guid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StubServices;

namespace Evernote
{
	/// <summary>
	/// One account's notebooks and notes, reached with its access token.
	/// </summary>
	public class NoteStore
	{
		internal const string Service = "Evernote";
		private const string defaultNotebookName = "default-notebook";
		private const string noteExtension = ".note";

		private readonly string authenticationToken;

		public NoteStore(string authenticationToken)
		{
			this.authenticationToken = authenticationToken;
		}

		/// <summary>
		/// The account's first use makes its default notebook.
		/// </summary>
		public Notebook GetDefaultNotebook()
		{
			return Run(account =>
			{
				var file = Path.Combine(account, defaultNotebookName);
				if(!File.Exists(file))
				{
					var guid = Guid.NewGuid().ToString();
					Directory.CreateDirectory(Path.Combine(account, guid));
					File.WriteAllText(file, guid);
				}
				return new Notebook { Guid = File.ReadAllText(file).Trim() };
			});
		}

		/// <summary>
		/// The notes of every notebook, without their content.
		/// </summary>
		public List<Note> ListNotes()
		{
			return Run(account => Directory.GetDirectories(account)
				.SelectMany(notebook => Directory.GetFiles(notebook, "*" + noteExtension))
				.Select(file => { var note = Read(file); note.Content = null; return note; })
				.ToList());
		}

		public string GetNoteContent(string guid)
		{
			return Run(account => Read(Find(account, guid)).Content);
		}

		/// <summary>
		/// Gives the note with its new guid.
		/// </summary>
		public Note CreateNote(Note note)
		{
			return Run(account =>
			{
				var created = new Note { Guid = Guid.NewGuid().ToString(), Title = note.Title, Content = note.Content, NotebookGuid = note.NotebookGuid };
				Write(Path.Combine(account, created.NotebookGuid, created.Guid + noteExtension), created);
				return created;
			});
		}

		/// <summary>
		/// Replaces the title and content; the note stays in its notebook.
		/// </summary>
		public Note UpdateNote(Note note)
		{
			return Run(account =>
			{
				Write(Find(account, note.Guid), note);
				return note;
			});
		}

		public void DeleteNote(string guid)
		{
			Run(account =>
			{
				File.Delete(Find(account, guid));
				return guid;
			});
		}

		/// <summary>
		/// An unknown token is a user error; a failing storage is a system error.
		/// </summary>
		private T Run<T>(Func<string, T> call)
		{
			try
			{
				var account = LocalService.AccountFolder(Service, authenticationToken);
				if(account == null)
				{
					throw new EDAMUserException("The authentication token is not known.");
				}
				return call(account);
			}
			catch(IOException ex)
			{
				throw new EDAMSystemException(ex.Message, ex);
			}
			catch(UnauthorizedAccessException ex)
			{
				throw new EDAMSystemException(ex.Message, ex);
			}
		}

		private static string Find(string account, string guid)
		{
			var file = Directory.GetFiles(account, guid + noteExtension, SearchOption.AllDirectories).FirstOrDefault();
			if(file == null)
			{
				throw new EDAMUserException("The note is not known.");
			}
			return file;
		}

		private static Note Read(string file)
		{
			var text = File.ReadAllText(file);
			var end = text.IndexOf('\n');
			return new Note
			{
				Guid = Path.GetFileNameWithoutExtension(file),
				Title = (end < 0 ? text : text.Substring(0, end)).TrimEnd('\r'),
				Content = end < 0 ? "" : text.Substring(end + 1),
				NotebookGuid = Path.GetFileName(Path.GetDirectoryName(file))
			};
		}

		private static void Write(string file, Note note)
		{
			File.WriteAllText(file, note.Title + "\n" + note.Content);
		}
	}
}
