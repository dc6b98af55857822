/*
 * Holds the application's user settings, each as a property backed by a field. Each field is read
 * from the registry through RegistryAccess, with a default when the value is missing. Setters
 * update the field, raise PropertyChanged and then write the new value back, so bindings and
 * storage stay in step. Field initializers load the values before the constructor runs; the
 * constructor then parses the installed version. Username and password are kept encrypted through
 * Encrypt and Decrypt, which other classes also use for their own secrets.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.ComponentModel;
using System.Windows.Media;
using DataProtection = System.Security.Cryptography.DataProtectionScope;
using Permissions = System.Security.Permissions;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace StickyNotes.Core
{
	public class Configuration : INotifyPropertyChanged
	{
		#region Fields

		// Placeholder key material: 32-byte AES key and 16-byte IV.
		private static readonly byte[] cKey = new byte[32];
		/// <summary>
		/// Key and IV used only by DecryptAes, for the fallback path in Decrypt.
		/// </summary>
		private static readonly byte[] cIV = new byte[16];

		/// <summary>
		/// Each name serves as the registry value name and, for every property except the screen
		/// number, also as the PropertyChanged property name.
		/// </summary>
		private const string usernameName = "Username";
		private const string passwordName = "Password";
		private const string clientTypeName = "ClientType";
		private const string installedVersionName = "InstalledVersion";
		private const string initializedName = "Initialized";
		private const string showDeleteNoteConfirmationName = "ShowDeleteNoteConfirmation";
		private const string nextPositionName = "NextPosition";
		private const string autoSyncName = "AutoSync";
		private const string autoSyncIntervalName = "AutoSyncInterval";
		private const string instantSyncName = "InstantSync";
		private const string showSyncMessagesName = "ShowSyncMessages";
		private const string fontFamilyName = "FontFamily";
		private const string fontSizeName = "FontSize";
		private const string autoCheckUpdatesName = "AutoCheckUpdates";
		private const string ignoreUpdateName = "IgnoreUpdate";
		private const string showInTaskbarName = "ShowInTaskbar";
		private const string screenNumberName = "Screen";
		private const string lastUpdateCheckName = "LastUpdateCheck";
		private const string displayOAuthInfoName = "DisplayOAuthInfo";

		#endregion

		#region Constructor

		public Configuration()
		{
			// A missing or unparsable stored string leaves InstalledVersion null rather than
			// throwing.
			string text = RegistryAccess.TryGetValue<string>(installedVersionName);
			if(text == null || !Version.TryParse(text, out installedVersion))
			{
				installedVersion = null;
			}
		}

		#endregion

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no subscribers the handler is null and raising does nothing.
		/// </summary>
		protected void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if(PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}

		#endregion

		#region Encryption

		/// <summary>
		/// Protects the UTF-8 bytes with Windows data protection for the current user, so only that
		/// user can unprotect them; null in gives null out.
		/// </summary>
		public static byte[] Encrypt(string data)
		{
			if(data == null)
			{
				return null;
			}

			return ProtectedData.Protect(Encoding.UTF8.GetBytes(data), null, DataProtection.CurrentUser);
		}

		/// <summary>
		/// Values that fail to decrypt with the user's data protection are decrypted again with the
		/// fixed AES key and IV, so both stored formats can be read; a value that neither reads, such
		/// as one copied from another user's profile, gives null.
		/// </summary>
		public static string Decrypt(byte[] data)
		{
			if(data == null)
			{
				return null;
			}

			// The current-user protection is tried first because Encrypt always writes that
			// format.
			try
			{
				return Encoding.UTF8.GetString(ProtectedData.Unprotect(data, null, DataProtection.CurrentUser));
			}
			catch(CryptographicException)
			{
				try
				{
					return DecryptAes(data);
				}
				catch(CryptographicException)
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Reads the whole decrypted stream as UTF-8; a wrong key or corrupt data surfaces as a
		/// CryptographicException, which Decrypt turns into null.
		/// </summary>
		private static string DecryptAes(byte[] data)
		{
			using(var aes = Aes.Create())
			using(var decryptor = aes.CreateDecryptor(cKey, cIV))
			using(var stream = new MemoryStream(data))
			using(var cryptoStream = new CryptoStream(stream, decryptor, CryptoStreamMode.Read))
			using(var reader = new StreamReader(cryptoStream, Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}

		#endregion

		#region Username

		/// <summary>
		/// Read and decrypted once when the object is built; a value that cannot be decrypted
		/// starts as null.
		/// </summary>
		private string username = Decrypt(RegistryAccess.TryGetValue<byte[]>(usernameName));
		public string Username
		{
			get
			{
				return username;
			}
			set
			{
				username = value;
				// Listeners are notified before the registry write is attempted.
				OnPropertyChanged(new PropertyChangedEventArgs(usernameName));
				// Encrypt(null) gives null, which is what is then handed to TrySetValue.
				RegistryAccess.TrySetValue(usernameName, Encrypt(value));
			}
		}

		#endregion

		#region Password

		/// <summary>
		/// Loaded and saved the same way as Username, through Decrypt and Encrypt.
		/// </summary>
		private string password = Decrypt(RegistryAccess.TryGetValue<byte[]>(passwordName));
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
				OnPropertyChanged(new PropertyChangedEventArgs(passwordName));
				RegistryAccess.TrySetValue(passwordName, Encrypt(value));
			}
		}

		#endregion

		#region ClientType

		/// <summary>
		/// Holds the provider name that ClientManager.CreateClientFactory matches, such as
		/// DropboxFactory.ClientType; it is stored as plain text.
		/// </summary>
		private string clientType = RegistryAccess.TryGetValue<string>(clientTypeName);
		public string ClientType
		{
			get
			{
				return clientType;
			}
			set
			{
				clientType = value;
				OnPropertyChanged(new PropertyChangedEventArgs(clientTypeName));
				RegistryAccess.TrySetValue(clientTypeName, value);
			}
		}

		#endregion

		#region InstalledVersion

		private Version installedVersion;
		public Version InstalledVersion
		{
			get
			{
				return installedVersion;
			}
			set
			{
				installedVersion = value;
				OnPropertyChanged(new PropertyChangedEventArgs(installedVersionName));
				// Stored as its ToString text so the constructor can parse it back with
				// Version.TryParse; null is passed through as null.
				RegistryAccess.TrySetValue(installedVersionName, value != null ? value.ToString() : null);
			}
		}

		#endregion

		#region Initialized

		private bool initialized = RegistryAccess.TryGetValue<bool>(initializedName, false);
		public bool Initialized
		{
			get
			{
				return initialized;
			}
			set
			{
				initialized = value;
				OnPropertyChanged(new PropertyChangedEventArgs(initializedName));
				RegistryAccess.TrySetValue(initializedName, value);
			}
		}

		#endregion

		#region ShowDeleteNoteConfirmation

		/// <summary>
		/// Delete confirmation stays on unless the user turns it off.
		/// </summary>
		private bool showDeleteNoteConfirmation = RegistryAccess.TryGetValue<bool>(showDeleteNoteConfirmationName, true);
		public bool ShowDeleteNoteConfirmation
		{
			get
			{
				return showDeleteNoteConfirmation;
			}
			set
			{
				showDeleteNoteConfirmation = value;
				OnPropertyChanged(new PropertyChangedEventArgs(showDeleteNoteConfirmationName));
				RegistryAccess.TrySetValue(showDeleteNoteConfirmationName, value);
			}
		}

		#endregion

		#region NextPosition

		private int nextPosition = RegistryAccess.TryGetValue<int>(nextPositionName, 0);
		public int NextPosition
		{
			get
			{
				return nextPosition;
			}
			set
			{
				nextPosition = value;
				OnPropertyChanged(new PropertyChangedEventArgs(nextPositionName));
				RegistryAccess.TrySetValue(nextPositionName, value);
			}
		}

		#endregion

		#region AutoSync

		/// <summary>
		/// Automatic sync, instant sync, sync messages and update checks all default to on.
		/// </summary>
		private bool autoSync = RegistryAccess.TryGetValue<bool>(autoSyncName, true);
		public bool AutoSync
		{
			get
			{
				return autoSync;
			}
			set
			{
				autoSync = value;
				OnPropertyChanged(new PropertyChangedEventArgs(autoSyncName));
				RegistryAccess.TrySetValue(autoSyncName, value);
			}
		}

		#endregion

		#region AutoSyncInterval

		/// <summary>
		/// Defaults to 30 when unset; the setter enforces no range.
		/// </summary>
		private int autoSyncInterval = RegistryAccess.TryGetValue<int>(autoSyncIntervalName, 30);
		public int AutoSyncInterval
		{
			get
			{
				return autoSyncInterval;
			}
			set
			{
				autoSyncInterval = value;
				OnPropertyChanged(new PropertyChangedEventArgs(autoSyncIntervalName));
				RegistryAccess.TrySetValue(autoSyncIntervalName, value);
			}
		}

		#endregion

		#region InstantSync

		private bool instantSync = RegistryAccess.TryGetValue<bool>(instantSyncName, true);
		public bool InstantSync
		{
			get
			{
				return instantSync;
			}
			set
			{
				instantSync = value;
				OnPropertyChanged(new PropertyChangedEventArgs(instantSyncName));
				RegistryAccess.TrySetValue(instantSyncName, value);
			}
		}

		#endregion

		#region ShowSyncMessages

		private bool showSyncMessages = RegistryAccess.TryGetValue<bool>(showSyncMessagesName, true);
		public bool ShowSyncMessages
		{
			get
			{
				return showSyncMessages;
			}
			set
			{
				showSyncMessages = value;
				OnPropertyChanged(new PropertyChangedEventArgs(showSyncMessagesName));
				RegistryAccess.TrySetValue(showSyncMessagesName, value);
			}
		}

		#endregion

		#region FontFamily

		/// <summary>
		/// The stored family name is used as is; an unset value falls back to the default family
		/// name given here.
		/// </summary>
		private FontFamily fontFamily = new FontFamily(RegistryAccess.TryGetValue<string>(fontFamilyName, "Segoe Print"));
		public FontFamily FontFamily
		{
			get
			{
				return fontFamily;
			}
			set
			{
				// Null is rejected because the registry value is taken from value.Source.
				if(value == null)
				{
					throw new ArgumentNullException("value");
				}
				fontFamily = value;
				OnPropertyChanged(new PropertyChangedEventArgs(fontFamilyName));
				RegistryAccess.TrySetValue(fontFamilyName, value.Source);
			}
		}

		#endregion

		#region FontSize

		/// <summary>
		/// Defaults to 16 and is stored as an int, so fractional sizes are not kept.
		/// </summary>
		private int fontSize = RegistryAccess.TryGetValue<int>(fontSizeName, 16);
		public int FontSize
		{
			get
			{
				return fontSize;
			}
			set
			{
				fontSize = value;
				OnPropertyChanged(new PropertyChangedEventArgs(fontSizeName));
				RegistryAccess.TrySetValue(fontSizeName, value);
			}
		}

		#endregion

		#region AutoCheckUpdates

		private bool autoCheckUpdates = RegistryAccess.TryGetValue<bool>(autoCheckUpdatesName, true);

		public bool AutoCheckUpdates
		{
			get
			{
				return autoCheckUpdates;
			}
			set
			{
				autoCheckUpdates = value;
				OnPropertyChanged(new PropertyChangedEventArgs(autoCheckUpdatesName));
				RegistryAccess.TrySetValue(autoCheckUpdatesName, value);
			}
		}

		#endregion

		#region IgnoreUpdate

		private string ignoreUpdate = RegistryAccess.TryGetValue<string>(ignoreUpdateName);

		public string IgnoreUpdate
		{
			get
			{
				return ignoreUpdate;
			}
			set
			{
				ignoreUpdate = value;
				OnPropertyChanged(new PropertyChangedEventArgs(ignoreUpdateName));
				RegistryAccess.TrySetValue(ignoreUpdateName, value);
			}
		}

		#endregion

		#region ShowInTaskbar

		/// <summary>
		/// Defaults to true only on Windows NT-family systems at version 6.1 or later, and to false
		/// elsewhere.
		/// </summary>
		private bool showInTaskbar = RegistryAccess.TryGetValue(showInTaskbarName, Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 1));
		public bool ShowInTaskbar
		{
			get
			{
				return showInTaskbar;
			}
			set
			{
				showInTaskbar = value;
				OnPropertyChanged(new PropertyChangedEventArgs(showInTaskbarName));
				RegistryAccess.TrySetValue(showInTaskbarName, value);
			}
		}

		#endregion

		#region ScreenNumber

		/// <summary>
		/// The default is the index of the primary screen within Screen.AllScreens: 1 when the
		/// primary is second in the list, or 0 when none is marked primary.
		/// </summary>
		private int screenNumber = RegistryAccess.TryGetValue(screenNumberName, System.Windows.Forms.Screen.AllScreens.Select((item, i) => new { Screen = item, Index = i }).Where(item => item.Screen.Primary).Select(item => item.Index).FirstOrDefault());
		public int ScreenNumber
		{
			get
			{
				return screenNumber;
			}
			set
			{
				screenNumber = value;
				// The event names the property, while the registry value uses the shorter name in
				// screenNumberName.
				OnPropertyChanged(new PropertyChangedEventArgs("ScreenNumber"));
				RegistryAccess.TrySetValue(screenNumberName, value);
			}
		}

		#endregion

		#region LastUpdateCheck

		private DateTime? lastUpdateCheck = RegistryAccess.TryGetValue<DateTime?>(lastUpdateCheckName);

		public DateTime? LastUpdateCheck
		{
			get
			{
				return lastUpdateCheck;
			}
			set
			{
				lastUpdateCheck = value;
				OnPropertyChanged(new PropertyChangedEventArgs(lastUpdateCheckName));
				RegistryAccess.TrySetValue(lastUpdateCheckName, value);
			}
		}

		#endregion

		#region DisplayOAuthInfo

		private bool displayOAuthInfo = RegistryAccess.TryGetValue<bool>(displayOAuthInfoName, false);

		public bool DisplayOAuthInfo
		{
			get
			{
				return displayOAuthInfo;
			}
			set
			{
				displayOAuthInfo = value;
				OnPropertyChanged(new PropertyChangedEventArgs(displayOAuthInfoName));
				RegistryAccess.TrySetValue(displayOAuthInfoName, value);
			}
		}

		#endregion

		#region Autorun

		/// <summary>
		/// Read from the autorun entry rather than from a settings value.
		/// </summary>
		private bool autorun = RegistryAccess.TryGetAutorun();
		public bool Autorun
		{
			get
			{
				return autorun;
			}
			set
			{
				autorun = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Autorun"));
				// Without a known executable path the registry entry is left untouched, though the
				// field and the event already reflect the new value.
				var exePath = Model.ExePath;
				if (!string.IsNullOrEmpty(exePath))
				{
					RegistryAccess.TrySetAutorun(exePath, value);
				}
			}
		}

		#endregion
	}
}
