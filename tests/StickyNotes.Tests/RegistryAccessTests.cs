/*
 * Checks RegistryAccess against what lands in the current user's registry. Values go under
 * settingsPath, and the autorun entry goes under runPath with the name runName. Stored reads
 * either kind back raw, or gives null when the key is missing. Dispose restores the thread culture
 * and removes the test values and the autorun entry.
 */
using System;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;
using StickyNotes.Core;
using Xunit;

namespace StickyNotes.Tests
{
	public class RegistryAccessTests : IDisposable
	{
		private const string settingsPath = @"Software\OBMEMEX-Soft\Sticky Notes";
		private const string runPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
		private const string runName = "OBMEMEX-Soft Sticky Notes";

		/// <summary>
		/// xUnit builds a new instance for each test, so this holds the culture from before that
		/// test changes it, and Dispose can put it back.
		/// </summary>
		private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

		public void Dispose()
		{
			Thread.CurrentThread.CurrentCulture = culture;
			RegistryAccess.TryDeleteValue("TestBool");
			RegistryAccess.TryDeleteValue("TestDate");
			RegistryAccess.TrySetAutorun("unused", false);
		}

		private static object Stored(string path, string name)
		{
			using(var key = Registry.CurrentUser.OpenSubKey(path))
			{
				return key == null ? null : key.GetValue(name);
			}
		}

		[Fact]
		public void BooleansAndDatesAreStoredAsInvariantText()
		{
			// A culture with another date order and decimal mark must not change what is stored.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			var date = new DateTime(2024, 12, 31, 23, 59, 58);

			RegistryAccess.TrySetValue("TestBool", true);
			RegistryAccess.TrySetValue<DateTime?>("TestDate", date);

			Assert.Equal("True", Stored(settingsPath, "TestBool"));
			// The expected text is built with the invariant culture. A date written with the
			// current de-DE culture puts the day before the month, so it would not match.
			Assert.Equal(date.ToString(CultureInfo.InvariantCulture), Stored(settingsPath, "TestDate"));
			Assert.True(RegistryAccess.TryGetValue("TestBool", false));
			Assert.Equal(date, RegistryAccess.TryGetValue<DateTime?>("TestDate"));
		}

		[Fact]
		public void NullDeletesAValueAndDefaultsAreRead()
		{
			RegistryAccess.TrySetValue("TestBool", false);
			RegistryAccess.TrySetValue<string>("TestBool", null);

			Assert.Null(Stored(settingsPath, "TestBool"));
			// With the value gone, a read gives the caller's default, or the type's default when
			// none is passed: null for DateTime? and 0 for int.
			Assert.True(RegistryAccess.TryGetValue("TestBool", true));
			Assert.Null(RegistryAccess.TryGetValue<DateTime?>("TestDate"));
			Assert.Equal(0, RegistryAccess.TryGetValue<int>("TestBool"));
		}

		[Fact]
		public void AutorunIsSetAndRemoved()
		{
			RegistryAccess.TrySetAutorun(@"C:\Sticky Notes\StickyNotes.Wpf.exe", true);
			Assert.True(RegistryAccess.TryGetAutorun());
			Assert.Equal(@"C:\Sticky Notes\StickyNotes.Wpf.exe", Stored(runPath, runName));

			RegistryAccess.TrySetAutorun(@"C:\Sticky Notes\StickyNotes.Wpf.exe", false);
			Assert.False(RegistryAccess.TryGetAutorun());
		}

		[Fact]
		public void FixAutorunRepointsOnlyAnExistingEntry()
		{
			// With no entry present, FixAutorun must not create one; it only repoints an entry
			// that already exists.
			RegistryAccess.FixAutorun(@"C:\New\StickyNotes.Wpf.exe");
			Assert.False(RegistryAccess.TryGetAutorun());

			RegistryAccess.TrySetAutorun(@"C:\Old\StickyNotes.Wpf.exe", true);
			RegistryAccess.FixAutorun(@"C:\New\StickyNotes.Wpf.exe");
			Assert.Equal(@"C:\New\StickyNotes.Wpf.exe", Stored(runPath, runName));
		}
	}
}
