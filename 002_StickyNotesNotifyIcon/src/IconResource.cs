/*
 * Each property loads its icon from the manifest resource named StickyNotes.NotifyIcon.Icons plus
 * the file name, and builds a new Icon on every read, so two reads never return the same object.
 */
using System.Drawing;

namespace StickyNotes.NotifyIcon
{
    /// <summary>
    /// The tray icons, embedded in this assembly as files under Icons.
    /// </summary>
    internal static class IconResource
    {
        public static Icon NotifyIcon
        {
            get { return Load("NotifyIcon.ico"); }
        }

        public static Icon NotifyIconBusy
        {
            get { return Load("NotifyIconBusy.ico"); }
        }

        public static Icon NotifyIconError
        {
            get { return Load("NotifyIconError.ico"); }
        }

        private static Icon Load(string fileName)
        {
            using (var stream = typeof(IconResource).Assembly.GetManifestResourceStream("StickyNotes.NotifyIcon.Icons." + fileName))
            {
                return new Icon(stream);
            }
        }
    }
}
