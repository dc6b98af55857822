/*
 * Reports this assembly's version, plus a display string trimmed to two, three or four parts.
 */
using System;

namespace StickyNotes.Core
{

	public static class VersionManager
	{
		public static Version CurrentVersion
		{
			get { return typeof(VersionManager).Assembly.GetName().Version; }
		}

		public static string CurrentVersionDisplayString
		{
			get
			{

				Version version = CurrentVersion;

				// Any nonzero Revision keeps all four parts, even when Build is zero.
				if (version.Revision > 0)
					return version.ToString(4);

				if (version.Build > 0)
					return version.ToString(3);

				return version.ToString(2);

			}
		}
	}

}
