using System.Threading;

namespace StickyNotes.Core
{
	/// <summary>
	/// Starts one sync a few seconds after the last change, so a burst of typing makes one sync.
	/// </summary>
	internal static class InstantSyncManager
	{
		private const int delay = 5000;

		private static readonly Timer timer = new Timer((o) => Model.SyncManager.Sync(), null, Timeout.Infinite, Timeout.Infinite);

		public static void ScheduleSync()
		{
			// Each call moves the start back, and the timer fires once.
			timer.Change(delay, Timeout.Infinite);
		}
	}
}
