using System;

namespace StickyNotes.Wpf
{
    /// <summary>
    /// Fixed values shared by the windows.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The program's website, opened from the about window and from the update dialog.
        /// </summary>
        public static readonly Uri WebsiteUrl = new Uri("https://notes.example/");
    }
}
