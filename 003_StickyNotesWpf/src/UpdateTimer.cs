/*
 * Schedules periodic update checks for a window: a timer ticks every 30 minutes, each tick is
 * marshalled to the WPF dispatcher, and a check runs only if the stored last-check time is older
 * than the interval.
 */
using System;
using System.Timers;
using System.Windows;
using static StickyNotes.Core.Model;

namespace StickyNotes.Wpf
{
    class UpdateTimer : IDisposable
    {
        private Timer timer;

        public UpdateTimer(Window owner, TimeSpan interval)
        {
            if (owner == null) { throw new ArgumentNullException("owner"); }

            timer = new Timer(1000 * 60 * 30); // 30 minutes in milliseconds
            timer.Elapsed += new ElapsedEventHandler(delegate(object s, ElapsedEventArgs e)
            {
                // Elapsed runs on a thread-pool thread, so the UI-bound work is queued onto the
                // dispatcher.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // For example, with a one-day interval and a check two hours ago, the tick
                    // returns.
                    if (Configuration.LastUpdateCheck != null && Configuration.LastUpdateCheck.Value > DateTime.Now - interval) { return; }
                    Configuration.LastUpdateCheck = DateTime.Now;
                    UpdateManager.Check(owner, false);
                }));
            });
            timer.Enabled = true;
        }

        public void Dispose()
        {
            // Stops further ticks.
            timer.Dispose();
        }
    }
}
