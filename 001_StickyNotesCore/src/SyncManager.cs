/*
 * Synchronizes the notes in Model.Notes with the current Client on background threads. A sync
 * starts on demand, on each timer tick while auto sync is enabled, or when a client is assigned.
 * Runs queue on syncLock, so only one sync works on the notes at a time. Each run records its
 * outcome in the LastSync properties and raises SyncStarted, then SyncSuccessful or SyncFailed.
 * These events and property notifications are raised on the sync thread, not the caller's.
 */
using StickyNotes.Core.Clients;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;

namespace StickyNotes.Core
{
	public class SyncManager : DependencyObject, INotifyPropertyChanged, IDisposable
	{

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;
		public event EventHandler SyncStarted;
		public event EventHandler SyncSuccessful;
		public event EventHandler<SyncFailedEventArgs> SyncFailed;

		protected void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}

		protected void OnSyncStarted(EventArgs e)
		{
			if (SyncStarted != null)
			{
				SyncStarted(this, e);
			}
		}

		protected void OnSyncSuccessful(EventArgs e)
		{
			if (SyncSuccessful != null)
			{
				SyncSuccessful(this, e);
			}
		}

		protected void OnSyncFailed(SyncFailedEventArgs e)
		{
			if (SyncFailed != null)
			{
				SyncFailed(this, e);
			}
		}
		#endregion Events


		public bool AutoSyncEnabled
		{
			get { return (bool)GetValue(AutoSyncEnabledProperty); }
			set { SetValue(AutoSyncEnabledProperty, value); }
		}

		public int AutoSyncInterval
		{
			get { return (int)GetValue(AutoSyncIntervalProperty); }
			set { SetValue(AutoSyncIntervalProperty, value); }
		}

		public Client Client
		{
			get { return client; }
			set
			{

				// Replacing a client, including with null, first clears the notes held for the old
				// one; assigning a non-null client starts a sync at once.
				if (client == value)
					return;

				if (client != null)
					Model.Notes.Clear();

				client = value;

				if (client != null)
					Sync();

				OnPropertyChanged(new PropertyChangedEventArgs("Client"));

			}
		}

		public bool IsSyncRunning
		{
			get { return isSyncRunning; }
			set
			{
				isSyncRunning = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IsSyncRunning"));
			}
		}

		public DateTime? LastSyncDate
		{
			get { return lastSyncDate; }
			private set
			{
				lastSyncDate = value;
				OnPropertyChanged(new PropertyChangedEventArgs("LastSyncDate"));
			}
		}

		public bool? LastSyncSuccessful
		{
			get { return lastSyncSuccessful; }
			set
			{
				lastSyncSuccessful = value;
				OnPropertyChanged(new PropertyChangedEventArgs("LastSyncSuccessful"));
			}
		}

		public Exception LastSyncException
		{
			get { return lastSyncException; }
			set
			{
				lastSyncException = value;
				OnPropertyChanged(new PropertyChangedEventArgs("LastSyncException"));
			}
		}

		private Client client;
		private Timer timer;
		private bool isSyncRunning;

		private object syncLock = new object();

		private DateTime? lastSyncDate = null;
		private bool? lastSyncSuccessful = null;
		private Exception lastSyncException;

		public SyncManager()
		{
			client = null;
			// The timer is created stopped; UpdateTimer starts it when AutoSyncEnabled changes,
			// and each tick starts a new sync thread through Sync.
			this.timer = new Timer((o) => Sync(), null, Timeout.Infinite, Timeout.Infinite);
		}

		~SyncManager()
		{
			Dispose();
		}


		private void UpdateTimer()
		{

			if (AutoSyncEnabled)
			{

				// Intervals below one minute are raised to one, so 0 or -5 give a one-minute
				// period; the default of 10 gives ten minutes, with the first run one interval
				// after enabling.
				int minutes = AutoSyncInterval;

				if (minutes < 1)
					minutes = 1;

				TimeSpan interval = TimeSpan.FromMinutes(minutes);

				timer.Change(interval, interval);

			}
			else
			{
				timer.Change(Timeout.Infinite, Timeout.Infinite);
			}

		}

		private void DoSync()
		{

			if (Client == null)
				return;

			lock (syncLock)
			{

				// The client is read again under the lock, as it may have been removed or changed
				// while this sync waited, and is used throughout this sync.
				Client client = Client;
				if (client == null)
					return;

				IsSyncRunning = true;
				OnSyncStarted(EventArgs.Empty);

				try
				{

					// remove notes that were never synced before and are now deleted
					foreach (NoteItem note in Model.Notes.Where(item => item.IsNew && item.IsDeleted).ToArray())
						Model.Notes.Remove(note);

					client.Sync(Model.Notes);

					LastSyncDate = DateTime.Now;
					LastSyncSuccessful = true;
					LastSyncException = null;

					OnSyncSuccessful(EventArgs.Empty);

				}
				catch (Exception ex)
				{

					LastSyncDate = DateTime.Now;
					LastSyncSuccessful = false;
					LastSyncException = ex;

					OnSyncFailed(new SyncFailedEventArgs(ex));

				}

				// A client switched or removed during this sync has cleared the notes; notes this sync
				// brought in after that belong to the old account and are removed.
				if (Client != client)
					foreach (NoteItem note in Model.Notes.Where(item => !item.IsNew).ToArray())
						Model.Notes.Remove(note);

				IsSyncRunning = false;

			}

		}

		public void Sync()
		{

			if (Client == null)
				return;

			// Each call starts its own thread, so calls made while a sync runs wait on syncLock
			// and then run in turn; background threads do not keep the process alive.
			Thread thread = new Thread(new ThreadStart(DoSync))
			{
				Name = "Sync thread",
				IsBackground = true,
				Priority = ThreadPriority.BelowNormal
			};

			thread.Start();

		}

		public void Dispose()
		{
			timer.Dispose();
		}

		#region Dependency Properties

		/// <summary>
		/// Changing either property reschedules the timer; auto sync starts off, with a ten-minute
		/// interval.
		/// </summary>
		public static readonly DependencyProperty AutoSyncEnabledProperty =
				DependencyProperty.Register("AutoSyncEnabled", typeof(bool), typeof(SyncManager),
					new UIPropertyMetadata(false, (s, e) => ((SyncManager)s).UpdateTimer()));

		public static readonly DependencyProperty AutoSyncIntervalProperty =
				DependencyProperty.Register("AutoSyncInterval", typeof(int), typeof(SyncManager),
					new UIPropertyMetadata(10, (s, e) => ((SyncManager)s).UpdateTimer()));

		#endregion Dependency Properties

	}
}
