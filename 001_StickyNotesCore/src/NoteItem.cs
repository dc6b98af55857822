/*
 * Holds one note's sync state, text, color and window geometry, and raises PropertyChanged from
 * every setter so the owning collection can save. The parameterless constructor makes a locally
 * created note, flagged new and with local changes but without an id. The two-argument constructor
 * makes a note from existing text with no pending changes. Text edits and MarkDeleted flag local
 * changes and, when instant sync is configured, schedule a sync.
 */
using System;
using System.ComponentModel;

namespace StickyNotes.Core
{

	[Serializable]
	public class NoteItem : INotifyPropertyChanged
	{

		private string noteId;
		private bool isNew;
		private bool isDeleted;
		private bool hasLocalChanges;
		private string text;
		private NoteColor color;


		public NoteItem()
		{
			noteId = null;
			isNew = true;
			isDeleted = false;
			hasLocalChanges = true;
			text = "";
			color = NoteColor.Yellow;
		}

		public NoteItem(string noteId, string text)
		{
			this.noteId = noteId;
			isNew = false;
			isDeleted = false;
			hasLocalChanges = false;
			this.text = text;
			color = NoteColor.Yellow;
		}


		public string NoteId
		{
			get { return noteId; }
			internal set
			{
				noteId = value;
				OnPropertyChanged(new PropertyChangedEventArgs("NoteId"));
			}
		}

		public bool IsNew
		{
			get { return isNew; }
			internal set
			{
				isNew = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IsNew"));
			}
		}

		public bool IsDeleted
		{
			get { return isDeleted; }
			internal set
			{
				isDeleted = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IsDeleted"));
			}
		}

		public bool HasLocalChanges
		{
			get { return hasLocalChanges; }
			internal set
			{
				hasLocalChanges = value;
				OnPropertyChanged(new PropertyChangedEventArgs("HasLocalChanges"));
			}
		}

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Text"));
				// Setting this flag after the Text notification means SyncRemoteChanged will no
				// longer overwrite this text.
				HasLocalChanges = true;

				if (Model.Configuration.InstantSync)
					InstantSyncManager.ScheduleSync();

			}
		}

		public NoteColor Color
		{
			get { return color; }
			set
			{
				color = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Color"));
			}
		}

		public double Left
		{
			get { return left; }
			set
			{
				left = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Left"));
			}
		}

		public double Top
		{
			get { return top; }
			set
			{
				top = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Top"));
			}
		}

		public double Width
		{
			get { return width; }
			set
			{
				width = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Width"));
			}
		}

		public double Height
		{
			get { return height; }
			set
			{
				height = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Height"));
			}
		}


		/// <summary>
		/// Writes remote text straight to the field, so HasLocalChanges stays false and no sync is
		/// scheduled; it does nothing when the text is unchanged or the note has unsynced local
		/// edits.
		/// </summary>
		internal void SyncRemoteChanged(string text)
		{

			if (this.text == text)
				return;

			if (HasLocalChanges)
				return;

			this.text = text;
			OnPropertyChanged(new PropertyChangedEventArgs("Text"));
		}


		#region King of INotifyPropertyChanged

		/// <summary>
		/// The event's backing field is left out of serialization, so a restored note starts with
		/// no subscribers.
		/// </summary>
		[field: NonSerialized()]
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}
		#endregion King of INotifyPropertyChanged

		public void MarkDeleted()
		{

			IsDeleted = true;
			HasLocalChanges = true;

			if (Model.Configuration.InstantSync)
				InstantSyncManager.ScheduleSync();

		}

		public override string ToString()
		{
			return string.Format("Note: {0}", Text);
		}

		/// <summary>
		/// Geometry stays NaN until assigned; NaN is unequal to every value, so checks for an unset
		/// value need double.IsNaN.
		/// </summary>
		private double left = double.NaN;
		private double top = double.NaN;
		private double width = double.NaN;
		private double height = double.NaN;

	}

}
