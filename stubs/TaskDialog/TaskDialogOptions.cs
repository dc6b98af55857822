// Stand-in for the TaskDialog library (TaskDialogInterop), written for this project: only the
// members it calls.
using System.Windows;

namespace TaskDialogInterop
{
	/// <summary>
	/// Called when a button is clicked (return true to keep the dialog open) and, with
	/// EnableCallbackTimer, about every 200 ms while the dialog is open.
	/// </summary>
	public delegate bool TaskDialogCallback(IActiveTaskDialog dialog, VistaTaskDialogNotificationArgs args, object callbackData);

	public class TaskDialogOptions
	{
		public Window Owner;
		public string Title;
		public string MainInstruction;
		public string Content;
		public bool AllowDialogCancellation;
		public string[] CustomButtons;
		public string[] CommandButtons;
		public string VerificationText;
		public bool VerificationByDefault;
		public bool ShowProgressBar;
		public bool EnableCallbackTimer;
		public TaskDialogCallback Callback;
	}

	public enum VistaTaskDialogNotification
	{
		ButtonClicked,
		Timer
	}

	public class VistaTaskDialogNotificationArgs
	{
		public VistaTaskDialogNotification Notification { get; private set; }

		internal VistaTaskDialogNotificationArgs(VistaTaskDialogNotification notification)
		{
			Notification = notification;
		}
	}

	public class TaskDialogResult
	{
		/// <summary>Index of the clicked custom button, or null.</summary>
		public int? CustomButtonResult { get; internal set; }

		/// <summary>Index of the clicked command button, or null.</summary>
		public int? CommandButtonResult { get; internal set; }

		/// <summary>Whether the verification check box was ticked; null without one.</summary>
		public bool? VerificationChecked { get; internal set; }
	}
}
