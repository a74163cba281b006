/*
 * Provides a time picker dialog that snaps the chosen minute to a fixed interval. It also blocks
 * focus inside the picker and, on API 26 and later, hides one inner layout. OnTimeChanged records
 * the time, rounds the minute, and writes it back to the picker. A flag stops that write-back from
 * rounding again when it re-enters the method.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using TimePicker = Android.Widget.TimePicker;

namespace Ixrolia.Droid.Renderers
{
    public class TimePickerDialogIntervals : TimePickerDialog
    {
        /// <summary>
        /// With an interval of 1 every minute divides evenly, so the rounding branch never runs.
        /// With 15, minute 52 becomes round(3.47)×15 = 45.
        /// </summary>
        public const int TimePickerInterval = 1;
        private bool _ignoreEvent;
        public TimeSpan Time { get; set; }
        /// <summary>
        /// The caller's handler receives fresh event args built from the hour and minute the dialog
        /// reports.
        /// </summary>
        public TimePickerDialogIntervals(Context context, EventHandler<TimePickerDialog.TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) :
            base(context, (sender, e) => { callBack(sender, new TimePickerDialog.TimeSetEventArgs(e.HourOfDay, e.Minute)); }, hourOfDay, minute, is24HourView)
        { }
        public override void SetView(View view)
        {
            if (view is TimePicker timePicker)
            {
                // Blocking descendant focus keeps the picker's child fields from taking focus.
                timePicker.DescendantFocusability = DescendantFocusability.FocusBlockDescendants;
                if ((int)Android.OS.Build.VERSION.SdkInt >= 26)
                {
                    try
                    {
                        // The path follows fixed child indexes: the first child, then its fifth
                        // child, then that child's first child, stored in japaneseLayout. A
                        // missing view along the way simply leaves nothing hidden.
                        var parentLayout = timePicker.GetChildAt(0) as LinearLayout;
                        var secondLayout = parentLayout?.GetChildAt(4) as LinearLayout;
                        var japaneseLayout = secondLayout?.GetChildAt(0);
                        if (japaneseLayout != null)
                            japaneseLayout.Visibility = ViewStates.Gone;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
                base.SetView(timePicker);
            }
            else
                base.SetView(view);
        }
        public override void OnTimeChanged(TimePicker view, int hourOfDay, int minute)
        {
            base.OnTimeChanged(view, hourOfDay, minute);
            // Time is stored before the guard, so the picker's own write-back also updates it.
            Time = new TimeSpan(hourOfDay, minute, 0);

            if (_ignoreEvent)
                return;

            if (minute % TimePickerInterval != 0)
            {
                minute = (int)(Math.Round(minute / (float)TimePickerInterval) * TimePickerInterval);

                // Rounding up from the last step yields 60, which wraps to 0 without advancing the
                // hour. With 15, minute 58 rounds to 4×15 = 60 and becomes 0.
                if (minute == 60)
                    minute = 0;

                // Setting view.Minute calls back into this method. The flag makes that nested call
                // return right after storing Time.
                _ignoreEvent = true;

                if (view != null)
                {
                    view.Minute = minute;
                }
                _ignoreEvent = false;
            }

        }
    }
}
