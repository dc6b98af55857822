/*
 * Reads, writes and deletes named values under one fixed key in the current user's registry hive,
 * and manages an entry under the current user's Run key that holds an executable path. GetValue
 * and SetValue store bool and nullable DateTime as invariant-culture strings and other types as
 * given, and a null value deletes the entry. The Try variants turn any exception into the default
 * value or false.
 */
using Microsoft.Win32;
using System;
using System.Globalization;

namespace StickyNotes.Core
{
	internal static class RegistryAccess
	{
		private const string registryPath = @"Software\OBMEMEX-Soft\Sticky Notes";
		private const string autorunRegistryPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
		private const string autorunRegistryName = "OBMEMEX-Soft Sticky Notes";


		/// <summary>
		/// Returns false with a null value when the key or the named value does not exist.
		/// </summary>
		private static bool RegistryRead(string path, string name, out object value)
		{

			if (path == null)
				throw new ArgumentNullException("path");

			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
			{

				if (key == null)
				{
					value = null;
					return false;
				}

				value = key.GetValue(name);

				if (value == null)
					return false;

				return true;

			}

		}

		private static bool RegistryWrite(string path, string name, object value)
		{

			if (path == null)
				throw new ArgumentNullException("path");

			if (value == null)
				throw new ArgumentNullException("value");

			// CreateSubKey opens the key, or creates the whole path when it is missing.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
			{

				if (key == null)
					return false;

				key.SetValue(name, value);
				return true;

			}

		}

		private static bool RegistryDelete(string path, string name)
		{

			if (path == null)
				throw new ArgumentNullException("path");

			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
			{

				if (key == null)
					return false;

				// A value that is already absent counts as successfully deleted.
				if (key.GetValue(name) == null)
					return true;

				key.DeleteValue(name);
				return true;

			}

		}


		public static T GetValue<T>(string name, T defaultValue)
		{

			object value;

			if (!RegistryRead(registryPath, name, out value))
				return defaultValue;

			// A bool is stored as a string such as True; a stored non-string yields the default,
			// and an unparsable string throws.
			if (typeof(T) == typeof(bool))
			{

				if (value is string)
					return (T)(object)Convert.ToBoolean((string)value, CultureInfo.InvariantCulture);
				else
					return defaultValue;

			}

			// Only DateTime? is converted here; a request for a plain DateTime falls through to
			// the type test below and gets the default for a stored string.
			if (typeof(T) == typeof(DateTime?))
			{

				if (value is string)
					return (T)(object)Convert.ToDateTime((string)value, CultureInfo.InvariantCulture);
				else
					return defaultValue;

			}

			if (value is T)
				return (T)value;

			return defaultValue;

		}

		public static void SetValue<T>(string name, T data)
		{

			// Boxing allows a null test for any T, so a null reference or an empty DateTime?
			// deletes the value instead of writing it.
			if ((object)data == null)
				RegistryDelete(registryPath, name);
			else if (typeof(T) == typeof(bool))
				RegistryWrite(registryPath, name, Convert.ToString(data, CultureInfo.InvariantCulture));
			else if (typeof(T) == typeof(DateTime?))
				RegistryWrite(registryPath, name, Convert.ToString(data, CultureInfo.InvariantCulture));
			else
				RegistryWrite(registryPath, name, data);

		}

		public static void DeleteValue(string name)
		{

			RegistryDelete(registryPath, name);

		}

		public static bool GetAutorun()
		{

			object value;
			return RegistryRead(autorunRegistryPath, autorunRegistryName, out value);

		}

		public static void SetAutorun(string exePath, bool activate)
		{

			if (exePath == null)
				throw new ArgumentNullException("exePath");

			if (activate)
				RegistryWrite(autorunRegistryPath, autorunRegistryName, exePath);
			else
				RegistryDelete(autorunRegistryPath, autorunRegistryName);

		}



		public static T TryGetValue<T>(string name)
		{

			return TryGetValue<T>(name, default(T));

		}

		public static T TryGetValue<T>(string name, T defaultValue)
		{

			try
			{
				return GetValue<T>(name, defaultValue);
			}
			catch
			{
				return defaultValue;
			}

		}

		public static bool TrySetValue<T>(string name, T data)
		{

			try
			{
				SetValue<T>(name, data);
				return true;
			}
			catch
			{
				return false;
			}

		}

		public static bool TryDeleteValue(string name)
		{

			try
			{
				DeleteValue(name);
				return true;
			}
			catch
			{
				return false;
			}

		}

		public static bool TryGetAutorun()
		{

			try
			{
				return GetAutorun();
			}
			catch
			{
				return false;
			}

		}

		public static bool TrySetAutorun(string exePath, bool activate)
		{

			// This null check sits outside the try, so a null path still throws rather than
			// returning false.
			if (exePath == null)
				throw new ArgumentNullException("exePath");

			try
			{
				SetAutorun(exePath, activate);
				return true;
			}
			catch
			{
				return false;
			}

		}

		public static void FixAutorun(string exePath)
		{

			if (exePath == null)
				throw new ArgumentNullException("exePath");

			object value;

			// A missing entry means autorun is off, and it is left off; an existing entry is
			// rewritten only when its path differs, ignoring case.
			if (!RegistryRead(autorunRegistryPath, autorunRegistryName, out value))
				return;

			if (!string.Equals(value as string, exePath, StringComparison.OrdinalIgnoreCase))
				RegistryWrite(autorunRegistryPath, autorunRegistryName, exePath);

		}

	}
}
