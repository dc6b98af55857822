/*
 * Shows one note as a movable, resizable control on a canvas, bound to the note through its
 * DataContext. The constructor builds a context menu with clipboard commands, colour choices and a
 * sync entry. If the note has no position yet, the constructor also gives it a cascading start
 * position. The thumb drag handlers move the control or resize it by changing the Canvas attached
 * properties and Width/Height. The drag-completed handler then writes those values back to the
 * note through their bindings. Mouse and hover handlers tell the main window which note is
 * focused, add a new note, or delete this one after an optional confirmation.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using StickyNotes.Core;

namespace StickyNotes.Wpf
{
  using static StickyNotes.Core.Model;
  /// <summary>
  /// Interaction logic for NoteControl.xaml
  /// </summary>
  public partial class NoteControl : System.Windows.Controls.UserControl
  {
    /// <summary>
    /// The note being shown; it is also the DataContext, and the colour menu items write to its
    /// Color.
    /// </summary>
    private NoteItem note;
    private MainWindow mainWindow;

    /// <summary>
    /// Both arguments must be non-null; otherwise an ArgumentNullException is thrown before any
    /// state is set.
    /// </summary>
    public NoteControl(NoteItem note, MainWindow mainWindow)
    {
      if (note == null)
      {
        throw new ArgumentNullException("note");
      }

      if (mainWindow == null)
      {
        throw new ArgumentNullException("mainWindow");
      }

      this.note = note;
      this.mainWindow = mainWindow;
      // Assigned before InitializeComponent, so the bindings in the markup resolve against this
      // note.
      this.DataContext = note;

      InitializeComponent();

      // textbox with context menu
      this.textBox1.ContextMenu = new ContextMenu();
      this.textBox1.ContextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.Cut });
      this.textBox1.ContextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.Copy });
      this.textBox1.ContextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.Paste});
      this.textBox1.ContextMenu.Items.Add(new Separator());
      this.textBox1.ContextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.SelectAll });
      this.textBox1.ContextMenu.Items.Add(new Separator());

      this.textBox1.ContextMenu.Items.Add(CreateColorMenuItem(StickyNotes.Wpf.Resources.Strings.MenuColorYellow, NoteColor.Yellow, "YellowNote.png"));
      this.textBox1.ContextMenu.Items.Add(CreateColorMenuItem(StickyNotes.Wpf.Resources.Strings.MenuColorBlue, NoteColor.Blue, "BlueNote.png"));
      this.textBox1.ContextMenu.Items.Add(CreateColorMenuItem(StickyNotes.Wpf.Resources.Strings.MenuColorGreen, NoteColor.Green, "GreenNote.png"));
      this.textBox1.ContextMenu.Items.Add(CreateColorMenuItem(StickyNotes.Wpf.Resources.Strings.MenuColorPink, NoteColor.Pink, "PinkNote.png"));
      this.textBox1.ContextMenu.Items.Add(CreateColorMenuItem(StickyNotes.Wpf.Resources.Strings.MenuColorPurple, NoteColor.Purple, "PurpleNote.png"));
      this.textBox1.ContextMenu.Items.Add(CreateColorMenuItem(StickyNotes.Wpf.Resources.Strings.MenuColorWhite, NoteColor.White, "WhiteNote.png"));
      this.textBox1.ContextMenu.Items.Add(new Separator());
      // This entry has no icon; clicking it calls SyncManager.Sync.
      this.textBox1.ContextMenu.Items.Add(CreateMenuItem(StickyNotes.Wpf.Resources.Strings.JumpTaskSyncNowTitle, () => SyncManager.Sync(), null));

      // setze eine Startposition, falls keine Position angegeben ist
      if (double.IsNaN(note.Left) || double.IsNaN(note.Top))
      {
        // A NaN Left or Top means the note has no position yet; for example, NextPosition 3 yields
        // (160, 110) and advances the counter to 4.
        var position = NoteStartPosition.GetNextPosition();
        SetLeft(position.X);
        SetTop(position.Y);
      }
    }

    /// <summary>
    /// A null imageUri leaves the item without an icon, and a null action leaves it without a Click
    /// handler.
    /// </summary>
    private MenuItem CreateMenuItem(string caption, Action action, Uri imageUri)
    {
      var item = new MenuItem();
      item.Header = caption;
      
      if (imageUri != null)
        item.Icon = new Image { Source = new BitmapImage(imageUri) };

      if (action != null)
        item.Click += (sender, e) => action();

      return item;
    }

    private MenuItem CreateColorMenuItem(string caption, NoteColor color, string imageName)
    {
      Uri imageUri;
      if (string.IsNullOrEmpty(imageName)) // no specified image
      {
        imageUri = null;
      }
      else
      {
        // Relative pack path into the Images/ColorMenu folder of the StickyNotes.Wpf assembly.
        imageUri = new Uri("/StickyNotes.Wpf;component/Images/ColorMenu/" + imageName, UriKind.Relative);
      }

      // The lambda captures the colour, so each item sets its own colour on the note when clicked.
      return CreateMenuItem(caption, () => note.Color = color, imageUri);
    }

    private void SetLeft(double left)
    {
      Canvas.SetLeft(this, left);
    }

    private void SetTop(double top)
    {
      Canvas.SetTop(this, top);
    }

    private void SetWidth(double width)
    {
      // A negative Width is rejected by WPF, so shrinking past zero is clamped to 0 instead.
      if (width < 0.0)
        width = 0.0; // minimale Breite

      this.Width = width;
    }

    private void SetHeight(double height)
    {
      if (height < 0.0)
        height = 0.0; // minimale Höhe

      this.Height = height;
    }

    /// <summary>
    /// Adds each drag delta to the current canvas position, moving the whole note.
    /// </summary>
    private void thumbTitle_DragDelta(object sender, DragDeltaEventArgs e)
    {
      // verschiebe das Feld mit der Maus
      SetLeft(Canvas.GetLeft(this) + e.HorizontalChange);
      SetTop(Canvas.GetTop(this) + e.VerticalChange);
    }

    /// <summary>
    /// Moves the left edge while keeping the right edge still, by shifting Left and reducing the
    /// width by the same amount. The amount is clamped so the width stays between MinWidth and
    /// MaxWidth. For example, width 200, MinWidth 150 and a drag of +80 give 120 &lt; 150, so the
    /// change becomes 50: Left grows by 50 and the width becomes 150.
    /// </summary>
    private void thumbLeft_DragDelta(object sender, DragDeltaEventArgs e)
    {
      // benutzer hat an linker Seite mit der Maus gezogen

      double horizontalChange = e.HorizontalChange;

      // es wurde über den minimum hinaus verkleinert
      if (this.ActualWidth - e.HorizontalChange < this.MinWidth)
        horizontalChange = this.ActualWidth - this.MinWidth;

      // es wurde über den maximum hinaus vergrößert
      if (this.ActualWidth - e.HorizontalChange > this.MaxWidth)
        horizontalChange = this.ActualWidth - this.MaxWidth;

      // passe Position an
      SetLeft(Canvas.GetLeft(this) + horizontalChange);
      // passe Breite an
      SetWidth(this.ActualWidth - horizontalChange);
    }

    /// <summary>
    /// Only the width changes; a drag that would make it negative ends at 0.
    /// </summary>
    private void thumbRight_DragDelta(object sender, DragDeltaEventArgs e)
    {
      // benutzer hat an rechter Seite mit der Maus gezogen

      // passe Breite an
      SetWidth(this.ActualWidth + e.HorizontalChange);
    }

    /// <summary>
    /// Mirrors the left-edge logic vertically: Top shifts and the height shrinks by the same
    /// clamped amount, so the bottom edge stays put.
    /// </summary>
    private void thumbTop_DragDelta(object sender, DragDeltaEventArgs e)
    {
      // benutzer hat obere Seite mit der Maus gezogen

      double verticalChange = e.VerticalChange;

      // neue size unter den minimum
      if (this.ActualHeight - e.VerticalChange < this.MinHeight)
        verticalChange = this.ActualHeight - this.MinHeight;

      // neue size über den maximum
      if (this.ActualHeight - e.VerticalChange > this.MaxHeight)
        verticalChange = this.ActualHeight - this.MaxHeight;

      // passe Position an
      SetTop(Canvas.GetTop(this) + verticalChange);
      // passe Höhe an
      SetHeight(this.ActualHeight - verticalChange);
    }

    /// <summary>
    /// Only the height changes; the top edge stays in place.
    /// </summary>
    private void thumbBottom_DragDelta(object sender, DragDeltaEventArgs e)
    {
      // benutzer hat an unterer Seite mit der Maus gezogen

      // passe Höhe an
      SetHeight(this.ActualHeight + e.VerticalChange);
    }

    /// <summary>
    /// Resizes in both directions at once from the bottom-right grip; the position is unchanged.
    /// </summary>
    private void thumbGrip_DragDelta(object sender, DragDeltaEventArgs e)
    {
      // benutzer hat am Griff mit der Maus gezogen

      // passe Breite und Höhe an
      SetWidth(this.ActualWidth + e.HorizontalChange);
      SetHeight(this.ActualHeight + e.VerticalChange);
    }

    /// <summary>
    /// Pushes the control's current Left, Top, Width and Height into the note through their
    /// bindings; any property without a binding is skipped.
    /// </summary>
    private void thumbTitle_DragCompleted(object sender, DragCompletedEventArgs e)
    {
      #region setze Properties im NoteItem

      // Left
      System.Windows.Data.BindingExpression bindingExprLeft = GetBindingExpression(Canvas.LeftProperty);
      if (bindingExprLeft != null)
      {
        bindingExprLeft.UpdateSource();
      }

      // Top
      System.Windows.Data.BindingExpression bindingExprTop = GetBindingExpression(Canvas.TopProperty);
      if (bindingExprTop != null)
      {
        bindingExprTop.UpdateSource();
      }

      // Width
      System.Windows.Data.BindingExpression bindingExprWidth = GetBindingExpression(FrameworkElement.WidthProperty);
      if (bindingExprWidth != null)
      {
        bindingExprWidth.UpdateSource();
      }

      // Height
      System.Windows.Data.BindingExpression bindingExprHeight = GetBindingExpression(FrameworkElement.HeightProperty);
      if (bindingExprHeight != null)
      {
        bindingExprHeight.UpdateSource();
      }

      #endregion
    }

    /// <summary>
    /// The preview (tunnelling) event fires before child elements such as the text box handle the
    /// click, so a click anywhere on the note reports it as focused.
    /// </summary>
    private void UserControl_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      mainWindow.FocusNote(note);
    }

    /// <summary>
    /// Only adds a fresh NoteItem to the shared Notes collection; this control does not create the
    /// new note's view.
    /// </summary>
    private void hoverImageAdd_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      // create new note
      Notes.Add(new NoteItem());
    }

    private void hoverImageDelete_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      // If the user cancels, the method returns and nothing is deleted; "don't show again" is
      // saved only when the deletion is confirmed.
      if (Configuration.ShowDeleteNoteConfirmation)
      {
        bool dontShowAgain;
        
        if (!DialogManager.ShowDeleteNoteConfirmation(mainWindow, out dontShowAgain))
        {
          return;
        }
        else if (dontShowAgain)
        {
          Configuration.ShowDeleteNoteConfirmation = false;
        }
      }

      // The note is marked deleted before the window is asked to close its view.
      note.MarkDeleted();
      mainWindow.CloseNote(note);
    }

    private void UserControl_GotFocus(object sender, RoutedEventArgs e)
    {
      // empfange immer den Focus an das TextField weiterleiten
      // --> so bleibt Cursor im TextField, wenn Fenster nach unten verschoben wird
      textBox1.Focus();        
    }
  }
}
