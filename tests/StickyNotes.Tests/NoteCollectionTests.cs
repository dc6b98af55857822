/*
 * Every change to a NoteCollection must be saved at once to the registry value Notes, which each
 * test clears before and after. A new collection must then load what the last one left: the order
 * after a remove and a move, the texts, the colors, later edits and a clear. Stored data of
 * another serialized type must load as no notes. Parallel runs are turned off for the whole
 * assembly, so tests that touch the same registry values never run at the same time.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using StickyNotes.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StickyNotes.Tests
{
	public class NoteCollectionTests : IDisposable
	{
		public NoteCollectionTests()
		{
			RegistryAccess.TryDeleteValue("Notes");
		}

		public void Dispose()
		{
			RegistryAccess.TryDeleteValue("Notes");
		}

		[Fact]
		public void ChangesAreWhatTheNextRunLoads()
		{
			var notes = new NoteCollection();
			var first = new NoteItem("a", "first") { Color = NoteColor.Blue };
			var second = new NoteItem("b", "second");
			var third = new NoteItem("c", "third");
			notes.Add(first);
			notes.Add(second);
			notes.Add(third);
			notes.Remove(second);
			notes.MoveLast(first);

			var loaded = new NoteCollection().ToArray();
			// Removing b and then moving a last leaves c first and a second.
			Assert.Equal(new[] { "c", "a" }, loaded.Select(item => item.NoteId));
			Assert.Equal(new[] { "third", "first" }, loaded.Select(item => item.Text));
			Assert.Equal(NoteColor.Blue, loaded[1].Color);

			// A change to a loaded note is saved too.
			var reloaded = new NoteCollection();
			reloaded.First().Left = 42;
			Assert.Equal(42, new NoteCollection().First().Left);

			reloaded.Clear();
			Assert.Empty(new NoteCollection());
		}

		[Fact]
		public void StoredDataOfAnotherTypeLoadsAsNoNotes()
		{
			using(var stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, new[] { "not", "a", "note" });
				RegistryAccess.TrySetValue("Notes", stream.ToArray());
			}

			Assert.Empty(new NoteCollection());
		}
	}
}
