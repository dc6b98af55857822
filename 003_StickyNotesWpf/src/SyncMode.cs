/*
 * Names the sync schedules: manual, or a timed interval of 10 to 120 minutes.
 */
using System.ComponentModel;

namespace StickyNotes.Wpf
{
  [TypeConverter(typeof(SyncModeTypeConverter))]
  public enum SyncMode
  {
    Manual = 0,
    SyncEvery10Min = 1,
    SyncEvery30Min = 2,
    SyncEvery60Min = 3,
    SyncEvery120Min = 4
  }
}
