using System;
using System.Windows.Forms;
using System.Drawing;

namespace StickyNotes.NotifyIcon
{
    /// <summary>
    /// Wraps a WinForms NotifyIcon to add a state-driven icon, context-menu helpers and one
    /// balloon-click callback at a time.
    /// </summary>
    public class NotifyIconWrapper : IDisposable
    {
        private System.Windows.Forms.NotifyIcon notifyIcon;
        /// <summary>
        /// Holds the callback of the newest balloon. Each ShowBalloon call replaces it, so clicking
        /// an older balloon still runs the latest callback, or nothing if that call passed null.
        /// </summary>
        private Action currentBalloonClickedCallback;
        private NotifyIconState state;

        public string Text
        {
            get { return notifyIcon.Text; }
            set { notifyIcon.Text = value; }
        }

        public bool Visible
        {
            get { return notifyIcon.Visible; }
            set { notifyIcon.Visible = value; }
        }

        public NotifyIconState State
        {
            get { return state; }
            set
            {
                // The state is stored first. A value outside the three cases keeps the previous
                // icon while State still reports the new value.
                state = value;
                switch (value)
                {
                    case NotifyIconState.Normal:
                        notifyIcon.Icon = IconResource.NotifyIcon;
                        break;

                    case NotifyIconState.Busy:
                        notifyIcon.Icon = IconResource.NotifyIconBusy;
                        break;

                    case NotifyIconState.Error:
                        notifyIcon.Icon = IconResource.NotifyIconError;
                        break;
                }
            }
        }

        /// <summary>
        /// Handlers are attached to the inner icon, so the sender they receive is the inner
        /// NotifyIcon, not this wrapper.
        /// </summary>
        public event EventHandler Click
        {
            add { notifyIcon.Click += value; }
            remove { notifyIcon.Click -= value; }
        }

        public event EventHandler DoubleClick
        {
            add { notifyIcon.DoubleClick += value; }
            remove { notifyIcon.DoubleClick -= value; }
        }

        public NotifyIconWrapper()
        {
            notifyIcon = new System.Windows.Forms.NotifyIcon();
            // AddMenuItem and AddMenuSeparator add to this menu directly, so it must exist from
            // construction on.
            notifyIcon.ContextMenu = new ContextMenu();

            // Subscribed once. It reads the field at click time, so later balloons need no new
            // subscription.
            notifyIcon.BalloonTipClicked += (s, e) =>
                {
                    if (currentBalloonClickedCallback != null)
                        currentBalloonClickedCallback();
                };

            // Uses the property, not the field, because the field already defaults to Normal
            // (value 0) and only the setter assigns an icon.
            State = NotifyIconState.Normal;
        }

        /// <summary>
        /// Also disposes the inner icon when the wrapper is collected without an explicit Dispose
        /// call.
        /// </summary>
        ~NotifyIconWrapper()
        {
            Dispose();
        }

        public void AddMenuItem(string caption, EventHandler eventHandler)
        {
            notifyIcon.ContextMenu.MenuItems.Add(caption, eventHandler);
        }

        public void AddMenuSeparator()
        {
            // WinForms draws a menu item captioned "-" as a separator line.
            notifyIcon.ContextMenu.MenuItems.Add("-");
        }

        public void ShowBalloon(int timeout, string title, string text, BalloonIcon icon)
        {
            // The null callback clears any callback left by an earlier balloon.
            ShowBalloon(timeout, title, text, icon, null);
        }

        public void ShowBalloon(int timeout, string title, string text, BalloonIcon icon, Action clicked)
        {
            ToolTipIcon iconValue;
            switch (icon)
            {
                case BalloonIcon.Info:
                    iconValue = ToolTipIcon.Info;
                    break;

                case BalloonIcon.Warning:
                    iconValue = ToolTipIcon.Warning;
                    break;

                case BalloonIcon.Error:
                    iconValue = ToolTipIcon.Error;
                    break;

                // Covers BalloonIcon.None and any undefined value.
                default:
                    iconValue = ToolTipIcon.None;
                    break;
            }

            currentBalloonClickedCallback = clicked;

            notifyIcon.ShowBalloonTip(timeout, title, text, iconValue);
        }

        public void Dispose()
        {
            notifyIcon.Dispose();
        }
    }

    public enum BalloonIcon
    {
        None,
        Info,
        Warning,
        Error
    }

    public enum NotifyIconState
    {
        Normal,
        Busy,
        Error
    }
}
