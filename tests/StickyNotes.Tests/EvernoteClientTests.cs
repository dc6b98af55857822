using System;
using System.IO;
using System.Linq;
using StickyNotes.Core.Evernote;
using StickyNotes.Core.Exceptions;
using StickyNotes.Core.Resources;
using Xunit;
using static StickyNotes.Tests.StandInServices;

namespace StickyNotes.Tests
{
	public class EvernoteClientTests : IDisposable
	{
		private readonly StandInServices services = new StandInServices();

		public void Dispose()
		{
			services.Dispose();
		}

		private EvernoteClient SignedIn()
		{
			var client = new EvernoteClient();
			SignIn(client);
			return client;
		}

		/// <summary>
		/// The stand-in keeps a note's title on the first line of its file.
		/// </summary>
		private string[] RemoteTitles()
		{
			return Directory.GetFiles(services.AccountFolder("Evernote"), "*.note", SearchOption.AllDirectories)
				.Select(file => File.ReadLines(file).First()).OrderBy(title => title).ToArray();
		}

		[Fact]
		public void SignsInWithTheCodeFromTheSignInPage()
		{
			var client = new EvernoteClient();
			client.GetActivationUri();
			Assert.ThrowsAny<Exception>(() => client.Activate("wrong"));
			Assert.False(client.IsAuthenticated);

			SignIn(client);
			Assert.True(client.IsAuthenticated);
		}

		[Fact]
		public void NewNotesAreCreatedWithTheirTitles()
		{
			var client = SignedIn();
			var longNote = NewNote("\n   \n  Remember the milk, the bread, the butter and the jam please  \nsecond line");
			var emptyNote = NewNote("");

			client.Sync(Notes(longNote, emptyNote));

			Assert.Equal(new[] { "Remember the milk, the bread, the butter and the j...", "Untitled note" }, RemoteTitles());
			Assert.NotNull(longNote.NoteId);
			Assert.False(longNote.IsNew);
			Assert.False(longNote.HasLocalChanges);
		}

		[Fact]
		public void ChangesMeetOnTwoComputers()
		{
			var client = SignedIn();
			var first = NewNote("written on the first");
			var firstNotes = Notes(first);
			client.Sync(firstNotes);

			// The remote note becomes a note on the second computer, with its text.
			var secondNotes = Notes();
			client.Sync(secondNotes);
			var second = secondNotes.Single();
			Assert.Equal(first.NoteId, second.NoteId);
			Assert.Equal("written on the first", second.Text);

			// A local change updates the remote note.
			Edit(second, "changed on the second");
			client.Sync(secondNotes);
			var third = Notes();
			client.Sync(third);
			Assert.Equal("changed on the second", third.Single().Text);

			// A remote change doesn't overwrite a note with local changes, and comes in where
			// there are none.
			Edit(first, "changed on the first");
			client.Sync(firstNotes);
			Assert.Equal("changed on the first", first.Text);
			client.Sync(secondNotes);
			Assert.Equal("changed on the first", second.Text);

			// A deleted note is deleted remotely, and then leaves the other computer.
			second.IsDeleted = true;
			second.HasLocalChanges = true;
			client.Sync(secondNotes);
			Assert.Empty(secondNotes);
			Assert.Empty(RemoteTitles());
			client.Sync(firstNotes);
			Assert.Empty(firstNotes);
		}

		[Fact]
		public void ATokenTheServiceDoesNotKnowFailsWithTheUserErrorText()
		{
			var client = SignedIn();
			Directory.Delete(Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(services.AccountFolder("Evernote"))), "tokens"), true);

			var error = Assert.Throws<EvernoteException>(() => client.Sync(Notes(NewNote("text"))));
			Assert.Equal(CoreResources.EvernoteUserException, error.Message);
		}
	}
}
