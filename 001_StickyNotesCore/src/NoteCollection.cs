/*
 * Holds the ordered notes in memory and stores them as one binary-serialized array in a per-user
 * registry value named Notes, which is restored when the collection is constructed. Each mutating
 * method changes the list under syncObject, raises NoteAdded or NoteRemoved, and then saves the
 * whole list. Each held note's PropertyChanged is hooked, so any edit to a note also saves. A
 * failed load yields an empty collection, and a failed save is ignored, leaving the previous
 * stored value in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace StickyNotes.Core
{
	public class NoteCollection : IEnumerable<NoteItem>
	{

		private const string registryName = "Notes";
		private List<NoteItem> list;

		public event EventHandler<NoteCollectionChangedEventArgs> NoteAdded;
		public event EventHandler<NoteCollectionChangedEventArgs> NoteRemoved;


		public NoteCollection()
		{

			// Copies the loaded array into a list so notes can be added and removed; field
			// initializers such as syncObject have already run by this point.
			list = new List<NoteItem>(LoadNotes());

			// Deserialized notes carry no event subscribers, so each one is hooked here to make
			// later edits save.
			foreach (NoteItem item in list)
				AddChangeHandler(item);

		}


		public void Clear()
		{

			List<NoteItem> oldList;

			lock (syncObject)
			{

				oldList = list;
				list = new List<NoteItem>();

				foreach (NoteItem item in oldList)
				{
					list.Remove(item);
					// Unlike Add and Remove, this raises removal events while syncObject is still
					// held.
					OnNoteRemoved(new NoteCollectionChangedEventArgs(item));
					RemoveChangeHandler(item);
				}

			}

			Save();

		}

		public void Add(NoteItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			lock (syncObject)
			{
				list.Add(item);
			}

			OnNoteAdded(new NoteCollectionChangedEventArgs(item));
			AddChangeHandler(item);
			Save();
		}

		public void Remove(NoteItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			lock (syncObject)
			{
				// A note that is not in the list returns here without raising NoteRemoved,
				// unhooking or saving.
				if (!list.Remove(item))
					return;
			}

			OnNoteRemoved(new NoteCollectionChangedEventArgs(item));
			RemoveChangeHandler(item);
			Save();
		}

		public void MoveLast(NoteItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			lock (syncObject)
			{
				// Only a note already in the list is moved to the end, which is its position in
				// the saved array; the save happens even when the note is absent.
				if (list.Remove(item))
					list.Add(item);
			}

			Save();
		}

		public void Save()
		{
			lock (syncObject)
			{
				SaveNotes(list.ToArray());
			}
		}

		private void AddChangeHandler(System.ComponentModel.INotifyPropertyChanged item)
		{
			if (item != null)
				item.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(item_PropertyChanged);
		}

		private void RemoveChangeHandler(System.ComponentModel.INotifyPropertyChanged item)
		{
			if (item != null)
				item.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(item_PropertyChanged);
		}

		/// <summary>
		/// Setting Text raises two notifications, Text and then HasLocalChanges, so one text edit
		/// saves the list twice.
		/// </summary>
		private void item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			Save();
		}


		public override string ToString()
		{
			return string.Format("{0} notes", list.Count);
		}

		#region Events

		protected void OnNoteAdded(NoteCollectionChangedEventArgs e)
		{
			if (NoteAdded != null)
			{
				NoteAdded(this, e);
			}
		}

		protected void OnNoteRemoved(NoteCollectionChangedEventArgs e)
		{
			if (NoteRemoved != null)
			{
				NoteRemoved(this, e);
			}
		}
		#endregion Events

		#region IEnumerable
		IEnumerator<NoteItem> IEnumerable<NoteItem>.GetEnumerator()
		{
			return list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return list.GetEnumerator();
		}
		#endregion IEnumerable

		private object syncObject = new object();

		#region save / load
		private NoteItem[] LoadNotes()
		{
			try
			{
				// TryGetValue yields null when the value is missing, unreadable or not a byte
				// array, which gives an empty collection.
				byte[] buffer = RegistryAccess.TryGetValue<byte[]>(registryName, null);

				if (buffer == null)
					return new NoteItem[0];

				using (MemoryStream s = new MemoryStream(buffer))
				{
					BinaryFormatter formatter = new BinaryFormatter();
					formatter.Binder = new NoteBinder();
					// A stored object that is not a note array becomes an empty array through the
					// as cast.
					return (formatter.Deserialize(s) as NoteItem[]) ?? new NoteItem[0];
				}

			}
			catch
			{
				return new NoteItem[0];
			}
		}

		private void SaveNotes(NoteItem[] notes)
		{
			try
			{

				using (MemoryStream s = new MemoryStream())
				{
					new BinaryFormatter().Serialize(s, notes);
					RegistryAccess.TrySetValue<byte[]>(registryName, s.ToArray());
				}

			}
			catch { }
		}

		/// <summary>
		/// Restricts deserialization to the note, note array and color types, matched by full type
		/// name with the assembly name ignored; any other type throws, and LoadNotes turns that
		/// into an empty collection.
		/// </summary>
		private sealed class NoteBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				foreach (Type type in new Type[] { typeof(NoteItem), typeof(NoteItem[]), typeof(NoteColor) })
				{
					if (type.FullName == typeName)
						return type;
				}

				throw new SerializationException(string.Format("Type {0} is not allowed in stored notes.", typeName));
			}
		}
		#endregion save / load

	}
}
