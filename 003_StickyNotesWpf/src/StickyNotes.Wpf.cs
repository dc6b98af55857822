/*
 * Adapts shared settings and sync state for WPF bindings, runs the update check and install flow,
 * and starts the application as a single instance. The converters turn the automatic-sync flag and
 * frequency into a SyncMode and back, and turn the last sync result into status text.
 * UpdateManager queries a SOAP update service and shows task dialogs on the owner's dispatcher.
 * When the user accepts, it downloads an installer to the temp folder, starts it and shuts the
 * application down. EntryPoint lets SingleInstanceManager decide whether this launch creates App
 * or forwards its arguments to the running window, and App's jump list tasks relaunch the exe with
 * exactly those switches.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using StickyNotes.Core;
using StickyNotes.Wpf.Resources;
using StickyNotes.Wpf.UpdateServiceReference;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shell;
namespace StickyNotes.Wpf
{
	/// <summary>
	/// Gives localized display text for SyncMode values when a string is requested, for example to
	/// list the modes in a selector.
	/// </summary>
	internal class SyncModeTypeConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is SyncMode)
			{
				SyncMode syncMode = (SyncMode)value;
				switch (syncMode)
				{
					case SyncMode.Manual:
						return Strings.SettingsSyncModeManual;

					case SyncMode.SyncEvery10Min:
						return Strings.SettingsSyncMode10Min;

					case SyncMode.SyncEvery30Min:
						return Strings.SettingsSyncMode30Min;

					case SyncMode.SyncEvery60Min:
						return Strings.SettingsSyncMode60Min;

					case SyncMode.SyncEvery120Min:
						return Strings.SettingsSyncMode120Min;

					// A SyncMode value with no case here, such as a cast integer, shows its raw
					// enum text instead of failing.
					default:
						return value.ToString();
				}
			}

			// Non-string targets and non-SyncMode values use the base TypeConverter behavior.
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
namespace StickyNotes.Wpf
{
	/// <summary>
	/// Joins two bound values into one status string: index 0 is the last sync result (nullable
	/// bool) and index 1 is the exception from that sync.
	/// </summary>
	internal class LastSyncResultValueConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Either value may be null, meaning no sync has run yet or no exception was kept. Any
			// other shape or type returns Binding.DoNothing, so the target keeps its current text.
			if (values != null && values.Length == 2 && (values[0] == null || values[0] is bool?) && (values[1] == null || values[1] is Exception))
			{
				bool? lastSyncResult = (bool?)values[0];
				Exception lastSyncException = (Exception)values[1];
				string syncResultStr = "";

				// A null result means no sync has happened, so the empty string is returned.
				if (lastSyncResult.HasValue)
				{
					if (lastSyncResult.Value)
					{
						syncResultStr = Strings.BalloonCompletedTitle;
					}
					else
					{
						if (lastSyncException == null)
						{
							syncResultStr = Strings.BalloonErrorTitle;
						}
						else
						{
							// For example, a failed sync whose exception message is "Timeout"
							// gives the error title, a blank line, then "Timeout".
							syncResultStr = Strings.BalloonErrorTitle + Environment.NewLine + Environment.NewLine + lastSyncException.Message;
						}
					}
				}

				return syncResultStr;
			}

			return Binding.DoNothing;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
namespace StickyNotes.Wpf
{
	/// <summary>
	/// Maps two bound settings, whether automatic sync is allowed and a frequency in minutes, to
	/// one SyncMode. ConvertBack returns them in the same order.
	/// </summary>
	internal class SyncModeValueConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values != null && values.Length == 2 && values[0] is bool && values[1] is int)
			{
				bool isAutomaticAllowed = (bool)values[0];
				int syncFrequency = (int)values[1];

				// When automatic sync is off, the frequency is ignored entirely.
				if (!isAutomaticAllowed)
				{
					return SyncMode.Manual;
				}

				// Frequencies round down to the nearest bucket. 200 gives 120-min, 90 gives
				// 60-min, 45 gives 30-min, and anything under 30, including 0 or negative values,
				// gives 10-min.
				if (syncFrequency >= 120)
				{
					return SyncMode.SyncEvery120Min;
				}

				if (syncFrequency >= 60)
				{
					return SyncMode.SyncEvery60Min;
				}

				if (syncFrequency >= 30)
				{
					return SyncMode.SyncEvery30Min;
				}

				return SyncMode.SyncEvery10Min;
			}

			return Binding.DoNothing;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			if (value is SyncMode)
			{
				SyncMode syncMode = (SyncMode)value;

				switch (syncMode)
				{
					// Manual returns only the flag element, with no frequency element.
					case SyncMode.Manual:
						return new object[] { false };

					case SyncMode.SyncEvery10Min:
						return new object[] { true, 10 };

					case SyncMode.SyncEvery30Min:
						return new object[] { true, 30 };

					case SyncMode.SyncEvery60Min:
						return new object[] { true, 60 };

					case SyncMode.SyncEvery120Min:
						return new object[] { true, 120 };

					// An unknown mode writes back automatic sync every 30 minutes.
					default:
						return new object[] { true, 30 };
				}
			}

			return new object[] { };
		}
	}
}
namespace StickyNotes.Wpf
{
	/// <summary>
	/// Static coordinator for update checks. Check starts an asynchronous service call, and its
	/// completion handler shows dialogs through the owner's dispatcher. Accepting the install leads
	/// to a download dialog and then an application shutdown.
	/// </summary>
	internal class UpdateManager
	{
		/// <summary>
		/// Set before the service call and cleared at the end of the completion handler. A Check
		/// made while a request is pending returns without doing anything.
		/// </summary>
		private static bool updateCheckerRunning = false;
		/// <summary>
		/// Set only just before Shutdown when the downloaded installer has started; read through
		/// ShutdownInitiated.
		/// </summary>
		private static bool shutdownInitiated = false;

		public static Version CurrentVersion
		{
			// Uses the version of the assembly that defines MainWindow.
			get { return typeof(MainWindow).Assembly.GetName().Version; }
		}

		public static string CurrentVersionDisplayString
		{
			get
			{
				Version currentVersion = CurrentVersion;

				if (currentVersion.Revision > 0)
				{
					return currentVersion.ToString(4);
				}

				if (currentVersion.Build > 0)
				{
					return currentVersion.ToString(3);
				}

				return currentVersion.ToString(2);
			}
		}

		public static bool UpdateCheckerRunning
		{
			get { return updateCheckerRunning; }
		}

		public static bool ShutdownInitiated
		{
			get { return shutdownInitiated; }
		}

		/// <summary>
		/// With showMessages true, errors and the "no update" dialog are shown, and a remembered
		/// skipped version is overridden. With it false, the only dialog that can appear is for a
		/// newer version that is not being skipped.
		/// </summary>
		public static void Check(Window owner, bool showMessages)
		{
			if (owner == null)
			{
				throw new ArgumentNullException("owner");
			}

			if (updateCheckerRunning)
			{
				// Only one update checker can be active at one point
				return;
			}

			// Check for new updates
			updateCheckerRunning = true;

			UpdateServiceSoapClient updateServiceClient = new UpdateServiceSoapClient();
			// The handler is registered before the async call starts. Because dialogs go through
			// Dispatcher.Invoke, the handler waits until they close, so updateCheckerRunning stays
			// true while any update dialog is open.
			updateServiceClient.IsUpdateAvailableUrlCompleted += (s, e) =>
			{
				// A cancelled call shows nothing, but it still releases the client and the running
				// flag below.
				if (!e.Cancelled)
				{
					if (e.Error != null)
					{
						if (showMessages)
						{
							owner.Dispatcher.Invoke(new Action(() => DialogManager.ShowError(owner, Strings.MessageBoxUpdateErrorText + Environment.NewLine + Environment.NewLine + e.Error.Message)));
						}
					}
					else
					{
						bool updateAvailable = e.Result;

						if (updateAvailable)
						{
							Version updateVersion;
							Uri updateUri;

							// If the service returns an unparsable version or a URL that is not
							// absolute, the offer is dropped silently, even on a manual check.
							if (Version.TryParse(e.updateVersion, out updateVersion) && Uri.TryCreate(e.updateUrl, UriKind.Absolute, out updateUri))
							{
								bool ignoreUpdate = false;

								Version configIgnoreVersion;
								// IgnoreUpdate holds the version the user chose to skip. For
								// example, a stored 2.1 suppresses offers of 2.1 and 2.0.5 but not
								// 2.2. A missing or unparsable setting ignores nothing.
								if (Version.TryParse(Model.Configuration.IgnoreUpdate, out configIgnoreVersion))
								{
									ignoreUpdate = updateVersion <= configIgnoreVersion;
								}

								if (!ignoreUpdate || showMessages)
								{
									owner.Dispatcher.Invoke(new Action(() => ShowUpdateAvailable(owner, updateVersion, updateUri, e.changes != null ? e.changes.ToArray() : null)));
								}
							}
						}
						else if (showMessages)
						{
							owner.Dispatcher.Invoke(new Action(() => ShowUpdateNotAvailable(owner)));
						}
					}
				}

				// The call is over, so its channel is released; Abort does not throw on a faulted one.
				updateServiceClient.Abort();
				updateCheckerRunning = false;
			};
			// Sends the current version, the OS version string and the UI culture name, then
			// returns at once; the result arrives in the handler above.
			updateServiceClient.IsUpdateAvailableUrlAsync(CurrentVersion.ToString(), Environment.OSVersion.VersionString, Thread.CurrentThread.CurrentUICulture.Name);
		}

		/// <summary>
		/// Command buttons are indexed in order: 0 installs, 1 opens the website, 2 cancels. The
		/// verification checkbox records the offered version as skipped.
		/// </summary>
		private static void ShowUpdateAvailable(Window owner, Version updateVersion, Uri updateUri, string[] changes)
		{
			if (owner == null)
			{
				throw new ArgumentNullException("owner");
			}

			// Configure options
			TaskDialogInterop.TaskDialogOptions options = new TaskDialogInterop.TaskDialogOptions()
			{
				Owner = owner,
				Title = "Sticky Notes",
				MainInstruction = Strings.MessageBoxUpdateTitle,
				AllowDialogCancellation = true,
				CommandButtons = new[] { Strings.MessageBoxUpdateInstall, Strings.MessageBoxUpdateVisitWebsite, Strings.ButtonCancel },
				VerificationText = Strings.MessageBoxUpdateDontRemind
			};

			if (changes != null && changes.Length > 0)
			{
				// Each change line becomes "- text", and empty or null entries become blank lines.
				options.Content = Strings.MessageBoxUpdateAvailableText + Environment.NewLine + Environment.NewLine + Strings.MessageBoxUpdateChanges + Environment.NewLine + string.Join(Environment.NewLine, changes.Select(item => !string.IsNullOrEmpty(item) ? string.Format("- {0}", item) : ""));
			}
			else
			{
				options.Content = Strings.MessageBoxUpdateAvailableText;
			}

			options.VerificationByDefault = false;

			// Show dialog
			if (owner.WindowState == WindowState.Minimized)
			{
				owner.WindowState = WindowState.Normal;
			}

			TaskDialogInterop.TaskDialogResult result = TaskDialogInterop.TaskDialog.Show(options);

			// Every close overwrites the stored skip version, even through Cancel: a checked box
			// stores this version, and an unchecked box clears any earlier skip.
			if (result.VerificationChecked == true)
			{
				Model.Configuration.IgnoreUpdate = updateVersion.ToString();
			}
			else
			{
				Model.Configuration.IgnoreUpdate = null;
			}

			// Install opens the download dialog, so this method does not return until that dialog
			// is closed too.
			if (result.CommandButtonResult == 0)
			{
				ShowUpdateDownloading(owner, updateUri);
			}

			if (result.CommandButtonResult == 1)
			{
				// A failure to open the website is swallowed, and the dialog simply ends.
				try
				{
					Process.Start(Constants.WebsiteUrl.AbsoluteUri);
				}
				catch
				{
				}
			}
		}

		private static void ShowUpdateNotAvailable(Window owner)
		{
			if (owner == null)
			{
				throw new ArgumentNullException("owner");
			}

			TaskDialogInterop.TaskDialogOptions options = new TaskDialogInterop.TaskDialogOptions()
			{
				Owner = owner,
				Title = "Sticky Notes",
				MainInstruction = Strings.MessageBoxUpdateTitle,
				Content = Strings.MessageBoxUpdateNotAvailableText,
				AllowDialogCancellation = true,
				CustomButtons = new[] { Strings.ButtonOK }
			};

			if (owner.WindowState == WindowState.Minimized)
			{
				owner.WindowState = WindowState.Normal;
			}

			TaskDialogInterop.TaskDialog.Show(options);
		}

		/// <summary>
		/// The download runs on WebClient events while the modal task dialog's timer callback polls
		/// the captured progress and closeDialog locals. Only the callback touches the dialog
		/// itself.
		/// </summary>
		private static void ShowUpdateDownloading(Window owner, Uri updateUri)
		{
			if (owner == null)
			{
				throw new ArgumentNullException("owner");
			}

			int progress = 0;
			bool closeDialog = false;

			// Configure task dialog
			TaskDialogInterop.TaskDialogOptions options = new TaskDialogInterop.TaskDialogOptions()
			{
				Owner = owner,
				Title = "Sticky Notes",
				MainInstruction = Strings.MessageBoxUpdateTitle,
				Content = Strings.MessageBoxUpdateDownloadingText,
				AllowDialogCancellation = true,
				CustomButtons = new[] { Strings.ButtonCancel },
				ShowProgressBar = true,
				EnableCallbackTimer = true,
				Callback = (dialog, args, o) =>
				{
					// A button click returns straight away without updating progress or handling a
					// pending close request.
					if (args.Notification == TaskDialogInterop.VistaTaskDialogNotification.ButtonClicked)
					{
						return false;
					}

					dialog.SetProgressBarPosition(progress);

					// After the download finishes, the dialog is closed by pressing a button in
					// code. The native dialog uses ClickButton and the WPF fallback uses its
					// button command, and the flag is then reset so this happens only once.
					if (closeDialog)
					{
						var vista = dialog as TaskDialogInterop.VistaActiveTaskDialog;
						if (vista != null)
						{
							vista.ClickButton(500);
						}

						var fallback = dialog as TaskDialogInterop.TaskDialogViewModel;
						if (fallback != null)
						{
							fallback.NormalButtonCommand.Execute(null);
						}

						closeDialog = false;
					}

					return true;
				}
			};

			// Show downloading
			string fileName = Path.Combine(Path.GetTempPath(), "StickyNotesUpdate.exe");
			WebClient webClient = new WebClient();

			webClient.DownloadProgressChanged += (s, e) =>
			{
				// Written by the download events and read by the dialog on its next timer tick.
				progress = e.ProgressPercentage;
			};

			// If the download was not cancelled, the dialog is asked to close and then either the
			// error is shown or the installer is started and the application shuts down. A
			// cancelled download only disposes the client.
			webClient.DownloadFileCompleted += (s, e) =>
			{
				if (!e.Cancelled)
				{
					closeDialog = true;

					if (e.Error != null)
					{
						owner.Dispatcher.Invoke(new Action(() => DialogManager.ShowError(owner, e.Error.Message)));
					}
					else
					{
						try
						{
							Process.Start(fileName);
							// Set before Shutdown so ShutdownInitiated is already true while the
							// application exits.
							shutdownInitiated = true;
							Application.Current.Shutdown();
						}
						catch (Exception ex)
						{
							owner.Dispatcher.Invoke(new Action(() => DialogManager.ShowError(owner, ex.Message)));
						}
					}
				}

				webClient.Dispose();
			};

			// Started before Show because Show blocks until the dialog closes.
			webClient.DownloadFileAsync(updateUri, fileName);

			if (owner.WindowState == WindowState.Minimized)
			{
				owner.WindowState = WindowState.Normal;
			}

			TaskDialogInterop.TaskDialog.Show(options);

			// The dialog is closed, stop the download if it is still running
			webClient.CancelAsync();
		}
	}
}
namespace StickyNotes.Wpf
{
	/// <summary>
	/// Shows the username, or the "not configured" text when the value is null or is not a string.
	/// </summary>
	internal class UsernameValueConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string username = value as string;

			if (username != null)
			{
				return username;
			}

			return Strings.SettingsAccountNotConfigured;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
namespace StickyNotes.Wpf
{
	/// <summary>
	/// Carries the exception from a failed validation; a null exception is rejected.
	/// </summary>
	internal class ValidateFailedEventArgs : EventArgs
	{
		public Exception Exception { get; private set; }

		public ValidateFailedEventArgs(Exception exception)
		{
			if (exception == null)
			{
				throw new ArgumentNullException("exception");
			}

			Exception = exception;
		}
	}
}
namespace StickyNotes.Wpf
{
	public partial class App : Application
	{
		/// <summary>
		/// Each jump list task relaunches this exe with one switch, and the running instance acts
		/// on it in SingleInstanceManager_NextInstanceStarted. Model.Init runs here so the model
		/// exists before any window uses it.
		/// </summary>
		public App()
		{
			// Add notification options for the taskbar (jumplist)
			JumpTask addNoteTask = new JumpTask();
			addNoteTask.Title = Strings.JumpTaskAddNoteTitle;
			addNoteTask.Description = Strings.JumpTaskAddNoteDescription;
			addNoteTask.ApplicationPath = GetExeName();
			addNoteTask.Arguments = "/addnote";
			addNoteTask.IconResourcePath = Path.Combine(Path.GetDirectoryName(GetExeName()), "Add.ico");

			JumpTask syncNowTask = new JumpTask();
			syncNowTask.Title = Strings.JumpTaskSyncNowTitle;
			syncNowTask.Description = Strings.JumpTaskSyncNowDescription;
			syncNowTask.ApplicationPath = GetExeName();
			syncNowTask.Arguments = "/syncnow";
			syncNowTask.IconResourcePath = Path.Combine(Path.GetDirectoryName(GetExeName()), "Sync.ico");

			JumpTask settingsTask = new JumpTask();
			settingsTask.Title = Strings.JumpTaskSettingsTitle;
			settingsTask.Description = Strings.JumpTaskSettingsDescription;
			settingsTask.ApplicationPath = GetExeName();
			settingsTask.Arguments = "/showsettings";
			settingsTask.IconResourcePath = Path.Combine(Path.GetDirectoryName(GetExeName()), "Settings.ico");

			JumpTask aboutTask = new JumpTask();
			aboutTask.Title = Strings.JumpTaskAboutTitle;
			aboutTask.Description = Strings.JumpTaskAboutDescription;
			aboutTask.ApplicationPath = GetExeName();
			aboutTask.Arguments = "/showabout";
			// The about task has no icon file and uses an icon index of -1.
			aboutTask.IconResourceIndex = -1;

			JumpList jumpList = new JumpList();
			jumpList.JumpItems.Add(addNoteTask);
			jumpList.JumpItems.Add(syncNowTask);
			jumpList.JumpItems.Add(settingsTask);
			jumpList.JumpItems.Add(aboutTask);
			jumpList.ShowFrequentCategory = false;
			jumpList.ShowRecentCategory = false;
			JumpList.SetJumpList(this, jumpList);

			// Instantiate the model for future use
			Model.Init(GetExeName());
		}

		private string GetExeName()
		{
			return Assembly.GetEntryAssembly().Location;
		}
	}
}
namespace StickyNotes.Wpf
{
	public static class EntryPoint
	{
		private static App app;

		/// <summary>
		/// SingleInstanceManager.Run raises Started in the first instance, which then runs the
		/// whole application here. Any exception from Run is shown in a message box.
		/// </summary>
		[STAThreadAttribute()]
		public static void Main(string[] args)
		{
			// Subscribe to SingleInstance events
			SingleInstanceManager.Started += new EventHandler<StartedEventArgs>(SingleInstanceManager_Started);
			SingleInstanceManager.NextInstanceStarted += new EventHandler<StartedEventArgs>(SingleInstanceManager_NextInstanceStarted);
			SingleInstanceManager.QueryWindowHandle += new EventHandler<QueryWindowHandleEventArgs>(SingleInstanceManager_QueryWindowHandle);

			try
			{
				SingleInstanceManager.Run(args);
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "Sticky Notes", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private static void SingleInstanceManager_Started(object sender, StartedEventArgs e)
		{
			// The field is assigned before Run, which blocks until the application exits, so the
			// other handlers can reach the dispatcher meanwhile.
			app = new App();
			app.InitializeComponent();
			app.Run();
		}

		/// <summary>
		/// Handles a later launch of the exe inside the first instance. Before App exists, the
		/// request is dropped.
		/// </summary>
		private static void SingleInstanceManager_NextInstanceStarted(object sender, StartedEventArgs e)
		{
			if (app == null)
			{
				return;
			}

			// Because opening a window might block the caller for a while, dispatch and don't wait for a return
			app.Dispatcher.BeginInvoke(new Action(() =>
			{
				MainWindow mainWindow = app.MainWindow as MainWindow;
				if (mainWindow != null)
				{
					// Unhide window
					mainWindow.ShowWindow();

					// Check the command lines
					if (e.Args != null)
					{
						// Switches are matched case-insensitively and independently, so one launch
						// can add a note, sync, and open both windows in this order.
						if (e.Args.Contains("/addnote", StringComparer.OrdinalIgnoreCase))
						{
							Model.Notes.Add(new NoteItem());
						}

						if (e.Args.Contains("/syncnow", StringComparer.OrdinalIgnoreCase))
						{
							Model.SyncManager.Sync();
						}

						if (e.Args.Contains("/showsettings", StringComparer.OrdinalIgnoreCase))
						{
							mainWindow.ShowSettingsWindow();
						}

						if (e.Args.Contains("/showabout", StringComparer.OrdinalIgnoreCase))
						{
							mainWindow.ShowAboutWindow();
						}
					}
				}
			}));
		}

		/// <summary>
		/// Uses a blocking Invoke because the caller needs the handle as its result. It stays unset
		/// while the main window is not yet a MainWindow.
		/// </summary>
		private static void SingleInstanceManager_QueryWindowHandle(object sender, QueryWindowHandleEventArgs e)
		{
			if (app == null)
			{
				return;
			}

			app.Dispatcher.Invoke(new Action(() =>
			{
				MainWindow mainWindow = app.MainWindow as MainWindow;
				if (mainWindow != null)
				{
					e.WindowHandle = new WindowInteropHelper(mainWindow).Handle;
				}
			}));
		}
	}
}
namespace StickyNotes.Wpf
{
	/// <summary>
	/// Swaps Source between two images on mouse enter and leave. Setting either image while it is
	/// the active one updates Source at once, so the order of assignment and hovering does not
	/// matter.
	/// </summary>
	internal class HoverImage : Image
	{
		private bool isHovered;
		private ImageSource sourceNormal;
		private ImageSource sourceHover;

		public bool IsHovered
		{
			get { return isHovered; }
			private set
			{
				isHovered = value;

				if (!IsHovered)
				{
					Source = SourceNormal;
				}
				else
				{
					Source = SourceHover;
				}
			}
		}

		public ImageSource SourceNormal
		{
			get { return sourceNormal; }
			set
			{
				sourceNormal = value;

				if (!IsHovered)
				{
					Source = SourceNormal;
				}
			}
		}

		public ImageSource SourceHover
		{
			get { return sourceHover; }
			set
			{
				sourceHover = value;

				if (IsHovered)
				{
					Source = SourceHover;
				}
			}
		}

		public HoverImage()
		{
			MouseEnter += HoverImage_MouseEnter;
			MouseLeave += HoverImage_MouseLeave;
		}

		private void HoverImage_MouseEnter(object sender, MouseEventArgs e)
		{
			IsHovered = true;
		}

		private void HoverImage_MouseLeave(object sender, MouseEventArgs e)
		{
			IsHovered = false;
		}
	}
}
