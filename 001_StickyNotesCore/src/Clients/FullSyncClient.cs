/*
 * Runs a two-way sync that compares the whole remote note list against a snapshot of the local
 * notes. Remote notes are pulled in first; then local additions, edits and deletions are pushed
 * out through a NoteAPI. Derived clients supply the NoteAPI and a callback that builds a new
 * remote Note. They may also override how text is wrapped into remote content and unwrapped from
 * it.
 */
using System;
using System.Linq;
using HtmlProcessor;

namespace StickyNotes.Core.Clients
{
	internal abstract class FullSyncClient : OAuthClient
	{
		protected const string emptyTitle = "Untitled note";
		protected const int titleMaxLength = 50;
		protected const string titleEllipsisPattern = "{0}...";

		protected virtual string wrapContentPattern
		{
			get
			{
				return "{0}";
			}
		}

		protected string GenerateTitle(string text)
		{
            if(String.IsNullOrEmpty(text))
            {
                return emptyTitle;
            }

			// The title is the first non-blank line after trimming, so "\n  Milk\nEggs" gives
			// "Milk"; a first line of 60 characters keeps its first 50, trimmed, plus "...". Trim
			// also drops a trailing '\r'.
			var lines = text.Split(new[] {'\n'});
			var title = lines.Select(s => s.Trim()).Where(s => !string.IsNullOrEmpty(s)).FirstOrDefault();

			if(title == null)
			{
				return emptyTitle;
			}

			if(title.Length > titleMaxLength)
			{
                title = string.Format(titleEllipsisPattern, title.Substring(0, titleMaxLength).Trim());
			}

			return title;
		}

		protected virtual string WrapContent(string text)
		{
			return string.Format(wrapContentPattern, HtmlUtility.TextToHtml(text));
		}

		protected virtual string UnwrapContent(string content)
		{
			return HtmlUtility.HtmlToText(content);
		}

		protected void Sync(NoteCollection notes, NoteAPI api, Func<NoteItem, NoteAPI, Note> createNote)
		{
			// Both loops walk this copy, so adding and removing items in notes during the sync
			// does not disturb them, and notes pulled in by the first loop are not pushed back by
			// the second.
			var localNotes = notes.ToArray();
			var remoteNotes = api.ListNotes();

			// Sync from remote to local
			foreach(var remoteNote in remoteNotes)
			{
				// Any exception for one remote note is caught, including SingleOrDefault finding
				// two local notes with the same id, so the remaining remote notes still sync.
				try
				{
					var localNote = localNotes.Where(item => string.Equals(item.NoteId, remoteNote.Guid, StringComparison.OrdinalIgnoreCase)).SingleOrDefault();
					if(localNote != null)
					{
						// The target already exists - update text if not changed on the local side.
						if(!localNote.HasLocalChanges)
						{
							var text = UnwrapContent(api.GetNoteContent(remoteNote));
							if(localNote.Text != text)
							{
								localNote.SyncRemoteChanged(text);
							}
						}
					}
					else
					{
						// The target does not exist - create it.
						var newLocalNote = new NoteItem(remoteNote.Guid, UnwrapContent(api.GetNoteContent(remoteNote)));
						notes.Add(newLocalNote);
					}
				}
				catch(Exception)
				{
				}
			}

			// Sync from local to remote
			foreach(var localNote in localNotes)
			{
				if(localNote.IsNew)
				{
					var newRemoteNote = createNote(localNote, api);

					var note = api.CreateNote(newRemoteNote);
					localNote.NoteId = note.Guid;
					localNote.IsNew = false;
					localNote.HasLocalChanges = false;
				}
				else
				{
					var remoteNote = remoteNotes.Where(item => string.Equals(localNote.NoteId, item.Guid, StringComparison.OrdinalIgnoreCase)).SingleOrDefault();

					if(localNote.IsDeleted)
					{
						if(remoteNote != null)
						{
							api.DeleteNote(remoteNote);
						}
						localNote.HasLocalChanges = false;
						notes.Remove(localNote);
					}
					else if(remoteNote != null)
					{
						if(localNote.HasLocalChanges)
						{
							remoteNote.Title = GenerateTitle(localNote.Text);
							remoteNote.Content = WrapContent(localNote.Text);
							api.UpdateNote(remoteNote);
							localNote.HasLocalChanges = false;
						}
					}
					else
					{
						// A non-new local note whose id no longer appears remotely was removed on
						// the server, so it is dropped locally too.
						localNote.IsDeleted = true;
						localNote.HasLocalChanges = false;
						notes.Remove(localNote);
					}
				}
			}
		}
	}
}
