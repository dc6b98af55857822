/*
 * Puts a NotifyIconWrapper through every NotifyIconState, each of which must read back as set,
 * then adds a menu item, a separator and a balloon; only a thrown exception fails it.
 */
using System;
using StickyNotes.NotifyIcon;
using Xunit;

namespace StickyNotes.Tests
{
	public class NotifyIconWrapperTests
	{
		[Fact]
		public void TakesEachStateMenuItemsAndABalloon()
		{
			using(var notifyIcon = new NotifyIconWrapper())
			{
				notifyIcon.Text = "Sticky Notes";
				notifyIcon.Visible = true;
				foreach(NotifyIconState state in Enum.GetValues(typeof(NotifyIconState)))
				{
					notifyIcon.State = state;
					Assert.Equal(state, notifyIcon.State);
				}

				notifyIcon.AddMenuItem("Add note", (s, e) => { });
				notifyIcon.AddMenuSeparator();
				notifyIcon.ShowBalloon(100, "Title", "Text", BalloonIcon.Info, () => { });
				notifyIcon.Visible = false;
			}
		}
	}
}
