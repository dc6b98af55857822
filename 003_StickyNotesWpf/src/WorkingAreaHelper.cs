/*
 * Keeps a WPF window sized to the working area of a chosen screen, and registers that window as a
 * shell app bar so it is told when the taskbar moves. Register hooks the window's message loop,
 * obtains a registered message id and sends ABM_NEW with that id as the callback. From then on,
 * taskbar position notifications, display-setting changes and ScreenNumber configuration changes
 * all call SetWindowSize. SetWindowSize copies the selected screen's working area onto the window.
 * One window is tracked at a time, and Dispose drops the event subscriptions and queues the
 * unregister on the current dispatcher.
 */
namespace StickyNotes.Wpf
{
    using static StickyNotes.Core.Model;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Threading;
    using Microsoft.Win32;
    using System.Windows.Forms;

    class WorkingAreaHelper : IDisposable
    {
        Window window;

        /// <summary>
        /// Kept after Register because ABM_REMOVE in Unregister sends this same struct, carrying
        /// the registered window handle.
        /// </summary>
        APPBARDATA appBarData;
        /// <summary>
        /// Message id from RegisterWindowMessage; the shell sends app bar notifications under this
        /// id, with the ABNotify code in wParam.
        /// </summary>
        int appBarMessage;

        enum ABMsg : int
        {
            ABM_NEW = 0,
            ABM_REMOVE = 1,
            ABM_QUERYPOS = 2,
            ABM_SETPOS = 3,
            ABM_GETSTATE = 4,
            ABM_GETTASKBARPOS = 5,
            ABM_ACTIVATE = 6,
            ABM_GETAUTOHIDEBAR = 7,
            ABM_SETAUTOHIDEBAR = 8,
            ABM_WINDOWPOSCHANGED = 9,
            ABM_SETSTATE = 10,
        }

        enum ABNotify : int
        {
            ABN_STATECHANGE = 0,
            ABN_POSCHANGED = 1,
            ABN_FULLSCREENAPP = 2,
            ABN_WINDOWARRANGE = 3,
        }

        enum ABEdge : int
        {
            ABE_LEFT = 0,
            ABE_TOP = 1,
            ABE_RIGHT = 2,
            ABE_BOTTOM = 3,
        }

        /// <summary>
        /// Sequential layout keeps the field order matching the native structure that
        /// SHAppBarMessage reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct APPBARDATA
        {
            public int cbSize;
            public IntPtr hWnd;
            public int uCallbackMessage;
            public int uEdge;
            public RECT rc;
            public IntPtr lParam;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("SHELL32", CallingConvention = CallingConvention.StdCall)]
        static extern uint SHAppBarMessage(int dwMessage, ref APPBARDATA pData);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        static extern int RegisterWindowMessage(string msg);

        /// <summary>
        /// Each of these getters calls GetScreen again, so a screen or configuration change is
        /// picked up on the next read.
        /// </summary>
        public static double Left
        {
            get
            {
                return GetScreen().WorkingArea.Left;
            }
        }

        public static double Top
        {
            get
            {
                return GetScreen().WorkingArea.Top;
            }
        }

        public static double Width
        {
            get
            {
                return GetScreen().WorkingArea.Width;
            }
        }

        public static double Height
        {
            get
            {
                return GetScreen().WorkingArea.Height;
            }
        }

        public WorkingAreaHelper()
        {
            // These subscriptions are removed only in Dispose.
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            Configuration.PropertyChanged += Configuration_PropertyChanged;
        }

        ~WorkingAreaHelper()
        {
            Dispose();
        }

        void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            SetWindowSize();
        }

        void Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a ScreenNumber change resizes the window; other configuration properties are
            // ignored.
            if (e.PropertyName == "ScreenNumber")
            {
                SetWindowSize();
            }
        }

        /// <summary>
        /// ScreenNumber is used as a zero-based index into AllScreens; an index past the end falls
        /// back to the last screen, e.g. ScreenNumber 3 with two screens gives screen 1.
        /// </summary>
        static Screen GetScreen()
        {
            if (Screen.AllScreens.Length > Configuration.ScreenNumber)
            {
                return Screen.AllScreens[Configuration.ScreenNumber];
            }

            return Screen.AllScreens.LastOrDefault();
        }

        void SetWindowSize()
        {
            // Before Register or after Unregister there is no window, so notifications arriving
            // then change nothing.
            if (window != null)
            {
                window.Left = Left;
                window.Top = Top;
                window.Width = Width;
                window.Height = Height;
            }
        }

        IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only ABN_POSCHANGED triggers a resize; handled stays false and zero is returned, so
            // WPF still processes the message normally.
            if (msg == appBarMessage && wParam.ToInt32() == (int)ABNotify.ABN_POSCHANGED)
            {
                SetWindowSize();
            }

            return IntPtr.Zero;
        }

        public void Register(Window window)
        {
            if (window == null)
            {
                return;
            }

            // Registering a second window first removes the app bar and hook of the previous one.
            if (this.window != null)
            {
                Unregister();
            }

            this.window = window;

            // The window's HWND must already exist here, since both the hook and the app bar
            // registration are tied to it.
            var windowHandle = new WindowInteropHelper(this.window).Handle;
            var source = HwndSource.FromHwnd(windowHandle);
            source.AddHook(WndProc);
            // The same string yields the same message id within a session, so repeated Register
            // calls get a consistent id.
            appBarMessage = RegisterWindowMessage("AppBarMessage");

            appBarData = new APPBARDATA();
            // The shell requires cbSize to be the marshaled size of the structure.
            appBarData.cbSize = Marshal.SizeOf(appBarData);
            appBarData.hWnd = windowHandle;
            appBarData.uCallbackMessage = appBarMessage;

            SHAppBarMessage((int)ABMsg.ABM_NEW, ref appBarData);
            SetWindowSize();
        }

        public void Unregister(Window window)
        {
            if (window == null)
            {
                return;
            }

            // A window that is not the tracked one is ignored.
            if (this.window == window)
            {
                Unregister();
            }
        }

        void Unregister()
        {
            if (window == null)
            {
                return;
            }

            var windowHandle = new WindowInteropHelper(window).Handle;

            // Hook removal is skipped when no handle exists, but the app bar removal below still
            // runs.
            if (windowHandle != IntPtr.Zero)
            {
                var source = HwndSource.FromHwnd(windowHandle);
                source.RemoveHook(WndProc);
            }

            SHAppBarMessage((int)ABMsg.ABM_REMOVE, ref appBarData);

            window = null;
        }

        public void Dispose()
        {
            // Unregister is queued rather than run inline, while the event unsubscriptions happen
            // at once; a second Dispose finds window null and returns early.
            Dispatcher.CurrentDispatcher.BeginInvoke((Action)(() => Unregister()));

            SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
            Configuration.PropertyChanged -= Configuration_PropertyChanged;
        }
    }
}
