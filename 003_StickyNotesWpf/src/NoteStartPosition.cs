using System.Windows;
using static StickyNotes.Core.Model;

namespace StickyNotes.Wpf
{
  /// <summary>
  /// Calculates the position of a new note with an offset to the last created note.
  /// </summary>
  internal static class NoteStartPosition
  {
    private const int offsetX = 100;
    private const int offsetY = 50;
    private const int stepSize = 20;
    private const int stepCount = 10;

    public static Point GetNextPosition()
    {
      // reset if larger than steps at maximum
      if (Configuration.NextPosition < 0 || Configuration.NextPosition >= stepCount)
      {
        Configuration.NextPosition = 0;
      }

      // Index n gives (100 + 20n, 50 + 20n); index 9 gives (280, 230), and the next call starts
      // again at (100, 50).
      var position = new Point(
        offsetX + Configuration.NextPosition * stepSize,
        offsetY + Configuration.NextPosition * stepSize);

      Configuration.NextPosition += 1;

      return position;
    }
  }
}
