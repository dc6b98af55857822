using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Threading;

namespace StickyNotes.Wpf
{
    /// <summary>
    /// Keeps one instance of the program per user. The first instance holds a named mutex and
    /// listens on a named pipe; a later start sends its command line through the pipe, brings the
    /// first instance's window to the front and returns.
    /// </summary>
    internal static class SingleInstanceManager
    {
        private static readonly string name = "StickyNotes.Wpf." + Environment.UserName;

        /// <summary>
        /// Raised in the first instance, on the calling thread; the handler runs the program.
        /// </summary>
        public static event EventHandler<StartedEventArgs> Started;

        /// <summary>
        /// Raised in the first instance, on the pipe's thread, with the command line of a later
        /// start.
        /// </summary>
        public static event EventHandler<StartedEventArgs> NextInstanceStarted;

        /// <summary>
        /// Raised in the first instance, on the pipe's thread, before NextInstanceStarted: the
        /// handle set here is the window the later process brings to the front.
        /// </summary>
        public static event EventHandler<QueryWindowHandleEventArgs> QueryWindowHandle;

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public static void Run(string[] args)
        {
            bool createdNew;

            using (Mutex mutex = new Mutex(true, "Local\\" + name, out createdNew))
            {
                if (createdNew)
                {
                    try
                    {
                        Thread listener = new Thread(Listen) { Name = "Single instance thread", IsBackground = true };
                        listener.Start();

                        OnStarted(new StartedEventArgs(args));
                    }
                    finally
                    {
                        mutex.ReleaseMutex();
                    }
                }
                else
                {
                    SendToFirstInstance(args);
                }
            }
        }

        /// <summary>
        /// Runs in the first instance for its lifetime: one connection per later start.
        /// </summary>
        private static void Listen()
        {
            while (true)
            {
                using (NamedPipeServerStream pipe = new NamedPipeServerStream(name, PipeDirection.InOut, 1))
                {
                    pipe.WaitForConnection();

                    string[] args;

                    try
                    {
                        BinaryReader reader = new BinaryReader(pipe);
                        args = new string[reader.ReadInt32()];
                        for (int i = 0; i < args.Length; i++)
                        {
                            args[i] = reader.ReadString();
                        }

                        QueryWindowHandleEventArgs query = new QueryWindowHandleEventArgs();
                        OnQueryWindowHandle(query);

                        BinaryWriter writer = new BinaryWriter(pipe);
                        writer.Write(query.WindowHandle.ToInt64());
                        writer.Flush();
                        pipe.WaitForPipeDrain();
                    }
                    catch (IOException)
                    {
                        // The later process went away before the exchange ended
                        continue;
                    }

                    OnNextInstanceStarted(new StartedEventArgs(args));
                }
            }
        }

        private static void SendToFirstInstance(string[] args)
        {
            using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", name, PipeDirection.InOut))
            {
                // The first instance may still be starting up
                pipe.Connect(10000);

                BinaryWriter writer = new BinaryWriter(pipe);
                writer.Write(args.Length);
                foreach (string arg in args)
                {
                    writer.Write(arg);
                }
                writer.Flush();

                IntPtr windowHandle = new IntPtr(new BinaryReader(pipe).ReadInt64());
                if (windowHandle != IntPtr.Zero)
                {
                    SetForegroundWindow(windowHandle);
                }
            }
        }

        private static void OnStarted(StartedEventArgs e)
        {
            if (Started != null)
            {
                Started(null, e);
            }
        }

        private static void OnNextInstanceStarted(StartedEventArgs e)
        {
            if (NextInstanceStarted != null)
            {
                NextInstanceStarted(null, e);
            }
        }

        private static void OnQueryWindowHandle(QueryWindowHandleEventArgs e)
        {
            if (QueryWindowHandle != null)
            {
                QueryWindowHandle(null, e);
            }
        }
    }

    internal class StartedEventArgs : EventArgs
    {
        public string[] Args { get; private set; }

        public StartedEventArgs(string[] args)
        {
            Args = args;
        }
    }

    internal class QueryWindowHandleEventArgs : EventArgs
    {
        public IntPtr WindowHandle { get; set; }
    }
}
