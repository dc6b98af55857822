// Stand-in for the TaskDialog library (TaskDialogInterop), written for this project: only the
// members it calls.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TaskDialogInterop
{
	/// <summary>
	/// The open dialog as its callback sees it.
	/// </summary>
	public interface IActiveTaskDialog
	{
		void SetProgressBarPosition(int position);
	}

	/// <summary>
	/// The open dialog handed to the callback: clicking a button by its id (custom buttons from
	/// 500, command buttons from 2000) acts like the user's click.
	/// </summary>
	public class VistaActiveTaskDialog : IActiveTaskDialog
	{
		private readonly TaskDialogViewModel viewModel;

		internal VistaActiveTaskDialog(TaskDialogViewModel viewModel)
		{
			this.viewModel = viewModel;
		}

		public void ClickButton(int buttonId)
		{
			viewModel.NormalButtonCommand.Execute(buttonId);
		}

		public void SetProgressBarPosition(int position)
		{
			if (viewModel.ProgressBar != null)
			{
				viewModel.ProgressBar.Value = position;
			}
		}
	}

	/// <summary>
	/// Runs the dialog window: its buttons execute NormalButtonCommand with their id; null stands
	/// for no button. Unless the callback keeps the dialog open, the window closes.
	/// </summary>
	public class TaskDialogViewModel
	{
		private readonly Window window;
		private readonly TaskDialogOptions options;
		private readonly VistaActiveTaskDialog activeDialog;
		private bool closedByButton;

		internal TaskDialogViewModel(Window window, TaskDialogOptions options)
		{
			this.window = window;
			this.options = options;
			activeDialog = new VistaActiveTaskDialog(this);
			NormalButtonCommand = new ButtonCommand(this);

			window.Closing += (s, e) => e.Cancel = !closedByButton && !options.AllowDialogCancellation;
		}

		public ICommand NormalButtonCommand { get; private set; }

		internal ProgressBar ProgressBar { get; set; }

		internal int? ClickedButtonId { get; private set; }

		internal bool Notify(VistaTaskDialogNotification notification)
		{
			return options.Callback != null && options.Callback(activeDialog, new VistaTaskDialogNotificationArgs(notification), null);
		}

		private void ButtonClicked(object buttonId)
		{
			if (Notify(VistaTaskDialogNotification.ButtonClicked))
			{
				return;
			}

			ClickedButtonId = buttonId as int?;
			closedByButton = true;
			window.Close();
		}

		private class ButtonCommand : ICommand
		{
			private readonly TaskDialogViewModel viewModel;

			public ButtonCommand(TaskDialogViewModel viewModel)
			{
				this.viewModel = viewModel;
			}

			public event EventHandler CanExecuteChanged
			{
				add { }
				remove { }
			}

			public bool CanExecute(object parameter)
			{
				return true;
			}

			public void Execute(object parameter)
			{
				viewModel.ButtonClicked(parameter);
			}
		}
	}
}
