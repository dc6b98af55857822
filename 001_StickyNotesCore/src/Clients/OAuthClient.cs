/*
 * Base for clients that sign in only through the activation flow; credential checks always throw.
 */
using System;

namespace StickyNotes.Core.Clients
{
	internal abstract class OAuthClient : Client
	{
		public sealed override bool CheckCredential()
		{
			throw new NotSupportedException("The client only supports OAuth authentication.");
		}
	}
}
