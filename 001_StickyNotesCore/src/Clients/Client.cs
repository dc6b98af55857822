/*
 * Abstract contract for one sync provider: sign-in through credentials or through an activation
 * URI plus an optional verification code, saving and clearing its own settings, and syncing a
 * NoteCollection.
 */
using System;

namespace StickyNotes.Core.Clients
{
	public abstract class Client
	{
		public abstract bool CheckCredential();
		public abstract bool IsAuthenticated { get; }

		public abstract Uri GetActivationUri();
		public abstract void Activate(string verificationCode);
		public virtual bool RequiresVerificationCode
		{
			get
			{
				return true;
			}
		}

		public abstract void LoadConfiguration();
		public abstract void SaveConfiguration();

		public abstract void ClearConfiguration();

		internal abstract void Sync(NoteCollection notes);

		public abstract Factory GetFactory();
	}
}
