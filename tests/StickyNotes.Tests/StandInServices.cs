using System;
using System.IO;
using System.Text.RegularExpressions;
using StickyNotes.Core;
using StickyNotes.Core.Clients;

namespace StickyNotes.Tests
{
	/// <summary>
	/// Points the stand-in services in stubs/ at a fresh folder, and removes it and the stored notes
	/// afterwards.
	/// </summary>
	public sealed class StandInServices : IDisposable
	{
		private readonly string root = Path.Combine(Path.GetTempPath(), "StickyNotesTests-" + Guid.NewGuid().ToString("N"));

		public StandInServices()
		{
			Environment.SetEnvironmentVariable("STICKYNOTES_SERVICES", root);
		}

		public string AccountFolder(string service)
		{
			return Directory.CreateDirectory(Path.Combine(root, service, "accounts", Environment.UserName)).FullName;
		}

		/// <summary>
		/// Signs in as the user would: the code is read from the page that the activation link opens.
		/// </summary>
		internal static void SignIn(Client client)
		{
			var page = File.ReadAllText(client.GetActivationUri().LocalPath);
			client.Activate(Regex.Match(page, @"\d{6}").Value);
		}

		/// <summary>
		/// A collection that starts from no stored notes, as on another computer, holding the
		/// notes given.
		/// </summary>
		internal static NoteCollection Notes(params NoteItem[] items)
		{
			RegistryAccess.TryDeleteValue("Notes");
			var notes = new NoteCollection();
			foreach(var item in items)
			{
				notes.Add(item);
			}
			return notes;
		}

		/// <summary>
		/// A note written on this computer and not yet synced.
		/// </summary>
		internal static NoteItem NewNote(string text)
		{
			return new NoteItem(null, text) { IsNew = true, HasLocalChanges = true };
		}

		/// <summary>
		/// Edits a note the way its Text setter does, which reads the settings.
		/// </summary>
		internal static void Edit(NoteItem note, string text)
		{
			note.SyncRemoteChanged(text);
			note.HasLocalChanges = true;
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("STICKYNOTES_SERVICES", null);
			RegistryAccess.TryDeleteValue("Notes");
			if(Directory.Exists(root))
			{
				Directory.Delete(root, true);
			}
		}
	}
}
