/*
 * Defines a note's color choices; Yellow is value zero.
 */
namespace StickyNotes.Core
{
	public enum NoteColor
	{
		Yellow,
		White,
		Blue,
		Green,
		Pink,
		Purple
	}
}
