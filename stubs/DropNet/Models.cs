// Stand-in for the DropNet library, written for this project: only the members it calls.
using System.Collections.Generic;

namespace DropNet.Models
{
	public class UserLogin
	{
		public string Token { get; set; }
		public string Secret { get; set; }
	}

	/// <summary>
	/// A file or folder; a folder lists what it holds.
	/// </summary>
	public class MetaData
	{
		public string Name { get; set; }
		public List<MetaData> Contents { get; set; }
	}
}
