/*
 * Checks that GoogleClient rejects a wrong code, signs in with the code from its page, and that a
 * synced note comes back with the same text in an empty collection, as on another computer.
 */
using System;
using System.Linq;
using StickyNotes.Core.Google;
using Xunit;
using static StickyNotes.Tests.StandInServices;

namespace StickyNotes.Tests
{
	public class GoogleClientTests : IDisposable
	{
		private readonly StandInServices services = new StandInServices();

		public void Dispose()
		{
			services.Dispose();
		}

		[Fact]
		public void SignsInAndSyncsNotesWithTheirText()
		{
			var client = new GoogleClient();
			client.GetActivationUri();
			Assert.ThrowsAny<Exception>(() => client.Activate("wrong"));
			SignIn(client);
			Assert.True(client.IsAuthenticated);

			const string text = "Shopping <today>\n\n  bread & butter\r\n\"jam\" > honey";
			client.Sync(Notes(NewNote(text)));

			var otherComputer = Notes();
			client.Sync(otherComputer);
			Assert.Equal(text, otherComputer.Single().Text);
		}
	}
}
