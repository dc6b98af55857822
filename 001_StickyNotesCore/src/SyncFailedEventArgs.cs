/*
 * Carries the exception that made a sync fail to SyncFailed handlers.
 */
using System;

namespace StickyNotes.Core
{
	public class SyncFailedEventArgs : EventArgs
	{
		public Exception Exception { get; private set; }

		public SyncFailedEventArgs(Exception exception)
		{
			Exception = exception;
		}
	}
}
