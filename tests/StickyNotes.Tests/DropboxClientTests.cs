using System;
using System.IO;
using System.Linq;
using StickyNotes.Core;
using StickyNotes.Core.Dropbox;
using Xunit;

namespace StickyNotes.Tests
{
	public class DropboxClientTests : IDisposable
	{
		private readonly StandInServices services = new StandInServices();

		public void Dispose()
		{
			services.Dispose();
		}

		[Fact]
		public void SyncsNotesWithTheAppFolder()
		{
			var client = new DropboxClient();
			StandInServices.SignIn(client);
			Assert.True(client.IsAuthenticated);

			var folder = services.AccountFolder("Dropbox");
			File.WriteAllText(Path.Combine(folder, "Remote"), "remote text");
			File.WriteAllText(Path.Combine(folder, "Deleted"), "deleted text");

			var notes = new NoteCollection();
			var deleted = new NoteItem("Deleted", "deleted text") { IsDeleted = true, HasLocalChanges = true };
			notes.Add(deleted);
			notes.Add(new NoteItem("Gone", "its file is gone"));

			client.Sync(notes);

			// The remote file became a note, the deleted note's file went, and so did the note
			// whose file is gone.
			var note = notes.Single();
			Assert.Equal("Remote", note.NoteId);
			Assert.Equal("remote text", note.Text);
			Assert.False(note.HasLocalChanges);
			Assert.False(File.Exists(Path.Combine(folder, "Deleted")));
		}

		[Fact]
		public void ActivateNeedsAnActivationUri()
		{
			var client = new DropboxClient();

			// Assert.Throws matches the exact type, so a derived exception such as
			// ArgumentNullException would fail this test.
			Assert.Throws<Exception>(() => client.Activate(null));
			Assert.False(client.IsAuthenticated);
		}
	}
}
