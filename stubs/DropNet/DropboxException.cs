// Stand-in for the DropNet library, written for this project: only the members it calls.
using System;

namespace DropNet.Exceptions
{
	public class DropboxException : Exception
	{
		public DropboxException(string message)
			: base(message)
		{
		}
	}
}
