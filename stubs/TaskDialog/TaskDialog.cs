// Stand-in for the TaskDialog library (TaskDialogInterop), written for this project: not the real
// library, only the members it calls. It shows a plain WPF window with the main instruction, the
// content, the command buttons, a progress bar, the verification check box and the custom buttons.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace TaskDialogInterop
{
	public static class TaskDialog
	{
		private const int CustomButtonIdOffset = 500;
		private const int CommandButtonIdOffset = 2000;

		/// <summary>
		/// Shows the dialog and blocks until it closes.
		/// </summary>
		public static TaskDialogResult Show(TaskDialogOptions options)
		{
			// The library also shows main and footer icons, footer text, expanded information,
			// radio buttons and common buttons. This stub builds none of them, so a dialog that
			// uses them appears here without them.
			Window window = new Window
			{
				Title = options.Title,
				Owner = options.Owner,
				Width = 440,
				SizeToContent = SizeToContent.Height,
				ResizeMode = ResizeMode.NoResize,
				ShowInTaskbar = options.Owner == null,
				WindowStartupLocation = options.Owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen
			};
			TaskDialogViewModel viewModel = new TaskDialogViewModel(window, options);

			StackPanel panel = new StackPanel { Margin = new Thickness(12) };
			panel.Children.Add(new TextBlock { Text = options.MainInstruction, FontSize = 16, Foreground = Brushes.DarkBlue, TextWrapping = TextWrapping.Wrap });
			panel.Children.Add(new TextBlock { Text = options.Content, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 8, 0, 8) });

			if (options.CommandButtons != null)
			{
				for (int i = 0; i < options.CommandButtons.Length; i++)
				{
					panel.Children.Add(new Button { Content = options.CommandButtons[i], Command = viewModel.NormalButtonCommand, CommandParameter = CommandButtonIdOffset + i, HorizontalContentAlignment = HorizontalAlignment.Left, Padding = new Thickness(8, 4, 8, 4), Margin = new Thickness(0, 0, 0, 4) });
				}
			}

			if (options.ShowProgressBar)
			{
				viewModel.ProgressBar = new ProgressBar { Minimum = 0, Maximum = 100, Height = 16, Margin = new Thickness(0, 0, 0, 8) };
				panel.Children.Add(viewModel.ProgressBar);
			}

			CheckBox verification = null;
			if (options.VerificationText != null)
			{
				verification = new CheckBox { Content = options.VerificationText, IsChecked = options.VerificationByDefault, Margin = new Thickness(0, 4, 0, 8) };
				panel.Children.Add(verification);
			}

			if (options.CustomButtons != null)
			{
				StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
				for (int i = 0; i < options.CustomButtons.Length; i++)
				{
					buttons.Children.Add(new Button { Content = options.CustomButtons[i], Command = viewModel.NormalButtonCommand, CommandParameter = CustomButtonIdOffset + i, MinWidth = 75, Margin = new Thickness(8, 0, 0, 0) });
				}
				panel.Children.Add(buttons);
			}

			window.Content = panel;

			if (options.EnableCallbackTimer && options.Callback != null)
			{
				DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
				timer.Tick += (s, e) => viewModel.Notify(VistaTaskDialogNotification.Timer);
				window.Loaded += (s, e) => timer.Start();
				window.Closed += (s, e) => timer.Stop();
			}

			window.ShowDialog();

			TaskDialogResult result = new TaskDialogResult();
			int? clicked = viewModel.ClickedButtonId;
			if (clicked >= CommandButtonIdOffset)
			{
				result.CommandButtonResult = clicked - CommandButtonIdOffset;
			}
			else if (clicked >= CustomButtonIdOffset)
			{
				result.CustomButtonResult = clicked - CustomButtonIdOffset;
			}
			if (verification != null)
			{
				result.VerificationChecked = verification.IsChecked;
			}
			return result;
		}
	}
}
