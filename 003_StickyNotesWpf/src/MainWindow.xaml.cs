/*
 * Hosts the notes canvas, with one control per NoteItem held in a dictionary and kept in step with
 * Model.Notes through its add and remove events. Model and sync events are marshaled onto the
 * window's dispatcher, and sync progress is shown through the tray icon's state and balloons. The
 * tray menu, the sign-in prompt and a delayed update check are set up when the window loads. At
 * most one modal child window is open at a time, and closing the window asks for confirmation
 * unless an update shutdown is under way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using StickyNotes.Core;
using StickyNotes.Wpf.Resources;
using StickyNotes.NotifyIcon;
using System.Threading;

namespace StickyNotes.Wpf
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private NotifyIconWrapper notifyIcon;
        private WorkingAreaHelper workingAreaHelper;
        /// <summary>
        /// The modal dialog currently open through ShowDialogIfNoChild, or null when none is open.
        /// </summary>
        private Window childWindow;
        /// <summary>
        /// Maps each note to its control on the canvas; removing a note needs this map to find
        /// which child to take off the canvas.
        /// </summary>
        private Dictionary<NoteItem, Control> noteControls = new Dictionary<NoteItem, Control>();

        // #############################################################################################

        public MainWindow()
        {
            InitializeComponent();
            this.notifyIcon = new NotifyIconWrapper();
            this.workingAreaHelper = new WorkingAreaHelper();

            Model.Notes.NoteAdded += this.Notes_NoteAdded;
            Model.Notes.NoteRemoved += this.Notes_NoteRemoved;
            Model.SyncManager.SyncStarted += this.SyncManager_SyncStarted;
            Model.SyncManager.SyncSuccessful += this.SyncManager_SyncSuccessful;
            Model.SyncManager.SyncFailed += this.SyncManager_SyncFailed;

            // Existing notes are loaded after subscribing; AddNote returns the existing control
            // for a note that is already present, so a note seen by both routes gets only one
            // control.
            foreach (var item in Model.Notes)
            {
                AddNote(item);
            }
        }

        // #############################################################################################

        private void Notes_NoteAdded(object sender, NoteCollectionChangedEventArgs e)
        {
            try
            {
                // Invoke is synchronous, so the handler waits for the UI thread; any exception,
                // including from the dispatcher, is swallowed.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    var noteControl = this.AddNote(e.Note);
                    // Forces a layout pass so the new control's ActualWidth and ActualHeight are
                    // measured before CheckNotePosition uses them.
                    this.UpdateLayout();
                    this.CheckNotePosition(noteControl);
                    noteControl.Focus();
                }));
            }
            catch
            {
            }
        }

        private void Notes_NoteRemoved(object sender, NoteCollectionChangedEventArgs e)
        {
            try
            {
                // BeginInvoke only queues the removal, so the control may still be on the canvas
                // when the handler returns.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.RemoveNote(e.Note);
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Idempotent: a note that already has a control gets that control back rather than a
        /// second one.
        /// </summary>
        private Control AddNote(NoteItem note)
        {
            if (note == null) throw new ArgumentNullException("note");

            Control noteControl;

            if (this.noteControls.TryGetValue(note, out noteControl))
            {
                return noteControl;
            }
            else
            {
                noteControl = new NoteControl(note, this);
                this.noteControls[note] = noteControl;
                this.canvas.Children.Add(noteControl);
                return noteControl;
            }
        }

        private void RemoveNote(NoteItem note)
        {
            Control noteControl;

            if (this.noteControls.TryGetValue(note, out noteControl))
            {
                this.noteControls.Remove(note);
                this.canvas.Children.Remove(noteControl);
            }
        }

        private void CheckNotePositions()
        {
            foreach (Control noteControl in this.noteControls.Values)
            {
                this.CheckNotePosition(noteControl);
            }
        }

        /// <summary>
        /// Clamps a note inside the canvas, right and bottom edges first, then left and top. With a
        /// canvas 100 wide and a note 150 wide at left 10, the first rule sets left to -50 and the
        /// third resets it to 0, so an oversized note stays pinned to the top-left corner.
        /// </summary>
        private void CheckNotePosition(Control noteControl)
        {
            if (noteControl == null) return;

            if (Canvas.GetLeft(noteControl) + noteControl.ActualWidth > this.canvas.ActualWidth)
            {
                Canvas.SetLeft(noteControl, this.canvas.ActualWidth - noteControl.ActualWidth);
            }
            if (Canvas.GetTop(noteControl) + noteControl.ActualHeight > this.canvas.ActualHeight)
            {
                Canvas.SetTop(noteControl, this.canvas.ActualHeight - noteControl.ActualHeight);
            }
            if (Canvas.GetLeft(noteControl) < 0)
            {
                Canvas.SetLeft(noteControl, 0);
            }
            if (Canvas.GetTop(noteControl) < 0)
            {
                Canvas.SetTop(noteControl, 0);
            }
        }

        /// <summary>
        /// If a child dialog is already open, it is activated and the passed window is never shown.
        /// The finally block clears childWindow whether ShowDialog returns normally or throws.
        /// </summary>
        private void ShowDialogIfNoChild(Window window)
        {
            if (window == null) throw new ArgumentNullException("window");

            if (this.childWindow != null)
            {
                this.childWindow.Activate();
            }
            else
            {
                try
                {
                    this.childWindow = window;
                    window.ShowDialog();
                }
                finally
                {
                    this.childWindow = null;
                }
            }
        }

        // #############################################################################################

        public void FocusNote(NoteItem note)
        {
            Control noteControl;

            if (this.noteControls.TryGetValue(note, out noteControl))
            {
                // Moves the note to the end of the model's order, and re-adding the control makes
                // it the last canvas child, which WPF draws above its siblings when their ZIndex
                // values are equal.
                Model.Notes.MoveLast(note);
                this.canvas.Children.Remove(noteControl);
                this.canvas.Children.Add(noteControl);
                noteControl.Focus();
            }
        }

        public void CloseNote(NoteItem note)
        {
            // Only the control is removed; the note stays in Model.Notes.
            this.RemoveNote(note);
        }

        public void ShowWindow()
        {
            if (this.WindowState == WindowState.Minimized)
            {
                this.WindowState = WindowState.Normal;
            }
            this.Activate();
        }

        public void ShowSettingsWindow()
        {
            this.ShowDialogIfNoChild(new SettingsWindow { Owner = this });
        }

        public void ShowAboutWindow()
        {
            this.ShowDialogIfNoChild(new AboutWindow { Owner = this });
        }

        #region

        void SyncManager_SyncStarted(object sender, EventArgs e)
        {
            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Sets the busy state on the UI thread; errors are swallowed, as in the other
                    // sync handlers.
                    this.notifyIcon.State = NotifyIconState.Busy;
                }));
            }
            catch
            {
            }
        }

        void SyncManager_SyncSuccessful(object sender, EventArgs e)
        {
            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    this.notifyIcon.State = NotifyIconState.Normal;
                    // The completion balloon is shown only when ShowSyncMessages is enabled; the
                    // icon state is updated either way.
                    if (Model.Configuration.ShowSyncMessages)
                    {
                        this.notifyIcon.ShowBalloon(5000, Strings.BalloonCompletedTitle, Strings.BalloonCompletedText, BalloonIcon.Info);
                    }
                }));
            }
            catch
            {
            }
        }

        void SyncManager_SyncFailed(object sender, SyncFailedEventArgs e)
        {
            try
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    this.notifyIcon.State = NotifyIconState.Error;
                    if (Model.Configuration.ShowSyncMessages)
                    {
                        this.notifyIcon.ShowBalloon(5000, Strings.BalloonErrorTitle, Strings.BalloonErrorText, BalloonIcon.Error);
                    }
                }));
            }
            catch
            {
            }
        }

        void NotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            this.ShowWindow();
        }

        void NotifyIcon_AddNoteClick(object sender, EventArgs e)
        {
            this.ShowWindow();
            // Adding to the model raises NoteAdded, which creates, positions and focuses the
            // control.
            Model.Notes.Add(new NoteItem());
        }

        void NotifyIcon_SynchronizeNowClick(object sender, EventArgs e)
        {
            Model.SyncManager.Sync();
        }

        void NotifyIcon_SettingsClick(object sender, EventArgs e)
        {
            this.ShowSettingsWindow();
        }

        void NotifyIcon_AboutClick(object sender, EventArgs e)
        {
            this.ShowAboutWindow();
        }

        void NotifyIcon_ExitClick(object sender, EventArgs e)
        {
            // Exit is refused while a modal child is open; that child is brought forward instead.
            if (this.childWindow != null)
            {
                this.childWindow.Activate();
            }
            else
            {
                this.Close();
            }
        }
        #endregion

        #region window events
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            workingAreaHelper.Register(this);

            // notify icon
            notifyIcon.Text = "Sticky Notes";
            // Single and double clicks are both wired to the same handler, so either one restores
            // and activates the window.
            notifyIcon.Visible = true;
            // single click
            notifyIcon.Click += NotifyIcon_DoubleClick;
            // double click
            notifyIcon.DoubleClick += this.NotifyIcon_DoubleClick;
            // menu
            notifyIcon.AddMenuItem(Strings.JumpTaskAddNoteTitle, this.NotifyIcon_AddNoteClick);
            notifyIcon.AddMenuSeparator();
            notifyIcon.AddMenuItem(Strings.JumpTaskSyncNowTitle, this.NotifyIcon_SynchronizeNowClick);
            notifyIcon.AddMenuItem(Strings.JumpTaskSettingsTitle, this.NotifyIcon_SettingsClick);
            notifyIcon.AddMenuItem(Strings.JumpTaskAboutTitle, this.NotifyIcon_AboutClick);
            notifyIcon.AddMenuSeparator();
            notifyIcon.AddMenuItem(Strings.MenuExit, this.NotifyIcon_ExitClick);

            // Without a client or with an unauthenticated one, the sign-in window is shown
            // modally, so the rest of this handler waits until it is closed.
            if (Model.SyncManager.Client == null || !Model.SyncManager.Client.IsAuthenticated)
            {
                this.ShowDialogIfNoChild(new OAuthAccountWinwow { Owner = this });
            }
            
            // update
            if (Model.Configuration.AutoCheckUpdates)
            {
                // The one-argument Timer constructor passes the timer itself as the callback
                // state, so the callback can dispose its own timer. The callback runs on a
                // thread-pool thread, and errors from the update check are swallowed.
                var timer = new Timer(o =>
                {
                    try
                    {
                        ((Timer)o).Dispose();
                        UpdateManager.Check(this, false);
                    }
                    catch
                    {
                    }
                });
                // Fires once after 10000 ms; an infinite period means it does not repeat.
                timer.Change(10000, Timeout.Infinite);
            }
            // check position
            this.CheckNotePositions();
        }


        private void Window_Closing(object sender, CancelEventArgs e) {
            // During an update-driven shutdown the window closes without asking.
            if (UpdateManager.ShutdownInitiated) return;
            // Closing is cancelled unless the user confirms with Yes.
            e.Cancel = !DialogManager.ShowExitConfirmation(this);
        }

        private void Window_Closed(object sender, EventArgs e) {
            // Undoes the Register call from Window_Loaded before the helper and the tray icon are
            // disposed.
            workingAreaHelper.Unregister(this);
            this.notifyIcon.Dispose();
            this.workingAreaHelper.Dispose();
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Clamps every note again so a shrinking window does not leave notes outside the
            // visible canvas.
            this.CheckNotePositions();
        }
        #endregion
	}
}
